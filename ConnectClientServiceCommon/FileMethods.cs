using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace ConnectClientServiceCommon
{
  public static class FileMethods
  {
    public static List<string> GetFilesInImagePrintFolders()
    {
      return GetFilesInFolders(settings => settings.ImagePrintPath);
    }

    public static List<string> GetFilesInIvansFolders()
    {
      return GetFilesInFolders(settings => settings.IvansDownloadPath);
    }

    /// <summary>
    /// Lists the files of the saved ';'-separated folders; blank entries and folders that do not
    /// exist are skipped, as the tray's watchers skip them.
    /// </summary>
    private static List<string> GetFilesInFolders(Func<ServiceSettings, string> pathsOf)
    {
      List<string> files = new List<string>();
      if (!File.Exists(ServiceConstants.SettingsFilePath))
        return files;

      string json = File.ReadAllText(ServiceConstants.SettingsFilePath);
      ServiceSettings settings = string.IsNullOrEmpty(json) ? null : JsonSerializer.Deserialize<ServiceSettings>(json);
      if (settings == null || string.IsNullOrEmpty(pathsOf(settings)))
        return files;

      foreach (string path in pathsOf(settings).Split(';'))
      {
        if (Directory.Exists(path.Trim()))
          files.AddRange(Directory.GetFiles(path.Trim()));
      }
      return files;
    }
  }
}
