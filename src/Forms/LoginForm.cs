/*
 * A dialog that checks a user name and password against the Connect server through
 * ServiceMethods.SignIn. OK closes it with DialogResult.OK only once the server accepts them;
 * Cancel closes it with DialogResult.Cancel.
 */
using ConnectClientServiceCommon;
using System;
using System.Net;
using System.Windows.Forms;

namespace ConnectClientServiceController.Forms
{
    public partial class LoginForm : Form
    {
        /// <summary>
        /// This is the base address of the Connect server. When it is empty or null, the dialog
        /// reports that and no request is sent.
        /// </summary>
        string _connectDomain;

        public LoginForm(string connectDomain)
        {
            InitializeComponent();

            _connectDomain = connectDomain;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // On a refusal or an unreachable server the form stays open for another try.
            if (string.IsNullOrEmpty(_connectDomain))
            {
                ShowError("No Connect domain is set in the program's configuration.");
                return;
            }

            try
            {
                if (ServiceMethods.SignIn(_connectDomain, userNameTextBox.Text, passwordTextBox.Text))
                {
                    // Setting DialogResult before Close is what makes ShowDialog return OK to the
                    // caller.
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                    ShowError("The user name or password is incorrect.");
            }
            catch (WebException ex)
            {
                // SignIn passes on every WebException except a 401 refusal, so other HTTP errors
                // end up here as well as unreachable servers.
                ShowError("The Connect server at " + _connectDomain + " could not be reached: " + ex.Message);
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ShowError(string message)
        {
            MessageBox.Show(message, "Connect Desktop Login", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
