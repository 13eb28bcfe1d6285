namespace DeviceView.ControlPanel.ATVZones
{
    partial class ATVRunZone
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ATVRunZone));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.controlsPanel = new System.Windows.Forms.Panel();
            this.statesTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.runPanel = new System.Windows.Forms.Panel();
            this.runButton = new DeviceView.ControlPanel.Controls.RectangularShadedButton();
            this.stopPanel = new System.Windows.Forms.Panel();
            this.stopButton = new DeviceView.ControlPanel.Controls.RectangularShadedButton();
            this.tableLayoutPanelTitleBar = new System.Windows.Forms.TableLayoutPanel();
            this.titleLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel.SuspendLayout();
            this.controlsPanel.SuspendLayout();
            this.statesTableLayoutPanel.SuspendLayout();
            this.runPanel.SuspendLayout();
            this.stopPanel.SuspendLayout();
            this.tableLayoutPanelTitleBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.controlsPanel, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelTitleBar, 0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // controlsPanel
            // 
            this.controlsPanel.Controls.Add(this.statesTableLayoutPanel);
            resources.ApplyResources(this.controlsPanel, "controlsPanel");
            this.controlsPanel.Name = "controlsPanel";
            // 
            // statesTableLayoutPanel
            // 
            resources.ApplyResources(this.statesTableLayoutPanel, "statesTableLayoutPanel");
            this.statesTableLayoutPanel.Controls.Add(this.runPanel, 0, 0);
            this.statesTableLayoutPanel.Controls.Add(this.stopPanel, 0, 1);
            this.statesTableLayoutPanel.Name = "statesTableLayoutPanel";
            // 
            // runPanel
            // 
            this.runPanel.Controls.Add(this.runButton);
            resources.ApplyResources(this.runPanel, "runPanel");
            this.runPanel.Name = "runPanel";
            // 
            // runButton
            // 
            this.runButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2003;
            this.runButton.BorderStyleAdv = Syncfusion.Windows.Forms.ButtonAdvBorderStyle.ThemedDotted;
            resources.ApplyResources(this.runButton, "runButton");
            this.runButton.ForeColor = System.Drawing.Color.Green;
            this.runButton.Name = "runButton";
            this.runButton.PushButton = true;
            this.runButton.UseVisualStyle = true;
            this.runButton.Click += new System.EventHandler(this.RunButton_Click);
            // 
            // stopPanel
            // 
            this.stopPanel.Controls.Add(this.stopButton);
            resources.ApplyResources(this.stopPanel, "stopPanel");
            this.stopPanel.Name = "stopPanel";
            // 
            // stopButton
            // 
            this.stopButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2003;
            this.stopButton.BorderStyleAdv = Syncfusion.Windows.Forms.ButtonAdvBorderStyle.ThemedDotted;
            resources.ApplyResources(this.stopButton, "stopButton");
            this.stopButton.ForeColor = System.Drawing.Color.Red;
            this.stopButton.Image = DeviceView.ControlPanel.Properties.Resources.Stop;
            this.stopButton.Name = "stopButton";
            this.stopButton.PushButton = true;
            this.stopButton.UseVisualStyle = true;
            this.stopButton.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // tableLayoutPanelTitleBar
            // 
            resources.ApplyResources(this.tableLayoutPanelTitleBar, "tableLayoutPanelTitleBar");
            this.tableLayoutPanelTitleBar.Controls.Add(this.titleLabel, 1, 0);
            this.tableLayoutPanelTitleBar.Name = "tableLayoutPanelTitleBar";
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // ATVRunZone
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ATVRunZone";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.tableLayoutPanel.ResumeLayout(false);
            this.controlsPanel.ResumeLayout(false);
            this.controlsPanel.PerformLayout();
            this.statesTableLayoutPanel.ResumeLayout(false);
            this.runPanel.ResumeLayout(false);
            this.stopPanel.ResumeLayout(false);
            this.tableLayoutPanelTitleBar.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel controlsPanel;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTitleBar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel statesTableLayoutPanel;
        private System.Windows.Forms.Panel runPanel;
        private System.Windows.Forms.Panel stopPanel;
        private DeviceView.ControlPanel.Controls.RectangularShadedButton runButton;
        private DeviceView.ControlPanel.Controls.RectangularShadedButton stopButton;
    }
}
