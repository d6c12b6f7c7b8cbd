/*
 * Edits the per-user Windows startup Run value and two semicolon-separated folder lists that are
 * stored as JSON in the service settings file. The constructor opens the Run key for writing and
 * keeps it open for the form's lifetime. It ticks the checkbox if the value exists and fills the
 * text boxes from the file. OK writes the registry, then the file, then calls
 * SharedMethods.UploadExistingFiles and closes. Closing the form by any route calls Dispose, which
 * closes the registry key.
 */
using ConnectClientServiceCommon;
using Microsoft.Win32;
using System;
using System.IO;
using System.Text.Json;
using System.Windows.Forms;
using ConnectClientServiceController.Classes;

namespace ConnectClientServiceController.Forms
{
    public partial class SettingsForm : Form
    {
        RegistryKey _startupRegistryKey = null;

        public SettingsForm()
        {
            InitializeComponent();

            // Hides the "Start when Computer Starts" group so the user cannot change the checkbox,
            // but it still holds the state read below and SaveSettings writes that state back.
            layoutControlGroup3.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            // Opened writable (true) because SaveSettings sets and deletes the value through this
            // same key object, which stays open until Dispose.
            _startupRegistryKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);

            startupCheckBox.Checked = _startupRegistryKey.GetValue("ConnectTrayStartup") != null;

            LoadSettings();
        }

        /// <summary>
        /// Leaves both text boxes as they are when the folder or file is missing, the file text is
        /// empty, or the JSON deserializes to null.
        /// </summary>
        private void LoadSettings()
        {
            if (!Directory.Exists(ServiceConstants.SettingsFolderPath)) return;
            if (!System.IO.File.Exists(ServiceConstants.SettingsFilePath))
            {
                return;
            }

            string settText = System.IO.File.ReadAllText(ServiceConstants.SettingsFilePath);
            if (string.IsNullOrEmpty(settText)) return;
            ServiceSettings serviceSettings = JsonSerializer.Deserialize<ServiceSettings>(settText);
            if (serviceSettings == null) return;
            imagePrintPathTextBox.Text = serviceSettings.ImagePrintPath;
            downloadsPathTextBox.Text = serviceSettings.IvansDownloadPath;
        }

        private void SaveSettings()
        {
            // The Run value changes only while the checkbox is enabled. The constructor ticks it
            // when the value exists, so saving keeps a registration; DeleteValue(…, false) does
            // not throw when the value is absent.
            if (startupCheckBox.Enabled)
            {
                if (startupCheckBox.Checked)
                    _startupRegistryKey.SetValue("ConnectTrayStartup", Application.ExecutablePath);
                else
                    _startupRegistryKey.DeleteValue("ConnectTrayStartup", false);
            }

            if (!Directory.Exists(ServiceConstants.SettingsFolderPath))
                Directory.CreateDirectory(ServiceConstants.SettingsFolderPath);

            // A new ServiceSettings carries only these two paths, so any other property in the
            // existing file is written back as a new instance's value.
            var serviceSettings = new ServiceSettings();
            serviceSettings.ImagePrintPath = imagePrintPathTextBox.Text;
            serviceSettings.IvansDownloadPath = downloadsPathTextBox.Text;

            string settText = JsonSerializer.Serialize(serviceSettings);
            // WriteAllText replaces the whole file rather than merging with it.
            File.WriteAllText(ServiceConstants.SettingsFilePath, settText);
        }

        private void startupCheckBox_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// For text such as "C:\In; D:\Scan", the dialog opens at "C:\In". The Trim removes the
        /// space left by the "; " joiner from an entry.
        /// </summary>
        private void imagePrintPathButton_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(imagePrintPathTextBox.Text))
            {
                var paths = imagePrintPathTextBox.Text.Split(';');
                folderBrowserDialog1.SelectedPath = paths[0].Trim();
            }

            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(imagePrintPathTextBox.Text))
                    imagePrintPathTextBox.Text = folderBrowserDialog1.SelectedPath;
                else
                {
                    // Each listed folder is compared whole, regardless of case, so "C:\Data" is
                    // added when "C:\Data2" is listed. New entries are joined with "; ".
                    if (!Array.Exists(imagePrintPathTextBox.Text.Split(';'), path => path.Trim().ToLower() == folderBrowserDialog1.SelectedPath.ToLower()))
                        imagePrintPathTextBox.Text = imagePrintPathTextBox.Text + "; " + folderBrowserDialog1.SelectedPath;
                }
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            SaveSettings();
            // Runs only after SaveSettings returns, so an exception there skips the upload and
            // leaves the form open without a DialogResult.
            SharedMethods.UploadExistingFiles();

            DialogResult = DialogResult.OK;
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void SettingsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposing on close, whichever button or route closed the form, is what releases the
            // Run key through the Dispose override below.
            Dispose();
        }

        /// <summary>
        /// Shares folderBrowserDialog1 with the image print button. When this box is empty,
        /// SelectedPath is not reset, so the dialog opens at the folder last picked in either
        /// field.
        /// </summary>
        private void downloadsPathButton_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(downloadsPathTextBox.Text))
            {
                var paths = downloadsPathTextBox.Text.Split(';');
                folderBrowserDialog1.SelectedPath = paths[0].Trim();
            }

            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(downloadsPathTextBox.Text))
                    downloadsPathTextBox.Text = folderBrowserDialog1.SelectedPath;
                else
                {
                    // For a listed " c:\dl", picking "C:\Dl" matches after Trim and ToLower, so
                    // nothing is appended.
                    if (!Array.Exists(downloadsPathTextBox.Text.Split(';'), path => path.Trim().ToLower() == folderBrowserDialog1.SelectedPath.ToLower()))
                        downloadsPathTextBox.Text = downloadsPathTextBox.Text + "; " + folderBrowserDialog1.SelectedPath;
                }
            }
        }

        /// <summary>
        /// The key is closed outside the disposing check, so it is released on both dispose paths,
        /// unlike components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_startupRegistryKey != null)
                _startupRegistryKey.Close();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
