/*
 * Tests each job of the tray program end to end against the fixture's Connect server, using real
 * ConnectClientApplicationContext instances signed in as alice. The constructor resets the shared
 * fixture before every test. SignedIn records each context it creates so that Dispose can hide its
 * tray icon. The shown messages are checked as text against ExistingFilesQuestion or the login
 * form's errors.
 */
using ConnectClientServiceCommon;
using ConnectClientServiceController.Classes;
using ConnectClientServiceController.Forms;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Windows.Forms;
using Xunit;

namespace ConnectClientServiceController.Tests
{
  /// <summary>
  /// One test a job of the tray program, through its own classes with the Connect stand-in.
  /// </summary>
  [Collection("Connect")]
  public class JobTests : IDisposable
  {
    /// <summary>
    /// {0} becomes "Image Print Locations", "Ivans Download Locations", or both joined by " and ",
    /// depending on which groups hold files at the time.
    /// </summary>
    const string ExistingFilesQuestion = "You have existing files in {0}. Do you want to upload these files to Connect now?";
    readonly ConnectFixture _connect;
    /// <summary>
    /// Both SignedIn and the wrong-password test add to this list; Dispose walks it.
    /// </summary>
    readonly List<ConnectClientApplicationContext> _contexts = new List<ConnectClientApplicationContext>();

    public JobTests(ConnectFixture connect)
    {
      _connect = connect;
      connect.Reset();
    }

    /// <summary>
    /// Builds a context signed in as alice/secret, with the given answers for the dialogs that its
    /// start-up shows, such as the existing-files question. It then asserts that the context came
    /// up alive.
    /// </summary>
    ConnectClientApplicationContext SignedIn(params Func<Action>[] answers)
    {
      Ui.Steps(new[] { Ui.SignIn("alice", "secret") }.Concat(answers).ToArray());
      ConnectClientApplicationContext context = new ConnectClientApplicationContext();
      _contexts.Add(context);
      Ui.AssertDone();
      Assert.True(context.IsAlive);
      return context;
    }

    /// <summary>
    /// A tray icon left shown keeps the test host from ending.
    /// </summary>
    public void Dispose()
    {
      foreach (ConnectClientApplicationContext context in _contexts)
        TrayIcon(context).Visible = false;
    }

    static NotifyIcon TrayIcon(ConnectClientApplicationContext context)
    {
      return Ui.Field<NotifyIcon>(context, "_notifyIcon");
    }

    static void OpenMenu(NotifyIcon icon)
    {
      // Calls the protected OnPopup of ContextMenu by reflection, which raises Popup as if the
      // user had opened the tray menu. The menu tests rely on this to have the upload item's
      // visibility worked out again.
      typeof(ContextMenu).GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(icon.ContextMenu, new object[] { EventArgs.Empty });
    }

    [Fact]
    public void Start_CancelAtSignIn_EndsWithoutTray()
    {
      Ui.Steps(Ui.CancelSignIn());
      // Runs the program's real Main through the assembly entry point. With sign-in cancelled,
      // Main must return without entering Application.Run, or this call would never return.
      typeof(ConnectClientApplicationContext).Assembly.EntryPoint.Invoke(null, null);
      Ui.AssertDone();
    }

    [Fact]
    public void SignIn_WrongPasswordKeepsFormOpen_RightOneStartsTray()
    {
      // A wrong password gives exactly one error, and the same form then accepts the right
      // password, so the form stays open between tries.
      Ui.Steps(Ui.SignIn("alice", "wrong"), Ui.Answer("OK"), Ui.SignIn("alice", "secret"));
      ConnectClientApplicationContext context = new ConnectClientApplicationContext();
      _contexts.Add(context);
      Ui.AssertDone();
      Assert.Equal(new[] { "The user name or password is incorrect." }, Ui.Messages);
      Assert.True(context.IsAlive);
      Assert.True(TrayIcon(context).Visible);
    }

    [Fact]
    public void ExistingFiles_NoLeavesThem_YesUploadsThem()
    {
      // Each folder starts with one file, so at start-up both groups hold files and the question
      // names both.
      string images = _connect.NewFolder("a.pdf"), ivans = _connect.NewFolder("b.dat");
      _connect.SaveSettings(images, ivans);
      // A file that arrives while the question is open, before the tray icon exists.
      Func<Action> lateFile = Ui.When(form => form.GetType().Name == "MessageBoxForm", box =>
      {
        _connect.MoveIn(ivans, "late.dat");
        Ui.WaitFor(() => _connect.Stored("ivans").Any());
      });
      SignedIn(lateFile, Ui.Answer("No"));
      Assert.Equal(string.Format(ExistingFilesQuestion, "Image Print Locations and Ivans Download Locations"), Ui.Messages.Single());
      // Answering No leaves a.pdf and b.dat where they are, yet late.dat was still uploaded while
      // the question was open.
      Assert.Equal(new[] { "late.dat" }, _connect.Stored("ivans"));
      Assert.Empty(_connect.Stored("imageprint"));
      Assert.True(File.Exists(Path.Combine(images, "a.pdf")));

      Ui.Steps(Ui.Answer("Yes"));
      // This asks the same question again; Yes sends both remaining files and empties both
      // folders.
      SharedMethods.UploadExistingFiles();
      Ui.AssertDone();
      Assert.Equal(new[] { "a.pdf" }, _connect.Stored("imageprint"));
      Assert.Equal(new[] { "b.dat", "late.dat" }, _connect.Stored("ivans"));
      Assert.Empty(Directory.GetFiles(images));
      Assert.Empty(Directory.GetFiles(ivans));

      // Only the Ivans folder holds a file now, so the question names just that group and leaves
      // out the empty image folder.
      _connect.SaveSettings(_connect.NewFolder(), _connect.NewFolder("c.dat"));
      Ui.Steps(Ui.Answer("No"));
      SharedMethods.UploadExistingFiles();
      Ui.AssertDone();
      Assert.Equal(string.Format(ExistingFilesQuestion, "Ivans Download Locations"), Ui.Messages.Single());
    }

    [Fact]
    public void TrayMenu_ShowsUploadItemOnlyWhenFilesArePending()
    {
      NotifyIcon icon = TrayIcon(SignedIn());
      Assert.Equal("Connect Desktop by Telnenia", icon.Text);
      Assert.NotNull(icon.Icon);
      Menu.MenuItemCollection items = icon.ContextMenu.MenuItems;
      Assert.Equal(new[] { "Upload Existing Files", "Settings", "Exit" }, items.Cast<MenuItem>().Select(item => item.Text));

      OpenMenu(icon);
      // No folders are set yet, so the popup hides the upload item. After the settings name a
      // folder holding b.dat, the next popup shows it, which means visibility is decided at each
      // opening.
      Assert.False(items[0].Visible);
      _connect.SaveSettings(null, _connect.NewFolder("b.dat"));
      OpenMenu(icon);
      Assert.True(items[0].Visible);
    }

    [Fact]
    public void UploadExistingFiles_UploadsFilesListedAtMenuOpening()
    {
      NotifyIcon icon = TrayIcon(SignedIn());
      // Saved after the start, so no watcher takes these files first.
      string images = _connect.NewFolder("a.pdf"), ivans = _connect.NewFolder("b.dat");
      _connect.SaveSettings(images, ivans);
      OpenMenu(icon);
      // The click's upload is checked right after PerformClick with no waiting, so it has finished
      // by the time the call returns.
      icon.ContextMenu.MenuItems[0].PerformClick();
      Assert.Equal(new[] { "a.pdf" }, _connect.Stored("imageprint"));
      Assert.Equal(new[] { "b.dat" }, _connect.Stored("ivans"));
      Assert.Empty(Directory.GetFiles(images));
      Assert.Equal("Finished Upload", icon.BalloonTipText);
      Assert.Equal("Connect Desktop - Upload", icon.BalloonTipTitle);
    }

    [Fact]
    public void Settings_CancelKeepsPaths_OkSavesThemAndRewatches()
    {
      const string runKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
      string first = _connect.NewFolder(), second = _connect.NewFolder("waiting.pdf");
      _connect.SaveSettings(first, "");
      // A value already in the Run key makes the Settings window hide its startup check box, and
      // the value must still be there after the save.
      using (RegistryKey run = Registry.CurrentUser.OpenSubKey(runKey, true))
        run.SetValue("ConnectTrayStartup", "tray.exe");
      ConnectClientApplicationContext context = SignedIn();

      context.SettingsClick(null, EventArgs.Empty);
      SettingsForm settings = Application.OpenForms.OfType<SettingsForm>().Single();
      Assert.False(Ui.Field<CheckBox>(settings, "startupCheckBox").Visible);
      Ui.Field<TextBox>(settings, "downloadsPathTextBox").Text = second;
      // Cancel closes the window without saving. Reopening it shows the first path again and an
      // empty Ivans path.
      Ui.Field<Button>(settings, "cancelButton").PerformClick();
      Assert.True(settings.IsDisposed);

      context.SettingsClick(null, EventArgs.Empty);
      settings = Application.OpenForms.OfType<SettingsForm>().Single();
      TextBox imagePrintPath = Ui.Field<TextBox>(settings, "imagePrintPathTextBox");
      Assert.Equal(first, imagePrintPath.Text);
      Assert.Equal("", Ui.Field<TextBox>(settings, "downloadsPathTextBox").Text);
      Ui.Steps(Ui.ChooseFolder(settings, second), Ui.ChooseFolder(settings, first), Ui.Answer("No"));
      Ui.Field<Button>(settings, "imagePrintPathButton").PerformClick();
      Ui.Field<Button>(settings, "imagePrintPathButton").PerformClick();
      // The first choice turns "first" into "first; second". Choosing first again leaves the text
      // as "first; second", so a folder already listed is not added twice.
      Assert.Equal(first + "; " + second, imagePrintPath.Text);
      Ui.Field<Button>(settings, "okButton").PerformClick();
      Ui.AssertDone();

      Assert.True(settings.IsDisposed);
      // OK saves the paths and asks about existing files for the image group only, because second
      // holds waiting.pdf. Answering No leaves that file in place.
      Assert.Equal(string.Format(ExistingFilesQuestion, "Image Print Locations"), Ui.Messages.Single());
      Assert.True(File.Exists(Path.Combine(second, "waiting.pdf")));
      ServiceSettings saved = JsonSerializer.Deserialize<ServiceSettings>(File.ReadAllText(ServiceConstants.SettingsFilePath));
      Assert.Equal(first + "; " + second, saved.ImagePrintPath);
      Assert.Equal("", saved.IvansDownloadPath);
      using (RegistryKey run = Registry.CurrentUser.OpenSubKey(runKey))
        Assert.NotNull(run.GetValue("ConnectTrayStartup"));

      // After the save, the watchers follow the new paths, so a file moved into second is uploaded
      // without a restart.
      _connect.MoveIn(second, "new.pdf");
      Assert.True(Ui.WaitFor(() => _connect.Stored("imageprint").Contains("new.pdf")));
    }

    [Fact]
    public void Watching_UploadsAllowedImagePrintFilesAndEveryIvansFile()
    {
      string images = _connect.NewFolder(), ivans = _connect.NewFolder();
      // The image setting holds a blank entry and a folder that does not exist, and start-up must
      // get past both.
      _connect.SaveSettings(images + "; ;" + Path.Combine(_connect.Home, "missing"), ivans);
      NotifyIcon icon = TrayIcon(SignedIn());

      // From the image folder only scan.PDF is uploaded: setup.exe and the name without an
      // extension stay, and the upper-case extension still counts. Every Ivans file goes.
      _connect.MoveIn(images, "setup.exe");
      _connect.MoveIn(images, "noextension");
      _connect.MoveIn(images, "scan.PDF");
      _connect.MoveIn(ivans, "policy.xyz");
      // Still being written when the watcher sees it.
      using (FileStream writer = File.Create(Path.Combine(ivans, "large.dat")))
      {
        writer.Write(new byte[] { 1 }, 0, 1);
        writer.Flush();
        Ui.WaitFor(() => false, 1);
        writer.Write(new byte[] { 2 }, 0, 1);
      }
      Assert.True(Ui.WaitFor(() => _connect.Stored("imageprint").Any() && _connect.Stored("ivans").Length == 2));
      Ui.WaitFor(() => false, 1);
      Assert.Equal(new[] { "scan.PDF" }, _connect.Stored("imageprint"));
      Assert.Equal(new[] { "large.dat", "policy.xyz" }, _connect.Stored("ivans"));
      // The stored copy holds both bytes, so the upload waited until the writer had closed the
      // file.
      Assert.Equal(new byte[] { 1, 2 }, File.ReadAllBytes(Path.Combine(_connect.Store, "ivans", "large.dat")));
      Assert.Equal(new[] { "noextension", "setup.exe" }, Directory.GetFiles(images).Select(Path.GetFileName).OrderBy(name => name));
      Assert.Equal("Finished Upload", icon.BalloonTipTitle);
    }

    [Fact]
    public void Exit_HidesIconAndEndsTheProgram()
    {
      ConnectClientApplicationContext context = SignedIn();
      NotifyIcon icon = TrayIcon(context);
      Ui.Steps(() => () => icon.ContextMenu.MenuItems[2].PerformClick());
      // This returns only if Exit ends the message loop. The icon must also end up hidden so that
      // none is left in the tray.
      Application.Run(context);
      Ui.AssertDone();
      Assert.False(icon.Visible);
    }
  }
}
