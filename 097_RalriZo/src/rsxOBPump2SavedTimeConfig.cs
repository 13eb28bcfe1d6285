/*
 * A panel of WinForms controls for pump saved times and system configuration, where each editor is
 * bound through the base class helpers to one parameter path. The constructor builds the controls,
 * then LinkInterface binds them all when passed true and unbinds them when passed false. Changes
 * to linked data come back through ThreadSafeNotificationLinkedDataHasChanged. Choosing the
 * imperial system unit there first asks the user to confirm, and a cancel writes the European unit
 * back to the model instead of passing the change on.
 */
using System.ComponentModel;
using System.Windows.Forms;
using RsxOBFunctionalPanel;

namespace RalriZo
{
	/// <summary>
	/// Panel used to configure Water Solution's saved time and configuration settings.
	/// </summary>
	public class rsxOBPump2SavedTimeConfig : RsxOBFunctionalPanel.RsxOBFunctionalPanel
	{
		#region Constants

		/// <summary>
		/// Name of this option board.
		/// </summary>
		private const string OPTION_BOARD_NAME = "Water Solution";

		/// <summary>
		/// Value of unit black box : The unit displayed is in EU. (m3/day)
		/// </summary>
		private const ushort EuropeanUnitValue = 0;

		/// <summary>
		/// Value of unit black box : The unit displayed is in US imperial units. (gpm)
		/// </summary>
		private const ushort ImperialUnitValue = 1;

		#region Saved time settings path

		/// <summary>
		/// Contains path of the saved time 1 value black box.
		/// </summary>
		private const string SAVED_TIM_1_PATH = "PRM#SAVED_TIM_1|ATB#Value";

		/// <summary>
		/// Contains path of the saved time 2 value black box.
		/// </summary>
		private const string SAVED_TIM_2_PATH = "PRM#SAVED_TIM_2|ATB#Value";

		/// <summary>
		/// Contains path of the saved time 3 value black box.
		/// </summary>
		private const string SAVED_TIM_3_PATH = "PRM#SAVED_TIM_3|ATB#Value";

		/// <summary>
		/// Contains path of the saved time 4 value black box.
		/// </summary>
		private const string SAVED_TIM_4_PATH = "PRM#SAVED_TIM_4|ATB#Value";

		/// <summary>
		/// Contains path of the saved time 5 value black box.
		/// </summary>
		private const string SAVED_TIM_5_PATH = "PRM#SAVED_TIM_5|ATB#Value";

		/// <summary>
		/// Contains path of the saved time 6 value black box.
		/// </summary>
		private const string SAVED_TIM_6_PATH = "PRM#SAVED_TIM_6|ATB#Value";

		/// <summary>
		/// Contains path of the saved time unit value black box.
		/// </summary>
		private const string SAVED_TIM_UNIT_PATH = "PRM#SAVED_TIM_UNIT|ATB#Value";

		#endregion

		#region Configurations paths

		/// <summary>
		/// Contains path of the configuration for CIAI1 value black box.
		/// </summary>
		private const string CONFIG_1_PATH = "PRM#CONFIG_1|ATB#Value";

		/// <summary>
		/// Contains path of the configuration for CIAI2 value black box.
		/// </summary>
		private const string CONFIG_2_PATH = "PRM#CONFIG_2|ATB#Value";

		/// <summary>
		/// Contains path of the configuration for stop value black box.
		/// </summary>
		private const string CONFIG_3_PATH = "PRM#CONFIG_3|ATB#Value";

		/// <summary>
		/// Contains path of the configuration for fault ramp value black box.
		/// </summary>
		private const string CONFIG_4_PATH = "PRM#CONFIG_4|ATB#Value";

		/// <summary>
		/// Contains path of the configuration for fault history value black box.
		/// </summary>
		private const string CONFIG_5_PATH = "PRM#CONFIG_5|ATB#Value";

		/// <summary>
		/// Contains path of the configuration for unit value black box.
		/// </summary>
		private const string CONFIG_6_PATH = "PRM#CONFIG_6|ATB#Value";

		#endregion
		#endregion

		#region Designer fields

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Placed directly on the panel rather than inside a group box, takes its text from
		/// resources and is not bound in LinkInterface.
		/// </summary>
		private System.Windows.Forms.Label lbl_No_Expansion;
		private System.Windows.Forms.GroupBox gbSavedTime;
		/// <summary>
		/// Drop-down list bound to the sixth saved-time parameter, unlike the five numeric saved
		/// times above it.
		/// </summary>
		private System.Windows.Forms.ComboBox cbTimeBase;
		/// <summary>
		/// Each of the five unit labels in the saved-time group is bound to the same
		/// SAVED_TIM_UNIT_PATH, so all of them show one shared unit value.
		/// </summary>
		private System.Windows.Forms.Label lblJockeyPumpTimeUnit;
		private System.Windows.Forms.Label lblBaseTime;
		private System.Windows.Forms.Label lblExtPump3timeUnit;
		private System.Windows.Forms.Label lblExternalPump2TimeUnit;
		private System.Windows.Forms.Label lblJockeyPumpTime;
		private System.Windows.Forms.Label lblExtPump3time;
		private System.Windows.Forms.Label lblExternalPump2Time;
		private System.Windows.Forms.Label lblExtpump1TimeUnit;
		private System.Windows.Forms.Label lblVarPumpTimeUnit;
		private System.Windows.Forms.Label lblExtpump1Time;
		private System.Windows.Forms.Label lblVariablePumpTime;
		private System.Windows.Forms.GroupBox gbConfiguration;
		/// <summary>
		/// Each of the five pump time editors is limited by the designer to 0 through 65535, the
		/// range of a ushort.
		/// </summary>
		private System.Windows.Forms.NumericUpDown nudJockeyPumpTime;
		private System.Windows.Forms.NumericUpDown nudExtPump3Time;
		private System.Windows.Forms.NumericUpDown nudExtPump2Time;
		private System.Windows.Forms.NumericUpDown nudExtpump1Time;
		private System.Windows.Forms.NumericUpDown nudVarPumptime;
		/// <summary>
		/// Its designer maximum is 8888, and it is bound to CONFIG_5_PATH.
		/// </summary>
		private System.Windows.Forms.NumericUpDown nudFaultHistory;
		/// <summary>
		/// Shows one decimal place with a step of 0.1 and a maximum of 999.9, built from the
		/// decimal constructor with scale 1.
		/// </summary>
		private System.Windows.Forms.NumericUpDown nudFaultRamp;
		private System.Windows.Forms.ComboBox cbStopType;
		/// <summary>
		/// Selecting the imperial unit in this box triggers a confirmation prompt in
		/// ThreadSafeNotificationLinkedDataHasChanged.
		/// </summary>
		private System.Windows.Forms.ComboBox cbSystemUnit;
		private System.Windows.Forms.ComboBox cbCIAI2T;
		private System.Windows.Forms.ComboBox cbCIAI1T;
		private System.Windows.Forms.Label lblFaultRampSec;
		private System.Windows.Forms.Label lblSystemUnit;
		private System.Windows.Forms.Label lblFaultHistory;
		private System.Windows.Forms.Label lblFaultRamp;
		private System.Windows.Forms.Label lblStopType;
		private System.Windows.Forms.Label lblCIAI2T;
		private System.Windows.Forms.Label lblCIAI1T;
		/// <summary>
		/// Column 0 holds the captions, column 1 the unit labels and column 2 the editors, in rows
		/// 0 to 5.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel SavedTimetableLayoutPanel;
		private System.Windows.Forms.TableLayoutPanel ConfigurationTableLayoutPanel;

		#endregion

		/// <summary>
		/// Class constructor.
		/// </summary>
		public rsxOBPump2SavedTimeConfig()
		{
			// Must run before LinkInterface, because the link calls use control fields that stay
			// null until this creates them.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the container only on an explicit dispose and only when it exists.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// Runs in every case, so the base panel always releases its own resources.
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(rsxOBPump2SavedTimeConfig));
			this.lbl_No_Expansion = new System.Windows.Forms.Label();
			this.gbSavedTime = new System.Windows.Forms.GroupBox();
			this.SavedTimetableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.lblVariablePumpTime = new System.Windows.Forms.Label();
			this.cbTimeBase = new System.Windows.Forms.ComboBox();
			this.nudJockeyPumpTime = new System.Windows.Forms.NumericUpDown();
			this.lblBaseTime = new System.Windows.Forms.Label();
			this.lblJockeyPumpTimeUnit = new System.Windows.Forms.Label();
			this.lblVarPumpTimeUnit = new System.Windows.Forms.Label();
			this.nudExtPump3Time = new System.Windows.Forms.NumericUpDown();
			this.nudVarPumptime = new System.Windows.Forms.NumericUpDown();
			this.nudExtPump2Time = new System.Windows.Forms.NumericUpDown();
			this.lblJockeyPumpTime = new System.Windows.Forms.Label();
			this.lblExtpump1Time = new System.Windows.Forms.Label();
			this.nudExtpump1Time = new System.Windows.Forms.NumericUpDown();
			this.lblExtPump3timeUnit = new System.Windows.Forms.Label();
			this.lblExtpump1TimeUnit = new System.Windows.Forms.Label();
			this.lblExternalPump2Time = new System.Windows.Forms.Label();
			this.lblExtPump3time = new System.Windows.Forms.Label();
			this.lblExternalPump2TimeUnit = new System.Windows.Forms.Label();
			this.gbConfiguration = new System.Windows.Forms.GroupBox();
			this.ConfigurationTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.lblCIAI1T = new System.Windows.Forms.Label();
			this.cbSystemUnit = new System.Windows.Forms.ComboBox();
			this.nudFaultHistory = new System.Windows.Forms.NumericUpDown();
			this.lblSystemUnit = new System.Windows.Forms.Label();
			this.cbCIAI1T = new System.Windows.Forms.ComboBox();
			this.nudFaultRamp = new System.Windows.Forms.NumericUpDown();
			this.lblCIAI2T = new System.Windows.Forms.Label();
			this.lblFaultHistory = new System.Windows.Forms.Label();
			this.cbStopType = new System.Windows.Forms.ComboBox();
			this.lblFaultRampSec = new System.Windows.Forms.Label();
			this.cbCIAI2T = new System.Windows.Forms.ComboBox();
			this.lblStopType = new System.Windows.Forms.Label();
			this.lblFaultRamp = new System.Windows.Forms.Label();
			this.gbSavedTime.SuspendLayout();
			this.SavedTimetableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudJockeyPumpTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudExtPump3Time)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudVarPumptime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudExtPump2Time)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudExtpump1Time)).BeginInit();
			this.gbConfiguration.SuspendLayout();
			this.ConfigurationTableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudFaultHistory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudFaultRamp)).BeginInit();
			this.SuspendLayout();
			// 
			// lbl_No_Expansion
			// 
			resources.ApplyResources(this.lbl_No_Expansion, "lbl_No_Expansion");
			this.lbl_No_Expansion.Name = "lbl_No_Expansion";
			// 
			// gbSavedTime
			// 
			this.gbSavedTime.Controls.Add(this.SavedTimetableLayoutPanel);
			resources.ApplyResources(this.gbSavedTime, "gbSavedTime");
			this.gbSavedTime.Name = "gbSavedTime";
			this.gbSavedTime.TabStop = false;
			// 
			// SavedTimetableLayoutPanel
			// 
			resources.ApplyResources(this.SavedTimetableLayoutPanel, "SavedTimetableLayoutPanel");
			this.SavedTimetableLayoutPanel.Controls.Add(this.lblVariablePumpTime, 0, 0);
			this.SavedTimetableLayoutPanel.Controls.Add(this.cbTimeBase, 2, 5);
			this.SavedTimetableLayoutPanel.Controls.Add(this.nudJockeyPumpTime, 2, 4);
			this.SavedTimetableLayoutPanel.Controls.Add(this.lblBaseTime, 0, 5);
			this.SavedTimetableLayoutPanel.Controls.Add(this.lblJockeyPumpTimeUnit, 1, 4);
			this.SavedTimetableLayoutPanel.Controls.Add(this.lblVarPumpTimeUnit, 1, 0);
			this.SavedTimetableLayoutPanel.Controls.Add(this.nudExtPump3Time, 2, 3);
			this.SavedTimetableLayoutPanel.Controls.Add(this.nudVarPumptime, 2, 0);
			this.SavedTimetableLayoutPanel.Controls.Add(this.nudExtPump2Time, 2, 2);
			this.SavedTimetableLayoutPanel.Controls.Add(this.lblJockeyPumpTime, 0, 4);
			this.SavedTimetableLayoutPanel.Controls.Add(this.lblExtpump1Time, 0, 1);
			this.SavedTimetableLayoutPanel.Controls.Add(this.nudExtpump1Time, 2, 1);
			this.SavedTimetableLayoutPanel.Controls.Add(this.lblExtPump3timeUnit, 1, 3);
			this.SavedTimetableLayoutPanel.Controls.Add(this.lblExtpump1TimeUnit, 1, 1);
			this.SavedTimetableLayoutPanel.Controls.Add(this.lblExternalPump2Time, 0, 2);
			this.SavedTimetableLayoutPanel.Controls.Add(this.lblExtPump3time, 0, 3);
			this.SavedTimetableLayoutPanel.Controls.Add(this.lblExternalPump2TimeUnit, 1, 2);
			this.SavedTimetableLayoutPanel.Name = "SavedTimetableLayoutPanel";
			// 
			// lblVariablePumpTime
			// 
			resources.ApplyResources(this.lblVariablePumpTime, "lblVariablePumpTime");
			this.lblVariablePumpTime.Name = "lblVariablePumpTime";
			// 
			// cbTimeBase
			// 
			resources.ApplyResources(this.cbTimeBase, "cbTimeBase");
			this.cbTimeBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTimeBase.FormattingEnabled = true;
			this.cbTimeBase.Name = "cbTimeBase";
			// 
			// nudJockeyPumpTime
			// 
			resources.ApplyResources(this.nudJockeyPumpTime, "nudJockeyPumpTime");
			this.nudJockeyPumpTime.Maximum = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.nudJockeyPumpTime.Name = "nudJockeyPumpTime";
			// 
			// lblBaseTime
			// 
			resources.ApplyResources(this.lblBaseTime, "lblBaseTime");
			this.lblBaseTime.Name = "lblBaseTime";
			// 
			// lblJockeyPumpTimeUnit
			// 
			resources.ApplyResources(this.lblJockeyPumpTimeUnit, "lblJockeyPumpTimeUnit");
			this.lblJockeyPumpTimeUnit.Name = "lblJockeyPumpTimeUnit";
			// 
			// lblVarPumpTimeUnit
			// 
			resources.ApplyResources(this.lblVarPumpTimeUnit, "lblVarPumpTimeUnit");
			this.lblVarPumpTimeUnit.Name = "lblVarPumpTimeUnit";
			// 
			// nudExtPump3Time
			// 
			resources.ApplyResources(this.nudExtPump3Time, "nudExtPump3Time");
			this.nudExtPump3Time.Maximum = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.nudExtPump3Time.Name = "nudExtPump3Time";
			// 
			// nudVarPumptime
			// 
			resources.ApplyResources(this.nudVarPumptime, "nudVarPumptime");
			this.nudVarPumptime.Maximum = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.nudVarPumptime.Name = "nudVarPumptime";
			// 
			// nudExtPump2Time
			// 
			resources.ApplyResources(this.nudExtPump2Time, "nudExtPump2Time");
			this.nudExtPump2Time.Maximum = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.nudExtPump2Time.Name = "nudExtPump2Time";
			// 
			// lblJockeyPumpTime
			// 
			resources.ApplyResources(this.lblJockeyPumpTime, "lblJockeyPumpTime");
			this.lblJockeyPumpTime.Name = "lblJockeyPumpTime";
			// 
			// lblExtpump1Time
			// 
			resources.ApplyResources(this.lblExtpump1Time, "lblExtpump1Time");
			this.lblExtpump1Time.Name = "lblExtpump1Time";
			// 
			// nudExtpump1Time
			// 
			resources.ApplyResources(this.nudExtpump1Time, "nudExtpump1Time");
			this.nudExtpump1Time.Maximum = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.nudExtpump1Time.Name = "nudExtpump1Time";
			// 
			// lblExtPump3timeUnit
			// 
			resources.ApplyResources(this.lblExtPump3timeUnit, "lblExtPump3timeUnit");
			this.lblExtPump3timeUnit.Name = "lblExtPump3timeUnit";
			// 
			// lblExtpump1TimeUnit
			// 
			resources.ApplyResources(this.lblExtpump1TimeUnit, "lblExtpump1TimeUnit");
			this.lblExtpump1TimeUnit.Name = "lblExtpump1TimeUnit";
			// 
			// lblExternalPump2Time
			// 
			resources.ApplyResources(this.lblExternalPump2Time, "lblExternalPump2Time");
			this.lblExternalPump2Time.Name = "lblExternalPump2Time";
			// 
			// lblExtPump3time
			// 
			resources.ApplyResources(this.lblExtPump3time, "lblExtPump3time");
			this.lblExtPump3time.Name = "lblExtPump3time";
			// 
			// lblExternalPump2TimeUnit
			// 
			resources.ApplyResources(this.lblExternalPump2TimeUnit, "lblExternalPump2TimeUnit");
			this.lblExternalPump2TimeUnit.Name = "lblExternalPump2TimeUnit";
			// 
			// gbConfiguration
			// 
			this.gbConfiguration.Controls.Add(this.ConfigurationTableLayoutPanel);
			resources.ApplyResources(this.gbConfiguration, "gbConfiguration");
			this.gbConfiguration.Name = "gbConfiguration";
			this.gbConfiguration.TabStop = false;
			// 
			// ConfigurationTableLayoutPanel
			// 
			resources.ApplyResources(this.ConfigurationTableLayoutPanel, "ConfigurationTableLayoutPanel");
			this.ConfigurationTableLayoutPanel.Controls.Add(this.lblCIAI1T, 0, 0);
			this.ConfigurationTableLayoutPanel.Controls.Add(this.cbSystemUnit, 2, 5);
			this.ConfigurationTableLayoutPanel.Controls.Add(this.nudFaultHistory, 2, 4);
			this.ConfigurationTableLayoutPanel.Controls.Add(this.lblSystemUnit, 0, 5);
			this.ConfigurationTableLayoutPanel.Controls.Add(this.cbCIAI1T, 2, 0);
			this.ConfigurationTableLayoutPanel.Controls.Add(this.nudFaultRamp, 2, 3);
			this.ConfigurationTableLayoutPanel.Controls.Add(this.lblCIAI2T, 0, 1);
			this.ConfigurationTableLayoutPanel.Controls.Add(this.lblFaultHistory, 0, 4);
			this.ConfigurationTableLayoutPanel.Controls.Add(this.cbStopType, 2, 2);
			this.ConfigurationTableLayoutPanel.Controls.Add(this.lblFaultRampSec, 1, 3);
			this.ConfigurationTableLayoutPanel.Controls.Add(this.cbCIAI2T, 2, 1);
			this.ConfigurationTableLayoutPanel.Controls.Add(this.lblStopType, 0, 2);
			this.ConfigurationTableLayoutPanel.Controls.Add(this.lblFaultRamp, 0, 3);
			this.ConfigurationTableLayoutPanel.Name = "ConfigurationTableLayoutPanel";
			// 
			// lblCIAI1T
			// 
			resources.ApplyResources(this.lblCIAI1T, "lblCIAI1T");
			this.lblCIAI1T.Name = "lblCIAI1T";
			// 
			// cbSystemUnit
			// 
			resources.ApplyResources(this.cbSystemUnit, "cbSystemUnit");
			this.cbSystemUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSystemUnit.FormattingEnabled = true;
			this.cbSystemUnit.Name = "cbSystemUnit";
			// 
			// nudFaultHistory
			// 
			resources.ApplyResources(this.nudFaultHistory, "nudFaultHistory");
			this.nudFaultHistory.Maximum = new decimal(new int[] {
			8888,
			0,
			0,
			0});
			this.nudFaultHistory.Name = "nudFaultHistory";
			// 
			// lblSystemUnit
			// 
			resources.ApplyResources(this.lblSystemUnit, "lblSystemUnit");
			this.lblSystemUnit.Name = "lblSystemUnit";
			// 
			// cbCIAI1T
			// 
			resources.ApplyResources(this.cbCIAI1T, "cbCIAI1T");
			this.cbCIAI1T.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCIAI1T.FormattingEnabled = true;
			this.cbCIAI1T.Name = "cbCIAI1T";
			// 
			// nudFaultRamp
			// 
			resources.ApplyResources(this.nudFaultRamp, "nudFaultRamp");
			this.nudFaultRamp.DecimalPlaces = 1;
			this.nudFaultRamp.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.nudFaultRamp.Maximum = new decimal(new int[] {
			9999,
			0,
			0,
			65536});
			this.nudFaultRamp.Name = "nudFaultRamp";
			// 
			// lblCIAI2T
			// 
			resources.ApplyResources(this.lblCIAI2T, "lblCIAI2T");
			this.lblCIAI2T.Name = "lblCIAI2T";
			// 
			// lblFaultHistory
			// 
			resources.ApplyResources(this.lblFaultHistory, "lblFaultHistory");
			this.lblFaultHistory.Name = "lblFaultHistory";
			// 
			// cbStopType
			// 
			resources.ApplyResources(this.cbStopType, "cbStopType");
			this.cbStopType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStopType.FormattingEnabled = true;
			this.cbStopType.Name = "cbStopType";
			// 
			// lblFaultRampSec
			// 
			resources.ApplyResources(this.lblFaultRampSec, "lblFaultRampSec");
			this.lblFaultRampSec.Name = "lblFaultRampSec";
			// 
			// cbCIAI2T
			// 
			resources.ApplyResources(this.cbCIAI2T, "cbCIAI2T");
			this.cbCIAI2T.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCIAI2T.FormattingEnabled = true;
			this.cbCIAI2T.Name = "cbCIAI2T";
			// 
			// lblStopType
			// 
			resources.ApplyResources(this.lblStopType, "lblStopType");
			this.lblStopType.Name = "lblStopType";
			// 
			// lblFaultRamp
			// 
			resources.ApplyResources(this.lblFaultRamp, "lblFaultRamp");
			this.lblFaultRamp.Name = "lblFaultRamp";
			// 
			// rsxOBPump2SavedTimeConfig
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gbConfiguration);
			this.Controls.Add(this.gbSavedTime);
			this.Controls.Add(this.lbl_No_Expansion);
			this.Name = "rsxOBPump2SavedTimeConfig";
			this.PSBackColor.AttributeName = "";
			this.PSBackColor.AttributeType = "";
			this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
			this.PSVisible.AttributeName = "";
			this.PSVisible.AttributeType = "";
			this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
			this.PSWidgetIdentifer.AttributeName = "";
			this.PSWidgetIdentifer.AttributeType = "";
			this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
			this.gbSavedTime.ResumeLayout(false);
			this.SavedTimetableLayoutPanel.ResumeLayout(false);
			this.SavedTimetableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudJockeyPumpTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudExtPump3Time)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudVarPumptime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudExtPump2Time)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudExtpump1Time)).EndInit();
			this.gbConfiguration.ResumeLayout(false);
			this.ConfigurationTableLayoutPanel.ResumeLayout(false);
			this.ConfigurationTableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudFaultHistory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudFaultRamp)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		/// <summary>
		/// Name of the option board
		/// </summary>
		protected override string OptionBoardName
		{
			// Supplies the base panel with the name "Water Solution".
			get { return OPTION_BOARD_NAME; }
		}

		/// <summary>
		/// Called when control is to be linked.
		/// </summary>
		/// <param name="linkState">If true, link the control. Else, unlink it.</param>
		public override void LinkInterface(bool linkState)
		{
			// The base class links or unlinks its own parts first, and the same linkState then
			// drives every control below, so unlinking mirrors linking.
			base.LinkInterface(linkState);

			//SAVED TIME link
			base.LinkNumericUpDown(linkState, nudVarPumptime, SAVED_TIM_1_PATH);
			// Saved times 1 to 5 map in order to the variable pump, external pumps 1 to 3 and the
			// jockey pump.
			base.LinkNumericUpDown(linkState, nudExtpump1Time, SAVED_TIM_2_PATH);
			base.LinkNumericUpDown(linkState, nudExtPump2Time, SAVED_TIM_3_PATH);
			base.LinkNumericUpDown(linkState, nudExtPump3Time, SAVED_TIM_4_PATH);
			base.LinkNumericUpDown(linkState, nudJockeyPumpTime, SAVED_TIM_5_PATH);
			base.LinkComboBox(linkState, cbTimeBase, SAVED_TIM_6_PATH);
			// Called on this rather than base, and it binds the label to the unit parameter
			// instead of an editable value.
			this.LinkLabelControl(linkState, lblVarPumpTimeUnit, SAVED_TIM_UNIT_PATH);
			this.LinkLabelControl(linkState, lblExtpump1TimeUnit, SAVED_TIM_UNIT_PATH);
			this.LinkLabelControl(linkState, lblExternalPump2TimeUnit, SAVED_TIM_UNIT_PATH);
			this.LinkLabelControl(linkState, lblExtPump3timeUnit, SAVED_TIM_UNIT_PATH);
			this.LinkLabelControl(linkState, lblJockeyPumpTimeUnit, SAVED_TIM_UNIT_PATH);

			//CONFIGURATION link
			base.LinkComboBox(linkState, cbCIAI1T, CONFIG_1_PATH);
			// Configuration paths 1 to 6 map in order to CIAI1, CIAI2, stop type, fault ramp,
			// fault history and system unit.
			base.LinkComboBox(linkState, cbCIAI2T, CONFIG_2_PATH);
			base.LinkComboBox(linkState, cbStopType, CONFIG_3_PATH);
			base.LinkNumericUpDown(linkState, nudFaultRamp, CONFIG_4_PATH);
			base.LinkNumericUpDown(linkState, nudFaultHistory, CONFIG_5_PATH);
			base.LinkComboBox(linkState, cbSystemUnit, CONFIG_6_PATH);
		}

		#region Events management

		/// <summary>
		/// Displays message indicating that the imperial is selected for the system unit.
		/// </summary>
		/// <returns>True to confirm or false to cancel.</returns>
		private bool DisplayImperialUnitInformationMessage()
		{
			// Returns true when the user presses OK and false on Cancel.
			return ShowOkCancelInformation(Resources.IMPERIAL_UNIT, Resources.INFORMATION_TITLE);
		}

		/// <summary>
		/// Notifies that a linked data has changed; asks for confirmation when the imperial unit is selected.
		/// </summary>
		/// <param name="objectId">The display object Id</param>
		/// <param name="newValue">The display object value</param>
		protected override void ThreadSafeNotificationLinkedDataHasChanged(object objectId, object newValue)
		{
			// Defaults to true, so any change except the system unit turning imperial goes
			// straight to the base handler. For cbSystemUnit, newValue must be a boxed ushort for
			// the cast to succeed.
			bool displayValue = true;

			//Check if their is no IU / GPM chang
			if ((objectId == cbSystemUnit) && ((ushort)newValue == ImperialUnitValue))
			{
				//Display impreial option information message
				displayValue = DisplayImperialUnitInformationMessage();

				// On cancel, the European unit value 0 is written back into the model for the same
				// control in place of the rejected imperial value 1.
				if (!displayValue)
				{
					//Reset value
					ChangeModelData<ushort>(objectId, EuropeanUnitValue);
				}
			}

			// False only after a cancelled imperial selection, which keeps that change from being
			// displayed.
			if (displayValue)
			{
			// Passes the confirmed or unaffected change to the base class for display.
			base.ThreadSafeNotificationLinkedDataHasChanged(objectId, newValue);
			}
		}
		#endregion
	}
}
