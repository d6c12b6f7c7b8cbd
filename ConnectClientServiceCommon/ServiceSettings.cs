namespace ConnectClientServiceCommon
{
  public class ServiceSettings
  {
    /// <summary>
    /// Folders separated by ';'.
    /// </summary>
    public string ImagePrintPath { get; set; }

    /// <summary>
    /// Folders separated by ';'.
    /// </summary>
    public string IvansDownloadPath { get; set; }
  }
}
