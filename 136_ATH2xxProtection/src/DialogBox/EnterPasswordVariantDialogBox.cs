using System;
using System.Windows.Forms;

namespace ATH2xxProtection.DialogBox
{
    /// <summary>
    /// Defines the Enter Password dialog box that the unlock service shows at connection and for a download whose
    /// right is DLR3: the caller hands in the message of its last refusal, the last password entered and whether the
    /// user may enter a password. Slot 0 of Result gives Continue (go on in locked mode), YesOrOK (the password
    /// entered, in slot 1) or CancelOrNo.
    /// </summary>
    public class EnterPasswordVariantDialogBox : EnterPasswordDialogBox
    {
        #region Private Members
        Button btnContinueInLockedMode;
        bool allowUpdatePassword;
        #endregion Private Members

        #region Constructor
        public EnterPasswordVariantDialogBox() :
            base()
        {
            btnContinueInLockedMode = new Button() { Name = "btnContinueInLockedMode", AutoSize = true, Location = new System.Drawing.Point(12, 90), Text = "Continue in locked mode" };
            btnContinueInLockedMode.Click += btnContinueInLockedMode_Click;
            Controls.Add(btnContinueInLockedMode);
        }
        #endregion Constructor

        #region Public Methods
        /// <summary>
        /// Without the right to update the password, only Continue in locked mode and Cancel are left.
        /// </summary>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            if (!allowUpdatePassword)
            {
                txtPassword.Text = string.Empty;
            }
            txtPassword.Enabled = allowUpdatePassword;
        }

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            allowUpdatePassword = (userData != null) && (userData.Length > 2) && (userData[2] is bool) && (bool)userData[2];
        }
        #endregion Public Methods

        #region Private Methods
        protected override bool ValidateDialog()
        {
            base.ValidateDialog();
            Result[0] = DialogBoxResult.YesOrOK;
            return true;
        }

        protected override void CancelOrCloseDialog()
        {
            Result[0] = DialogBoxResult.CancelOrNo;
        }

        private void btnContinueInLockedMode_Click(object sender, EventArgs e)
        {
            Result[0] = DialogBoxResult.Continue;
            CloseDialogBox();
        }
        #endregion Private Methods
    }
}
