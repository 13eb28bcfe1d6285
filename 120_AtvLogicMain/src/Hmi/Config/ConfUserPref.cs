/*
 * Shows a ConfUserPrefData in the dialog's controls and builds a new one from them when the dialog
 * is validated. SetUserData fills the controls through SetParamatersDialog, and ValidateDialog
 * reads them back through GetParameterDialog into a fresh object. Numbers are written and parsed
 * with the invariant culture, so the text round trip does not depend on the user's locale. The
 * auto-refresh check box decides whether the interval spinner is enabled and what interval is
 * stored. Clicking either link-colour panel opens the one shared ColorDialog.
 */
using System;
using System.Windows.Forms;
using AtvLogicMain.Kernel.UserPref;
using System.Globalization;
using AtvLogicMain.Properties;

namespace AtvLogicMain.Hmi.Config
{
	/// <summary>
	/// Dialog box to configure user preference.
	/// </summary>
	public class ConfUserPref : GUILibraryInterfaces.DialogBox.PSDialogBoxStandard
	{
		#region Member Fields

		/// <summary>
		/// Created once in the constructor and shared by both panel click handlers, so each pick
		/// starts from the colour chosen last in either handler.
		/// </summary>
		private ColorDialog colorDialog;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox ZoomComboBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox SizeComboBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox DisplayGridCheckBox;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox DisplayNumbersCheckBox;
		private System.Windows.Forms.CheckBox DisplayCommentsCheckBox;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TextBox MemoryTextBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox AUXCPUTimeTextBox;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox POSTCPUTimeTextBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox zoomAutoHideCheckBox;
		private System.Windows.Forms.GroupBox grpLinkColors;
		private System.Windows.Forms.GroupBox grpMonitoringAutoRefresh;
		private System.Windows.Forms.CheckBox chkAutoRefresh;
		private System.Windows.Forms.Label lblSeconds;
		private System.Windows.Forms.NumericUpDown numRefreshInterval;
		private System.Windows.Forms.Label lblZoom;
		private System.Windows.Forms.Label lblFalseLinkColor;
		private System.Windows.Forms.Label lblTrueLinkColor;
		private System.Windows.Forms.Panel panelTrueLinkColor;
		private System.Windows.Forms.Panel panelFalseLinkColor;

		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="ConfUserPref"/> class.
		/// </summary>
		public ConfUserPref()
		{
			// Must come first: it creates the controls that the resource texts below are assigned
			// to.
			InitializeComponent();
			colorDialog = new ColorDialog();

			#region Resources

			// These localized strings replace the texts that InitializeComponent applied from the
			// form's own resources.
			groupBox1.Text = Resources.ConfUserPrefWorkspace;
			label2.Text = Resources.ConfUserPrefZoom;
			label1.Text = Resources.ConfUserPrefSize;
			DisplayGridCheckBox.Text = Resources.ConfUserPrefDisplayGrid;
            zoomAutoHideCheckBox.Text = Resources.ConfUserPrefZoomAutoHide;
			groupBox2.Text = Resources.ConfUserPrefFunctions;
			DisplayNumbersCheckBox.Text = Resources.ConfUserPrefDisplayNumbers;
			DisplayCommentsCheckBox.Text = Resources.ConfUserPrefDisplayComments;
			groupBox3.Text = Resources.ConfUserPrefCheckReport;
			label5.Text = Resources.ConfUserPrefMemoryUsed;
			label6.Text = Resources.ConfUserPrefAuxCpuTime;
			label4.Text = Resources.ConfUserPrefPostCpuTime;

			Title = Resources.ConfUserPrefTitle;
			
			#endregion
		}

		#endregion

		#region Overridden Methods
		/// <summary>
		/// Method used to set the data in the dialog box.
		/// </summary>
		/// <param name="userData">An object of type ConfUserPrefData.</param>
		public override void SetUserData(params object[] userData)
		{
			// If userData[0] is any other type, the controls keep their designer defaults, and the
			// array is still passed on to the base class.
			if(userData[0] is ConfUserPrefData)
				SetParamatersDialog(userData[0] as ConfUserPrefData);

			base.SetUserData(userData);
		}

		/// <summary>
		/// Validate the dilog box
		/// </summary>
		/// <returns></returns>
		protected override bool ValidateDialog()
		{
			// The incoming Result[0] is kept here because the assignment below replaces it with a
			// pair of the old value and the edited preferences.
			object obj = Result[0];

			// A fresh object is filled, so any field whose text fails to parse keeps
			// ConfUserPrefData's default, not the value shown when the dialog opened.
			ConfUserPrefData confdata=new ConfUserPrefData();
			GetParameterDialog(confdata);

			Result[0] = new object[] { obj, confdata };

			return base.ValidateDialog();
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Sets the user preference parameters in the dialog box.
		/// </summary>
		public void SetParamatersDialog(ConfUserPrefData confdata)
		{
			DisplayGridCheckBox.Checked = confdata.GridEnabled;
			DisplayNumbersCheckBox.Checked = confdata.DisplayNumberEnabled;
			DisplayCommentsCheckBox.Checked = confdata.DisplayCommentEnabled;
			zoomAutoHideCheckBox.Checked = confdata.ZoomAutoHide;

			// Invariant formatting matches the invariant parsing in GetParameterDialog; for
			// example, a grid size of 2.5 is written as "2.5" and parsed back to 2.5 in any
			// locale.
			SizeComboBox.Text = confdata.GridSize.ToString(CultureInfo.InvariantCulture);
			ZoomComboBox.Text = confdata.Zoom.ToString(CultureInfo.InvariantCulture);

			POSTCPUTimeTextBox.Text = confdata.PostTask.ToString(CultureInfo.InvariantCulture);
			AUXCPUTimeTextBox.Text = confdata.AuxTask.ToString(CultureInfo.InvariantCulture);
			// For example, MemoryUsed 42 is shown as "42%"; GetParameterDialog strips the percent
			// sign before parsing.
			MemoryTextBox.Text = string.Format(CultureInfo.InvariantCulture, "{0}%", confdata.MemoryUsed);

			this.chkAutoRefresh.Checked = confdata.MonitoringAutoRefreshEnabled;
			this.numRefreshInterval.Enabled = confdata.MonitoringAutoRefreshEnabled;
			// The interval is raised to the spinner Minimum of 1 if it is lower, so a stored 0
			// shows as 1. When auto-refresh is off, the disabled spinner keeps its current value.
			if (confdata.MonitoringAutoRefreshEnabled)
				this.numRefreshInterval.Value = ((decimal)confdata.MonitoringRefreshInterval < this.numRefreshInterval.Minimum) ? this.numRefreshInterval.Minimum : (decimal)confdata.MonitoringRefreshInterval;


			// Colours are stored as ARGB integers; GetParameterDialog turns them back with ToArgb.
			this.panelFalseLinkColor.BackColor = System.Drawing.Color.FromArgb(confdata.BooleanFalseLinkColor);
			this.panelTrueLinkColor.BackColor = System.Drawing.Color.FromArgb(confdata.BooleanTrueLinkColor);
		}

		/// <summary>
		/// Gets the user preference parameters from the dialog box.
		/// </summary>
		public void GetParameterDialog(ConfUserPrefData confdata)
		{
			confdata.GridEnabled = DisplayGridCheckBox.Checked;
            confdata.ZoomAutoHide = zoomAutoHideCheckBox.Checked;
			confdata.DisplayNumberEnabled = DisplayNumbersCheckBox.Checked;
			confdata.DisplayCommentEnabled = DisplayCommentsCheckBox.Checked;		

			float floatValue;
			// On a failed parse the field is left unchanged, which here means the default of the
			// new object built in ValidateDialog.
			if (float.TryParse(SizeComboBox.Text, System.Globalization.NumberStyles.Number, CultureInfo.InvariantCulture, out floatValue))
				confdata.GridSize = floatValue;

			int intValue;
			if (System.Int32.TryParse(ZoomComboBox.Text, System.Globalization.NumberStyles.Number, CultureInfo.InvariantCulture, out intValue))
				confdata.Zoom = intValue;

			if (System.Int32.TryParse(POSTCPUTimeTextBox.Text, System.Globalization.NumberStyles.Number, CultureInfo.InvariantCulture, out intValue))
				confdata.PostTask = intValue;
			if (System.Int32.TryParse(AUXCPUTimeTextBox.Text, System.Globalization.NumberStyles.Number, CultureInfo.InvariantCulture, out intValue))
				confdata.AuxTask = intValue;
			// MemoryTextBox is filled as "{0}%", so the trailing percent sign is removed before
			// parsing.
			if (System.Int32.TryParse(MemoryTextBox.Text.Trim().TrimEnd('%'), System.Globalization.NumberStyles.Number, CultureInfo.InvariantCulture, out intValue))
				confdata.MemoryUsed = intValue;

			confdata.MonitoringAutoRefreshEnabled = this.chkAutoRefresh.Checked;
			// With auto-refresh off, the stored interval is always the spinner Minimum (1),
			// whatever the spinner shows.
			confdata.MonitoringRefreshInterval = confdata.MonitoringAutoRefreshEnabled ? Convert.ToInt32(this.numRefreshInterval.Value, System.Globalization.CultureInfo.CurrentCulture) : Convert.ToInt32(this.numRefreshInterval.Minimum, System.Globalization.CultureInfo.CurrentCulture);

			// Panel BackColor holds the chosen colour, so reading it back gives the ARGB value
			// that SetParamatersDialog loaded or the latest accepted pick.
			confdata.BooleanFalseLinkColor = this.panelFalseLinkColor.BackColor.ToArgb();
			confdata.BooleanTrueLinkColor = this.panelTrueLinkColor.BackColor.ToArgb();
		}

		#endregion

		private void chkAutoRefresh_CheckedChanged(object sender, EventArgs e)
		{
			// Unchecking disables the spinner and resets it to Minimum, so it shows the same value
			// that GetParameterDialog will store.
			if (sender is CheckBox)
			{
				CheckBox chkBox = sender as CheckBox;
				this.numRefreshInterval.Enabled = chkBox.Checked;
				if(!chkBox.Checked)
					this.numRefreshInterval.Value = this.numRefreshInterval.Minimum;
			}
		}

		private void panelFalseLinkColor_MouseClick(object sender, MouseEventArgs e)
		{
			// A pick equal to Color.White or Color.Black is ignored, as is Cancel; in both cases
			// the panel keeps its previous colour.
			if (this.colorDialog.ShowDialog(this) == DialogResult.OK && (this.colorDialog.Color != System.Drawing.Color.White && this.colorDialog.Color != System.Drawing.Color.Black))
				this.panelFalseLinkColor.BackColor = this.colorDialog.Color;
		}

		private void panelTrueLinkColor_MouseClick(object sender, MouseEventArgs e)
		{
			// Same rule as the false-link panel: Cancel, white or black leave the colour
			// unchanged.
			if (this.colorDialog.ShowDialog(this) == DialogResult.OK && (this.colorDialog.Color != System.Drawing.Color.White && this.colorDialog.Color != System.Drawing.Color.Black))
				this.panelTrueLinkColor.BackColor = this.colorDialog.Color;
		}

		#region Dispose

		/// <summary> 
		/// Clean up all unmanaged resources that are being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer container is released only on an explicit dispose, not when called with
			// disposing false.
			if (disposing)
			{
				if(components != null)
					components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		/// <summary> Class initialization.</summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfUserPref));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.zoomAutoHideCheckBox = new System.Windows.Forms.CheckBox();
            this.ZoomComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SizeComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.DisplayGridCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.DisplayNumbersCheckBox = new System.Windows.Forms.CheckBox();
            this.DisplayCommentsCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.MemoryTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.AUXCPUTimeTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.POSTCPUTimeTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.grpLinkColors = new System.Windows.Forms.GroupBox();
            this.panelTrueLinkColor = new System.Windows.Forms.Panel();
            this.panelFalseLinkColor = new System.Windows.Forms.Panel();
            this.lblTrueLinkColor = new System.Windows.Forms.Label();
            this.lblFalseLinkColor = new System.Windows.Forms.Label();
            this.grpMonitoringAutoRefresh = new System.Windows.Forms.GroupBox();
            this.lblSeconds = new System.Windows.Forms.Label();
            this.numRefreshInterval = new System.Windows.Forms.NumericUpDown();
            this.lblZoom = new System.Windows.Forms.Label();
            this.chkAutoRefresh = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.grpLinkColors.SuspendLayout();
            this.grpMonitoringAutoRefresh.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRefreshInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.zoomAutoHideCheckBox);
            this.groupBox1.Controls.Add(this.ZoomComboBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.SizeComboBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.DisplayGridCheckBox);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // zoomAutoHideCheckBox
            // 
            resources.ApplyResources(this.zoomAutoHideCheckBox, "zoomAutoHideCheckBox");
            this.zoomAutoHideCheckBox.Name = "zoomAutoHideCheckBox";
            this.zoomAutoHideCheckBox.UseVisualStyleBackColor = true;
            // 
            // ZoomComboBox
            // 
            this.ZoomComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ZoomComboBox.FormattingEnabled = true;
            this.ZoomComboBox.Items.AddRange(new object[] {
            resources.GetString("ZoomComboBox.Items"),
            resources.GetString("ZoomComboBox.Items1"),
            resources.GetString("ZoomComboBox.Items2"),
            resources.GetString("ZoomComboBox.Items3"),
            resources.GetString("ZoomComboBox.Items4"),
            resources.GetString("ZoomComboBox.Items5")});
            resources.ApplyResources(this.ZoomComboBox, "ZoomComboBox");
            this.ZoomComboBox.Name = "ZoomComboBox";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // SizeComboBox
            // 
            this.SizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SizeComboBox.FormattingEnabled = true;
            this.SizeComboBox.Items.AddRange(new object[] {
            resources.GetString("SizeComboBox.Items"),
            resources.GetString("SizeComboBox.Items1"),
            resources.GetString("SizeComboBox.Items2"),
            resources.GetString("SizeComboBox.Items3")});
            resources.ApplyResources(this.SizeComboBox, "SizeComboBox");
            this.SizeComboBox.Name = "SizeComboBox";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // DisplayGridCheckBox
            // 
            resources.ApplyResources(this.DisplayGridCheckBox, "DisplayGridCheckBox");
            this.DisplayGridCheckBox.Name = "DisplayGridCheckBox";
            this.DisplayGridCheckBox.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.DisplayNumbersCheckBox);
            this.groupBox2.Controls.Add(this.DisplayCommentsCheckBox);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // DisplayNumbersCheckBox
            // 
            resources.ApplyResources(this.DisplayNumbersCheckBox, "DisplayNumbersCheckBox");
            this.DisplayNumbersCheckBox.Name = "DisplayNumbersCheckBox";
            this.DisplayNumbersCheckBox.UseVisualStyleBackColor = true;
            // 
            // DisplayCommentsCheckBox
            // 
            resources.ApplyResources(this.DisplayCommentsCheckBox, "DisplayCommentsCheckBox");
            this.DisplayCommentsCheckBox.Name = "DisplayCommentsCheckBox";
            this.DisplayCommentsCheckBox.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.MemoryTextBox);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.AUXCPUTimeTextBox);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.POSTCPUTimeTextBox);
            this.groupBox3.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // MemoryTextBox
            // 
            resources.ApplyResources(this.MemoryTextBox, "MemoryTextBox");
            this.MemoryTextBox.Name = "MemoryTextBox";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // AUXCPUTimeTextBox
            // 
            resources.ApplyResources(this.AUXCPUTimeTextBox, "AUXCPUTimeTextBox");
            this.AUXCPUTimeTextBox.Name = "AUXCPUTimeTextBox";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // POSTCPUTimeTextBox
            // 
            resources.ApplyResources(this.POSTCPUTimeTextBox, "POSTCPUTimeTextBox");
            this.POSTCPUTimeTextBox.Name = "POSTCPUTimeTextBox";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // grpLinkColors
            // 
            this.grpLinkColors.Controls.Add(this.panelTrueLinkColor);
            this.grpLinkColors.Controls.Add(this.panelFalseLinkColor);
            this.grpLinkColors.Controls.Add(this.lblTrueLinkColor);
            this.grpLinkColors.Controls.Add(this.lblFalseLinkColor);
            resources.ApplyResources(this.grpLinkColors, "grpLinkColors");
            this.grpLinkColors.Name = "grpLinkColors";
            this.grpLinkColors.TabStop = false;
            // 
            // panelTrueLinkColor
            // 
            resources.ApplyResources(this.panelTrueLinkColor, "panelTrueLinkColor");
            this.panelTrueLinkColor.Name = "panelTrueLinkColor";
            this.panelTrueLinkColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelTrueLinkColor_MouseClick);
            // 
            // panelFalseLinkColor
            // 
            resources.ApplyResources(this.panelFalseLinkColor, "panelFalseLinkColor");
            this.panelFalseLinkColor.Name = "panelFalseLinkColor";
            this.panelFalseLinkColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelFalseLinkColor_MouseClick);
            // 
            // lblTrueLinkColor
            // 
            resources.ApplyResources(this.lblTrueLinkColor, "lblTrueLinkColor");
            this.lblTrueLinkColor.Name = "lblTrueLinkColor";
            // 
            // lblFalseLinkColor
            // 
            resources.ApplyResources(this.lblFalseLinkColor, "lblFalseLinkColor");
            this.lblFalseLinkColor.Name = "lblFalseLinkColor";
            // 
            // grpMonitoringAutoRefresh
            // 
            this.grpMonitoringAutoRefresh.Controls.Add(this.lblSeconds);
            this.grpMonitoringAutoRefresh.Controls.Add(this.numRefreshInterval);
            this.grpMonitoringAutoRefresh.Controls.Add(this.lblZoom);
            this.grpMonitoringAutoRefresh.Controls.Add(this.chkAutoRefresh);
            resources.ApplyResources(this.grpMonitoringAutoRefresh, "grpMonitoringAutoRefresh");
            this.grpMonitoringAutoRefresh.Name = "grpMonitoringAutoRefresh";
            this.grpMonitoringAutoRefresh.TabStop = false;
            // 
            // lblSeconds
            // 
            resources.ApplyResources(this.lblSeconds, "lblSeconds");
            this.lblSeconds.Name = "lblSeconds";
            // 
            // numRefreshInterval
            // 
            resources.ApplyResources(this.numRefreshInterval, "numRefreshInterval");
            this.numRefreshInterval.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numRefreshInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRefreshInterval.Name = "numRefreshInterval";
            this.numRefreshInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblZoom
            // 
            resources.ApplyResources(this.lblZoom, "lblZoom");
            this.lblZoom.Name = "lblZoom";
            // 
            // chkAutoRefresh
            // 
            resources.ApplyResources(this.chkAutoRefresh, "chkAutoRefresh");
            this.chkAutoRefresh.Name = "chkAutoRefresh";
            this.chkAutoRefresh.UseVisualStyleBackColor = true;
            this.chkAutoRefresh.CheckedChanged += new System.EventHandler(this.chkAutoRefresh_CheckedChanged);
            // 
            // ConfUserPref
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpMonitoringAutoRefresh);
            this.Controls.Add(this.grpLinkColors);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "ConfUserPref";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.grpLinkColors, 0);
            this.Controls.SetChildIndex(this.grpMonitoringAutoRefresh, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.grpLinkColors.ResumeLayout(false);
            this.grpLinkColors.PerformLayout();
            this.grpMonitoringAutoRefresh.ResumeLayout(false);
            this.grpMonitoringAutoRefresh.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRefreshInterval)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
