namespace RalriZo
{
    partial class RsxOBPump2StartSleepSet
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Composant Disposer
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
        #endregion

        #region composants Windows Form

        /// <summary>
        ///  Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        ///  le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RsxOBPump2StartSleepSet));
            this.lbl_No_Expansion = new System.Windows.Forms.Label();
            this.gbStartSet = new System.Windows.Forms.GroupBox();
            this.StartSetTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblStartPressure = new System.Windows.Forms.Label();
            this.nudManualSpeed = new System.Windows.Forms.NumericUpDown();
            this.lblStartPressureUnit = new System.Windows.Forms.Label();
            this.lblManualSpeedHz = new System.Windows.Forms.Label();
            this.nudSetpointRamp = new System.Windows.Forms.NumericUpDown();
            this.lblManualSpeed = new System.Windows.Forms.Label();
            this.nudStartPesssure = new System.Windows.Forms.NumericUpDown();
            this.lblSetpointRampUnit = new System.Windows.Forms.Label();
            this.lblPipeFillSpeedHz = new System.Windows.Forms.Label();
            this.nudPipeFillSpeed = new System.Windows.Forms.NumericUpDown();
            this.nudPipeFillLimit = new System.Windows.Forms.NumericUpDown();
            this.lblSetPoint = new System.Windows.Forms.Label();
            this.lblStartDelay = new System.Windows.Forms.Label();
            this.lblsec = new System.Windows.Forms.Label();
            this.nudPipeFillPressure = new System.Windows.Forms.NumericUpDown();
            this.lblPipeFillSpeed = new System.Windows.Forms.Label();
            this.lblPipeFillLimitS = new System.Windows.Forms.Label();
            this.nudStartDelay = new System.Windows.Forms.NumericUpDown();
            this.lblPipeFillPressureUnit = new System.Windows.Forms.Label();
            this.lblPipeFillPressure = new System.Windows.Forms.Label();
            this.lblPipeFillLimit = new System.Windows.Forms.Label();
            this.gbSleepSet = new System.Windows.Forms.GroupBox();
            this.SleepSetTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblSleepDelay = new System.Windows.Forms.Label();
            this.nudSleepBoostTime = new System.Windows.Forms.NumericUpDown();
            this.lblSleepBoostTimeSec = new System.Windows.Forms.Label();
            this.lblSleepDelaySec = new System.Windows.Forms.Label();
            this.lblSleepBoostTime = new System.Windows.Forms.Label();
            this.lblSleepBoostSpeedHz = new System.Windows.Forms.Label();
            this.nudSleepDelay = new System.Windows.Forms.NumericUpDown();
            this.nudSleepBoostSpeed = new System.Windows.Forms.NumericUpDown();
            this.lblAdavancedSpeedHz = new System.Windows.Forms.Label();
            this.lblSleepSpeed = new System.Windows.Forms.Label();
            this.lblAdvancedTestTimeSec = new System.Windows.Forms.Label();
            this.lblSleepBoostSpeed = new System.Windows.Forms.Label();
            this.lblSleepSpeedHz = new System.Windows.Forms.Label();
            this.lblAdvancedCheckSleepHz = new System.Windows.Forms.Label();
            this.nudAdvancedSpeed = new System.Windows.Forms.NumericUpDown();
            this.nudSleepSpeed = new System.Windows.Forms.NumericUpDown();
            this.nudAdvancedTestTime = new System.Windows.Forms.NumericUpDown();
            this.lblAdvancedSpeed = new System.Windows.Forms.Label();
            this.lblSleepCurrentA = new System.Windows.Forms.Label();
            this.cbAdvancedSleep = new System.Windows.Forms.ComboBox();
            this.lblSleepFlow = new System.Windows.Forms.Label();
            this.nudAdvancedCheckSleep = new System.Windows.Forms.NumericUpDown();
            this.cbFlowSwitchSleep = new System.Windows.Forms.ComboBox();
            this.lblAdvancedTestTime = new System.Windows.Forms.Label();
            this.lblSleepFlowUnit = new System.Windows.Forms.Label();
            this.nudSleepFlow = new System.Windows.Forms.NumericUpDown();
            this.lblSleepCurrent = new System.Windows.Forms.Label();
            this.nudSleepCurrent = new System.Windows.Forms.NumericUpDown();
            this.lblFlowSwitchSleep = new System.Windows.Forms.Label();
            this.lblAdvancedCheckSleep = new System.Windows.Forms.Label();
            this.lblAdvancedSleep = new System.Windows.Forms.Label();
            this.gbStartSet.SuspendLayout();
            this.StartSetTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudManualSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSetpointRamp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartPesssure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPipeFillSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPipeFillLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPipeFillPressure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartDelay)).BeginInit();
            this.gbSleepSet.SuspendLayout();
            this.SleepSetTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSleepBoostTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSleepDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSleepBoostSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAdvancedSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSleepSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAdvancedTestTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAdvancedCheckSleep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSleepFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSleepCurrent)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_No_Expansion
            // 
            resources.ApplyResources(this.lbl_No_Expansion, "lbl_No_Expansion");
            this.lbl_No_Expansion.Name = "lbl_No_Expansion";
            // 
            // gbStartSet
            // 
            this.gbStartSet.Controls.Add(this.StartSetTableLayoutPanel);
            resources.ApplyResources(this.gbStartSet, "gbStartSet");
            this.gbStartSet.Name = "gbStartSet";
            this.gbStartSet.TabStop = false;
            // 
            // StartSetTableLayoutPanel
            // 
            resources.ApplyResources(this.StartSetTableLayoutPanel, "StartSetTableLayoutPanel");
            this.StartSetTableLayoutPanel.Controls.Add(this.lblStartPressure, 0, 0);
            this.StartSetTableLayoutPanel.Controls.Add(this.nudManualSpeed, 2, 6);
            this.StartSetTableLayoutPanel.Controls.Add(this.lblStartPressureUnit, 1, 0);
            this.StartSetTableLayoutPanel.Controls.Add(this.lblManualSpeedHz, 1, 6);
            this.StartSetTableLayoutPanel.Controls.Add(this.nudSetpointRamp, 2, 5);
            this.StartSetTableLayoutPanel.Controls.Add(this.lblManualSpeed, 0, 6);
            this.StartSetTableLayoutPanel.Controls.Add(this.nudStartPesssure, 2, 0);
            this.StartSetTableLayoutPanel.Controls.Add(this.lblSetpointRampUnit, 1, 5);
            this.StartSetTableLayoutPanel.Controls.Add(this.lblPipeFillSpeedHz, 1, 3);
            this.StartSetTableLayoutPanel.Controls.Add(this.nudPipeFillSpeed, 2, 3);
            this.StartSetTableLayoutPanel.Controls.Add(this.nudPipeFillLimit, 2, 4);
            this.StartSetTableLayoutPanel.Controls.Add(this.lblSetPoint, 0, 5);
            this.StartSetTableLayoutPanel.Controls.Add(this.lblStartDelay, 0, 1);
            this.StartSetTableLayoutPanel.Controls.Add(this.lblsec, 1, 1);
            this.StartSetTableLayoutPanel.Controls.Add(this.nudPipeFillPressure, 2, 2);
            this.StartSetTableLayoutPanel.Controls.Add(this.lblPipeFillSpeed, 0, 3);
            this.StartSetTableLayoutPanel.Controls.Add(this.lblPipeFillLimitS, 1, 4);
            this.StartSetTableLayoutPanel.Controls.Add(this.nudStartDelay, 2, 1);
            this.StartSetTableLayoutPanel.Controls.Add(this.lblPipeFillPressureUnit, 1, 2);
            this.StartSetTableLayoutPanel.Controls.Add(this.lblPipeFillPressure, 0, 2);
            this.StartSetTableLayoutPanel.Controls.Add(this.lblPipeFillLimit, 0, 4);
            this.StartSetTableLayoutPanel.Name = "StartSetTableLayoutPanel";
            // 
            // lblStartPressure
            // 
            resources.ApplyResources(this.lblStartPressure, "lblStartPressure");
            this.lblStartPressure.Name = "lblStartPressure";
            // 
            // nudManualSpeed
            // 
            resources.ApplyResources(this.nudManualSpeed, "nudManualSpeed");
            this.nudManualSpeed.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.nudManualSpeed.Name = "nudManualSpeed";
            // 
            // lblStartPressureUnit
            // 
            resources.ApplyResources(this.lblStartPressureUnit, "lblStartPressureUnit");
            this.lblStartPressureUnit.Name = "lblStartPressureUnit";
            // 
            // lblManualSpeedHz
            // 
            resources.ApplyResources(this.lblManualSpeedHz, "lblManualSpeedHz");
            this.lblManualSpeedHz.Name = "lblManualSpeedHz";
            // 
            // nudSetpointRamp
            // 
            resources.ApplyResources(this.nudSetpointRamp, "nudSetpointRamp");
            this.nudSetpointRamp.DecimalPlaces = 2;
            this.nudSetpointRamp.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudSetpointRamp.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            131072});
            this.nudSetpointRamp.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudSetpointRamp.Name = "nudSetpointRamp";
            this.nudSetpointRamp.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            // 
            // lblManualSpeed
            // 
            resources.ApplyResources(this.lblManualSpeed, "lblManualSpeed");
            this.lblManualSpeed.Name = "lblManualSpeed";
            // 
            // nudStartPesssure
            // 
            resources.ApplyResources(this.nudStartPesssure, "nudStartPesssure");
            this.nudStartPesssure.DecimalPlaces = 1;
            this.nudStartPesssure.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudStartPesssure.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            65536});
            this.nudStartPesssure.Name = "nudStartPesssure";
            // 
            // lblSetpointRampUnit
            // 
            resources.ApplyResources(this.lblSetpointRampUnit, "lblSetpointRampUnit");
            this.lblSetpointRampUnit.Name = "lblSetpointRampUnit";
            // 
            // lblPipeFillSpeedHz
            // 
            resources.ApplyResources(this.lblPipeFillSpeedHz, "lblPipeFillSpeedHz");
            this.lblPipeFillSpeedHz.Name = "lblPipeFillSpeedHz";
            // 
            // nudPipeFillSpeed
            // 
            resources.ApplyResources(this.nudPipeFillSpeed, "nudPipeFillSpeed");
            this.nudPipeFillSpeed.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.nudPipeFillSpeed.Name = "nudPipeFillSpeed";
            // 
            // nudPipeFillLimit
            // 
            resources.ApplyResources(this.nudPipeFillLimit, "nudPipeFillLimit");
            this.nudPipeFillLimit.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.nudPipeFillLimit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPipeFillLimit.Name = "nudPipeFillLimit";
            this.nudPipeFillLimit.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblSetPoint
            // 
            resources.ApplyResources(this.lblSetPoint, "lblSetPoint");
            this.lblSetPoint.Name = "lblSetPoint";
            // 
            // lblStartDelay
            // 
            resources.ApplyResources(this.lblStartDelay, "lblStartDelay");
            this.lblStartDelay.Name = "lblStartDelay";
            // 
            // lblsec
            // 
            resources.ApplyResources(this.lblsec, "lblsec");
            this.lblsec.Name = "lblsec";
            // 
            // nudPipeFillPressure
            // 
            resources.ApplyResources(this.nudPipeFillPressure, "nudPipeFillPressure");
            this.nudPipeFillPressure.DecimalPlaces = 1;
            this.nudPipeFillPressure.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudPipeFillPressure.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            65536});
            this.nudPipeFillPressure.Name = "nudPipeFillPressure";
            // 
            // lblPipeFillSpeed
            // 
            resources.ApplyResources(this.lblPipeFillSpeed, "lblPipeFillSpeed");
            this.lblPipeFillSpeed.Name = "lblPipeFillSpeed";
            // 
            // lblPipeFillLimitS
            // 
            resources.ApplyResources(this.lblPipeFillLimitS, "lblPipeFillLimitS");
            this.lblPipeFillLimitS.Name = "lblPipeFillLimitS";
            // 
            // nudStartDelay
            // 
            resources.ApplyResources(this.nudStartDelay, "nudStartDelay");
            this.nudStartDelay.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudStartDelay.Name = "nudStartDelay";
            // 
            // lblPipeFillPressureUnit
            // 
            resources.ApplyResources(this.lblPipeFillPressureUnit, "lblPipeFillPressureUnit");
            this.lblPipeFillPressureUnit.Name = "lblPipeFillPressureUnit";
            // 
            // lblPipeFillPressure
            // 
            resources.ApplyResources(this.lblPipeFillPressure, "lblPipeFillPressure");
            this.lblPipeFillPressure.Name = "lblPipeFillPressure";
            // 
            // lblPipeFillLimit
            // 
            resources.ApplyResources(this.lblPipeFillLimit, "lblPipeFillLimit");
            this.lblPipeFillLimit.Name = "lblPipeFillLimit";
            // 
            // gbSleepSet
            // 
            this.gbSleepSet.Controls.Add(this.SleepSetTableLayoutPanel);
            resources.ApplyResources(this.gbSleepSet, "gbSleepSet");
            this.gbSleepSet.Name = "gbSleepSet";
            this.gbSleepSet.TabStop = false;
            // 
            // SleepSetTableLayoutPanel
            // 
            resources.ApplyResources(this.SleepSetTableLayoutPanel, "SleepSetTableLayoutPanel");
            this.SleepSetTableLayoutPanel.Controls.Add(this.lblSleepDelay, 0, 0);
            this.SleepSetTableLayoutPanel.Controls.Add(this.nudSleepBoostTime, 2, 10);
            this.SleepSetTableLayoutPanel.Controls.Add(this.lblSleepBoostTimeSec, 1, 10);
            this.SleepSetTableLayoutPanel.Controls.Add(this.lblSleepDelaySec, 1, 0);
            this.SleepSetTableLayoutPanel.Controls.Add(this.lblSleepBoostTime, 0, 10);
            this.SleepSetTableLayoutPanel.Controls.Add(this.lblSleepBoostSpeedHz, 1, 9);
            this.SleepSetTableLayoutPanel.Controls.Add(this.nudSleepDelay, 2, 0);
            this.SleepSetTableLayoutPanel.Controls.Add(this.nudSleepBoostSpeed, 2, 9);
            this.SleepSetTableLayoutPanel.Controls.Add(this.lblAdavancedSpeedHz, 1, 8);
            this.SleepSetTableLayoutPanel.Controls.Add(this.lblSleepSpeed, 0, 1);
            this.SleepSetTableLayoutPanel.Controls.Add(this.lblAdvancedTestTimeSec, 1, 7);
            this.SleepSetTableLayoutPanel.Controls.Add(this.lblSleepBoostSpeed, 0, 9);
            this.SleepSetTableLayoutPanel.Controls.Add(this.lblSleepSpeedHz, 1, 1);
            this.SleepSetTableLayoutPanel.Controls.Add(this.lblAdvancedCheckSleepHz, 1, 6);
            this.SleepSetTableLayoutPanel.Controls.Add(this.nudAdvancedSpeed, 2, 8);
            this.SleepSetTableLayoutPanel.Controls.Add(this.nudSleepSpeed, 2, 1);
            this.SleepSetTableLayoutPanel.Controls.Add(this.nudAdvancedTestTime, 2, 7);
            this.SleepSetTableLayoutPanel.Controls.Add(this.lblAdvancedSpeed, 0, 8);
            this.SleepSetTableLayoutPanel.Controls.Add(this.lblSleepCurrentA, 1, 3);
            this.SleepSetTableLayoutPanel.Controls.Add(this.cbAdvancedSleep, 2, 5);
            this.SleepSetTableLayoutPanel.Controls.Add(this.lblSleepFlow, 0, 2);
            this.SleepSetTableLayoutPanel.Controls.Add(this.nudAdvancedCheckSleep, 2, 6);
            this.SleepSetTableLayoutPanel.Controls.Add(this.cbFlowSwitchSleep, 2, 4);
            this.SleepSetTableLayoutPanel.Controls.Add(this.lblAdvancedTestTime, 0, 7);
            this.SleepSetTableLayoutPanel.Controls.Add(this.lblSleepFlowUnit, 1, 2);
            this.SleepSetTableLayoutPanel.Controls.Add(this.nudSleepFlow, 2, 2);
            this.SleepSetTableLayoutPanel.Controls.Add(this.lblSleepCurrent, 0, 3);
            this.SleepSetTableLayoutPanel.Controls.Add(this.nudSleepCurrent, 2, 3);
            this.SleepSetTableLayoutPanel.Controls.Add(this.lblFlowSwitchSleep, 0, 4);
            this.SleepSetTableLayoutPanel.Controls.Add(this.lblAdvancedCheckSleep, 0, 6);
            this.SleepSetTableLayoutPanel.Controls.Add(this.lblAdvancedSleep, 0, 5);
            this.SleepSetTableLayoutPanel.Name = "SleepSetTableLayoutPanel";
            // 
            // lblSleepDelay
            // 
            resources.ApplyResources(this.lblSleepDelay, "lblSleepDelay");
            this.lblSleepDelay.Name = "lblSleepDelay";
            // 
            // nudSleepBoostTime
            // 
            resources.ApplyResources(this.nudSleepBoostTime, "nudSleepBoostTime");
            this.nudSleepBoostTime.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.nudSleepBoostTime.Name = "nudSleepBoostTime";
            // 
            // lblSleepBoostTimeSec
            // 
            resources.ApplyResources(this.lblSleepBoostTimeSec, "lblSleepBoostTimeSec");
            this.lblSleepBoostTimeSec.Name = "lblSleepBoostTimeSec";
            // 
            // lblSleepDelaySec
            // 
            resources.ApplyResources(this.lblSleepDelaySec, "lblSleepDelaySec");
            this.lblSleepDelaySec.Name = "lblSleepDelaySec";
            // 
            // lblSleepBoostTime
            // 
            resources.ApplyResources(this.lblSleepBoostTime, "lblSleepBoostTime");
            this.lblSleepBoostTime.Name = "lblSleepBoostTime";
            // 
            // lblSleepBoostSpeedHz
            // 
            resources.ApplyResources(this.lblSleepBoostSpeedHz, "lblSleepBoostSpeedHz");
            this.lblSleepBoostSpeedHz.Name = "lblSleepBoostSpeedHz";
            // 
            // nudSleepDelay
            // 
            resources.ApplyResources(this.nudSleepDelay, "nudSleepDelay");
            this.nudSleepDelay.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.nudSleepDelay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSleepDelay.Name = "nudSleepDelay";
            this.nudSleepDelay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // nudSleepBoostSpeed
            // 
            resources.ApplyResources(this.nudSleepBoostSpeed, "nudSleepBoostSpeed");
            this.nudSleepBoostSpeed.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.nudSleepBoostSpeed.Name = "nudSleepBoostSpeed";
            // 
            // lblAdavancedSpeedHz
            // 
            resources.ApplyResources(this.lblAdavancedSpeedHz, "lblAdavancedSpeedHz");
            this.lblAdavancedSpeedHz.Name = "lblAdavancedSpeedHz";
            // 
            // lblSleepSpeed
            // 
            resources.ApplyResources(this.lblSleepSpeed, "lblSleepSpeed");
            this.lblSleepSpeed.Name = "lblSleepSpeed";
            // 
            // lblAdvancedTestTimeSec
            // 
            resources.ApplyResources(this.lblAdvancedTestTimeSec, "lblAdvancedTestTimeSec");
            this.lblAdvancedTestTimeSec.Name = "lblAdvancedTestTimeSec";
            // 
            // lblSleepBoostSpeed
            // 
            resources.ApplyResources(this.lblSleepBoostSpeed, "lblSleepBoostSpeed");
            this.lblSleepBoostSpeed.Name = "lblSleepBoostSpeed";
            // 
            // lblSleepSpeedHz
            // 
            resources.ApplyResources(this.lblSleepSpeedHz, "lblSleepSpeedHz");
            this.lblSleepSpeedHz.Name = "lblSleepSpeedHz";
            // 
            // lblAdvancedCheckSleepHz
            // 
            resources.ApplyResources(this.lblAdvancedCheckSleepHz, "lblAdvancedCheckSleepHz");
            this.lblAdvancedCheckSleepHz.Name = "lblAdvancedCheckSleepHz";
            // 
            // nudAdvancedSpeed
            // 
            resources.ApplyResources(this.nudAdvancedSpeed, "nudAdvancedSpeed");
            this.nudAdvancedSpeed.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.nudAdvancedSpeed.Name = "nudAdvancedSpeed";
            // 
            // nudSleepSpeed
            // 
            resources.ApplyResources(this.nudSleepSpeed, "nudSleepSpeed");
            this.nudSleepSpeed.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.nudSleepSpeed.Name = "nudSleepSpeed";
            // 
            // nudAdvancedTestTime
            // 
            resources.ApplyResources(this.nudAdvancedTestTime, "nudAdvancedTestTime");
            this.nudAdvancedTestTime.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudAdvancedTestTime.Name = "nudAdvancedTestTime";
            // 
            // lblAdvancedSpeed
            // 
            resources.ApplyResources(this.lblAdvancedSpeed, "lblAdvancedSpeed");
            this.lblAdvancedSpeed.Name = "lblAdvancedSpeed";
            // 
            // lblSleepCurrentA
            // 
            resources.ApplyResources(this.lblSleepCurrentA, "lblSleepCurrentA");
            this.lblSleepCurrentA.Name = "lblSleepCurrentA";
            // 
            // cbAdvancedSleep
            // 
            resources.ApplyResources(this.cbAdvancedSleep, "cbAdvancedSleep");
            this.cbAdvancedSleep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAdvancedSleep.FormattingEnabled = true;
            this.cbAdvancedSleep.Name = "cbAdvancedSleep";
            // 
            // lblSleepFlow
            // 
            resources.ApplyResources(this.lblSleepFlow, "lblSleepFlow");
            this.lblSleepFlow.Name = "lblSleepFlow";
            // 
            // nudAdvancedCheckSleep
            // 
            resources.ApplyResources(this.nudAdvancedCheckSleep, "nudAdvancedCheckSleep");
            this.nudAdvancedCheckSleep.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.nudAdvancedCheckSleep.Name = "nudAdvancedCheckSleep";
            // 
            // cbFlowSwitchSleep
            // 
            resources.ApplyResources(this.cbFlowSwitchSleep, "cbFlowSwitchSleep");
            this.cbFlowSwitchSleep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFlowSwitchSleep.FormattingEnabled = true;
            this.cbFlowSwitchSleep.Name = "cbFlowSwitchSleep";
            // 
            // lblAdvancedTestTime
            // 
            resources.ApplyResources(this.lblAdvancedTestTime, "lblAdvancedTestTime");
            this.lblAdvancedTestTime.Name = "lblAdvancedTestTime";
            // 
            // lblSleepFlowUnit
            // 
            resources.ApplyResources(this.lblSleepFlowUnit, "lblSleepFlowUnit");
            this.lblSleepFlowUnit.Name = "lblSleepFlowUnit";
            // 
            // nudSleepFlow
            // 
            resources.ApplyResources(this.nudSleepFlow, "nudSleepFlow");
            this.nudSleepFlow.DecimalPlaces = 2;
            this.nudSleepFlow.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudSleepFlow.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            131072});
            this.nudSleepFlow.Name = "nudSleepFlow";
            // 
            // lblSleepCurrent
            // 
            resources.ApplyResources(this.lblSleepCurrent, "lblSleepCurrent");
            this.lblSleepCurrent.Name = "lblSleepCurrent";
            // 
            // nudSleepCurrent
            // 
            resources.ApplyResources(this.nudSleepCurrent, "nudSleepCurrent");
            this.nudSleepCurrent.DecimalPlaces = 1;
            this.nudSleepCurrent.Maximum = new decimal(new int[] {
            32768,
            0,
            0,
            65536});
            this.nudSleepCurrent.Name = "nudSleepCurrent";
            // 
            // lblFlowSwitchSleep
            // 
            resources.ApplyResources(this.lblFlowSwitchSleep, "lblFlowSwitchSleep");
            this.lblFlowSwitchSleep.Name = "lblFlowSwitchSleep";
            // 
            // lblAdvancedCheckSleep
            // 
            resources.ApplyResources(this.lblAdvancedCheckSleep, "lblAdvancedCheckSleep");
            this.lblAdvancedCheckSleep.Name = "lblAdvancedCheckSleep";
            // 
            // lblAdvancedSleep
            // 
            resources.ApplyResources(this.lblAdvancedSleep, "lblAdvancedSleep");
            this.lblAdvancedSleep.Name = "lblAdvancedSleep";
            // 
            // RsxOBPump2StartSleepSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbSleepSet);
            this.Controls.Add(this.gbStartSet);
            this.Controls.Add(this.lbl_No_Expansion);
            this.Name = "RsxOBPump2StartSleepSet";
            #region UCC Property Initialisation
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            #endregion
            this.gbStartSet.ResumeLayout(false);
            this.StartSetTableLayoutPanel.ResumeLayout(false);
            this.StartSetTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudManualSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSetpointRamp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartPesssure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPipeFillSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPipeFillLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPipeFillPressure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartDelay)).EndInit();
            this.gbSleepSet.ResumeLayout(false);
            this.SleepSetTableLayoutPanel.ResumeLayout(false);
            this.SleepSetTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSleepBoostTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSleepDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSleepBoostSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAdvancedSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSleepSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAdvancedTestTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAdvancedCheckSleep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSleepFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSleepCurrent)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label lbl_No_Expansion;
        private System.Windows.Forms.GroupBox gbStartSet;
        private System.Windows.Forms.Label lblStartPressureUnit;
        private System.Windows.Forms.Label lblsec;
        private System.Windows.Forms.Label lblPipeFillPressureUnit;
        private System.Windows.Forms.Label lblPipeFillSpeedHz;
        private System.Windows.Forms.Label lblPipeFillLimitS;
        private System.Windows.Forms.Label lblSetpointRampUnit;
        private System.Windows.Forms.Label lblManualSpeedHz;
        private System.Windows.Forms.Label lblManualSpeed;
        private System.Windows.Forms.Label lblPipeFillLimit;
        private System.Windows.Forms.Label lblSetPoint;
        private System.Windows.Forms.Label lblPipeFillSpeed;
        private System.Windows.Forms.Label lblPipeFillPressure;
        private System.Windows.Forms.Label lblStartDelay;
        private System.Windows.Forms.Label lblStartPressure;
        private System.Windows.Forms.GroupBox gbSleepSet;
        private System.Windows.Forms.Label lblSleepDelay;
        private System.Windows.Forms.NumericUpDown nudManualSpeed;
        private System.Windows.Forms.NumericUpDown nudSetpointRamp;
        private System.Windows.Forms.NumericUpDown nudPipeFillLimit;
        private System.Windows.Forms.NumericUpDown nudPipeFillSpeed;
        private System.Windows.Forms.NumericUpDown nudPipeFillPressure;
        private System.Windows.Forms.NumericUpDown nudStartDelay;
        private System.Windows.Forms.NumericUpDown nudStartPesssure;
        private System.Windows.Forms.Label lblSleepBoostSpeed;
        private System.Windows.Forms.Label lblAdvancedSpeed;
        private System.Windows.Forms.Label lblAdvancedTestTime;
        private System.Windows.Forms.Label lblAdvancedCheckSleep;
        private System.Windows.Forms.Label lblAdvancedSleep;
        private System.Windows.Forms.Label lblFlowSwitchSleep;
        private System.Windows.Forms.Label lblSleepCurrent;
        private System.Windows.Forms.Label lblSleepFlow;
        private System.Windows.Forms.Label lblSleepSpeed;
        private System.Windows.Forms.NumericUpDown nudSleepCurrent;
        private System.Windows.Forms.NumericUpDown nudSleepFlow;
        private System.Windows.Forms.NumericUpDown nudSleepSpeed;
        private System.Windows.Forms.NumericUpDown nudSleepDelay;
        private System.Windows.Forms.NumericUpDown nudSleepBoostTime;
        private System.Windows.Forms.NumericUpDown nudSleepBoostSpeed;
        private System.Windows.Forms.NumericUpDown nudAdvancedSpeed;
        private System.Windows.Forms.NumericUpDown nudAdvancedTestTime;
        private System.Windows.Forms.NumericUpDown nudAdvancedCheckSleep;
        private System.Windows.Forms.Label lblSleepBoostTimeSec;
        private System.Windows.Forms.Label lblSleepBoostSpeedHz;
        private System.Windows.Forms.Label lblAdavancedSpeedHz;
        private System.Windows.Forms.Label lblAdvancedTestTimeSec;
        private System.Windows.Forms.Label lblAdvancedCheckSleepHz;
        private System.Windows.Forms.Label lblSleepCurrentA;
        private System.Windows.Forms.Label lblSleepFlowUnit;
        private System.Windows.Forms.Label lblSleepSpeedHz;
        private System.Windows.Forms.Label lblSleepDelaySec;
        private System.Windows.Forms.Label lblSleepBoostTime;
        private System.Windows.Forms.ComboBox cbAdvancedSleep;
        private System.Windows.Forms.ComboBox cbFlowSwitchSleep;
        private System.Windows.Forms.TableLayoutPanel StartSetTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel SleepSetTableLayoutPanel;
    }
}
