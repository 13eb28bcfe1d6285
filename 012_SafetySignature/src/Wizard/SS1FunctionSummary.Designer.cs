namespace SafetySignature.Wizard
{
    partial class SS1FunctionSummary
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SS1FunctionSummary));
            this.lblStandstillLevelValueInSS1 = new System.Windows.Forms.Label();
            this.lblStandstillLevelInSS1 = new System.Windows.Forms.Label();
            this.lblTripThresholdValueInSS1 = new System.Windows.Forms.Label();
            this.lblTripThresholdInSS1 = new System.Windows.Forms.Label();
            this.lblSS1ActivationValue = new System.Windows.Forms.Label();
            this.lblSS1Activation = new System.Windows.Forms.Label();
            this.ckechBoxAddToMachineSignatureInSS1Function = new System.Windows.Forms.CheckBox();
            this.textBoxSS1FunctionComments = new System.Windows.Forms.TextBox();
            this.pictureBoxSS1Function = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSS1Function)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStandstillLevelValueInSS1
            // 
            resources.ApplyResources(this.lblStandstillLevelValueInSS1, "lblStandstillLevelValueInSS1");
            this.lblStandstillLevelValueInSS1.Name = "lblStandstillLevelValueInSS1";
            // 
            // lblStandstillLevelInSS1
            // 
            resources.ApplyResources(this.lblStandstillLevelInSS1, "lblStandstillLevelInSS1");
            this.lblStandstillLevelInSS1.Name = "lblStandstillLevelInSS1";
            // 
            // lblTripThresholdValueInSS1
            // 
            resources.ApplyResources(this.lblTripThresholdValueInSS1, "lblTripThresholdValueInSS1");
            this.lblTripThresholdValueInSS1.Name = "lblTripThresholdValueInSS1";
            // 
            // lblTripThresholdInSS1
            // 
            resources.ApplyResources(this.lblTripThresholdInSS1, "lblTripThresholdInSS1");
            this.lblTripThresholdInSS1.Name = "lblTripThresholdInSS1";
            // 
            // lblSS1ActivationValue
            // 
            resources.ApplyResources(this.lblSS1ActivationValue, "lblSS1ActivationValue");
            this.lblSS1ActivationValue.Name = "lblSS1ActivationValue";
            // 
            // lblSS1Activation
            // 
            resources.ApplyResources(this.lblSS1Activation, "lblSS1Activation");
            this.lblSS1Activation.Name = "lblSS1Activation";
            // 
            // ckechBoxAddToMachineSignatureInSS1Function
            // 
            resources.ApplyResources(this.ckechBoxAddToMachineSignatureInSS1Function, "ckechBoxAddToMachineSignatureInSS1Function");
            this.ckechBoxAddToMachineSignatureInSS1Function.Name = "ckechBoxAddToMachineSignatureInSS1Function";
            this.ckechBoxAddToMachineSignatureInSS1Function.UseVisualStyleBackColor = true;
            this.ckechBoxAddToMachineSignatureInSS1Function.CheckStateChanged += new System.EventHandler(this.ckechBoxAddToMachineSignatureInSS1Function_CheckStateChanged);
            // 
            // textBoxSS1FunctionComments
            // 
            this.textBoxSS1FunctionComments.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.textBoxSS1FunctionComments, "textBoxSS1FunctionComments");
            this.textBoxSS1FunctionComments.Name = "textBoxSS1FunctionComments";
            this.textBoxSS1FunctionComments.TextChanged += new System.EventHandler(this.textBoxSS1FunctionComments_TextChanged);
            // 
            // pictureBoxSS1Function
            // 
            this.pictureBoxSS1Function.Image = global::SafetySignature.Properties.Resources.SS1MainScreen;
            resources.ApplyResources(this.pictureBoxSS1Function, "pictureBoxSS1Function");
            this.pictureBoxSS1Function.Name = "pictureBoxSS1Function";
            this.pictureBoxSS1Function.TabStop = false;
            // 
            // SS1FunctionSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblStandstillLevelValueInSS1);
            this.Controls.Add(this.lblStandstillLevelInSS1);
            this.Controls.Add(this.lblTripThresholdValueInSS1);
            this.Controls.Add(this.lblTripThresholdInSS1);
            this.Controls.Add(this.lblSS1ActivationValue);
            this.Controls.Add(this.lblSS1Activation);
            this.Controls.Add(this.ckechBoxAddToMachineSignatureInSS1Function);
            this.Controls.Add(this.textBoxSS1FunctionComments);
            this.Controls.Add(this.pictureBoxSS1Function);
            this.MaximumSize = new System.Drawing.Size(627, 411);
            this.MinimumSize = new System.Drawing.Size(627, 411);
            this.Name = "SS1FunctionSummary";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.VALUE_REPLACEMENT;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.VALUE_REPLACEMENT;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.VALUE_REPLACEMENT;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSS1Function)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblStandstillLevelValueInSS1;
        private System.Windows.Forms.Label lblStandstillLevelInSS1;
        private System.Windows.Forms.Label lblTripThresholdValueInSS1;
        private System.Windows.Forms.Label lblTripThresholdInSS1;
        private System.Windows.Forms.Label lblSS1ActivationValue;
        private System.Windows.Forms.Label lblSS1Activation;
        private System.Windows.Forms.CheckBox ckechBoxAddToMachineSignatureInSS1Function;
        private System.Windows.Forms.TextBox textBoxSS1FunctionComments;
        private System.Windows.Forms.PictureBox pictureBoxSS1Function;
    }
}
