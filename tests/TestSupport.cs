using ConnectClientServiceCommon;
using ConnectClientServiceController.Forms;
using ConnectStandIn;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConnectClientServiceController.Tests
{
  /// <summary>
  /// The Connect stand-in on the port of the tests' ConnectDomain setting, and a clean settings
  /// folder and Run registry key in the test host's own home (test.runsettings) for each test.
  /// </summary>
  public class ConnectFixture : IDisposable
  {
    public const int Port = 18765;
    public readonly string Home = Environment.GetEnvironmentVariable("HOME");
    public ConnectServer Server;

    public string Store { get { return Server.StoreFolder; } }

    public ConnectFixture()
    {
      if (Home != "/tmp/ConnectClientServiceController.Tests" || !ServiceConstants.SettingsFolderPath.StartsWith(Home))
        throw new InvalidOperationException("Run the tests with dotnet test, which applies test.runsettings.");
      StartServer();
    }

    public void StartServer()
    {
      Server = new ConnectServer(Port, "alice", "secret", Path.Combine(Home, "store"));
      Server.Start();
    }

    public void Reset()
    {
      foreach (string folder in new[] { ".config", ".mono", "store", "folders" })
      {
        if (Directory.Exists(Path.Combine(Home, folder)))
          Directory.Delete(Path.Combine(Home, folder), true);
      }
      Directory.CreateDirectory(Path.Combine(Home, ".mono/registry/CurrentUser/software/microsoft/windows/currentversion/run"));
    }

    public string NewFolder(params string[] files)
    {
      string folder = Path.Combine(Home, "folders", Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(folder);
      foreach (string file in files)
        File.WriteAllText(Path.Combine(folder, file), file);
      return folder;
    }

    public void SaveSettings(string imagePrintPath, string ivansDownloadPath)
    {
      Directory.CreateDirectory(ServiceConstants.SettingsFolderPath);
      ServiceSettings settings = new ServiceSettings { ImagePrintPath = imagePrintPath, IvansDownloadPath = ivansDownloadPath };
      File.WriteAllText(ServiceConstants.SettingsFilePath, JsonSerializer.Serialize(settings));
    }

    /// <summary>
    /// Moves a new file into the folder whole, as a finished download arrives.
    /// </summary>
    public void MoveIn(string folder, string name)
    {
      string staged = Path.Combine(NewFolder(name), name);
      File.Move(staged, Path.Combine(folder, name));
    }

    public string[] Stored(string kind)
    {
      string folder = Path.Combine(Store, kind);
      return Directory.Exists(folder) ? Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f).ToArray() : new string[0];
    }

    public void Dispose()
    {
      Server.Stop();
    }
  }

  [CollectionDefinition("Connect")]
  public class ConnectCollection : ICollectionFixture<ConnectFixture>
  {
  }

  /// <summary>
  /// Plays a user's answers to the windows that the code under test opens: each step runs from a
  /// timer on the test's thread while a modal window or message loop pumps, and returns false until
  /// its window is open. After 30 s every form is closed and the loop ended, so no test hangs.
  /// </summary>
  public static class Ui
  {
    static Timer _timer;
    static Control _invoker;
    static Queue<Func<Action>> _steps = new Queue<Func<Action>>();
    static DateTime _deadline;
    public static bool TimedOut;
    public static List<string> Messages = new List<string>();

    /// <summary>
    /// Each step returns null until its window is open, then the action that answers it.
    /// </summary>
    public static void Steps(params Func<Action>[] steps)
    {
      if (_timer != null)
      {
        _timer.Dispose();
        _invoker.Dispose();
      }
      _invoker = new Control();
      _invoker.CreateControl();
      _steps = new Queue<Func<Action>>(steps);
      _deadline = DateTime.Now.AddSeconds(30);
      TimedOut = false;
      Messages.Clear();
      _timer = new Timer { Interval = 50 };
      _timer.Tick += Tick;
      _timer.Start();
    }

    static void Tick(object sender, EventArgs e)
    {
      if (DateTime.Now > _deadline)
      {
        TimedOut = true;
        _timer.Stop();
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
          form.Close();
        Application.ExitThread();
        return;
      }
      // Run after the tick: the timer does not tick again within its own handler, and an
      // answer may open a modal window whose loop the following steps answer.
      Action answer = _steps.Count > 0 ? _steps.Peek()() : null;
      if (answer != null)
      {
        _steps.Dequeue();
        _invoker.BeginInvoke(answer);
      }
    }

    public static void AssertDone()
    {
      Assert.False(TimedOut, "a window the test waited for did not open, or a message loop did not end");
      Assert.Empty(_steps);
    }

    /// <summary>
    /// Pumps messages until the condition holds, for at most the given time.
    /// </summary>
    public static bool WaitFor(Func<bool> condition, int seconds = 10)
    {
      DateTime deadline = DateTime.Now.AddSeconds(seconds);
      while (!condition() && DateTime.Now < deadline)
      {
        Application.DoEvents();
        System.Threading.Thread.Sleep(20);
      }
      return condition();
    }

    public static T Field<T>(object owner, string name)
    {
      return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    public static Func<Action> When(Func<Form, bool> match, Action<Form> answer)
    {
      return () =>
      {
        Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.Visible && match(open));
        return form == null ? (Action)null : () => answer(form);
      };
    }

    static void Click(Form form, string buttonText)
    {
      form.Controls.OfType<Button>().Single(button => button.Text == buttonText).PerformClick();
    }

    public static Func<Action> SignIn(string userName, string password)
    {
      return When(form => form is LoginForm, login =>
      {
        Field<TextBox>(login, "userNameTextBox").Text = userName;
        Field<TextBox>(login, "passwordTextBox").Text = password;
        Field<Button>(login, "okButton").PerformClick();
      });
    }

    public static Func<Action> CancelSignIn()
    {
      return When(form => form is LoginForm, login => Field<Button>(login, "cancelButton").PerformClick());
    }

    /// <summary>
    /// Notes the text of the open message box and clicks one of its buttons.
    /// </summary>
    public static Func<Action> Answer(string buttonText)
    {
      return When(form => form.GetType().Name == "MessageBoxForm", box =>
      {
        Messages.Add(Field<string>(box, "msgbox_text"));
        Click(box, buttonText);
      });
    }

    /// <summary>
    /// Chooses a folder in the folder dialog that the settings form opened.
    /// </summary>
    public static Func<Action> ChooseFolder(SettingsForm settings, string folder)
    {
      return When(form => form.Text == "Browse For Folder", dialog =>
      {
        Field<FolderBrowserDialog>(settings, "folderBrowserDialog1").SelectedPath = folder;
        Click(dialog, "OK");
      });
    }
  }
}
