namespace ATH2xxSystemServices.CALSecurityPolicyUpdate.Dialogs
{
    partial class CALUserAuthenticationChangeWarning
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected System.Windows.Forms.Label lblPasswordChangeTitle;
        protected System.Windows.Forms.Button btnClose;
        protected System.Windows.Forms.TableLayoutPanel tblLPanelForTitle;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CALUserAuthenticationChangeWarning));
            this.pboxKey = new System.Windows.Forms.PictureBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblPasswordChangeMsg = new System.Windows.Forms.Label();
            this.btnContinue = new System.Windows.Forms.Button();
            this.tblLPanelForTitle = new System.Windows.Forms.TableLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblPasswordChangeTitle = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pboxKey)).BeginInit();
            this.tblLPanelForTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pboxKey
            // 
            resources.ApplyResources(this.pboxKey, "pboxKey");
            this.pboxKey.Image = global::ATH2xxSystemServices.Properties.Resources.SE_Key;
            this.pboxKey.Name = "pboxKey";
            this.pboxKey.TabStop = false;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Tag = "0";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // lblPasswordChangeMsg
            //
            this.lblPasswordChangeMsg.AutoEllipsis = true;
            this.lblPasswordChangeMsg.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblPasswordChangeMsg, "lblPasswordChangeMsg");
            this.lblPasswordChangeMsg.Name = "lblPasswordChangeMsg";
            // 
            // btnContinue
            // 
            resources.ApplyResources(this.btnContinue, "btnContinue");
            this.btnContinue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Tag = "0";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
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
            this.btnClose.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // lblPasswordChangeTitle
            //
            this.lblPasswordChangeTitle.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblPasswordChangeTitle, "lblPasswordChangeTitle");
            this.lblPasswordChangeTitle.Name = "lblPasswordChangeTitle";
            // 
            // CALUserAuthenticationChangeWarning
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Name = "CALUserAuthenticationChangeWarning";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.New_Equal_Delta;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.New_Equal_Delta;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.New_Equal_Delta;
            this.tblLPanelForTitle.ResumeLayout(false);
            this.Controls.Add(this.tblLPanelForTitle);
            this.Controls.Add(this.pboxKey);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblPasswordChangeMsg);
            ((System.ComponentModel.ISupportInitialize)(this.pboxKey)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.PictureBox pboxKey;        
        private System.Windows.Forms.Label lblPasswordChangeMsg;        
        private System.Windows.Forms.Button btnContinue;
    }
}
