/*
 * Runs a tray application that uploads files dropped into configured folders. On start it needs
 * either saved settings that are active with a license key or an OK from the login dialog; without
 * either it only sets IsAlive to false and builds no watchers or icon. After login it reads the
 * settings file and starts one FileSystemWatcher per listed folder that exists, offers to upload
 * files already present, then shows the tray icon with upload, settings and exit items. Watcher
 * callbacks run on pool threads, wait until each new file is fully written, upload it through
 * ServiceMethods, and send balloon notifications to the UI thread through a hidden control.
 * Closing the settings form re-reads the settings and replaces every watcher.
 */
using ConnectClientServiceCommon;
using ConnectClientServiceController.Forms;
using ConnectClientServiceController.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Windows.Forms;

namespace ConnectClientServiceController.Classes
{
  public class ConnectClientApplicationContext : ApplicationContext
  {
    NotifyIcon _notifyIcon = null;
    MenuItem _uploadMenuItem = null;
    /// <summary>
    /// Both upload lists are refilled each time the tray menu opens and read by UploadClick, so a
    /// manual upload sends the files found at the last menu popup.
    /// </summary>
    List<string> _imagePrintFilesToUpload = new List<string>();
    List<string> _ivansFilesToUpload = new List<string>();
    List<string> _paths = new List<string>();
    /// <summary>
    /// Holds every active watcher so LoadSettings can stop and dispose them before building new
    /// ones; without that, reloading settings would upload each new file once per reload.
    /// </summary>
    List<FileSystemWatcher> _watchers = new List<FileSystemWatcher>();
    // Its handle is made on the UI thread, so that balloons from the watchers' threads are shown
    // there.
    Control _uiThread = new Control();

    public bool IsAlive { get; set; }


    public ConnectClientApplicationContext()
    {
      if (!Login())
      {
        // No icon, menu or watcher is created on this path, so nothing is left running for the
        // context.
        IsAlive = false;
      }
      else
      {
        // Done before LoadSettings starts the watchers, so that ShowNotification calls from
        // watcher threads have a control to marshal to.
        _uiThread.CreateControl();
        LoadSettings();
        // This shows a modal question while the watchers are already running and before
        // _notifyIcon is set, which is why ShowNotification checks for null.
        SharedMethods.UploadExistingFiles();
        MenuItem settingsMenuItem = new MenuItem("Settings", SettingsClick);
        MenuItem exitMenuItem = new MenuItem("Exit", ExitClick);
        _uploadMenuItem = new MenuItem("Upload Existing Files", UploadClick);
        Icon appIcon = System.Drawing.Icon.FromHandle(Resources.logo.GetHicon());

        _notifyIcon = new NotifyIcon();
        _notifyIcon.Icon = appIcon;
        _notifyIcon.Text = "Connect Desktop by Telnenia";
        _notifyIcon.ContextMenu = new ContextMenu(new MenuItem[] { _uploadMenuItem, settingsMenuItem, exitMenuItem });
        // Refreshes the file lists on every open, so the upload item appears only when there is
        // something to send.
        _notifyIcon.ContextMenu.Popup += OnContextMenuPopup;
        IsAlive = true;
        _notifyIcon.Visible = true;
      }
    }

    private bool Login()
    {
      var settings = ServiceMethods.LoadUserSettings();
      // A saved active license skips the dialog entirely; only a missing license or an inactive
      // one brings up the login form.
      if (settings.Active && !string.IsNullOrEmpty(settings.LicenseKey))
      {
        return true;
      }
      else
      {
        ConnectClientServiceCommon.SettingsEditor editor = new ConnectClientServiceCommon.SettingsEditor();
        string connectDomain = editor.ReadSetting(ServiceConstants.ConnectDomainKey, "");
        using (LoginForm loginForm = new LoginForm(connectDomain))
        {
          // Any result other than OK, including closing the dialog, counts as a failed login.
          return loginForm.ShowDialog() == DialogResult.OK;
        }
      }
    }

    private void SettingsFormClosing(object sender, EventArgs e)
    {
      LoadSettings();
    }

    public void SettingsClick(object sender, EventArgs e)
    {
      SettingsForm settingsForm = new SettingsForm();
      // Each click opens a new non-modal form, and its closing re-reads the settings so that
      // changed folder paths take effect without restarting.
      settingsForm.Closing += new CancelEventHandler(this.SettingsFormClosing);
      settingsForm.Show();
    }

    public void ExitClick(object sender, EventArgs e)
    {
      // Hiding the icon first keeps a stale icon from staying in the tray after the process ends.
      _notifyIcon.Visible = false;
      Application.Exit();
    }

    public void UploadClick(Object sender, EventArgs e)
    {
      ShowNotification("Uploading Files", "Connect Desktop - Upload");
      foreach (string file in _imagePrintFilesToUpload)
        ServiceMethods.UploadImagePrint(file);
      foreach (string file in _ivansFilesToUpload)
        ServiceMethods.UploadIvans(file);
      ShowNotification("Finished Upload", "Connect Desktop - Upload");
    }

    private void OnContextMenuPopup(object sender, EventArgs e)
    {
      _imagePrintFilesToUpload = FileMethods.GetFilesInImagePrintFolders();
      _ivansFilesToUpload = FileMethods.GetFilesInIvansFolders();
      if (_imagePrintFilesToUpload.Any() || _ivansFilesToUpload.Any())
      {
        _uploadMenuItem.Visible = true;
      }
      else
      {
        _uploadMenuItem.Visible = false;
      }
    }

    private void LoadSettings()
    {
      // When the settings file is missing or empty, the existing watchers are left as they are.
      if (File.Exists(ServiceConstants.SettingsFilePath))
      {
        string json = File.ReadAllText(ServiceConstants.SettingsFilePath);
        if (!string.IsNullOrEmpty(json))
        {
          ServiceSettings settings = JsonSerializer.Deserialize<ServiceSettings>(json);

          //clear existing file watchers
          for (int i = _watchers.Count - 1; i >= 0; i--)
          {
            FileSystemWatcher watcher = _watchers[i];
            watcher.EnableRaisingEvents = false;
            _watchers.Remove(watcher);
            watcher.Dispose();
          }

          //set the new paths to watch to the file system watchers
          if (!string.IsNullOrEmpty(settings.ImagePrintPath))
          {
            // Paths are separated by semicolons and trimmed, so "C:\A; C:\B;" gives watchers on
            // "C:\A" and "C:\B"; the empty last entry fails Directory.Exists and is skipped.
            string[] paths = settings.ImagePrintPath.Split(';');
            foreach (string path in paths)
            {
              if (!Directory.Exists(path.Trim()))
              {
                continue;
              }
              // The default filter watches every file in the folder itself but not its subfolders.
              FileSystemWatcher watcher = new FileSystemWatcher();
              watcher.Path = path.Trim();
              watcher.EnableRaisingEvents = true;
              watcher.Created += OnImagePrintFileCreated;
              _watchers.Add(watcher);
            }
          }

          if (!string.IsNullOrEmpty(settings.IvansDownloadPath))
          {
            string[] paths = settings.IvansDownloadPath.Split(';');
            foreach (string path in paths)
            {
              if (!Directory.Exists(path.Trim()))
              {
                continue;
              }

              FileSystemWatcher watcher = new FileSystemWatcher();
              watcher.Path = path.Trim();
              watcher.EnableRaisingEvents = true;
              watcher.Created += OnIvansFileCreated;
              _watchers.Add(watcher);
            }
          }

          
        }
      }
    }

    /// <summary>
    /// Created events arrive on a thread-pool thread, not the UI thread, and may fire before the
    /// writer has finished the file; the upload waits until it has.
    /// </summary>
    private void OnImagePrintFileCreated(object sender, FileSystemEventArgs e)
    {
      // Only Image Print files are filtered by extension; Ivans files are uploaded whatever their
      // type.
      string allowedExtensions = "pdf, jpg, jpeg, png, gif, bmp, txt";

      FileInfo file = new FileInfo(e.FullPath);
      // The extension is compared without its dot and in lower case, so "Scan.PDF" gives ".PDF",
      // then "PDF", then "pdf" and is uploaded, while a file with no extension gives "" and is
      // ignored.
      string extension = file.Extension.Replace('.', ' ').Trim().ToLower();

      if (allowedExtensions.Split(',').Select(x => x.Trim()).Contains(extension))
      {
        ShowNotification(e.FullPath, "Uploading...");
        WaitUntilWritten(e.FullPath);
        ServiceMethods.UploadImagePrint(e.FullPath);
        ShowNotification(e.FullPath, "Finished Upload");
      }
    }

    private void OnIvansFileCreated(object sender, FileSystemEventArgs e)
    {
      // Both notifications block this watcher thread until the UI thread has set the balloon, so
      // uploads from one watcher run one after another.
      ShowNotification(e.FullPath, "Uploading...");
      WaitUntilWritten(e.FullPath);
      ServiceMethods.UploadIvans(e.FullPath);
      ShowNotification(e.FullPath, "Finished Upload");
    }

    /// <summary>
    /// Waits while a writer still holds the file open, so that it is sent whole. Returns at once
    /// when the file is gone or can't be read, and the upload then fails as before.
    /// </summary>
    private static void WaitUntilWritten(string path)
    {
      // The loop also ends when the file is deleted while waiting, since File.Exists then returns
      // false.
      while (File.Exists(path))
      {
        try
        {
          // Opening with FileShare.None succeeds only when no other handle is open on the file;
          // the handle is closed at once and is used only as a test.
          using (File.Open(path, FileMode.Open, FileAccess.Read, FileShare.None))
            return;
        }
        catch (IOException)
        {
          // A sharing violation means the writer still holds the file, so it retries every half
          // second with no upper limit.
          System.Threading.Thread.Sleep(500);
        }
        catch (UnauthorizedAccessException)
        {
          return;
        }
      }
    }

    void ShowNotification(string text, string title)
    {
      // Invoke runs the lambda on the thread that created _uiThread's handle and waits for it to
      // finish, because the NotifyIcon must be changed on the UI thread.
      _uiThread.Invoke((MethodInvoker)(() =>
      {
        // A file can arrive while the start's upload question is open, before the tray icon
        // exists; it is uploaded without a balloon.
        if (_notifyIcon == null)
          return;
        _notifyIcon.BalloonTipText = text;
        _notifyIcon.BalloonTipTitle = title;
        _notifyIcon.BalloonTipIcon = ToolTipIcon.Info;
        // The balloon is requested for 2000 milliseconds.
        _notifyIcon.ShowBalloonTip(2000);
      }));
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct STAT_WORKSTATION_0
    {
      [MarshalAs(UnmanagedType.I8)]
      public Int64 StatisticsStartTime;

      public Int64 BytesReceived;
      public Int64 SmbsReceived;
      public Int64 PagingReadBytesRequested;
      public Int64 NonPagingReadBytesRequested;
      public Int64 CacheReadBytesRequested;
      public Int64 NetworkReadBytesRequested;
      public Int64 BytesTransmitted;
      public Int64 SmbsTransmitted;
      public Int64 PagingWriteBytesRequested;
      public Int64 NonPagingWriteBytesRequested;
      public Int64 CacheWriteBytesRequested;
      public Int64 NetworkWriteBytesRequested;

      public int InitiallyFailedOperations;
      public int FailedCompletionOperations;

      public int ReadOperations;
      public int RandomReadOperations;
      public int ReadSmbs;
      public int LargeReadSmbs;
      public int SmallReadSmbs;

      public int WriteOperations;
      public int RandomWriteOperations;
      public int WriteSmbs;
      public int LargeWriteSmbs;
      public int SmallWriteSmbs;

      public int RawReadsDenied;
      public int RawWritesDenied;
      public int NetworkErrors;

      public int Sessions;
      public int FailedSessions;
      public int Reconnects;
      public int CoreConnects;
      public int Lanman20Connects;
      public int Lanman21Connects;
      public int LanmanNtConnects;
      public int ServerDisconnects;
      public int HungSessions;
      public int UseCount;
      public int FailedUseCount;
      public int CurrentCommands;
    }

    [DllImport("Netapi32.dll", ExactSpelling = true, CharSet = CharSet.Unicode)]
    private static extern int NetStatisticsGet(
        [MarshalAs(UnmanagedType.LPWStr)] string serverName,  // NULL for localhost
        [MarshalAs(UnmanagedType.LPWStr)] string service, // "LanmanWorkstation"
        int level,    // 0
        int options,  // 0
        out IntPtr BufPtr);

    private DateTime GetLastComputerReboot()
    {
      IntPtr BufPtr = IntPtr.Zero;
      int result = NetStatisticsGet(null, "LanmanWorkstation", 0, 0, out BufPtr);

      STAT_WORKSTATION_0 stats = new STAT_WORKSTATION_0();

      if (result == 0)
        stats = (STAT_WORKSTATION_0)Marshal.PtrToStructure(BufPtr,
            typeof(STAT_WORKSTATION_0));

      DateTime lastRebootTime = DateTime.FromFileTime(stats.StatisticsStartTime);
      return lastRebootTime;
    }
  }
}
