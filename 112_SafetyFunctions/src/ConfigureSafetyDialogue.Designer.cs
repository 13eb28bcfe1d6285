namespace SafetyFunctions
{
    partial class ConfigureSafetyDialogue
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureSafetyDialogue));
            this.SLSSplitContainer = new System.Windows.Forms.SplitContainer();
            this.SLSPictureBox = new System.Windows.Forms.PictureBox();
            this.btnSLSTest = new System.Windows.Forms.Button();
            this.SLSGroupBox = new System.Windows.Forms.GroupBox();
            this.SLSPNumericUpAndDown = new System.Windows.Forms.NumericUpDown();
            this.lblSLWTUnit = new System.Windows.Forms.Label();
            this.SLWTNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.lblSLWT = new System.Windows.Forms.Label();
            this.SLSPNumericUpAndDown1 = new System.Windows.Forms.NumericUpDown();
            this.SLTTNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.SLTComboBox = new System.Windows.Forms.ComboBox();
            this.SLSAComboBox = new System.Windows.Forms.ComboBox();
            this.lblSLSA = new System.Windows.Forms.Label();
            this.lblSLT = new System.Windows.Forms.Label();
            this.lblSLSP = new System.Windows.Forms.Label();
            this.lblSLTT = new System.Windows.Forms.Label();
            this.lblSLSPUnit = new System.Windows.Forms.Label();
            this.lblSLTTUnit = new System.Windows.Forms.Label();
            this.SLSCommonGroupBox = new System.Windows.Forms.GroupBox();
            this.SSSLNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.SSTTNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.SSRUComboBox = new System.Windows.Forms.ComboBox();
            this.SSRTNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.lblSSRT = new System.Windows.Forms.Label();
            this.lblSSRU = new System.Windows.Forms.Label();
            this.lblSSTT = new System.Windows.Forms.Label();
            this.lblSSSL = new System.Windows.Forms.Label();
            this.lblSSRTUnit = new System.Windows.Forms.Label();
            this.lblSSTTUnit = new System.Windows.Forms.Label();
            this.lblSSSLUnit = new System.Windows.Forms.Label();
            this.SS1SplitContainer = new System.Windows.Forms.SplitContainer();
            this.SS1PictureBox = new System.Windows.Forms.PictureBox();
            this.btnSS1Test = new System.Windows.Forms.Button();
            this.SS1CommonGroupBox = new System.Windows.Forms.GroupBox();
            this.SSSLNumericUpDownInSS1 = new System.Windows.Forms.NumericUpDown();
            this.SSTTNumericUpDownInSS1 = new System.Windows.Forms.NumericUpDown();
            this.SSRUComboBoxInSS1 = new System.Windows.Forms.ComboBox();
            this.SSRTNumericUpDownInSS1 = new System.Windows.Forms.NumericUpDown();
            this.lblSSRTInSS1 = new System.Windows.Forms.Label();
            this.lblSSRUInSS1 = new System.Windows.Forms.Label();
            this.lblSSTInSS1 = new System.Windows.Forms.Label();
            this.lblSSSLInSS1 = new System.Windows.Forms.Label();
            this.lblSSRTUnitInSS1 = new System.Windows.Forms.Label();
            this.lblSSTTUnitInSS1 = new System.Windows.Forms.Label();
            this.lblSSSLUnitInSS1 = new System.Windows.Forms.Label();
            this.SS1GroupBox = new System.Windows.Forms.GroupBox();
            this.SS1AComboBox = new System.Windows.Forms.ComboBox();
            this.lblSS1A = new System.Windows.Forms.Label();
            this.IOSplitContainer = new System.Windows.Forms.SplitContainer();
            this.IOPictureBox = new System.Windows.Forms.PictureBox();
            this.IOGroupBox = new System.Windows.Forms.GroupBox();
            this.LIRTNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.LIDTNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.lblLIDT = new System.Windows.Forms.Label();
            this.lblLIRT = new System.Windows.Forms.Label();
            this.lblLIDTUnit = new System.Windows.Forms.Label();
            this.lblLIRTUnit = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabConfigureSafety = new System.Windows.Forms.TabControl();
            this.InformationTabPage = new System.Windows.Forms.TabPage();
            this.lblImportMessage2 = new System.Windows.Forms.Label();
            this.lblImportMessage1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtInfoComments = new System.Windows.Forms.TextBox();
            this.txtInfoEndUserName = new System.Windows.Forms.TextBox();
            this.txtInfoCompanyName = new System.Windows.Forms.TextBox();
            this.txtInfoMachineName = new System.Windows.Forms.TextBox();
            this.txtInfoDeviceSerialNum = new System.Windows.Forms.TextBox();
            this.txtInfoDeviceReference = new System.Windows.Forms.TextBox();
            this.txtInfoDeviceType = new System.Windows.Forms.TextBox();
            this.lblComments = new System.Windows.Forms.Label();
            this.lblEndUserName = new System.Windows.Forms.Label();
            this.lblCompanyName = new System.Windows.Forms.Label();
            this.lblMachineName = new System.Windows.Forms.Label();
            this.lblDeviceSerialNum = new System.Windows.Forms.Label();
            this.lblDeviceReference = new System.Windows.Forms.Label();
            this.lblDeviceType = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.txtInfoDate = new System.Windows.Forms.TextBox();
            this.STOTabPage = new System.Windows.Forms.TabPage();
            this.STOSplitContainer = new System.Windows.Forms.SplitContainer();
            this.STOPictureBox = new System.Windows.Forms.PictureBox();
            this.btnSTOTest = new System.Windows.Forms.Button();
            this.STOGroupBox = new GUILibrary.Controls.WindowsForms.PSGroupBox();
            this.STOComboBox = new System.Windows.Forms.ComboBox();
            this.lblSTOA = new GUILibrary.Controls.WindowsForms.PSLabel();
            this.SLSTabPage = new System.Windows.Forms.TabPage();
            this.SS1TabPage = new System.Windows.Forms.TabPage();
            this.IOTabPage = new System.Windows.Forms.TabPage();
            this.lblConfigureInformation = new System.Windows.Forms.Label();
            this.InformationTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.SLSSplitContainer.Panel1.SuspendLayout();
            this.SLSSplitContainer.Panel2.SuspendLayout();
            this.SLSSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SLSPictureBox)).BeginInit();
            this.SLSGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SLSPNumericUpAndDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SLWTNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SLSPNumericUpAndDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SLTTNumericUpDown)).BeginInit();
            this.SLSCommonGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SSSLNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSTTNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSRTNumericUpDown)).BeginInit();
            this.SS1SplitContainer.Panel1.SuspendLayout();
            this.SS1SplitContainer.Panel2.SuspendLayout();
            this.SS1SplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SS1PictureBox)).BeginInit();
            this.SS1CommonGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SSSLNumericUpDownInSS1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSTTNumericUpDownInSS1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSRTNumericUpDownInSS1)).BeginInit();
            this.SS1GroupBox.SuspendLayout();
            this.IOSplitContainer.Panel1.SuspendLayout();
            this.IOSplitContainer.Panel2.SuspendLayout();
            this.IOSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IOPictureBox)).BeginInit();
            this.IOGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LIRTNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LIDTNumericUpDown)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabConfigureSafety.SuspendLayout();
            this.InformationTabPage.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.STOTabPage.SuspendLayout();
            this.STOSplitContainer.Panel1.SuspendLayout();
            this.STOSplitContainer.Panel2.SuspendLayout();
            this.STOSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.STOPictureBox)).BeginInit();
            this.STOGroupBox.SuspendLayout();
            this.SLSTabPage.SuspendLayout();
            this.SS1TabPage.SuspendLayout();
            this.IOTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // SLSSplitContainer
            // 
            this.SLSSplitContainer.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.SLSSplitContainer, "SLSSplitContainer");
            this.SLSSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.SLSSplitContainer.Name = "SLSSplitContainer";
            // 
            // SLSSplitContainer.Panel1
            // 
            this.SLSSplitContainer.Panel1.BackColor = System.Drawing.Color.White;
            this.SLSSplitContainer.Panel1.Controls.Add(this.SLSPictureBox);
            // 
            // SLSSplitContainer.Panel2
            // 
            this.SLSSplitContainer.Panel2.Controls.Add(this.btnSLSTest);
            this.SLSSplitContainer.Panel2.Controls.Add(this.SLSGroupBox);
            this.SLSSplitContainer.Panel2.Controls.Add(this.SLSCommonGroupBox);
            resources.ApplyResources(this.SLSSplitContainer.Panel2, "SLSSplitContainer.Panel2");
            // 
            // SLSPictureBox
            // 
            this.SLSPictureBox.Image = global::SafetyFunctions.Properties.Resources.SLStype6;
            resources.ApplyResources(this.SLSPictureBox, "SLSPictureBox");
            this.SLSPictureBox.Name = "SLSPictureBox";
            this.SLSPictureBox.TabStop = false;
            // 
            // btnSLSTest
            // 
            resources.ApplyResources(this.btnSLSTest, "btnSLSTest");
            this.btnSLSTest.Name = "btnSLSTest";
            this.btnSLSTest.UseVisualStyleBackColor = true;
            this.btnSLSTest.Click += new System.EventHandler(this.btnTestClick);
            // 
            // SLSGroupBox
            // 
            resources.ApplyResources(this.SLSGroupBox, "SLSGroupBox");
            this.SLSGroupBox.Controls.Add(this.SLSPNumericUpAndDown);
            this.SLSGroupBox.Controls.Add(this.lblSLWTUnit);
            this.SLSGroupBox.Controls.Add(this.SLWTNumericUpDown);
            this.SLSGroupBox.Controls.Add(this.lblSLWT);
            this.SLSGroupBox.Controls.Add(this.SLSPNumericUpAndDown1);
            this.SLSGroupBox.Controls.Add(this.SLTTNumericUpDown);
            this.SLSGroupBox.Controls.Add(this.SLTComboBox);
            this.SLSGroupBox.Controls.Add(this.SLSAComboBox);
            this.SLSGroupBox.Controls.Add(this.lblSLSA);
            this.SLSGroupBox.Controls.Add(this.lblSLT);
            this.SLSGroupBox.Controls.Add(this.lblSLSP);
            this.SLSGroupBox.Controls.Add(this.lblSLTT);
            this.SLSGroupBox.Controls.Add(this.lblSLSPUnit);
            this.SLSGroupBox.Controls.Add(this.lblSLTTUnit);
            this.SLSGroupBox.Name = "SLSGroupBox";
            this.SLSGroupBox.TabStop = false;
            // 
            // SLSPNumericUpAndDown
            // 
            this.SLSPNumericUpAndDown.DecimalPlaces = 1;
            resources.ApplyResources(this.SLSPNumericUpAndDown, "SLSPNumericUpAndDown");
            this.SLSPNumericUpAndDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SLSPNumericUpAndDown.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.SLSPNumericUpAndDown.Name = "SLSPNumericUpAndDown";
            this.SLSPNumericUpAndDown.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // lblSLWTUnit
            // 
            resources.ApplyResources(this.lblSLWTUnit, "lblSLWTUnit");
            this.lblSLWTUnit.Name = "lblSLWTUnit";
            // 
            // SLWTNumericUpDown
            // 
            resources.ApplyResources(this.SLWTNumericUpDown, "SLWTNumericUpDown");
            this.SLWTNumericUpDown.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.SLWTNumericUpDown.Name = "SLWTNumericUpDown";
            // 
            // lblSLWT
            // 
            resources.ApplyResources(this.lblSLWT, "lblSLWT");
            this.lblSLWT.Name = "lblSLWT";
            // 
            // SLSPNumericUpAndDown1
            // 
            this.SLSPNumericUpAndDown1.DecimalPlaces = 1;
            resources.ApplyResources(this.SLSPNumericUpAndDown1, "SLSPNumericUpAndDown1");
            this.SLSPNumericUpAndDown1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SLSPNumericUpAndDown1.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.SLSPNumericUpAndDown1.Name = "SLSPNumericUpAndDown1";
            this.SLSPNumericUpAndDown1.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // SLTTNumericUpDown
            // 
            this.SLTTNumericUpDown.DecimalPlaces = 1;
            resources.ApplyResources(this.SLTTNumericUpDown, "SLTTNumericUpDown");
            this.SLTTNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SLTTNumericUpDown.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.SLTTNumericUpDown.Name = "SLTTNumericUpDown";
            this.SLTTNumericUpDown.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // SLTComboBox
            // 
            this.SLTComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.SLTComboBox, "SLTComboBox");
            this.SLTComboBox.FormattingEnabled = true;
            this.SLTComboBox.Name = "SLTComboBox";
            this.SLTComboBox.SelectedValueChanged += new System.EventHandler(this.SLTComboBox_SelectedValueChanged);
            this.SLTComboBox.TextChanged += new System.EventHandler(this.SLTComboBox_TextChanged);
            // 
            // SLSAComboBox
            // 
            this.SLSAComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.SLSAComboBox, "SLSAComboBox");
            this.SLSAComboBox.FormattingEnabled = true;
            this.SLSAComboBox.Name = "SLSAComboBox";
            // 
            // lblSLSA
            // 
            resources.ApplyResources(this.lblSLSA, "lblSLSA");
            this.lblSLSA.Name = "lblSLSA";
            // 
            // lblSLT
            // 
            resources.ApplyResources(this.lblSLT, "lblSLT");
            this.lblSLT.Name = "lblSLT";
            // 
            // lblSLSP
            // 
            resources.ApplyResources(this.lblSLSP, "lblSLSP");
            this.lblSLSP.Name = "lblSLSP";
            // 
            // lblSLTT
            // 
            resources.ApplyResources(this.lblSLTT, "lblSLTT");
            this.lblSLTT.Name = "lblSLTT";
            // 
            // lblSLSPUnit
            // 
            resources.ApplyResources(this.lblSLSPUnit, "lblSLSPUnit");
            this.lblSLSPUnit.Name = "lblSLSPUnit";
            // 
            // lblSLTTUnit
            // 
            resources.ApplyResources(this.lblSLTTUnit, "lblSLTTUnit");
            this.lblSLTTUnit.Name = "lblSLTTUnit";
            // 
            // SLSCommonGroupBox
            // 
            this.SLSCommonGroupBox.Controls.Add(this.SSSLNumericUpDown);
            this.SLSCommonGroupBox.Controls.Add(this.SSTTNumericUpDown);
            this.SLSCommonGroupBox.Controls.Add(this.SSRUComboBox);
            this.SLSCommonGroupBox.Controls.Add(this.SSRTNumericUpDown);
            this.SLSCommonGroupBox.Controls.Add(this.lblSSRT);
            this.SLSCommonGroupBox.Controls.Add(this.lblSSRU);
            this.SLSCommonGroupBox.Controls.Add(this.lblSSTT);
            this.SLSCommonGroupBox.Controls.Add(this.lblSSSL);
            this.SLSCommonGroupBox.Controls.Add(this.lblSSRTUnit);
            this.SLSCommonGroupBox.Controls.Add(this.lblSSTTUnit);
            this.SLSCommonGroupBox.Controls.Add(this.lblSSSLUnit);
            resources.ApplyResources(this.SLSCommonGroupBox, "SLSCommonGroupBox");
            this.SLSCommonGroupBox.Name = "SLSCommonGroupBox";
            this.SLSCommonGroupBox.TabStop = false;
            // 
            // SSSLNumericUpDown
            // 
            this.SSSLNumericUpDown.DecimalPlaces = 1;
            resources.ApplyResources(this.SSSLNumericUpDown, "SSSLNumericUpDown");
            this.SSSLNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SSSLNumericUpDown.Maximum = new decimal(new int[] {
            8000,
            0,
            0,
            0});
            this.SSSLNumericUpDown.Name = "SSSLNumericUpDown";
            this.SSSLNumericUpDown.ValueChanged += new System.EventHandler(this.SSSLNumericUpDown_ValueChanged);
            // 
            // SSTTNumericUpDown
            // 
            this.SSTTNumericUpDown.DecimalPlaces = 1;
            resources.ApplyResources(this.SSTTNumericUpDown, "SSTTNumericUpDown");
            this.SSTTNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SSTTNumericUpDown.Maximum = new decimal(new int[] {
            8000,
            0,
            0,
            0});
            this.SSTTNumericUpDown.Name = "SSTTNumericUpDown";
            this.SSTTNumericUpDown.ValueChanged += new System.EventHandler(this.SSTTNumericUpDown_ValueChanged);
            // 
            // SSRUComboBox
            // 
            this.SSRUComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.SSRUComboBox, "SSRUComboBox");
            this.SSRUComboBox.FormattingEnabled = true;
            this.SSRUComboBox.Name = "SSRUComboBox";
            this.SSRUComboBox.SelectedValueChanged += new System.EventHandler(this.SSRUComboBox_SelectedValueChanged);
            // 
            // SSRTNumericUpDown
            // 
            this.SSRTNumericUpDown.DecimalPlaces = 1;
            resources.ApplyResources(this.SSRTNumericUpDown, "SSRTNumericUpDown");
            this.SSRTNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SSRTNumericUpDown.Maximum = new decimal(new int[] {
            8000,
            0,
            0,
            0});
            this.SSRTNumericUpDown.Name = "SSRTNumericUpDown";
            this.SSRTNumericUpDown.ValueChanged += new System.EventHandler(this.SSRTNumericUpDown_ValueChanged);
            // 
            // lblSSRT
            // 
            resources.ApplyResources(this.lblSSRT, "lblSSRT");
            this.lblSSRT.Name = "lblSSRT";
            // 
            // lblSSRU
            // 
            resources.ApplyResources(this.lblSSRU, "lblSSRU");
            this.lblSSRU.Name = "lblSSRU";
            // 
            // lblSSTT
            // 
            resources.ApplyResources(this.lblSSTT, "lblSSTT");
            this.lblSSTT.Name = "lblSSTT";
            // 
            // lblSSSL
            // 
            resources.ApplyResources(this.lblSSSL, "lblSSSL");
            this.lblSSSL.Name = "lblSSSL";
            // 
            // lblSSRTUnit
            // 
            resources.ApplyResources(this.lblSSRTUnit, "lblSSRTUnit");
            this.lblSSRTUnit.Name = "lblSSRTUnit";
            // 
            // lblSSTTUnit
            // 
            resources.ApplyResources(this.lblSSTTUnit, "lblSSTTUnit");
            this.lblSSTTUnit.Name = "lblSSTTUnit";
            // 
            // lblSSSLUnit
            // 
            resources.ApplyResources(this.lblSSSLUnit, "lblSSSLUnit");
            this.lblSSSLUnit.Name = "lblSSSLUnit";
            // 
            // SS1SplitContainer
            // 
            this.SS1SplitContainer.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.SS1SplitContainer, "SS1SplitContainer");
            this.SS1SplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.SS1SplitContainer.Name = "SS1SplitContainer";
            // 
            // SS1SplitContainer.Panel1
            // 
            this.SS1SplitContainer.Panel1.Controls.Add(this.SS1PictureBox);
            // 
            // SS1SplitContainer.Panel2
            // 
            this.SS1SplitContainer.Panel2.Controls.Add(this.btnSS1Test);
            this.SS1SplitContainer.Panel2.Controls.Add(this.SS1CommonGroupBox);
            this.SS1SplitContainer.Panel2.Controls.Add(this.SS1GroupBox);
            resources.ApplyResources(this.SS1SplitContainer.Panel2, "SS1SplitContainer.Panel2");
            // 
            // SS1PictureBox
            // 
            this.SS1PictureBox.Image = global::SafetyFunctions.Properties.Resources.SS1;
            resources.ApplyResources(this.SS1PictureBox, "SS1PictureBox");
            this.SS1PictureBox.Name = "SS1PictureBox";
            this.SS1PictureBox.TabStop = false;
            // 
            // btnSS1Test
            // 
            resources.ApplyResources(this.btnSS1Test, "btnSS1Test");
            this.btnSS1Test.Name = "btnSS1Test";
            this.btnSS1Test.UseVisualStyleBackColor = true;
            this.btnSS1Test.Click += new System.EventHandler(this.btnTestClick);
            // 
            // SS1CommonGroupBox
            // 
            resources.ApplyResources(this.SS1CommonGroupBox, "SS1CommonGroupBox");
            this.SS1CommonGroupBox.Controls.Add(this.SSSLNumericUpDownInSS1);
            this.SS1CommonGroupBox.Controls.Add(this.SSTTNumericUpDownInSS1);
            this.SS1CommonGroupBox.Controls.Add(this.SSRUComboBoxInSS1);
            this.SS1CommonGroupBox.Controls.Add(this.SSRTNumericUpDownInSS1);
            this.SS1CommonGroupBox.Controls.Add(this.lblSSRTInSS1);
            this.SS1CommonGroupBox.Controls.Add(this.lblSSRUInSS1);
            this.SS1CommonGroupBox.Controls.Add(this.lblSSTInSS1);
            this.SS1CommonGroupBox.Controls.Add(this.lblSSSLInSS1);
            this.SS1CommonGroupBox.Controls.Add(this.lblSSRTUnitInSS1);
            this.SS1CommonGroupBox.Controls.Add(this.lblSSTTUnitInSS1);
            this.SS1CommonGroupBox.Controls.Add(this.lblSSSLUnitInSS1);
            this.SS1CommonGroupBox.Name = "SS1CommonGroupBox";
            this.SS1CommonGroupBox.TabStop = false;
            // 
            // SSSLNumericUpDownInSS1
            // 
            this.SSSLNumericUpDownInSS1.DecimalPlaces = 1;
            resources.ApplyResources(this.SSSLNumericUpDownInSS1, "SSSLNumericUpDownInSS1");
            this.SSSLNumericUpDownInSS1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SSSLNumericUpDownInSS1.Name = "SSSLNumericUpDownInSS1";
            this.SSSLNumericUpDownInSS1.ValueChanged += new System.EventHandler(this.SSSLNumericUpDownInSS1_ValueChanged);
            // 
            // SSTTNumericUpDownInSS1
            // 
            this.SSTTNumericUpDownInSS1.DecimalPlaces = 1;
            resources.ApplyResources(this.SSTTNumericUpDownInSS1, "SSTTNumericUpDownInSS1");
            this.SSTTNumericUpDownInSS1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SSTTNumericUpDownInSS1.Name = "SSTTNumericUpDownInSS1";
            this.SSTTNumericUpDownInSS1.ValueChanged += new System.EventHandler(this.SSTTNumericUpDownInSS1_ValueChanged);
            // 
            // SSRUComboBoxInSS1
            // 
            this.SSRUComboBoxInSS1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.SSRUComboBoxInSS1, "SSRUComboBoxInSS1");
            this.SSRUComboBoxInSS1.FormattingEnabled = true;
            this.SSRUComboBoxInSS1.Name = "SSRUComboBoxInSS1";
            this.SSRUComboBoxInSS1.SelectedValueChanged += new System.EventHandler(this.SSRUComboBoxInSS1_SelectedValueChanged);
            // 
            // SSRTNumericUpDownInSS1
            // 
            this.SSRTNumericUpDownInSS1.DecimalPlaces = 1;
            resources.ApplyResources(this.SSRTNumericUpDownInSS1, "SSRTNumericUpDownInSS1");
            this.SSRTNumericUpDownInSS1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SSRTNumericUpDownInSS1.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.SSRTNumericUpDownInSS1.Name = "SSRTNumericUpDownInSS1";
            this.SSRTNumericUpDownInSS1.ValueChanged += new System.EventHandler(this.SSRTNmericUpDownInSS1_ValueChanged);
            // 
            // lblSSRTInSS1
            // 
            resources.ApplyResources(this.lblSSRTInSS1, "lblSSRTInSS1");
            this.lblSSRTInSS1.Name = "lblSSRTInSS1";
            // 
            // lblSSRUInSS1
            // 
            resources.ApplyResources(this.lblSSRUInSS1, "lblSSRUInSS1");
            this.lblSSRUInSS1.Name = "lblSSRUInSS1";
            // 
            // lblSSTInSS1
            // 
            resources.ApplyResources(this.lblSSTInSS1, "lblSSTInSS1");
            this.lblSSTInSS1.Name = "lblSSTInSS1";
            // 
            // lblSSSLInSS1
            // 
            resources.ApplyResources(this.lblSSSLInSS1, "lblSSSLInSS1");
            this.lblSSSLInSS1.Name = "lblSSSLInSS1";
            // 
            // lblSSRTUnitInSS1
            // 
            resources.ApplyResources(this.lblSSRTUnitInSS1, "lblSSRTUnitInSS1");
            this.lblSSRTUnitInSS1.Name = "lblSSRTUnitInSS1";
            // 
            // lblSSTTUnitInSS1
            // 
            resources.ApplyResources(this.lblSSTTUnitInSS1, "lblSSTTUnitInSS1");
            this.lblSSTTUnitInSS1.Name = "lblSSTTUnitInSS1";
            // 
            // lblSSSLUnitInSS1
            // 
            resources.ApplyResources(this.lblSSSLUnitInSS1, "lblSSSLUnitInSS1");
            this.lblSSSLUnitInSS1.Name = "lblSSSLUnitInSS1";
            // 
            // SS1GroupBox
            // 
            this.SS1GroupBox.Controls.Add(this.SS1AComboBox);
            this.SS1GroupBox.Controls.Add(this.lblSS1A);
            resources.ApplyResources(this.SS1GroupBox, "SS1GroupBox");
            this.SS1GroupBox.Name = "SS1GroupBox";
            this.SS1GroupBox.TabStop = false;
            this.SS1GroupBox.UseCompatibleTextRendering = true;
            // 
            // SS1AComboBox
            // 
            this.SS1AComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.SS1AComboBox, "SS1AComboBox");
            this.SS1AComboBox.FormattingEnabled = true;
            this.SS1AComboBox.Name = "SS1AComboBox";
            // 
            // lblSS1A
            // 
            resources.ApplyResources(this.lblSS1A, "lblSS1A");
            this.lblSS1A.Name = "lblSS1A";
            // 
            // IOSplitContainer
            // 
            this.IOSplitContainer.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.IOSplitContainer, "IOSplitContainer");
            this.IOSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.IOSplitContainer.Name = "IOSplitContainer";
            // 
            // IOSplitContainer.Panel1
            // 
            this.IOSplitContainer.Panel1.BackColor = System.Drawing.Color.White;
            this.IOSplitContainer.Panel1.Controls.Add(this.IOPictureBox);
            // 
            // IOSplitContainer.Panel2
            // 
            this.IOSplitContainer.Panel2.Controls.Add(this.IOGroupBox);
            resources.ApplyResources(this.IOSplitContainer.Panel2, "IOSplitContainer.Panel2");
            // 
            // IOPictureBox
            // 
            this.IOPictureBox.Image = global::SafetyFunctions.Properties.Resources.All;
            resources.ApplyResources(this.IOPictureBox, "IOPictureBox");
            this.IOPictureBox.Name = "IOPictureBox";
            this.IOPictureBox.TabStop = false;
            // 
            // IOGroupBox
            // 
            resources.ApplyResources(this.IOGroupBox, "IOGroupBox");
            this.IOGroupBox.Controls.Add(this.LIRTNumericUpDown);
            this.IOGroupBox.Controls.Add(this.LIDTNumericUpDown);
            this.IOGroupBox.Controls.Add(this.lblLIDT);
            this.IOGroupBox.Controls.Add(this.lblLIRT);
            this.IOGroupBox.Controls.Add(this.lblLIDTUnit);
            this.IOGroupBox.Controls.Add(this.lblLIRTUnit);
            this.IOGroupBox.Name = "IOGroupBox";
            this.IOGroupBox.TabStop = false;
            // 
            // LIRTNumericUpDown
            // 
            resources.ApplyResources(this.LIRTNumericUpDown, "LIRTNumericUpDown");
            this.LIRTNumericUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.LIRTNumericUpDown.Name = "LIRTNumericUpDown";
            // 
            // LIDTNumericUpDown
            // 
            resources.ApplyResources(this.LIDTNumericUpDown, "LIDTNumericUpDown");
            this.LIDTNumericUpDown.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.LIDTNumericUpDown.Name = "LIDTNumericUpDown";
            // 
            // lblLIDT
            // 
            resources.ApplyResources(this.lblLIDT, "lblLIDT");
            this.lblLIDT.Name = "lblLIDT";
            // 
            // lblLIRT
            // 
            resources.ApplyResources(this.lblLIRT, "lblLIRT");
            this.lblLIRT.Name = "lblLIRT";
            // 
            // lblLIDTUnit
            // 
            resources.ApplyResources(this.lblLIDTUnit, "lblLIDTUnit");
            this.lblLIDTUnit.Name = "lblLIDTUnit";
            // 
            // lblLIRTUnit
            // 
            resources.ApplyResources(this.lblLIRTUnit, "lblLIRTUnit");
            this.lblLIRTUnit.Name = "lblLIRTUnit";
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tabConfigureSafety);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.HighlightText;
            this.splitContainer1.Panel2.Controls.Add(this.lblConfigureInformation);
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.TabStop = false;
            // 
            // tabConfigureSafety
            // 
            this.tabConfigureSafety.Controls.Add(this.InformationTabPage);
            this.tabConfigureSafety.Controls.Add(this.STOTabPage);
            this.tabConfigureSafety.Controls.Add(this.SLSTabPage);
            this.tabConfigureSafety.Controls.Add(this.SS1TabPage);
            this.tabConfigureSafety.Controls.Add(this.IOTabPage);
            resources.ApplyResources(this.tabConfigureSafety, "tabConfigureSafety");
            this.tabConfigureSafety.HotTrack = true;
            this.tabConfigureSafety.Name = "tabConfigureSafety";
            this.tabConfigureSafety.SelectedIndex = 0;
            this.tabConfigureSafety.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabConfigureSafety.SelectedIndexChanged += new System.EventHandler(this.tabConfigureSafety_SelectedIndexChanged);
            // 
            // InformationTabPage
            // 
            this.InformationTabPage.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.InformationTabPage.Controls.Add(this.lblImportMessage2);
            this.InformationTabPage.Controls.Add(this.lblImportMessage1);
            this.InformationTabPage.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.InformationTabPage, "InformationTabPage");
            this.InformationTabPage.Name = "InformationTabPage";
            // 
            // lblImportMessage2
            // 
            resources.ApplyResources(this.lblImportMessage2, "lblImportMessage2");
            this.lblImportMessage2.ForeColor = System.Drawing.Color.Green;
            this.lblImportMessage2.Name = "lblImportMessage2";
            // 
            // lblImportMessage1
            // 
            resources.ApplyResources(this.lblImportMessage1, "lblImportMessage1");
            this.lblImportMessage1.ForeColor = System.Drawing.Color.Green;
            this.lblImportMessage1.Name = "lblImportMessage1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.txtInfoComments, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.txtInfoEndUserName, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtInfoCompanyName, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtInfoMachineName, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtInfoDeviceSerialNum, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtInfoDeviceReference, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtInfoDeviceType, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblComments, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblEndUserName, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblCompanyName, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblMachineName, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblDeviceSerialNum, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblDeviceReference, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblDeviceType, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblDate, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtInfoDate, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // txtInfoComments
            // 
            resources.ApplyResources(this.txtInfoComments, "txtInfoComments");
            this.txtInfoComments.Name = "txtInfoComments";
            // 
            // txtInfoEndUserName
            // 
            this.txtInfoEndUserName.AcceptsReturn = true;
            resources.ApplyResources(this.txtInfoEndUserName, "txtInfoEndUserName");
            this.txtInfoEndUserName.Name = "txtInfoEndUserName";
            // 
            // txtInfoCompanyName
            // 
            this.txtInfoCompanyName.AcceptsReturn = true;
            resources.ApplyResources(this.txtInfoCompanyName, "txtInfoCompanyName");
            this.txtInfoCompanyName.Name = "txtInfoCompanyName";
            // 
            // txtInfoMachineName
            // 
            this.txtInfoMachineName.AcceptsReturn = true;
            resources.ApplyResources(this.txtInfoMachineName, "txtInfoMachineName");
            this.txtInfoMachineName.Name = "txtInfoMachineName";
            // 
            // txtInfoDeviceSerialNum
            // 
            resources.ApplyResources(this.txtInfoDeviceSerialNum, "txtInfoDeviceSerialNum");
            this.txtInfoDeviceSerialNum.Name = "txtInfoDeviceSerialNum";
            // 
            // txtInfoDeviceReference
            // 
            this.txtInfoDeviceReference.AcceptsReturn = true;
            resources.ApplyResources(this.txtInfoDeviceReference, "txtInfoDeviceReference");
            this.txtInfoDeviceReference.Name = "txtInfoDeviceReference";
            this.txtInfoDeviceReference.ReadOnly = true;
            // 
            // txtInfoDeviceType
            // 
            this.txtInfoDeviceType.AcceptsReturn = true;
            resources.ApplyResources(this.txtInfoDeviceType, "txtInfoDeviceType");
            this.txtInfoDeviceType.Name = "txtInfoDeviceType";
            this.txtInfoDeviceType.ReadOnly = true;
            // 
            // lblComments
            // 
            resources.ApplyResources(this.lblComments, "lblComments");
            this.lblComments.Name = "lblComments";
            // 
            // lblEndUserName
            // 
            resources.ApplyResources(this.lblEndUserName, "lblEndUserName");
            this.lblEndUserName.Name = "lblEndUserName";
            // 
            // lblCompanyName
            // 
            resources.ApplyResources(this.lblCompanyName, "lblCompanyName");
            this.lblCompanyName.Name = "lblCompanyName";
            // 
            // lblMachineName
            // 
            resources.ApplyResources(this.lblMachineName, "lblMachineName");
            this.lblMachineName.Name = "lblMachineName";
            // 
            // lblDeviceSerialNum
            // 
            resources.ApplyResources(this.lblDeviceSerialNum, "lblDeviceSerialNum");
            this.lblDeviceSerialNum.Name = "lblDeviceSerialNum";
            // 
            // lblDeviceReference
            // 
            resources.ApplyResources(this.lblDeviceReference, "lblDeviceReference");
            this.lblDeviceReference.Name = "lblDeviceReference";
            // 
            // lblDeviceType
            // 
            resources.ApplyResources(this.lblDeviceType, "lblDeviceType");
            this.lblDeviceType.Name = "lblDeviceType";
            // 
            // lblDate
            // 
            resources.ApplyResources(this.lblDate, "lblDate");
            this.lblDate.Name = "lblDate";
            // 
            // txtInfoDate
            // 
            resources.ApplyResources(this.txtInfoDate, "txtInfoDate");
            this.txtInfoDate.Name = "txtInfoDate";
            this.txtInfoDate.ReadOnly = true;
            // 
            // STOTabPage
            // 
            this.STOTabPage.Controls.Add(this.STOSplitContainer);
            resources.ApplyResources(this.STOTabPage, "STOTabPage");
            this.STOTabPage.Name = "STOTabPage";
            this.STOTabPage.UseVisualStyleBackColor = true;
            // 
            // STOSplitContainer
            // 
            this.STOSplitContainer.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.STOSplitContainer, "STOSplitContainer");
            this.STOSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.STOSplitContainer.Name = "STOSplitContainer";
            // 
            // STOSplitContainer.Panel1
            // 
            this.STOSplitContainer.Panel1.BackColor = System.Drawing.Color.White;
            this.STOSplitContainer.Panel1.Controls.Add(this.STOPictureBox);
            // 
            // STOSplitContainer.Panel2
            // 
            this.STOSplitContainer.Panel2.Controls.Add(this.btnSTOTest);
            this.STOSplitContainer.Panel2.Controls.Add(this.STOGroupBox);
            // 
            // STOPictureBox
            // 
            this.STOPictureBox.Image = global::SafetyFunctions.Properties.Resources.STO;
            resources.ApplyResources(this.STOPictureBox, "STOPictureBox");
            this.STOPictureBox.Name = "STOPictureBox";
            this.STOPictureBox.TabStop = false;
            // 
            // btnSTOTest
            // 
            resources.ApplyResources(this.btnSTOTest, "btnSTOTest");
            this.btnSTOTest.Name = "btnSTOTest";
            this.btnSTOTest.UseVisualStyleBackColor = true;
            this.btnSTOTest.Click += new System.EventHandler(this.btnTestClick);
            // 
            // STOGroupBox
            // 
            this.STOGroupBox.Controls.Add(this.STOComboBox);
            this.STOGroupBox.Controls.Add(this.lblSTOA);
            resources.ApplyResources(this.STOGroupBox, "STOGroupBox");
            this.STOGroupBox.Name = "STOGroupBox";
            this.STOGroupBox.TabStop = false;
            // 
            // STOComboBox
            // 
            this.STOComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.STOComboBox, "STOComboBox");
            this.STOComboBox.FormattingEnabled = true;
            this.STOComboBox.Name = "STOComboBox";
            // 
            // lblSTOA
            // 
            resources.ApplyResources(this.lblSTOA, "lblSTOA");
            this.lblSTOA.BackColor = System.Drawing.Color.White;
            this.lblSTOA.Name = "lblSTOA";
            this.lblSTOA.PropertyObjectType = null;
            this.lblSTOA.PSText.AttributeName = "";
            this.lblSTOA.PSText.AttributeType = "";
            this.lblSTOA.PSText.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            // 
            // SLSTabPage
            // 
            this.SLSTabPage.Controls.Add(this.SLSSplitContainer);
            resources.ApplyResources(this.SLSTabPage, "SLSTabPage");
            this.SLSTabPage.Name = "SLSTabPage";
            this.SLSTabPage.UseVisualStyleBackColor = true;
            // 
            // SS1TabPage
            // 
            this.SS1TabPage.Controls.Add(this.SS1SplitContainer);
            resources.ApplyResources(this.SS1TabPage, "SS1TabPage");
            this.SS1TabPage.Name = "SS1TabPage";
            this.SS1TabPage.UseVisualStyleBackColor = true;
            // 
            // IOTabPage
            // 
            this.IOTabPage.Controls.Add(this.IOSplitContainer);
            resources.ApplyResources(this.IOTabPage, "IOTabPage");
            this.IOTabPage.Name = "IOTabPage";
            this.IOTabPage.UseVisualStyleBackColor = true;
            // 
            // lblConfigureInformation
            // 
            resources.ApplyResources(this.lblConfigureInformation, "lblConfigureInformation");
            this.lblConfigureInformation.ForeColor = System.Drawing.Color.Red;
            this.lblConfigureInformation.Name = "lblConfigureInformation";
            this.lblConfigureInformation.Tag = "";
            // 
            // InformationTableLayoutPanel
            // 
            resources.ApplyResources(this.InformationTableLayoutPanel, "InformationTableLayoutPanel");
            this.InformationTableLayoutPanel.Name = "InformationTableLayoutPanel";
            // 
            // ConfigureSafetyDialogue
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.splitContainer1);
            this.DialogBoxStyle = GUILibraryInterfaces.DialogBox.DialogBoxStyle.OkCancel;
            this.Name = "ConfigureSafetyDialogue";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.ConfigureSafetyDialogue_Load);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            this.SLSSplitContainer.Panel1.ResumeLayout(false);
            this.SLSSplitContainer.Panel2.ResumeLayout(false);
            this.SLSSplitContainer.Panel2.PerformLayout();
            this.SLSSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SLSPictureBox)).EndInit();
            this.SLSGroupBox.ResumeLayout(false);
            this.SLSGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SLSPNumericUpAndDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SLWTNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SLSPNumericUpAndDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SLTTNumericUpDown)).EndInit();
            this.SLSCommonGroupBox.ResumeLayout(false);
            this.SLSCommonGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SSSLNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSTTNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSRTNumericUpDown)).EndInit();
            this.SS1SplitContainer.Panel1.ResumeLayout(false);
            this.SS1SplitContainer.Panel2.ResumeLayout(false);
            this.SS1SplitContainer.Panel2.PerformLayout();
            this.SS1SplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SS1PictureBox)).EndInit();
            this.SS1CommonGroupBox.ResumeLayout(false);
            this.SS1CommonGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SSSLNumericUpDownInSS1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSTTNumericUpDownInSS1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSRTNumericUpDownInSS1)).EndInit();
            this.SS1GroupBox.ResumeLayout(false);
            this.SS1GroupBox.PerformLayout();
            this.IOSplitContainer.Panel1.ResumeLayout(false);
            this.IOSplitContainer.Panel2.ResumeLayout(false);
            this.IOSplitContainer.Panel2.PerformLayout();
            this.IOSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IOPictureBox)).EndInit();
            this.IOGroupBox.ResumeLayout(false);
            this.IOGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LIRTNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LIDTNumericUpDown)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.tabConfigureSafety.ResumeLayout(false);
            this.InformationTabPage.ResumeLayout(false);
            this.InformationTabPage.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.STOTabPage.ResumeLayout(false);
            this.STOSplitContainer.Panel1.ResumeLayout(false);
            this.STOSplitContainer.Panel2.ResumeLayout(false);
            this.STOSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.STOPictureBox)).EndInit();
            this.STOGroupBox.ResumeLayout(false);
            this.STOGroupBox.PerformLayout();
            this.SLSTabPage.ResumeLayout(false);
            this.SS1TabPage.ResumeLayout(false);
            this.IOTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.SplitContainer splitContainer1;
        protected System.Windows.Forms.TabControl tabConfigureSafety;
        protected System.Windows.Forms.TabPage InformationTabPage;
        protected System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        protected System.Windows.Forms.TextBox txtInfoComments;
        protected System.Windows.Forms.TextBox txtInfoEndUserName;
        protected System.Windows.Forms.TextBox txtInfoCompanyName;
        protected System.Windows.Forms.TextBox txtInfoMachineName;
        protected System.Windows.Forms.TextBox txtInfoDeviceSerialNum;
        protected System.Windows.Forms.TextBox txtInfoDeviceReference;
        protected System.Windows.Forms.TextBox txtInfoDeviceType;
        protected System.Windows.Forms.Label lblComments;
        protected System.Windows.Forms.Label lblEndUserName;
        protected System.Windows.Forms.Label lblCompanyName;
        protected System.Windows.Forms.Label lblMachineName;
        protected System.Windows.Forms.Label lblDeviceSerialNum;
        protected System.Windows.Forms.Label lblDeviceReference;
        protected System.Windows.Forms.Label lblDeviceType;
        protected System.Windows.Forms.Label lblDate;
        protected System.Windows.Forms.TextBox txtInfoDate;
        protected System.Windows.Forms.TabPage STOTabPage;
        protected System.Windows.Forms.SplitContainer STOSplitContainer;
        protected System.Windows.Forms.PictureBox STOPictureBox;
        protected System.Windows.Forms.TabPage SLSTabPage;
        private System.Windows.Forms.SplitContainer SLSSplitContainer;
        private System.Windows.Forms.PictureBox SLSPictureBox;
        protected System.Windows.Forms.TabPage SS1TabPage;
        protected System.Windows.Forms.SplitContainer SS1SplitContainer;
        private System.Windows.Forms.PictureBox SS1PictureBox;
        protected System.Windows.Forms.TabPage IOTabPage;
        protected System.Windows.Forms.SplitContainer IOSplitContainer;
        private System.Windows.Forms.PictureBox IOPictureBox;
        protected System.Windows.Forms.TableLayoutPanel InformationTableLayoutPanel;
        protected System.Windows.Forms.Label lblConfigureInformation;
        protected System.Windows.Forms.GroupBox IOGroupBox;
        protected System.Windows.Forms.Label lblLIRTUnit;
        protected System.Windows.Forms.Label lblLIDTUnit;
        protected System.Windows.Forms.NumericUpDown LIRTNumericUpDown;
        protected System.Windows.Forms.NumericUpDown LIDTNumericUpDown;
        protected System.Windows.Forms.Label lblLIRT;
        protected System.Windows.Forms.Label lblLIDT;
        protected System.Windows.Forms.GroupBox SS1CommonGroupBox;
        protected System.Windows.Forms.GroupBox SS1GroupBox;
        protected System.Windows.Forms.Label lblSS1A;
        protected System.Windows.Forms.ComboBox SS1AComboBox;
        protected System.Windows.Forms.ComboBox SSRUComboBoxInSS1;
        protected System.Windows.Forms.Label lblSSSLUnitInSS1;
        protected System.Windows.Forms.Label lblSSTTUnitInSS1;
        protected System.Windows.Forms.Label lblSSRTUnitInSS1;
        protected System.Windows.Forms.NumericUpDown SSSLNumericUpDownInSS1;
        protected System.Windows.Forms.NumericUpDown SSTTNumericUpDownInSS1;
        protected System.Windows.Forms.NumericUpDown SSRTNumericUpDownInSS1;
        protected System.Windows.Forms.Label lblSSSLInSS1;
        protected System.Windows.Forms.Label lblSSTInSS1;
        protected System.Windows.Forms.Label lblSSRUInSS1;
        protected System.Windows.Forms.Label lblSSRTInSS1;
        protected System.Windows.Forms.GroupBox SLSGroupBox;
        protected System.Windows.Forms.Label lblSLSPUnit;
        protected System.Windows.Forms.Label lblSLTTUnit;
        protected System.Windows.Forms.Label lblSLTT;
        protected System.Windows.Forms.NumericUpDown SLTTNumericUpDown;
        protected System.Windows.Forms.Label lblSLSP;
        protected System.Windows.Forms.Label lblSLT;
        protected System.Windows.Forms.Label lblSLSA;
        protected System.Windows.Forms.ComboBox SLTComboBox;
        protected System.Windows.Forms.ComboBox SLSAComboBox;
        protected System.Windows.Forms.GroupBox SLSCommonGroupBox;
        protected System.Windows.Forms.ComboBox SSRUComboBox;
        protected System.Windows.Forms.Label lblSSSLUnit;
        protected System.Windows.Forms.Label lblSSTTUnit;
        protected System.Windows.Forms.Label lblSSRTUnit;
        protected System.Windows.Forms.NumericUpDown SSSLNumericUpDown;
        protected System.Windows.Forms.NumericUpDown SSTTNumericUpDown;
        protected System.Windows.Forms.NumericUpDown SSRTNumericUpDown;
        protected System.Windows.Forms.Label lblSSSL;
        protected System.Windows.Forms.Label lblSSTT;
        protected System.Windows.Forms.Label lblSSRU;
        protected System.Windows.Forms.Label lblSSRT;
        protected GUILibrary.Controls.WindowsForms.PSGroupBox STOGroupBox;
        protected GUILibrary.Controls.WindowsForms.PSLabel lblSTOA;
        protected System.Windows.Forms.ComboBox STOComboBox;
        protected System.Windows.Forms.Button btnSTOTest;
        protected System.Windows.Forms.Button btnSLSTest;
        protected System.Windows.Forms.Button btnSS1Test;
        protected System.Windows.Forms.Label lblSLWT;
        protected System.Windows.Forms.NumericUpDown SLWTNumericUpDown;
        protected System.Windows.Forms.Label lblSLWTUnit;
        protected System.Windows.Forms.NumericUpDown SLSPNumericUpAndDown;
        protected System.Windows.Forms.Label lblImportMessage2;
        protected System.Windows.Forms.Label lblImportMessage1;
        protected System.Windows.Forms.NumericUpDown SLSPNumericUpAndDown1;
    }
}
