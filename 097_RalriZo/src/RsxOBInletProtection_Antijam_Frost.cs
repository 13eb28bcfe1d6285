/*
 * A settings panel with three groups of editors: inlet protection, anti-jam and frost protection.
 * The constructor builds every control and its numeric range in InitializeComponent. LinkInterface
 * is then called with true or false and passes each combo box, numeric up-down and unit label,
 * with its parameter path, to the base class link helpers. When some numeric fields get focus,
 * OnNumericUpDownEnter puts a warning on the status bar and then defers to the base handler.
 * Controls and paths are kept in step only by hand, so adding a field means adding its path
 * constant, its control and its line in LinkInterface.
 */
namespace RalriZo
{
    using RsxOBFunctionalPanel;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    
    public class RsxOBInletProtection_Antijam_Frost : RsxOBFunctionalPanel
    {
        /// <summary>
        /// Fixed name that the OptionBoardName override hands back to the base panel.
        /// </summary>
        private const string OPTION_BOARD_NAME = "Water Solution";
        /// <summary>
        /// Every path below has the same two-part form and is used by exactly one line in
        /// LinkInterface, apart from the unit paths, which several labels share.
        /// </summary>
        private const string INLET_PRO_1_PATH = "PRM#INLET_PRO_1|ATB#Value"; // Inlet protection
        private const string INLET_PRO_2_PATH = "PRM#INLET_PRO_2|ATB#Value"; // Inlet source
        private const string INLET_PRO_3_PATH = "PRM#INLET_PRO_3|ATB#Value"; // Acceptable pressure
        private const string INLET_PRO_4_PATH = "PRM#INLET_PRO_4|ATB#Value"; // Unacceptable pressure
        private const string INLET_PRO_5_PATH = "PRM#INLET_PRO_5|ATB#Value"; // Maximum compensation
        private const string ANTI_JAM_1_PATH = "PRM#ANTI_JAM_1|ATB#Value"; // Anti jam
        private const string ANTI_JAM_2_PATH = "PRM#ANTI_JAM_2|ATB#Value"; // Trigger mode
        private const string ANTI_JAM_3_PATH = "PRM#ANTI_JAM_3|ATB#Value"; // Number of cycle
        private const string ANTI_JAM_4_PATH = "PRM#ANTI_JAM_4|ATB#Value"; // Cycle current limit
        private const string ANTI_JAM_5_PATH = "PRM#ANTI_JAM_5|ATB#Value"; // Cycle current time
        private const string ANTI_JAM_6_PATH = "PRM#ANTI_JAM_6|ATB#Value"; // Cycle stop time
        private const string ANTI_JAM_7_PATH = "PRM#ANTI_JAM_7|ATB#Value"; // Cycle forward speed
        private const string ANTI_JAM_8_PATH = "PRM#ANTI_JAM_8|ATB#Value"; // Forward time
        private const string ANTI_JAM_9_PATH = "PRM#ANTI_JAM_9|ATB#Value"; // Cycle reverse speed
        private const string ANTI_JAM_10_PATH = "PRM#ANTI_JAM_10|ATB#Value"; // Reverse time
        private const string ANTI_JAM_11_PATH = "PRM#ANTI_JAM_11|ATB#Value"; // Anti jam acceleration
        private const string ANTI_JAM_12_PATH = "PRM#ANTI_JAM_12|ATB#Value"; // Anti jam deceleration
        private const string FROST_PRO_1_PATH = "PRM#FROST_PRO_1|ATB#Value"; // Frost protection
        private const string FROST_PRO_2_PATH = "PRM#FROST_PRO_2|ATB#Value"; // Frost feedback
        private const string FROST_PRO_3_PATH = "PRM#FROST_PRO_3|ATB#Value"; // Alarm temperature
        private const string FROST_PRO_4_PATH = "PRM#FROST_PRO_4|ATB#Value"; // Protection temperature
        private const string FROST_PRO_5_PATH = "PRM#FROST_PRO_5|ATB#Value"; // Actual temperature
        private const string FROST_PRO_6_PATH = "PRM#FROST_PRO_6|ATB#Value"; // Frost PID reference
        /// <summary>
        /// Protected rather than private, so derived panels can bind their own unit labels to the
        /// same paths.
        /// </summary>
        protected const string PRESSURE_UNIT_PATH = "PRM#PRESSURE_UNIT|ATB#Value";
        protected const string TEMPERATURE_UNIT_PATH = "PRM#TEMPERATURE_UNIT|ATB#Value";
        /// <summary>
        /// Checked for null in Dispose before it is disposed.
        /// </summary>
        private IContainer components;
        private GroupBox gbInletProtection;
        private GroupBox gbAntiJam;
        private GroupBox gbFrost;
        private Label lbl_No_Expansion;
        private NumericUpDown nudUnacceptablePressure;
        private NumericUpDown nudMaximumCompensation;
        private NumericUpDown nudAcceptablePressure;
        private ComboBox cbInletSource;
        private ComboBox cbInletProtection;
        private Label lblMaximumCompensationUnit;
        private Label lblUnacceptablePressureUnit;
        private Label lblAcceptablePressureUnit;
        private Label lblUnaccPressure;
        private Label lblInletSource;
        private Label lblMaxCompensation;
        private Label lblAcceptablePressure;
        private Label lblInletProtection;
        private NumericUpDown nudAntiJamDec;
        private NumericUpDown nudReverseTime;
        private NumericUpDown nudForwardTime;
        private NumericUpDown nudStopTime;
        private NumericUpDown nudCurrent;
        private NumericUpDown nudAntiJamAcc;
        private NumericUpDown nudReverseSpeed;
        private NumericUpDown nudForwardSpeed;
        private NumericUpDown nudCurrentTime;
        private NumericUpDown nudNbCycles;
        private ComboBox cbTrigger;
        private ComboBox cbAntiJam;
        private Label lblTrigger;
        private Label lblAntiJamAcc;
        private Label lblReverseSpeed;
        private Label lblForwardSpeed;
        private Label lblCurrentTime;
        private Label lblNumberofCycles;
        private Label lblAntiJam;
        private Label lblAntiJamDecSec;
        private Label lblReverseTimeSec;
        private Label lblForwardTimeSec;
        private Label lblStopTimeSec;
        private Label lblCurrentA;
        private Label lblAntiJamAccSec;
        private Label lblReverseSpeedHz;
        private Label lblForwardSpeedHz;
        private Label lblCurrentTimeSec;
        private Label lblAntiJamDec;
        private Label lblReverseTime;
        private Label lblForwardTime;
        private Label lblStopTime;
        private Label lblCurrent;
        private NumericUpDown nudProtectionTemp;
        private NumericUpDown nudAlarmTemp;
        private ComboBox cbFrostFeedBack;
        private ComboBox cbFrostProtection;
        private Label lblAlarmTempUnit;
        private Label lblActualTempUnit;
        private Label lblProtectionTempUnit;
        private Label lblFrostPIDRefUnit;
        private Label lblFrostPIDRef;
        private Label label5;
        private Label lblFrostFeedback;
        private Label lblActualTemp;
        private Label lblAlarmTemp;
        private Label lblFrostProtection;
        private NumericUpDown nudFrostPIDRef;
        private NumericUpDown nudActualTemp;
        /// <summary>
        /// The three table panels hold the grid cells that each group box lays out.
        /// </summary>
        private TableLayoutPanel FrostProtectionTableLayoutPanel;
        private TableLayoutPanel AntiJamTableLayoutPanel;
        private TableLayoutPanel InletProtectionTableLayoutPanel;
        
        /// <summary>
        /// The constructor must finish before LinkInterface runs, because every control field is
        /// created in InitializeComponent.
        /// </summary>
        public RsxOBInletProtection_Antijam_Frost()
        {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Read-only override that always returns the same constant, whatever state the panel is
        /// in.
        /// </summary>
        protected override string OptionBoardName
        {
            get
            {
                return OPTION_BOARD_NAME;
            }
        }
        
        /// <summary>
        /// The same list of calls runs for linkState true and false, so linking and unlinking cover
        /// exactly the same controls. The base call comes first, before any control is linked.
        /// </summary>
        public override void LinkInterface(bool linkState)
        {
            base.LinkInterface(linkState);
            base.LinkComboBox(linkState, cbInletProtection, INLET_PRO_1_PATH);
            base.LinkComboBox(linkState, cbInletSource, INLET_PRO_2_PATH);
            base.LinkNumericUpDown(linkState, nudAcceptablePressure, INLET_PRO_3_PATH);
            base.LinkNumericUpDown(linkState, nudUnacceptablePressure, INLET_PRO_4_PATH);
            base.LinkNumericUpDown(linkState, nudMaximumCompensation, INLET_PRO_5_PATH);
            // All three pressure unit labels bind to one path, so a single unit setting drives all
            // of them.
            base.LinkLabelControl(linkState, lblAcceptablePressureUnit, PRESSURE_UNIT_PATH);
            base.LinkLabelControl(linkState, lblUnacceptablePressureUnit, PRESSURE_UNIT_PATH);
            base.LinkLabelControl(linkState, lblMaximumCompensationUnit, PRESSURE_UNIT_PATH);
            base.LinkComboBox(linkState, cbAntiJam, ANTI_JAM_1_PATH);
            base.LinkComboBox(linkState, cbTrigger, ANTI_JAM_2_PATH);
            base.LinkNumericUpDown(linkState, nudNbCycles, ANTI_JAM_3_PATH);
            base.LinkNumericUpDown(linkState, nudCurrent, ANTI_JAM_4_PATH);
            base.LinkNumericUpDown(linkState, nudCurrentTime, ANTI_JAM_5_PATH);
            base.LinkNumericUpDown(linkState, nudStopTime, ANTI_JAM_6_PATH);
            base.LinkNumericUpDown(linkState, nudForwardSpeed, ANTI_JAM_7_PATH);
            base.LinkNumericUpDown(linkState, nudForwardTime, ANTI_JAM_8_PATH);
            base.LinkNumericUpDown(linkState, nudReverseSpeed, ANTI_JAM_9_PATH);
            base.LinkNumericUpDown(linkState, nudReverseTime, ANTI_JAM_10_PATH);
            base.LinkNumericUpDown(linkState, nudAntiJamAcc, ANTI_JAM_11_PATH);
            base.LinkNumericUpDown(linkState, nudAntiJamDec, ANTI_JAM_12_PATH);
            base.LinkComboBox(linkState, cbFrostProtection, FROST_PRO_1_PATH);
            base.LinkComboBox(linkState, cbFrostFeedBack, FROST_PRO_2_PATH);
            base.LinkNumericUpDown(linkState, nudAlarmTemp, FROST_PRO_3_PATH);
            base.LinkNumericUpDown(linkState, nudProtectionTemp, FROST_PRO_4_PATH);
            base.LinkNumericUpDown(linkState, nudActualTemp, FROST_PRO_5_PATH);
            base.LinkNumericUpDown(linkState, nudFrostPIDRef, FROST_PRO_6_PATH);
            // These four calls go through this rather than base. Without an override in this
            // class, both resolve to the same method.
            this.LinkLabelControl(linkState,lblAlarmTempUnit , TEMPERATURE_UNIT_PATH);
            this.LinkLabelControl(linkState, lblProtectionTempUnit , TEMPERATURE_UNIT_PATH);
            this.LinkLabelControl(linkState, lblActualTempUnit, TEMPERATURE_UNIT_PATH);
            // The PID reference unit label is bound to the pressure unit path, not the temperature
            // one, unlike the three labels above it.
            this.LinkLabelControl(linkState, lblFrostPIDRefUnit, PRESSURE_UNIT_PATH);
        }
        
        /// <summary>
        /// Runs when a numeric up-down gets focus. Five fields get a warning message: acceptable
        /// and unacceptable pressure, current, forward speed and reverse speed.
        /// </summary>
        protected override void OnNumericUpDownEnter(object sender, EventArgs e)
        {
            // Senders of other types skip the checks, but they still reach the base handler below.
            if ((sender is NumericUpDown))
            {
                // Pump2 Inlet prot
                if ((sender == nudAcceptablePressure))
                {
                    base.SetWarningStatusBarMessage(RalriZo.Resources.WARNING_PUMP2_INLET_PRO_3);
                }
                if ((sender == nudUnacceptablePressure))
                {
                    base.SetWarningStatusBarMessage(RalriZo.Resources.WARNING_PUMP2_INLET_PRO_4);
                }
                
                // Pump2 Jam antijam
                if ((sender == nudCurrent))
                {
                    base.SetWarningStatusBarMessage(RalriZo.Resources.WARNING_PUMP2_ANTI_JAM_4);
                }
                if ((sender == nudForwardSpeed))
                {
                    base.SetWarningStatusBarMessage(RalriZo.Resources.WARNING_PUMP2_ANTI_JAM_7);
                }
                if ((sender == nudReverseSpeed))
                {
                    base.SetWarningStatusBarMessage(RalriZo.Resources.WARNING_PUMP2_ANTI_JAM_9);
                }
            }
            // This runs for every sender, after any warning message has already been set.
            base.OnNumericUpDownEnter(sender, e);
        }
        
        /// <summary>
        /// Standard dispose pattern. When disposing is false, only the base runs and the component
        /// container is left untouched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Decimal bounds use the four-int constructor, where bits 16–23 of the last int hold the
        /// scale and bit 31 holds the sign. So {1,0,0,65536} is 0.1, {32767,0,0,65536} is 3276.7,
        /// {32767,0,0,-2147418112} is -3276.7 and {250,0,0,-2147483648} is -250. The reverse speed
        /// field therefore only accepts values from -250 to 0. The cycle count, current time and
        /// stop time fields have a minimum and start value of 1. Layout is suspended and each
        /// NumericUpDown goes through BeginInit before its properties are set, then resumed and
        /// ended in the same grouping at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RsxOBInletProtection_Antijam_Frost));
            this.gbInletProtection = new System.Windows.Forms.GroupBox();
            this.InletProtectionTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblMaxCompensation = new System.Windows.Forms.Label();
            this.nudUnacceptablePressure = new System.Windows.Forms.NumericUpDown();
            this.lblMaximumCompensationUnit = new System.Windows.Forms.Label();
            this.cbInletSource = new System.Windows.Forms.ComboBox();
            this.nudAcceptablePressure = new System.Windows.Forms.NumericUpDown();
            this.lblUnacceptablePressureUnit = new System.Windows.Forms.Label();
            this.nudMaximumCompensation = new System.Windows.Forms.NumericUpDown();
            this.lblUnaccPressure = new System.Windows.Forms.Label();
            this.lblInletSource = new System.Windows.Forms.Label();
            this.cbInletProtection = new System.Windows.Forms.ComboBox();
            this.lblAcceptablePressureUnit = new System.Windows.Forms.Label();
            this.lblAcceptablePressure = new System.Windows.Forms.Label();
            this.lblInletProtection = new System.Windows.Forms.Label();
            this.gbAntiJam = new System.Windows.Forms.GroupBox();
            this.AntiJamTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblForwardTime = new System.Windows.Forms.Label();
            this.lblTrigger = new System.Windows.Forms.Label();
            this.lblStopTime = new System.Windows.Forms.Label();
            this.lblReverseTime = new System.Windows.Forms.Label();
            this.lblCurrent = new System.Windows.Forms.Label();
            this.lblAntiJam = new System.Windows.Forms.Label();
            this.lblAntiJamDec = new System.Windows.Forms.Label();
            this.lblAntiJamDecSec = new System.Windows.Forms.Label();
            this.lblNumberofCycles = new System.Windows.Forms.Label();
            this.lblReverseTimeSec = new System.Windows.Forms.Label();
            this.lblCurrentTime = new System.Windows.Forms.Label();
            this.lblForwardTimeSec = new System.Windows.Forms.Label();
            this.lblForwardSpeed = new System.Windows.Forms.Label();
            this.lblStopTimeSec = new System.Windows.Forms.Label();
            this.lblReverseSpeed = new System.Windows.Forms.Label();
            this.lblCurrentA = new System.Windows.Forms.Label();
            this.lblAntiJamAcc = new System.Windows.Forms.Label();
            this.lblAntiJamAccSec = new System.Windows.Forms.Label();
            this.lblCurrentTimeSec = new System.Windows.Forms.Label();
            this.lblReverseSpeedHz = new System.Windows.Forms.Label();
            this.lblForwardSpeedHz = new System.Windows.Forms.Label();
            this.cbAntiJam = new System.Windows.Forms.ComboBox();
            this.nudNbCycles = new System.Windows.Forms.NumericUpDown();
            this.nudAntiJamDec = new System.Windows.Forms.NumericUpDown();
            this.nudCurrentTime = new System.Windows.Forms.NumericUpDown();
            this.nudReverseTime = new System.Windows.Forms.NumericUpDown();
            this.nudForwardSpeed = new System.Windows.Forms.NumericUpDown();
            this.nudForwardTime = new System.Windows.Forms.NumericUpDown();
            this.nudReverseSpeed = new System.Windows.Forms.NumericUpDown();
            this.nudStopTime = new System.Windows.Forms.NumericUpDown();
            this.nudAntiJamAcc = new System.Windows.Forms.NumericUpDown();
            this.nudCurrent = new System.Windows.Forms.NumericUpDown();
            this.cbTrigger = new System.Windows.Forms.ComboBox();
            this.gbFrost = new System.Windows.Forms.GroupBox();
            this.FrostProtectionTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblFrostFeedback = new System.Windows.Forms.Label();
            this.lblFrostPIDRefUnit = new System.Windows.Forms.Label();
            this.nudFrostPIDRef = new System.Windows.Forms.NumericUpDown();
            this.lblProtectionTempUnit = new System.Windows.Forms.Label();
            this.nudProtectionTemp = new System.Windows.Forms.NumericUpDown();
            this.lblFrostPIDRef = new System.Windows.Forms.Label();
            this.cbFrostFeedBack = new System.Windows.Forms.ComboBox();
            this.lblActualTempUnit = new System.Windows.Forms.Label();
            this.lblFrostProtection = new System.Windows.Forms.Label();
            this.lblAlarmTemp = new System.Windows.Forms.Label();
            this.lblActualTemp = new System.Windows.Forms.Label();
            this.lblAlarmTempUnit = new System.Windows.Forms.Label();
            this.cbFrostProtection = new System.Windows.Forms.ComboBox();
            this.nudActualTemp = new System.Windows.Forms.NumericUpDown();
            this.nudAlarmTemp = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.lbl_No_Expansion = new System.Windows.Forms.Label();
            this.gbInletProtection.SuspendLayout();
            this.InletProtectionTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudUnacceptablePressure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAcceptablePressure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaximumCompensation)).BeginInit();
            this.gbAntiJam.SuspendLayout();
            this.AntiJamTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNbCycles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAntiJamDec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCurrentTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudReverseTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudForwardSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudForwardTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudReverseSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStopTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAntiJamAcc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCurrent)).BeginInit();
            this.gbFrost.SuspendLayout();
            this.FrostProtectionTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFrostPIDRef)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudProtectionTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudActualTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAlarmTemp)).BeginInit();
            this.SuspendLayout();
            // 
            // gbInletProtection
            // 
            this.gbInletProtection.Controls.Add(this.InletProtectionTableLayoutPanel);
            resources.ApplyResources(this.gbInletProtection, "gbInletProtection");
            this.gbInletProtection.Name = "gbInletProtection";
            this.gbInletProtection.TabStop = false;
            // 
            // InletProtectionTableLayoutPanel
            // 
            resources.ApplyResources(this.InletProtectionTableLayoutPanel, "InletProtectionTableLayoutPanel");
            this.InletProtectionTableLayoutPanel.Controls.Add(this.lblMaxCompensation, 0, 2);
            this.InletProtectionTableLayoutPanel.Controls.Add(this.nudUnacceptablePressure, 5, 1);
            this.InletProtectionTableLayoutPanel.Controls.Add(this.lblMaximumCompensationUnit, 1, 2);
            this.InletProtectionTableLayoutPanel.Controls.Add(this.cbInletSource, 5, 0);
            this.InletProtectionTableLayoutPanel.Controls.Add(this.nudAcceptablePressure, 2, 1);
            this.InletProtectionTableLayoutPanel.Controls.Add(this.lblUnacceptablePressureUnit, 4, 1);
            this.InletProtectionTableLayoutPanel.Controls.Add(this.nudMaximumCompensation, 2, 2);
            this.InletProtectionTableLayoutPanel.Controls.Add(this.lblUnaccPressure, 3, 1);
            this.InletProtectionTableLayoutPanel.Controls.Add(this.lblInletSource, 3, 0);
            this.InletProtectionTableLayoutPanel.Controls.Add(this.cbInletProtection, 2, 0);
            this.InletProtectionTableLayoutPanel.Controls.Add(this.lblAcceptablePressureUnit, 1, 1);
            this.InletProtectionTableLayoutPanel.Controls.Add(this.lblAcceptablePressure, 0, 1);
            this.InletProtectionTableLayoutPanel.Controls.Add(this.lblInletProtection, 0, 0);
            this.InletProtectionTableLayoutPanel.Name = "InletProtectionTableLayoutPanel";
            // 
            // lblMaxCompensation
            // 
            resources.ApplyResources(this.lblMaxCompensation, "lblMaxCompensation");
            this.lblMaxCompensation.Name = "lblMaxCompensation";
            // 
            // nudUnacceptablePressure
            // 
            resources.ApplyResources(this.nudUnacceptablePressure, "nudUnacceptablePressure");
            this.nudUnacceptablePressure.DecimalPlaces = 1;
            this.nudUnacceptablePressure.Increment = new decimal(new Int32[4] { 1, 0, 0, 65536 });
            this.nudUnacceptablePressure.Maximum = new decimal(new Int32[4] { 32767, 0, 0, 0 });
            this.nudUnacceptablePressure.Name = "nudUnacceptablePressure";
            // 
            // lblMaximumCompensationUnit
            // 
            resources.ApplyResources(this.lblMaximumCompensationUnit, "lblMaximumCompensationUnit");
            this.lblMaximumCompensationUnit.Name = "lblMaximumCompensationUnit";
            // 
            // cbInletSource
            // 
            resources.ApplyResources(this.cbInletSource, "cbInletSource");
            this.cbInletSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInletSource.FormattingEnabled = true;
            this.cbInletSource.Name = "cbInletSource";
            // 
            // nudAcceptablePressure
            // 
            resources.ApplyResources(this.nudAcceptablePressure, "nudAcceptablePressure");
            this.nudAcceptablePressure.DecimalPlaces = 1;
            this.nudAcceptablePressure.Increment = new decimal(new Int32[4] { 1, 0, 0, 65536 });
            this.nudAcceptablePressure.Maximum = new decimal(new Int32[4] { 32767, 0, 0, 0 });
            this.nudAcceptablePressure.Name = "nudAcceptablePressure";
            // 
            // lblUnacceptablePressureUnit
            // 
            resources.ApplyResources(this.lblUnacceptablePressureUnit, "lblUnacceptablePressureUnit");
            this.lblUnacceptablePressureUnit.Name = "lblUnacceptablePressureUnit";
            // 
            // nudMaximumCompensation
            // 
            resources.ApplyResources(this.nudMaximumCompensation, "nudMaximumCompensation");
            this.nudMaximumCompensation.DecimalPlaces = 1;
            this.nudMaximumCompensation.Increment = new decimal(new Int32[4] { 1, 0, 0, 65536 });
            this.nudMaximumCompensation.Maximum = new decimal(new Int32[4] { 32767, 0, 0, 0 });
            this.nudMaximumCompensation.Name = "nudMaximumCompensation";
            // 
            // lblUnaccPressure
            // 
            resources.ApplyResources(this.lblUnaccPressure, "lblUnaccPressure");
            this.lblUnaccPressure.Name = "lblUnaccPressure";
            // 
            // lblInletSource
            // 
            resources.ApplyResources(this.lblInletSource, "lblInletSource");
            this.lblInletSource.Name = "lblInletSource";
            // 
            // cbInletProtection
            // 
            resources.ApplyResources(this.cbInletProtection, "cbInletProtection");
            this.cbInletProtection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInletProtection.FormattingEnabled = true;
            this.cbInletProtection.Name = "cbInletProtection";
            // 
            // lblAcceptablePressureUnit
            // 
            resources.ApplyResources(this.lblAcceptablePressureUnit, "lblAcceptablePressureUnit");
            this.lblAcceptablePressureUnit.Name = "lblAcceptablePressureUnit";
            // 
            // lblAcceptablePressure
            // 
            resources.ApplyResources(this.lblAcceptablePressure, "lblAcceptablePressure");
            this.lblAcceptablePressure.Name = "lblAcceptablePressure";
            // 
            // lblInletProtection
            // 
            resources.ApplyResources(this.lblInletProtection, "lblInletProtection");
            this.lblInletProtection.Name = "lblInletProtection";
            // 
            // gbAntiJam
            // 
            this.gbAntiJam.Controls.Add(this.AntiJamTableLayoutPanel);
            resources.ApplyResources(this.gbAntiJam, "gbAntiJam");
            this.gbAntiJam.Name = "gbAntiJam";
            this.gbAntiJam.TabStop = false;
            // 
            // AntiJamTableLayoutPanel
            // 
            resources.ApplyResources(this.AntiJamTableLayoutPanel, "AntiJamTableLayoutPanel");
            this.AntiJamTableLayoutPanel.Controls.Add(this.lblForwardTime, 3, 3);
            this.AntiJamTableLayoutPanel.Controls.Add(this.lblTrigger, 3, 0);
            this.AntiJamTableLayoutPanel.Controls.Add(this.lblStopTime, 3, 2);
            this.AntiJamTableLayoutPanel.Controls.Add(this.lblReverseTime, 3, 4);
            this.AntiJamTableLayoutPanel.Controls.Add(this.lblCurrent, 3, 1);
            this.AntiJamTableLayoutPanel.Controls.Add(this.lblAntiJam, 0, 0);
            this.AntiJamTableLayoutPanel.Controls.Add(this.lblAntiJamDec, 3, 5);
            this.AntiJamTableLayoutPanel.Controls.Add(this.lblAntiJamDecSec, 4, 5);
            this.AntiJamTableLayoutPanel.Controls.Add(this.lblNumberofCycles, 0, 1);
            this.AntiJamTableLayoutPanel.Controls.Add(this.lblReverseTimeSec, 4, 4);
            this.AntiJamTableLayoutPanel.Controls.Add(this.lblCurrentTime, 0, 2);
            this.AntiJamTableLayoutPanel.Controls.Add(this.lblForwardTimeSec, 4, 3);
            this.AntiJamTableLayoutPanel.Controls.Add(this.lblForwardSpeed, 0, 3);
            this.AntiJamTableLayoutPanel.Controls.Add(this.lblStopTimeSec, 4, 2);
            this.AntiJamTableLayoutPanel.Controls.Add(this.lblReverseSpeed, 0, 4);
            this.AntiJamTableLayoutPanel.Controls.Add(this.lblCurrentA, 4, 1);
            this.AntiJamTableLayoutPanel.Controls.Add(this.lblAntiJamAcc, 0, 5);
            this.AntiJamTableLayoutPanel.Controls.Add(this.lblAntiJamAccSec, 1, 5);
            this.AntiJamTableLayoutPanel.Controls.Add(this.lblCurrentTimeSec, 1, 2);
            this.AntiJamTableLayoutPanel.Controls.Add(this.lblReverseSpeedHz, 1, 4);
            this.AntiJamTableLayoutPanel.Controls.Add(this.lblForwardSpeedHz, 1, 3);
            this.AntiJamTableLayoutPanel.Controls.Add(this.cbAntiJam, 2, 0);
            this.AntiJamTableLayoutPanel.Controls.Add(this.nudNbCycles, 2, 1);
            this.AntiJamTableLayoutPanel.Controls.Add(this.nudAntiJamDec, 5, 5);
            this.AntiJamTableLayoutPanel.Controls.Add(this.nudCurrentTime, 2, 2);
            this.AntiJamTableLayoutPanel.Controls.Add(this.nudReverseTime, 5, 4);
            this.AntiJamTableLayoutPanel.Controls.Add(this.nudForwardSpeed, 2, 3);
            this.AntiJamTableLayoutPanel.Controls.Add(this.nudForwardTime, 5, 3);
            this.AntiJamTableLayoutPanel.Controls.Add(this.nudReverseSpeed, 2, 4);
            this.AntiJamTableLayoutPanel.Controls.Add(this.nudStopTime, 5, 2);
            this.AntiJamTableLayoutPanel.Controls.Add(this.nudAntiJamAcc, 2, 5);
            this.AntiJamTableLayoutPanel.Controls.Add(this.nudCurrent, 5, 1);
            this.AntiJamTableLayoutPanel.Controls.Add(this.cbTrigger, 5, 0);
            this.AntiJamTableLayoutPanel.Name = "AntiJamTableLayoutPanel";
            // 
            // lblForwardTime
            // 
            resources.ApplyResources(this.lblForwardTime, "lblForwardTime");
            this.lblForwardTime.Name = "lblForwardTime";
            // 
            // lblTrigger
            // 
            resources.ApplyResources(this.lblTrigger, "lblTrigger");
            this.lblTrigger.Name = "lblTrigger";
            // 
            // lblStopTime
            // 
            resources.ApplyResources(this.lblStopTime, "lblStopTime");
            this.lblStopTime.Name = "lblStopTime";
            // 
            // lblReverseTime
            // 
            resources.ApplyResources(this.lblReverseTime, "lblReverseTime");
            this.lblReverseTime.Name = "lblReverseTime";
            // 
            // lblCurrent
            // 
            resources.ApplyResources(this.lblCurrent, "lblCurrent");
            this.lblCurrent.Name = "lblCurrent";
            // 
            // lblAntiJam
            // 
            resources.ApplyResources(this.lblAntiJam, "lblAntiJam");
            this.lblAntiJam.Name = "lblAntiJam";
            // 
            // lblAntiJamDec
            // 
            resources.ApplyResources(this.lblAntiJamDec, "lblAntiJamDec");
            this.lblAntiJamDec.Name = "lblAntiJamDec";
            // 
            // lblAntiJamDecSec
            // 
            resources.ApplyResources(this.lblAntiJamDecSec, "lblAntiJamDecSec");
            this.lblAntiJamDecSec.Name = "lblAntiJamDecSec";
            // 
            // lblNumberofCycles
            // 
            resources.ApplyResources(this.lblNumberofCycles, "lblNumberofCycles");
            this.lblNumberofCycles.Name = "lblNumberofCycles";
            // 
            // lblReverseTimeSec
            // 
            resources.ApplyResources(this.lblReverseTimeSec, "lblReverseTimeSec");
            this.lblReverseTimeSec.Name = "lblReverseTimeSec";
            // 
            // lblCurrentTime
            // 
            resources.ApplyResources(this.lblCurrentTime, "lblCurrentTime");
            this.lblCurrentTime.Name = "lblCurrentTime";
            // 
            // lblForwardTimeSec
            // 
            resources.ApplyResources(this.lblForwardTimeSec, "lblForwardTimeSec");
            this.lblForwardTimeSec.Name = "lblForwardTimeSec";
            // 
            // lblForwardSpeed
            // 
            resources.ApplyResources(this.lblForwardSpeed, "lblForwardSpeed");
            this.lblForwardSpeed.Name = "lblForwardSpeed";
            // 
            // lblStopTimeSec
            // 
            resources.ApplyResources(this.lblStopTimeSec, "lblStopTimeSec");
            this.lblStopTimeSec.Name = "lblStopTimeSec";
            // 
            // lblReverseSpeed
            // 
            resources.ApplyResources(this.lblReverseSpeed, "lblReverseSpeed");
            this.lblReverseSpeed.Name = "lblReverseSpeed";
            // 
            // lblCurrentA
            // 
            resources.ApplyResources(this.lblCurrentA, "lblCurrentA");
            this.lblCurrentA.Name = "lblCurrentA";
            // 
            // lblAntiJamAcc
            // 
            resources.ApplyResources(this.lblAntiJamAcc, "lblAntiJamAcc");
            this.lblAntiJamAcc.Name = "lblAntiJamAcc";
            // 
            // lblAntiJamAccSec
            // 
            resources.ApplyResources(this.lblAntiJamAccSec, "lblAntiJamAccSec");
            this.lblAntiJamAccSec.Name = "lblAntiJamAccSec";
            // 
            // lblCurrentTimeSec
            // 
            resources.ApplyResources(this.lblCurrentTimeSec, "lblCurrentTimeSec");
            this.lblCurrentTimeSec.Name = "lblCurrentTimeSec";
            // 
            // lblReverseSpeedHz
            // 
            resources.ApplyResources(this.lblReverseSpeedHz, "lblReverseSpeedHz");
            this.lblReverseSpeedHz.Name = "lblReverseSpeedHz";
            // 
            // lblForwardSpeedHz
            // 
            resources.ApplyResources(this.lblForwardSpeedHz, "lblForwardSpeedHz");
            this.lblForwardSpeedHz.Name = "lblForwardSpeedHz";
            // 
            // cbAntiJam
            // 
            resources.ApplyResources(this.cbAntiJam, "cbAntiJam");
            this.cbAntiJam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAntiJam.FormattingEnabled = true;
            this.cbAntiJam.Name = "cbAntiJam";
            // 
            // nudNbCycles
            // 
            resources.ApplyResources(this.nudNbCycles, "nudNbCycles");
            this.nudNbCycles.Maximum = new decimal(new Int32[4] { 999, 0, 0, 0 });
            this.nudNbCycles.Minimum = new decimal(new Int32[4] { 1, 0, 0, 0 });
            this.nudNbCycles.Name = "nudNbCycles";
            this.nudNbCycles.Value = new decimal(new Int32[4] { 1, 0, 0, 0 });
            // 
            // nudAntiJamDec
            // 
            resources.ApplyResources(this.nudAntiJamDec, "nudAntiJamDec");
            this.nudAntiJamDec.DecimalPlaces = 1;
            this.nudAntiJamDec.Increment = new decimal(new Int32[4] { 1, 0, 0, 65536 });
            this.nudAntiJamDec.Maximum = new decimal(new Int32[4] { 9999, 0, 0, 0 });
            this.nudAntiJamDec.Name = "nudAntiJamDec";
            // 
            // nudCurrentTime
            // 
            resources.ApplyResources(this.nudCurrentTime, "nudCurrentTime");
            this.nudCurrentTime.Maximum = new decimal(new Int32[4] { 32767, 0, 0, 0 });
            this.nudCurrentTime.Minimum = new decimal(new Int32[4] { 1, 0, 0, 0 });
            this.nudCurrentTime.Name = "nudCurrentTime";
            this.nudCurrentTime.Value = new decimal(new Int32[4] { 1, 0, 0, 0 });
            // 
            // nudReverseTime
            // 
            resources.ApplyResources(this.nudReverseTime, "nudReverseTime");
            this.nudReverseTime.Maximum = new decimal(new Int32[4] { 32767, 0, 0, 0 });
            this.nudReverseTime.Name = "nudReverseTime";
            // 
            // nudForwardSpeed
            // 
            resources.ApplyResources(this.nudForwardSpeed, "nudForwardSpeed");
            this.nudForwardSpeed.Maximum = new decimal(new Int32[4] { 250, 0, 0, 0 });
            this.nudForwardSpeed.Name = "nudForwardSpeed";
            // 
            // nudForwardTime
            // 
            resources.ApplyResources(this.nudForwardTime, "nudForwardTime");
            this.nudForwardTime.Maximum = new decimal(new Int32[4] { 32767, 0, 0, 0 });
            this.nudForwardTime.Name = "nudForwardTime";
            // 
            // nudReverseSpeed
            // 
            resources.ApplyResources(this.nudReverseSpeed, "nudReverseSpeed");
            this.nudReverseSpeed.Maximum = new decimal(new Int32[4] { 0, 0, 0, 0 });
            this.nudReverseSpeed.Minimum = new decimal(new Int32[4] { 250, 0, 0, -2147483648 });
            this.nudReverseSpeed.Name = "nudReverseSpeed";
            // 
            // nudStopTime
            // 
            resources.ApplyResources(this.nudStopTime, "nudStopTime");
            this.nudStopTime.Maximum = new decimal(new Int32[4] { 32767, 0, 0, 0 });
            this.nudStopTime.Minimum = new decimal(new Int32[4] { 1, 0, 0, 0 });
            this.nudStopTime.Name = "nudStopTime";
            this.nudStopTime.Value = new decimal(new Int32[4] { 1, 0, 0, 0 });
            // 
            // nudAntiJamAcc
            // 
            resources.ApplyResources(this.nudAntiJamAcc, "nudAntiJamAcc");
            this.nudAntiJamAcc.DecimalPlaces = 1;
            this.nudAntiJamAcc.Increment = new decimal(new Int32[4] { 1, 0, 0, 65536 });
            this.nudAntiJamAcc.Maximum = new decimal(new Int32[4] { 9999, 0, 0, 0 });
            this.nudAntiJamAcc.Name = "nudAntiJamAcc";
            // 
            // nudCurrent
            // 
            resources.ApplyResources(this.nudCurrent, "nudCurrent");
            this.nudCurrent.DecimalPlaces = 1;
            this.nudCurrent.Increment = new decimal(new Int32[4] { 1, 0, 0, 65536 });
            this.nudCurrent.Maximum = new decimal(new Int32[4] { 32676, 0, 0, 0 });
            this.nudCurrent.Name = "nudCurrent";
            // 
            // cbTrigger
            // 
            resources.ApplyResources(this.cbTrigger, "cbTrigger");
            this.cbTrigger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTrigger.FormattingEnabled = true;
            this.cbTrigger.Name = "cbTrigger";
            // 
            // gbFrost
            // 
            this.gbFrost.Controls.Add(this.FrostProtectionTableLayoutPanel);
            resources.ApplyResources(this.gbFrost, "gbFrost");
            this.gbFrost.Name = "gbFrost";
            this.gbFrost.TabStop = false;
            // 
            // FrostProtectionTableLayoutPanel
            // 
            resources.ApplyResources(this.FrostProtectionTableLayoutPanel, "FrostProtectionTableLayoutPanel");
            this.FrostProtectionTableLayoutPanel.Controls.Add(this.lblFrostFeedback, 3, 0);
            this.FrostProtectionTableLayoutPanel.Controls.Add(this.lblFrostPIDRefUnit, 4, 2);
            this.FrostProtectionTableLayoutPanel.Controls.Add(this.nudFrostPIDRef, 5, 2);
            this.FrostProtectionTableLayoutPanel.Controls.Add(this.lblProtectionTempUnit, 4, 1);
            this.FrostProtectionTableLayoutPanel.Controls.Add(this.nudProtectionTemp, 5, 1);
            this.FrostProtectionTableLayoutPanel.Controls.Add(this.lblFrostPIDRef, 3, 2);
            this.FrostProtectionTableLayoutPanel.Controls.Add(this.cbFrostFeedBack, 5, 0);
            this.FrostProtectionTableLayoutPanel.Controls.Add(this.lblActualTempUnit, 1, 2);
            this.FrostProtectionTableLayoutPanel.Controls.Add(this.lblFrostProtection, 0, 0);
            this.FrostProtectionTableLayoutPanel.Controls.Add(this.lblAlarmTemp, 0, 1);
            this.FrostProtectionTableLayoutPanel.Controls.Add(this.lblActualTemp, 0, 2);
            this.FrostProtectionTableLayoutPanel.Controls.Add(this.lblAlarmTempUnit, 1, 1);
            this.FrostProtectionTableLayoutPanel.Controls.Add(this.cbFrostProtection, 2, 0);
            this.FrostProtectionTableLayoutPanel.Controls.Add(this.nudActualTemp, 2, 2);
            this.FrostProtectionTableLayoutPanel.Controls.Add(this.nudAlarmTemp, 2, 1);
            this.FrostProtectionTableLayoutPanel.Controls.Add(this.label5, 3, 1);
            this.FrostProtectionTableLayoutPanel.Name = "FrostProtectionTableLayoutPanel";
            // 
            // lblFrostFeedback
            // 
            resources.ApplyResources(this.lblFrostFeedback, "lblFrostFeedback");
            this.lblFrostFeedback.Name = "lblFrostFeedback";
            // 
            // lblFrostPIDRefUnit
            // 
            resources.ApplyResources(this.lblFrostPIDRefUnit, "lblFrostPIDRefUnit");
            this.lblFrostPIDRefUnit.Name = "lblFrostPIDRefUnit";
            // 
            // nudFrostPIDRef
            // 
            resources.ApplyResources(this.nudFrostPIDRef, "nudFrostPIDRef");
            this.nudFrostPIDRef.DecimalPlaces = 1;
            this.nudFrostPIDRef.Increment = new decimal(new Int32[4] { 1, 0, 0, 65536 });
            this.nudFrostPIDRef.Maximum = new decimal(new Int32[4] { 65535, 0, 0, 65536 });
            this.nudFrostPIDRef.Name = "nudFrostPIDRef";
            // 
            // lblProtectionTempUnit
            // 
            resources.ApplyResources(this.lblProtectionTempUnit, "lblProtectionTempUnit");
            this.lblProtectionTempUnit.Name = "lblProtectionTempUnit";
            // 
            // nudProtectionTemp
            // 
            resources.ApplyResources(this.nudProtectionTemp, "nudProtectionTemp");
            this.nudProtectionTemp.DecimalPlaces = 1;
            this.nudProtectionTemp.Increment = new decimal(new Int32[4] { 1, 0, 0, 65536 });
            this.nudProtectionTemp.Maximum = new decimal(new Int32[4] { 32767, 0, 0, 65536 });
            this.nudProtectionTemp.Minimum = new decimal(new Int32[4] { 32767, 0, 0, -2147418112 });
            this.nudProtectionTemp.Name = "nudProtectionTemp";
            // 
            // lblFrostPIDRef
            // 
            resources.ApplyResources(this.lblFrostPIDRef, "lblFrostPIDRef");
            this.lblFrostPIDRef.Name = "lblFrostPIDRef";
            // 
            // cbFrostFeedBack
            // 
            resources.ApplyResources(this.cbFrostFeedBack, "cbFrostFeedBack");
            this.cbFrostFeedBack.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrostFeedBack.FormattingEnabled = true;
            this.cbFrostFeedBack.Name = "cbFrostFeedBack";
            // 
            // lblActualTempUnit
            // 
            resources.ApplyResources(this.lblActualTempUnit, "lblActualTempUnit");
            this.lblActualTempUnit.Name = "lblActualTempUnit";
            // 
            // lblFrostProtection
            // 
            resources.ApplyResources(this.lblFrostProtection, "lblFrostProtection");
            this.lblFrostProtection.Name = "lblFrostProtection";
            // 
            // lblAlarmTemp
            // 
            resources.ApplyResources(this.lblAlarmTemp, "lblAlarmTemp");
            this.lblAlarmTemp.Name = "lblAlarmTemp";
            // 
            // lblActualTemp
            // 
            resources.ApplyResources(this.lblActualTemp, "lblActualTemp");
            this.lblActualTemp.Name = "lblActualTemp";
            // 
            // lblAlarmTempUnit
            // 
            resources.ApplyResources(this.lblAlarmTempUnit, "lblAlarmTempUnit");
            this.lblAlarmTempUnit.Name = "lblAlarmTempUnit";
            // 
            // cbFrostProtection
            // 
            resources.ApplyResources(this.cbFrostProtection, "cbFrostProtection");
            this.cbFrostProtection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrostProtection.FormattingEnabled = true;
            this.cbFrostProtection.Name = "cbFrostProtection";
            // 
            // nudActualTemp
            // 
            resources.ApplyResources(this.nudActualTemp, "nudActualTemp");
            this.nudActualTemp.DecimalPlaces = 1;
            this.nudActualTemp.Increment = new decimal(new Int32[4] { 1, 0, 0, 65536 });
            this.nudActualTemp.Maximum = new decimal(new Int32[4] { 32767, 0, 0, 65536 });
            this.nudActualTemp.Minimum = new decimal(new Int32[4] { 32767, 0, 0, -2147418112 });
            this.nudActualTemp.Name = "nudActualTemp";
            // 
            // nudAlarmTemp
            // 
            resources.ApplyResources(this.nudAlarmTemp, "nudAlarmTemp");
            this.nudAlarmTemp.DecimalPlaces = 1;
            this.nudAlarmTemp.Increment = new decimal(new Int32[4] { 1, 0, 0, 65536 });
            this.nudAlarmTemp.Maximum = new decimal(new Int32[4] { 32767, 0, 0, 65536 });
            this.nudAlarmTemp.Minimum = new decimal(new Int32[4] { 32767, 0, 0, -2147418112 });
            this.nudAlarmTemp.Name = "nudAlarmTemp";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // lbl_No_Expansion
            // 
            resources.ApplyResources(this.lbl_No_Expansion, "lbl_No_Expansion");
            this.lbl_No_Expansion.Name = "lbl_No_Expansion";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbl_No_Expansion);
            this.Controls.Add(this.gbAntiJam);
            this.Controls.Add(this.gbFrost);
            this.Controls.Add(this.gbInletProtection);
            this.Name = "RsxOBInletProtection_Antijam_Frost";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.gbInletProtection.ResumeLayout(false);
            this.InletProtectionTableLayoutPanel.ResumeLayout(false);
            this.InletProtectionTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudUnacceptablePressure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAcceptablePressure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaximumCompensation)).EndInit();
            this.gbAntiJam.ResumeLayout(false);
            this.AntiJamTableLayoutPanel.ResumeLayout(false);
            this.AntiJamTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNbCycles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAntiJamDec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCurrentTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudReverseTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudForwardSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudForwardTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudReverseSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStopTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAntiJamAcc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCurrent)).EndInit();
            this.gbFrost.ResumeLayout(false);
            this.FrostProtectionTableLayoutPanel.ResumeLayout(false);
            this.FrostProtectionTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFrostPIDRef)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudProtectionTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudActualTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAlarmTemp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
