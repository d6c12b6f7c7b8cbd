using System.Drawing;

namespace ConnectClientServiceController.Properties
{
  /// <summary>
  /// The program's images, built into the assembly.
  /// </summary>
  internal static class Resources
  {
    static Bitmap _logo;

    /// <summary>
    /// The tray icon's image (a blank placeholder).
    /// </summary>
    internal static Bitmap logo
    {
      get
      {
        if (_logo == null)
          _logo = new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("ConnectClientServiceController.Properties.logo.png"));
        return _logo;
      }
    }
  }
}
