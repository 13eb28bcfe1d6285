/*
 * Three dialog panels built on the standard dialog box base handle safety settings on a connected
 * drive: changing the safety password, resetting the safety functions, and resetting the safety
 * password with a single fixed value. Each panel receives its collaborators through SetUserData,
 * which must run before validation, because ValidateDialog reads the states manager's connection
 * status and shows errors through the device brick's function manager. ValidateDialog sets a
 * per-instance result flag and writes output into the base Result array. CloseDialogBox closes
 * only when that flag is true, while BeforeClosing and CancelOrCloseDialog set it back to true so
 * an earlier failed validation does not hold those paths open.
 */
namespace SafetyFunctions
{
    using System;
    using System.Drawing;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DD.FM;
    using RENLAVO.SysDev.Architecture;
    using static GUILibraryInterfaces.Common.PropertyModel;
    using GUILibraryInterfaces.DialogBox;
    using SafetyUtils;
    using SafetyFunctions.Properties;
    
    /// <summary>
    /// Collects the current, new and confirmation passwords as text and checks them as unsigned
    /// 16-bit numbers. When every check passes, it hands the current and new text back through
    /// Result[1] and Result[2].
    /// </summary>
    public class ModifySafetyPasswordDialogBox : GUILibraryInterfaces.DialogBox.PSDialogBoxStandard
    {
        /// <summary>
        /// Taken from the states manager in SetUserData; every error message in this class is shown
        /// through its function manager, so it must be set before validation runs.
        /// </summary>
        private RENLAVO.SysDev.Architecture.DeviceBrick deviceBrick;
        private StatesManager statesManager;
        /// <summary>
        /// Read from the second user-data item; nothing else in this class reads it.
        /// </summary>
        private bool isSessionOpen;
        /// <summary>
        /// Raw text copied from the boxes at validation time; these strings, not the parsed
        /// numbers, are what get compared for equality and returned.
        /// </summary>
        private string currentPasswordValue;
        private string newPasswordValue;
        private string confirmNewPasswordValue;
        /// <summary>
        /// Parsed forms of the three texts, filled by TryParse; each is 0 when its text does not
        /// parse.
        /// </summary>
        private ushort currentValue;
        private ushort newValue;
        private ushort confirmNewValue;
        private bool validCurrentPasswordValue;
        private bool validNewPassword;
        private bool validConfirmNewPassword;
        /// <summary>
        /// Gates CloseDialogBox; it stays false after a failed validation so the dialog remains
        /// open for correction.
        /// </summary>
        private bool result = true;
        private IContainer components;
        private Label lblEnterCurrentPassword;
        private Label lblEnterNewPassword;
        private Label lblConfirmNewPassword;
        private TextBox txtCurrentPassword;
        private TextBox txtNewPassword;
        private TextBox txtConfirmNewPassword;

        /// <summary>
        /// Creates an instance of the modify safety password dialog box.
        /// </summary>
        public ModifySafetyPasswordDialogBox()
        {
            // Creates the labels and text boxes that SetUserData and the validation code read, so
            // it has to run before any of them.
            this.InitializeComponent();
            this.Dock = DockStyle.Fill;
            this.Title = ResourceFile.TITLE_CHANGE_SAFETYPASSWORD;
        }

        /// <summary>
        /// Releases the resources used by the dialog box.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only when called through Dispose(), not from a
            // finalizer, before the base releases the rest.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void txtCurrentPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // If the Enter key was pressed
            if (e.KeyData == Keys.Enter)
            {
                // Simulate the OK button click
                OnButtonClicked(sender, (byte)MsgBt.OK);
            }
        }

        private void txtNewPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // If the Enter key was pressed
            if (e.KeyData == Keys.Enter)
            {
                // Simulate the OK button click
                OnButtonClicked(sender, (byte)MsgBt.OK);
            }
        }

        private void txtConfirmNewPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // If the Enter key was pressed
            if (e.KeyData == Keys.Enter)
            {
                // Simulate the OK button click
                OnButtonClicked(sender, (byte)MsgBt.OK);
            }
        }

        /// <summary>
        /// Builds the dialog box layout.
        /// </summary>
        /// <param name="context">Context passed to the applicated dialog box.</param>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);

            // Puts the command bar and its OK and Cancel buttons at tab positions 3, 4 and 5.
            this.CommandBar.TabIndex = 3;
            this.CommandBar.buttonOK.TabIndex = 4;
            this.CommandBar.buttonCancel.TabIndex = 5;
            this.CommandBar.buttonOK.Focus();
        }
        /// <summary>
        /// Expects userData[0] to be the StatesManager and userData[1] a boxed bool; a shorter
        /// array or other types throw on the index or cast. Each call resets the form, so reopening
        /// the dialog does not show text from a previous use.
        /// </summary>
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            statesManager = (StatesManager)userData[0];
            this.isSessionOpen = (bool)userData[1];

            // The device brick comes from the states manager, not from userData, unlike the
            // reset-function dialog.
            deviceBrick = statesManager.ATV320DeviceBrick;

            //clear fields
            ClearFileds();
            // Clearing text fires the TextChanged handlers only if the text actually changed, so
            // OK is disabled here explicitly to cover boxes that were already empty.
            this.CommandBar.buttonOK.Enabled = false;

            // Reset so that a failed validation from a previous use does not block closing.
            result = true;
        }

        /// <summary>
        /// Clears the fields in the dialog box
        /// </summary>
        private void ClearFileds()
        {
            txtCurrentPassword.Text = string.Empty;
            txtNewPassword.Text = string.Empty;
            txtConfirmNewPassword.Text = string.Empty;
        }

        protected override void CloseDialogBox()
        {
            if (result == true)
            {
                base.CloseDialogBox();
            }
        }

        /// <summary>
        /// Snapshots the three texts, runs the password checks, then checks the connection. A lost
        /// connection forces false and sets Result[0] to 0 even when the passwords passed. Because
        /// the password checks run first, a user can see an input error followed by the connection
        /// message.
        /// </summary>
        protected override bool ValidateDialog()
        {
            // The base return value is not used; the outcome comes only from this class's checks.
            base.ValidateDialog();
            result = false;
            
            // Copied into fields because ValidateDialogForPasswordChange reads the fields, not the
            // boxes.
            currentPasswordValue = txtCurrentPassword.Text;
            newPasswordValue = txtNewPassword.Text;
            confirmNewPasswordValue = txtConfirmNewPassword.Text;
            result = ValidateDialogForPasswordChange();

            //Verify if the connection was lost
            if (!statesManager.ConnectionStatus)
            {
                result = false;
                Result[0] = 0;
                ShowConnectionLostMessage();
            }

            return result;
        }

        /// <summary>
        /// Setting result to true before the base close logic lets the dialog close even after a
        /// failed OK attempt.
        /// </summary>
        public override bool BeforeClosing()
        {
            result = true;
            return base.BeforeClosing();
        }

        protected override void CancelOrCloseDialog()
        {
            // Same reset as in BeforeClosing, so cancelling is never refused by CloseDialogBox
            // after a failed validation.
            result = true;
            base.CancelOrCloseDialog();
        }

        /// <summary>
        /// Validates the dialog box 
        /// </summary>
        /// <returns>boolean</returns>
        private bool ValidateDialogForPasswordChange()
        {
            // Checks run in order and stop at the first failure, so at most one error is shown per
            // attempt. Example: current "0042", new "12", confirm "012" all parse, and 42 and 12
            // are allowed, but the texts differ, so the mismatch error is shown although both
            // parse to 12.
            txtCurrentPassword.Enabled = true;

            // TryParse fails for empty text, letters, negative numbers and anything above 65535,
            // e.g. "70000"; such input is handled the same way as a refused value.
            validCurrentPasswordValue = ushort.TryParse(currentPasswordValue, out currentValue);
            validNewPassword = ushort.TryParse(newPasswordValue, out newValue);
            validConfirmNewPassword = ushort.TryParse(confirmNewPasswordValue, out confirmNewValue);

            // Unparsable text, 0 and 1581 are all refused as the current password.
            if (!validCurrentPasswordValue || currentValue == 0 || currentValue == 1581)
            {
                ShowInvalidCurrentPasswordError();
                result = false;
            }
            else if (!validNewPassword || newValue == 0 || newValue == 1581)
            {
                // The new password is refused for the same two values and for unparsable text.
                ShowInvalidNewPasswordError();
                Result[0] = 0;
                result = false;
            }
            else if (!(newPasswordValue == confirmNewPasswordValue))
            {
                // Equality is checked on the raw text, not on the parsed number, so leading zeros
                // must match exactly.
                ShowPasswordMisMatchError();
                Result[0] = 0;
                result = false;
            }
            else
            {
                // Only the success path fills Result[1] and Result[2]; on failure they keep
                // whatever they held before.
                Result[1] = currentPasswordValue;
                Result[2] = newPasswordValue;
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Shows the invalid password error.
        /// </summary>
        private void ShowInvalidCurrentPasswordError() 
        {
            // Unlike the other errors, this one opens a named panel with an error-code argument
            // rather than a message dialog built from resource text.
            this.deviceBrick.functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1008" });
        }

        /// <summary>
        /// Shows the invalid safety password error.
        /// </summary>
        private void ShowInvalidNewPasswordError()
        {
            // Builds an error dialog with a single OK button and one resource message; the next
            // two methods follow the same pattern with different text.
            MsgConf conf = new MsgConf();
            conf.title = ResourceFile.SAFETY_ERR;
            conf.iconType = MsgIco.ERROR;
            conf.buttonsList = MsgStyle.OK;
            List<string> msgList = new List<string>();
            msgList.Add(ResourceFile.NEWPASSWORD_NOT_ALLOWED);
            deviceBrick.functionManager.DisplayMessageDialogBox(conf, msgList);
        }

        /// <summary>
        /// Shows the password mismatch error.
        /// </summary>
        private void ShowPasswordMisMatchError()
        {
            MsgConf conf = new MsgConf();
            conf.title = ResourceFile.SAFETY_ERR;
            conf.iconType = MsgIco.ERROR;
            conf.buttonsList = MsgStyle.OK;
            List<string> msgList = new List<string>();
            msgList.Add(ResourceFile.PASSWORD_MISMATCH);
            deviceBrick.functionManager.DisplayMessageDialogBox(conf, msgList);
        }

        /// <summary>
        /// Shows the connection lost message.
        /// </summary>
        private void ShowConnectionLostMessage()
        {
            MsgConf conf = new MsgConf();
            conf.title = ResourceFile.SAFETY_ERR;
            conf.iconType = MsgIco.ERROR;
            conf.buttonsList = MsgStyle.OK;
            List<string> msgList = new List<string>();
            msgList.Add(ResourceFile.CONN_LOST_WHILE_MODIFY_SAFETY_PASSWORD);
            deviceBrick.functionManager.DisplayMessageDialogBox(conf, msgList);
        }

        /// <summary>
        /// An empty current password always disables OK. Otherwise OK is enabled once both new
        /// fields are filled and equal; if they are filled but differ, the button is left as it
        /// was, and the mismatch check at validation still applies.
        /// </summary>
        private void txtCurrentPassword_TextChanged(object sender, EventArgs e)
        {
            if (txtCurrentPassword.Text.Length > 0)
            {
                if (txtNewPassword.Text.Length > 0 && txtConfirmNewPassword.Text.Length > 0 && txtNewPassword.Text.Equals(txtConfirmNewPassword.Text))
                {
                    this.CommandBar.buttonOK.Enabled = true;
                }
            }
            else 
            {
                this.CommandBar.buttonOK.Enabled = false;
            }
        }

        /// <summary>
        /// Enables OK when both new fields are filled and equal, without looking at the
        /// current-password box; if either is empty, OK is disabled.
        /// </summary>
        private void txtNewPassword_TextChanged(object sender, EventArgs e)
        {
            if (txtNewPassword.Text.Length > 0 && txtConfirmNewPassword.Text.Length > 0)
            {
                if (txtNewPassword.Text.Equals(txtConfirmNewPassword.Text))
                {
                    this.CommandBar.buttonOK.Enabled = true;
                }
            }
            else
            {
                this.CommandBar.buttonOK.Enabled = false;
            }
        }

        /// <summary>
        /// Mirrors the new-password handler, so editing either box updates OK the same way.
        /// </summary>
        private void txtConfirmNewPassword_TextChanged(object sender, EventArgs e)
        {
            if (txtConfirmNewPassword.Text.Length > 0 && txtNewPassword.Text.Length > 0)
            {
                if (txtConfirmNewPassword.Text.Equals(txtNewPassword.Text))
                {
                    this.CommandBar.buttonOK.Enabled = true;
                }
            }
            else
            {
                this.CommandBar.buttonOK.Enabled = false;
            }
        }

        /// <summary>
        /// Text, size and placement come from the resource file through ApplyResources. Each box
        /// masks its input and is wired to its own TextChanged and KeyDown handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifySafetyPasswordDialogBox));
            this.lblEnterCurrentPassword = new System.Windows.Forms.Label();
            this.lblEnterNewPassword = new System.Windows.Forms.Label();
            this.lblConfirmNewPassword = new System.Windows.Forms.Label();
            this.txtCurrentPassword = new System.Windows.Forms.TextBox();
            this.txtNewPassword = new System.Windows.Forms.TextBox();
            this.txtConfirmNewPassword = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblEnterCurrentPassword
            // 
            resources.ApplyResources(this.lblEnterCurrentPassword, "lblEnterCurrentPassword");
            this.lblEnterCurrentPassword.Name = "lblEnterCurrentPassword";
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
            // txtCurrentPassword
            // 
            resources.ApplyResources(this.txtCurrentPassword, "txtCurrentPassword");
            this.txtCurrentPassword.Name = "txtCurrentPassword";
            this.txtCurrentPassword.UseSystemPasswordChar = true;
            this.txtCurrentPassword.TextChanged += new System.EventHandler(this.txtCurrentPassword_TextChanged);
            this.txtCurrentPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCurrentPassword_KeyDown);
            // 
            // txtNewPassword
            // 
            resources.ApplyResources(this.txtNewPassword, "txtNewPassword");
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.UseSystemPasswordChar = true;
            this.txtNewPassword.TextChanged += new System.EventHandler(this.txtNewPassword_TextChanged);
            this.txtNewPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNewPassword_KeyDown);
            // 
            // txtConfirmNewPassword
            // 
            resources.ApplyResources(this.txtConfirmNewPassword, "txtConfirmNewPassword");
            this.txtConfirmNewPassword.Name = "txtConfirmNewPassword";
            this.txtConfirmNewPassword.UseSystemPasswordChar = true;
            this.txtConfirmNewPassword.TextChanged += new System.EventHandler(this.txtConfirmNewPassword_TextChanged);
            this.txtConfirmNewPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtConfirmNewPassword_KeyDown);
            // 
            // ModifySafetyPasswordDialogBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.txtConfirmNewPassword);
            this.Controls.Add(this.txtNewPassword);
            this.Controls.Add(this.txtCurrentPassword);
            this.Controls.Add(this.lblEnterCurrentPassword);
            this.Controls.Add(this.lblEnterNewPassword);
            this.Controls.Add(this.lblConfirmNewPassword);
            this.DialogBoxStyle = GUILibraryInterfaces.DialogBox.DialogBoxStyle.NoCancel;
            this.Name = "ModifySafetyPasswordDialogBox";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.GETSET;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.GETSET;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.GETSET;
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.lblConfirmNewPassword, 0);
            this.Controls.SetChildIndex(this.lblEnterNewPassword, 0);
            this.Controls.SetChildIndex(this.lblEnterCurrentPassword, 0);
            this.Controls.SetChildIndex(this.txtCurrentPassword, 0);
            this.Controls.SetChildIndex(this.txtNewPassword, 0);
            this.Controls.SetChildIndex(this.txtConfirmNewPassword, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

    /// <summary>
    /// Represents the Reset Safety Function dialog box.
    /// </summary>
    public class ResetSafetyFunctionDialogBox : GUILibraryInterfaces.DialogBox.PSDialogBoxStandard
    {
        /// <summary>
        /// Supplied as the third user-data item; used only to show the connection-lost message.
        /// </summary>
        private RENLAVO.SysDev.Architecture.DeviceBrick deviceBrick;
        private StatesManager statesManager;
        /// <summary>
        /// Holds the three safety values that a successful validation sets to zero.
        /// </summary>
        private SafetyParametersManager safePrmMgr;
        /// <summary>
        /// Gates CloseDialogBox: it becomes false when the connection is lost, which keeps the
        /// dialog open.
        /// </summary>
        private bool result = true;
        private IContainer components;
        private Label lblResetSafetyFunctionDesc;
        private PictureBox pictureBox1;

        /// <summary>
        /// Creates an instance of the reset safety function dialog box.
        /// </summary>
        public ResetSafetyFunctionDialogBox()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
            this.Dock = DockStyle.Fill;
            this.Title = ResourceFile.TITLE_RESET_SAFETY;
            // The OK label is a literal rather than resource text; SetUserData assigns the same
            // text again.
            this.CommandBar.buttonOK.Text = "Continue";
        }

        /// <summary>
        /// Sets user data.
        /// </summary>
        /// <param name="userData">Dialog box parameters.</param>
        public override void SetUserData(params object[] userData)
        {
            // Expects the states manager, the safety parameters manager and the device brick at
            // indexes 0, 1 and 2; a shorter array or other types throw on the index or cast.
            statesManager = (StatesManager)userData[0];
            safePrmMgr = (SafetyParametersManager)userData[1];
            this.deviceBrick = (DeviceBrick)userData[2];
            this.CommandBar.buttonOK.Text = "Continue";
            // Focuses the panel itself, which is where the KeyDown handler for Enter is attached.
            this.Focus();
        }

        /// <summary>
        /// Validates the dialog box inputs along with the parent dialog box inputs.
        /// </summary>
        /// <returns>True if the input is valid, otherwise false.</returns>
        protected override bool ValidateDialog()
        {
            base.ValidateDialog();

            // A live connection is the only condition for the reset. A lost connection leaves the
            // three values untouched and shows an error instead.
            if (statesManager.ConnectionStatus)
            {
                this.result = true;

                // Update the user information
                UpdateCurrentInformation();
            }
            else
            {
                this.result = false;
                // Inform the user of an error in the connection to the drive
                ShowConnectionLostMessage();
            }
            return this.result;
        }
    
        /// <summary>
        /// Closes the dialog box.
        /// </summary>
        protected override void CloseDialogBox()
        {
            if (this.result == true)
            {
                base.CloseDialogBox();
            }
        }

        /// <summary>
        /// Updates the current Information
        /// </summary>
        private void UpdateCurrentInformation()
        {
            // Each value is zeroed in two places, in the parameters manager and in the SafetyUtils
            // application settings, so both copies read 0 afterwards.
            safePrmMgr.SLSAValue = 0;
            SafetyUtils.Properties.Settings.Default.SLSA = 0;

            safePrmMgr.SS1AValue = 0;
            SafetyUtils.Properties.Settings.Default.SS1A = 0;

            safePrmMgr.STOAValue = 0;
            SafetyUtils.Properties.Settings.Default.STOA = 0;
        }

        /// <summary>
        /// Shows the connection lost message.
        /// </summary>
        private void ShowConnectionLostMessage()
        { 
            MsgConf conf = new MsgConf();
            conf.title = ResourceFile.SAFETY_ERR;
            conf.iconType = MsgIco.ERROR;
            conf.buttonsList = MsgStyle.OK;
            List<string> msgList = new List<string>();
            msgList.Add(ResourceFile.CONN_LOST_WHILE_RESET_SAFETY);
            deviceBrick.functionManager.DisplayMessageDialogBox(conf, msgList);
        }

        /// <summary>
        /// Attached to the panel rather than to a child control, since this dialog has no input
        /// field.
        /// </summary>
        private void ResetSafetyFunctionDialogBox_KeyDown(object sender, KeyEventArgs e)
        {

            // If the Enter key was pressed
            if (e.KeyData == Keys.Enter)
            {
                // Simulate the OK button click
                OnButtonClicked(sender, (byte)MsgBt.OK);
            }

        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only when called through Dispose(), not from a
            // finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The warning image comes from the assembly's resources; the label text and placement come
        /// from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResetSafetyFunctionDialogBox));
            this.lblResetSafetyFunctionDesc = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblResetSafetyFunctionDesc
            // 
            resources.ApplyResources(this.lblResetSafetyFunctionDesc, "lblResetSafetyFunctionDesc");
            this.lblResetSafetyFunctionDesc.Name = "lblResetSafetyFunctionDesc";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::SafetyFunctions.Properties.Resources.Warning;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // ResetSafetyFunctionDialogBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblResetSafetyFunctionDesc);
            this.DialogBoxStyle = GUILibraryInterfaces.DialogBox.DialogBoxStyle.NoCancel;
            this.Name = "ResetSafetyFunctionDialogBox";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.GETSET;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.GETSET;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.GETSET;
            resources.ApplyResources(this, "$this");
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ResetSafetyFunctionDialogBox_KeyDown);
            this.Controls.SetChildIndex(this.lblResetSafetyFunctionDesc, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

    /// <summary>
    /// Asks for a single numeric password. When it equals 1581 and the user confirms, its text is
    /// returned through Result[1].
    /// </summary>
    public class ResetSafetyPasswordDialogBox : GUILibraryInterfaces.DialogBox.PSDialogBoxStandard
    {
        /// <summary>
        /// Taken from the states manager in SetUserData and used for every message this dialog
        /// shows.
        /// </summary>
        private RENLAVO.SysDev.Architecture.DeviceBrick deviceBrick;
        private StatesManager statesManager;
        private bool result = true;
        private IContainer components;
        private Label lblEnterUniversalPassword;
        private TextBox txtEnterUniversalPassword;
        private Label lblEneterUniversalPasswordDesc;

        /// <summary>
        /// Creates an instance of the Reset safety Password dialog box.
        /// </summary>
        public ResetSafetyPasswordDialogBox()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
            this.Dock = DockStyle.Fill;
            this.Title = ResourceFile.TITLE_RESET_SAFETYPASSWORD;
        }

        private void txtEnterUniversalPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                this.OnButtonClicked(sender, (byte)MsgBt.OK);
            }
        }

        /// <summary>
        /// Builds the dialog box layout.
        /// </summary>
        /// <param name="context">Context passed to the applicated dialog box.</param>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);

            // Puts the command bar and its OK and Cancel buttons at tab positions 1, 2 and 3.
            this.CommandBar.TabIndex = 1;
            this.CommandBar.buttonOK.TabIndex = 2;
            this.CommandBar.buttonCancel.TabIndex = 3;
            this.CommandBar.buttonOK.Focus();
        }

        /// <summary>
        /// Sets the userdata.
        /// </summary>
        /// <param name="userData">Array of userdata with parameters.</param>
        public override void SetUserData(params object[] userData)
        {
            // Expects only the states manager in userData[0]; the device brick is derived from it.
            base.SetUserData(userData);
            statesManager = (StatesManager)userData[0];
            deviceBrick = statesManager.ATV320DeviceBrick;
            
            //clear fields
            ClearFields();
            // Clearing text fires TextChanged only on an actual change, so OK is disabled
            // explicitly for a box that was already empty.
            this.CommandBar.buttonOK.Enabled = false;
            result = true;
        }

        /// <summary>
        /// Clear the fields in the dialog box
        /// </summary>

        private void ClearFields()
        {
            txtEnterUniversalPassword.Text = string.Empty;
        }

        /// <summary>
        /// Validates the dialog box 
        /// </summary>
        /// <returns>bool</returns>
        protected override bool ValidateDialog()
        {
            // Accepts only text that parses to 1581. For example "1581" and "01581" both pass, and
            // the raw text, leading zero included, is what goes into Result[1].
            base.ValidateDialog();

            result = false;
            ushort txtUnivPasswordValue;
            string univPasswordValue;
            if (ushort.TryParse(txtEnterUniversalPassword.Text, out txtUnivPasswordValue) && txtUnivPasswordValue == 1581)
            {
                univPasswordValue = txtEnterUniversalPassword.Text;
                Result[1] = univPasswordValue;
                result = true;
                // The confirmation runs before the connection check, so a user can confirm and
                // still be refused if the connection is lost. Choosing Cancel turns the attempt
                // into a failure, so CloseDialogBox will not close the dialog.
                if (ShowResetSafetyConfirmation() == MsgBt.CANCEL)
                {
                    result = false;
                    Result[0] = 0;
                }
            }
            else
            {
                this.ShowInvalidPasswordError();
                Result[0] = 0;
                result = false;
            }

            //Verify if the connection was lost
            if (!statesManager.ConnectionStatus)
            {
                // A lost connection overrides even a confirmed reset.
                result = false;
                Result[0] = 0;
                ShowConnectionLostMessage();
            }

            return result;
        }

        protected override void CloseDialogBox()
        {
            if (result == true)
            {
                base.CloseDialogBox();
            }
        }

        public override bool BeforeClosing()
        {
            // Setting result to true before the base close logic lets the dialog close after a
            // failed or cancelled attempt.
            result = true;
            return base.BeforeClosing();
        }

        protected override void CancelOrCloseDialog()
        {
            result = true;
            base.CancelOrCloseDialog();
        }

        /// <summary>
        /// Shows the invalid password error.
        /// </summary>
        private void ShowInvalidPasswordError()
        {
            // Shows the same error panel and code that the change-password dialog uses for a
            // refused current password.
            this.deviceBrick.functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1008" });
        }

        /// <summary>
        /// Displays the Reset Safety Confirmation Dialog.
        /// </summary>
        /// <returns>The button selected by the user.</returns>
        private MsgBt ShowResetSafetyConfirmation()
        {
            // Returns the button the user chose; ValidateDialog acts only on CANCEL.
            MsgConf conf = new MsgConf();
            conf.title = ResourceFile.RESET_SAFETY_TITLE;
            conf.iconType = MsgIco.QUESTION;
            conf.buttonsList = MsgStyle.OK_CANCEL;
            List<string> msgList = new List<string>();
            msgList.Add(ResourceFile.RESET_SAFETY_CONFIRMATION);
            return deviceBrick.functionManager.DisplayMessageDialogBox(conf, msgList);

        }
        /// <summary>
        /// Shows the connection lost message.
        /// </summary>
        private void ShowConnectionLostMessage()
        {
            MsgConf conf = new MsgConf();
            conf.title = ResourceFile.SAFETY_ERR;
            conf.iconType = MsgIco.ERROR;
            conf.buttonsList = MsgStyle.OK;
            List<string> msgList = new List<string>();
            msgList.Add(ResourceFile.CONN_LOST_WHILE_RESET_SAFETY_PASSWORD);
            deviceBrick.functionManager.DisplayMessageDialogBox(conf, msgList);
        }

        /// <summary>
        /// OK is enabled whenever the box holds any text; the value itself is checked only in
        /// ValidateDialog.
        /// </summary>
        private void txtEnterUniversalPassword_TextChanged(object sender, EventArgs e)
        {
            if (txtEnterUniversalPassword.Text.Length > 0)
            {
                this.CommandBar.buttonOK.Enabled = true;
            }
            else
            {
                this.CommandBar.buttonOK.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Text and placement come from the resource file. The single input box masks its
        /// characters and is wired to the TextChanged and KeyDown handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResetSafetyPasswordDialogBox));
            this.lblEnterUniversalPassword = new System.Windows.Forms.Label();
            this.txtEnterUniversalPassword = new System.Windows.Forms.TextBox();
            this.lblEneterUniversalPasswordDesc = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblEnterUniversalPassword
            // 
            resources.ApplyResources(this.lblEnterUniversalPassword, "lblEnterUniversalPassword");
            this.lblEnterUniversalPassword.Name = "lblEnterUniversalPassword";
            // 
            // txtEnterUniversalPassword
            // 
            this.txtEnterUniversalPassword.AcceptsReturn = true;
            resources.ApplyResources(this.txtEnterUniversalPassword, "txtEnterUniversalPassword");
            this.txtEnterUniversalPassword.Name = "txtEnterUniversalPassword";
            this.txtEnterUniversalPassword.UseSystemPasswordChar = true;
            this.txtEnterUniversalPassword.TextChanged += new System.EventHandler(this.txtEnterUniversalPassword_TextChanged);
            this.txtEnterUniversalPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEnterUniversalPassword_KeyDown);
            // 
            // lblEneterUniversalPasswordDesc
            // 
            resources.ApplyResources(this.lblEneterUniversalPasswordDesc, "lblEneterUniversalPasswordDesc");
            this.lblEneterUniversalPasswordDesc.Name = "lblEneterUniversalPasswordDesc";
            // 
            // ResetSafetyPasswordDialogBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.txtEnterUniversalPassword);
            this.Controls.Add(this.lblEneterUniversalPasswordDesc);
            this.Controls.Add(this.lblEnterUniversalPassword);
            this.DialogBoxStyle = GUILibraryInterfaces.DialogBox.DialogBoxStyle.NoCancel;
            this.Name = "ResetSafetyPasswordDialogBox";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.GETSET;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.GETSET;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.GETSET;
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.lblEnterUniversalPassword, 0);
            this.Controls.SetChildIndex(this.lblEneterUniversalPasswordDesc, 0);
            this.Controls.SetChildIndex(this.txtEnterUniversalPassword, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
