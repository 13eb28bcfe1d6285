namespace ParameterSetSwitchingControls
{
    partial class RadioControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.radioButtonNo = new System.Windows.Forms.RadioButton();
            this.radioButtonYes = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // radioButtonNo
            // 
            this.radioButtonNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonNo.AutoSize = true;
            this.radioButtonNo.Font = new System.Drawing.Font("Arial", 9F);
            this.radioButtonNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonNo.Location = new System.Drawing.Point(30, 10);
            this.radioButtonNo.Name = "radioButtonNo";
            this.radioButtonNo.Size = new System.Drawing.Size(14, 13);
            this.radioButtonNo.TabIndex = 4;
            this.radioButtonNo.TabStop = true;
            this.radioButtonNo.UseVisualStyleBackColor = true;
            this.radioButtonNo.Visible = false;
            // 
            // radioButtonYes
            // 
            this.radioButtonYes.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonYes.AutoSize = true;
            this.radioButtonYes.Font = new System.Drawing.Font("Arial", 9F);
            this.radioButtonYes.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonYes.Location = new System.Drawing.Point(147, 10);
            this.radioButtonYes.Name = "radioButtonYes";
            this.radioButtonYes.Size = new System.Drawing.Size(14, 13);
            this.radioButtonYes.TabIndex = 5;
            this.radioButtonYes.TabStop = true;
            this.radioButtonYes.UseVisualStyleBackColor = true;
            this.radioButtonYes.Visible = false;
            // 
            // RadioControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.radioButtonNo);
            this.Controls.Add(this.radioButtonYes);
            this.Name = "RadioControl";
            this.Size = new System.Drawing.Size(191, 32);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.RadioButton radioButtonNo;
        private System.Windows.Forms.RadioButton radioButtonYes;
    }
}
