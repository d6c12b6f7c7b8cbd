using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text.Json;

namespace ConnectClientServiceCommon
{
  public static class ServiceMethods
  {
    /// <summary>
    /// Inactive settings with no license key when none are stored.
    /// </summary>
    public static UserSettings LoadUserSettings()
    {
      if (!File.Exists(ServiceConstants.UserSettingsFilePath))
        return new UserSettings();

      string json = File.ReadAllText(ServiceConstants.UserSettingsFilePath);
      UserSettings settings = string.IsNullOrEmpty(json) ? null : JsonSerializer.Deserialize<UserSettings>(json);
      return settings ?? new UserSettings();
    }

    /// <summary>
    /// True when the Connect server accepts the user name and password, false when it refuses
    /// them; a WebException when it can't be reached.
    /// </summary>
    public static bool SignIn(string connectDomain, string userName, string password)
    {
      NameValueCollection credentials = new NameValueCollection();
      credentials.Add("userName", userName);
      credentials.Add("password", password);
      try
      {
        using (WebClient client = new WebClient())
          client.UploadValues(new Uri(new Uri(connectDomain), "signin"), credentials);
        return true;
      }
      catch (WebException e) when ((e.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.Unauthorized)
      {
        return false;
      }
    }

    public static void UploadImagePrint(string path)
    {
      Upload(path, "imageprint");
    }

    public static void UploadIvans(string path)
    {
      Upload(path, "ivans");
    }

    /// <summary>
    /// Sends the file to the Connect server named by the ConnectDomain setting and removes it from
    /// its folder once the server has it. A failed upload leaves the file in place.
    /// </summary>
    private static void Upload(string path, string kind)
    {
      try
      {
        string connectDomain = new SettingsEditor().ReadSetting(ServiceConstants.ConnectDomainKey, "");
        Uri uri = new Uri(new Uri(connectDomain), "upload/" + kind + "?fileName=" + Uri.EscapeDataString(Path.GetFileName(path)));
        using (WebClient client = new WebClient())
          client.UploadData(uri, File.ReadAllBytes(path));
        File.Delete(path);
      }
      catch (Exception e) when (e is WebException || e is IOException || e is UriFormatException || e is UnauthorizedAccessException)
      {
        Trace.TraceWarning("Upload of {0} failed: {1}", path, e.Message);
      }
    }
  }
}
