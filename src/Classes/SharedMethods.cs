/*
 * Asks once whether files already sitting in the configured Image Print and Ivans folders should
 * be uploaded, and on Yes uploads all of them, Image Print files first.
 */
using ConnectClientServiceCommon;
using System;
using System.Linq;
using System.Windows.Forms;

namespace ConnectClientServiceController.Classes
{
  public static class SharedMethods
  {
    public static void UploadExistingFiles()
    {
      var imagePrintFiles = FileMethods.GetFilesInImagePrintFolders();
      var ivansFiles = FileMethods.GetFilesInIvansFolders();
      if (imagePrintFiles.Any() || ivansFiles.Any())
      {
        string imagePrintLocationsMessage = imagePrintFiles.Any() ? "Image Print Locations" : string.Empty;
        string andMessage = (imagePrintFiles.Any() && ivansFiles.Any()) ? " and " : string.Empty;
        string ivansLocationsMessage = ivansFiles.Any() ? "Ivans Download Locations" : string.Empty;
        // The message names only the locations that hold files: with Ivans files only it reads
        // "You have existing files in Ivans Download Locations.", and with both the two names are
        // joined by " and ".
        string existingFilesMessage = String.Format("You have existing files in {0}{1}{2}. Do you want to upload these files to Connect now?",
          imagePrintLocationsMessage, andMessage, ivansLocationsMessage);

        // The question is modal and blocks the calling thread until answered; No leaves the files
        // where they are.
        if (MessageBox.Show(existingFilesMessage, "Connect Desktop Service", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
          foreach (string imagePrintFile in imagePrintFiles)
            ServiceMethods.UploadImagePrint(imagePrintFile);
          foreach (string ivansFile in ivansFiles)
            ServiceMethods.UploadIvans(ivansFile);
        }
      }
    }
  }
}
