using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.DialogBox;
using SecureCommunicationPanel.Properties;

namespace SecureCommunicationPanel.Dialogs
{
    partial class DefaultPasswordChangeWarning
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof (DefaultPasswordChangeWarning));
            rtbPasswordChangeMsg = new RichTextBox();
            tblLPanelForTitle = new TableLayoutPanel();
            btnClose = new Button();
            lblPasswordChangeTitle = new Label();
            pboxKey = new PictureBox();
            btnDoItLater = new Button();
            btnChangePassword = new Button();
            tblLPanelForTitle.SuspendLayout();
            ((ISupportInitialize) (pboxKey)).BeginInit();
            SuspendLayout();
            rtbPasswordChangeMsg.BackColor = Color.White;
            rtbPasswordChangeMsg.BorderStyle = BorderStyle.None;
            resources.ApplyResources(rtbPasswordChangeMsg, "rtbPasswordChangeMsg");
            rtbPasswordChangeMsg.Name = "rtbPasswordChangeMsg";
            rtbPasswordChangeMsg.ReadOnly = true;
            rtbPasswordChangeMsg.TabStop = false;
            tblLPanelForTitle.BackColor = Color.FromArgb(61, 205, 88);
            resources.ApplyResources(tblLPanelForTitle, "tblLPanelForTitle");
            tblLPanelForTitle.Controls.Add(btnClose, 1, 0);
            tblLPanelForTitle.Controls.Add(lblPasswordChangeTitle, 0, 0);
            tblLPanelForTitle.Name = "tblLPanelForTitle";
            btnClose.BackColor = Color.FromArgb(61, 205, 88);
            resources.ApplyResources(btnClose, "btnClose");
            btnClose.FlatAppearance.BorderSize = 0;
            btnClose.ForeColor = Color.White;
            btnClose.Name = "btnClose";
            btnClose.TabStop = false;
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += btnDoItLater_Click;
            resources.ApplyResources(lblPasswordChangeTitle, "lblPasswordChangeTitle");
            lblPasswordChangeTitle.ForeColor = Color.White;
            lblPasswordChangeTitle.Name = "lblPasswordChangeTitle";
            pboxKey.Image = Resources.SE_Key;
            resources.ApplyResources(pboxKey, "pboxKey");
            pboxKey.Name = "pboxKey";
            pboxKey.TabStop = false;
            resources.ApplyResources(btnDoItLater, "btnDoItLater");
            btnDoItLater.ForeColor = Color.FromArgb(51, 51, 51);
            btnDoItLater.Name = "btnDoItLater";
            btnDoItLater.UseVisualStyleBackColor = true;
            btnDoItLater.Click += btnDoItLater_Click;
            resources.ApplyResources(btnChangePassword, "btnChangePassword");
            btnChangePassword.ForeColor = Color.FromArgb(51, 51, 51);
            btnChangePassword.Name = "btnChangePassword";
            btnChangePassword.Tag = "0";
            btnChangePassword.UseVisualStyleBackColor = true;
            btnChangePassword.Click += btnChangePassword_Click;
            AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            BackColor = Color.White;
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(rtbPasswordChangeMsg);
            Controls.Add(tblLPanelForTitle);
            Controls.Add(pboxKey);
            Controls.Add(btnDoItLater);
            Controls.Add(btnChangePassword);
            Name = "DefaultPasswordChangeWarning";
            PSBackColor.AttributeName = "";
            PSBackColor.AttributeType = "";
            PSBackColor.Operation = (OperationValue) (0);
            PSVisible.AttributeName = "";
            PSVisible.AttributeType = "";
            PSVisible.Operation = (OperationValue) (0);
            PSWidgetIdentifer.AttributeName = "";
            PSWidgetIdentifer.AttributeType = "";
            PSWidgetIdentifer.Operation = (OperationValue) (0);
            tblLPanelForTitle.ResumeLayout(false);
            ((ISupportInitialize) (pboxKey)).EndInit();
            ResumeLayout(false);
        }
        private IContainer components = null;
        private Button btnChangePassword;
        private Button btnDoItLater;
        private PictureBox pboxKey;
        protected Label lblPasswordChangeTitle;
        protected Button btnClose;
        protected TableLayoutPanel tblLPanelForTitle;
        private RichTextBox rtbPasswordChangeMsg;
    }
}
