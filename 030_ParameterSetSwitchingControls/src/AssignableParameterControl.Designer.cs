namespace ParameterSetSwitchingControls
{
    partial class AssignableParameterControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssignableParameterControl));
            this.tblLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblParameterName = new System.Windows.Forms.Label();
            this.txtAssignedParameter = new System.Windows.Forms.TextBox();
            this.pnlAddButton = new System.Windows.Forms.Panel();
            this.tblLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblLayoutPanel
            // 
            resources.ApplyResources(this.tblLayoutPanel, "tblLayoutPanel");
            this.tblLayoutPanel.Controls.Add(this.lblParameterName, 0, 0);
            this.tblLayoutPanel.Controls.Add(this.txtAssignedParameter, 1, 0);
            this.tblLayoutPanel.Controls.Add(this.pnlAddButton, 2, 0);
            this.tblLayoutPanel.Name = "tblLayoutPanel";
            // 
            // lblParameterName
            // 
            resources.ApplyResources(this.lblParameterName, "lblParameterName");
            this.lblParameterName.Name = "lblParameterName";
            // 
            // txtAssignedParameter
            // 
            this.txtAssignedParameter.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtAssignedParameter, "txtAssignedParameter");
            this.txtAssignedParameter.Name = "txtAssignedParameter";
            this.txtAssignedParameter.ReadOnly = true;
            // 
            // pnlAddButton
            // 
            resources.ApplyResources(this.pnlAddButton, "pnlAddButton");
            this.pnlAddButton.BackgroundImage = global::ParameterSetSwitchingControls.Properties.Resources.Add_Btn_16;
            this.pnlAddButton.Name = "pnlAddButton";
            this.pnlAddButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnAddButton_MouseClick);
            // 
            // AssignableParameterControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tblLayoutPanel);
            this.Name = "AssignableParameterControl";
            this.tblLayoutPanel.ResumeLayout(false);
            this.tblLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblLayoutPanel;
        private System.Windows.Forms.Label lblParameterName;
        private System.Windows.Forms.TextBox txtAssignedParameter;
        private System.Windows.Forms.Panel pnlAddButton;
    }
}
