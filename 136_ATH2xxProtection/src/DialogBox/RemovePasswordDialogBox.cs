using System;
using System.Windows.Forms;

namespace ATH2xxProtection.DialogBox
{
    /// <summary>
    /// Defines the Remove Password dialog box: asks for the current password. The caller hands in
    /// its error flags, the last password entered and the modal parameter; the password entered
    /// goes back in slot 1 of Result.
    /// </summary>
    public class RemovePasswordDialogBox : DeferredCloseDialogBox
    {
        /// <summary>
        /// Status written to slot 0 of Result when the dialog is validated.
        /// </summary>
        public enum ModalResult
        {
            mrCancel = 0,
            mrOk = 1,
            mrError = 2,
            mrNone = 3
        }

        /// <summary>
        /// Id of the panel in the views catalog.
        /// </summary>
        public const string _UsedModalDialogBoxId = "RemovePasswordDialogBox";

        /// <summary>
        /// Error flags of the caller: a wrong password, a badly formatted one.
        /// </summary>
        public const int PASSWORD_INCORRECT = 1;
        public const int PASSWORD_FORMAT_INCORRECT = 2;

        #region Private Members
        Label lblPassword;
        ATH2xxProtection.src.ATH2xxProtectionTextBox txtPassword;
        Label lblError;
        #endregion Private Members

        #region Constructor
        public RemovePasswordDialogBox() :
            base()
        {
            lblPassword = new Label() { AutoSize = true, Location = new System.Drawing.Point(12, 15) };
            txtPassword = new ATH2xxProtection.src.ATH2xxProtectionTextBox() { Location = new System.Drawing.Point(12, 35), Width = 160, UseSystemPasswordChar = true, TabIndex = 0 };
            lblError = new Label() { AutoSize = true, ForeColor = System.Drawing.Color.Red, Location = new System.Drawing.Point(12, 65) };
            txtPassword.TextChanged += txtPassword_TextChanged;
            txtPassword.KeyDown += txtPassword_KeyDown;
            Controls.AddRange(new Control[] { lblPassword, txtPassword, lblError });

            this.Dock = DockStyle.Fill;

            Title = Properties.Resources.TITLE_REMOVE_PASSWORD;
            lblPassword.Text = Properties.Resources.TITLE_REMOVE_PASSWORD;
        }
        #endregion Constructor

        #region Public Methods
        /// <summary>
        /// Shows the message of the caller's error flags, with an empty password box.
        /// </summary>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            object[] userData = GetUserData();
            int error = (userData != null && userData.Length > 0 && userData[0] is int) ? (int)userData[0] : 0;
            txtPassword.Text = string.Empty;
            lblError.Text = (error & PASSWORD_INCORRECT) == PASSWORD_INCORRECT ? Properties.Resources.INVALID_PASSWORD
                : (error & PASSWORD_FORMAT_INCORRECT) == PASSWORD_FORMAT_INCORRECT ? Properties.Resources.currentPswFormatError : string.Empty;
            txtPassword.Focus();
        }

        /// <summary>
        /// The modal parameter is taken from position 2 when it is there.
        /// </summary>
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            this.Cursor = Cursors.Default;
            CommandBar.buttonOK.Enabled = false;
            if ((userData != null) && (userData.Length > 2) && (userData[2] is DeferredCloseDialogBox.ModalParam))
            {
                modalParam = (DeferredCloseDialogBox.ModalParam)userData[2];
            }
        }
        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// The password is checked by the caller: mrOk in slot 0, the text in slot 1.
        /// </summary>
        protected override bool ValidateDialog()
        {
            Result[0] = ModalResult.mrOk;
            Result[1] = txtPassword.Text;
            return true;
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            CommandBar.buttonOK.Enabled = txtPassword.Text.Length > 0;
        }

        /// <summary>
        /// Enter acts as OK.
        /// </summary>
        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return && txtPassword.Text.Length > 0)
            {
                OnButtonClicked(sender, (int)DialogBoxResult.YesOrOK);
            }
        }
        #endregion Private Methods
    }
}
