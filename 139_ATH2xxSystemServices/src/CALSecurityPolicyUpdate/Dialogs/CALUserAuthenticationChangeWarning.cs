/*
 * Shows a warning dialog where Continue stores DialogBoxResult.Continue in Result[0], while
 * Cancel, the title-bar close button and Escape store DialogBoxResult.Cancel; each path then calls
 * CloseDialogBox. SetUserData lets the caller hide the close button before the data reaches the
 * base dialog.
 */
using System.Windows.Forms;

using GUILibraryInterfaces.DialogBox;
using static GUILibraryInterfaces.Common.PropertyModel;

namespace ATH2xxSystemServices.CALSecurityPolicyUpdate.Dialogs
{
    public partial class CALUserAuthenticationChangeWarning : PSDialogBoxGeneric
    {
        #region Constructor
        public CALUserAuthenticationChangeWarning()
        {
            // Initilization
            InitializeComponent();
        }
        #endregion

        #region Public Methods
        public override void SetUserData(params object[] userData)
        {
            // First item tells whether the close button is shown
            if (userData != null && userData.Length != 0)
            {
                // A first item that is not a bool makes this cast throw. A null or empty array
                // leaves the visibility the designer set.
                btnClose.Visible = (bool)userData[0];
            }

            base.SetUserData(userData);
        }
        #endregion

        #region Events

        private void btnContinue_Click(object sender, System.EventArgs e)
        {
            // Send message to close window
            Result[0] = DialogBoxResult.Continue;

            // Close the dialog box
            CloseDialogBox();
        }

        private void CloseOrCancel()
        {
            Result[0] = DialogBoxResult.Cancel;

            // Close the dialog box
            CloseDialogBox();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // 256 and 260 are the Win32 key-down and system-key-down messages. Escape still falls
            // through to the base handler after the dialog closes.
            if (msg.Msg == 256 || msg.Msg == 260)
            {
                // Escape
                if (keyData == (Keys.Escape))
                {
                    Result[0] = DialogBoxResult.Cancel;

                    // Close the dialog box
                    CloseDialogBox();
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // The designer wires both the Cancel button and the title-bar close button to this
            // handler, so both report Cancel.
            CloseOrCancel();
        }
        #endregion
    }
}
