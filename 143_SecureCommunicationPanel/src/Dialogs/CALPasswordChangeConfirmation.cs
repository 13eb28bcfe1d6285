/*
 * Shows a password-updated notice. It asks its presenter whether the close button should be
 * visible. OK, the close button and Enter each close the dialog with OK; only Escape closes it
 * with CANCEL.
 */
using GUILibraryInterfaces.DialogBox;
using System.Windows.Forms;
using System;
using GUILibraryInterfaces.UIPresenter;

namespace SecureCommunicationPanel.Dialogs
{
    public class CALPasswordChangeConfirmation : PSDialogBoxGeneric
    {
        /// <summary>
        /// Assigned in CreateHMIPresenter and dereferenced directly in BuildLayout.
        /// </summary>
        private CALPasswordChangeConfirmationHMIPresenter _hmiPresenter;
        protected TableLayoutPanel tblLPanelForTitle;
        protected Label lblPasswordChangeTitle;
        protected Button btnClose;
        private Label lblPasswordSuccessManage;
        private System.ComponentModel.IContainer components;
        private Button btnOK;
        private PictureBox pboxKey;

        public CALPasswordChangeConfirmation()
        {
            InitializeComponent();
        }

        public override HMIPresenter CreateHMIPresenter(String id)
        {
            _hmiPresenter = new CALPasswordChangeConfirmationHMIPresenter(id, this);
            return _hmiPresenter;
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            lblPasswordSuccessManage.Text = Properties.Resources.PasswordUpdatedMsg;
            // A null or non-bool reply counts as false; the presenter must
            // be created first.
            bool performClose = (_hmiPresenter.SendGetInfoRequest("IsPS3FDT") as bool?) ?? false;
            // Visible only when the IsPS3FDT reply is true.
            btnClose.Visible = performClose;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Both btnOK and btnClose are wired here, so closing through either button reports OK.
            Result[0] = DialogBoxResult.OK;
            CloseDialogBox();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter closes with OK and Escape with CANCEL. A single keyData cannot match both
            // checks, so at most one branch runs.
            if (msg.Msg == 0x100 || msg.Msg == 0x104)
            {
                if (keyData == Keys.Return)
                {
                    Result[0] = DialogBoxResult.OK;
                    CloseDialogBox();
                }

                if (keyData == Keys.Escape)
                {
                    Result[0] = DialogBoxResult.CANCEL;
                    CloseDialogBox();
                }
            }

            // The base handler still runs after either key has been acted on.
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
        /// Besides building the layout, this wires btnClose to btnOk_Click rather than to a cancel
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CALPasswordChangeConfirmation));
            this.tblLPanelForTitle = new System.Windows.Forms.TableLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblPasswordChangeTitle = new System.Windows.Forms.Label();
            this.pboxKey = new System.Windows.Forms.PictureBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblPasswordSuccessManage = new System.Windows.Forms.Label();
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
            this.btnClose.Click += new System.EventHandler(this.btnOk_Click);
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
            // lblPasswordSuccessManage
            // 
            resources.ApplyResources(this.lblPasswordSuccessManage, "lblPasswordSuccessManage");
            this.lblPasswordSuccessManage.Name = "lblPasswordSuccessManage";
            // 
            // CALPasswordChangeConfirmation
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.lblPasswordSuccessManage);
            this.Controls.Add(this.tblLPanelForTitle);
            this.Controls.Add(this.pboxKey);
            this.Controls.Add(this.btnOK);
            this.Name = "CALPasswordChangeConfirmation";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NO_OPERATION;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NO_OPERATION;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NO_OPERATION;
            this.tblLPanelForTitle.ResumeLayout(false);
            this.tblLPanelForTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pboxKey)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
