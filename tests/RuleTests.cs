/*
 * Checks the rules that the tray program's jobs rest on: how FileMethods lists folders, how the
 * login form reports a missing domain or an unreachable server, and that a failed upload keeps its
 * file. Each test resets the shared Connect fixture first.
 */
using ConnectClientServiceCommon;
using ConnectClientServiceController.Forms;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ConnectClientServiceController.Tests
{
  /// <summary>
  /// The rules and error paths that the jobs rest on.
  /// </summary>
  [Collection("Connect")]
  public class RuleTests
  {
    readonly ConnectFixture _connect;

    public RuleTests(ConnectFixture connect)
    {
      _connect = connect;
      connect.Reset();
    }

    [Fact]
    public void FileLists_NoSettingsFile_BlankEntriesAndMissingFolders()
    {
      // With nothing saved yet, both lists come back empty.
      Assert.Empty(FileMethods.GetFilesInImagePrintFolders());
      Assert.Empty(FileMethods.GetFilesInIvansFolders());

      string first = _connect.NewFolder("a.pdf"), second = _connect.NewFolder("b.txt");
      // Entries are trimmed, so "second " with its trailing space still matches. The blank entry
      // and the missing folder add nothing, and a null Ivans path gives an empty list.
      _connect.SaveSettings(first + "; ;" + Path.Combine(_connect.Home, "missing") + ";" + second + " ", null);
      Assert.Equal(new[] { Path.Combine(first, "a.pdf"), Path.Combine(second, "b.txt") }, FileMethods.GetFilesInImagePrintFolders());
      Assert.Empty(FileMethods.GetFilesInIvansFolders());
    }

    [Fact]
    public void SignIn_NoDomainOrUnreachableServer_ShowsMessageAndStaysOpen()
    {
      string[] expected = { "No Connect domain is set", "could not be reached" };
      // No server is expected on the port after the fixture's, so SignIn fails with a WebException
      // rather than a 401.
      string[] domains = { "", "http://localhost:" + (ConnectFixture.Port + 1) + "/" };
      for (int i = 0; i < domains.Length; i++)
      {
        using (LoginForm login = new LoginForm(domains[i]))
        {
          Ui.Steps(Ui.SignIn("alice", "secret"), Ui.Answer("OK"), Ui.CancelSignIn());
          // The error leaves the form open; only the cancel that follows ends ShowDialog, with
          // DialogResult.Cancel.
          Assert.Equal(DialogResult.Cancel, login.ShowDialog());
          Ui.AssertDone();
          Assert.Contains(expected[i], Ui.Messages[0]);
        }
      }
    }

    [Fact]
    public void Upload_ServerUnreachable_LeavesFileInPlace()
    {
      string file = Path.Combine(_connect.NewFolder("a.pdf"), "a.pdf");
      // Stopping the server makes the upload fail. The finally block restarts it for later tests
      // even if the call throws.
      _connect.Server.Stop();
      try
      {
        ServiceMethods.UploadImagePrint(file);
      }
      finally
      {
        _connect.StartServer();
      }
      // Upload catches the failure and deletes nothing, so the file stays in its folder and the
      // store stays empty.
      Assert.True(File.Exists(file));
      Assert.Empty(_connect.Stored("imageprint"));
    }
  }
}
