/*
 * Shows a danger warning dialog whose header, body, failure and footer label texts come from
 * localized resources. Those texts are set after InitializeComponent and set again whenever the UI
 * culture changes. The outcome is reported through Result[0]: the cancel button writes CANCEL, and
 * pressing Alt+F writes ACCEPT. Either path then closes the dialog.
 */
namespace GUIDeviceLibrary.SafetyPopup
{
    using System;
    using System.Drawing;
    using System.Security.Permissions;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Forms;
    using System.Diagnostics.CodeAnalysis;
    using DD.CCG.GDI;
    using static DD.FM.Architecture.SafetyParams;
    using GUILibraryInterfaces.Common;
    using GUILibraryInterfaces.DialogBox;

    /// <summary>
    /// Class used to display a warning message dialog box
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class WarningMessage : PSDialogBoxGeneric
    {
        #region Components designer variables

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The four message labels get their text from SetMessageStrings after the designer
        /// resources are applied, so any text the resources give them is replaced.
        /// </summary>
        private System.Windows.Forms.Label lblMessageHeader;
        private System.Windows.Forms.Label lblMessageBody;
        private System.Windows.Forms.Button btnCancel;
        private Panel pnlBase;
        private Panel pnlDanger;
        private PictureBox pictureBox1;
        private Label lblDanger;
        private Label lblMessageFailure;
        private Label lblMessageFooter;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public WarningMessage()
        {
            // Must run before SetMessageStrings, because that method uses the labels created here.
            InitializeComponent();
            SetMessageStrings();
        }

        /// <summary>
        /// Sets the Strings based on Resources
        /// </summary>
        private void SetMessageStrings()
        {
            //Set Labels Strings
            this.lblMessageHeader.Text = GUIDeviceLibrary.Properties.Resources.Message_DangerDialogHeader;
            this.lblMessageBody.Text = GUIDeviceLibrary.Properties.Resources.Message_DangerDialogBody;
            this.lblMessageFailure.Text = GUIDeviceLibrary.Properties.Resources.Message_DangerDialogFailure;
            this.lblMessageFooter.Text = GUIDeviceLibrary.Properties.Resources.Message_DangerDialogFooter;
        }

        #endregion

        #region Internationalization
        /// <summary>
        /// Allows to update the internationalized strings provided by ressources when UI culture has changed
        /// </summary>
        /// <param name="newCulture">the new current UICulture</param>
        public override void ChangeUICulture(CultureInfo newCulture)
        {
            // Needed for dynamic language change to work in DialogBox
            base.ChangeUICulture(newCulture);

            //Re-Apply Strings
            SetMessageStrings();
        }
        #endregion

        #region ProcessCmdKey

        /// <summary>
        /// Modifies the command key for the Hot Key functionality. 
        /// </summary>
        /// <param name="message">message to process</param>
        /// <param name="keyData">key which caused the command key change</param>
        /// <returns>true if the message has been managed, otherwise false</returns>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override bool ProcessCmdKey(ref Message message, Keys keyData)
        {
            // Set only when the key event is a key-down or system key-down for Alt+F. Alt
            // combinations usually arrive as WM_SYSKEYDOWN, which is why both messages are
            // checked.
            bool isCancelAppKey = false;
            if (message.Msg == NativeWindowUtility.WM_SYSKEYDOWN || message.Msg == NativeWindowUtility.WM_KEYDOWN)
            {
                // keyData holds the key together with its modifiers, so only the exact Alt+F
                // combination matches. For example, Ctrl+Alt+F fails this equality test.
                if (keyData == (Keys.F | Keys.Alt))
                {
                    isCancelAppKey = true;
                }
            }

            // The base handler runs first, before any closing happens. Its return value is passed
            // back unchanged, even when Alt+F goes on to close the dialog.
            bool isToManage = base.ProcessCmdKey(ref message, keyData);

            if (isCancelAppKey)
            {
                // Process Accept Safety Request
                this.Result[0] = (int)eSafetyRequestReply.ACCEPT;
                // Result[0] is written before the close, so whoever reads the result after closing
                // sees ACCEPT.
                this.CloseDialogBox();
            }

            return isToManage;
        }

        #endregion

        #region Buttons OnClick events

        /// <summary>
        /// Hooked to btnCancel.Click in InitializeComponent. Result[0] is set before CloseDialogBox
        /// so the caller reads CANCEL.
        /// </summary>
        private void cancelButton_Click(object sender, System.EventArgs eventArguments)
        {
            // Process Cancel Safety Request
            this.Result[0] = (int)eSafetyRequestReply.CANCEL;
            this.CloseDialogBox();
        }

        #endregion

        #region IDispose methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose. The base disposal runs in
            // both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WarningMessage));
            this.lblMessageHeader = new System.Windows.Forms.Label();
            this.lblMessageBody = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlBase = new System.Windows.Forms.Panel();
            this.lblMessageFooter = new System.Windows.Forms.Label();
            this.lblMessageFailure = new System.Windows.Forms.Label();
            this.pnlDanger = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblDanger = new System.Windows.Forms.Label();
            this.pnlBase.SuspendLayout();
            this.pnlDanger.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMessageHeader
            // 
            resources.ApplyResources(this.lblMessageHeader, "lblMessageHeader");
            this.lblMessageHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblMessageHeader.Name = "lblMessageHeader";
            // 
            // lblMessageBody
            // 
            this.lblMessageBody.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblMessageBody, "lblMessageBody");
            this.lblMessageBody.Name = "lblMessageBody";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // pnlBase
            // 
            this.pnlBase.BackColor = System.Drawing.Color.White;
            this.pnlBase.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBase.Controls.Add(this.btnCancel);
            this.pnlBase.Controls.Add(this.lblMessageFooter);
            this.pnlBase.Controls.Add(this.lblMessageFailure);
            this.pnlBase.Controls.Add(this.pnlDanger);
            this.pnlBase.Controls.Add(this.lblMessageHeader);
            resources.ApplyResources(this.pnlBase, "pnlBase");
            this.pnlBase.Name = "pnlBase";
            // 
            // lblMessageFooter
            // 
            resources.ApplyResources(this.lblMessageFooter, "lblMessageFooter");
            this.lblMessageFooter.Name = "lblMessageFooter";
            // 
            // lblMessageFailure
            // 
            resources.ApplyResources(this.lblMessageFailure, "lblMessageFailure");
            this.lblMessageFailure.Name = "lblMessageFailure";
            // 
            // pnlDanger
            // 
            this.pnlDanger.BackColor = System.Drawing.Color.Red;
            this.pnlDanger.Controls.Add(this.pictureBox1);
            this.pnlDanger.Controls.Add(this.lblDanger);
            resources.ApplyResources(this.pnlDanger, "pnlDanger");
            this.pnlDanger.Name = "pnlDanger";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::GUIDeviceLibrary.Properties.Resources.ExclamWhite;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // lblDanger
            // 
            resources.ApplyResources(this.lblDanger, "lblDanger");
            this.lblDanger.ForeColor = System.Drawing.Color.White;
            this.lblDanger.Name = "lblDanger";
            // 
            // WarningMessage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.lblMessageBody);
            this.Controls.Add(this.pnlBase);
            this.Name = "WarningMessage";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
            this.pnlBase.ResumeLayout(false);
            this.pnlBase.PerformLayout();
            this.pnlDanger.ResumeLayout(false);
            this.pnlDanger.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
