/*
 * Shows a change-password message that names the logged-in user and lets the user either change
 * the password now or postpone it. CreateHMIPresenter must run before BuildLayout, because
 * BuildLayout uses the stored presenter to ask for the login credentials and for a boolean flag.
 * Result[0] starts as Cancel and becomes OK only through the change-password button. The title-bar
 * close button, the Do It Later button and the Escape key all set Cancel and close the dialog.
 */
using System;
using System.Windows.Forms;
using static GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.DialogBox;
using GUILibraryInterfaces.UIPresenter;
using SecureCommunicationPanel.Properties;
using GUILibraryInterfaces.Common;

namespace SecureCommunicationPanel.Dialogs
{
    public partial class DefaultPasswordChangeWarning : PSDialogBoxGeneric
    {
        /// <summary>
        /// Set only by CreateHMIPresenter; BuildLayout uses it without a null check.
        /// </summary>
        private DefaultPasswordChangeWarningHMIPresenter _hmiPresenter;
        
        public DefaultPasswordChangeWarning()
        {
            InitializeComponent();
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            _hmiPresenter = new DefaultPasswordChangeWarningHMIPresenter(id, this);
            return _hmiPresenter;
        }

        /// <summary>
        /// This method is used to build layout of dialog box.
        /// </summary>
        /// <param name="context">Request or resonse string queue</param>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            // Cancel is the default, so closing by any path except the change-password button
            // reports Cancel.
            Result[0] = DialogBoxResult.Cancel;
            var credobj = _hmiPresenter.SendGetInfoRequest("GetLoginCredentialInfo") as CredentialInformation;
            if (credobj != null)
            {
                // Example: a null UserName becomes "ADMIN", which is put into the message and then
                // shown in bold.
                string userName = credobj.UserName ?? "ADMIN";
                var changePasswordMsg=string.Format(Resources.ChangePasswordMsg,userName);
                SetPasswordMsgAndFormat(changePasswordMsg,userName);
            }
            // A missing or non-boolean reply from the presenter is treated as false.
            var virtualKeyBoardReply = _hmiPresenter.SendGetInfoRequest("IsPS3FDT");
            bool virtualKeyBoardResult = virtualKeyBoardReply is bool && (bool)virtualKeyBoardReply;
            // The title-bar close button is shown only when the reply is true; otherwise the
            // dialog relies on its two buttons and Escape.
            btnClose.Visible = virtualKeyBoardResult;
        }
        
        private void SetPasswordMsgAndFormat(string tempChangePasswordMsg,string userId)
        {
            rtbPasswordChangeMsg.Text = tempChangePasswordMsg;
            // Selects the first occurrence of the user name in the formatted text, so only that
            // span gets the bold font.
            rtbPasswordChangeMsg.Select(tempChangePasswordMsg.IndexOf(userId),userId.Length);
            // Keeps the box's font family and size and changes only the style of the selection.
            rtbPasswordChangeMsg.SelectionFont = new System.Drawing.Font(rtbPasswordChangeMsg.Font.FontFamily,rtbPasswordChangeMsg.Font.Size,System.Drawing.FontStyle.Bold);
        }
        /// <summary>
        /// Close button handler
        /// Close dialog box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDoItLater_Click(object sender, EventArgs e)
        {
            CloseOrCancel();
        }

        /// <summary>
        /// Close or Cancel dialog box
        /// </summary>
        private void CloseOrCancel()
        {
            Result[0] = DialogBoxResult.Cancel;
            CloseDialogBox();
        }
        private void btnChangePassword_Click(object sender, EventArgs e)
        {
            Result[0] = DialogBoxResult.OK;
            CloseDialogBox();
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            const int wmKeydown = 0x100;
            const int wmSyskeydown = 0x0104;
            
            // Escape is handled only for key-down and system-key-down messages, and the base class
            // still processes the key afterwards.
            if ((msg.Msg == wmKeydown) || (msg.Msg == wmSyskeydown))
            {
                switch (keyData)
                {
                    case Keys.Escape:
                        CloseOrCancel();
                        break;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
