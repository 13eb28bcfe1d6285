/*
 * Runs the create-password dialog that asks for a new password twice and an access level. The
 * TextChanged handlers enable OK once the two boxes match. ValidateDialog checks that they match
 * and pass ATH2xxProtectionUtilities.IsValidPassword, then fills Result, or shows an error and
 * clears both boxes. Its two flags decide whether the overridden CloseDialogBox lets the dialog
 * close. BuildLayout fills the level combo from the device-protection attribute and sets its text
 * to "Level1".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ATH2xxProtection.DialogBox
{
    /// <summary>
    /// Defines the New Password dialog box.
    /// </summary>
    public class CreatePasswordDialogBox : DeferredCloseDialogBox
    {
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
        public const string _UsedModalDialogBoxId = "CreatePasswordDialogBox";

        /// <summary>
        /// Both flags are reset at the start of each ValidateDialog call. ShowError uses them to
        /// pick its message, and CloseDialogBox uses isPasswordValid.
        /// </summary>
        private bool isPasswordConfirmed = false;
        private bool isPasswordValid = false;

        #region Private Members
        System.ComponentModel.IContainer components;
        Label lblLevel2Description;
        Label lblLevel1Description;
        Label lblPasswordDescription;
        ComboBox comboBoxDeifneLevel;
        Label lblDefineLevel;
        Label lblConfirmNewPassword;
        Label lblNewPassword;
        Label lblDefinePasswordHeader;
        ATH2xxProtection.src.ATH2xxProtectionTextBox txtNewPassword;
        ATH2xxProtection.src.ATH2xxProtectionTextBox txtConfirmNewPassword;
        Label lblError;
        #endregion Private Members

        #region Constructor
        /// <summary>
        /// DialogBox Constructor
        /// </summary>
        public CreatePasswordDialogBox() :
            base()
        {
            InitializeComponent();

            //Initialize DialogBox
            this.Dock = DockStyle.Fill;

            Title = Properties.Resources.TITLE_CREATE_PASSWORD;

            CommandBar.buttonHelp.Click += buttonHelp_Click;
        }
        #endregion Constructor

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            this.ShowHelp(this.Tag.ToString());
        }

        /// <summary>
        /// Validates the entered password and stores it in the result.
        /// </summary>
        protected override bool ValidateDialog()
        {
            // Result is written only on success. On failure the earlier Result entries are kept
            // and false is returned.
            isPasswordConfirmed = false;
            isPasswordValid = false;
            Boolean result = true;

            // An empty password fails this test even when both boxes match, so isPasswordConfirmed
            // stays false.
            if (!string.IsNullOrEmpty(this.txtNewPassword.Text) &&
                this.txtNewPassword.Text == this.txtConfirmNewPassword.Text)
            {
                isPasswordConfirmed = true;
                if (ATH2xxProtectionUtilities.IsValidPassword(this.txtNewPassword.Text))
                {
                    isPasswordValid = true;

                    Result[0] = ModalResult.mrOk;
                    Result[1] = this.txtNewPassword.Text;
                    // Result[2] falls back to "Level1" when no level is selected.
                    Result[2] = comboBoxDeifneLevel.SelectedItem?.ToString() ?? "Level1";
                }
                else
                {
                    ShowError();
                    result = false;
                }
            }
            else
            {
                ShowError();
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Closes the dialog box unless OK was clicked with an invalid password.
        /// </summary>
        protected override void CloseDialogBox()
        {
            // isPasswordValid is whatever the latest ValidateDialog left. The dialog closes when
            // that password was valid or when the button was not OK, for example Cancel.
            DialogBoxResult result = ((DialogBoxResult)Result[0]);
            if (isPasswordValid || (result != DialogBoxResult.YesOrOK))
            {
                base.CloseDialogBox();
            }
            else
            {
                // Keeps the dialog open and overwrites Result[0] with mrCancel.
                Result[0] = ModalResult.mrCancel;
            }
        }

        private void ShowError()
        {
            CleanDialogBox();
            // The two conditions exclude each other, so exactly one message is set whenever
            // validation fails.
            if (!isPasswordConfirmed)
            {
                this.lblError.Text = Properties.Resources.pswValuesIdent;
            }
            if (isPasswordConfirmed && !isPasswordValid)
            {
                this.lblError.Text = Properties.Resources.pswValueNotValid;
            }
        }

        private void CleanDialogBox()
        {
            // Clearing both boxes fires their TextChanged handlers, and with both boxes empty
            // those handlers disable OK.
            this.txtNewPassword.Clear();
            this.txtConfirmNewPassword.Clear();
            this.lblError.Text = "";
        }

        /// <summary>
        /// Method to create the layout.
        /// </summary>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            this.CleanDialogBox();
            // Tab indices start one lower than in the change-password dialog because there is no
            // current-password field.
            this.CommandBar.TabIndex = 3;
            this.CommandBar.buttonOK.TabIndex = 4;
            this.CommandBar.buttonCancel.TabIndex = 5;
            this.CommandBar.buttonHelp.TabIndex = 6;
            this.CommandBar.buttonOK.Focus();

            ParametersManager.Valorizations.Attributes.Enum.IEnumerableAttribute attributeEnumerate =
                 ParametersManager.Valorizations.ElementPath.GetAttribute("ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#DeviceProtection|PRM#DeviceProtectionPrm|ATB#Value", kernel)
                as ParametersManager.Valorizations.Attributes.Enum.IEnumerableAttribute;

            this.comboBoxDeifneLevel.Items.Clear();
            // When the attribute is missing or not enumerable, the combo stays empty.
            if (attributeEnumerate != null)
            {
                List<string> attributePossibleValues = attributeEnumerate.GetPossibleDisplayedValues() as List<string>;
                this.comboBoxDeifneLevel.Items.AddRange(attributePossibleValues.ToArray());
                this.comboBoxDeifneLevel.Tag = attributeEnumerate;
            }
            // Unlike the change dialog, the device's current level is not read. With DropDownList
            // style, setting Text selects the item whose text matches, if one exists.
            comboBoxDeifneLevel.Text = "Level1";
        }

        /// <summary>
        /// Methos to assign values to the userData.
        /// </summary>
        /// <param name="userData">An object containig the information</param>
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            this.Cursor = Cursors.Default;
            CommandBar.buttonOK.Enabled = false;

            // Here the modal parameter sits in slot 2 and is taken only when that slot holds the
            // expected type.
            if ((userData != null) && (userData.Length > 2))
            {
                if (userData[2] is DeferredCloseDialogBox.ModalParam)
                {
                    modalParam = (DeferredCloseDialogBox.ModalParam)userData[2];
                }
            }
        }

        private void txtNewPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Return triggers the YesOrOK path through ValidateDialog whatever the state of the OK
            // button.
            if (e.KeyData == Keys.Return)
            {
                OnButtonClicked(sender, ((int)DialogBoxResult.YesOrOK));
            }
        }

        private void txtConfirmNewPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                OnButtonClicked(sender, ((int)DialogBoxResult.YesOrOK));
            }
        }

        private void txtNewPassword_TextChanged(object sender, EventArgs e)
        {
            // Enables OK on a non-empty match. A mismatch leaves the button unchanged, and only an
            // empty box disables it.
            if (txtNewPassword.Text.Length > 0)
            {
                if (txtNewPassword.Text.Equals(txtConfirmNewPassword.Text))
                {
                    CommandBar.buttonOK.Enabled = true;
                }
            }
            else
            {
                CommandBar.buttonOK.Enabled = false;
            }
        }

        private void txtConfirmNewPassword_TextChanged(object sender, EventArgs e)
        {
            // Same rule as the new-password handler, evaluated from the confirmation box.
            if (txtConfirmNewPassword.Text.Length > 0)
            {
                if (txtConfirmNewPassword.Text.Equals(txtNewPassword.Text))
                {
                    CommandBar.buttonOK.Enabled = true;
                }
            }
            else
            {
                CommandBar.buttonOK.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls from the class resources, masks both password boxes, and wires their
        /// TextChanged and KeyDown handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreatePasswordDialogBox));
            this.lblLevel2Description = new System.Windows.Forms.Label();
            this.lblLevel1Description = new System.Windows.Forms.Label();
            this.lblPasswordDescription = new System.Windows.Forms.Label();
            this.comboBoxDeifneLevel = new System.Windows.Forms.ComboBox();
            this.lblDefineLevel = new System.Windows.Forms.Label();
            this.lblConfirmNewPassword = new System.Windows.Forms.Label();
            this.lblNewPassword = new System.Windows.Forms.Label();
            this.lblDefinePasswordHeader = new System.Windows.Forms.Label();
            this.txtNewPassword = new ATH2xxProtection.src.ATH2xxProtectionTextBox();
            this.txtConfirmNewPassword = new ATH2xxProtection.src.ATH2xxProtectionTextBox();
            this.lblError = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblLevel2Description
            // 
            resources.ApplyResources(this.lblLevel2Description, "lblLevel2Description");
            this.lblLevel2Description.Name = "lblLevel2Description";
            // 
            // lblLevel1Description
            // 
            resources.ApplyResources(this.lblLevel1Description, "lblLevel1Description");
            this.lblLevel1Description.Name = "lblLevel1Description";
            // 
            // lblPasswordDescription
            // 
            resources.ApplyResources(this.lblPasswordDescription, "lblPasswordDescription");
            this.lblPasswordDescription.Name = "lblPasswordDescription";
            // 
            // comboBoxDeifneLevel
            // 
            this.comboBoxDeifneLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDeifneLevel.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxDeifneLevel, "comboBoxDeifneLevel");
            this.comboBoxDeifneLevel.Name = "comboBoxDeifneLevel";
            // 
            // lblDefineLevel
            // 
            resources.ApplyResources(this.lblDefineLevel, "lblDefineLevel");
            this.lblDefineLevel.Name = "lblDefineLevel";
            // 
            // lblConfirmNewPassword
            // 
            resources.ApplyResources(this.lblConfirmNewPassword, "lblConfirmNewPassword");
            this.lblConfirmNewPassword.Name = "lblConfirmNewPassword";
            // 
            // lblNewPassword
            // 
            resources.ApplyResources(this.lblNewPassword, "lblNewPassword");
            this.lblNewPassword.Name = "lblNewPassword";
            // 
            // lblDefinePasswordHeader
            // 
            resources.ApplyResources(this.lblDefinePasswordHeader, "lblDefinePasswordHeader");
            this.lblDefinePasswordHeader.Name = "lblDefinePasswordHeader";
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
            // lblError
            // 
            resources.ApplyResources(this.lblError, "lblError");
            this.lblError.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblError.Name = "lblError";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.txtConfirmNewPassword);
            this.Controls.Add(this.txtNewPassword);
            this.Controls.Add(this.lblLevel2Description);
            this.Controls.Add(this.lblLevel1Description);
            this.Controls.Add(this.lblPasswordDescription);
            this.Controls.Add(this.comboBoxDeifneLevel);
            this.Controls.Add(this.lblDefineLevel);
            this.Controls.Add(this.lblConfirmNewPassword);
            this.Controls.Add(this.lblNewPassword);
            this.Controls.Add(this.lblDefinePasswordHeader);
            this.Name = "CreatePasswordDialogBox";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.EQUAL;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.EQUAL;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.EQUAL;
            this.Controls.SetChildIndex(this.lblDefinePasswordHeader, 0);
            this.Controls.SetChildIndex(this.lblNewPassword, 0);
            this.Controls.SetChildIndex(this.lblConfirmNewPassword, 0);
            this.Controls.SetChildIndex(this.lblDefineLevel, 0);
            this.Controls.SetChildIndex(this.comboBoxDeifneLevel, 0);
            this.Controls.SetChildIndex(this.lblPasswordDescription, 0);
            this.Controls.SetChildIndex(this.lblLevel1Description, 0);
            this.Controls.SetChildIndex(this.lblLevel2Description, 0);
            this.Controls.SetChildIndex(this.txtNewPassword, 0);
            this.Controls.SetChildIndex(this.txtConfirmNewPassword, 0);
            this.Controls.SetChildIndex(this.lblError, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
