namespace DeviceDomain.DeviceView.TabsPanel.IdentificationPanel.Screen
{
    partial class IdentificationPanel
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdentificationPanel));
			this.editTopologyButton = new GUILibrary.Controls.Syncfusion.PSButton();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.identificationPanelContainer = new FrameIdentification();
			this.tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// editTopologyButton
			// 
			this.editTopologyButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
			resources.ApplyResources(this.editTopologyButton, "editTopologyButton");
			this.editTopologyButton.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.editTopologyButton.EVTClick.ActionType = GUILibraryInterfaces.Common.ActionType.SYNCHRONOUS_SERVICE;
			this.editTopologyButton.EVTClick.SynchronousServiceId = "";
			this.editTopologyButton.Name = "editTopologyButton";
			this.editTopologyButton.PSBitmap.AttributeName = "";
			this.editTopologyButton.PSBitmap.AttributeType = "";
			this.editTopologyButton.PSBitmap.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.UNDEFINED;
			this.editTopologyButton.PSEnabled.AttributeName = "";
			this.editTopologyButton.PSEnabled.AttributeType = "";
			this.editTopologyButton.PSEnabled.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.UNDEFINED;
			this.editTopologyButton.PSLabel.AttributeName = "";
			this.editTopologyButton.PSLabel.AttributeType = "";
			this.editTopologyButton.PSLabel.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.UNDEFINED;
			this.editTopologyButton.PSToolTip.AttributeName = "";
			this.editTopologyButton.PSToolTip.AttributeType = "";
			this.editTopologyButton.PSToolTip.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.UNDEFINED;
			this.editTopologyButton.PSVisible.AttributeName = "";
			this.editTopologyButton.PSVisible.AttributeType = "";
			this.editTopologyButton.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.UNDEFINED;
			this.editTopologyButton.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel
			// 
			resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
			this.tableLayoutPanel.BackColor = System.Drawing.Color.White;
			this.tableLayoutPanel.Controls.Add(this.editTopologyButton, 0, 1);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			// 
			// identificationPanelContainer
			// 
			resources.ApplyResources(this.identificationPanelContainer, "identificationPanelContainer");
			this.identificationPanelContainer.BackColor = System.Drawing.Color.White;
			this.identificationPanelContainer.Name = "identificationPanelContainer";
			// 
			// IdentificationPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel);
			this.Controls.Add(this.identificationPanelContainer);
			this.MinimumSize = new System.Drawing.Size(90, 35);
			this.Name = "IdentificationPanel";
			this.PSBackColor.AttributeName = "";
			this.PSBackColor.AttributeType = "";
			this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.UNDEFINED;
			this.PSVisible.AttributeName = "";
			this.PSVisible.AttributeType = "";
			this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.UNDEFINED;
			this.PSWidgetIdentifer.AttributeName = "";
			this.PSWidgetIdentifer.AttributeType = "";
			this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.UNDEFINED;
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

        private GUILibrary.Controls.Syncfusion.PSButton editTopologyButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private FrameIdentification identificationPanelContainer;
    }
}
