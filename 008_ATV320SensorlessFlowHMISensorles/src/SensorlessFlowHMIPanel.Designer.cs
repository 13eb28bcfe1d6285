namespace ATV320SensorlessFlowHMI.SensorlessFlowEst
{
    partial class SensorlessFlowHMIPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SensorlessFlowHMIPanel));
            this.lblTitle = new System.Windows.Forms.Label();
            this.ConfigurationPanel = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.ToggleButton = new CommonSketchviewUserControl.ToggleButton();
            this.ChildPanel = new System.Windows.Forms.Panel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.ConfigurationMyChart = new ATV320SensorlessFlowHMIControls.MyChart();
            this.Help_Button = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.Reset_Button = new System.Windows.Forms.Button();
            this.gbBestEfficiencyPoint = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.InsertedPointsComboBox = new System.Windows.Forms.ComboBox();
            this.rdUserProvided = new System.Windows.Forms.RadioButton();
            this.rdSelectPointsForBEP = new System.Windows.Forms.RadioButton();
            this.lblPCBQ = new System.Windows.Forms.Label();
            this.lblPCBP = new System.Windows.Forms.Label();
            this.Ok_Button = new System.Windows.Forms.Button();
            this.gbPQPointControls = new System.Windows.Forms.GroupBox();
            this.PCP5SketchviewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.PCQ5SketchviewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.PCP4SketchviewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.PCQ4SketchviewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.PCP3SketchviewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.PCQ3SketchviewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.PCP2SketchviewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.PCQ2SketchviewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.PCP1SketchviewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.PCQ1SketchviewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.label16 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.PCSPSketchviewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.FEMSketchviewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.DiscriptionAndGraph = new System.Windows.Forms.FlowLayoutPanel();
            this.label19 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pbSLFVIcon = new System.Windows.Forms.PictureBox();
            this.lblSLFV = new System.Windows.Forms.Label();
            this.MonitoringChart = new ATV320SensorlessFlowHMIControls.MyChart();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.ConfigurationPanel.SuspendLayout();
            this.panel3.SuspendLayout();
            this.ChildPanel.SuspendLayout();
            this.gbBestEfficiencyPoint.SuspendLayout();
            this.gbPQPointControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.DiscriptionAndGraph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSLFVIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(39, 181, 229);
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(2, 2, 2, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblTitle.Size = new System.Drawing.Size(1491, 30);
            this.lblTitle.TabIndex = 57;
            this.lblTitle.Text = "Sensorless Flow Estimation P-Q Curve";
            // 
            // ConfigurationPanel
            // 
            this.ConfigurationPanel.BackColor = System.Drawing.Color.FromArgb(39, 181, 229);
            this.ConfigurationPanel.Controls.Add(this.panel3);
            this.ConfigurationPanel.Location = new System.Drawing.Point(10, 284);
            this.ConfigurationPanel.Name = "ConfigurationPanel";
            this.ConfigurationPanel.Padding = new System.Windows.Forms.Padding(2);
            this.ConfigurationPanel.Size = new System.Drawing.Size(586, 964);
            this.ConfigurationPanel.TabIndex = 63;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.ToggleButton);
            this.panel3.Controls.Add(this.ChildPanel);
            this.panel3.Controls.Add(this.PCSPSketchviewUserControl);
            this.panel3.Controls.Add(this.FEMSketchviewUserControl);
            this.panel3.Controls.Add(this.pictureBox2);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(2, 2);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(582, 960);
            this.panel3.TabIndex = 64;
            // 
            // ToggleButton
            // 
            this.ToggleButton.AutoSize = true;
            this.ToggleButton.Location = new System.Drawing.Point(115, 61);
            this.ToggleButton.MinimumSize = new System.Drawing.Size(45, 22);
            this.ToggleButton.Name = "ToggleButton";
            this.ToggleButton.OffBackColor = System.Drawing.Color.Gray;
            this.ToggleButton.OffToggleColor = System.Drawing.Color.Gainsboro;
            this.ToggleButton.OnBackColor = System.Drawing.Color.Green;
            this.ToggleButton.OnToggleColor = System.Drawing.Color.WhiteSmoke;
            this.ToggleButton.Size = new System.Drawing.Size(45, 22);
            this.ToggleButton.TabIndex = 78;
            this.ToggleButton.UseVisualStyleBackColor = true;
            this.ToggleButton.CheckedChanged += new System.EventHandler(this.ToggleButton_CheckedChanged);
            // 
            // ChildPanel
            // 
            this.ChildPanel.Controls.Add(this.lblStatus);
            this.ChildPanel.Controls.Add(this.ConfigurationMyChart);
            this.ChildPanel.Controls.Add(this.Help_Button);
            this.ChildPanel.Controls.Add(this.label17);
            this.ChildPanel.Controls.Add(this.Reset_Button);
            this.ChildPanel.Controls.Add(this.gbBestEfficiencyPoint);
            this.ChildPanel.Controls.Add(this.Ok_Button);
            this.ChildPanel.Controls.Add(this.gbPQPointControls);
            this.ChildPanel.Location = new System.Drawing.Point(11, 212);
            this.ChildPanel.Name = "ChildPanel";
            this.ChildPanel.Size = new System.Drawing.Size(554, 733);
            this.ChildPanel.TabIndex = 76;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Arial", 9F);
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            this.lblStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStatus.Location = new System.Drawing.Point(13, 677);
            this.lblStatus.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 15);
            this.lblStatus.TabIndex = 4;
            // 
            // ConfigurationMyChart
            // 
            this.ConfigurationMyChart.ActionId = null;
            this.ConfigurationMyChart.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ConfigurationMyChart.Font = new System.Drawing.Font("Arial", 9F);
            this.ConfigurationMyChart.LegendForeColor = System.Drawing.SystemColors.ControlText;
            this.ConfigurationMyChart.LegendItemSize = new System.Drawing.Size(20, 20);
            this.ConfigurationMyChart.LegendRepresentationType = Syncfusion.Windows.Forms.Chart.ChartLegendRepresentationType.Rectangle;
            this.ConfigurationMyChart.Location = new System.Drawing.Point(13, 345);
            this.ConfigurationMyChart.Margin = new System.Windows.Forms.Padding(2);
            this.ConfigurationMyChart.Name = "ConfigurationMyChart";
            this.ConfigurationMyChart.ShowLegend = false;
            this.ConfigurationMyChart.ShowSpinner = false;
            this.ConfigurationMyChart.ShowTooltip = true;
            this.ConfigurationMyChart.Size = new System.Drawing.Size(515, 319);
            this.ConfigurationMyChart.TabIndex = 5;
            this.ConfigurationMyChart.Title = "";
            this.ConfigurationMyChart.XAxisDateTimeFormat = "g";
            this.ConfigurationMyChart.XAxisRange = new Syncfusion.Windows.Forms.Chart.MinMaxInfo(0D, 1.2D, 0.2D);
            this.ConfigurationMyChart.XAxisRangePaddingType = Syncfusion.Windows.Forms.Chart.ChartAxisRangePaddingType.None;
            this.ConfigurationMyChart.XAxisRangeType = Syncfusion.Windows.Forms.Chart.ChartAxisRangeType.Auto;
            this.ConfigurationMyChart.XAxisTitle = "";
            this.ConfigurationMyChart.XAxisValueType = Syncfusion.Windows.Forms.Chart.ChartValueType.Double;
            this.ConfigurationMyChart.YAxisRangePaddingType = Syncfusion.Windows.Forms.Chart.ChartAxisRangePaddingType.None;
            this.ConfigurationMyChart.YAxisTitle = "";
            // 
            // Help_Button
            // 
            this.Help_Button.Location = new System.Drawing.Point(450, 688);
            this.Help_Button.Name = "Help_Button";
            this.Help_Button.Size = new System.Drawing.Size(75, 23);
            this.Help_Button.TabIndex = 80;
            this.Help_Button.Text = "Help";
            this.Help_Button.UseVisualStyleBackColor = true;
            this.Help_Button.Click += new System.EventHandler(this.Help_Button_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Arial", 9F);
            this.label17.Location = new System.Drawing.Point(13, 9);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(56, 15);
            this.label17.TabIndex = 77;
            this.label17.Text = "PQ curve";
            // 
            // Reset_Button
            // 
            this.Reset_Button.Location = new System.Drawing.Point(369, 688);
            this.Reset_Button.Name = "Reset_Button";
            this.Reset_Button.Size = new System.Drawing.Size(75, 23);
            this.Reset_Button.TabIndex = 79;
            this.Reset_Button.Text = "Reset";
            this.Reset_Button.UseVisualStyleBackColor = true;
            this.Reset_Button.Click += new System.EventHandler(this.Reset_Button_Click);
            // 
            // gbBestEfficiencyPoint
            // 
            this.gbBestEfficiencyPoint.Controls.Add(this.label18);
            this.gbBestEfficiencyPoint.Controls.Add(this.InsertedPointsComboBox);
            this.gbBestEfficiencyPoint.Controls.Add(this.rdUserProvided);
            this.gbBestEfficiencyPoint.Controls.Add(this.rdSelectPointsForBEP);
            this.gbBestEfficiencyPoint.Controls.Add(this.lblPCBQ);
            this.gbBestEfficiencyPoint.Controls.Add(this.lblPCBP);
            this.gbBestEfficiencyPoint.Location = new System.Drawing.Point(10, 32);
            this.gbBestEfficiencyPoint.Margin = new System.Windows.Forms.Padding(2);
            this.gbBestEfficiencyPoint.Name = "gbBestEfficiencyPoint";
            this.gbBestEfficiencyPoint.Padding = new System.Windows.Forms.Padding(2);
            this.gbBestEfficiencyPoint.Size = new System.Drawing.Size(241, 295);
            this.gbBestEfficiencyPoint.TabIndex = 72;
            this.gbBestEfficiencyPoint.TabStop = false;
            this.gbBestEfficiencyPoint.Text = "Best Efficiency Point";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Arial", 9F);
            this.label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label18.Location = new System.Drawing.Point(19, 32);
            this.label18.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(183, 15);
            this.label18.TabIndex = 82;
            this.label18.Text = "Select one of the inserted points";
            // 
            // InsertedPointsComboBox
            // 
            this.InsertedPointsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.InsertedPointsComboBox.FormattingEnabled = true;
            this.InsertedPointsComboBox.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.InsertedPointsComboBox.Location = new System.Drawing.Point(45, 59);
            this.InsertedPointsComboBox.Name = "InsertedPointsComboBox";
            this.InsertedPointsComboBox.Size = new System.Drawing.Size(121, 21);
            this.InsertedPointsComboBox.TabIndex = 81;
            this.InsertedPointsComboBox.SelectedIndexChanged += new System.EventHandler(this.InsertedPointsComboBox_SelectedIndexChanged);
            // 
            // rdUserProvided
            // 
            this.rdUserProvided.Checked = true;
            this.rdUserProvided.Font = new System.Drawing.Font("Arial", 9F);
            this.rdUserProvided.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdUserProvided.Location = new System.Drawing.Point(8, 134);
            this.rdUserProvided.Margin = new System.Windows.Forms.Padding(2);
            this.rdUserProvided.Name = "rdUserProvided";
            this.rdUserProvided.Size = new System.Drawing.Size(192, 41);
            this.rdUserProvided.TabIndex = 2;
            this.rdUserProvided.TabStop = true;
            this.rdUserProvided.Text = "Insert new co-ordinates for BEP";
            this.rdUserProvided.UseVisualStyleBackColor = true;
            this.rdUserProvided.Visible = false;
            // 
            // rdSelectPointsForBEP
            // 
            this.rdSelectPointsForBEP.Font = new System.Drawing.Font("Arial", 9F);
            this.rdSelectPointsForBEP.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdSelectPointsForBEP.Location = new System.Drawing.Point(10, 92);
            this.rdSelectPointsForBEP.Margin = new System.Windows.Forms.Padding(2);
            this.rdSelectPointsForBEP.Name = "rdSelectPointsForBEP";
            this.rdSelectPointsForBEP.Size = new System.Drawing.Size(192, 41);
            this.rdSelectPointsForBEP.TabIndex = 0;
            this.rdSelectPointsForBEP.Text = "Select one of the inserted points";
            this.rdSelectPointsForBEP.UseVisualStyleBackColor = true;
            this.rdSelectPointsForBEP.Visible = false;
            this.rdSelectPointsForBEP.CheckedChanged += new System.EventHandler(this.rdSelectPointsForBEP_CheckedChanged);
            // 
            // lblPCBQ
            // 
            this.lblPCBQ.AutoSize = true;
            this.lblPCBQ.Font = new System.Drawing.Font("Arial", 9F);
            this.lblPCBQ.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPCBQ.Location = new System.Drawing.Point(19, 188);
            this.lblPCBQ.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPCBQ.Name = "lblPCBQ";
            this.lblPCBQ.Size = new System.Drawing.Size(80, 15);
            this.lblPCBQ.TabIndex = 0;
            this.lblPCBQ.Text = "Q : Flow Rate";
            this.lblPCBQ.Visible = false;
            // 
            // lblPCBP
            // 
            this.lblPCBP.AutoSize = true;
            this.lblPCBP.Font = new System.Drawing.Font("Arial", 9F);
            this.lblPCBP.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPCBP.Location = new System.Drawing.Point(149, 188);
            this.lblPCBP.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPCBP.Name = "lblPCBP";
            this.lblPCBP.Size = new System.Drawing.Size(59, 15);
            this.lblPCBP.TabIndex = 0;
            this.lblPCBP.Text = "P : Power";
            this.lblPCBP.Visible = false;
            // 
            // Ok_Button
            // 
            this.Ok_Button.Location = new System.Drawing.Point(288, 688);
            this.Ok_Button.Name = "Ok_Button";
            this.Ok_Button.Size = new System.Drawing.Size(75, 23);
            this.Ok_Button.TabIndex = 78;
            this.Ok_Button.Text = "OK";
            this.Ok_Button.UseVisualStyleBackColor = true;
            this.Ok_Button.Click += new System.EventHandler(this.Ok_Button_Click);
            // 
            // gbPQPointControls
            // 
            this.gbPQPointControls.Controls.Add(this.PCP5SketchviewUserControl);
            this.gbPQPointControls.Controls.Add(this.PCQ5SketchviewUserControl);
            this.gbPQPointControls.Controls.Add(this.PCP4SketchviewUserControl);
            this.gbPQPointControls.Controls.Add(this.PCQ4SketchviewUserControl);
            this.gbPQPointControls.Controls.Add(this.PCP3SketchviewUserControl);
            this.gbPQPointControls.Controls.Add(this.PCQ3SketchviewUserControl);
            this.gbPQPointControls.Controls.Add(this.PCP2SketchviewUserControl);
            this.gbPQPointControls.Controls.Add(this.PCQ2SketchviewUserControl);
            this.gbPQPointControls.Controls.Add(this.PCP1SketchviewUserControl);
            this.gbPQPointControls.Controls.Add(this.PCQ1SketchviewUserControl);
            this.gbPQPointControls.Controls.Add(this.label16);
            this.gbPQPointControls.Controls.Add(this.label9);
            this.gbPQPointControls.Controls.Add(this.label10);
            this.gbPQPointControls.Controls.Add(this.label11);
            this.gbPQPointControls.Controls.Add(this.label12);
            this.gbPQPointControls.Controls.Add(this.label13);
            this.gbPQPointControls.Controls.Add(this.label14);
            this.gbPQPointControls.Controls.Add(this.label15);
            this.gbPQPointControls.Location = new System.Drawing.Point(255, 32);
            this.gbPQPointControls.Margin = new System.Windows.Forms.Padding(2);
            this.gbPQPointControls.Name = "gbPQPointControls";
            this.gbPQPointControls.Padding = new System.Windows.Forms.Padding(2);
            this.gbPQPointControls.Size = new System.Drawing.Size(270, 295);
            this.gbPQPointControls.TabIndex = 73;
            this.gbPQPointControls.TabStop = false;
            this.gbPQPointControls.Text = "PQ Points";
            // 
            // PCP5SketchviewUserControl
            // 
            this.PCP5SketchviewUserControl.ControlVisible = true;
            this.PCP5SketchviewUserControl.EditValue = "";
            this.PCP5SketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("PCP5SketchviewUserControl.EnumItems")));
            this.PCP5SketchviewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.PCP5SketchviewUserControl.GroupName = null;
            this.PCP5SketchviewUserControl.HideLongLabel = true;
            this.PCP5SketchviewUserControl.HideModifySymbol = false;
            this.PCP5SketchviewUserControl.IsAcceptDiscard = false;
            this.PCP5SketchviewUserControl.IsDirectMode = false;
            this.PCP5SketchviewUserControl.LabelText = "PCP5";
            this.PCP5SketchviewUserControl.LabelWidth = 0F;
            this.PCP5SketchviewUserControl.LinkedParameterName = "PCP5";
            this.PCP5SketchviewUserControl.Location = new System.Drawing.Point(148, 193);
            this.PCP5SketchviewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.PCP5SketchviewUserControl.MaxValue = null;
            this.PCP5SketchviewUserControl.MinValue = null;
            this.PCP5SketchviewUserControl.Name = "PCP5SketchviewUserControl";
            this.PCP5SketchviewUserControl.RawValue = "";
            this.PCP5SketchviewUserControl.Size = new System.Drawing.Size(100, 20);
            this.PCP5SketchviewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Normal;
            this.PCP5SketchviewUserControl.TabIndex = 87;
            this.PCP5SketchviewUserControl.Unit = "";
            this.PCP5SketchviewUserControl.Value = "";
            this.PCP5SketchviewUserControl.ValueControlEnabled = true;
            this.PCP5SketchviewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.NumericWithConversion;
            this.PCP5SketchviewUserControl.ValueControlWidth = 50F;
            this.PCP5SketchviewUserControl.WTooltipText = "";
            // 
            // PCQ5SketchviewUserControl
            // 
            this.PCQ5SketchviewUserControl.ControlVisible = true;
            this.PCQ5SketchviewUserControl.EditValue = "";
            this.PCQ5SketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("PCQ5SketchviewUserControl.EnumItems")));
            this.PCQ5SketchviewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.PCQ5SketchviewUserControl.GroupName = null;
            this.PCQ5SketchviewUserControl.HideLongLabel = true;
            this.PCQ5SketchviewUserControl.HideModifySymbol = false;
            this.PCQ5SketchviewUserControl.IsAcceptDiscard = false;
            this.PCQ5SketchviewUserControl.IsDirectMode = false;
            this.PCQ5SketchviewUserControl.LabelText = "PCQ5";
            this.PCQ5SketchviewUserControl.LabelWidth = 0F;
            this.PCQ5SketchviewUserControl.LinkedParameterName = "PCQ5";
            this.PCQ5SketchviewUserControl.Location = new System.Drawing.Point(31, 191);
            this.PCQ5SketchviewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.PCQ5SketchviewUserControl.MaxValue = null;
            this.PCQ5SketchviewUserControl.MinValue = null;
            this.PCQ5SketchviewUserControl.Name = "PCQ5SketchviewUserControl";
            this.PCQ5SketchviewUserControl.RawValue = "";
            this.PCQ5SketchviewUserControl.Size = new System.Drawing.Size(100, 20);
            this.PCQ5SketchviewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Normal;
            this.PCQ5SketchviewUserControl.TabIndex = 86;
            this.PCQ5SketchviewUserControl.Unit = "";
            this.PCQ5SketchviewUserControl.Value = "";
            this.PCQ5SketchviewUserControl.ValueControlEnabled = true;
            this.PCQ5SketchviewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.NumericWithConversion;
            this.PCQ5SketchviewUserControl.ValueControlWidth = 50F;
            this.PCQ5SketchviewUserControl.WTooltipText = "";
            // 
            // PCP4SketchviewUserControl
            // 
            this.PCP4SketchviewUserControl.ControlVisible = true;
            this.PCP4SketchviewUserControl.EditValue = "";
            this.PCP4SketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("PCP4SketchviewUserControl.EnumItems")));
            this.PCP4SketchviewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.PCP4SketchviewUserControl.GroupName = null;
            this.PCP4SketchviewUserControl.HideLongLabel = true;
            this.PCP4SketchviewUserControl.HideModifySymbol = false;
            this.PCP4SketchviewUserControl.IsAcceptDiscard = false;
            this.PCP4SketchviewUserControl.IsDirectMode = false;
            this.PCP4SketchviewUserControl.LabelText = "PCP4";
            this.PCP4SketchviewUserControl.LabelWidth = 0F;
            this.PCP4SketchviewUserControl.LinkedParameterName = "PCP4";
            this.PCP4SketchviewUserControl.Location = new System.Drawing.Point(148, 158);
            this.PCP4SketchviewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.PCP4SketchviewUserControl.MaxValue = null;
            this.PCP4SketchviewUserControl.MinValue = null;
            this.PCP4SketchviewUserControl.Name = "PCP4SketchviewUserControl";
            this.PCP4SketchviewUserControl.RawValue = "";
            this.PCP4SketchviewUserControl.Size = new System.Drawing.Size(100, 20);
            this.PCP4SketchviewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Normal;
            this.PCP4SketchviewUserControl.TabIndex = 85;
            this.PCP4SketchviewUserControl.Unit = "";
            this.PCP4SketchviewUserControl.Value = "";
            this.PCP4SketchviewUserControl.ValueControlEnabled = true;
            this.PCP4SketchviewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.NumericWithConversion;
            this.PCP4SketchviewUserControl.ValueControlWidth = 50F;
            this.PCP4SketchviewUserControl.WTooltipText = "";
            // 
            // PCQ4SketchviewUserControl
            // 
            this.PCQ4SketchviewUserControl.ControlVisible = true;
            this.PCQ4SketchviewUserControl.EditValue = "";
            this.PCQ4SketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("PCQ4SketchviewUserControl.EnumItems")));
            this.PCQ4SketchviewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.PCQ4SketchviewUserControl.GroupName = null;
            this.PCQ4SketchviewUserControl.HideLongLabel = true;
            this.PCQ4SketchviewUserControl.HideModifySymbol = false;
            this.PCQ4SketchviewUserControl.IsAcceptDiscard = false;
            this.PCQ4SketchviewUserControl.IsDirectMode = false;
            this.PCQ4SketchviewUserControl.LabelText = "PCQ4";
            this.PCQ4SketchviewUserControl.LabelWidth = 0F;
            this.PCQ4SketchviewUserControl.LinkedParameterName = "PCQ4";
            this.PCQ4SketchviewUserControl.Location = new System.Drawing.Point(30, 158);
            this.PCQ4SketchviewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.PCQ4SketchviewUserControl.MaxValue = null;
            this.PCQ4SketchviewUserControl.MinValue = null;
            this.PCQ4SketchviewUserControl.Name = "PCQ4SketchviewUserControl";
            this.PCQ4SketchviewUserControl.RawValue = "";
            this.PCQ4SketchviewUserControl.Size = new System.Drawing.Size(100, 20);
            this.PCQ4SketchviewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Normal;
            this.PCQ4SketchviewUserControl.TabIndex = 84;
            this.PCQ4SketchviewUserControl.Unit = "";
            this.PCQ4SketchviewUserControl.Value = "";
            this.PCQ4SketchviewUserControl.ValueControlEnabled = true;
            this.PCQ4SketchviewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.NumericWithConversion;
            this.PCQ4SketchviewUserControl.ValueControlWidth = 50F;
            this.PCQ4SketchviewUserControl.WTooltipText = "";
            // 
            // PCP3SketchviewUserControl
            // 
            this.PCP3SketchviewUserControl.ControlVisible = true;
            this.PCP3SketchviewUserControl.EditValue = "";
            this.PCP3SketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("PCP3SketchviewUserControl.EnumItems")));
            this.PCP3SketchviewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.PCP3SketchviewUserControl.GroupName = null;
            this.PCP3SketchviewUserControl.HideLongLabel = true;
            this.PCP3SketchviewUserControl.HideModifySymbol = false;
            this.PCP3SketchviewUserControl.IsAcceptDiscard = false;
            this.PCP3SketchviewUserControl.IsDirectMode = false;
            this.PCP3SketchviewUserControl.LabelText = "PCP3";
            this.PCP3SketchviewUserControl.LabelWidth = 0F;
            this.PCP3SketchviewUserControl.LinkedParameterName = "PCP3";
            this.PCP3SketchviewUserControl.Location = new System.Drawing.Point(148, 125);
            this.PCP3SketchviewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.PCP3SketchviewUserControl.MaxValue = null;
            this.PCP3SketchviewUserControl.MinValue = null;
            this.PCP3SketchviewUserControl.Name = "PCP3SketchviewUserControl";
            this.PCP3SketchviewUserControl.RawValue = "";
            this.PCP3SketchviewUserControl.Size = new System.Drawing.Size(100, 20);
            this.PCP3SketchviewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Normal;
            this.PCP3SketchviewUserControl.TabIndex = 83;
            this.PCP3SketchviewUserControl.Unit = "";
            this.PCP3SketchviewUserControl.Value = "";
            this.PCP3SketchviewUserControl.ValueControlEnabled = true;
            this.PCP3SketchviewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.NumericWithConversion;
            this.PCP3SketchviewUserControl.ValueControlWidth = 50F;
            this.PCP3SketchviewUserControl.WTooltipText = "";
            // 
            // PCQ3SketchviewUserControl
            // 
            this.PCQ3SketchviewUserControl.ControlVisible = true;
            this.PCQ3SketchviewUserControl.EditValue = "";
            this.PCQ3SketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("PCQ3SketchviewUserControl.EnumItems")));
            this.PCQ3SketchviewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.PCQ3SketchviewUserControl.GroupName = null;
            this.PCQ3SketchviewUserControl.HideLongLabel = true;
            this.PCQ3SketchviewUserControl.HideModifySymbol = false;
            this.PCQ3SketchviewUserControl.IsAcceptDiscard = false;
            this.PCQ3SketchviewUserControl.IsDirectMode = false;
            this.PCQ3SketchviewUserControl.LabelText = "PCQ3";
            this.PCQ3SketchviewUserControl.LabelWidth = 0F;
            this.PCQ3SketchviewUserControl.LinkedParameterName = "PCQ3";
            this.PCQ3SketchviewUserControl.Location = new System.Drawing.Point(30, 124);
            this.PCQ3SketchviewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.PCQ3SketchviewUserControl.MaxValue = null;
            this.PCQ3SketchviewUserControl.MinValue = null;
            this.PCQ3SketchviewUserControl.Name = "PCQ3SketchviewUserControl";
            this.PCQ3SketchviewUserControl.RawValue = "";
            this.PCQ3SketchviewUserControl.Size = new System.Drawing.Size(100, 20);
            this.PCQ3SketchviewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Normal;
            this.PCQ3SketchviewUserControl.TabIndex = 82;
            this.PCQ3SketchviewUserControl.Unit = "";
            this.PCQ3SketchviewUserControl.Value = "";
            this.PCQ3SketchviewUserControl.ValueControlEnabled = true;
            this.PCQ3SketchviewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.NumericWithConversion;
            this.PCQ3SketchviewUserControl.ValueControlWidth = 50F;
            this.PCQ3SketchviewUserControl.WTooltipText = "";
            // 
            // PCP2SketchviewUserControl
            // 
            this.PCP2SketchviewUserControl.ControlVisible = true;
            this.PCP2SketchviewUserControl.EditValue = "";
            this.PCP2SketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("PCP2SketchviewUserControl.EnumItems")));
            this.PCP2SketchviewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.PCP2SketchviewUserControl.GroupName = null;
            this.PCP2SketchviewUserControl.HideLongLabel = true;
            this.PCP2SketchviewUserControl.HideModifySymbol = false;
            this.PCP2SketchviewUserControl.IsAcceptDiscard = false;
            this.PCP2SketchviewUserControl.IsDirectMode = false;
            this.PCP2SketchviewUserControl.LabelText = "PCP2";
            this.PCP2SketchviewUserControl.LabelWidth = 0F;
            this.PCP2SketchviewUserControl.LinkedParameterName = "PCP2";
            this.PCP2SketchviewUserControl.Location = new System.Drawing.Point(148, 92);
            this.PCP2SketchviewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.PCP2SketchviewUserControl.MaxValue = null;
            this.PCP2SketchviewUserControl.MinValue = null;
            this.PCP2SketchviewUserControl.Name = "PCP2SketchviewUserControl";
            this.PCP2SketchviewUserControl.RawValue = "";
            this.PCP2SketchviewUserControl.Size = new System.Drawing.Size(100, 20);
            this.PCP2SketchviewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Normal;
            this.PCP2SketchviewUserControl.TabIndex = 81;
            this.PCP2SketchviewUserControl.Unit = "";
            this.PCP2SketchviewUserControl.Value = "";
            this.PCP2SketchviewUserControl.ValueControlEnabled = true;
            this.PCP2SketchviewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.NumericWithConversion;
            this.PCP2SketchviewUserControl.ValueControlWidth = 50F;
            this.PCP2SketchviewUserControl.WTooltipText = "";
            // 
            // PCQ2SketchviewUserControl
            // 
            this.PCQ2SketchviewUserControl.ControlVisible = true;
            this.PCQ2SketchviewUserControl.EditValue = "";
            this.PCQ2SketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("PCQ2SketchviewUserControl.EnumItems")));
            this.PCQ2SketchviewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.PCQ2SketchviewUserControl.GroupName = null;
            this.PCQ2SketchviewUserControl.HideLongLabel = true;
            this.PCQ2SketchviewUserControl.HideModifySymbol = false;
            this.PCQ2SketchviewUserControl.IsAcceptDiscard = false;
            this.PCQ2SketchviewUserControl.IsDirectMode = false;
            this.PCQ2SketchviewUserControl.LabelText = "PCQ2";
            this.PCQ2SketchviewUserControl.LabelWidth = 0F;
            this.PCQ2SketchviewUserControl.LinkedParameterName = "PCQ2";
            this.PCQ2SketchviewUserControl.Location = new System.Drawing.Point(31, 92);
            this.PCQ2SketchviewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.PCQ2SketchviewUserControl.MaxValue = null;
            this.PCQ2SketchviewUserControl.MinValue = null;
            this.PCQ2SketchviewUserControl.Name = "PCQ2SketchviewUserControl";
            this.PCQ2SketchviewUserControl.RawValue = "";
            this.PCQ2SketchviewUserControl.Size = new System.Drawing.Size(100, 20);
            this.PCQ2SketchviewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Normal;
            this.PCQ2SketchviewUserControl.TabIndex = 80;
            this.PCQ2SketchviewUserControl.Unit = "";
            this.PCQ2SketchviewUserControl.Value = "";
            this.PCQ2SketchviewUserControl.ValueControlEnabled = true;
            this.PCQ2SketchviewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.NumericWithConversion;
            this.PCQ2SketchviewUserControl.ValueControlWidth = 50F;
            this.PCQ2SketchviewUserControl.WTooltipText = "";
            // 
            // PCP1SketchviewUserControl
            // 
            this.PCP1SketchviewUserControl.ControlVisible = true;
            this.PCP1SketchviewUserControl.EditValue = "";
            this.PCP1SketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("PCP1SketchviewUserControl.EnumItems")));
            this.PCP1SketchviewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.PCP1SketchviewUserControl.GroupName = null;
            this.PCP1SketchviewUserControl.HideLongLabel = true;
            this.PCP1SketchviewUserControl.HideModifySymbol = false;
            this.PCP1SketchviewUserControl.IsAcceptDiscard = false;
            this.PCP1SketchviewUserControl.IsDirectMode = false;
            this.PCP1SketchviewUserControl.LabelText = "PCP1";
            this.PCP1SketchviewUserControl.LabelWidth = 0F;
            this.PCP1SketchviewUserControl.LinkedParameterName = "PCP1";
            this.PCP1SketchviewUserControl.Location = new System.Drawing.Point(148, 55);
            this.PCP1SketchviewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.PCP1SketchviewUserControl.MaxValue = null;
            this.PCP1SketchviewUserControl.MinValue = null;
            this.PCP1SketchviewUserControl.Name = "PCP1SketchviewUserControl";
            this.PCP1SketchviewUserControl.RawValue = "";
            this.PCP1SketchviewUserControl.Size = new System.Drawing.Size(100, 20);
            this.PCP1SketchviewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Normal;
            this.PCP1SketchviewUserControl.TabIndex = 79;
            this.PCP1SketchviewUserControl.Unit = "";
            this.PCP1SketchviewUserControl.Value = "";
            this.PCP1SketchviewUserControl.ValueControlEnabled = true;
            this.PCP1SketchviewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.NumericWithConversion;
            this.PCP1SketchviewUserControl.ValueControlWidth = 50F;
            this.PCP1SketchviewUserControl.WTooltipText = "";
            // 
            // PCQ1SketchviewUserControl
            // 
            this.PCQ1SketchviewUserControl.ControlVisible = true;
            this.PCQ1SketchviewUserControl.EditValue = "";
            this.PCQ1SketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("PCQ1SketchviewUserControl.EnumItems")));
            this.PCQ1SketchviewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.PCQ1SketchviewUserControl.GroupName = null;
            this.PCQ1SketchviewUserControl.HideLongLabel = true;
            this.PCQ1SketchviewUserControl.HideModifySymbol = false;
            this.PCQ1SketchviewUserControl.IsAcceptDiscard = false;
            this.PCQ1SketchviewUserControl.IsDirectMode = false;
            this.PCQ1SketchviewUserControl.LabelText = "PCQ1";
            this.PCQ1SketchviewUserControl.LabelWidth = 0F;
            this.PCQ1SketchviewUserControl.LinkedParameterName = "PCQ1";
            this.PCQ1SketchviewUserControl.Location = new System.Drawing.Point(30, 55);
            this.PCQ1SketchviewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.PCQ1SketchviewUserControl.MaxValue = null;
            this.PCQ1SketchviewUserControl.MinValue = null;
            this.PCQ1SketchviewUserControl.Name = "PCQ1SketchviewUserControl";
            this.PCQ1SketchviewUserControl.RawValue = "";
            this.PCQ1SketchviewUserControl.Size = new System.Drawing.Size(100, 20);
            this.PCQ1SketchviewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Normal;
            this.PCQ1SketchviewUserControl.TabIndex = 78;
            this.PCQ1SketchviewUserControl.Unit = "";
            this.PCQ1SketchviewUserControl.Value = "";
            this.PCQ1SketchviewUserControl.ValueControlEnabled = true;
            this.PCQ1SketchviewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.NumericWithConversion;
            this.PCQ1SketchviewUserControl.ValueControlWidth = 50F;
            this.PCQ1SketchviewUserControl.WTooltipText = "";
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Arial", 9F);
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label16.Location = new System.Drawing.Point(10, 233);
            this.label16.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.label16.Name = "label16";
            this.label16.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.label16.Size = new System.Drawing.Size(250, 45);
            this.label16.TabIndex = 75;
            this.label16.Text = "Note: Q1<Q2<.....<Qn\r\n          P1<P2<....<Pn && P1....n >0\r\n\r\n";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(8, 193);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(13, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "5";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label10.Location = new System.Drawing.Point(8, 161);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(13, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "4";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label11.Location = new System.Drawing.Point(8, 128);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(13, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "3";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label12.Location = new System.Drawing.Point(8, 95);
            this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(13, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "2";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Arial", 9F);
            this.label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label13.Location = new System.Drawing.Point(169, 32);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(59, 15);
            this.label13.TabIndex = 0;
            this.label13.Text = "P : Power";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Arial", 9F);
            this.label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label14.Location = new System.Drawing.Point(40, 32);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(80, 15);
            this.label14.TabIndex = 0;
            this.label14.Text = "Q : Flow Rate";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label15.Location = new System.Drawing.Point(8, 59);
            this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(13, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "1";
            // 
            // PCSPSketchviewUserControl
            // 
            this.PCSPSketchviewUserControl.ControlVisible = true;
            this.PCSPSketchviewUserControl.EditValue = "";
            this.PCSPSketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("PCSPSketchviewUserControl.EnumItems")));
            this.PCSPSketchviewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.PCSPSketchviewUserControl.GroupName = null;
            this.PCSPSketchviewUserControl.HideLongLabel = true;
            this.PCSPSketchviewUserControl.HideModifySymbol = false;
            this.PCSPSketchviewUserControl.IsAcceptDiscard = false;
            this.PCSPSketchviewUserControl.IsDirectMode = false;
            this.PCSPSketchviewUserControl.LabelText = "PCSP";
            this.PCSPSketchviewUserControl.LabelWidth = 0F;
            this.PCSPSketchviewUserControl.LinkedParameterName = "PCSP";
            this.PCSPSketchviewUserControl.Location = new System.Drawing.Point(252, 126);
            this.PCSPSketchviewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.PCSPSketchviewUserControl.MaxValue = null;
            this.PCSPSketchviewUserControl.MinValue = null;
            this.PCSPSketchviewUserControl.Name = "PCSPSketchviewUserControl";
            this.PCSPSketchviewUserControl.RawValue = "";
            this.PCSPSketchviewUserControl.Size = new System.Drawing.Size(120, 20);
            this.PCSPSketchviewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Normal;
            this.PCSPSketchviewUserControl.TabIndex = 75;
            this.PCSPSketchviewUserControl.Unit = "";
            this.PCSPSketchviewUserControl.Value = "";
            this.PCSPSketchviewUserControl.ValueControlEnabled = true;
            this.PCSPSketchviewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.NumericWithConversion;
            this.PCSPSketchviewUserControl.ValueControlWidth = 50F;
            this.PCSPSketchviewUserControl.WTooltipText = "";
            // 
            // FEMSketchviewUserControl
            // 
            this.FEMSketchviewUserControl.ControlVisible = true;
            this.FEMSketchviewUserControl.EditValue = "";
            this.FEMSketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("FEMSketchviewUserControl.EnumItems")));
            this.FEMSketchviewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.FEMSketchviewUserControl.GroupName = null;
            this.FEMSketchviewUserControl.HideLongLabel = true;
            this.FEMSketchviewUserControl.HideModifySymbol = false;
            this.FEMSketchviewUserControl.IsAcceptDiscard = false;
            this.FEMSketchviewUserControl.IsDirectMode = false;
            this.FEMSketchviewUserControl.LabelText = "FEM";
            this.FEMSketchviewUserControl.LabelWidth = 0F;
            this.FEMSketchviewUserControl.LinkedParameterName = "FEM";
            this.FEMSketchviewUserControl.Location = new System.Drawing.Point(224, 61);
            this.FEMSketchviewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.FEMSketchviewUserControl.MaxValue = "";
            this.FEMSketchviewUserControl.MinValue = "";
            this.FEMSketchviewUserControl.Name = "FEMSketchviewUserControl";
            this.FEMSketchviewUserControl.RawValue = "";
            this.FEMSketchviewUserControl.Size = new System.Drawing.Size(80, 25);
            this.FEMSketchviewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Normal;
            this.FEMSketchviewUserControl.TabIndex = 77;
            this.FEMSketchviewUserControl.Unit = "";
            this.FEMSketchviewUserControl.Value = "";
            this.FEMSketchviewUserControl.ValueControlEnabled = true;
            this.FEMSketchviewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.Enumeration;
            this.FEMSketchviewUserControl.ValueControlWidth = 50F;
            this.FEMSketchviewUserControl.Visible = false;
            this.FEMSketchviewUserControl.WTooltipText = "";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(276, 94);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(25, 22);
            this.pictureBox2.TabIndex = 74;
            this.pictureBox2.TabStop = false;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Arial", 9F);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(11, 160);
            this.label7.Margin = new System.Windows.Forms.Padding(0);
            this.label7.Name = "label7";
            this.label7.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.label7.Size = new System.Drawing.Size(538, 45);
            this.label7.TabIndex = 62;
            this.label7.Text = "Note: Ensure that power and flow points are in incremental order with non-zero values.";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Arial", 9F);
            this.label8.Location = new System.Drawing.Point(307, 99);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(37, 15);
            this.label8.TabIndex = 71;
            this.label8.Text = "None";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 9F);
            this.label6.Location = new System.Drawing.Point(23, 130);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(152, 15);
            this.label6.TabIndex = 70;
            this.label6.Text = "PCSP : Pump curve speed";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 9F);
            this.label5.Location = new System.Drawing.Point(23, 99);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(143, 15);
            this.label5.TabIndex = 69;
            this.label5.Text = "PCS : Pump curve status";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 9F);
            this.label4.Location = new System.Drawing.Point(169, 68);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 15);
            this.label4.TabIndex = 68;
            this.label4.Text = "Enable";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 9F);
            this.label3.Location = new System.Drawing.Point(62, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 15);
            this.label3.TabIndex = 67;
            this.label3.Text = "Disable";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9F);
            this.label2.Location = new System.Drawing.Point(22, 39);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.label2.Size = new System.Drawing.Size(140, 17);
            this.label2.TabIndex = 66;
            this.label2.Text = "FEM : Pump curve mode";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(39, 181, 229);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(6, 7);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(350, 25);
            this.label1.TabIndex = 64;
            this.label1.Text = "Configuration";
            // 
            // DiscriptionAndGraph
            // 
            this.DiscriptionAndGraph.Controls.Add(this.label19);
            this.DiscriptionAndGraph.Controls.Add(this.pictureBox3);
            this.DiscriptionAndGraph.Location = new System.Drawing.Point(5, 35);
            this.DiscriptionAndGraph.Name = "DiscriptionAndGraph";
            this.DiscriptionAndGraph.Size = new System.Drawing.Size(1250, 240);
            this.DiscriptionAndGraph.TabIndex = 64;
            // 
            // label19
            // 
            this.label19.Font = new System.Drawing.Font("Arial", 9.75F);
            this.label19.ForeColor = System.Drawing.Color.Black;
            this.label19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label19.Location = new System.Drawing.Point(2, 10);
            this.label19.Margin = new System.Windows.Forms.Padding(2, 10, 2, 0);
            this.label19.Name = "label19";
            this.label19.Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.label19.Size = new System.Drawing.Size(850, 215);
            this.label19.TabIndex = 61;
            this.label19.Text = resources.GetString("label19.Text");
            // 
            // pictureBox3
            // 
            this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(857, 3);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pictureBox3.Size = new System.Drawing.Size(366, 219);
            this.pictureBox3.TabIndex = 62;
            this.pictureBox3.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(39, 181, 229);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Location = new System.Drawing.Point(597, 284);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(2);
            this.panel2.Size = new System.Drawing.Size(894, 964);
            this.panel2.TabIndex = 65;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.pbSLFVIcon);
            this.panel4.Controls.Add(this.lblSLFV);
            this.panel4.Controls.Add(this.MonitoringChart);
            this.panel4.Controls.Add(this.label21);
            this.panel4.Controls.Add(this.label20);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(2, 2);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(2);
            this.panel4.Size = new System.Drawing.Size(890, 960);
            this.panel4.TabIndex = 0;
            // 
            // pbSLFVIcon
            // 
            this.pbSLFVIcon.Image = ((System.Drawing.Image)(resources.GetObject("pbSLFVIcon.Image")));
            this.pbSLFVIcon.Location = new System.Drawing.Point(341, 30);
            this.pbSLFVIcon.Name = "pbSLFVIcon";
            this.pbSLFVIcon.Size = new System.Drawing.Size(25, 22);
            this.pbSLFVIcon.TabIndex = 79;
            this.pbSLFVIcon.TabStop = false;
            // 
            // lblSLFV
            // 
            this.lblSLFV.AutoSize = true;
            this.lblSLFV.Font = new System.Drawing.Font("Arial", 9F);
            this.lblSLFV.Location = new System.Drawing.Point(372, 33);
            this.lblSLFV.Name = "lblSLFV";
            this.lblSLFV.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.lblSLFV.Size = new System.Drawing.Size(0, 17);
            this.lblSLFV.TabIndex = 79;
            // 
            // MonitoringChart
            // 
            this.MonitoringChart.ActionId = null;
            this.MonitoringChart.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MonitoringChart.CustomTitle = true;
            this.MonitoringChart.Font = new System.Drawing.Font("Arial", 9F);
            this.MonitoringChart.LegendForeColor = System.Drawing.SystemColors.ControlText;
            this.MonitoringChart.LegendItemSize = new System.Drawing.Size(20, 20);
            this.MonitoringChart.LegendRepresentationType = Syncfusion.Windows.Forms.Chart.ChartLegendRepresentationType.Rectangle;
            this.MonitoringChart.Location = new System.Drawing.Point(19, 61);
            this.MonitoringChart.Margin = new System.Windows.Forms.Padding(2);
            this.MonitoringChart.Name = "MonitoringChart";
            this.MonitoringChart.ShowLegend = false;
            this.MonitoringChart.ShowSpinner = false;
            this.MonitoringChart.ShowTooltip = true;
            this.MonitoringChart.Size = new System.Drawing.Size(852, 869);
            this.MonitoringChart.TabIndex = 78;
            this.MonitoringChart.Title = "";
            this.MonitoringChart.XAxisDateTimeFormat = "g";
            this.MonitoringChart.XAxisRange = new Syncfusion.Windows.Forms.Chart.MinMaxInfo(0D, 1.2D, 0.2D);
            this.MonitoringChart.XAxisRangePaddingType = Syncfusion.Windows.Forms.Chart.ChartAxisRangePaddingType.None;
            this.MonitoringChart.XAxisRangeType = Syncfusion.Windows.Forms.Chart.ChartAxisRangeType.Auto;
            this.MonitoringChart.XAxisTitle = "";
            this.MonitoringChart.XAxisValueType = Syncfusion.Windows.Forms.Chart.ChartValueType.Double;
            this.MonitoringChart.YAxisRangePaddingType = Syncfusion.Windows.Forms.Chart.ChartAxisRangePaddingType.None;
            this.MonitoringChart.YAxisTitle = "";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Arial", 9F);
            this.label21.Location = new System.Drawing.Point(16, 35);
            this.label21.Name = "label21";
            this.label21.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.label21.Size = new System.Drawing.Size(219, 17);
            this.label21.TabIndex = 67;
            this.label21.Text = "SLFV value of the estimated pump flow";
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.label20.ForeColor = System.Drawing.Color.FromArgb(39, 181, 229);
            this.label20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label20.Location = new System.Drawing.Point(4, 7);
            this.label20.Margin = new System.Windows.Forms.Padding(2, 0, 2, 5);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(350, 25);
            this.label20.TabIndex = 65;
            this.label20.Text = "Monitoring";
            // 
            // SensorlessFlowHMIPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.DiscriptionAndGraph);
            this.Controls.Add(this.ConfigurationPanel);
            this.Controls.Add(this.lblTitle);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "SensorlessFlowHMIPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.Size = new System.Drawing.Size(1237, 371);
            this.ConfigurationPanel.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ChildPanel.ResumeLayout(false);
            this.ChildPanel.PerformLayout();
            this.gbBestEfficiencyPoint.ResumeLayout(false);
            this.gbBestEfficiencyPoint.PerformLayout();
            this.gbPQPointControls.ResumeLayout(false);
            this.gbPQPointControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.DiscriptionAndGraph.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSLFVIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel ConfigurationPanel;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox gbPQPointControls;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox gbBestEfficiencyPoint;
        private System.Windows.Forms.RadioButton rdUserProvided;
        private System.Windows.Forms.RadioButton rdSelectPointsForBEP;
        private System.Windows.Forms.Label lblPCBQ;
        private System.Windows.Forms.Label lblPCBP;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label16;
        private CommonSketchviewUserControl.SketchviewUserControl PCSPSketchviewUserControl;
        private CommonSketchviewUserControl.SketchviewUserControl PCQ1SketchviewUserControl;
        private CommonSketchviewUserControl.SketchviewUserControl PCP1SketchviewUserControl;
        private CommonSketchviewUserControl.SketchviewUserControl PCQ2SketchviewUserControl;
        private CommonSketchviewUserControl.SketchviewUserControl PCP2SketchviewUserControl;
        private CommonSketchviewUserControl.SketchviewUserControl PCQ3SketchviewUserControl;
        private CommonSketchviewUserControl.SketchviewUserControl PCP3SketchviewUserControl;
        private CommonSketchviewUserControl.SketchviewUserControl PCQ4SketchviewUserControl;
        private CommonSketchviewUserControl.SketchviewUserControl PCP4SketchviewUserControl;
        private CommonSketchviewUserControl.SketchviewUserControl PCQ5SketchviewUserControl;
        private CommonSketchviewUserControl.SketchviewUserControl PCP5SketchviewUserControl;
        private System.Windows.Forms.Panel ChildPanel;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button Help_Button;
        private System.Windows.Forms.Button Reset_Button;
        private System.Windows.Forms.Button Ok_Button;
        private System.Windows.Forms.ComboBox InsertedPointsComboBox;
        private CommonSketchviewUserControl.ToggleButton ToggleButton;
        private CommonSketchviewUserControl.SketchviewUserControl FEMSketchviewUserControl;
        private ATV320SensorlessFlowHMIControls.MyChart ConfigurationMyChart;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.FlowLayoutPanel DiscriptionAndGraph;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private ATV320SensorlessFlowHMIControls.MyChart MonitoringChart;
        private System.Windows.Forms.Label lblSLFV;
        private System.Windows.Forms.PictureBox pbSLFVIcon;
    }
}
