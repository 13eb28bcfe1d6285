using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DD.FM;
using RENLAVO.SysDev.Architecture;
using GUILibraryInterfaces.DialogBox;
using SafetyFunctions.Properties;
using SafetyUtils;

namespace SafetyFunctions
{
    /// <summary>
    /// Available choices.
    /// </summary>
    public class PossibleValues
    {
        /// <summary>
        /// Identifier.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Item to be displayed.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="key">Identifier for the item in list box</param>
        /// <param name="value">Value to be displayed</param>
        public PossibleValues(int key, string value)
        {
            // Id holds the key as decimal text, so key 5 becomes "5".
            Id = key.ToString();
            Value = value;
        }
    }

    /// <summary>
    /// Define Safety Mode Password dialogbox
    /// </summary>
    public class DefineSafetyPasswordDialogBox : PSDialogBoxStandard
    {
        //Variables
        DeviceBrick deviceBrick;
        StatesManager statesManager;
        /// <summary>
        /// Gates CloseDialogBox; it starts true so the dialog can close before any validation has
        /// run.
        /// </summary>
        private bool result=true;

        //Private Members
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblEnterNewPassword;
        private System.Windows.Forms.Label lblConfirmNewPassword;
        private System.Windows.Forms.TextBox txtEnterNewPassword;
        private System.Windows.Forms.TextBox txtConfirmNewPassword; 

        /// <summary>
        /// Defining Safety Password type.
        /// </summary>
        public DefineSafetyPasswordDialogBox()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            Title = ResourceFile.TITLE_DEFINESAFETY_PASSWORD;
        }

        /// <summary>
        /// Keydown event handler for New safety password field.
        /// </summary>
        /// <param name="sender">Object Sender</param>
        /// <param name="e">Key Event args</param>
        private void txtEnterNewPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so only a bare Return matches; Shift+Return or
            // Ctrl+Return does nothing.
            if (e.KeyData == Keys.Return)
            {
                OnButtonClicked(sender, (int)ButtonResultNumber.OK);
            }
        }

        /// <summary>
        /// Keydown event handler for Confirm New safety password field.
        /// </summary>
        /// <param name="sender">Object Sender</param>
        /// <param name="e">Key Event args</param>
        private void txtConfirmNewPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                OnButtonClicked(sender, (int)ButtonResultNumber.OK);
            }
        }

        /// <summary>
        /// Build Layout with Command Bar.
        /// </summary>
        /// <param name="context"></param>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            // Fixed tab positions 2, 3 and 4 put the command bar and OK before Cancel in tab
            // order.
            CommandBar.TabIndex = 2;
            CommandBar.buttonOK.TabIndex = 3;
            CommandBar.buttonCancel.TabIndex = 4;
            CommandBar.buttonOK.Focus();
        }

        /// <summary>
        /// Setting up dialog box with user data.
        /// </summary>
        /// <param name="userData">Arguments Parsed</param>
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);

            // userData[0] must be a StatesManager, or the cast throws.
            statesManager = (StatesManager)userData[0];
            deviceBrick = statesManager.ATV320DeviceBrick;
            // Each reuse of the dialog starts with empty fields, OK disabled until both fields
            // match, and closing allowed.
            ClearFields();
            CommandBar.buttonOK.Enabled = false;
            result = true;
        }

        /// <summary>
        /// Clear all Input Fields.
        /// </summary>
        private void ClearFields()
        {
            txtEnterNewPassword.Text = string.Empty;
            txtConfirmNewPassword.Text = string.Empty;
        }

        /// <summary>
        /// Validate The Input Dialog
        /// </summary>
        /// <returns>True if dialog is Valid else false</returns>
        protected override bool ValidateDialog()
        {
            base.ValidateDialog();
            // Only the successful password path sets result back to true.
            result = false; 

            // If 2 entries are same, a valid password should be created on OK click.
            // The two text entries should also be validated, 0 not valid.
            if (txtEnterNewPassword.Text.Equals(txtConfirmNewPassword.Text))
            {
                ushort val;
                // The entry must parse as 0 to 65535, so "70000" and "12a" fail; 0 and 1581 are
                // refused as well. Result[1] gets the text as typed, not the parsed number, and
                // Result is used as an object array with at least two slots.
                if (ushort.TryParse(txtEnterNewPassword.Text, out val) && val != 0 && val != 1581)
                {

                    Result[1] = txtEnterNewPassword.Text;
                    result = true;
                }
                else
                {
                    result = false;
                    ShowInvalidPasswordError();
                    //Invalidate the password validation.
                    Result[0] = 0;
                }
            }
            else
            {

                // Mismatched entries are never parsed; only the mismatch message is shown.
                result = false;
                ShowPasswordMisMatchErr();
                //Invalidate the password validation.
                Result[0] = 0;

            }
           
            // This check runs after the password checks, so a lost connection clears slot 0 even
            // after a valid entry, and its message follows any password message.
            if (!(statesManager.ConnectionStatus))
            {
                result = false;
                //Clear the password, if device connection is lost.
                Result[0] = 0;
                // ShowConnectionLostMessage sets result back to true, so ValidateDialog then
                // returns true with slot 0 cleared.
                ShowConnectionLostMessage();
            }
            return result;
        }

        /// <summary>
        /// Before Closing Dialog.
        /// </summary>
        /// <returns></returns>
        public override bool BeforeClosing()
        {
            // Resets result so that closing is not blocked by an earlier failed validation.
            result = true;
            return base.BeforeClosing();
        }

        /// <summary>
        /// Cancel Close Dialog event handler.
        /// </summary>
        protected override void CancelOrCloseDialog()
        {
            // Cancel and close must always succeed, whatever the last validation returned.
            result = true;
            base.CancelOrCloseDialog();
        }

        /// <summary>
        /// Invalid Password Error.
        /// </summary>
        private void ShowInvalidPasswordError()
        {
            MsgConf msgConf = new MsgConf();
            msgConf.title = ResourceFile.SAFETY_ERR;
            msgConf.iconType = MsgIco.warning;
            msgConf.buttonsList = MsgStyle.OK;
            List<string> errorMessageList = new List<string>();
            errorMessageList.Add(ResourceFile.INVALID_NEW_PASSWORD);

            deviceBrick.functionManager.DisplayMessageDialogBox(msgConf, errorMessageList);
        }

        private void ShowPasswordMisMatchErr()
        {
            MsgConf msgConf = new MsgConf();
            msgConf.title = ResourceFile.SAFETY_ERR;
            msgConf.iconType = MsgIco.warning;
            msgConf.buttonsList = MsgStyle.OK;
            List<string> errorMessageList = new List<string>();
            errorMessageList.Add(ResourceFile.PASSWORD_MISMATCH);

            deviceBrick.functionManager.DisplayMessageDialogBox(msgConf, errorMessageList);
        }

        /// <summary>
        /// Close the Dialog.
        /// </summary>
        protected override void CloseDialogBox()
        {
            // While result is false the close request is ignored, which keeps the dialog open
            // after a failed validation.
            if (result)
            {
                base.CloseDialogBox();
            }
        }

        /// <summary>
        /// Connection loss event handler
        /// </summary>
        private void ShowConnectionLostMessage()
        {
            MsgConf msgConf = new MsgConf();
            msgConf.title = ResourceFile.SAFETY_ERR;
            msgConf.iconType = MsgIco.warning;
            msgConf.buttonsList = MsgStyle.OK;
            List<string> errorMessageList = new List<string>();
            errorMessageList.Add(ResourceFile.CONN_LOST_WHILE_DEFINE_SAFETY_PASSWORD);

            deviceBrick.functionManager.DisplayMessageDialogBox(msgConf, errorMessageList);

            // This makes the caller's return value true after a connection loss.
            result = true;
        }

        /// <summary>
        /// Check Whether Eneter New Safety Password has been entered
        /// </summary>
        /// <param name="sender">Control</param>
        /// <param name="e">Event Args</param>
        private void txtEnterNewPassword_TextChanged(object sender, EventArgs e)
        {
            // OK turns on once both fields hold the same non-empty text. Emptying this field turns
            // it off.
            if (txtEnterNewPassword.Text.Length > 0)
            {
                if (txtEnterNewPassword.Text.Equals(txtConfirmNewPassword.Text))
                    CommandBar.buttonOK.Enabled = true;
            }
            else
                CommandBar.buttonOK.Enabled = false;

        }

        /// <summary>
        /// Check Whether Confirm Safety Password has been entered as well as matching with Enter New Password Field.
        /// </summary>
        /// <param name="sender">Control</param>
        /// <param name="e">Event Args</param>
        private void txtConfirmNewPassword_TextChanged(object sender, EventArgs e)
        {
            if (txtConfirmNewPassword.Text.Length > 0)
            {
                if (txtConfirmNewPassword.Text.Equals(txtEnterNewPassword.Text))
                    CommandBar.buttonOK.Enabled = true;
            }
            else
                CommandBar.buttonOK.Enabled = false;
        }

        /// <summary>
        /// Dispose component
        /// </summary>
        /// <param name="disposing">Bool indicating disposed state</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DefineSafetyPasswordDialogBox));
            this.lblEnterNewPassword = new System.Windows.Forms.Label();
            this.lblConfirmNewPassword = new System.Windows.Forms.Label();
            this.txtEnterNewPassword = new System.Windows.Forms.TextBox();
            this.txtConfirmNewPassword = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblEnterNewPassword
            // 
            resources.ApplyResources(this.lblEnterNewPassword, "lblEnterNewPassword");
            this.lblEnterNewPassword.Name = "lblEnterNewPassword";
            // 
            // lblConfirmNewPassword
            // 
            resources.ApplyResources(this.lblConfirmNewPassword, "lblConfirmNewPassword");
            this.lblConfirmNewPassword.Name = "lblConfirmNewPassword";
            // 
            // txtEnterNewPassword
            // 
            resources.ApplyResources(this.txtEnterNewPassword, "txtEnterNewPassword");
            this.txtEnterNewPassword.Name = "txtEnterNewPassword";
            this.txtEnterNewPassword.UseSystemPasswordChar = true;
            this.txtEnterNewPassword.TextChanged += new System.EventHandler(this.txtEnterNewPassword_TextChanged);
            this.txtEnterNewPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEnterNewPassword_KeyDown);
            // 
            // txtConfirmNewPassword
            // 
            resources.ApplyResources(this.txtConfirmNewPassword, "txtConfirmNewPassword");
            this.txtConfirmNewPassword.Name = "txtConfirmNewPassword";
            this.txtConfirmNewPassword.UseSystemPasswordChar = true;
            this.txtConfirmNewPassword.TextChanged += new System.EventHandler(this.txtConfirmNewPassword_TextChanged);
            this.txtConfirmNewPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtConfirmNewPassword_KeyDown);
            // 
            // $this
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.txtConfirmNewPassword);
            this.Controls.Add(this.txtEnterNewPassword);
            this.Controls.Add(this.lblEnterNewPassword);
            this.Controls.Add(this.lblConfirmNewPassword);
            this.DialogBoxStyle = GUILibraryInterfaces.DialogBox.DialogBoxStyle.ModelDialog;
            this.Name = "DefineSafetyPasswordDialogBox";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.lblConfirmNewPassword, 0);
            this.Controls.SetChildIndex(this.lblEnterNewPassword, 0);
            this.Controls.SetChildIndex(this.txtEnterNewPassword, 0);
            this.Controls.SetChildIndex(this.txtConfirmNewPassword, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
