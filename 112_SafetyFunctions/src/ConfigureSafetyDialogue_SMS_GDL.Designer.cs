namespace SafetyFunctions.src
{
    public partial class ConfigureSafetyDialogue_SMS_GDL
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected System.Windows.Forms.TabPage SMSTabPage;
        protected System.Windows.Forms.TabPage GDLTabPage;
        protected System.Windows.Forms.SplitContainer splitContainer2;
        protected System.Windows.Forms.PictureBox pictureBox1;
        protected System.Windows.Forms.Button button1;
        protected System.Windows.Forms.GroupBox groupBox1;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.NumericUpDown numericUpDown1;
        protected System.Windows.Forms.Label label2;
        protected System.Windows.Forms.NumericUpDown numericUpDown2;
        protected System.Windows.Forms.NumericUpDown numericUpDown3;
        protected System.Windows.Forms.ComboBox comboBox1;
        protected System.Windows.Forms.ComboBox comboBox2;
        protected System.Windows.Forms.Label label3;
        protected System.Windows.Forms.Label label4;
        protected System.Windows.Forms.Label label5;
        protected System.Windows.Forms.Label label6;
        protected System.Windows.Forms.Label label7;
        protected System.Windows.Forms.Label label8;
        protected System.Windows.Forms.GroupBox groupBox2;
        protected System.Windows.Forms.NumericUpDown numericUpDown4;
        protected System.Windows.Forms.NumericUpDown numericUpDown5;
        protected System.Windows.Forms.ComboBox comboBox3;
        protected System.Windows.Forms.NumericUpDown numericUpDown6;
        protected System.Windows.Forms.Label label9;
        protected System.Windows.Forms.Label label10;
        protected System.Windows.Forms.Label label11;
        protected System.Windows.Forms.Label label12;
        protected System.Windows.Forms.Label label13;
        protected System.Windows.Forms.Label label14;
        protected System.Windows.Forms.Label label15;
        protected System.Windows.Forms.SplitContainer splitContainer3;
        protected System.Windows.Forms.PictureBox pictureBox2;
        protected System.Windows.Forms.Button button2;
        protected System.Windows.Forms.GroupBox groupBox3;
        protected System.Windows.Forms.Label label16;
        protected System.Windows.Forms.NumericUpDown numericUpDown7;
        protected System.Windows.Forms.Label label17;
        protected System.Windows.Forms.NumericUpDown numericUpDown8;
        protected System.Windows.Forms.NumericUpDown numericUpDown9;
        protected System.Windows.Forms.ComboBox comboBox4;
        protected System.Windows.Forms.ComboBox comboBox5;
        protected System.Windows.Forms.Label label18;
        protected System.Windows.Forms.Label label19;
        protected System.Windows.Forms.Label label20;
        protected System.Windows.Forms.Label label21;
        protected System.Windows.Forms.Label label22;
        protected System.Windows.Forms.Label label23;
        protected System.Windows.Forms.GroupBox groupBox4;
        protected System.Windows.Forms.NumericUpDown numericUpDown10;
        protected System.Windows.Forms.NumericUpDown numericUpDown11;
        protected System.Windows.Forms.ComboBox comboBox6;
        protected System.Windows.Forms.NumericUpDown numericUpDown12;
        protected System.Windows.Forms.Label label24;
        protected System.Windows.Forms.Label label25;
        protected System.Windows.Forms.Label label26;
        protected System.Windows.Forms.Label label27;
        protected System.Windows.Forms.Label label28;
        protected System.Windows.Forms.Label label29;
        protected System.Windows.Forms.Label label30;
        protected System.Windows.Forms.SplitContainer splitContainer4;
        protected System.Windows.Forms.Button button3;
        protected System.Windows.Forms.GroupBox SMSGroupBox;
        protected System.Windows.Forms.Label SMLHUnilLabel;
        protected System.Windows.Forms.Label SMLHLabel;
        protected System.Windows.Forms.NumericUpDown SMLLnumericUpDown;
        protected System.Windows.Forms.ComboBox SMLSComboBox;
        protected System.Windows.Forms.ComboBox SMSAComboBox;
        protected System.Windows.Forms.Label SMSALabel;
        protected System.Windows.Forms.Label SMLSLabel;
        protected System.Windows.Forms.Label SMLLLabel;
        protected System.Windows.Forms.Label SMLLUnitLabel;
        protected System.Windows.Forms.NumericUpDown SMLHnumericUpDown;
        protected System.Windows.Forms.SplitContainer splitContainer5;
        protected System.Windows.Forms.PictureBox GDLPictureBox;
        protected System.Windows.Forms.Button TestButtonInGDL;
        protected System.Windows.Forms.GroupBox GDLGroupBox;
        protected System.Windows.Forms.Label GDSDUnitLabel;
        protected System.Windows.Forms.NumericUpDown GDLDnumericUpDown;
        protected System.Windows.Forms.ComboBox GDLAComboBox;
        protected System.Windows.Forms.Label GDLALabel;
        protected System.Windows.Forms.Label GLLDLabel;
        protected System.Windows.Forms.Label GDLDUnitLabel;
        private System.Windows.Forms.Label lblLIFaultIO, lblSS1Activation, lblSTOActivation, lblSLSActivation,
            lblTime3IO, lblTime2IO, lblTime1IO, lblTime0IO, lblLxIO, lblLyIO, lblLIResponseTime, lblLIDebounceTime,
            lblFrequencySS1, lblSSSLActivationSS1, lblSTOPSTOSS1, lblErrSAFFSS1, lblSTOPSS1, lblSS1STO, lblSS1StopSTO,
            lblAndSS1, lblSS1STOPSTO2, lblSSRTSS1, lbldecelerationRampSS1, lblSS1SS1;

        protected System.Windows.Forms.PictureBox SMSPictureBox;
        protected System.Windows.Forms.NumericUpDown GDSDnumericUpDown;
        protected System.Windows.Forms.Label GLSDLabel;


        #region Component Designer generated code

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureSafetyDialogue_SMS_GDL));
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.SMSPictureBox = new System.Windows.Forms.PictureBox();
            this.button3 = new System.Windows.Forms.Button();
            this.SMSGroupBox = new System.Windows.Forms.GroupBox();
            this.SMLHnumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.SMLHUnilLabel = new System.Windows.Forms.Label();
            this.SMLHLabel = new System.Windows.Forms.Label();
            this.SMLLnumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.SMLSComboBox = new System.Windows.Forms.ComboBox();
            this.SMSAComboBox = new System.Windows.Forms.ComboBox();
            this.SMSALabel = new System.Windows.Forms.Label();
            this.SMLSLabel = new System.Windows.Forms.Label();
            this.SMLLLabel = new System.Windows.Forms.Label();
            this.SMLLUnitLabel = new System.Windows.Forms.Label();
            this.splitContainer5 = new System.Windows.Forms.SplitContainer();
            this.GDLPictureBox = new System.Windows.Forms.PictureBox();
            this.TestButtonInGDL = new System.Windows.Forms.Button();
            this.GDLGroupBox = new System.Windows.Forms.GroupBox();
            this.GDSDnumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.GLSDLabel = new System.Windows.Forms.Label();
            this.GDSDUnitLabel = new System.Windows.Forms.Label();
            this.GDLDnumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.GDLAComboBox = new System.Windows.Forms.ComboBox();
            this.GDLALabel = new System.Windows.Forms.Label();
            this.GLLDLabel = new System.Windows.Forms.Label();
            this.GDLDUnitLabel = new System.Windows.Forms.Label();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.numericUpDown7 = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.numericUpDown8 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown9 = new System.Windows.Forms.NumericUpDown();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.numericUpDown10 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown11 = new System.Windows.Forms.NumericUpDown();
            this.comboBox6 = new System.Windows.Forms.ComboBox();
            this.numericUpDown12 = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.numericUpDown4 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown5 = new System.Windows.Forms.NumericUpDown();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.numericUpDown6 = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.SMSTabPage = new System.Windows.Forms.TabPage();
            this.GDLTabPage = new System.Windows.Forms.TabPage();
            this.lblLIFaultIO = new System.Windows.Forms.Label();
            this.lblSLSActivation = new System.Windows.Forms.Label();
            this.lblSTOActivation = new System.Windows.Forms.Label();
            this.lblSS1Activation = new System.Windows.Forms.Label();
            this.lblLIResponseTime = new System.Windows.Forms.Label();
            this.lblLyIO = new System.Windows.Forms.Label();
            this.lblLxIO = new System.Windows.Forms.Label();
            this.lblTime0IO = new System.Windows.Forms.Label();
            this.lblTime1IO = new System.Windows.Forms.Label();
            this.lblTime2IO = new System.Windows.Forms.Label();
            this.lblTime3IO = new System.Windows.Forms.Label();
            this.lblLIDebounceTime = new System.Windows.Forms.Label();
            this.lblFrequencySS1 = new System.Windows.Forms.Label();
            this.lblSSSLActivationSS1 = new System.Windows.Forms.Label();
            this.lblSTOPSTOSS1 = new System.Windows.Forms.Label();
            this.lblSTOPSS1 = new System.Windows.Forms.Label();
            this.lblErrSAFFSS1 = new System.Windows.Forms.Label();
            this.lblAndSS1 = new System.Windows.Forms.Label();
            this.lblSS1StopSTO = new System.Windows.Forms.Label();
            this.lblSS1STO = new System.Windows.Forms.Label();
            this.lblSS1SS1 = new System.Windows.Forms.Label();
            this.lbldecelerationRampSS1 = new System.Windows.Forms.Label();
            this.lblSSRTSS1 = new System.Windows.Forms.Label();
            this.lblSS1STOPSTO2 = new System.Windows.Forms.Label();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabConfigureSafety.SuspendLayout();
            this.InformationTabPage.SuspendLayout();
            this.STOTabPage.SuspendLayout();
            this.STOSplitContainer.Panel1.SuspendLayout();
            this.STOSplitContainer.Panel2.SuspendLayout();
            this.STOSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.STOPictureBox)).BeginInit();
            this.SS1TabPage.SuspendLayout();
            this.SS1SplitContainer.Panel2.SuspendLayout();
            this.SS1SplitContainer.SuspendLayout();
            this.IOTabPage.SuspendLayout();
            this.IOSplitContainer.Panel1.SuspendLayout();
            this.IOSplitContainer.Panel2.SuspendLayout();
            this.IOSplitContainer.SuspendLayout();
            this.IOGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LIRTNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LIDTNumericUpDown)).BeginInit();
            this.SS1CommonGroupBox.SuspendLayout();
            this.SS1GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SSSLNumericUpDownInSS1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSTTNumericUpDownInSS1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSRTNumericUpDownInSS1)).BeginInit();
            this.SLSGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SLTTNumericUpDown)).BeginInit();
            this.SLSCommonGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SSSLNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSTTNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSRTNumericUpDown)).BeginInit();
            this.STOGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SLWTNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SLSPNumericUpAndDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SLSPNumericUpAndDown1)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SMSPictureBox)).BeginInit();
            this.SMSGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SMLHnumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SMLLnumericUpDown)).BeginInit();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.Panel2.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GDLPictureBox)).BeginInit();
            this.GDLGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GDSDnumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GDLDnumericUpDown)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown9)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown6)).BeginInit();
            this.SMSTabPage.SuspendLayout();
            this.GDLTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.None;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            // 
            // tabConfigureSafety
            // 
            this.tabConfigureSafety.Controls.Add(this.GDLTabPage);
            this.tabConfigureSafety.Controls.Add(this.SMSTabPage);
            resources.ApplyResources(this.tabConfigureSafety, "tabConfigureSafety");
            this.tabConfigureSafety.Controls.SetChildIndex(this.IOTabPage, 0);
            this.tabConfigureSafety.Controls.SetChildIndex(this.SMSTabPage, 0);
            this.tabConfigureSafety.Controls.SetChildIndex(this.GDLTabPage, 0);
            this.tabConfigureSafety.Controls.SetChildIndex(this.InformationTabPage, 0);
            this.tabConfigureSafety.Controls.SetChildIndex(this.STOTabPage, 0);
            this.tabConfigureSafety.Controls.SetChildIndex(this.SLSTabPage, 0);
            this.tabConfigureSafety.Controls.SetChildIndex(this.SS1TabPage, 0);
            // 
            // InformationTabPage
            // 
            resources.ApplyResources(this.InformationTabPage, "InformationTabPage");
            this.InformationTabPage.UseVisualStyleBackColor = true;
            // 
            // STOTabPage
            // 
            resources.ApplyResources(this.STOTabPage, "STOTabPage");
            // 
            // STOSplitContainer
            // 
            resources.ApplyResources(this.STOSplitContainer, "STOSplitContainer");
            // 
            // STOPictureBox
            // 
            this.STOPictureBox.Image = global::SafetyFunctions.Properties.Resources.STO;
            resources.ApplyResources(this.STOPictureBox, "STOPictureBox");
            // 
            // SLSTabPage
            // 
            resources.ApplyResources(this.SLSTabPage, "SLSTabPage");
            // 
            // SS1TabPage
            // 
            resources.ApplyResources(this.SS1TabPage, "SS1TabPage");
            // 
            // SS1SplitContainer
            // 
            resources.ApplyResources(this.SS1SplitContainer, "SS1SplitContainer");
            // 
            // IOTabPage
            // 
            resources.ApplyResources(this.IOTabPage, "IOTabPage");

            this.IOSplitContainer.Panel1.Controls.Add(this.lblLIDebounceTime);
            this.IOSplitContainer.Panel1.Controls.Add(this.lblTime3IO);
            this.IOSplitContainer.Panel1.Controls.Add(this.lblTime2IO);
            this.IOSplitContainer.Panel1.Controls.Add(this.lblTime1IO);
            this.IOSplitContainer.Panel1.Controls.Add(this.lblTime0IO);
            this.IOSplitContainer.Panel1.Controls.Add(this.lblLxIO);
            this.IOSplitContainer.Panel1.Controls.Add(this.lblLyIO);
            this.IOSplitContainer.Panel1.Controls.Add(this.lblLIResponseTime);
            this.IOSplitContainer.Panel1.Controls.Add(this.lblSS1Activation);
            this.IOSplitContainer.Panel1.Controls.Add(this.lblSTOActivation);
            this.IOSplitContainer.Panel1.Controls.Add(this.lblSLSActivation);
            this.IOSplitContainer.Panel1.Controls.Add(this.lblLIFaultIO);
            // 
            // IOSplitContainer
            // 
            resources.ApplyResources(this.IOSplitContainer, "IOSplitContainer");
            // 
            // SS1CommonGroupBox
            // 
            resources.ApplyResources(this.SS1CommonGroupBox, "SS1CommonGroupBox");
            // 
            // SS1GroupBox
            // 
            resources.ApplyResources(this.SS1GroupBox, "SS1GroupBox");
            // 
            // SLSCommonGroupBox
            // 
            resources.ApplyResources(this.SLSCommonGroupBox, "SLSCommonGroupBox");
            // 
            // STOGroupBox
            // 
            resources.ApplyResources(this.STOGroupBox, "STOGroupBox");
            // 
            // lblSTOA
            // 
            this.lblSTOA.PSText.AttributeName = "";
            this.lblSTOA.PSText.AttributeType = "";
            this.lblSTOA.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.SET_VALUE;
            // 
            // lblImportMessage2
            // 
            resources.ApplyResources(this.lblImportMessage2, "lblImportMessage2");
            // 
            // lblImportMessage1
            // 
            resources.ApplyResources(this.lblImportMessage1, "lblImportMessage1");
            // 
            // splitContainer4
            // 
            this.splitContainer4.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.splitContainer4, "splitContainer4");
            this.splitContainer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer4.Name = "splitContainer4";
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer4.Panel1.Controls.Add(this.SMSPictureBox);
            this.splitContainer4.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer4_Panel1_Paint);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.button3);
            this.splitContainer4.Panel2.Controls.Add(this.SMSGroupBox);
            resources.ApplyResources(this.splitContainer4.Panel2, "splitContainer4.Panel2");
            // 
            // SMSPictureBox
            // 
            this.SMSPictureBox.Image = global::SafetyFunctions.Properties.Resources.SMS;
            resources.ApplyResources(this.SMSPictureBox, "SMSPictureBox");
            this.SMSPictureBox.Name = "SMSPictureBox";
            this.SMSPictureBox.TabStop = false;
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // SMSGroupBox
            // 
            resources.ApplyResources(this.SMSGroupBox, "SMSGroupBox");
            this.SMSGroupBox.Controls.Add(this.SMLHnumericUpDown);
            this.SMSGroupBox.Controls.Add(this.SMLHUnilLabel);
            this.SMSGroupBox.Controls.Add(this.SMLHLabel);
            this.SMSGroupBox.Controls.Add(this.SMLLnumericUpDown);
            this.SMSGroupBox.Controls.Add(this.SMLSComboBox);
            this.SMSGroupBox.Controls.Add(this.SMSAComboBox);
            this.SMSGroupBox.Controls.Add(this.SMSALabel);
            this.SMSGroupBox.Controls.Add(this.SMLSLabel);
            this.SMSGroupBox.Controls.Add(this.SMLLLabel);
            this.SMSGroupBox.Controls.Add(this.SMLLUnitLabel);
            this.SMSGroupBox.Name = "SMSGroupBox";
            this.SMSGroupBox.TabStop = false;
            // 
            // SMLHnumericUpDown
            // 
            this.SMLHnumericUpDown.DecimalPlaces = 1;
            resources.ApplyResources(this.SMLHnumericUpDown, "SMLHnumericUpDown");
            this.SMLHnumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SMLHnumericUpDown.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.SMLHnumericUpDown.Name = "SMLHnumericUpDown";
            this.SMLHnumericUpDown.ValueChanged += new System.EventHandler(this.SMLHnumericUpDown_ValueChanged);
            // 
            // SMLHUnilLabel
            // 
            resources.ApplyResources(this.SMLHUnilLabel, "SMLHUnilLabel");
            this.SMLHUnilLabel.Name = "SMLHUnilLabel";
            // 
            // SMLHLabel
            // 
            resources.ApplyResources(this.SMLHLabel, "SMLHLabel");
            this.SMLHLabel.Name = "SMLHLabel";
            // 
            // SMLLnumericUpDown
            // 
            this.SMLLnumericUpDown.DecimalPlaces = 1;
            resources.ApplyResources(this.SMLLnumericUpDown, "SMLLnumericUpDown");
            this.SMLLnumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SMLLnumericUpDown.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.SMLLnumericUpDown.Name = "SMLLnumericUpDown";
            this.SMLLnumericUpDown.ValueChanged += new System.EventHandler(this.SMLLnumericUpDown_ValueChanged);
            // 
            // SMLSComboBox
            // 
            this.SMLSComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.SMLSComboBox, "SMLSComboBox");
            this.SMLSComboBox.FormattingEnabled = true;
            this.SMLSComboBox.Name = "SMLSComboBox";
            // 
            // SMSAComboBox
            // 
            this.SMSAComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.SMSAComboBox, "SMSAComboBox");
            this.SMSAComboBox.FormattingEnabled = true;
            this.SMSAComboBox.Name = "SMSAComboBox";
            // 
            // SMSALabel
            // 
            resources.ApplyResources(this.SMSALabel, "SMSALabel");
            this.SMSALabel.Name = "SMSALabel";
            // 
            // SMLSLabel
            // 
            resources.ApplyResources(this.SMLSLabel, "SMLSLabel");
            this.SMLSLabel.Name = "SMLSLabel";
            // 
            // SMLLLabel
            // 
            resources.ApplyResources(this.SMLLLabel, "SMLLLabel");
            this.SMLLLabel.Name = "SMLLLabel";
            // 
            // SMLLUnitLabel
            // 
            resources.ApplyResources(this.SMLLUnitLabel, "SMLLUnitLabel");
            this.SMLLUnitLabel.Name = "SMLLUnitLabel";
            // 
            // splitContainer5
            // 
            this.splitContainer5.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.splitContainer5, "splitContainer5");
            this.splitContainer5.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer5.Name = "splitContainer5";
            // 
            // splitContainer5.Panel1
            // 
            this.splitContainer5.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer5.Panel1.Controls.Add(this.GDLPictureBox);
            // 
            // splitContainer5.Panel2
            // 
            this.splitContainer5.Panel2.Controls.Add(this.TestButtonInGDL);
            this.splitContainer5.Panel2.Controls.Add(this.GDLGroupBox);
            resources.ApplyResources(this.splitContainer5.Panel2, "splitContainer5.Panel2");
            // 
            // GDLPictureBox
            // 
            this.GDLPictureBox.Image = global::SafetyFunctions.Properties.Resources.GDL;
            resources.ApplyResources(this.GDLPictureBox, "GDLPictureBox");
            this.GDLPictureBox.Name = "GDLPictureBox";
            this.GDLPictureBox.TabStop = false;
            // 
            // TestButtonInGDL
            // 
            resources.ApplyResources(this.TestButtonInGDL, "TestButtonInGDL");
            this.TestButtonInGDL.Name = "TestButtonInGDL";
            this.TestButtonInGDL.UseVisualStyleBackColor = true;
            // 
            // GDLGroupBox
            // 
            resources.ApplyResources(this.GDLGroupBox, "GDLGroupBox");
            this.GDLGroupBox.Controls.Add(this.GDSDnumericUpDown);
            this.GDLGroupBox.Controls.Add(this.GLSDLabel);
            this.GDLGroupBox.Controls.Add(this.GDSDUnitLabel);
            this.GDLGroupBox.Controls.Add(this.GDLDnumericUpDown);
            this.GDLGroupBox.Controls.Add(this.GDLAComboBox);
            this.GDLGroupBox.Controls.Add(this.GDLALabel);
            this.GDLGroupBox.Controls.Add(this.GLLDLabel);
            this.GDLGroupBox.Controls.Add(this.GDLDUnitLabel);
            this.GDLGroupBox.Name = "GDLGroupBox";
            this.GDLGroupBox.TabStop = false;
            // 
            // GDSDnumericUpDown
            // 
            resources.ApplyResources(this.GDSDnumericUpDown, "GDSDnumericUpDown");
            this.GDSDnumericUpDown.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.GDSDnumericUpDown.Name = "GDSDnumericUpDown";
            this.GDSDnumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.GDSDnumericUpDown.ValueChanged += new System.EventHandler(this.GDSDnumericUpDown_ValueChanged);
            // 
            // GLSDLabel
            // 
            resources.ApplyResources(this.GLSDLabel, "GLSDLabel");
            this.GLSDLabel.Name = "GLSDLabel";
            // 
            // GDSDUnitLabel
            // 
            resources.ApplyResources(this.GDSDUnitLabel, "GDSDUnitLabel");
            this.GDSDUnitLabel.Name = "GDSDUnitLabel";
            // 
            // GDLDnumericUpDown
            // 
            resources.ApplyResources(this.GDLDnumericUpDown, "GDLDnumericUpDown");
            this.GDLDnumericUpDown.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.GDLDnumericUpDown.Name = "GDLDnumericUpDown";
            this.GDLDnumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.GDLDnumericUpDown.ValueChanged += new System.EventHandler(this.GDLDnumericUpDown_ValueChanged);
            // 
            // GDLAComboBox
            // 
            this.GDLAComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.GDLAComboBox, "GDLAComboBox");
            this.GDLAComboBox.FormattingEnabled = true;
            this.GDLAComboBox.Name = "GDLAComboBox";
            // 
            // GDLALabel
            // 
            resources.ApplyResources(this.GDLALabel, "GDLALabel");
            this.GDLALabel.Name = "GDLALabel";
            // 
            // GLLDLabel
            // 
            resources.ApplyResources(this.GLLDLabel, "GLLDLabel");
            this.GLLDLabel.Name = "GLLDLabel";
            // 
            // GDLDUnitLabel
            // 
            resources.ApplyResources(this.GDLDUnitLabel, "GDLDUnitLabel");
            this.GDLDUnitLabel.Name = "GDLDUnitLabel";
            // 
            // splitContainer2
            // 
            this.splitContainer2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
            this.splitContainer2.Panel1.Controls.Add(this.pictureBox1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.button1);
            this.splitContainer2.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer2.Panel2.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.splitContainer2.Panel2, "splitContainer2.Panel2");
            // 
            // splitContainer3
            // 
            this.splitContainer3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.splitContainer3, "splitContainer3");
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer3.Panel1.Controls.Add(this.pictureBox2);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.button2);
            this.splitContainer3.Panel2.Controls.Add(this.groupBox3);
            this.splitContainer3.Panel2.Controls.Add(this.groupBox4);
            resources.ApplyResources(this.splitContainer3.Panel2, "splitContainer3.Panel2");
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.numericUpDown7);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.numericUpDown8);
            this.groupBox3.Controls.Add(this.numericUpDown9);
            this.groupBox3.Controls.Add(this.comboBox4);
            this.groupBox3.Controls.Add(this.comboBox5);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // numericUpDown7
            // 
            resources.ApplyResources(this.numericUpDown7, "numericUpDown7");
            this.numericUpDown7.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numericUpDown7.Name = "numericUpDown7";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // numericUpDown8
            // 
            this.numericUpDown8.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDown8, "numericUpDown8");
            this.numericUpDown8.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown8.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numericUpDown8.Name = "numericUpDown8";
            // 
            // numericUpDown9
            // 
            this.numericUpDown9.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDown9, "numericUpDown9");
            this.numericUpDown9.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown9.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numericUpDown9.Name = "numericUpDown9";
            // 
            // comboBox4
            // 
            this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox4, "comboBox4");
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Name = "comboBox4";
            // 
            // comboBox5
            // 
            this.comboBox5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox5, "comboBox5");
            this.comboBox5.FormattingEnabled = true;
            this.comboBox5.Name = "comboBox5";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.numericUpDown10);
            this.groupBox4.Controls.Add(this.numericUpDown11);
            this.groupBox4.Controls.Add(this.comboBox6);
            this.groupBox4.Controls.Add(this.numericUpDown12);
            this.groupBox4.Controls.Add(this.label24);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.label26);
            this.groupBox4.Controls.Add(this.label27);
            this.groupBox4.Controls.Add(this.label28);
            this.groupBox4.Controls.Add(this.label29);
            this.groupBox4.Controls.Add(this.label30);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // numericUpDown10
            // 
            this.numericUpDown10.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDown10, "numericUpDown10");
            this.numericUpDown10.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown10.Maximum = new decimal(new int[] {
            8000,
            0,
            0,
            0});
            this.numericUpDown10.Name = "numericUpDown10";
            // 
            // numericUpDown11
            // 
            this.numericUpDown11.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDown11, "numericUpDown11");
            this.numericUpDown11.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown11.Maximum = new decimal(new int[] {
            8000,
            0,
            0,
            0});
            this.numericUpDown11.Name = "numericUpDown11";
            // 
            // comboBox6
            // 
            this.comboBox6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox6, "comboBox6");
            this.comboBox6.FormattingEnabled = true;
            this.comboBox6.Name = "comboBox6";
            // 
            // numericUpDown12
            // 
            this.numericUpDown12.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDown12, "numericUpDown12");
            this.numericUpDown12.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown12.Maximum = new decimal(new int[] {
            8000,
            0,
            0,
            0});
            this.numericUpDown12.Name = "numericUpDown12";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.numericUpDown1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.numericUpDown2);
            this.groupBox1.Controls.Add(this.numericUpDown3);
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.comboBox2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // numericUpDown1
            // 
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.numericUpDown1.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDown2, "numericUpDown2");
            this.numericUpDown2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown2.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numericUpDown2.Name = "numericUpDown2";
            // 
            // numericUpDown3
            // 
            this.numericUpDown3.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDown3, "numericUpDown3");
            this.numericUpDown3.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown3.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numericUpDown3.Name = "numericUpDown3";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Name = "comboBox1";
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox2, "comboBox2");
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Name = "comboBox2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.numericUpDown4);
            this.groupBox2.Controls.Add(this.numericUpDown5);
            this.groupBox2.Controls.Add(this.comboBox3);
            this.groupBox2.Controls.Add(this.numericUpDown6);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label13);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // numericUpDown4
            // 
            this.numericUpDown4.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDown4, "numericUpDown4");
            this.numericUpDown4.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown4.Maximum = new decimal(new int[] {
            8000,
            0,
            0,
            0});
            this.numericUpDown4.Name = "numericUpDown4";
            // 
            // numericUpDown5
            // 
            this.numericUpDown5.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDown5, "numericUpDown5");
            this.numericUpDown5.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown5.Maximum = new decimal(new int[] {
            8000,
            0,
            0,
            0});
            this.numericUpDown5.Name = "numericUpDown5";
            // 
            // comboBox3
            // 
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox3, "comboBox3");
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Name = "comboBox3";
            // 
            // numericUpDown6
            // 
            this.numericUpDown6.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDown6, "numericUpDown6");
            this.numericUpDown6.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown6.Maximum = new decimal(new int[] {
            8000,
            0,
            0,
            0});
            this.numericUpDown6.Name = "numericUpDown6";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // SMSTabPage
            // 
            this.SMSTabPage.Controls.Add(this.splitContainer4);
            resources.ApplyResources(this.SMSTabPage, "SMSTabPage");
            this.SMSTabPage.Name = "SMSTabPage";
            this.SMSTabPage.UseVisualStyleBackColor = true;
            // 
            // GDLTabPage
            // 
            this.GDLTabPage.Controls.Add(this.splitContainer5);
            resources.ApplyResources(this.GDLTabPage, "GDLTabPage");
            this.GDLTabPage.Name = "GDLTabPage";
            this.GDLTabPage.UseVisualStyleBackColor = true;
            // 
            // lblLIFaultIO
            // 
            resources.ApplyResources(this.lblLIFaultIO, "lblLIFaultIO");
            this.lblLIFaultIO.Name = "lblLIFaultIO";
            // 
            // lblSLSActivation
            // 
            resources.ApplyResources(this.lblSLSActivation, "lblSLSActivation");
            this.lblSLSActivation.ForeColor = System.Drawing.Color.FromArgb(0, 149, 48);
            this.lblSLSActivation.Name = "lblSLSActivation";
            // 
            // lblSTOActivation
            // 
            resources.ApplyResources(this.lblSTOActivation, "lblSTOActivation");
            this.lblSTOActivation.ForeColor = System.Drawing.Color.FromArgb(0, 149, 48);
            this.lblSTOActivation.Name = "lblSTOActivation";
            // 
            // lblSS1Activation
            // 
            resources.ApplyResources(this.lblSS1Activation, "lblSS1Activation");
            this.lblSS1Activation.ForeColor = System.Drawing.Color.FromArgb(0, 149, 48);
            this.lblSS1Activation.Name = "lblSS1Activation";
            // 
            // lblLIResponseTime
            // 
            resources.ApplyResources(this.lblLIResponseTime, "lblLIResponseTime");
            this.lblLIResponseTime.ForeColor = System.Drawing.Color.FromArgb(0, 149, 48);
            this.lblLIResponseTime.Name = "lblLIResponseTime";
            // 
            // lblLyIO
            // 
            resources.ApplyResources(this.lblLyIO, "lblLyIO");
            this.lblLyIO.Name = "lblLyIO";
            // 
            // lblLxIO
            // 
            resources.ApplyResources(this.lblLxIO, "lblLxIO");
            this.lblLxIO.Name = "lblLxIO";
            // 
            // lblTime0IO
            // 
            resources.ApplyResources(this.lblTime0IO, "lblTime0IO");
            this.lblTime0IO.Name = "lblTime0IO";
            // 
            // lblTime1IO
            // 
            resources.ApplyResources(this.lblTime1IO, "lblTime1IO");
            this.lblTime1IO.Name = "lblTime1IO";
            // 
            // lblTime2IO
            // 
            resources.ApplyResources(this.lblTime2IO, "lblTime2IO");
            this.lblTime2IO.Name = "lblTime2IO";
            // 
            // lblTime3IO
            // 
            resources.ApplyResources(this.lblTime3IO, "lblTime3IO");
            this.lblTime3IO.Name = "lblTime3IO";
            // 
            // lblLIDebounceTime
            // 
            resources.ApplyResources(this.lblLIDebounceTime, "lblLIDebounceTime");
            this.lblLIDebounceTime.ForeColor = System.Drawing.Color.FromArgb(0, 149, 48);
            this.lblLIDebounceTime.Name = "lblLIDebounceTime";
            // 
            // lblFrequencySS1
            // 
            resources.ApplyResources(this.lblFrequencySS1, "lblFrequencySS1");
            this.lblFrequencySS1.ForeColor = System.Drawing.Color.Black;
            this.lblFrequencySS1.Name = "lblFrequencySS1";
            // 
            // lblSSSLActivationSS1
            // 
            resources.ApplyResources(this.lblSSSLActivationSS1, "lblSSSLActivationSS1");
            this.lblSSSLActivationSS1.ForeColor = System.Drawing.Color.FromArgb(0, 149, 48);
            this.lblSSSLActivationSS1.Name = "lblSSSLActivationSS1";
            // 
            // lblSTOPSTOSS1
            // 
            this.lblSTOPSTOSS1.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            resources.ApplyResources(this.lblSTOPSTOSS1, "lblSTOPSTOSS1");
            this.lblSTOPSTOSS1.ForeColor = System.Drawing.Color.Black;
            this.lblSTOPSTOSS1.Name = "lblSTOPSTOSS1";
            // 
            // lblSTOPSS1
            // 
            resources.ApplyResources(this.lblSTOPSS1, "lblSTOPSS1");
            this.lblSTOPSS1.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.lblSTOPSS1.ForeColor = System.Drawing.Color.Black;
            this.lblSTOPSS1.Name = "lblSTOPSS1";
            // 
            // lblErrSAFFSS1
            // 
            resources.ApplyResources(this.lblErrSAFFSS1, "lblErrSAFFSS1");
            this.lblErrSAFFSS1.BackColor = System.Drawing.Color.FromArgb(228, 159, 164);
            this.lblErrSAFFSS1.ForeColor = System.Drawing.Color.White;
            this.lblErrSAFFSS1.Name = "lblErrSAFFSS1";
            // 
            // lblAndSS1
            // 
            resources.ApplyResources(this.lblAndSS1, "lblAndSS1");
            this.lblAndSS1.BackColor = System.Drawing.Color.FromArgb(228, 159, 164);
            this.lblAndSS1.ForeColor = System.Drawing.Color.White;
            this.lblAndSS1.Name = "lblAndSS1";
            // 
            // lblSS1StopSTO
            // 
            resources.ApplyResources(this.lblSS1StopSTO, "lblSS1StopSTO");
            this.lblSS1StopSTO.BackColor = System.Drawing.Color.FromArgb(223, 137, 148);
            this.lblSS1StopSTO.ForeColor = System.Drawing.Color.White;
            this.lblSS1StopSTO.Name = "lblSS1StopSTO";
            // 
            // lblSS1STO
            // 
            resources.ApplyResources(this.lblSS1STO, "lblSS1STO");
            this.lblSS1STO.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.lblSS1STO.ForeColor = System.Drawing.Color.Black;
            this.lblSS1STO.Name = "lblSS1STO";
            // 
            // lblSS1SS1
            // 
            resources.ApplyResources(this.lblSS1SS1, "lblSS1SS1");
            this.lblSS1SS1.ForeColor = System.Drawing.Color.FromArgb(0, 149, 48);
            this.lblSS1SS1.Name = "lblSS1SS1";
            // 
            // lbldecelerationRampSS1
            // 
            resources.ApplyResources(this.lbldecelerationRampSS1, "lbldecelerationRampSS1");
            this.lbldecelerationRampSS1.ForeColor = System.Drawing.Color.FromArgb(0, 149, 48);
            this.lbldecelerationRampSS1.Name = "lbldecelerationRampSS1";
            // 
            // lblSSRTSS1
            // 
            resources.ApplyResources(this.lblSSRTSS1, "lblSSRTSS1");
            this.lblSSRTSS1.ForeColor = System.Drawing.Color.FromArgb(0, 149, 48);
            this.lblSSRTSS1.Name = "lblSSRTSS1";
            // 
            // lblSS1STOPSTO2
            // 
            resources.ApplyResources(this.lblSS1STOPSTO2, "lblSS1STOPSTO2");
            this.lblSS1STOPSTO2.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.lblSS1STOPSTO2.ForeColor = System.Drawing.Color.Black;
            this.lblSS1STOPSTO2.Name = "lblSS1STOPSTO2";
            // 
            // ConfigureSafetyDialogue_SMS_GDL
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Name = "ConfigureSafetyDialogue_SMS_GDL";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.SET_VALUE;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.SET_VALUE;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.SET_VALUE;
            this.Load += new System.EventHandler(this.ConfigureSafetyDialogue_SMS_GDL_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.tabConfigureSafety.ResumeLayout(false);
            this.InformationTabPage.ResumeLayout(false);
            this.InformationTabPage.PerformLayout();
            this.STOTabPage.ResumeLayout(false);
            this.STOSplitContainer.Panel1.ResumeLayout(false);
            this.STOSplitContainer.Panel2.ResumeLayout(false);
            this.STOSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.STOPictureBox)).EndInit();
            this.SS1TabPage.ResumeLayout(false);
            this.SS1SplitContainer.Panel2.ResumeLayout(false);
            this.SS1SplitContainer.Panel2.PerformLayout();
            this.SS1SplitContainer.ResumeLayout(false);
            this.IOTabPage.ResumeLayout(false);
            this.IOSplitContainer.Panel1.ResumeLayout(false);
            this.IOSplitContainer.Panel1.PerformLayout();
            this.IOSplitContainer.Panel2.ResumeLayout(false);
            this.IOSplitContainer.Panel2.PerformLayout();
            this.IOSplitContainer.ResumeLayout(false);
            this.IOGroupBox.ResumeLayout(false);
            this.IOGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LIRTNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LIDTNumericUpDown)).EndInit();
            this.SS1CommonGroupBox.ResumeLayout(false);
            this.SS1CommonGroupBox.PerformLayout();
            this.SS1GroupBox.ResumeLayout(false);
            this.SS1GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SSSLNumericUpDownInSS1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSTTNumericUpDownInSS1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSRTNumericUpDownInSS1)).EndInit();
            this.SLSGroupBox.ResumeLayout(false);
            this.SLSGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SLTTNumericUpDown)).EndInit();
            this.SLSCommonGroupBox.ResumeLayout(false);
            this.SLSCommonGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SSSLNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSTTNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSRTNumericUpDown)).EndInit();
            this.STOGroupBox.ResumeLayout(false);
            this.STOGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SLWTNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SLSPNumericUpAndDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SLSPNumericUpAndDown1)).EndInit();
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.Panel2.PerformLayout();
            this.splitContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SMSPictureBox)).EndInit();
            this.SMSGroupBox.ResumeLayout(false);
            this.SMSGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SMLHnumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SMLLnumericUpDown)).EndInit();
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel2.ResumeLayout(false);
            this.splitContainer5.Panel2.PerformLayout();
            this.splitContainer5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GDLPictureBox)).EndInit();
            this.GDLGroupBox.ResumeLayout(false);
            this.GDLGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GDSDnumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GDLDnumericUpDown)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.Panel2.PerformLayout();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown9)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown6)).EndInit();
            this.SMSTabPage.ResumeLayout(false);
            this.GDLTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
