/*
 * Runs the change-password dialog for the ATH2xx protection settings. BuildLayout clears the three
 * password boxes and reads an error bitmask from Result[1], so a failed earlier attempt is shown
 * as a red message when the dialog is rebuilt. It then fills the level combo from an enumerable
 * attribute and preselects its current value. The TextChanged handlers switch the OK button, which
 * SetUserData disables first. ValidateDialog writes the typed passwords and chosen level into
 * Result slots 0 and 2 to 5, and also pushes that level into the same attribute.
 */
using static GUILibraryInterfaces.Common.PropertyModel;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ATH2xxProtection.DialogBox
{
    /// <summary>
    /// Defines the Change Password dialog box.
    /// </summary>
    public class ChangePasswordDialogBox : DeferredCloseDialogBox
    {
        public enum ModalResult
        {
            mrCancel = 0,
            mrOk = 1,
            mrError = 2,
            mrNone = 3
        }

        /// <summary>
        /// Index in Result where the caller places the error bitmask that BuildLayout reads.
        /// </summary>
        private const int ARG_ERROR_INDEX = 1;
        /// <summary>
        /// Bit flags that can be combined in that bitmask (1, 2, 4, 8), and ShowError tests each
        /// bit separately.
        /// </summary>
        public const int PREVIOUS_PASSWORD_INCORRECT = 1;
        public const int PREVIOUS_PASSWORD_FORMAT_INCORRECT = 2;
        public const int CONFIRMATION_PASSWORD_FORMAT_INCORRECT = 4;
        public const int CONFIRMATION_PASSWORD_INCORRECT = 8;
        /// <summary>
        /// Cached level attribute, looked up lazily by GetLevelAttributeValue and reused by
        /// BuildLayout and ValidateDialog.
        /// </summary>
        ParametersManager.Valorizations.Attributes.IAttribute levelAttributeValue;
        #region Private Members
        private int error;
        System.ComponentModel.IContainer components;
        Label lblCurrentPassword;
        Label label1;
        Label lblNewPassword;
        Label lblConfirmNewPassword;
        Label lblDefineLevel;
        ComboBox comboBoxDefineLevel;
        Label lblPasswordDescription;
        Label lblLevel1Description;
        Label lblLevel2Description;
        ATH2xxProtection.src.ATH2xxProtectionTextBox txtCurrentPassword;
        ATH2xxProtection.src.ATH2xxProtectionTextBox txtNewPassword;
        ATH2xxProtection.src.ATH2xxProtectionTextBox txtConfirmNewPassword;
        Label lblError;
        #endregion Private Members

        #region Constructor
        /// <summary>
        /// DialogBox Constructor
        /// </summary>
        public ChangePasswordDialogBox() :
            base()
        {
            InitializeComponent();

            //Initialize DialogBox
            this.Dock = DockStyle.Fill;

            Title = Properties.Resources.TITLE_CHANGE_PASSWORD;

            CommandBar.buttonHelp.Click += buttonHelp_Click;
        }
        #endregion Constructor
       
        #region Public Methods

        /// <summary>
        /// Method to create the layout.
        /// </summary>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            this.CleanDialogBox();
            // The cast assumes Result[1] holds a boxed int. Any other type makes the unboxing
            // throw.
            this.error = (int)Result[ARG_ERROR_INDEX];
            this.ShowError();
            this.CommandBar.TabIndex = 4;
            this.CommandBar.buttonOK.TabIndex = 5;
            this.CommandBar.buttonCancel.TabIndex = 6;
            this.CommandBar.buttonHelp.TabIndex = 7;
            // Tab order places the command bar after the input fields, yet focus starts on OK
            // rather than on the first password box.
            this.CommandBar.buttonOK.Focus();

            ParametersManager.Valorizations.Attributes.Enum.IEnumerableAttribute attributeEnumerate =
                ParametersManager.Valorizations.ElementPath.GetAttribute("ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#DeviceProtection|PRM#DeviceProtectionPrm|ATB#Value", kernel)
                as ParametersManager.Valorizations.Attributes.Enum.IEnumerableAttribute;

            this.comboBoxDefineLevel.Items.Clear();

            // When the path does not resolve to an enumerable attribute, the combo stays empty and
            // the level text set below matches no item.
            if (attributeEnumerate != null)
            {
                // The 'as' cast gives null if the values are not a List<string>, and the next line
                // would then throw.
                List<string> attributePossibleValues = attributeEnumerate.GetPossibleDisplayedValues() as List<string>;
                this.comboBoxDefineLevel.Items.AddRange(attributePossibleValues.ToArray());
                this.comboBoxDefineLevel.Tag = attributeEnumerate;
            }

            if (this.levelAttributeValue == null)
            {
                this.GetLevelAttributeValue();
            }

            // Shows the device's current level when it can be read. Otherwise it falls back to the
            // literal "Level1".
            if (this.levelAttributeValue != null)
            {
                this.comboBoxDefineLevel.Text = this.levelAttributeValue.AsString();
            }
            else
            {
                this.comboBoxDefineLevel.Text = "Level1";
            }
        }

        private void GetLevelAttributeValue()
        {
            this.levelAttributeValue =
                ParametersManager.Valorizations.ElementPath.GetAttribute("ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#DeviceProtection|PRM#DeviceProtectionPrm|ATB#Value", kernel);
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

            ParametersManager.Valorizations.ElementPath.GetAttribute("MDL#DeviceParameters|CFG#DeviceProtection|PRM#DeviceProtectionPrm|ATB#Value", kernel);

            if ((userData != null) && (userData.Length > 5))
            {
                // The modal parameter is taken from slot 5, and only when the array is long enough
                // and the object has the expected type. Otherwise the inherited value is kept.
                if (userData[5] is DeferredCloseDialogBox.ModalParam)
                {
                    modalParam = (DeferredCloseDialogBox.ModalParam)userData[5];
                }
            }
        }
        #endregion Public Methods


        #region Private Methods
        /// <summary>
        /// Validates the entered values and stores them in the result.
        /// </summary>
        protected override bool ValidateDialog()
        {
            // Returns true on every path, so the entries here are not checked. Result[0] is set to
            // mrOk and the raw texts are handed on for the caller to verify.
            if (this.levelAttributeValue == null)
            {
                this.GetLevelAttributeValue();
            }

            Result[0] = ModalResult.mrOk;
            Result[2] = this.txtCurrentPassword.Text;
            Result[3] = this.txtNewPassword.Text;
            Result[4] = this.txtConfirmNewPassword.Text;
            Result[5] = this.comboBoxDefineLevel.SelectedItem?.ToString() ?? "Level1";

            // The level is written to the attribute only when both the attribute and a combo
            // selection exist. Result[5] still receives "Level1" when nothing is selected.
            if (this.levelAttributeValue != null && this.comboBoxDefineLevel.SelectedItem != null)
            {
                this.levelAttributeValue.ChangeFromString(this, this.comboBoxDefineLevel.SelectedItem.ToString());
            }

            return true;
        }

        private void ShowError()
        {
            // Clears the boxes and the old message first, so at most one message remains. The
            // second pair of checks runs after the first and overwrites its text. For example,
            // error 9 (1|8) ends on newPswDiffError, error 3 (1|2) shows tapedPswDiffError, and
            // error 0 leaves the label empty.
            CleanDialogBox();
            if ((this.error & PREVIOUS_PASSWORD_INCORRECT) == PREVIOUS_PASSWORD_INCORRECT)
            {
                this.lblError.Text = Properties.Resources.tapedPswDiffError;
            }
            else
            {
                if ((this.error & PREVIOUS_PASSWORD_FORMAT_INCORRECT) == PREVIOUS_PASSWORD_FORMAT_INCORRECT)
                {
                    this.lblError.Text = Properties.Resources.currentPswFormatError;
                }
            }

            if ((this.error & CONFIRMATION_PASSWORD_INCORRECT) == CONFIRMATION_PASSWORD_INCORRECT)
            {
                this.lblError.Text = Properties.Resources.newPswDiffError;
            }
            else
            {
                if ((this.error & CONFIRMATION_PASSWORD_FORMAT_INCORRECT) == CONFIRMATION_PASSWORD_FORMAT_INCORRECT)
                {
                    this.lblError.Text = Properties.Resources.newPswFormatError;
                }
            }
        }

        private void CleanDialogBox()
        {
            this.txtCurrentPassword.Text = string.Empty;
            this.txtNewPassword.Text = string.Empty;
            this.txtConfirmNewPassword.Text = string.Empty;
            this.lblError.Text = string.Empty;
        }

        #region Events
        void buttonHelp_Click(object sender, EventArgs e)
        {
            this.ShowHelp(this.Tag.ToString());
        }

        private void txtCurrentPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Return sends the same YesOrOK code as the OK button. This handler does not read
            // buttonOK.Enabled.
            if (e.KeyData == Keys.Return)
            {
                OnButtonClicked(sender, ((int)DialogBoxResult.YesOrOK));
            }
        }

        private void txtNewPassword_KeyDown(object sender, KeyEventArgs e)
        {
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

        private void txtCurrentPassword_TextChanged(object sender, EventArgs e)
        {
            // OK is enabled only when all three boxes are non-empty and new equals confirmation.
            // Emptying this box disables it, and any other case leaves the button as it was.
            if (txtCurrentPassword.Text.Length > 0)
            {
                if ((txtNewPassword.Text.Length > 0) && (txtConfirmNewPassword.Text.Length > 0
                    && txtNewPassword.Text.Equals(txtConfirmNewPassword.Text)))
                {
                    CommandBar.buttonOK.Enabled = true;
                }
            }
            else
            {
                CommandBar.buttonOK.Enabled = false;
            }
        }

        private void txtNewPassword_TextChanged(object sender, EventArgs e)
        {
            // This check does not look at the current password. A mismatch does not disable OK;
            // only an empty box does.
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
            // Mirrors the new-password handler with the operands swapped. Only clearing this box
            // disables OK.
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
        #endregion Events

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, applies layout and texts from the class resources, masks the three
        /// password boxes, and wires their TextChanged and KeyDown handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangePasswordDialogBox));
            this.lblCurrentPassword = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblNewPassword = new System.Windows.Forms.Label();
            this.lblConfirmNewPassword = new System.Windows.Forms.Label();
            this.lblDefineLevel = new System.Windows.Forms.Label();
            this.comboBoxDefineLevel = new System.Windows.Forms.ComboBox();
            this.lblPasswordDescription = new System.Windows.Forms.Label();
            this.lblLevel1Description = new System.Windows.Forms.Label();
            this.lblLevel2Description = new System.Windows.Forms.Label();
            this.txtCurrentPassword = new ATH2xxProtection.src.ATH2xxProtectionTextBox();
            this.txtNewPassword = new ATH2xxProtection.src.ATH2xxProtectionTextBox();
            this.txtConfirmNewPassword = new ATH2xxProtection.src.ATH2xxProtectionTextBox();
            this.lblError = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblCurrentPassword
            // 
            resources.ApplyResources(this.lblCurrentPassword, "lblCurrentPassword");
            this.lblCurrentPassword.Name = "lblCurrentPassword";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblNewPassword
            // 
            resources.ApplyResources(this.lblNewPassword, "lblNewPassword");
            this.lblNewPassword.Name = "lblNewPassword";
            // 
            // lblConfirmNewPassword
            // 
            resources.ApplyResources(this.lblConfirmNewPassword, "lblConfirmNewPassword");
            this.lblConfirmNewPassword.Name = "lblConfirmNewPassword";
            // 
            // lblDefineLevel
            // 
            resources.ApplyResources(this.lblDefineLevel, "lblDefineLevel");
            this.lblDefineLevel.Name = "lblDefineLevel";
            // 
            // comboBoxDefineLevel
            // 
            this.comboBoxDefineLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxDefineLevel, "comboBoxDefineLevel");
            this.comboBoxDefineLevel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.comboBoxDefineLevel.FormattingEnabled = true;
            this.comboBoxDefineLevel.Name = "comboBoxDefineLevel";
            // 
            // lblPasswordDescription
            // 
            resources.ApplyResources(this.lblPasswordDescription, "lblPasswordDescription");
            this.lblPasswordDescription.Name = "lblPasswordDescription";
            // 
            // lblLevel1Description
            // 
            resources.ApplyResources(this.lblLevel1Description, "lblLevel1Description");
            this.lblLevel1Description.Name = "lblLevel1Description";
            // 
            // lblLevel2Description
            // 
            resources.ApplyResources(this.lblLevel2Description, "lblLevel2Description");
            this.lblLevel2Description.Name = "lblLevel2Description";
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
            this.Controls.Add(this.txtCurrentPassword);
            this.Controls.Add(this.lblLevel2Description);
            this.Controls.Add(this.lblLevel1Description);
            this.Controls.Add(this.lblPasswordDescription);
            this.Controls.Add(this.comboBoxDefineLevel);
            this.Controls.Add(this.lblDefineLevel);
            this.Controls.Add(this.lblConfirmNewPassword);
            this.Controls.Add(this.lblNewPassword);
            this.Controls.Add(this.lblCurrentPassword);
            this.Controls.Add(this.label1);
            this.Name = "ChangePasswordDialogBox";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = OperationValue.EQUAL;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = OperationValue.EQUAL;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = OperationValue.EQUAL;
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.lblCurrentPassword, 0);
            this.Controls.SetChildIndex(this.lblNewPassword, 0);
            this.Controls.SetChildIndex(this.lblConfirmNewPassword, 0);
            this.Controls.SetChildIndex(this.lblDefineLevel, 0);
            this.Controls.SetChildIndex(this.comboBoxDefineLevel, 0);
            this.Controls.SetChildIndex(this.lblPasswordDescription, 0);
            this.Controls.SetChildIndex(this.lblLevel1Description, 0);
            this.Controls.SetChildIndex(this.lblLevel2Description, 0);
            this.Controls.SetChildIndex(this.txtCurrentPassword, 0);
            this.Controls.SetChildIndex(this.txtNewPassword, 0);
            this.Controls.SetChildIndex(this.txtConfirmNewPassword, 0);
            this.Controls.SetChildIndex(this.lblError, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Private Methods
    }
}
