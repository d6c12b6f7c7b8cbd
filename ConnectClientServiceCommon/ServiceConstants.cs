using System;
using System.IO;

namespace ConnectClientServiceCommon
{
  public static class ServiceConstants
  {
    public const string ConnectDomainKey = "ConnectDomain";

    /// <summary>
    /// The per-user folder of the program, under the user's application data folder.
    /// </summary>
    public static string SettingsFolderPath
    {
      get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ConnectClientService"); }
    }

    /// <summary>
    /// The folders to watch, written by the Settings window as JSON.
    /// </summary>
    public static string SettingsFilePath
    {
      get { return Path.Combine(SettingsFolderPath, "settings.json"); }
    }

    /// <summary>
    /// The stored user settings, kept apart so that saving the Settings window leaves them alone.
    /// </summary>
    internal static string UserSettingsFilePath
    {
      get { return Path.Combine(SettingsFolderPath, "user.json"); }
    }
  }
}
