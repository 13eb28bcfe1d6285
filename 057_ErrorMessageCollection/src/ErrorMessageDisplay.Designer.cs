namespace ErrorMessageCollection {
    partial class ErrorMessageDisplay {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        protected System.Windows.Forms.Label lblErrorMessageTitle;
        protected System.Windows.Forms.Button btnClose;
        protected System.Windows.Forms.LinkLabel linkErrorCode;
        protected System.Windows.Forms.Label errorMessageMain;
        protected System.Windows.Forms.PictureBox pictureErrorLevel;
        protected System.Windows.Forms.RichTextBox errorMessageTroubleShooting;
        protected System.Windows.Forms.Label lnlTroubleShooting;
        protected System.Windows.Forms.PictureBox pictureTroubleShoot;
        protected System.Windows.Forms.Button btnOK;
        protected System.Windows.Forms.Button btnLine;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorMessageDisplay));
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            lblErrorMessageTitle = new System.Windows.Forms.Label();
            btnClose = new System.Windows.Forms.Button();
            linkErrorCode = new System.Windows.Forms.LinkLabel();
            errorMessageMain = new System.Windows.Forms.Label();
            errorMessageTroubleShooting = new System.Windows.Forms.RichTextBox();
            lnlTroubleShooting = new System.Windows.Forms.Label();
            btnOK = new System.Windows.Forms.Button();
            btnLine = new System.Windows.Forms.Button();
            pictureTroubleShoot = new System.Windows.Forms.PictureBox();
            pictureErrorLevel = new System.Windows.Forms.PictureBox();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureTroubleShoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureErrorLevel)).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(61, 205, 88);
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(lblErrorMessageTitle, 0, 0);
            tableLayoutPanel1.Controls.Add(btnClose, 1, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblErrorMessageTitle
            // 
            resources.ApplyResources(lblErrorMessageTitle, "lblErrorMessageTitle");
            lblErrorMessageTitle.ForeColor = System.Drawing.Color.White;
            lblErrorMessageTitle.Name = "lblErrorMessageTitle";
            // 
            // btnClose
            // 
            resources.ApplyResources(btnClose, "btnClose");
            btnClose.FlatAppearance.BorderSize = 0;
            btnClose.ForeColor = System.Drawing.Color.White;
            btnClose.Name = "btnClose";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new System.EventHandler(OnDialogClosed);
            // 
            // linkErrorCode
            // 
            resources.ApplyResources(linkErrorCode, "linkErrorCode");
            linkErrorCode.Name = "linkErrorCode";
            linkErrorCode.TabStop = true;
            // 
            // errorMessageMain
            // 
            errorMessageMain.AutoEllipsis = true;
            resources.ApplyResources(errorMessageMain, "errorMessageMain");
            errorMessageMain.Name = "errorMessageMain";
            // 
            // errorMessageTroubleShooting
            // 
            errorMessageTroubleShooting.BackColor = System.Drawing.Color.White;
            errorMessageTroubleShooting.BorderStyle = System.Windows.Forms.BorderStyle.None;
            errorMessageTroubleShooting.EnableAutoDragDrop = true;
            resources.ApplyResources(errorMessageTroubleShooting, "errorMessageTroubleShooting");
            errorMessageTroubleShooting.Name = "errorMessageTroubleShooting";
            errorMessageTroubleShooting.ReadOnly = true;
            // 
            // lnlTroubleShooting
            // 
            resources.ApplyResources(lnlTroubleShooting, "lnlTroubleShooting");
            lnlTroubleShooting.Name = "lnlTroubleShooting";
            // 
            // btnOK
            // 
            btnOK.BackColor = System.Drawing.Color.FromArgb(203, 203, 203);
            btnOK.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.ForeColor = System.Drawing.Color.Black;
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = false;
            btnOK.Click += new System.EventHandler(OnDialogClosed);
            // 
            // btnLine
            // 
            btnLine.BackColor = System.Drawing.Color.FromArgb(203, 203, 203);
            resources.ApplyResources(btnLine, "btnLine");
            btnLine.ForeColor = System.Drawing.Color.Black;
            btnLine.Name = "btnLine";
            btnLine.UseVisualStyleBackColor = false;
            // 
            // pictureTroubleShoot
            // 
            pictureTroubleShoot.Image = global::ErrorMessageCollection.Properties.Resources.TroubleShoot1;
            resources.ApplyResources(pictureTroubleShoot, "pictureTroubleShoot");
            pictureTroubleShoot.Name = "pictureTroubleShoot";
            pictureTroubleShoot.TabStop = false;
            // 
            // pictureErrorLevel
            // 
            pictureErrorLevel.Image = global::ErrorMessageCollection.Properties.Resources.Error1;
            resources.ApplyResources(pictureErrorLevel, "pictureErrorLevel");
            pictureErrorLevel.Name = "pictureErrorLevel";
            pictureErrorLevel.TabStop = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            Controls.Add(btnLine);
            Controls.Add(btnOK);
            Controls.Add(errorMessageTroubleShooting);
            Controls.Add(lnlTroubleShooting);
            Controls.Add(pictureTroubleShoot);
            Controls.Add(linkErrorCode);
            Controls.Add(errorMessageMain);
            Controls.Add(pictureErrorLevel);
            Controls.Add(tableLayoutPanel1);
            Name = "ErrorMessageDisplay";
            PSBackColor.AttributeName = "";
            PSBackColor.AttributeType = "";
            PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            PSVisible.AttributeName = "";
            PSVisible.AttributeType = "";
            PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            PSWidgetIdentifer.AttributeName = "";
            PSWidgetIdentifer.AttributeType = "";
            PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureTroubleShoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureErrorLevel)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}
