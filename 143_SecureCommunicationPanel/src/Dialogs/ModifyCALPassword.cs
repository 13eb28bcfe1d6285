/*
 * Runs a change-password dialog that collects the current, new and confirmation passwords, checks
 * them as the user types, and hands an accepted change to its presenter. BuildLayout runs once the
 * presenter is connected and pulls the title, close-button visibility, any stored error code and
 * the password policy from it. The policy it stores is what ValidatePasswordPolicy later checks
 * against. Each text change reruns the checks and updates the change button. The
 * isPasswordValidated flag gates the button's click, and Enter and Escape reach the same paths
 * through ProcessCmdKey. Both closing paths write Result[0] before calling CloseDialogBox.
 */
namespace SecureCommunicationPanel.Dialogs
{
    using GUILibraryInterfaces.Common;
    using GUILibraryInterfaces.DialogBox;
    using GUILibraryInterfaces.UIPresenter;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Tools.CyberSecurity;    

    /// <summary>
    /// This class to provide a DialogBox called Modify CAL Password
    /// </summary>
    public class ModifyCALPassword : PSDialogBoxGeneric
    {
        /// <summary>
        /// The Getting Title
        /// </summary>
        private const string getTitle = "GetTitle";

        /// <summary>
        /// The clear the error message.
        /// </summary>
        private const string clearErrorMessage = "ClearErrorMessage";

        /// <summary>
        /// The password policy.
        /// </summary>
        private CredentialRules passwordPolicy = null;

        /// <summary>
        /// The Current Password.
        /// </summary>
        private System.Security.SecureString currentPassword;

        /// <summary>
        /// Indicates whether the new password is validated.
        /// </summary>
        private bool isPasswordValidated = false;

        /// <summary>
        /// The new password is encrypted flag value.
        /// </summary>
        private bool _newPasswordEncrypted = true;

        /// <summary>
        /// The new confirm password is encrypted flag value.
        /// </summary>
        private bool _confirmPasswordEncrypted = true;

        /// <summary>
        /// The Current password is encrypted flag value.
        /// </summary>
        private bool _currentPasswordEncrypted = true;

        /// <summary>
        /// Owns errProvider, so disposing it in Dispose also releases the error provider.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Shows the error icon beside lblWarningMessage; SetError sets it and
        /// ResetErrorInformation clears it.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errProvider;

        private System.Windows.Forms.PictureBox picBrandLogo;

        private System.Windows.Forms.Label lblTimePeriodCopyright;

        private System.Windows.Forms.Label lblCopyrightProtect;

        private System.Windows.Forms.PictureBox picNewPwdViewToggle;

        /// <summary>
        /// Its Enabled state is rewritten by ValidatePassword and by txtCurrentPassword_TextChanged
        /// on each edit.
        /// </summary>
        private System.Windows.Forms.Button btnChangePassword;

        private System.Windows.Forms.PictureBox picConfirmPwdViewToggle;

        private System.Windows.Forms.TextBox txtConfirmPassword;

        private System.Windows.Forms.Label lblPasswordPolicy;

        private System.Windows.Forms.Label lblConfirmPassword;

        private System.Windows.Forms.Label lblNewPassword;

        private System.Windows.Forms.Label lblPolicyHeading;

        private System.Windows.Forms.TextBox txtNewPassword;

        private System.Windows.Forms.PictureBox picCurrentPwdViewToggle;

        private System.Windows.Forms.Label lblCurrentPassword;

        /// <summary>
        /// Whether this box is Visible, as set by SetUserData, decides everywhere whether a current
        /// password is required.
        /// </summary>
        private System.Windows.Forms.TextBox txtCurrentPassword;

        private System.Windows.Forms.PictureBox picKey;

        private System.Windows.Forms.Label lblTitle;

        private System.Windows.Forms.Button btnClose;

        /// <summary>
        /// Receives the title text fetched from the presenter in BuildLayout.
        /// </summary>
        private System.Windows.Forms.Label lblAltivar;

        private System.Windows.Forms.Label lblPwdModifyInfo;

        private System.Windows.Forms.PictureBox picPwdModifyInfoIcon;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// The single place where validation and presenter error messages are shown to the user.
        /// </summary>
        private System.Windows.Forms.Label lblWarningMessage;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModifyCALPassword"/> 
        /// class.
        /// </summary>
        public ModifyCALPassword()
        {
            // Must run first, because ResetErrorInformation uses lblWarningMessage and
            // errProvider, which are null until created here.
            this.InitializeComponent();
            this.ResetErrorInformation();
        }

        /// <summary>
        /// Handles the click event of Close (X) button.
        /// </summary>
        /// <param name="sender">Indicates source of an event</param>
        /// <param name="e">Holds the events data</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The close button and the Escape key share the same cancel path.
            this.CancelDialog();
        }

        /// <summary>
        /// Handles the Click event of New Password View Toggle.
        /// </summary>
        /// <param name="sender">Informs the source of event.</param>
        /// <param name="e">It holds the event data.</param>
        private void picNewPwdViewToggle_Click(object sender, EventArgs e)
        {
            (sender as Control)?.Focus();
            // The flag is true while text is masked. Masking is set to its negation before the
            // flag flips, so one click toggles. Example: flag true gives UseSystemPasswordChar
            // false (plain text), the crossed-eye icon, and then flag false.
            this.txtNewPassword.UseSystemPasswordChar = !this._newPasswordEncrypted;
            this.picNewPwdViewToggle.Image = this._newPasswordEncrypted ? Properties.Resources.SE_Eye_Crossed : Properties.Resources.SE_Eye_Opened;
            this._newPasswordEncrypted = !this._newPasswordEncrypted;
        }

        /// <summary>
        /// Handles the Click event of Confirm Password View Toggle.
        /// </summary>
        /// <param name="sender">Informs the source of event.</param>
        /// <param name="e">It holds the event data.</param>
        private void picConfirmPwdViewToggle_Click(object sender, EventArgs e)
        {
            (sender as Control)?.Focus();
            // Same toggle as the new-password box: mask from the negated flag, then pick the icon,
            // then flip the flag.
            this.txtConfirmPassword.UseSystemPasswordChar = !this._confirmPasswordEncrypted;
            this.picConfirmPwdViewToggle.Image = this._confirmPasswordEncrypted ? Properties.Resources.SE_Eye_Crossed : Properties.Resources.SE_Eye_Opened;
            this._confirmPasswordEncrypted = !this._confirmPasswordEncrypted;
        }

        /// <summary>
        /// Handles the Click event of Current Password View Toggle.
        /// </summary>
        /// <param name="sender">Informs the source of event.</param>
        /// <param name="e">It holds the event data.</param>
        private void picCurrentPwdViewToggle_Click(object sender, EventArgs e)
        {
            (sender as Control)?.Focus();
            // Same toggle again; the order of these three lines keeps the icon and the masking in
            // step.
            this.txtCurrentPassword.UseSystemPasswordChar = !this._currentPasswordEncrypted;
            this.picCurrentPwdViewToggle.Image = this._currentPasswordEncrypted ? Properties.Resources.SE_Eye_Crossed : Properties.Resources.SE_Eye_Opened;
            this._currentPasswordEncrypted = !this._currentPasswordEncrypted;
        }

        /// <summary>
        /// Event is raised when value/text has been changed in Text box.
        /// </summary>
        /// <param name="sender">Informs the source of event.</param>
        /// <param name="e">It holds the event data.</param>
        private void txtField_TextChanged(object sender, EventArgs e)
        {
            // The new and confirm boxes share this handler, so each keystroke reruns the full
            // check and resets the button's Enabled state.
            this.ValidatePassword();
        }

        /// <summary>
        /// Handles the click event of the Change Password button.
        /// </summary>
        /// <param name="sender">Indicates source of an event</param>
        /// <param name="e">Holds the events data</param>
        private void btnChangePassword_Click(object sender, EventArgs e)
        {
            // The Enter path calls this directly with a null sender, so the flag from the last
            // ValidatePassword run is the only gate.
            if (this.isPasswordValidated)
            {
                this.UpdateCrendentialInfomationToModel();
            }
        }

        /// <summary>
        /// Update Panel infromation to model for set.
        /// </summary>
        private void UpdateCrendentialInfomationToModel()
        {
            // Plain strings are taken straight from the boxes; the current-password text is sent
            // even when that row is hidden.
            CredentialInformation credentials = new CredentialInformation
            {
                Password = this.txtCurrentPassword.Text,
                NewPassword = this.txtNewPassword.Text
            };

            (this.hmiPresenter as ModifyCALPasswordHMIPresenter)?.SendSetInfoRequest("SetPasswordToLoginCredentials", new object[] { credentials });

            // Slot 0 of Result carries the outcome to the caller and is set before the dialog
            // closes.
            Result[0] = DialogBoxResult.OK;
            this.CloseDialogBox();
        }

        /// <summary>
        /// Cancel Dialog.
        /// </summary>
        private void CancelDialog()
        {
            (this.hmiPresenter as ModifyCALPasswordHMIPresenter)?.SendGetInfoRequest(ModifyCALPassword.clearErrorMessage);

            // The clear-error request has already gone through the presenter before the Cancel
            // result is recorded and the dialog closes.
            Result[0] = DialogBoxResult.Cancel;
            this.CloseDialogBox();
        }

        /// <summary>
        /// Handle Key up event.
        /// </summary>
        /// <param name="sender">Indicates source of an event.</param>
        /// <param name="e">Holds the events data.</param>
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            // Attached to all three text boxes; Return only revalidates here, while submission
            // happens in ProcessCmdKey.
            if (e.KeyCode.Equals(Keys.Return))
            {
                this.ValidatePassword();
            }
            else if (e.KeyCode.Equals(Keys.Escape))
            {
                this.CancelDialog();
            }
        }

        /// <summary>
        ///  Called by System.Reflection into GUI.
        ///  System.Reflection Calls this methode after CreateUIInstance() invocation by ComponentActivator.
        /// </summary>
        ///<param name="userData">Its an Argument that holds the value.</param>        
        public override void SetUserData(params object[] userData)
        {
            if (userData != null && userData.Length > 0)
            {
                // userData[0] must be a boxed bool, otherwise the cast throws
                // InvalidCastException. Hiding this row makes the current password optional in
                // ValidateAllMandatoryFields, ValidatePassword and ValidateCurrentPassword.
                this.txtCurrentPassword.Visible = this.picCurrentPwdViewToggle.Visible = this.lblCurrentPassword.Visible = (bool)userData[0];
            }
        }

        /// <summary>
        /// This methode shall build the whole visual layout of the current widget.
        /// It is called from UIC automatically after the widget has been inserted and connected to its HMIPresenter.        
        /// </summary>
        /// <param name="context">context.</param>
        public override void BuildLayout(string context)
        {
            // Base layout runs first so the controls exist before the presenter data is applied.
            base.BuildLayout(context);

            // Set title text
            var title = (this.hmiPresenter as ModifyCALPasswordHMIPresenter)?.SendGetInfoRequest(ModifyCALPassword.getTitle);
            // When the presenter or its answer is null, the label text is set to null, which shows
            // as empty.
            this.lblAltivar.Text = title?.ToString();

            this.ShowHideTitleAndCloseBar(); // Show/Hide title bar and close button
            // Loads any stored error before the policy; the policy must be loaded before any new
            // password can pass ValidatePasswordPolicy.
            this.CheckIfPasswordIsAlreadyValidated();
            this.GetSetPasswordPolicy();
        }

        /// <summary>
        /// This method is to Handle the Shortkeys while dialog page in focus.
        /// </summary>
        /// <param name="msg">References the Windows Messages for short key.</param>
        /// <param name="keyData">Inforamtion about modifier flags.</param>
        /// <returns>Returns the boolean value.</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // 0x0100 and 0x0104 are the Windows key-down and system-key-down messages, so key
            // releases do not trigger these actions.
            if (msg.Msg == 0x0100 || msg.Msg == 0x0104)
            {
                if (keyData == Keys.Return)
                {
                    // The && short-circuits, so ValidatePassword runs only when every required
                    // field is filled. Otherwise the empty-fields message stays shown.
                    if (this.ValidateAllMandatoryFields() && this.ValidatePassword())
                    {
                        // The click handler still requires isPasswordValidated, which the
                        // ValidatePassword call just above has refreshed.
                        this.btnChangePassword_Click(null, EventArgs.Empty);
                    }
                }

                if (keyData == Keys.Escape)
                {
                    this.CancelDialog();
                }
            }

            // The key is still passed to the base, so normal processing continues after these
            // actions.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Method to validate all the mandatory fields.
        /// </summary>
        /// <returns>Returns true if all the fields are valid.</returns>
        private bool ValidateAllMandatoryFields()
        {
            // && binds tighter than ||, so the first group reads (visible and filled) or hidden.
            // Example: row hidden, current empty, new "a", confirm "b" gives true; the mismatch is
            // caught later by ValidatePassword.
            bool isValid = (this.txtCurrentPassword.Visible && !string.IsNullOrEmpty(this.txtCurrentPassword.Text) || !this.txtCurrentPassword.Visible)
                            && !string.IsNullOrEmpty(this.txtNewPassword.Text)
                            && !string.IsNullOrEmpty(this.txtConfirmPassword.Text);

            if (!isValid)
            {
                // Only the failure case writes a message; success leaves any existing message as
                // it is.
                this.SetError(Properties.Resources.EmptyMandatoryFields);
            }

            return isValid;
        }

        /// <summary>
        /// Create the MVP HMI presenter
        /// </summary>
        /// <param name="id">Identifier</param>
        /// <returns>HMI Presenter instance</returns>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // Created lazily on the first call; later calls return the same instance.
            return this.hmiPresenter ?? (this.hmiPresenter = new ModifyCALPasswordHMIPresenter(id, this));
        }

        /// <summary>
        /// The method GetSet Password Policy.
        /// </summary>
        private void GetSetPasswordPolicy()
        {
            // Cleared first so a missing policy leaves the label empty.
            this.lblPasswordPolicy.Text = string.Empty;
            // A null presenter or a null answer gives a null policy. An answer of any other type
            // makes the cast throw.
            this.passwordPolicy = (CredentialRules)(this.hmiPresenter as ModifyCALPasswordHMIPresenter)?.SendGetInfoRequest("GetPasswordPolicy");

            // Construct and set password policy details
            if (this.passwordPolicy != null)
            {                
                StringBuilder policy = new StringBuilder();

                // Only the PSS mode lists rules; each rule whose count is zero is left out.
                if (this.passwordPolicy.PolicyMode.Equals(PolicyMode.PSS))
                {
                    this.lblPolicyHeading.Visible = this.lblPasswordPolicy.Visible = true;

                    if (!this.passwordPolicy.MinimumLength.Equals((byte)0))
                    {
                        // Example: a MinimumLength of 8 inserts 8 into the format resource and
                        // ends the line with a newline.
                        policy.Append(string.Format(Properties.Resources.PasswordPolicyUpdate_Minium + Environment.NewLine, this.passwordPolicy.MinimumLength));
                    }

                    if (!this.passwordPolicy.SpecialCharacter.Equals((byte)0))
                    {
                        policy.Append(string.Format(Properties.Resources.PasswordPolicyUpdate_Special + Environment.NewLine, this.passwordPolicy.SpecialCharacter));
                    }

                    if (!this.passwordPolicy.NumericCharacters.Equals((byte)0))
                    {
                        policy.Append(string.Format(Properties.Resources.PasswordPolicyUpdate_Numeric + Environment.NewLine, this.passwordPolicy.NumericCharacters));
                    }

                    if (!this.passwordPolicy.AlphaCharacters.Equals((byte)0))
                    {
                        policy.Append(string.Format(Properties.Resources.PasswordPolicyUpdate_Alpha + Environment.NewLine, this.passwordPolicy.AlphaCharacters));
                    }

                    if (!this.passwordPolicy.PasswordHistory.Equals((byte)0))
                    {
                        // No count is inserted and no newline is appended, so this line is always
                        // last when present.
                        policy.Append(string.Format(Properties.Resources.PasswordPolicyUpdate_History));
                    }

                    this.lblPasswordPolicy.Text = policy.ToString();
                }
                else if (this.passwordPolicy.PolicyMode.Equals(PolicyMode.None))
                {
                    // The None mode hides the heading and the list; any other mode leaves their
                    // visibility as the designer set it.
                    this.lblPolicyHeading.Visible = this.lblPasswordPolicy.Visible = false;
                }
            }            
        }

        /// <summary>
        /// Validate whether password already validated or not.
        /// </summary>
        private void CheckIfPasswordIsAlreadyValidated()
        {
            // An answer that is not a string becomes null through the as cast, and nothing is
            // shown.
            string errorMessage = (this.hmiPresenter as ModifyCALPasswordHMIPresenter)?.SendGetInfoRequest("GetErrorMessage") as string;

            if (!string.IsNullOrEmpty(errorMessage))
            {
                // Only these two codes map to localized messages; other codes leave the label and
                // icon unchanged, and only the icon alignment is set.
                if (errorMessage.Equals("MODBUS_CODE_SECURITY_PASSWORD_VERIFICATION_FAILED"))
                {
                    this.lblWarningMessage.Text = Properties.Resources.InvalidCurrentPassword;
                    this.errProvider.SetError(this.lblWarningMessage, Properties.Resources.InvalidCurrentPassword);
                }
                else if (errorMessage.Equals("MODBUS_CODE_SECURITY_PASSWORD_ERROR"))
                {
                    this.lblWarningMessage.Text = Properties.Resources.PasswordDoesNotComply;
                    this.errProvider.SetError(this.lblWarningMessage, Properties.Resources.PasswordDoesNotComply);
                }
                this.errProvider.SetIconAlignment(this.lblWarningMessage, ErrorIconAlignment.MiddleLeft);
            }
        }

        /// <summary>
        /// Display customer brand logo if any.
        /// </summary>
        private void ShowBrandLogo()
        {
            // Only an existing file replaces the default banner image set in InitializeComponent.
            string brandLogoPath = (this.hmiPresenter as ModifyCALPasswordHMIPresenter)?.SendGetInfoRequest("GetBrandLogo") as string;
            if (!string.IsNullOrEmpty(brandLogoPath) && File.Exists(brandLogoPath))
            {
                this.picBrandLogo.Image = Image.FromFile(brandLogoPath);
            }
        }

        /// <summary>
        /// Shows/Hides the Title and Close Bar of Dialog.
        /// </summary>
        private void ShowHideTitleAndCloseBar()
        {
            object isFdt = (this.hmiPresenter as ModifyCALPasswordHMIPresenter)?.SendGetInfoRequest("IsPS3FDT");

            // Only a boolean answer changes the close button; null or any other type keeps the
            // designer visibility.
            if (isFdt != null && isFdt is bool)
            {
                bool isPS3fdt = (bool)isFdt;
                this.btnClose.Visible = isPS3fdt;
            }
        }

        /// <summary>
        /// Validate the password
        /// </summary>
        /// <returns>Returns true if validation is successful else false</returns>
        private bool ValidatePassword()
        {
            bool isSuccess = false;
            // Reset first, so any failing branch below leaves the change button's click with no
            // effect.
            this.isPasswordValidated = false;

            // When either the new or the confirm box is empty, no message is set and the method
            // returns false, which disables the button.
            if (!string.IsNullOrEmpty(this.txtNewPassword.Text) && !string.IsNullOrEmpty(this.txtConfirmPassword.Text))
            {
                // The order decides which message wins: same as current, then mismatch, then
                // policy.
                if (this.txtCurrentPassword.Visible && this.txtCurrentPassword.Text.Equals(this.txtNewPassword.Text))
                {
                    this.SetError(Properties.Resources.NewPasswordValidation);
                }
                else if (!this.txtNewPassword.Text.Equals(this.txtConfirmPassword.Text))
                {
                    this.SetError(Properties.Resources.PasswordDoesNotMatch);
                }
                else if (!this.ValidatePasswordPolicy(this.txtNewPassword.Text))
                {
                    this.SetError(Properties.Resources.PasswordDoesNotComply);
                }
                else
                {
                    // The flag is set before the current-password check. Example: row visible and
                    // current empty gives flag true, result false, and the button disabled.
                    this.ResetErrorInformation();
                    this.isPasswordValidated = true;
                    // A hidden row skips the check and succeeds directly.
                    isSuccess = !this.txtCurrentPassword.Visible || this.ValidateCurrentPassword();
                }
            }

            if (isSuccess)
            {
                // Clears any message that an earlier failed check left behind.
                this.ResetErrorInformation();
            }

            // The button mirrors the result of this run only until the next edit.
            this.btnChangePassword.Enabled = isSuccess;
            return isSuccess;
        }

        /// <summary>
        /// The method Set Error.
        /// </summary>
        /// <param name="errorMessage">The Error Message.</param>
        private void SetError(string errorMessage)
        {
            this.lblWarningMessage.Text = errorMessage;
            // Places the icon at the label's left before setting the text, so the icon appears at
            // that alignment.
            this.errProvider.SetIconAlignment(this.lblWarningMessage, ErrorIconAlignment.MiddleLeft);
            this.errProvider.SetError(this.lblWarningMessage, errorMessage);
        }

        /// <summary>
        /// The method reset error information.
        /// </summary>
        private void ResetErrorInformation()
        {
            this.lblWarningMessage.Text = string.Empty;
            // Removes every icon this provider shows, not just the one on the label.
            this.errProvider.Clear();
        }

        /// <summary>
        /// Validates the new password against the defined password policy rules.
        /// </summary>
        /// <param name="password">The Password to be validated.</param>
        /// <returns>Indicates whether validation is successful or not.</returns>
        private bool ValidatePasswordPolicy(string password)
        {
            // Defaults to false, so a null policy rejects every password.
            bool isSuccess = false;

            if (this.passwordPolicy != null)
            {
                // Validate password only if useraccount policy mode is PSS
                if (this.passwordPolicy.PolicyMode.Equals(PolicyMode.PSS))
                {
                    // Each lookahead enforces one count. Example: length 8, alpha 2, special 1,
                    // numeric 1 builds ^(?=.{8,}$)(?=(?:.*?[a-zA-Z]){2})... and "abcdef1!"
                    // matches. A count of zero gives {0}, which always matches.
                    string pattern = @"^(?=.{" + this.passwordPolicy.MinimumLength.ToString() + @",}$)" +
                                    @"(?=(?:.*?[a-zA-Z]){" + this.passwordPolicy.AlphaCharacters.ToString() + @"})" +
                                    @"(?=(?:.*?[-!@#$%^&*?+'.:~\]\()\[\\/]){" + this.passwordPolicy.SpecialCharacter.ToString() + @"})" +
                                    @"(?=(?:.*?[0-9]){" + this.passwordPolicy.NumericCharacters.ToString() + @"}).*$";

                    // Check if password complies with the policy.
                    Regex rgx = new Regex(pattern, RegexOptions.Singleline);
                    // Singleline lets the dot match newlines. The password is lower-cased before
                    // matching.
                    if (rgx.IsMatch(password.ToLowerInvariant()))
                    {
                        isSuccess = true;
                    }
                }
                else
                {
                    // Modes other than PSS accept any password.
                    isSuccess = true;
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// Event is raised when value/text has been changed in Text box.
        /// </summary>
        /// <param name="sender">Informs the source of event.</param>
        /// <param name="e">It holds the event data.</param>
        private void txtCurrentPassword_TextChanged(object sender, EventArgs e)
        {
            // If ValidateCurrentPassword fails, && skips ValidatePassword and the button stays
            // disabled.
            this.btnChangePassword.Enabled = this.ValidateCurrentPassword() && this.ValidatePassword();
        }

        /// <summary>
        /// Method to validate the Current Password.
        /// </summary>
        /// <returns>Returns true if validation succeed.</returns>
        private bool ValidateCurrentPassword()
        {
            // Defaults to true, so a hidden current-password row always passes.
            bool isSuccess = true;

            if (this.txtCurrentPassword.Visible)
            {
                // An empty box fails silently, without a message.
                if (string.IsNullOrEmpty(this.txtCurrentPassword.Text))
                {
                    isSuccess = false;
                }
                else if (!string.IsNullOrEmpty(this.txtCurrentPassword.Text) && this.txtCurrentPassword.Text.Equals(this.txtNewPassword.Text))
                {
                    // A current password equal to the new one fails with the same message
                    // ValidatePassword uses.
                    this.SetError(Properties.Resources.NewPasswordValidation);
                    isSuccess = false;
                }

                if (isSuccess)
                {
                    // Clears messages only on success; a failure keeps whatever message is shown.
                    this.ResetErrorInformation();
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be 
        /// disposed; otherwise, false.</param> 
        protected override void Dispose(bool disposing)
        {
            // components is null only if InitializeComponent never ran.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify the contents of 
        /// this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifyCALPassword));
            this.lblPwdModifyInfo = new System.Windows.Forms.Label();
            this.picPwdModifyInfoIcon = new System.Windows.Forms.PictureBox();
            this.picKey = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblAltivar = new System.Windows.Forms.Label();
            this.picBrandLogo = new System.Windows.Forms.PictureBox();
            this.lblPolicyHeading = new System.Windows.Forms.Label();
            this.lblPasswordPolicy = new System.Windows.Forms.Label();
            this.lblTimePeriodCopyright = new System.Windows.Forms.Label();
            this.lblCopyrightProtect = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.picCurrentPwdViewToggle = new System.Windows.Forms.PictureBox();
            this.picNewPwdViewToggle = new System.Windows.Forms.PictureBox();
            this.picConfirmPwdViewToggle = new System.Windows.Forms.PictureBox();
            this.txtCurrentPassword = new System.Windows.Forms.TextBox();
            this.txtNewPassword = new System.Windows.Forms.TextBox();
            this.txtConfirmPassword = new System.Windows.Forms.TextBox();
            this.lblCurrentPassword = new System.Windows.Forms.Label();
            this.btnChangePassword = new System.Windows.Forms.Button();
            this.lblNewPassword = new System.Windows.Forms.Label();
            this.lblConfirmPassword = new System.Windows.Forms.Label();
            this.lblWarningMessage = new System.Windows.Forms.Label();
            this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picPwdModifyInfoIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picKey)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBrandLogo)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCurrentPwdViewToggle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNewPwdViewToggle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConfirmPwdViewToggle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPwdModifyInfo
            // 
            resources.ApplyResources(this.lblPwdModifyInfo, "lblPwdModifyInfo");
            this.lblPwdModifyInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(160)))), ((int)(((byte)(164)))));
            this.lblPwdModifyInfo.Name = "lblPwdModifyInfo";
            // 
            // picPwdModifyInfoIcon
            // 
            this.picPwdModifyInfoIcon.Image = global::SecureCommunicationPanel.Properties.Resources.Help_Icon;
            resources.ApplyResources(this.picPwdModifyInfoIcon, "picPwdModifyInfoIcon");
            this.picPwdModifyInfoIcon.Name = "picPwdModifyInfoIcon";
            this.picPwdModifyInfoIcon.TabStop = false;
            // 
            // picKey
            // 
            resources.ApplyResources(this.picKey, "picKey");
            this.picKey.Name = "picKey";
            this.picKey.TabStop = false;
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnClose.Name = "btnClose";
            this.btnClose.TabStop = false;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblAltivar
            // 
            this.lblAltivar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(205)))), ((int)(((byte)(88)))));
            resources.ApplyResources(this.lblAltivar, "lblAltivar");
            this.lblAltivar.ForeColor = System.Drawing.Color.White;
            this.lblAltivar.Name = "lblAltivar";
            // 
            // picBrandLogo
            // 
            this.picBrandLogo.Image = global::SecureCommunicationPanel.Properties.Resources.SE_Banner;
            resources.ApplyResources(this.picBrandLogo, "picBrandLogo");
            this.picBrandLogo.Name = "picBrandLogo";
            this.picBrandLogo.TabStop = false;
            // 
            // lblPolicyHeading
            // 
            resources.ApplyResources(this.lblPolicyHeading, "lblPolicyHeading");
            this.lblPolicyHeading.Name = "lblPolicyHeading";
            // 
            // lblPasswordPolicy
            // 
            this.lblPasswordPolicy.AutoEllipsis = true;
            resources.ApplyResources(this.lblPasswordPolicy, "lblPasswordPolicy");
            this.lblPasswordPolicy.Name = "lblPasswordPolicy";
            this.tableLayoutPanel1.SetRowSpan(this.lblPasswordPolicy, 4);
            // 
            // lblTimePeriodCopyright
            // 
            resources.ApplyResources(this.lblTimePeriodCopyright, "lblTimePeriodCopyright");
            this.lblTimePeriodCopyright.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(160)))), ((int)(((byte)(164)))));
            this.lblTimePeriodCopyright.Name = "lblTimePeriodCopyright";
            // 
            // lblCopyrightProtect
            // 
            resources.ApplyResources(this.lblCopyrightProtect, "lblCopyrightProtect");
            this.lblCopyrightProtect.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(160)))), ((int)(((byte)(164)))));
            this.lblCopyrightProtect.Name = "lblCopyrightProtect";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.picCurrentPwdViewToggle, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.picNewPwdViewToggle, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.picConfirmPwdViewToggle, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtCurrentPassword, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtNewPassword, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtConfirmPassword, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblCurrentPassword, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblPolicyHeading, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnChangePassword, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblPasswordPolicy, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblNewPassword, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblConfirmPassword, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblWarningMessage, 0, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // picCurrentPwdViewToggle
            // 
            this.picCurrentPwdViewToggle.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.picCurrentPwdViewToggle, "picCurrentPwdViewToggle");
            this.picCurrentPwdViewToggle.Name = "picCurrentPwdViewToggle";
            this.picCurrentPwdViewToggle.TabStop = false;
            this.picCurrentPwdViewToggle.Click += new System.EventHandler(this.picCurrentPwdViewToggle_Click);
            // 
            // picNewPwdViewToggle
            // 
            this.picNewPwdViewToggle.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.picNewPwdViewToggle, "picNewPwdViewToggle");
            this.picNewPwdViewToggle.Name = "picNewPwdViewToggle";
            this.picNewPwdViewToggle.TabStop = false;
            this.picNewPwdViewToggle.Click += new System.EventHandler(this.picNewPwdViewToggle_Click);
            // 
            // picConfirmPwdViewToggle
            // 
            this.picConfirmPwdViewToggle.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.picConfirmPwdViewToggle, "picConfirmPwdViewToggle");
            this.picConfirmPwdViewToggle.Name = "picConfirmPwdViewToggle";
            this.picConfirmPwdViewToggle.TabStop = false;
            this.picConfirmPwdViewToggle.Click += new System.EventHandler(this.picConfirmPwdViewToggle_Click);
            // 
            // txtCurrentPassword
            // 
            resources.ApplyResources(this.txtCurrentPassword, "txtCurrentPassword");
            this.errProvider.SetIconAlignment(this.txtCurrentPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCurrentPassword.IconAlignment"))));
            this.txtCurrentPassword.Name = "txtCurrentPassword";
            this.txtCurrentPassword.UseSystemPasswordChar = true;
            this.txtCurrentPassword.TextChanged += new System.EventHandler(this.txtCurrentPassword_TextChanged);
            this.txtCurrentPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // txtNewPassword
            // 
            resources.ApplyResources(this.txtNewPassword, "txtNewPassword");
            this.errProvider.SetIconAlignment(this.txtNewPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtNewPassword.IconAlignment"))));
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.UseSystemPasswordChar = true;
            this.txtNewPassword.TextChanged += new System.EventHandler(this.txtField_TextChanged);
            this.txtNewPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // txtConfirmPassword
            // 
            resources.ApplyResources(this.txtConfirmPassword, "txtConfirmPassword");
            this.errProvider.SetIconAlignment(this.txtConfirmPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtConfirmPassword.IconAlignment"))));
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.UseSystemPasswordChar = true;
            this.txtConfirmPassword.TextChanged += new System.EventHandler(this.txtField_TextChanged);
            this.txtConfirmPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // lblCurrentPassword
            // 
            resources.ApplyResources(this.lblCurrentPassword, "lblCurrentPassword");
            this.lblCurrentPassword.Name = "lblCurrentPassword";
            // 
            // btnChangePassword
            // 
            resources.ApplyResources(this.btnChangePassword, "btnChangePassword");
            this.btnChangePassword.Name = "btnChangePassword";
            this.btnChangePassword.UseVisualStyleBackColor = true;
            this.btnChangePassword.Click += new System.EventHandler(this.btnChangePassword_Click);
            // 
            // lblNewPassword
            // 
            resources.ApplyResources(this.lblNewPassword, "lblNewPassword");
            this.lblNewPassword.Name = "lblNewPassword";
            // 
            // lblConfirmPassword
            // 
            resources.ApplyResources(this.lblConfirmPassword, "lblConfirmPassword");
            this.lblConfirmPassword.AutoEllipsis = true;
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            // 
            // lblWarningMessage
            // 
            this.lblWarningMessage.AutoEllipsis = true;
            resources.ApplyResources(this.lblWarningMessage, "lblWarningMessage");
            this.tableLayoutPanel1.SetColumnSpan(this.lblWarningMessage, 4);
            this.lblWarningMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            this.lblWarningMessage.Name = "lblWarningMessage";
            this.lblWarningMessage.UseCompatibleTextRendering = true;
            // 
            // errProvider
            // 
            this.errProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errProvider.ContainerControl = this;
            // 
            // ModifyCALPassword
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.lblPwdModifyInfo);
            this.Controls.Add(this.picPwdModifyInfoIcon);
            this.Controls.Add(this.picKey);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblAltivar);
            this.Controls.Add(this.picBrandLogo);
            this.Controls.Add(this.lblTimePeriodCopyright);
            this.Controls.Add(this.lblCopyrightProtect);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ModifyCALPassword";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Read;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Read;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Read;
            ((System.ComponentModel.ISupportInitialize)(this.picPwdModifyInfoIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picKey)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBrandLogo)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCurrentPwdViewToggle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNewPwdViewToggle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConfirmPwdViewToggle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
