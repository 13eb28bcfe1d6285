/*
 * Shows a resource-based error dialog: SetUserData looks up the text for the error code in
 * userData[0] in ErrorCodeResource and passes it to UpdatedDisplayData. UpdatedDisplayData splits
 * that text on '$' and ':' to fill the title, code label, main message and troubleshooting box. A
 * second userData item is formatted into the troubleshooting text, and clicked links there are
 * started as processes. Subclasses can override the display, close and validation hooks.
 */
using GUILibraryInterfaces;
using GUILibraryInterfaces.DialogBox;
using System;
using System.Windows.Forms;
using ErrorMessageCollection.Properties;

namespace ErrorMessageCollection
{
    public partial class ErrorMessageDisplay : PSDialogBoxGeneric
    {

        const string cFunctionManagerBrickPath = @"{0}#FunctionModule#FunctionModule.DD.UserFunctions";

        public ErrorMessageDisplay()
        {
            InitializeComponent();
        }

        /// <summary>
        /// function to take user error code and display in the user UI. 
        /// </summary>
        /// <param name="userData"></param>
        public override void SetUserData(params object[] userData)
        {
            // Null or empty data leaves the dialog as it is and skips base.SetUserData.
            if ((userData == null) || (userData.Length <= 0))
            {
                return;
            }

            // The code's string form is the resource key, such as "Error1001".
            string errorMessage = ErrorCodeResource.ResourceManager.GetString(userData[0].ToString());

            // Override update display logic
            UpdatedDisplayData(userData, errorMessage);

            base.SetUserData(userData);
        }

        protected virtual void UpdatedDisplayData(object[] userData, string errorMessage)
        {
            // Segment 0 is the title, segment 1 is "code: message" and segment 3 is the
            // troubleshooting text. For example, "T$E1: msg$x$steps" gives title "T", link "E1 :",
            // message " msg" and troubleshooting "steps".
            this.lblErrorMessageTitle.Text = errorMessage.Split('$')[0];
            this.linkErrorCode.Text = errorMessage.Split('$')[1].Split(':')[0].Trim() + " :";
            this.errorMessageMain.Text = errorMessage.Split('$')[1].Split(':')[1];

            string errorTroubleshoot = errorMessage.Split('$')[3].Trim();

            this.errorMessageTroubleShooting.Text = errorTroubleshoot;

            if (userData.Length > 1)
            {
                LinkLabel linkLabel = new LinkLabel();
                linkLabel.Text = userData[1].ToString();
                // Segment 3 is used as a format string, so {0} is replaced by userData[1].
                this.errorMessageTroubleShooting.Text = string.Format(errorMessage.Split('$')[3].Trim(), linkLabel.Text);
                this.errorMessageTroubleShooting.LinkClicked += ErrorMessageTroubleShooting_LinkClicked;
            }
        }

        private void ErrorMessageTroubleShooting_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // The clicked link text is passed to Process.Start.
            System.Diagnostics.Process.Start((e.LinkText).ToString());
        }

        protected string GetErrorMessageString(string errorCode)
        {
            return ErrorCodeResource.ResourceManager.GetString(errorCode);
        }


        protected virtual void OnDialogClosed(object sender, EventArgs e)
        {
        }

        protected virtual void ValidateDialog()
        {
        }
    }
}
