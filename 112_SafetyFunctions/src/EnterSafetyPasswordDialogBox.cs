/*
 * Collects an existing numeric password in a modal dialog or, when the caller asks for it, shows a
 * read-only CRC1 value over the password field with its own confirm and cancel buttons.
 * SetUserData picks the mode from the length of the argument array: fewer than three entries gives
 * plain password entry, while more switches on the CRC1 panel, title and button caption. On OK,
 * ValidateDialog checks the password only in password mode, writing accepted text to Result[1] or
 * zeroing Result[0] on failure. The result field then decides in CloseDialogBox whether the dialog
 * may close, and the cancel and closing paths reset it to true before handing off to the base
 * class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DD.FM;
using GUILibraryInterfaces.DialogBox;
using System.Security;
using SafetyFunctions.Properties;
using RENLAVO.SysDev.Architecture;
using SafetyUtils;

namespace SafetyFunctions
{
    /// <summary>
    /// Dialog Box for taking input of Existing Safety Password.
    /// </summary>
    public class EnterSafetyPasswordDialogBox : PSDialogBoxStandard
    {
        //Variables
        DeviceBrick deviceBrick;
        /// <summary>
        /// Supplies the connection status checked during validation and the device brick whose
        /// function manager shows the message boxes.
        /// </summary>
        StatesManager statesManager;
        SafetyParametersManager safetyParametersManager;
        /// <summary>
        /// Parsed password from the last ValidateForPassword call; TryParse leaves it at 0 when the
        /// text does not parse.
        /// </summary>
        ushort value;
        /// <summary>
        /// Whether the last text parsed as a ushort, before the 0 and 1581 exclusions are applied.
        /// </summary>
        bool validPassword;
        /// <summary>
        /// Gate read by CloseDialogBox: false after a failed validation keeps the dialog open; it
        /// starts true and is reset to true by SetUserData, BeforeClosing and CancelOrCloseDialog.
        /// </summary>
        private bool result=true;
        /// <summary>
        /// Caption for btnOk in the device-to-PC mode, also used as its designer default.
        /// </summary>
        const string buttonName = "Save";

        //Private Members
        private System.ComponentModel.IContainer components;
        private TextBox txtEnterPassword;
        /// <summary>
        /// Holds the CRC1 text box, its label and the in-panel OK and Cancel buttons; it spans
        /// almost the whole dialog and is brought to the front in InitializeComponent, so when
        /// visible it covers the password field.
        /// </summary>
        private Panel pnlParamCRC1Value;
        private Button btnCancel;
        private Button btnOk;
        private Label lblCRC1Value;
        private TextBox txtCRC1Value;
        private Label lblEnterPassword;

        /// <summary>
        /// Dialog Box to enter Existing Safety Password.
        /// </summary>
        public EnterSafetyPasswordDialogBox()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            //Hiding the CRC1 Panel
            pnlParamCRC1Value.Visible = false;
        }

        /// <summary>
        /// Keydown event handler for Safety Password Input Text Box.
        /// </summary>
        /// <param name="sender">Object Sender</param>
        /// <param name="e">Key Event Args</param>
        private void txtEnterPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Routes Enter in the password box to the same OK path as the command bar button.
            if (e.KeyData == Keys.Return)
            {
                OnButtonClicked(sender, (int)ButtonResultNumber.OK);
            }
        }
        
        /// <summary>
        /// Build Dialog with Command Bar.
        /// </summary>
        /// <param name="context">DialogContext</param>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            // Places the command bar and its buttons after the password box, which has TabIndex 0
            // in the designer.
            CommandBar.TabIndex = 1;
            CommandBar.buttonOK.TabIndex = 2;
            CommandBar.buttonCancel.TabIndex = 3;
            CommandBar.buttonOK.Focus();
        }

        /// <summary>
        /// Setting up dialog box with user data.
        /// </summary>
        /// <param name="userData">Event and Log Parameters</param>
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);

            // A null argument array skips all setup, leaving managers and fields from any earlier
            // call in place.
            if (userData != null)
            {
                statesManager = (StatesManager)userData[0];
                safetyParametersManager = (SafetyParametersManager)userData[1];
                deviceBrick = statesManager.ATV320DeviceBrick;
                // Password mode: the CRC1 panel stays hidden and OK stays disabled until text is
                // typed.
                if (userData.Length < 3)
                {
                    pnlParamCRC1Value.Visible = false;
                    ClearFields();
                    CommandBar.buttonOK.Enabled = false;
                }
                else
                {
                    // CRC1 mode: index 2 decides whether the panel shows, and index 3 names the
                    // password in the label and picks the wording.
                    pnlParamCRC1Value.Visible = (bool)userData[2];
                    lblEnterPassword.Text = "Enter " + userData[3].ToString() + " Password ";
                    // A name containing "Copy" selects the PC-to-device wording with a Continue
                    // button; any other name selects device-to-PC with the Save caption.
                    if (userData[3].ToString().Contains("Copy"))
                    {
                        lblCRC1Value.Text = "Check the CRC1 value";
                        Title = "Copy from PC to DEVICE";
                        btnOk.Text = "Continue";
                    }
                    else
                    {
                        lblCRC1Value.Text = "Note the CRC1 Value";
                        Title = "Copy from DEVICE to PC";
                        btnOk.Text = buttonName;
                    }

                    // The CRC1 text is optional and is filled in only when a fifth argument is
                    // given.
                    if (userData.Length > 4)
                    {
                        txtCRC1Value.Text = userData[4].ToString();
                    }
                }
            }

            // Clears any blocking state left by a failed validation in an earlier use of the
            // dialog.
            result = true;
        }

        /// <summary>
        /// Clear all input fields in Dialog.
        /// </summary>
        private void ClearFields()
        {
            txtEnterPassword.Text = string.Empty;
        }

        /// <summary>
        /// Validate Dialog
        /// </summary>
        /// <returns>True if Dialog is Valid else false.</returns>
        protected override bool ValidateDialog()
        {
            base.ValidateDialog();

            // With the CRC1 panel visible the password is not checked and OK succeeds.
            if (!pnlParamCRC1Value.Visible)
            {
                result = ValidateForPassword();
                // A lost connection overrides a valid password: the dialog stays open, Result[0]
                // is zeroed and a warning is shown.
                if (!(statesManager.ConnectionStatus))
                {
                    result = false;
                    //Clear the password, if device connection is lost.
                    Result[0] = 0;
                    ShowConnectionLostMessage();
                }
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Accepts text that parses as an unsigned 16-bit number other than 0 and 1581, so "42"
        /// goes to Result[1], while "0", "70000" (over 65535) or "abc" show the error and zero
        /// Result[0].
        /// </summary>
        private bool ValidateForPassword()
        {
            bool isValid = false;
            validPassword = ushort.TryParse(txtEnterPassword.Text, out value);
            if (this.validPassword && value != 0 && value != 1581)
            {
                Result[1] = txtEnterPassword.Text;
                isValid = true;
            }
            else
            {
                ShowInvalidPasswordError();
                //Invalidate the password validation.
                Result[0] = 0;
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Invalid password error
        /// </summary>
        private void ShowInvalidPasswordError()
        {
            // Opens the shared error panel with the "Error1008" identifier rather than a message
            // box.
            deviceBrick.functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1008" });
        }

        /// <summary>
        /// Close DialogBox.
        /// </summary>
        protected override void CloseDialogBox()
        {
            // A false result from ValidateDialog leaves the dialog open so the user can retry.
            if (result)
            {
                base.CloseDialogBox();
            }
        }

        /// <summary>
        /// Before Close.
        /// </summary>
        /// <returns>True if not closed else false.</returns>
        public override bool BeforeClosing()
        {
            result = true;
            return base.BeforeClosing();
        }

        /// <summary>
        /// Cancel Close event handler.
        /// </summary>
        protected override void CancelOrCloseDialog()
        {
            result = true;
            base.CancelOrCloseDialog();
        }

        /// <summary>
        /// Connection loss event handler.
        /// </summary>
        private void ShowConnectionLostMessage()
        {
            MsgConf msgConf = new MsgConf();
            msgConf.title = ResourceFile.SAFETY_ERR;
            msgConf.iconType = MsgIco.warning;
            msgConf.buttonsList = MsgStyle.OK;
            List<string> errorMessageList = new List<string>();
            errorMessageList.Add(ResourceFile.CONN_LOST_WHILE_CHECKING_SAFETY_PASSWORD);

            deviceBrick.functionManager.DisplayMessageDialogBox(msgConf, errorMessageList);
        }

        /// <summary>
        /// Check Whether Safety Password Input Field has been entered.
        /// </summary>
        /// <param name="sender">Object Sender</param>
        /// <param name="e">Event Args</param>
        private void txtEnterPassword_TextChanged(object sender, EventArgs e)
        {
            // Enables OK as soon as any text is present; content checks wait for ValidateDialog.
            if (txtEnterPassword.Text.Length > 0)
                CommandBar.buttonOK.Enabled = true;
            else
                CommandBar.buttonOK.Enabled = false;
        }

        private void EnterSafetyPasswordDialogBox_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Lets through digits and backspace (character 8) and discards every other typed
            // character.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }  
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
           
            // Forwards to the same OnButtonClicked path the command bar uses, with the Cancel
            // result code.
            OnButtonClicked(sender, (int)ButtonResultNumber.Cancel);
           
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            OnButtonClicked(sender, (int)ButtonResultNumber.OK);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Dispose Component.
        /// </summary>
        /// <param name="disposing">Object Component</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtEnterPassword = new System.Windows.Forms.TextBox();
            this.pnlParamCRC1Value = new System.Windows.Forms.Panel();
            this.txtCRC1Value = new System.Windows.Forms.TextBox();
            this.lblCRC1Value = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblEnterPassword = new System.Windows.Forms.Label();
            this.pnlParamCRC1Value.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtEnterPassword
            // 
            this.txtEnterPassword.Font = new System.Drawing.Font("Arial", 9F);
            this.txtEnterPassword.Location = new System.Drawing.Point(86, 87);
            this.txtEnterPassword.MaxLength = 5;
            this.txtEnterPassword.Name = "txtEnterPassword";
            this.txtEnterPassword.PasswordChar = '*';
            this.txtEnterPassword.Size = new System.Drawing.Size(160, 21);
            this.txtEnterPassword.TabIndex = 0;
            this.txtEnterPassword.UseSystemPasswordChar = true;
            this.txtEnterPassword.TextChanged += new System.EventHandler(this.txtEnterPassword_TextChanged);
            this.txtEnterPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEnterPassword_KeyDown);
            // 
            // pnlParamCRC1Value
            // 
            this.pnlParamCRC1Value.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlParamCRC1Value.Controls.Add(this.txtCRC1Value);
            this.pnlParamCRC1Value.Controls.Add(this.lblCRC1Value);
            this.pnlParamCRC1Value.Controls.Add(this.btnCancel);
            this.pnlParamCRC1Value.Controls.Add(this.btnOk);
            this.pnlParamCRC1Value.Location = new System.Drawing.Point(0, 3);
            this.pnlParamCRC1Value.Name = "pnlParamCRC1Value";
            this.pnlParamCRC1Value.Size = new System.Drawing.Size(329, 193);
            this.pnlParamCRC1Value.TabIndex = 3;
            this.pnlParamCRC1Value.Visible = false;
            // 
            // txtCRC1Value
            // 
            this.txtCRC1Value.Enabled = false;
            this.txtCRC1Value.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCRC1Value.ForeColor = System.Drawing.Color.Blue;
            this.txtCRC1Value.Location = new System.Drawing.Point(99, 73);
            this.txtCRC1Value.Name = "txtCRC1Value";
            this.txtCRC1Value.Size = new System.Drawing.Size(147, 20);
            this.txtCRC1Value.TabIndex = 8;
            this.txtCRC1Value.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblCRC1Value
            // 
            this.lblCRC1Value.AutoSize = true;
            this.lblCRC1Value.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCRC1Value.Location = new System.Drawing.Point(112, 55);
            this.lblCRC1Value.Name = "lblCRC1Value";
            this.lblCRC1Value.Size = new System.Drawing.Size(123, 15);
            this.lblCRC1Value.TabIndex = 7;
            this.lblCRC1Value.Text = "Note the CRC1 Value";
            this.lblCRC1Value.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(196, 133);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(91, 27);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(54, 133);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(91, 27);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = buttonName;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblEnterPassword
            // 
            this.lblEnterPassword.AutoSize = true;
            this.lblEnterPassword.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnterPassword.Location = new System.Drawing.Point(39, 61);
            this.lblEnterPassword.Name = "lblEnterPassword";
            this.lblEnterPassword.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblEnterPassword.Size = new System.Drawing.Size(152, 14);
            this.lblEnterPassword.TabIndex = 4;
            this.lblEnterPassword.Text = "Enter Configuration Password";
            this.lblEnterPassword.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // EnterSafetyPasswordDialogBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.Controls.Add(this.pnlParamCRC1Value);
            this.Controls.Add(this.txtEnterPassword);
            this.Controls.Add(this.lblEnterPassword);
            this.DialogBoxStyle = GUILibraryInterfaces.DialogBox.DialogBoxStyle.ModelDialog;
            this.Name = "EnterSafetyPasswordDialogBox";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.Size = new System.Drawing.Size(335, 199);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EnterSafetyPasswordDialogBox_KeyPress);
            this.Controls.SetChildIndex(this.lblEnterPassword, 0);
            this.Controls.SetChildIndex(this.txtEnterPassword, 0);
            this.Controls.SetChildIndex(this.pnlParamCRC1Value, 0);
            this.pnlParamCRC1Value.ResumeLayout(false);
            this.pnlParamCRC1Value.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        
    }
}
