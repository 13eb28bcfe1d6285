namespace SafetySignature.Wizard
{
    partial class STOFunctionSummary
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(STOFunctionSummary));
            this.lblSTOActivationValue = new System.Windows.Forms.Label();
            this.lblSTOActivation = new System.Windows.Forms.Label();
            this.ckechBoxAddToMachineSignatureInSTOFunction = new System.Windows.Forms.CheckBox();
            this.txtSTOFunctionComments = new System.Windows.Forms.TextBox();
            this.pictureBoxSTO = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSTO)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSTOActivationValue
            // 
            resources.ApplyResources(this.lblSTOActivationValue, "lblSTOActivationValue");
            this.lblSTOActivationValue.Name = "lblSTOActivationValue";
            // 
            // lblSTOActivation
            // 
            resources.ApplyResources(this.lblSTOActivation, "lblSTOActivation");
            this.lblSTOActivation.Name = "lblSTOActivation";
            // 
            // ckechBoxAddToMachineSignatureInSTOFunction
            // 
            resources.ApplyResources(this.ckechBoxAddToMachineSignatureInSTOFunction, "ckechBoxAddToMachineSignatureInSTOFunction");
            this.ckechBoxAddToMachineSignatureInSTOFunction.Name = "ckechBoxAddToMachineSignatureInSTOFunction";
            this.ckechBoxAddToMachineSignatureInSTOFunction.UseVisualStyleBackColor = true;
            this.ckechBoxAddToMachineSignatureInSTOFunction.CheckStateChanged += new System.EventHandler(this.ckechBoxAddToMachineSignatureInSTOFunction_CheckStateChanged);
            // 
            // txtSTOFunctionComments
            // 
            this.txtSTOFunctionComments.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtSTOFunctionComments, "txtSTOFunctionComments");
            this.txtSTOFunctionComments.Name = "txtSTOFunctionComments";
            this.txtSTOFunctionComments.TextChanged += new System.EventHandler(this.txtSTOFunctionComments_TextChanged);
            // 
            // pictureBoxSTO
            // 
            this.pictureBoxSTO.Image = global::SafetySignature.Properties.Resources.STOMainScreen;
            resources.ApplyResources(this.pictureBoxSTO, "pictureBoxSTO");
            this.pictureBoxSTO.Name = "pictureBoxSTO";
            this.pictureBoxSTO.TabStop = false;
            // 
            // STOFunctionSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblSTOActivationValue);
            this.Controls.Add(this.lblSTOActivation);
            this.Controls.Add(this.ckechBoxAddToMachineSignatureInSTOFunction);
            this.Controls.Add(this.txtSTOFunctionComments);
            this.Controls.Add(this.pictureBoxSTO);
            this.MaximumSize = new System.Drawing.Size(638, 390);
            this.MinimumSize = new System.Drawing.Size(638, 390);
            this.Name = "STOFunctionSummary";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.VALUE_REPLACEMENT;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.VALUE_REPLACEMENT;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.VALUE_REPLACEMENT;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSTO)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblSTOActivationValue;
        private System.Windows.Forms.Label lblSTOActivation;
        private System.Windows.Forms.CheckBox ckechBoxAddToMachineSignatureInSTOFunction;
        private System.Windows.Forms.TextBox txtSTOFunctionComments;
        private System.Windows.Forms.PictureBox pictureBoxSTO;
    }
}
