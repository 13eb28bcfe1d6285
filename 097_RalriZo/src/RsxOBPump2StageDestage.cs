/*
 * Builds a WinForms settings panel, derived from RsxOBFunctionalPanel, with three group boxes
 * (stage, destage and jockey pump) and binds each input to an equipment parameter path of the form
 * "PRM#name|ATB#Value". The constructor creates the controls. LinkInterface then runs the base
 * link step and attaches or detaches every control with one flag, so linking and unlinking cover
 * the same set. When the user enters certain numeric fields, OnNumericUpDownEnter puts a
 * field-specific warning on the status bar and then hands the same event to OnComboEnter.
 */
using System;
using System.Windows.Forms;
using RsxOBFunctionalPanel;
using static GUILibraryInterfaces.Common.PropertyModel;

namespace RalriZo
{
    /// <summary>
    /// This class describes the Pump2 Stage_Destage Panel.
    /// </summary>
    public class RsxOBPump2StageDestage : RsxOBFunctionalPanel.RsxOBFunctionalPanel
    {
        /// <summary>
        /// Every control field stays null until InitializeComponent has run, so LinkInterface and
        /// the enter handler only work on a constructed instance.
        /// </summary>
        public RsxOBPump2StageDestage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The option board name.
        /// </summary>
        private const string OPTION_BOARD_NAME = "Water Solution";
        /// <summary>
        /// Returns the same constant for every instance of this panel.
        /// </summary>
        protected override string OptionBoardName
        {
            get { return OPTION_BOARD_NAME; }
        }

        /// <summary>
        /// The numbered paths are tied to controls only by their place in LinkInterface. For
        /// example, STAGE_1 feeds nudNbExtPump and STAGE_2 feeds cbDutySharing, so renumbering a
        /// constant silently rebinds a control.
        /// </summary>
        private const string STAGE_1_PATH = "PRM#STAGE_1|ATB#Value";
        private const string STAGE_2_PATH = "PRM#STAGE_2|ATB#Value";
        private const string STAGE_3_PATH = "PRM#STAGE_3|ATB#Value";
        private const string STAGE_4_PATH = "PRM#STAGE_4|ATB#Value";
        private const string STAGE_5_PATH = "PRM#STAGE_5|ATB#Value";
        private const string STAGE_6_PATH = "PRM#STAGE_6|ATB#Value";
        private const string STAGE_7_PATH = "PRM#STAGE_7|ATB#Value";
        private const string STAGE_8_PATH = "PRM#STAGE_8|ATB#Value";
        private const string STAGE_9_PATH = "PRM#STAGE_9|ATB#Value";
        /// <summary>
        /// This is the one path bound to more than one control: the four pressure unit labels
        /// (stage error, destage error, jockey stop and jockey start) all read it.
        /// </summary>
        private const string PRESSURE_UNIT_PATH = "PRM#PRESSURE_UNIT|ATB#Value";
        private const string DESTAGE_1_PATH = "PRM#DESTAGE_1|ATB#Value";
        private const string DESTAGE_2_PATH = "PRM#DESTAGE_2|ATB#Value";
        private const string DESTAGE_3_PATH = "PRM#DESTAGE_3|ATB#Value";
        private const string DESTAGE_4_PATH = "PRM#DESTAGE_4|ATB#Value";
        private const string DESTAGE_5_PATH = "PRM#DESTAGE_5|ATB#Value";
        private const string DESTAGE_6_PATH = "PRM#DESTAGE_6|ATB#Value";
        private const string DESTAGE_7_PATH = "PRM#DESTAGE_7|ATB#Value";
        private const string JOCKEY_1_PATH = "PRM#JOCKEY_1|ATB#Value";
        private const string JOCKEY_2_PATH = "PRM#JOCKEY_2|ATB#Value";
        private const string JOCKEY_3_PATH = "PRM#JOCKEY_3|ATB#Value";
        private const string JOCKEY_4_PATH = "PRM#JOCKEY_4|ATB#Value";

        /// <summary>
        /// This method is used to link parameters from the equippment to the user interface.
        /// </summary>
        /// <param name="linkState">true to link; false to unlink.</param>
        public override void LinkInterface(bool linkState)
        {
            // The base step runs first with the same flag. Every call below then gets that flag
            // unchanged, so a control added here is linked and unlinked in step with the rest.
            base.LinkInterface(linkState);

            this.LinkNumericUpDown(linkState, nudNbExtPump, STAGE_1_PATH);
            this.LinkComboBox(linkState, cbDutySharing, STAGE_2_PATH);
            this.LinkComboBox(linkState, cbStageMode, STAGE_3_PATH);
            this.LinkNumericUpDown(linkState, nudStageSpeed, STAGE_4_PATH);
            this.LinkNumericUpDown(linkState, nudStageError, STAGE_5_PATH);
            this.LinkNumericUpDown(linkState, nudStageDelay, STAGE_6_PATH);
            this.LinkNumericUpDown(linkState, nudStageBypassSpeed, STAGE_7_PATH);
            this.LinkNumericUpDown(linkState, nudStageBypassTime, STAGE_8_PATH);
            this.LinkNumericUpDown(linkState, nudStageOffset, STAGE_9_PATH);
            // A label is bound rather than an input, so the unit text shown next to the stage
            // error value comes from the equipment and not from the resource file.
            this.LinkLabelControl(linkState, lblStageErrorUnit, PRESSURE_UNIT_PATH);

            this.LinkComboBox(linkState, cbDestageMode, DESTAGE_1_PATH);
            this.LinkNumericUpDown(linkState, nudDestageSpeed, DESTAGE_2_PATH);
            this.LinkNumericUpDown(linkState, nudDestageError, DESTAGE_3_PATH);
            this.LinkNumericUpDown(linkState, nudDestageDelay, DESTAGE_4_PATH);
            this.LinkNumericUpDown(linkState, nudDestageBypassSpeed, DESTAGE_5_PATH);
            this.LinkNumericUpDown(linkState, nudDestageBypassTime, DESTAGE_6_PATH);
            this.LinkNumericUpDown(linkState, nudDestageOffset, DESTAGE_7_PATH);
            this.LinkLabelControl(linkState, lblDestageErrorUnit, PRESSURE_UNIT_PATH);


            this.LinkComboBox(linkState, cbJockey, JOCKEY_1_PATH);
            this.LinkNumericUpDown(linkState, nudJockeyStopPressure, JOCKEY_2_PATH);
            this.LinkNumericUpDown(linkState, nudJockeyStartPressure, JOCKEY_3_PATH);
            this.LinkNumericUpDown(linkState, nudJockeyOnDelay, JOCKEY_4_PATH);
            this.LinkLabelControl(linkState, lblJockeyStopPressureUnit, PRESSURE_UNIT_PATH);
            this.LinkLabelControl(linkState, lblJockeyStartPressureUnit, PRESSURE_UNIT_PATH);


        }

        /// <summary>
        /// This method is called when any action when the user enter numupdown.
        /// </summary>
        protected override void OnNumericUpDownEnter(object sender, EventArgs e)
        {
            // The checks are reference comparisons against the field instances. Since the sender
            // is a single object, at most one of the independent ifs can match. Numeric fields
            // with no branch here, such as the error and delay inputs, set no warning.
            if (sender is NumericUpDown)
            {
                if (sender == nudStageSpeed)
                {
                    this.SetWarningStatusBarMessage(Resources.WARNING_PUMP2_STAGE_4);
                }

                if (sender == nudStageBypassSpeed)
                {
                    this.SetWarningStatusBarMessage(Resources.WARNING_PUMP2_STAGE_7);
                }

                if (sender == nudStageOffset)
                {
                    this.SetWarningStatusBarMessage(Resources.WARNING_PUMP2_STAGE_9);
                }

                if (sender == nudDestageSpeed)
                {
                    this.SetWarningStatusBarMessage(Resources.WARNING_PUMP2_DESTAGE_2);
                }

                if (sender == nudDestageBypassSpeed)
                {
                    this.SetWarningStatusBarMessage(Resources.WARNING_PUMP2_DESTAGE_5);
                }

                if (sender == nudDestageOffset)
                {
                    this.SetWarningStatusBarMessage(Resources.WARNING_PUMP2_DESTAGE_7);
                }

                if (sender == nudJockeyStopPressure)
                {
                    this.SetWarningStatusBarMessage(Resources.WARNING_PUMP2_JOCKEY_2);
                }

                if (sender == nudJockeyStartPressure)
                {
                    this.SetWarningStatusBarMessage(Resources.WARNING_PUMP2_JOCKEY_3);
                }
            }

            // Runs for every sender, including ones that are not NumericUpDown, and only after any
            // warning has been set.
            OnComboEnter(sender, e);
        }

        #region from InitializeComponent method

        #region Fields Declaration

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">A System.Boolean value, 
        ///.true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose with a non-null container,
            // while the base dispose runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Fields Declaration

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RsxOBPump2StageDestage));
            this.lbl_No_Expansion = new System.Windows.Forms.Label();
            this.gbStage = new System.Windows.Forms.GroupBox();
            this.StageTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblnbPump = new System.Windows.Forms.Label();
            this.nudStageError = new System.Windows.Forms.NumericUpDown();
            this.cbStageMode = new System.Windows.Forms.ComboBox();
            this.lblStageErrorUnit = new System.Windows.Forms.Label();
            this.nudStageOffset = new System.Windows.Forms.NumericUpDown();
            this.lblStageError = new System.Windows.Forms.Label();
            this.nudStageSpeed = new System.Windows.Forms.NumericUpDown();
            this.lblStageOffsetHz = new System.Windows.Forms.Label();
            this.lblNbPumpPmp = new System.Windows.Forms.Label();
            this.nudStageBypassTime = new System.Windows.Forms.NumericUpDown();
            this.lblStageOffset = new System.Windows.Forms.Label();
            this.cbDutySharing = new System.Windows.Forms.ComboBox();
            this.nudNbExtPump = new System.Windows.Forms.NumericUpDown();
            this.lblStageSpeedHz = new System.Windows.Forms.Label();
            this.nudStageBypassSpeed = new System.Windows.Forms.NumericUpDown();
            this.lblStageBypassTimeSec = new System.Windows.Forms.Label();
            this.lblStageDelay = new System.Windows.Forms.Label();
            this.lblStageSpeed = new System.Windows.Forms.Label();
            this.lblStageDelaySec = new System.Windows.Forms.Label();
            this.nudStageDelay = new System.Windows.Forms.NumericUpDown();
            this.lblDutySharing = new System.Windows.Forms.Label();
            this.lblStageByPassTime = new System.Windows.Forms.Label();
            this.lblStageByPassSpeed = new System.Windows.Forms.Label();
            this.lblStageBypassSpeedHz = new System.Windows.Forms.Label();
            this.lblStageMode = new System.Windows.Forms.Label();
            this.gbDestage = new System.Windows.Forms.GroupBox();
            this.DestageTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.cbDestageMode = new System.Windows.Forms.ComboBox();
            this.lblDestageDelaySec = new System.Windows.Forms.Label();
            this.lblDestageSpeed = new System.Windows.Forms.Label();
            this.lblDestageDelay = new System.Windows.Forms.Label();
            this.nudDestageDelay = new System.Windows.Forms.NumericUpDown();
            this.lblDestageError = new System.Windows.Forms.Label();
            this.lblDestageErrorUnit = new System.Windows.Forms.Label();
            this.nudDestageSpeed = new System.Windows.Forms.NumericUpDown();
            this.nudDestageError = new System.Windows.Forms.NumericUpDown();
            this.lblDestageSpeedHz = new System.Windows.Forms.Label();
            this.lblDestageOffset = new System.Windows.Forms.Label();
            this.lblDestageOffsetHz = new System.Windows.Forms.Label();
            this.nudDestageOffset = new System.Windows.Forms.NumericUpDown();
            this.nudDestageBypassTime = new System.Windows.Forms.NumericUpDown();
            this.lblDestageBypassTimeSec = new System.Windows.Forms.Label();
            this.lblDestageBypassTime = new System.Windows.Forms.Label();
            this.lblDestageBypassSpeed = new System.Windows.Forms.Label();
            this.lblDestageBypassSpeedHz = new System.Windows.Forms.Label();
            this.nudDestageBypassSpeed = new System.Windows.Forms.NumericUpDown();
            this.lblDestageMode = new System.Windows.Forms.Label();
            this.gbJockey = new System.Windows.Forms.GroupBox();
            this.JockeyPumpTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblJockeyStartPressure = new System.Windows.Forms.Label();
            this.nudJockeyStopPressure = new System.Windows.Forms.NumericUpDown();
            this.lblJockeyStopPressureUnit = new System.Windows.Forms.Label();
            this.lblJockeyOnDelaySec = new System.Windows.Forms.Label();
            this.lblJockeyStopPressure = new System.Windows.Forms.Label();
            this.lblJockeyStartPressureUnit = new System.Windows.Forms.Label();
            this.nudJockeyStartPressure = new System.Windows.Forms.NumericUpDown();
            this.cbJockey = new System.Windows.Forms.ComboBox();
            this.lblJockey = new System.Windows.Forms.Label();
            this.nudJockeyOnDelay = new System.Windows.Forms.NumericUpDown();
            this.lblJockeyOnDelay = new System.Windows.Forms.Label();
            this.gbStage.SuspendLayout();
            this.StageTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudStageError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStageOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStageSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStageBypassTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNbExtPump)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStageBypassSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStageDelay)).BeginInit();
            this.gbDestage.SuspendLayout();
            this.DestageTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDestageDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDestageSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDestageError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDestageOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDestageBypassTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDestageBypassSpeed)).BeginInit();
            this.gbJockey.SuspendLayout();
            this.JockeyPumpTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudJockeyStopPressure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudJockeyStartPressure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudJockeyOnDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_No_Expansion
            // 
            resources.ApplyResources(this.lbl_No_Expansion, "lbl_No_Expansion");
            this.lbl_No_Expansion.Name = "lbl_No_Expansion";
            // 
            // gbStage
            // 
            this.gbStage.Controls.Add(this.StageTableLayoutPanel);
            resources.ApplyResources(this.gbStage, "gbStage");
            this.gbStage.Name = "gbStage";
            this.gbStage.TabStop = false;
            // 
            // StageTableLayoutPanel
            // 
            resources.ApplyResources(this.StageTableLayoutPanel, "StageTableLayoutPanel");
            this.StageTableLayoutPanel.Controls.Add(this.lblnbPump, 0, 0);
            this.StageTableLayoutPanel.Controls.Add(this.nudStageError, 2, 4);
            this.StageTableLayoutPanel.Controls.Add(this.cbStageMode, 2, 2);
            this.StageTableLayoutPanel.Controls.Add(this.lblStageErrorUnit, 1, 4);
            this.StageTableLayoutPanel.Controls.Add(this.nudStageOffset, 5, 3);
            this.StageTableLayoutPanel.Controls.Add(this.lblStageError, 0, 4);
            this.StageTableLayoutPanel.Controls.Add(this.nudStageSpeed, 2, 3);
            this.StageTableLayoutPanel.Controls.Add(this.lblStageOffsetHz, 4, 3);
            this.StageTableLayoutPanel.Controls.Add(this.lblNbPumpPmp, 1, 0);
            this.StageTableLayoutPanel.Controls.Add(this.nudStageBypassTime, 5, 2);
            this.StageTableLayoutPanel.Controls.Add(this.lblStageOffset, 3, 3);
            this.StageTableLayoutPanel.Controls.Add(this.cbDutySharing, 2, 1);
            this.StageTableLayoutPanel.Controls.Add(this.nudNbExtPump, 2, 0);
            this.StageTableLayoutPanel.Controls.Add(this.lblStageSpeedHz, 1, 3);
            this.StageTableLayoutPanel.Controls.Add(this.nudStageBypassSpeed, 5, 1);
            this.StageTableLayoutPanel.Controls.Add(this.lblStageBypassTimeSec, 4, 2);
            this.StageTableLayoutPanel.Controls.Add(this.lblStageDelay, 3, 0);
            this.StageTableLayoutPanel.Controls.Add(this.lblStageSpeed, 0, 3);
            this.StageTableLayoutPanel.Controls.Add(this.lblStageDelaySec);
            this.StageTableLayoutPanel.Controls.Add(this.nudStageDelay, 5, 0);
            this.StageTableLayoutPanel.Controls.Add(this.lblDutySharing, 0, 1);
            this.StageTableLayoutPanel.Controls.Add(this.lblStageByPassTime, 3, 2);
            this.StageTableLayoutPanel.Controls.Add(this.lblStageByPassSpeed, 3, 1);
            this.StageTableLayoutPanel.Controls.Add(this.lblStageBypassSpeedHz, 4, 1);
            this.StageTableLayoutPanel.Controls.Add(this.lblStageMode, 0, 2);
            this.StageTableLayoutPanel.Name = "StageTableLayoutPanel";
            // 
            // lblnbPump
            // 
            resources.ApplyResources(this.lblnbPump, "lblnbPump");
            this.lblnbPump.Name = "lblnbPump";
            // 
            // nudStageError
            // 
            resources.ApplyResources(this.nudStageError, "nudStageError");
            this.nudStageError.DecimalPlaces = 1;
            this.nudStageError.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudStageError.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            65536});
            this.nudStageError.Name = "nudStageError";
            // 
            // cbStageMode
            // 
            resources.ApplyResources(this.cbStageMode, "cbStageMode");
            this.cbStageMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStageMode.FormattingEnabled = true;
            this.cbStageMode.Name = "cbStageMode";
            // 
            // lblStageErrorUnit
            // 
            resources.ApplyResources(this.lblStageErrorUnit, "lblStageErrorUnit");
            this.lblStageErrorUnit.Name = "lblStageErrorUnit";
            // 
            // nudStageOffset
            // 
            resources.ApplyResources(this.nudStageOffset, "nudStageOffset");
            this.nudStageOffset.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.nudStageOffset.Name = "nudStageOffset";
            // 
            // lblStageError
            // 
            resources.ApplyResources(this.lblStageError, "lblStageError");
            this.lblStageError.Name = "lblStageError";
            // 
            // nudStageSpeed
            // 
            resources.ApplyResources(this.nudStageSpeed, "nudStageSpeed");
            this.nudStageSpeed.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.nudStageSpeed.Name = "nudStageSpeed";
            // 
            // lblStageOffsetHz
            // 
            resources.ApplyResources(this.lblStageOffsetHz, "lblStageOffsetHz");
            this.lblStageOffsetHz.Name = "lblStageOffsetHz";
            // 
            // lblNbPumpPmp
            // 
            resources.ApplyResources(this.lblNbPumpPmp, "lblNbPumpPmp");
            this.lblNbPumpPmp.Name = "lblNbPumpPmp";
            // 
            // nudStageBypassTime
            // 
            resources.ApplyResources(this.nudStageBypassTime, "nudStageBypassTime");
            this.nudStageBypassTime.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.nudStageBypassTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudStageBypassTime.Name = "nudStageBypassTime";
            this.nudStageBypassTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblStageOffset
            // 
            resources.ApplyResources(this.lblStageOffset, "lblStageOffset");
            this.lblStageOffset.Name = "lblStageOffset";
            // 
            // cbDutySharing
            // 
            resources.ApplyResources(this.cbDutySharing, "cbDutySharing");
            this.cbDutySharing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDutySharing.FormattingEnabled = true;
            this.cbDutySharing.Name = "cbDutySharing";
            // 
            // nudNbExtPump
            // 
            resources.ApplyResources(this.nudNbExtPump, "nudNbExtPump");
            this.nudNbExtPump.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudNbExtPump.Name = "nudNbExtPump";
            // 
            // lblStageSpeedHz
            // 
            resources.ApplyResources(this.lblStageSpeedHz, "lblStageSpeedHz");
            this.lblStageSpeedHz.Name = "lblStageSpeedHz";
            // 
            // nudStageBypassSpeed
            // 
            resources.ApplyResources(this.nudStageBypassSpeed, "nudStageBypassSpeed");
            this.nudStageBypassSpeed.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.nudStageBypassSpeed.Name = "nudStageBypassSpeed";
            // 
            // lblStageBypassTimeSec
            // 
            resources.ApplyResources(this.lblStageBypassTimeSec, "lblStageBypassTimeSec");
            this.lblStageBypassTimeSec.Name = "lblStageBypassTimeSec";
            // 
            // lblStageDelay
            // 
            resources.ApplyResources(this.lblStageDelay, "lblStageDelay");
            this.lblStageDelay.Name = "lblStageDelay";
            // 
            // lblStageSpeed
            // 
            resources.ApplyResources(this.lblStageSpeed, "lblStageSpeed");
            this.lblStageSpeed.Name = "lblStageSpeed";
            // 
            // lblStageDelaySec
            // 
            resources.ApplyResources(this.lblStageDelaySec, "lblStageDelaySec");
            this.lblStageDelaySec.Name = "lblStageDelaySec";
            // 
            // nudStageDelay
            // 
            resources.ApplyResources(this.nudStageDelay, "nudStageDelay");
            this.nudStageDelay.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.nudStageDelay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudStageDelay.Name = "nudStageDelay";
            this.nudStageDelay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblDutySharing
            // 
            resources.ApplyResources(this.lblDutySharing, "lblDutySharing");
            this.lblDutySharing.Name = "lblDutySharing";
            // 
            // lblStageByPassTime
            // 
            resources.ApplyResources(this.lblStageByPassTime, "lblStageByPassTime");
            this.lblStageByPassTime.Name = "lblStageByPassTime";
            // 
            // lblStageByPassSpeed
            // 
            resources.ApplyResources(this.lblStageByPassSpeed, "lblStageByPassSpeed");
            this.lblStageByPassSpeed.Name = "lblStageByPassSpeed";
            // 
            // lblStageBypassSpeedHz
            // 
            resources.ApplyResources(this.lblStageBypassSpeedHz, "lblStageBypassSpeedHz");
            this.lblStageBypassSpeedHz.Name = "lblStageBypassSpeedHz";
            // 
            // lblStageMode
            // 
            resources.ApplyResources(this.lblStageMode, "lblStageMode");
            this.lblStageMode.Name = "lblStageMode";
            // 
            // gbDestage
            // 
            this.gbDestage.Controls.Add(this.DestageTableLayoutPanel);
            resources.ApplyResources(this.gbDestage, "gbDestage");
            this.gbDestage.Name = "gbDestage";
            this.gbDestage.TabStop = false;
            // 
            // DestageTableLayoutPanel
            // 
            resources.ApplyResources(this.DestageTableLayoutPanel, "DestageTableLayoutPanel");
            this.DestageTableLayoutPanel.Controls.Add(this.cbDestageMode, 2, 0);
            this.DestageTableLayoutPanel.Controls.Add(this.lblDestageDelaySec, 1, 3);
            this.DestageTableLayoutPanel.Controls.Add(this.lblDestageSpeed, 0, 1);
            this.DestageTableLayoutPanel.Controls.Add(this.lblDestageDelay, 0, 3);
            this.DestageTableLayoutPanel.Controls.Add(this.nudDestageDelay, 2, 3);
            this.DestageTableLayoutPanel.Controls.Add(this.lblDestageError, 0, 2);
            this.DestageTableLayoutPanel.Controls.Add(this.lblDestageErrorUnit, 1, 2);
            this.DestageTableLayoutPanel.Controls.Add(this.nudDestageSpeed, 2, 1);
            this.DestageTableLayoutPanel.Controls.Add(this.nudDestageError, 2, 2);
            this.DestageTableLayoutPanel.Controls.Add(this.lblDestageSpeedHz, 1, 1);
            this.DestageTableLayoutPanel.Controls.Add(this.lblDestageOffset, 0, 6);
            this.DestageTableLayoutPanel.Controls.Add(this.lblDestageOffsetHz, 1, 6);
            this.DestageTableLayoutPanel.Controls.Add(this.nudDestageOffset, 2, 6);
            this.DestageTableLayoutPanel.Controls.Add(this.nudDestageBypassTime, 2, 5);
            this.DestageTableLayoutPanel.Controls.Add(this.lblDestageBypassTimeSec, 1, 5);
            this.DestageTableLayoutPanel.Controls.Add(this.lblDestageBypassTime, 0, 5);
            this.DestageTableLayoutPanel.Controls.Add(this.lblDestageBypassSpeed, 0, 4);
            this.DestageTableLayoutPanel.Controls.Add(this.lblDestageBypassSpeedHz, 1, 4);
            this.DestageTableLayoutPanel.Controls.Add(this.nudDestageBypassSpeed, 2, 4);
            this.DestageTableLayoutPanel.Controls.Add(this.lblDestageMode, 0, 0);
            this.DestageTableLayoutPanel.Name = "DestageTableLayoutPanel";
            // 
            // cbDestageMode
            // 
            resources.ApplyResources(this.cbDestageMode, "cbDestageMode");
            this.cbDestageMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDestageMode.FormattingEnabled = true;
            this.cbDestageMode.Name = "cbDestageMode";
            // 
            // lblDestageDelaySec
            // 
            resources.ApplyResources(this.lblDestageDelaySec, "lblDestageDelaySec");
            this.lblDestageDelaySec.Name = "lblDestageDelaySec";
            // 
            // lblDestageSpeed
            // 
            resources.ApplyResources(this.lblDestageSpeed, "lblDestageSpeed");
            this.lblDestageSpeed.Name = "lblDestageSpeed";
            // 
            // lblDestageDelay
            // 
            resources.ApplyResources(this.lblDestageDelay, "lblDestageDelay");
            this.lblDestageDelay.Name = "lblDestageDelay";
            // 
            // nudDestageDelay
            // 
            resources.ApplyResources(this.nudDestageDelay, "nudDestageDelay");
            this.nudDestageDelay.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.nudDestageDelay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDestageDelay.Name = "nudDestageDelay";
            this.nudDestageDelay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblDestageError
            // 
            resources.ApplyResources(this.lblDestageError, "lblDestageError");
            this.lblDestageError.Name = "lblDestageError";
            // 
            // lblDestageErrorUnit
            // 
            resources.ApplyResources(this.lblDestageErrorUnit, "lblDestageErrorUnit");
            this.lblDestageErrorUnit.Name = "lblDestageErrorUnit";
            // 
            // nudDestageSpeed
            // 
            resources.ApplyResources(this.nudDestageSpeed, "nudDestageSpeed");
            this.nudDestageSpeed.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.nudDestageSpeed.Name = "nudDestageSpeed";
            // 
            // nudDestageError
            // 
            resources.ApplyResources(this.nudDestageError, "nudDestageError");
            this.nudDestageError.DecimalPlaces = 1;
            this.nudDestageError.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudDestageError.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudDestageError.Minimum = new decimal(new int[] {
            32767,
            0,
            0,
            -2147418112});
            this.nudDestageError.Name = "nudDestageError";
            // 
            // lblDestageSpeedHz
            // 
            resources.ApplyResources(this.lblDestageSpeedHz, "lblDestageSpeedHz");
            this.lblDestageSpeedHz.Name = "lblDestageSpeedHz";
            // 
            // lblDestageOffset
            // 
            resources.ApplyResources(this.lblDestageOffset, "lblDestageOffset");
            this.lblDestageOffset.Name = "lblDestageOffset";
            // 
            // lblDestageOffsetHz
            // 
            resources.ApplyResources(this.lblDestageOffsetHz, "lblDestageOffsetHz");
            this.lblDestageOffsetHz.Name = "lblDestageOffsetHz";
            // 
            // nudDestageOffset
            // 
            resources.ApplyResources(this.nudDestageOffset, "nudDestageOffset");
            this.nudDestageOffset.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.nudDestageOffset.Name = "nudDestageOffset";
            // 
            // nudDestageBypassTime
            // 
            resources.ApplyResources(this.nudDestageBypassTime, "nudDestageBypassTime");
            this.nudDestageBypassTime.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.nudDestageBypassTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDestageBypassTime.Name = "nudDestageBypassTime";
            this.nudDestageBypassTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblDestageBypassTimeSec
            // 
            resources.ApplyResources(this.lblDestageBypassTimeSec, "lblDestageBypassTimeSec");
            this.lblDestageBypassTimeSec.Name = "lblDestageBypassTimeSec";
            // 
            // lblDestageBypassTime
            // 
            resources.ApplyResources(this.lblDestageBypassTime, "lblDestageBypassTime");
            this.lblDestageBypassTime.Name = "lblDestageBypassTime";
            // 
            // lblDestageBypassSpeed
            // 
            resources.ApplyResources(this.lblDestageBypassSpeed, "lblDestageBypassSpeed");
            this.lblDestageBypassSpeed.Name = "lblDestageBypassSpeed";
            // 
            // lblDestageBypassSpeedHz
            // 
            resources.ApplyResources(this.lblDestageBypassSpeedHz, "lblDestageBypassSpeedHz");
            this.lblDestageBypassSpeedHz.Name = "lblDestageBypassSpeedHz";
            // 
            // nudDestageBypassSpeed
            // 
            resources.ApplyResources(this.nudDestageBypassSpeed, "nudDestageBypassSpeed");
            this.nudDestageBypassSpeed.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.nudDestageBypassSpeed.Name = "nudDestageBypassSpeed";
            // 
            // lblDestageMode
            // 
            resources.ApplyResources(this.lblDestageMode, "lblDestageMode");
            this.lblDestageMode.Name = "lblDestageMode";
            // 
            // gbJockey
            // 
            this.gbJockey.Controls.Add(this.JockeyPumpTableLayoutPanel);
            resources.ApplyResources(this.gbJockey, "gbJockey");
            this.gbJockey.Name = "gbJockey";
            this.gbJockey.TabStop = false;
            // 
            // JockeyPumpTableLayoutPanel
            // 
            resources.ApplyResources(this.JockeyPumpTableLayoutPanel, "JockeyPumpTableLayoutPanel");
            this.JockeyPumpTableLayoutPanel.Controls.Add(this.lblJockeyStartPressure, 0, 1);
            this.JockeyPumpTableLayoutPanel.Controls.Add(this.nudJockeyStopPressure, 5, 0);
            this.JockeyPumpTableLayoutPanel.Controls.Add(this.lblJockeyStopPressureUnit, 4, 0);
            this.JockeyPumpTableLayoutPanel.Controls.Add(this.lblJockeyOnDelaySec, 4, 1);
            this.JockeyPumpTableLayoutPanel.Controls.Add(this.lblJockeyStopPressure, 3, 0);
            this.JockeyPumpTableLayoutPanel.Controls.Add(this.lblJockeyStartPressureUnit, 1, 1);
            this.JockeyPumpTableLayoutPanel.Controls.Add(this.nudJockeyStartPressure, 2, 1);
            this.JockeyPumpTableLayoutPanel.Controls.Add(this.cbJockey, 2, 0);
            this.JockeyPumpTableLayoutPanel.Controls.Add(this.lblJockey, 0, 0);
            this.JockeyPumpTableLayoutPanel.Controls.Add(this.nudJockeyOnDelay, 5, 1);
            this.JockeyPumpTableLayoutPanel.Controls.Add(this.lblJockeyOnDelay, 3, 1);
            this.JockeyPumpTableLayoutPanel.Name = "JockeyPumpTableLayoutPanel";
            // 
            // lblJockeyStartPressure
            // 
            resources.ApplyResources(this.lblJockeyStartPressure, "lblJockeyStartPressure");
            this.lblJockeyStartPressure.Name = "lblJockeyStartPressure";
            // 
            // nudJockeyStopPressure
            // 
            resources.ApplyResources(this.nudJockeyStopPressure, "nudJockeyStopPressure");
            this.nudJockeyStopPressure.DecimalPlaces = 1;
            this.nudJockeyStopPressure.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudJockeyStopPressure.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            65536});
            this.nudJockeyStopPressure.Name = "nudJockeyStopPressure";
            // 
            // lblJockeyStopPressureUnit
            // 
            resources.ApplyResources(this.lblJockeyStopPressureUnit, "lblJockeyStopPressureUnit");
            this.lblJockeyStopPressureUnit.Name = "lblJockeyStopPressureUnit";
            // 
            // lblJockeyOnDelaySec
            // 
            resources.ApplyResources(this.lblJockeyOnDelaySec, "lblJockeyOnDelaySec");
            this.lblJockeyOnDelaySec.Name = "lblJockeyOnDelaySec";
            // 
            // lblJockeyStopPressure
            // 
            resources.ApplyResources(this.lblJockeyStopPressure, "lblJockeyStopPressure");
            this.lblJockeyStopPressure.Name = "lblJockeyStopPressure";
            // 
            // lblJockeyStartPressureUnit
            // 
            resources.ApplyResources(this.lblJockeyStartPressureUnit, "lblJockeyStartPressureUnit");
            this.lblJockeyStartPressureUnit.Name = "lblJockeyStartPressureUnit";
            // 
            // nudJockeyStartPressure
            // 
            resources.ApplyResources(this.nudJockeyStartPressure, "nudJockeyStartPressure");
            this.nudJockeyStartPressure.DecimalPlaces = 1;
            this.nudJockeyStartPressure.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudJockeyStartPressure.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            65536});
            this.nudJockeyStartPressure.Name = "nudJockeyStartPressure";
            // 
            // cbJockey
            // 
            resources.ApplyResources(this.cbJockey, "cbJockey");
            this.cbJockey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbJockey.FormattingEnabled = true;
            this.cbJockey.Name = "cbJockey";
            // 
            // lblJockey
            // 
            resources.ApplyResources(this.lblJockey, "lblJockey");
            this.lblJockey.Name = "lblJockey";
            // 
            // nudJockeyOnDelay
            // 
            resources.ApplyResources(this.nudJockeyOnDelay, "nudJockeyOnDelay");
            this.nudJockeyOnDelay.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.nudJockeyOnDelay.Name = "nudJockeyOnDelay";
            // 
            // lblJockeyOnDelay
            // 
            resources.ApplyResources(this.lblJockeyOnDelay, "lblJockeyOnDelay");
            this.lblJockeyOnDelay.Name = "lblJockeyOnDelay";
            // 
            // RsxOBPump2StageDestage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbDestage);
            this.Controls.Add(this.gbJockey);
            this.Controls.Add(this.gbStage);
            this.Controls.Add(this.lbl_No_Expansion);
            this.Name = "RsxOBPump2StageDestage";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Ignored;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Ignored;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Ignored;
            this.gbStage.ResumeLayout(false);
            this.StageTableLayoutPanel.ResumeLayout(false);
            this.StageTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudStageError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStageOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStageSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStageBypassTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNbExtPump)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStageBypassSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStageDelay)).EndInit();
            this.gbDestage.ResumeLayout(false);
            this.DestageTableLayoutPanel.ResumeLayout(false);
            this.DestageTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDestageDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDestageSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDestageError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDestageOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDestageBypassTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDestageBypassSpeed)).EndInit();
            this.gbJockey.ResumeLayout(false);
            this.JockeyPumpTableLayoutPanel.ResumeLayout(false);
            this.JockeyPumpTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudJockeyStopPressure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudJockeyStartPressure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudJockeyOnDelay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        /// <summary>
        /// Sits straight on the panel rather than inside a group box. Its text and placement come
        /// only from the resource file.
        /// </summary>
        private System.Windows.Forms.Label lbl_No_Expansion;
        /// <summary>
        /// Holds StageTableLayoutPanel, which puts the stage labels, units and inputs on a grid of
        /// six columns and five rows.
        /// </summary>
        private System.Windows.Forms.GroupBox gbStage;
        private System.Windows.Forms.Label lblStageOffset;
        private System.Windows.Forms.Label lblStageByPassTime;
        private System.Windows.Forms.Label lblStageByPassSpeed;
        private System.Windows.Forms.Label lblStageDelay;
        private System.Windows.Forms.Label lblStageError;
        private System.Windows.Forms.Label lblStageSpeed;
        private System.Windows.Forms.Label lblStageMode;
        private System.Windows.Forms.Label lblDutySharing;
        private System.Windows.Forms.Label lblnbPump;
        private System.Windows.Forms.GroupBox gbDestage;
        private System.Windows.Forms.GroupBox gbJockey;
        private System.Windows.Forms.Label lblStageOffsetHz;
        private System.Windows.Forms.Label lblStageBypassTimeSec;
        private System.Windows.Forms.Label lblStageBypassSpeedHz;
        private System.Windows.Forms.Label lblStageDelaySec;
        private System.Windows.Forms.Label lblStageErrorUnit;
        private System.Windows.Forms.Label lblStageSpeedHz;
        private System.Windows.Forms.Label lblNbPumpPmp;
        private System.Windows.Forms.ComboBox cbStageMode;
        private System.Windows.Forms.ComboBox cbDutySharing;
        /// <summary>
        /// Shows one decimal place and steps by 0.1. Its range is 0 to 3276.7, because the maximum
        /// is built from 32767 with a decimal scale of 1, and the minimum is the NumericUpDown
        /// default of 0.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudStageError;
        /// <summary>
        /// Allows whole values from 0 to 250. Entering it shows WARNING_PUMP2_STAGE_4.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudStageSpeed;
        /// <summary>
        /// Ranges from 1 to 3600 and starts at 1. The stage and destage bypass time fields and the
        /// destage delay field use the same limits.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudStageDelay;
        private System.Windows.Forms.NumericUpDown nudStageBypassSpeed;
        private System.Windows.Forms.NumericUpDown nudStageBypassTime;
        private System.Windows.Forms.NumericUpDown nudStageOffset;
        /// <summary>
        /// Accepts 0 to 3 and is bound to STAGE_1_PATH.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudNbExtPump;
        /// <summary>
        /// The destage grid uses three columns: caption, unit, then input. Rows 0 to 6 follow the
        /// order of the destage paths.
        /// </summary>
        private System.Windows.Forms.Label lblDestageOffsetHz;
        private System.Windows.Forms.Label lblDestageBypassTimeSec;
        private System.Windows.Forms.Label lblDestageBypassSpeedHz;
        private System.Windows.Forms.Label lblDestageDelaySec;
        private System.Windows.Forms.Label lblDestageErrorUnit;
        private System.Windows.Forms.Label lblDestageSpeedHz;
        private System.Windows.Forms.Label lblDestageOffset;
        private System.Windows.Forms.Label lblDestageBypassTime;
        private System.Windows.Forms.Label lblDestageBypassSpeed;
        private System.Windows.Forms.Label lblDestageDelay;
        private System.Windows.Forms.Label lblDestageError;
        private System.Windows.Forms.Label lblDestageSpeed;
        private System.Windows.Forms.Label lblDestageMode;
        private System.Windows.Forms.NumericUpDown nudDestageOffset;
        /// <summary>
        /// Mirrors the stage error field with a range of -3276.7 to 0. The minimum's flag word sets
        /// both the sign bit and a scale of 1 on 32767, and the maximum is zero.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudDestageError;
        private System.Windows.Forms.NumericUpDown nudDestageBypassTime;
        /// <summary>
        /// Like the other speed and offset fields, it allows 0 to 250. Entering it shows
        /// WARNING_PUMP2_DESTAGE_5.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudDestageBypassSpeed;
        private System.Windows.Forms.NumericUpDown nudDestageDelay;
        private System.Windows.Forms.NumericUpDown nudDestageSpeed;
        private System.Windows.Forms.ComboBox cbDestageMode;
        private System.Windows.Forms.Label lblJockeyOnDelaySec;
        private System.Windows.Forms.Label lblJockeyStopPressureUnit;
        private System.Windows.Forms.Label lblJockeyOnDelay;
        private System.Windows.Forms.Label lblJockeyStopPressure;
        private System.Windows.Forms.Label lblJockeyStartPressureUnit;
        /// <summary>
        /// The stop and start pressure fields both allow 0 to 3276.7 in steps of 0.1. Entering
        /// either shows its own jockey warning.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudJockeyStopPressure;
        /// <summary>
        /// Allows 0 to 3600 and sets no minimum, so unlike the other delay fields it can be 0.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudJockeyOnDelay;
        private System.Windows.Forms.Label lblJockeyStartPressure;
        private System.Windows.Forms.Label lblJockey;
        private System.Windows.Forms.NumericUpDown nudJockeyStartPressure;
        /// <summary>
        /// Like the other combo boxes, it is a drop-down list, so the user can only pick from its
        /// items and cannot type free text.
        /// </summary>
        private System.Windows.Forms.ComboBox cbJockey;
        /// <summary>
        /// Controls are placed by column and row. The one exception is lblStageDelaySec, which is
        /// added without a cell and so takes the next free cell in the grid.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel StageTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel DestageTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel JockeyPumpTableLayoutPanel;
    }
}
