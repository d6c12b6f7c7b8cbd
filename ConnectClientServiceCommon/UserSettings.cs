/*
 * Activation flag and license key that LoadUserSettings reads from JSON.
 */
namespace ConnectClientServiceCommon
{
  public class UserSettings
  {
    public bool Active { get; set; }

    public string LicenseKey { get; set; }
  }
}
