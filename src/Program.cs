/*
 * Runs the tray context's message loop only if the context is still alive after construction; a
 * cancelled sign-in ends here.
 */
using ConnectClientServiceController.Classes;
using System;
using System.Windows.Forms;

namespace ConnectClientServiceController
{
  static class Program
  {
    [STAThread]
    static void Main()
    {
      ConnectClientApplicationContext context = new ConnectClientApplicationContext();
      if (context.IsAlive)
        Application.Run(context);
    }
  }
}
