using System.Configuration;

namespace ConnectClientServiceCommon
{
  public class SettingsEditor
  {
    /// <summary>
    /// Reads a value from the appSettings of the program's App.config.
    /// </summary>
    public string ReadSetting(string key, string defaultValue)
    {
      Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
      KeyValueConfigurationElement setting = configuration.AppSettings.Settings[key];
      return setting == null ? defaultValue : setting.Value;
    }
  }
}
