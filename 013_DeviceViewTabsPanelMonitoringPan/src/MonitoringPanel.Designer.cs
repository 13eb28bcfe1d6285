namespace DeviceView.TabsPanel.MonitoringPanel
{
	using ExtGUILibrary;
	using ExtGUILibrary.Panels;
	using System.Windows.Forms;

	public partial class MonitoringPanel : TreeViewScreenPanel
	{
		private Splitter splitter1;

		private Panel displayPanel;

		private void InitializeComponent()
		{
			this.splitter1 = new Splitter();
			this.displayPanel = new Panel();
			((System.ComponentModel.ISupportInitialize)(this.treeViewTabsControl)).BeginInit();
			this.SuspendLayout();
			// 
			// treeViewTabsControl
			// 
			treeViewTabsControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			treeViewTabsControl.BackColor = System.Drawing.SystemColors.Control;
			treeViewTabsControl.BorderVisible = true;
			treeViewTabsControl.BorderWidth = 1;
			treeViewTabsControl.Dock = DockStyle.Left;
			treeViewTabsControl.Size = new System.Drawing.Size(201, 431);
			treeViewTabsControl.SizeMode = Syncfusion.Windows.Forms.Tools.TabSizeMode.ShrinkToFit;
			treeViewTabsControl.TabIndex = 2;
			// 
			// splitter1
			// 
			splitter1.Location = new System.Drawing.Point(201, 0);
			splitter1.Name = "splitter1";
			splitter1.Size = new System.Drawing.Size(3, 431);
			splitter1.TabIndex = 1;
			splitter1.TabStop = false;
			// 
			// displayPanel
			// 
			this.displayPanel.BackColor = System.Drawing.SystemColors.Control;
			this.displayPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			displayPanel.Location = new System.Drawing.Point(204, 0);
			displayPanel.Name = "displayPanel";
			displayPanel.Size = new System.Drawing.Size(435, 431);
			displayPanel.TabIndex = 3;
			// 
			// MonitoringPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.displayPanel);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.treeViewTabsControl);
			this.Name = "MonitoringPanel";
			this.PSWidgetIdentifer.AttributeName = "";
			this.PSWidgetIdentifer.AttributeType = "";
			this.Size = new System.Drawing.Size(639, 431);
			this.Controls.SetChildIndex(this.treeViewTabsControl, 0);
			this.Controls.SetChildIndex(this.splitter1, 0);
			this.Controls.SetChildIndex(this.displayPanel, 0);
			((System.ComponentModel.ISupportInitialize)(this.treeViewTabsControl)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
