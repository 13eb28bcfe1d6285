namespace SafetySignature.Wizard
{
    partial class SS1TestSummary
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SS1TestSummary));
            this.ckechBoxAddToMachineSignatureInSS1Test = new System.Windows.Forms.CheckBox();
            this.lblTestsDoneInSS1 = new System.Windows.Forms.Label();
            this.checkBoxThirdTestInSS1 = new System.Windows.Forms.CheckBox();
            this.checkBoxSecondTestInSS1 = new System.Windows.Forms.CheckBox();
            this.checkBoxFirstTestInSS1 = new System.Windows.Forms.CheckBox();
            this.lblSS1TestsHeader = new System.Windows.Forms.Label();
            this.lblThirdTestDescInSS1 = new System.Windows.Forms.Label();
            this.lblSecondTestDescInSS1 = new System.Windows.Forms.Label();
            this.lblFirstTestDescInSS1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ckechBoxAddToMachineSignatureInSS1Test
            // 
            resources.ApplyResources(this.ckechBoxAddToMachineSignatureInSS1Test, "ckechBoxAddToMachineSignatureInSS1Test");
            this.ckechBoxAddToMachineSignatureInSS1Test.Name = "ckechBoxAddToMachineSignatureInSS1Test";
            this.ckechBoxAddToMachineSignatureInSS1Test.UseVisualStyleBackColor = true;
            // 
            // lblTestsDoneInSS1
            // 
            resources.ApplyResources(this.lblTestsDoneInSS1, "lblTestsDoneInSS1");
            this.lblTestsDoneInSS1.Name = "lblTestsDoneInSS1";
            // 
            // checkBoxThirdTestInSS1
            // 
            resources.ApplyResources(this.checkBoxThirdTestInSS1, "checkBoxThirdTestInSS1");
            this.checkBoxThirdTestInSS1.Name = "checkBoxThirdTestInSS1";
            this.checkBoxThirdTestInSS1.UseVisualStyleBackColor = true;
            // 
            // checkBoxSecondTestInSS1
            // 
            resources.ApplyResources(this.checkBoxSecondTestInSS1, "checkBoxSecondTestInSS1");
            this.checkBoxSecondTestInSS1.Name = "checkBoxSecondTestInSS1";
            this.checkBoxSecondTestInSS1.UseVisualStyleBackColor = true;
            // 
            // checkBoxFirstTestInSS1
            // 
            resources.ApplyResources(this.checkBoxFirstTestInSS1, "checkBoxFirstTestInSS1");
            this.checkBoxFirstTestInSS1.Name = "checkBoxFirstTestInSS1";
            this.checkBoxFirstTestInSS1.UseVisualStyleBackColor = true;
            // 
            // lblSS1TestsHeader
            // 
            resources.ApplyResources(this.lblSS1TestsHeader, "lblSS1TestsHeader");
            this.lblSS1TestsHeader.Name = "lblSS1TestsHeader";
            // 
            // lblThirdTestDescInSS1
            // 
            resources.ApplyResources(this.lblThirdTestDescInSS1, "lblThirdTestDescInSS1");
            this.lblThirdTestDescInSS1.Name = "lblThirdTestDescInSS1";
            // 
            // lblSecondTestDescInSS1
            // 
            resources.ApplyResources(this.lblSecondTestDescInSS1, "lblSecondTestDescInSS1");
            this.lblSecondTestDescInSS1.Name = "lblSecondTestDescInSS1";
            // 
            // lblFirstTestDescInSS1
            // 
            resources.ApplyResources(this.lblFirstTestDescInSS1, "lblFirstTestDescInSS1");
            this.lblFirstTestDescInSS1.Name = "lblFirstTestDescInSS1";
            // 
            // SS1TestSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ckechBoxAddToMachineSignatureInSS1Test);
            this.Controls.Add(this.lblTestsDoneInSS1);
            this.Controls.Add(this.checkBoxThirdTestInSS1);
            this.Controls.Add(this.checkBoxSecondTestInSS1);
            this.Controls.Add(this.checkBoxFirstTestInSS1);
            this.Controls.Add(this.lblSS1TestsHeader);
            this.Controls.Add(this.lblThirdTestDescInSS1);
            this.Controls.Add(this.lblSecondTestDescInSS1);
            this.Controls.Add(this.lblFirstTestDescInSS1);
            this.MaximumSize = new System.Drawing.Size(615, 390);
            this.MinimumSize = new System.Drawing.Size(615, 390);
            this.Name = "SS1TestSummary";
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

        private System.Windows.Forms.CheckBox ckechBoxAddToMachineSignatureInSS1Test;
        private System.Windows.Forms.Label lblTestsDoneInSS1;
        private System.Windows.Forms.CheckBox checkBoxThirdTestInSS1;
        private System.Windows.Forms.CheckBox checkBoxSecondTestInSS1;
        private System.Windows.Forms.CheckBox checkBoxFirstTestInSS1;
        private System.Windows.Forms.Label lblSS1TestsHeader;
        private System.Windows.Forms.Label lblThirdTestDescInSS1;
        private System.Windows.Forms.Label lblSecondTestDescInSS1;
        private System.Windows.Forms.Label lblFirstTestDescInSS1;
    }
}
