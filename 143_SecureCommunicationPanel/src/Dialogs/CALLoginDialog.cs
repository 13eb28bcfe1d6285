/*
 * Shows a login dialog. It pulls its title, close-button visibility, device picture, the last
 * username and the last error code from its presenter through string-keyed get requests in
 * BuildLayout. On login it sends the typed credentials back with a set request and closes with OK;
 * on close or Escape it asks the presenter to clear the error and closes with CANCEL. The Login
 * button, and Enter, work only while both the username and password boxes are non-empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.Common;
using GUILibraryInterfaces.DialogBox;
using GUILibraryInterfaces.UIPresenter;
using UIMessagesLibrary.UISpecificMessages;
using File = System.IO.File;

namespace SecureCommunicationPanel.Dialogs
{
    public class CALLoginDialog : PSDialogBoxGeneric
    {
        /// <summary>
        /// Info id sent when the dialog is cancelled; getTitle below is the id whose reply becomes
        /// the banner text.
        /// </summary>
        private const string clearErrorMessage = "ClearErrorMessage";
        private const string getTitle = "GetTitle";
        private IContainer components;
        private PictureBox pctboxToolTip;
        private TextBox txtPassword;
        private Label lblPassword;
        private TextBox txtUserName;
        private Label lblUsername;
        private Panel pnlKey;
        private Panel pnlSolverioMachine;
        private Label lblSolverioMachine;
        private ToolTip ttpPassword;
        private Button btnLogin;
        private CheckBox ckbNoPassword;
        private Label lblCopyRights;
        private Label lblCopyRightsYear;
        private PictureBox pctboxSELogo;
        /// <summary>
        /// Pairs with the eye image and password masking: true means the open-eye image is shown
        /// and the password box masks its characters.
        /// </summary>
        bool _eyeOpened = true;
        private PictureBox pctboxEyeMask;
        private PictureBox pctboxDrive;
        private PictureBox pctboxSEKey;
        private Label lblLogin;
        protected Button btnClose;

        private Label lblInvalidUsernameOrPassword;
        private PictureBox pctboxError;

        public CALLoginDialog()
        {
            InitializeComponent();
        }

        public override HMIPresenter CreateHMIPresenter(String id)
        {
            // Creates the presenter on the first call and reuses it afterwards. Every request
            // below casts hmiPresenter to this type, and a ?. call on a failed cast yields null.
            return hmiPresenter ?? (hmiPresenter = new CALLoginDialogHMIPresenter(id, this));
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            var resultTitle = (hmiPresenter as CALLoginDialogHMIPresenter)?.SendGetInfoRequest(getTitle);
            // A null reply leaves the banner label with no text.
            lblSolverioMachine.Text = resultTitle != null ? resultTitle.ToString() : null;
            // Starts out as CANCEL, so only the login path, which sets OK, reports anything else.
            Result[0] = DialogBoxResult.CANCEL;
            var performClose = (hmiPresenter as CALLoginDialogHMIPresenter)?.SendGetInfoRequest("IsPS3FDT");
            // A null or non-bool reply leaves btnClose with the visibility set in the designer.
            if (performClose != null && performClose is bool)
            {
                var performCloseBool = (bool)performClose;
                btnClose.Visible = performCloseBool;
            }

            var driveImagePath = (hmiPresenter as CALLoginDialogHMIPresenter)?.SendGetInfoRequest("GetDriveImagePath");
            // If no path comes back or the file does not exist, ImageFromFile returns null and the
            // drive picture keeps its designer image.
            SetDeviceBitmap(driveImagePath as string);
            var infoCredencials = (hmiPresenter as CALLoginDialogHMIPresenter)?.SendGetInfoRequest("GetLoginCredentialInfo") as CredentialInformation;
            var username = infoCredencials.UserName;
            var errorInfo = infoCredencials.ErrorInfo;
            // Pre-fills the username from an earlier attempt so the user only has to retype the
            // password.
            if (!string.IsNullOrEmpty(username))
            {
                txtUserName.Text = username;
            }

            if (!string.IsNullOrEmpty(errorInfo))
            {
                // Any other non-empty code keeps the label's designer text but still shows the
                // error icon.
                if (errorInfo.Equals("MODBUS_CODE_SECURITY_PASSWORD_VERIFICATION_FAILED"))
                {
                    lblInvalidUsernameOrPassword.Text = Properties.Resources.InvalidCredentials;
                }
                else if (errorInfo.Equals("MODBUS_CODE_DRIVE_CONNECTION_ERROR"))
                {
                    lblInvalidUsernameOrPassword.Text = Properties.Resources.InvalidSessionMessage;
                }

                pctboxError.Visible = true;
            }
        }

        private void SetDeviceBitmap(string filename)
        {
            var drivePicture = ImageFromFile(filename);
            if (drivePicture != null)
            {
                pctboxDrive.Image = drivePicture;
            }
        }

        private Image ImageFromFile(string filename)
        {
            Image image = null;
            if (File.Exists(filename))
            {
                image = Image.FromFile(filename);
            }

            return image;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            OnLoginClick();
        }

        private void OnLoginClick()
        {
            // The success flag from the set request is not read; the dialog closes with OK
            // whichever value comes back.
            CredentialInformation infoCred = new CredentialInformation()
            {
                UserName = txtUserName.Text,
                Password = txtPassword.Text
            };
            (hmiPresenter as CALLoginDialogHMIPresenter)?.SendSetInfoRequest("UpdateCredentialInfo", infoCred);
            Result[0] = DialogBoxResult.OK;
            CloseDialogBox();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            CancelDialog();
        }

        private void CancelDialog()
        {
            (hmiPresenter as CALLoginDialogHMIPresenter)?.SendGetInfoRequest(clearErrorMessage);
            Result[0] = DialogBoxResult.CANCEL;
            CloseDialogBox();
        }

        private void pctEyeMask_Click(object sender, EventArgs e)
        {
            // Each click flips the mask. Example: the first click shows the crossed-eye image and
            // plain text, and a second click restores the masking.
            if (_eyeOpened)
            {
                (sender as Control)?.Focus();
                pctboxEyeMask.Image = Properties.Resources.SE_Eye_Crossed;
                _eyeOpened = false;
                txtPassword.UseSystemPasswordChar = false;
            }
            else
            {
                pctboxEyeMask.Image = Properties.Resources.SE_Eye_Opened;
                _eyeOpened = true;
                txtPassword.UseSystemPasswordChar = true;
            }
        }

        private void EnableLoginButton(object sender, EventArgs e)
        {
            // Wired to TextChanged on both boxes, so the button follows every edit. Example: a
            // username with an empty password keeps it disabled.
            btnLogin.Enabled = !string.IsNullOrEmpty(txtUserName.Text) && !string.IsNullOrEmpty(txtPassword.Text);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter goes through the same Login path only while the button is enabled; Escape goes
            // through the same cancel path as btnClose.
            if (msg.Msg == 0x100 || msg.Msg == 0x104)
            {
                if (keyData == Keys.Return && btnLogin.Enabled)
                {
                    OnLoginClick();
                }
                else if (keyData == Keys.Escape)
                {
                    CancelDialog();
                }
            }
            // The base handler still runs after Enter or Escape has been acted on here.
            return base.ProcessCmdKey(ref msg, keyData);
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
        /// Builds the layout from the resource file and wires the events: both text boxes to
        /// EnableLoginButton, the eye picture to the mask toggle, and each button to its click
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(CALLoginDialog));
            this.ttpPassword = new System.Windows.Forms.ToolTip(this.components);
            this.pctboxToolTip = new System.Windows.Forms.PictureBox();
            this.pctboxEyeMask = new System.Windows.Forms.PictureBox();
            this.pctboxSELogo = new System.Windows.Forms.PictureBox();
            this.lblCopyRightsYear = new System.Windows.Forms.Label();
            this.lblCopyRights = new System.Windows.Forms.Label();
            this.ckbNoPassword = new System.Windows.Forms.CheckBox();
            this.btnLogin = new System.Windows.Forms.Button();
            this.pnlSolverioMachine = new System.Windows.Forms.Panel();
            this.lblSolverioMachine = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.pctboxDrive = new System.Windows.Forms.PictureBox();
            this.pnlKey = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblLogin = new System.Windows.Forms.Label();
            this.pctboxSEKey = new System.Windows.Forms.PictureBox();
            this.lblInvalidUsernameOrPassword = new System.Windows.Forms.Label();
            this.pctboxError = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pctboxToolTip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctboxEyeMask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctboxSELogo)).BeginInit();
            this.pnlSolverioMachine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctboxDrive)).BeginInit();
            this.pnlKey.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctboxSEKey)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctboxError)).BeginInit();
            this.SuspendLayout();
            // 
            // ttpPassword
            // 
            this.ttpPassword.AutoPopDelay = 500000000;
            this.ttpPassword.InitialDelay = 500;
            this.ttpPassword.ReshowDelay = 100;
            // 
            // pctboxToolTip
            // 
            this.pctboxToolTip.Image = global::SecureCommunicationPanel.Properties.Resources.Help_Icon;
            resources.ApplyResources(this.pctboxToolTip, "pctboxToolTip");
            this.pctboxToolTip.Name = "pctboxToolTip";
            this.pctboxToolTip.TabStop = false;
            this.ttpPassword.SetToolTip(this.pctboxToolTip, resources.GetString("pctboxToolTip.ToolTip"));
            // 
            // pctboxEyeMask
            // 
            this.pctboxEyeMask.Image = global::SecureCommunicationPanel.Properties.Resources.SE_Eye_Opened;
            resources.ApplyResources(this.pctboxEyeMask, "pctboxEyeMask");
            this.pctboxEyeMask.Name = "pctboxEyeMask";
            this.pctboxEyeMask.TabStop = false;
            this.pctboxEyeMask.Click += new System.EventHandler(this.pctEyeMask_Click);
            // 
            // pctboxSELogo
            // 
            this.pctboxSELogo.Image = global::SecureCommunicationPanel.Properties.Resources.SE_Banner;
            resources.ApplyResources(this.pctboxSELogo, "pctboxSELogo");
            this.pctboxSELogo.Name = "pctboxSELogo";
            this.pctboxSELogo.TabStop = false;
            // 
            // lblCopyRightsYear
            // 
            resources.ApplyResources(this.lblCopyRightsYear, "lblCopyRightsYear");
            this.lblCopyRightsYear.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(160)))), ((int)(((byte)(164)))));
            this.lblCopyRightsYear.Name = "lblCopyRightsYear";
            // 
            // lblCopyRights
            // 
            resources.ApplyResources(this.lblCopyRights, "lblCopyRights");
            this.lblCopyRights.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(160)))), ((int)(((byte)(164)))));
            this.lblCopyRights.Name = "lblCopyRights";
            // 
            // ckbNoPassword
            // 
            resources.ApplyResources(this.ckbNoPassword, "ckbNoPassword");
            this.ckbNoPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.ckbNoPassword.Name = "ckbNoPassword";
            this.ckbNoPassword.UseVisualStyleBackColor = true;
            // 
            // btnLogin
            // 
            resources.ApplyResources(this.btnLogin, "btnLogin");
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // pnlSolverioMachine
            // 
            this.pnlSolverioMachine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(205)))), ((int)(((byte)(88)))));
            this.pnlSolverioMachine.Controls.Add(this.lblSolverioMachine);
            resources.ApplyResources(this.pnlSolverioMachine, "pnlSolverioMachine");
            this.pnlSolverioMachine.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.pnlSolverioMachine.Name = "pnlSolverioMachine";
            // 
            // lblSolverioMachine
            // 
            resources.ApplyResources(this.lblSolverioMachine, "lblSolverioMachine");
            this.lblSolverioMachine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(205)))), ((int)(((byte)(88)))));
            this.lblSolverioMachine.ForeColor = System.Drawing.Color.White;
            this.lblSolverioMachine.Name = "lblSolverioMachine";
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.TextChanged += new System.EventHandler(this.EnableLoginButton);
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblPassword.Name = "lblPassword";
            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.TextChanged += new System.EventHandler(this.EnableLoginButton);
            // 
            // lblUsername
            // 
            resources.ApplyResources(this.lblUsername, "lblUsername");
            this.lblUsername.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblUsername.Name = "lblUsername";
            // 
            // pctboxDrive
            // 
            resources.ApplyResources(this.pctboxDrive, "pctboxDrive");
            this.pctboxDrive.Name = "pctboxDrive";
            this.pctboxDrive.TabStop = false;
            // 
            // pnlKey
            // 
            this.pnlKey.BackColor = System.Drawing.Color.White;
            this.pnlKey.Controls.Add(this.btnClose);
            this.pnlKey.Controls.Add(this.lblLogin);
            this.pnlKey.Controls.Add(this.pctboxSEKey);
            resources.ApplyResources(this.pnlKey, "pnlKey");
            this.pnlKey.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.pnlKey.Name = "pnlKey";
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.Name = "btnClose";
            this.btnClose.TabStop = false;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblLogin
            // 
            resources.ApplyResources(this.lblLogin, "lblLogin");
            this.lblLogin.BackColor = System.Drawing.Color.White;
            this.lblLogin.ForeColor = System.Drawing.Color.Black;
            this.lblLogin.Name = "lblLogin";
            // 
            // pctboxSEKey
            // 
            resources.ApplyResources(this.pctboxSEKey, "pctboxSEKey");
            this.pctboxSEKey.Image = global::SecureCommunicationPanel.Properties.Resources.SE_Key;
            this.pctboxSEKey.Name = "pctboxSEKey";
            this.pctboxSEKey.TabStop = false;
            // 
            // lblInvalidUsernameOrPassword
            // 
            resources.ApplyResources(this.lblInvalidUsernameOrPassword, "lblInvalidUsernameOrPassword");
            this.lblInvalidUsernameOrPassword.ForeColor = System.Drawing.Color.Red;
            this.lblInvalidUsernameOrPassword.Name = "lblInvalidUsernameOrPassword";
            // 
            // pctboxError
            // 
            this.pctboxError.Image = global::SecureCommunicationPanel.Properties.Resources.Error_icon;
            resources.ApplyResources(this.pctboxError, "pctboxError");
            this.pctboxError.Name = "pctboxError";
            this.pctboxError.TabStop = false;
            // 
            // CALLoginDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.lblInvalidUsernameOrPassword);
            this.Controls.Add(this.pctboxError);
            this.Controls.Add(this.pctboxEyeMask);
            this.Controls.Add(this.pctboxSELogo);
            this.Controls.Add(this.lblCopyRightsYear);
            this.Controls.Add(this.lblCopyRights);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.pnlSolverioMachine);
            this.Controls.Add(this.pctboxToolTip);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblUsername);
            this.Controls.Add(this.pctboxDrive);
            this.Controls.Add(this.pnlKey);
            this.Controls.Add(this.ckbNoPassword);
            resources.ApplyResources(this, "$this");
            this.Name = "CALLoginDialog";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NO_OPERATION;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NO_OPERATION;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NO_OPERATION;
            ((System.ComponentModel.ISupportInitialize)(this.pctboxToolTip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctboxEyeMask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctboxSELogo)).EndInit();
            this.pnlSolverioMachine.ResumeLayout(false);
            this.pnlSolverioMachine.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctboxDrive)).EndInit();
            this.pnlKey.ResumeLayout(false);
            this.pnlKey.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctboxSEKey)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctboxError)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
