using ATH2xxSystemServices.Common;
using ArchitectureLayer.SecureCommunication;
using GUILibraryInterfaces.DialogBox;
using ParametersManager.Valorizations.Attributes;
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace ATH2xxSystemServices.src.Common.AddressMismatchWarningDialogBox
{
    /// <summary>
    /// Warning dialog shown when the address of the last connection differs from the configured address.
    /// </summary>
    public class AddressMismatchWarningDialog : PSDialogBoxGeneric
    {
        public enum ResultDialogBox
        {
            Cancel,
            COM,
            DTM
        }

        private IContainer components;
        private Label label1;
        private GroupBox groupBox1;
        private Button btnCOMConnect;
        private Label lblCOMReference;
        private Label lblCOMAddress;
        private GroupBox groupBox2;
        private Button btnDTMConnect;
        private Label lblDTMReference;
        private Label lblDTMAddress;
        private Label lblCOMReferenceValue;
        private Label lblCOMAddressValue;
        private Label lblDTMReferenceValue;
        private Label lblDTMAddressValue;

        public AddressMismatchWarningDialog()
        {
            this.InitializeComponent();
            this.Dock = DockStyle.Fill;
            this.Title = Properties.Resources.TITLE_ADDRESSMISMATCH_WARNING;
        }

        private void OnButtonClicked(object sender, EventArgs e)
        {

            if (sender == this.btnCOMConnect)
            {
                this.Result[0] = ResultDialogBox.COM.ToString();

            }
            else if (sender == this.btnDTMConnect)
            {
                this.Result[0] = ResultDialogBox.DTM.ToString();

            }
            this.CloseDialogBox();
        }
        public override void BuildLayout(string context)
        {
            this.Result[0] = ResultDialogBox.Cancel;
        }

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            AddressMismatchInfo globalReference = userData[0] as AddressMismatchInfo;
            this.lblCOMAddressValue.Text = globalReference.ComAddress;
            this.lblCOMReferenceValue.Text = globalReference.ComDeviceReference;
            this.lblDTMAddressValue.Text = globalReference.DtmAddress;
            this.lblDTMReferenceValue.Text = globalReference.DtmDeviceReference;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblCOMReferenceValue = new System.Windows.Forms.Label();
            this.lblCOMAddressValue = new System.Windows.Forms.Label();
            this.btnCOMConnect = new System.Windows.Forms.Button();
            this.lblCOMReference = new System.Windows.Forms.Label();
            this.lblCOMAddress = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblDTMReferenceValue = new System.Windows.Forms.Label();
            this.lblDTMAddressValue = new System.Windows.Forms.Label();
            this.btnDTMConnect = new System.Windows.Forms.Button();
            this.lblDTMReference = new System.Windows.Forms.Label();
            this.lblDTMAddress = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(28, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(459, 32);
            this.label1.TabIndex = 0;
            this.label1.Text = "The address from the last connection is different from the configured address\r\nSel" +
    "ect to which Address you want to connect";
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.lblCOMReferenceValue);
            this.groupBox1.Controls.Add(this.lblCOMAddressValue);
            this.groupBox1.Controls.Add(this.btnCOMConnect);
            this.groupBox1.Controls.Add(this.lblCOMReference);
            this.groupBox1.Controls.Add(this.lblCOMAddress);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(31, 76);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(236, 169);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "COM DTM";
            //
            // lblCOMReferenceValue
            //
            this.lblCOMReferenceValue.AutoSize = true;
            this.lblCOMReferenceValue.Location = new System.Drawing.Point(105, 67);
            this.lblCOMReferenceValue.Name = "lblCOMReferenceValue";
            this.lblCOMReferenceValue.Size = new System.Drawing.Size(93, 13);
            this.lblCOMReferenceValue.TabIndex = 4;
            this.lblCOMReferenceValue.Text = "COMReference";
            //
            // lblCOMAddressValue
            //
            this.lblCOMAddressValue.AutoSize = true;
            this.lblCOMAddressValue.Location = new System.Drawing.Point(105, 36);
            this.lblCOMAddressValue.Name = "lblCOMAddressValue";
            this.lblCOMAddressValue.Size = new System.Drawing.Size(79, 13);
            this.lblCOMAddressValue.TabIndex = 3;
            this.lblCOMAddressValue.Text = "COMAddress";
            //
            // btnCOMConnect
            //
            this.btnCOMConnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCOMConnect.Location = new System.Drawing.Point(106, 111);
            this.btnCOMConnect.Name = "btnCOMConnect";
            this.btnCOMConnect.Size = new System.Drawing.Size(78, 33);
            this.btnCOMConnect.TabIndex = 2;
            this.btnCOMConnect.Text = "Connect";
            this.btnCOMConnect.UseVisualStyleBackColor = true;
            this.btnCOMConnect.Click += new System.EventHandler(OnButtonClicked);
            //
            // lblCOMReference
            //
            this.lblCOMReference.AutoSize = true;
            this.lblCOMReference.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCOMReference.Location = new System.Drawing.Point(22, 65);
            this.lblCOMReference.Name = "lblCOMReference";
            this.lblCOMReference.Size = new System.Drawing.Size(77, 16);
            this.lblCOMReference.TabIndex = 1;
            this.lblCOMReference.Text = "Reference :";
            //
            // lblCOMAddress
            //
            this.lblCOMAddress.AutoSize = true;
            this.lblCOMAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCOMAddress.Location = new System.Drawing.Point(22, 33);
            this.lblCOMAddress.Name = "lblCOMAddress";
            this.lblCOMAddress.Size = new System.Drawing.Size(68, 16);
            this.lblCOMAddress.TabIndex = 0;
            this.lblCOMAddress.Text = "Address : ";
            //
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.lblDTMReferenceValue);
            this.groupBox2.Controls.Add(this.lblDTMAddressValue);
            this.groupBox2.Controls.Add(this.btnDTMConnect);
            this.groupBox2.Controls.Add(this.lblDTMReference);
            this.groupBox2.Controls.Add(this.lblDTMAddress);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(273, 76);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(236, 169);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "DTM";
            //
            // lblDTMReferenceValue
            //
            this.lblDTMReferenceValue.AutoSize = true;
            this.lblDTMReferenceValue.Location = new System.Drawing.Point(111, 67);
            this.lblDTMReferenceValue.Name = "lblDTMReferenceValue";
            this.lblDTMReferenceValue.Size = new System.Drawing.Size(93, 13);
            this.lblDTMReferenceValue.TabIndex = 6;
            this.lblDTMReferenceValue.Text = "DTMReference";
            //
            // lblDTMAddressValue
            //
            this.lblDTMAddressValue.AutoSize = true;
            this.lblDTMAddressValue.Location = new System.Drawing.Point(111, 36);
            this.lblDTMAddressValue.Name = "lblDTMAddressValue";
            this.lblDTMAddressValue.Size = new System.Drawing.Size(79, 13);
            this.lblDTMAddressValue.TabIndex = 5;
            this.lblDTMAddressValue.Text = "DTMAddress";
            //
            // btnDTMConnect
            //
            this.btnDTMConnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDTMConnect.Location = new System.Drawing.Point(110, 111);
            this.btnDTMConnect.Name = "btnDTMConnect";
            this.btnDTMConnect.Size = new System.Drawing.Size(80, 33);
            this.btnDTMConnect.TabIndex = 3;
            this.btnDTMConnect.Text = "Connect";
            this.btnDTMConnect.UseVisualStyleBackColor = true;
            this.btnDTMConnect.Click += new System.EventHandler(OnButtonClicked);
            //
            // lblDTMReference
            //
            this.lblDTMReference.AutoSize = true;
            this.lblDTMReference.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDTMReference.Location = new System.Drawing.Point(18, 65);
            this.lblDTMReference.Name = "lblDTMReference";
            this.lblDTMReference.Size = new System.Drawing.Size(80, 16);
            this.lblDTMReference.TabIndex = 3;
            this.lblDTMReference.Text = "Reference : ";
            //
            // lblDTMAddress
            //
            this.lblDTMAddress.AutoSize = true;
            this.lblDTMAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDTMAddress.Location = new System.Drawing.Point(18, 33);
            this.lblDTMAddress.Name = "lblDTMAddress";
            this.lblDTMAddress.Size = new System.Drawing.Size(65, 16);
            this.lblDTMAddress.TabIndex = 2;
            this.lblDTMAddress.Text = "Address :";
            //
            // AddressMismatchWarningDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Name = "AddressMismatchWarningDialog";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
            this.Size = new System.Drawing.Size(577, 292);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
