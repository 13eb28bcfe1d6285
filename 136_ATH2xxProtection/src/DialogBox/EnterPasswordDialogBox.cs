using System;
using System.Windows.Forms;

namespace ATH2xxProtection.DialogBox
{
    /// <summary>
    /// Defines the Enter Password dialog box that the unlock service shows when the drive is locked. The caller
    /// hands in the message of its last refusal and the last password entered; OK gives Continue in slot 0 of
    /// Result (the dialog result of GUILibraryInterfaces, as the unlock service reads it) and the password entered
    /// in slot 1, Cancel gives Cancel.
    /// </summary>
    public class EnterPasswordDialogBox : DeferredCloseDialogBox
    {
        #region Private Members
        Label lblPassword;
        protected ATH2xxProtection.src.ATH2xxProtectionTextBox txtPassword;
        Label lblError;
        #endregion Private Members

        #region Constructor
        public EnterPasswordDialogBox() :
            base()
        {
            lblPassword = new Label() { AutoSize = true, Location = new System.Drawing.Point(12, 15) };
            txtPassword = new ATH2xxProtection.src.ATH2xxProtectionTextBox() { Name = "txtPassword", Location = new System.Drawing.Point(12, 35), Width = 160, UseSystemPasswordChar = true, TabIndex = 0 };
            lblError = new Label() { Name = "lblError", AutoSize = true, ForeColor = System.Drawing.Color.Red, Location = new System.Drawing.Point(12, 65) };
            txtPassword.TextChanged += txtPassword_TextChanged;
            txtPassword.KeyDown += txtPassword_KeyDown;
            Controls.AddRange(new Control[] { lblPassword, txtPassword, lblError });

            this.Dock = DockStyle.Fill;

            Title = Properties.Resources.TITLE_ENTER_PASSWORD;
            lblPassword.Text = Properties.Resources.TITLE_ENTER_PASSWORD;
        }
        #endregion Constructor

        #region Public Methods
        /// <summary>
        /// Shows the caller's message (empty at the first asking) and the last password entered.
        /// </summary>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            object[] userData = GetUserData();
            lblError.Text = (userData != null && userData.Length > 0) ? userData[0] as string : string.Empty;
            txtPassword.Text = (userData != null && userData.Length > 1) ? userData[1] as string : string.Empty;
            txtPassword.Focus();
        }

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            this.Cursor = Cursors.Default;
            CommandBar.buttonOK.Enabled = false;
        }
        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// The password is checked by the caller: Continue in slot 0, the text in slot 1.
        /// </summary>
        protected override bool ValidateDialog()
        {
            Result[0] = GUILibraryInterfaces.DialogBox.DialogBoxResult.Continue;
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
