namespace SafetySignature.Wizard
{
    partial class SMSTestSummary
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMSTestSummary));
            this.ckechBoxAddToMachineSignatureInSMSTest = new System.Windows.Forms.CheckBox();
            this.lblTestDoneInSMS = new System.Windows.Forms.Label();
            this.checkBoxThirdTestInSMS = new System.Windows.Forms.CheckBox();
            this.checkBoxSecondTestInSMS = new System.Windows.Forms.CheckBox();
            this.checkBoxFirstTestInSMS = new System.Windows.Forms.CheckBox();
            this.lblSMSFunctionTestsHeader = new System.Windows.Forms.Label();
            this.lblThirdTestDescInSMS = new System.Windows.Forms.Label();
            this.lblSecondTestDescInSMS = new System.Windows.Forms.Label();
            this.lblFirstTestDescInSMS = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ckechBoxAddToMachineSignatureInSMSTest
            // 
            resources.ApplyResources(this.ckechBoxAddToMachineSignatureInSMSTest, "ckechBoxAddToMachineSignatureInSMSTest");
            this.ckechBoxAddToMachineSignatureInSMSTest.Name = "ckechBoxAddToMachineSignatureInSMSTest";
            this.ckechBoxAddToMachineSignatureInSMSTest.UseVisualStyleBackColor = true;
            // 
            // lblTestDoneInSMS
            // 
            resources.ApplyResources(this.lblTestDoneInSMS, "lblTestDoneInSMS");
            this.lblTestDoneInSMS.Name = "lblTestDoneInSMS";
            // 
            // checkBoxThirdTestInSMS
            // 
            resources.ApplyResources(this.checkBoxThirdTestInSMS, "checkBoxThirdTestInSMS");
            this.checkBoxThirdTestInSMS.Name = "checkBoxThirdTestInSMS";
            this.checkBoxThirdTestInSMS.UseVisualStyleBackColor = true;
            // 
            // checkBoxSecondTestInSMS
            // 
            resources.ApplyResources(this.checkBoxSecondTestInSMS, "checkBoxSecondTestInSMS");
            this.checkBoxSecondTestInSMS.Name = "checkBoxSecondTestInSMS";
            this.checkBoxSecondTestInSMS.UseVisualStyleBackColor = true;
            // 
            // checkBoxFirstTestInSMS
            // 
            resources.ApplyResources(this.checkBoxFirstTestInSMS, "checkBoxFirstTestInSMS");
            this.checkBoxFirstTestInSMS.Name = "checkBoxFirstTestInSMS";
            this.checkBoxFirstTestInSMS.UseVisualStyleBackColor = true;
            // 
            // lblSMSFunctionTestsHeader
            // 
            resources.ApplyResources(this.lblSMSFunctionTestsHeader, "lblSMSFunctionTestsHeader");
            this.lblSMSFunctionTestsHeader.Name = "lblSMSFunctionTestsHeader";
            // 
            // lblThirdTestDescInSMS
            // 
            resources.ApplyResources(this.lblThirdTestDescInSMS, "lblThirdTestDescInSMS");
            this.lblThirdTestDescInSMS.Name = "lblThirdTestDescInSMS";
            // 
            // lblSecondTestDescInSMS
            // 
            resources.ApplyResources(this.lblSecondTestDescInSMS, "lblSecondTestDescInSMS");
            this.lblSecondTestDescInSMS.Name = "lblSecondTestDescInSMS";
            // 
            // lblFirstTestDescInSMS
            // 
            resources.ApplyResources(this.lblFirstTestDescInSMS, "lblFirstTestDescInSMS");
            this.lblFirstTestDescInSMS.Name = "lblFirstTestDescInSMS";
            // 
            // SMSTestSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ckechBoxAddToMachineSignatureInSMSTest);
            this.Controls.Add(this.lblTestDoneInSMS);
            this.Controls.Add(this.checkBoxThirdTestInSMS);
            this.Controls.Add(this.checkBoxSecondTestInSMS);
            this.Controls.Add(this.checkBoxFirstTestInSMS);
            this.Controls.Add(this.lblSMSFunctionTestsHeader);
            this.Controls.Add(this.lblThirdTestDescInSMS);
            this.Controls.Add(this.lblSecondTestDescInSMS);
            this.Controls.Add(this.lblFirstTestDescInSMS);
            this.MaximumSize = new System.Drawing.Size(540, 330);
            this.MinimumSize = new System.Drawing.Size(540, 330);
            this.Name = "SMSTestSummary";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.VALUE_REPLACEMENT;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.VALUE_REPLACEMENT;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.VALUE_REPLACEMENT;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox ckechBoxAddToMachineSignatureInSMSTest;
        private System.Windows.Forms.Label lblTestDoneInSMS;
        private System.Windows.Forms.CheckBox checkBoxThirdTestInSMS;
        private System.Windows.Forms.CheckBox checkBoxSecondTestInSMS;
        private System.Windows.Forms.CheckBox checkBoxFirstTestInSMS;
        private System.Windows.Forms.Label lblSMSFunctionTestsHeader;
        private System.Windows.Forms.Label lblThirdTestDescInSMS;
        private System.Windows.Forms.Label lblSecondTestDescInSMS;
        private System.Windows.Forms.Label lblFirstTestDescInSMS;
    }
}
