using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace SecureCommunicationPanel.Dialogs
{
    public class CALConnectionErrMessageDialog : GUILibraryInterfaces.DialogBox.PSDialogBoxGeneric
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;     
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.PictureBox pboxKey;
        protected System.Windows.Forms.Label lblPasswordChangeTitle;
        protected System.Windows.Forms.Button btnClose;
        protected System.Windows.Forms.TableLayoutPanel tblLPanelForTitle;
        private System.Windows.Forms.Label lblPasswordChangeMsg;

        public CALConnectionErrMessageDialog()
        {
            InitializeComponent();
        }

        public override GUILibraryInterfaces.UIPresenter.HMIPresenter CreateHMIPresenter(string id)
        {
            return hmiPresenter ?? (hmiPresenter = new CALPasswordChangeConfirmationHMIPresenter(id, this));
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            CALPasswordChangeConfirmationHMIPresenter hmiPasswordChangeConfirmPresenter = hmiPresenter as CALPasswordChangeConfirmationHMIPresenter;
            var getPS3FDTInfo = hmiPasswordChangeConfirmPresenter?.SendGetInfoRequest("IsPS3FDT");
            if (null != getPS3FDTInfo) { btnClose.Visible = (bool)getPS3FDTInfo; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
         
                ((object[])Result)[0] = GUILibraryInterfaces.DialogBox.DialogBoxResult.OkButtonPressed;
                this.CloseDialogBox();

        }

        /// <summary>
        /// escape key closes the connection error screen as OK
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.Msg == 0x100 || msg.Msg == (int)0x0104)//WM_KEYDOWN & WM_SYSKEYDOWN
            {
                if (keyData == Keys.Escape)
                {
                    ((object[])Result)[0] = GUILibraryInterfaces.DialogBox.DialogBoxResult.OkButtonPressed;
                    this.CloseDialogBox();
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CALConnectionErrMessageDialog));
            this.tblLPanelForTitle = new System.Windows.Forms.TableLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblPasswordChangeTitle = new System.Windows.Forms.Label();
            this.pboxKey = new System.Windows.Forms.PictureBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblPasswordChangeMsg = new System.Windows.Forms.Label();
            this.tblLPanelForTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pboxKey)).BeginInit();
            this.SuspendLayout();
            // 
            // tblLPanelForTitle
            // 
            this.tblLPanelForTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(205)))), ((int)(((byte)(88)))));
            resources.ApplyResources(this.tblLPanelForTitle, "tblLPanelForTitle");            
            this.tblLPanelForTitle.Controls.Add(this.btnClose, 1, 0);
            this.tblLPanelForTitle.Controls.Add(this.lblPasswordChangeTitle, 0, 0);
            this.tblLPanelForTitle.Name = "tblLPanelForTitle";
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(205)))), ((int)(((byte)(88)))));
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Name = "btnClose";
            this.btnClose.TabStop = false;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(btnOk_Click);
            // 
            // lblPasswordChangeTitle
            // 
            resources.ApplyResources(this.lblPasswordChangeTitle, "lblPasswordChangeTitle");
            this.lblPasswordChangeTitle.ForeColor = System.Drawing.Color.White;
            this.lblPasswordChangeTitle.Name = "lblPasswordChangeTitle";
            // 
            // pboxKey
            // 
            this.pboxKey.Image = global::SecureCommunicationPanel.Properties.Resources.Help_Icon;
            resources.ApplyResources(this.pboxKey, "pboxKey");
            this.pboxKey.Name = "pboxKey";
            this.pboxKey.TabStop = false;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.btnOK.Name = "btnOK";
            this.btnOK.Tag = "0";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblPasswordChangeMsg
            // 
            this.lblPasswordChangeMsg.AutoEllipsis = true;
            this.lblPasswordChangeMsg.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblPasswordChangeMsg, "lblPasswordChangeMsg");
            this.lblPasswordChangeMsg.Name = "lblPasswordChangeMsg";
            // 
            // CALConnectionErrMessageDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tblLPanelForTitle);
            this.Controls.Add(this.pboxKey);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblPasswordChangeMsg);
            this.Name = "CALConnectionErrMessageDialog";            
            this.PSBackColor.AttributeName = resources.GetString("PSBackColor.AttributeName");
            this.PSBackColor.AttributeType = resources.GetString("PSBackColor.AttributeType");
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.SetSimpleValue;
            this.PSVisible.AttributeName = resources.GetString("PSVisible.AttributeName");
            this.PSVisible.AttributeType = resources.GetString("PSVisible.AttributeType");
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.SetSimpleValue;
            this.PSWidgetIdentifer.AttributeName = resources.GetString("PSWidgetIdentifer.AttributeName");
            this.PSWidgetIdentifer.AttributeType = resources.GetString("PSWidgetIdentifer.AttributeType");
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.SetSimpleValue;
            this.tblLPanelForTitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pboxKey)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
