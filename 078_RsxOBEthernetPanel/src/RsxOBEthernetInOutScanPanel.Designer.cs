namespace RsxOBEthernetPanel
{
    partial class RsxOBEthernetInOutScanPanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RsxOBEthernetInOutScanPanel));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkEnableIoScan = new System.Windows.Forms.CheckBox();
            this.inputBox = new System.Windows.Forms.GroupBox();
            this.tbIOAI10Param = new System.Windows.Forms.Label();
            this.tbIOAI9Param = new System.Windows.Forms.Label();
            this.tbIOAI10Code = new System.Windows.Forms.TextBox();
            this.tbIOAI9Code = new System.Windows.Forms.TextBox();
            this.tbIOAI8Param = new System.Windows.Forms.Label();
            this.inputPanel = new System.Windows.Forms.Panel();
            this.IOAI10 = new RsxOBFunctionalPanel.AddDeleteChannelParameter();
            this.IOAI9 = new RsxOBFunctionalPanel.AddDeleteChannelParameter();
            this.IOAI2 = new RsxOBFunctionalPanel.AddDeleteChannelParameter();
            this.IOAI1 = new RsxOBFunctionalPanel.AddDeleteChannelParameter();
            this.IOAI8 = new RsxOBFunctionalPanel.AddDeleteChannelParameter();
            this.IOAI3 = new RsxOBFunctionalPanel.AddDeleteChannelParameter();
            this.IOAI7 = new RsxOBFunctionalPanel.AddDeleteChannelParameter();
            this.IOAI4 = new RsxOBFunctionalPanel.AddDeleteChannelParameter();
            this.IOAI6 = new RsxOBFunctionalPanel.AddDeleteChannelParameter();
            this.IOAI5 = new RsxOBFunctionalPanel.AddDeleteChannelParameter();
            this.tbIOAI7Param = new System.Windows.Forms.Label();
            this.tbIOAI10Address = new System.Windows.Forms.TextBox();
            this.tbIOAI6Param = new System.Windows.Forms.Label();
            this.tbIOAI9Address = new System.Windows.Forms.TextBox();
            this.tbIOAI5Param = new System.Windows.Forms.Label();
            this.tbIOAI8Address = new System.Windows.Forms.TextBox();
            this.tbIOAI4Param = new System.Windows.Forms.Label();
            this.tbIOAI7Address = new System.Windows.Forms.TextBox();
            this.tbIOAI3Param = new System.Windows.Forms.Label();
            this.tbIOAI6Address = new System.Windows.Forms.TextBox();
            this.tbIOAI2Param = new System.Windows.Forms.Label();
            this.tbIOAI5Address = new System.Windows.Forms.TextBox();
            this.tbIOAI1Param = new System.Windows.Forms.Label();
            this.tbIOAI4Address = new System.Windows.Forms.TextBox();
            this.tbIOAI8Code = new System.Windows.Forms.TextBox();
            this.tbIOAI3Address = new System.Windows.Forms.TextBox();
            this.tbIOAI7Code = new System.Windows.Forms.TextBox();
            this.tbIOAI2Address = new System.Windows.Forms.TextBox();
            this.tbIOAI6Code = new System.Windows.Forms.TextBox();
            this.tbIOAI1Address = new System.Windows.Forms.TextBox();
            this.tbIOAI5Code = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbIOAI4Code = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbIOAI1Code = new System.Windows.Forms.TextBox();
            this.tbIOAI3Code = new System.Windows.Forms.TextBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.tbIOAI2Code = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.outputBox = new System.Windows.Forms.GroupBox();
            this.tbIOAO10Param = new System.Windows.Forms.Label();
            this.tbIOAO9Param = new System.Windows.Forms.Label();
            this.tbIOAO10Code = new System.Windows.Forms.TextBox();
            this.tbIOAO9Code = new System.Windows.Forms.TextBox();
            this.tbIOAO8Param = new System.Windows.Forms.Label();
            this.tbIOAO7Param = new System.Windows.Forms.Label();
            this.tbIOAO6Param = new System.Windows.Forms.Label();
            this.tbIOAO5Param = new System.Windows.Forms.Label();
            this.tbIOAO4Param = new System.Windows.Forms.Label();
            this.tbIOAO3Param = new System.Windows.Forms.Label();
            this.tbIOAO2Param = new System.Windows.Forms.Label();
            this.tbIOAO1Param = new System.Windows.Forms.Label();
            this.tbIOAO8Code = new System.Windows.Forms.TextBox();
            this.tbIOAO7Code = new System.Windows.Forms.TextBox();
            this.tbIOAO6Code = new System.Windows.Forms.TextBox();
            this.tbIOAO5Code = new System.Windows.Forms.TextBox();
            this.tbIOAO4Code = new System.Windows.Forms.TextBox();
            this.tbIOAO1Code = new System.Windows.Forms.TextBox();
            this.tbIOAO3Code = new System.Windows.Forms.TextBox();
            this.tbIOAO2Code = new System.Windows.Forms.TextBox();
            this.outputPanel = new System.Windows.Forms.Panel();
            this.IOAO10 = new RsxOBFunctionalPanel.AddDeleteChannelParameter();
            this.IOAO9 = new RsxOBFunctionalPanel.AddDeleteChannelParameter();
            this.IOAO2 = new RsxOBFunctionalPanel.AddDeleteChannelParameter();
            this.IOAO1 = new RsxOBFunctionalPanel.AddDeleteChannelParameter();
            this.IOAO8 = new RsxOBFunctionalPanel.AddDeleteChannelParameter();
            this.IOAO3 = new RsxOBFunctionalPanel.AddDeleteChannelParameter();
            this.IOAO7 = new RsxOBFunctionalPanel.AddDeleteChannelParameter();
            this.IOAO4 = new RsxOBFunctionalPanel.AddDeleteChannelParameter();
            this.IOAO6 = new RsxOBFunctionalPanel.AddDeleteChannelParameter();
            this.IOAO5 = new RsxOBFunctionalPanel.AddDeleteChannelParameter();
            this.tbIOAO10Address = new System.Windows.Forms.TextBox();
            this.tbIOAO9Address = new System.Windows.Forms.TextBox();
            this.tbIOAO8Address = new System.Windows.Forms.TextBox();
            this.tbIOAO7Address = new System.Windows.Forms.TextBox();
            this.tbIOAO6Address = new System.Windows.Forms.TextBox();
            this.tbIOAO5Address = new System.Windows.Forms.TextBox();
            this.tbIOAO4Address = new System.Windows.Forms.TextBox();
            this.tbIOAO3Address = new System.Windows.Forms.TextBox();
            this.tbIOAO2Address = new System.Windows.Forms.TextBox();
            this.tbIOAO1Address = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.inputBox.SuspendLayout();
            this.inputPanel.SuspendLayout();
            this.outputBox.SuspendLayout();
            this.outputPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkEnableIoScan);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkEnableIoScan
            // 
            resources.ApplyResources(this.chkEnableIoScan, "chkEnableIoScan");
            this.chkEnableIoScan.Checked = true;
            this.chkEnableIoScan.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEnableIoScan.Name = "chkEnableIoScan";
            this.chkEnableIoScan.UseVisualStyleBackColor = true;
            // 
            // inputBox
            // 
            this.inputBox.Controls.Add(this.tbIOAI10Param);
            this.inputBox.Controls.Add(this.tbIOAI9Param);
            this.inputBox.Controls.Add(this.tbIOAI10Code);
            this.inputBox.Controls.Add(this.tbIOAI9Code);
            this.inputBox.Controls.Add(this.tbIOAI8Param);
            this.inputBox.Controls.Add(this.inputPanel);
            this.inputBox.Controls.Add(this.tbIOAI7Param);
            this.inputBox.Controls.Add(this.tbIOAI10Address);
            this.inputBox.Controls.Add(this.tbIOAI6Param);
            this.inputBox.Controls.Add(this.tbIOAI9Address);
            this.inputBox.Controls.Add(this.tbIOAI5Param);
            this.inputBox.Controls.Add(this.tbIOAI8Address);
            this.inputBox.Controls.Add(this.tbIOAI4Param);
            this.inputBox.Controls.Add(this.tbIOAI7Address);
            this.inputBox.Controls.Add(this.tbIOAI3Param);
            this.inputBox.Controls.Add(this.tbIOAI6Address);
            this.inputBox.Controls.Add(this.tbIOAI2Param);
            this.inputBox.Controls.Add(this.tbIOAI5Address);
            this.inputBox.Controls.Add(this.tbIOAI1Param);
            this.inputBox.Controls.Add(this.tbIOAI4Address);
            this.inputBox.Controls.Add(this.tbIOAI8Code);
            this.inputBox.Controls.Add(this.tbIOAI3Address);
            this.inputBox.Controls.Add(this.tbIOAI7Code);
            this.inputBox.Controls.Add(this.tbIOAI2Address);
            this.inputBox.Controls.Add(this.tbIOAI6Code);
            this.inputBox.Controls.Add(this.tbIOAI1Address);
            this.inputBox.Controls.Add(this.tbIOAI5Code);
            this.inputBox.Controls.Add(this.label3);
            this.inputBox.Controls.Add(this.tbIOAI4Code);
            this.inputBox.Controls.Add(this.label2);
            this.inputBox.Controls.Add(this.tbIOAI1Code);
            this.inputBox.Controls.Add(this.tbIOAI3Code);
            this.inputBox.Controls.Add(this.lblCode);
            this.inputBox.Controls.Add(this.tbIOAI2Code);
            this.inputBox.Controls.Add(this.label25);
            this.inputBox.Controls.Add(this.label24);
            this.inputBox.Controls.Add(this.label23);
            this.inputBox.Controls.Add(this.label22);
            this.inputBox.Controls.Add(this.label21);
            this.inputBox.Controls.Add(this.label20);
            this.inputBox.Controls.Add(this.label19);
            this.inputBox.Controls.Add(this.label18);
            this.inputBox.Controls.Add(this.label17);
            this.inputBox.Controls.Add(this.label16);
            resources.ApplyResources(this.inputBox, "inputBox");
            this.inputBox.Name = "inputBox";
            this.inputBox.TabStop = false;
            // 
            // tbIOAI10Param
            // 
            this.tbIOAI10Param.AutoEllipsis = true;
            this.tbIOAI10Param.BackColor = System.Drawing.Color.White;
            this.tbIOAI10Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.tbIOAI10Param, "tbIOAI10Param");
            this.tbIOAI10Param.Name = "tbIOAI10Param";
            // 
            // tbIOAI9Param
            // 
            this.tbIOAI9Param.AutoEllipsis = true;
            this.tbIOAI9Param.BackColor = System.Drawing.Color.White;
            this.tbIOAI9Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.tbIOAI9Param, "tbIOAI9Param");
            this.tbIOAI9Param.Name = "tbIOAI9Param";
            // 
            // tbIOAI10Code
            // 
            this.tbIOAI10Code.AcceptsReturn = true;
            this.tbIOAI10Code.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAI10Code, "tbIOAI10Code");
            this.tbIOAI10Code.Name = "tbIOAI10Code";
            this.tbIOAI10Code.ReadOnly = true;
            this.tbIOAI10Code.TabStop = false;
            // 
            // tbIOAI9Code
            // 
            this.tbIOAI9Code.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.tbIOAI9Code.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAI9Code, "tbIOAI9Code");
            this.tbIOAI9Code.Name = "tbIOAI9Code";
            this.tbIOAI9Code.ReadOnly = true;
            this.tbIOAI9Code.TabStop = false;
            // 
            // tbIOAI8Param
            // 
            this.tbIOAI8Param.AutoEllipsis = true;
            this.tbIOAI8Param.BackColor = System.Drawing.Color.White;
            this.tbIOAI8Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.tbIOAI8Param, "tbIOAI8Param");
            this.tbIOAI8Param.Name = "tbIOAI8Param";
            // 
            // inputPanel
            // 
            this.inputPanel.Controls.Add(this.IOAI10);
            this.inputPanel.Controls.Add(this.IOAI9);
            this.inputPanel.Controls.Add(this.IOAI2);
            this.inputPanel.Controls.Add(this.IOAI1);
            this.inputPanel.Controls.Add(this.IOAI8);
            this.inputPanel.Controls.Add(this.IOAI3);
            this.inputPanel.Controls.Add(this.IOAI7);
            this.inputPanel.Controls.Add(this.IOAI4);
            this.inputPanel.Controls.Add(this.IOAI6);
            this.inputPanel.Controls.Add(this.IOAI5);
            resources.ApplyResources(this.inputPanel, "inputPanel");
            this.inputPanel.Name = "inputPanel";
            // 
            // IOAI10
            // 
            resources.ApplyResources(this.IOAI10, "IOAI10");
            this.IOAI10.ControlVisible = true;
            this.IOAI10.IOChannelName = "IOAI10";
            this.IOAI10.Name = "IOAI10";
            this.IOAI10.Tag = "tbIOAI10Code";
            this.IOAI10.ParameterAssigned += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnParameterAssigned);
            this.IOAI10.ControlsRemoved += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnControlsRemoved);
            // 
            // IOAI9
            // 
            resources.ApplyResources(this.IOAI9, "IOAI9");
            this.IOAI9.ControlVisible = true;
            this.IOAI9.IOChannelName = "IOAI9";
            this.IOAI9.Name = "IOAI9";
            this.IOAI9.Tag = "tbIOAI9Code";
            this.IOAI9.ParameterAssigned += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnParameterAssigned);
            this.IOAI9.ControlsRemoved += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnControlsRemoved);
            // 
            // IOAI2
            // 
            this.IOAI2.ControlVisible = true;
            this.IOAI2.IOChannelName = "IOAI2";
            resources.ApplyResources(this.IOAI2, "IOAI2");
            this.IOAI2.Name = "IOAI2";
            this.IOAI2.Tag = "tbIOAI2Code";
            this.IOAI2.ParameterAssigned += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnParameterAssigned);
            this.IOAI2.ControlsRemoved += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnControlsRemoved);
            // 
            // IOAI1
            // 
            this.IOAI1.ControlVisible = true;
            this.IOAI1.IOChannelName = "IOAI1";
            resources.ApplyResources(this.IOAI1, "IOAI1");
            this.IOAI1.Name = "IOAI1";
            this.IOAI1.Tag = "tbIOAI1Code";
            this.IOAI1.ParameterAssigned += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnParameterAssigned);
            this.IOAI1.ControlsRemoved += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnControlsRemoved);
            // 
            // IOAI8
            // 
            resources.ApplyResources(this.IOAI8, "IOAI8");
            this.IOAI8.ControlVisible = true;
            this.IOAI8.IOChannelName = "IOAI8";
            this.IOAI8.Name = "IOAI8";
            this.IOAI8.Tag = "tbIOAI8Code";
            this.IOAI8.ParameterAssigned += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnParameterAssigned);
            this.IOAI8.ControlsRemoved += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnControlsRemoved);
            // 
            // IOAI3
            // 
            this.IOAI3.ControlVisible = true;
            this.IOAI3.IOChannelName = "IOAI3";
            resources.ApplyResources(this.IOAI3, "IOAI3");
            this.IOAI3.Name = "IOAI3";
            this.IOAI3.Tag = "tbIOAI3Code";
            this.IOAI3.ParameterAssigned += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnParameterAssigned);
            this.IOAI3.ControlsRemoved += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnControlsRemoved);
            // 
            // IOAI7
            // 
            resources.ApplyResources(this.IOAI7, "IOAI7");
            this.IOAI7.ControlVisible = true;
            this.IOAI7.IOChannelName = "IOAI7";
            this.IOAI7.Name = "IOAI7";
            this.IOAI7.Tag = "tbIOAI7Code";
            this.IOAI7.ParameterAssigned += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnParameterAssigned);
            this.IOAI7.ControlsRemoved += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnControlsRemoved);
            // 
            // IOAI4
            // 
            this.IOAI4.ControlVisible = true;
            this.IOAI4.IOChannelName = "IOAI4";
            resources.ApplyResources(this.IOAI4, "IOAI4");
            this.IOAI4.Name = "IOAI4";
            this.IOAI4.Tag = "tbIOAI4Code";
            this.IOAI4.ParameterAssigned += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnParameterAssigned);
            this.IOAI4.ControlsRemoved += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnControlsRemoved);
            // 
            // IOAI6
            // 
            this.IOAI6.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.IOAI6.ControlVisible = true;
            this.IOAI6.IOChannelName = "IOAI6";
            resources.ApplyResources(this.IOAI6, "IOAI6");
            this.IOAI6.Name = "IOAI6";
            this.IOAI6.Tag = "tbIOAI6Code";
            this.IOAI6.ParameterAssigned += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnParameterAssigned);
            this.IOAI6.ControlsRemoved += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnControlsRemoved);
            // 
            // IOAI5
            // 
            this.IOAI5.ControlVisible = true;
            this.IOAI5.IOChannelName = "IOAI5";
            resources.ApplyResources(this.IOAI5, "IOAI5");
            this.IOAI5.Name = "IOAI5";
            this.IOAI5.Tag = "tbIOAI5Code";
            this.IOAI5.ParameterAssigned += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnParameterAssigned);
            this.IOAI5.ControlsRemoved += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnControlsRemoved);
            // 
            // tbIOAI7Param
            // 
            this.tbIOAI7Param.AutoEllipsis = true;
            this.tbIOAI7Param.BackColor = System.Drawing.Color.White;
            this.tbIOAI7Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.tbIOAI7Param, "tbIOAI7Param");
            this.tbIOAI7Param.Name = "tbIOAI7Param";
            // 
            // tbIOAI10Address
            // 
            this.tbIOAI10Address.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAI10Address, "tbIOAI10Address");
            this.tbIOAI10Address.Name = "tbIOAI10Address";
            this.tbIOAI10Address.ReadOnly = true;
            this.tbIOAI10Address.TabStop = false;
            // 
            // tbIOAI6Param
            // 
            this.tbIOAI6Param.AutoEllipsis = true;
            this.tbIOAI6Param.BackColor = System.Drawing.Color.White;
            this.tbIOAI6Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.tbIOAI6Param, "tbIOAI6Param");
            this.tbIOAI6Param.Name = "tbIOAI6Param";
            // 
            // tbIOAI9Address
            // 
            this.tbIOAI9Address.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAI9Address, "tbIOAI9Address");
            this.tbIOAI9Address.Name = "tbIOAI9Address";
            this.tbIOAI9Address.ReadOnly = true;
            this.tbIOAI9Address.TabStop = false;
            // 
            // tbIOAI5Param
            // 
            this.tbIOAI5Param.AutoEllipsis = true;
            this.tbIOAI5Param.BackColor = System.Drawing.Color.White;
            this.tbIOAI5Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.tbIOAI5Param, "tbIOAI5Param");
            this.tbIOAI5Param.Name = "tbIOAI5Param";
            // 
            // tbIOAI8Address
            // 
            this.tbIOAI8Address.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAI8Address, "tbIOAI8Address");
            this.tbIOAI8Address.Name = "tbIOAI8Address";
            this.tbIOAI8Address.ReadOnly = true;
            this.tbIOAI8Address.TabStop = false;
            // 
            // tbIOAI4Param
            // 
            this.tbIOAI4Param.AutoEllipsis = true;
            this.tbIOAI4Param.BackColor = System.Drawing.Color.White;
            this.tbIOAI4Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.tbIOAI4Param, "tbIOAI4Param");
            this.tbIOAI4Param.Name = "tbIOAI4Param";
            // 
            // tbIOAI7Address
            // 
            this.tbIOAI7Address.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAI7Address, "tbIOAI7Address");
            this.tbIOAI7Address.Name = "tbIOAI7Address";
            this.tbIOAI7Address.ReadOnly = true;
            this.tbIOAI7Address.TabStop = false;
            // 
            // tbIOAI3Param
            // 
            this.tbIOAI3Param.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.tbIOAI3Param.AutoEllipsis = true;
            this.tbIOAI3Param.BackColor = System.Drawing.Color.White;
            this.tbIOAI3Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.tbIOAI3Param, "tbIOAI3Param");
            this.tbIOAI3Param.Name = "tbIOAI3Param";
            // 
            // tbIOAI6Address
            // 
            this.tbIOAI6Address.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.tbIOAI6Address.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAI6Address, "tbIOAI6Address");
            this.tbIOAI6Address.Name = "tbIOAI6Address";
            this.tbIOAI6Address.ReadOnly = true;
            this.tbIOAI6Address.TabStop = false;
            // 
            // tbIOAI2Param
            // 
            this.tbIOAI2Param.AutoEllipsis = true;
            this.tbIOAI2Param.BackColor = System.Drawing.Color.White;
            this.tbIOAI2Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.tbIOAI2Param, "tbIOAI2Param");
            this.tbIOAI2Param.Name = "tbIOAI2Param";
            // 
            // tbIOAI5Address
            // 
            this.tbIOAI5Address.AcceptsReturn = true;
            this.tbIOAI5Address.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAI5Address, "tbIOAI5Address");
            this.tbIOAI5Address.Name = "tbIOAI5Address";
            this.tbIOAI5Address.ReadOnly = true;
            this.tbIOAI5Address.TabStop = false;
            // 
            // tbIOAI1Param
            // 
            this.tbIOAI1Param.AutoEllipsis = true;
            this.tbIOAI1Param.BackColor = System.Drawing.Color.White;
            this.tbIOAI1Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.tbIOAI1Param, "tbIOAI1Param");
            this.tbIOAI1Param.Name = "tbIOAI1Param";
            // 
            // tbIOAI4Address
            // 
            this.tbIOAI4Address.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAI4Address, "tbIOAI4Address");
            this.tbIOAI4Address.Name = "tbIOAI4Address";
            this.tbIOAI4Address.ReadOnly = true;
            this.tbIOAI4Address.TabStop = false;
            // 
            // tbIOAI8Code
            // 
            this.tbIOAI8Code.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAI8Code, "tbIOAI8Code");
            this.tbIOAI8Code.Name = "tbIOAI8Code";
            this.tbIOAI8Code.ReadOnly = true;
            this.tbIOAI8Code.TabStop = false;
            // 
            // tbIOAI3Address
            // 
            this.tbIOAI3Address.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAI3Address, "tbIOAI3Address");
            this.tbIOAI3Address.Name = "tbIOAI3Address";
            this.tbIOAI3Address.ReadOnly = true;
            this.tbIOAI3Address.TabStop = false;
            // 
            // tbIOAI7Code
            // 
            this.tbIOAI7Code.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAI7Code, "tbIOAI7Code");
            this.tbIOAI7Code.Name = "tbIOAI7Code";
            this.tbIOAI7Code.ReadOnly = true;
            this.tbIOAI7Code.TabStop = false;
            // 
            // tbIOAI2Address
            // 
            this.tbIOAI2Address.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAI2Address, "tbIOAI2Address");
            this.tbIOAI2Address.Name = "tbIOAI2Address";
            this.tbIOAI2Address.ReadOnly = true;
            this.tbIOAI2Address.TabStop = false;
            // 
            // tbIOAI6Code
            // 
            this.tbIOAI6Code.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAI6Code, "tbIOAI6Code");
            this.tbIOAI6Code.Name = "tbIOAI6Code";
            this.tbIOAI6Code.ReadOnly = true;
            this.tbIOAI6Code.TabStop = false;
            // 
            // tbIOAI1Address
            // 
            this.tbIOAI1Address.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAI1Address, "tbIOAI1Address");
            this.tbIOAI1Address.Name = "tbIOAI1Address";
            this.tbIOAI1Address.ReadOnly = true;
            this.tbIOAI1Address.TabStop = false;
            // 
            // tbIOAI5Code
            // 
            this.tbIOAI5Code.AcceptsTab = true;
            this.tbIOAI5Code.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAI5Code, "tbIOAI5Code");
            this.tbIOAI5Code.Name = "tbIOAI5Code";
            this.tbIOAI5Code.ReadOnly = true;
            this.tbIOAI5Code.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tbIOAI4Code
            // 
            this.tbIOAI4Code.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAI4Code, "tbIOAI4Code");
            this.tbIOAI4Code.Name = "tbIOAI4Code";
            this.tbIOAI4Code.ReadOnly = true;
            this.tbIOAI4Code.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbIOAI1Code
            // 
            this.tbIOAI1Code.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAI1Code, "tbIOAI1Code");
            this.tbIOAI1Code.Name = "tbIOAI1Code";
            this.tbIOAI1Code.ReadOnly = true;
            this.tbIOAI1Code.TabStop = false;
            // 
            // tbIOAI3Code
            // 
            this.tbIOAI3Code.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAI3Code, "tbIOAI3Code");
            this.tbIOAI3Code.Name = "tbIOAI3Code";
            this.tbIOAI3Code.ReadOnly = true;
            this.tbIOAI3Code.TabStop = false;
            // 
            // lblCode
            // 
            resources.ApplyResources(this.lblCode, "lblCode");
            this.lblCode.Name = "lblCode";
            // 
            // tbIOAI2Code
            // 
            this.tbIOAI2Code.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAI2Code, "tbIOAI2Code");
            this.tbIOAI2Code.Name = "tbIOAI2Code";
            this.tbIOAI2Code.ReadOnly = true;
            this.tbIOAI2Code.TabStop = false;
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // outputBox
            // 
            this.outputBox.Controls.Add(this.tbIOAO10Param);
            this.outputBox.Controls.Add(this.tbIOAO9Param);
            this.outputBox.Controls.Add(this.tbIOAO10Code);
            this.outputBox.Controls.Add(this.tbIOAO9Code);
            this.outputBox.Controls.Add(this.tbIOAO8Param);
            this.outputBox.Controls.Add(this.tbIOAO7Param);
            this.outputBox.Controls.Add(this.tbIOAO6Param);
            this.outputBox.Controls.Add(this.tbIOAO5Param);
            this.outputBox.Controls.Add(this.tbIOAO4Param);
            this.outputBox.Controls.Add(this.tbIOAO3Param);
            this.outputBox.Controls.Add(this.tbIOAO2Param);
            this.outputBox.Controls.Add(this.tbIOAO1Param);
            this.outputBox.Controls.Add(this.tbIOAO8Code);
            this.outputBox.Controls.Add(this.tbIOAO7Code);
            this.outputBox.Controls.Add(this.tbIOAO6Code);
            this.outputBox.Controls.Add(this.tbIOAO5Code);
            this.outputBox.Controls.Add(this.tbIOAO4Code);
            this.outputBox.Controls.Add(this.tbIOAO1Code);
            this.outputBox.Controls.Add(this.tbIOAO3Code);
            this.outputBox.Controls.Add(this.tbIOAO2Code);
            this.outputBox.Controls.Add(this.outputPanel);
            this.outputBox.Controls.Add(this.tbIOAO10Address);
            this.outputBox.Controls.Add(this.tbIOAO9Address);
            this.outputBox.Controls.Add(this.tbIOAO8Address);
            this.outputBox.Controls.Add(this.tbIOAO7Address);
            this.outputBox.Controls.Add(this.tbIOAO6Address);
            this.outputBox.Controls.Add(this.tbIOAO5Address);
            this.outputBox.Controls.Add(this.tbIOAO4Address);
            this.outputBox.Controls.Add(this.tbIOAO3Address);
            this.outputBox.Controls.Add(this.tbIOAO2Address);
            this.outputBox.Controls.Add(this.tbIOAO1Address);
            this.outputBox.Controls.Add(this.label1);
            this.outputBox.Controls.Add(this.label4);
            this.outputBox.Controls.Add(this.label5);
            this.outputBox.Controls.Add(this.label6);
            this.outputBox.Controls.Add(this.label7);
            this.outputBox.Controls.Add(this.label8);
            this.outputBox.Controls.Add(this.label9);
            this.outputBox.Controls.Add(this.label10);
            this.outputBox.Controls.Add(this.label11);
            this.outputBox.Controls.Add(this.label12);
            this.outputBox.Controls.Add(this.label13);
            this.outputBox.Controls.Add(this.label14);
            this.outputBox.Controls.Add(this.label15);
            resources.ApplyResources(this.outputBox, "outputBox");
            this.outputBox.Name = "outputBox";
            this.outputBox.TabStop = false;
            // 
            // tbIOAO10Param
            // 
            this.tbIOAO10Param.AutoEllipsis = true;
            this.tbIOAO10Param.BackColor = System.Drawing.Color.White;
            this.tbIOAO10Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.tbIOAO10Param, "tbIOAO10Param");
            this.tbIOAO10Param.Name = "tbIOAO10Param";
            // 
            // tbIOAO9Param
            // 
            this.tbIOAO9Param.AutoEllipsis = true;
            this.tbIOAO9Param.BackColor = System.Drawing.Color.White;
            this.tbIOAO9Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.tbIOAO9Param, "tbIOAO9Param");
            this.tbIOAO9Param.Name = "tbIOAO9Param";
            // 
            // tbIOAO10Code
            // 
            this.tbIOAO10Code.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAO10Code, "tbIOAO10Code");
            this.tbIOAO10Code.Name = "tbIOAO10Code";
            this.tbIOAO10Code.ReadOnly = true;
            this.tbIOAO10Code.TabStop = false;
            // 
            // tbIOAO9Code
            // 
            this.tbIOAO9Code.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAO9Code, "tbIOAO9Code");
            this.tbIOAO9Code.Name = "tbIOAO9Code";
            this.tbIOAO9Code.ReadOnly = true;
            this.tbIOAO9Code.TabStop = false;
            // 
            // tbIOAO8Param
            // 
            this.tbIOAO8Param.AutoEllipsis = true;
            this.tbIOAO8Param.BackColor = System.Drawing.Color.White;
            this.tbIOAO8Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.tbIOAO8Param, "tbIOAO8Param");
            this.tbIOAO8Param.Name = "tbIOAO8Param";
            // 
            // tbIOAO7Param
            // 
            this.tbIOAO7Param.AutoEllipsis = true;
            this.tbIOAO7Param.BackColor = System.Drawing.Color.White;
            this.tbIOAO7Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.tbIOAO7Param, "tbIOAO7Param");
            this.tbIOAO7Param.Name = "tbIOAO7Param";
            // 
            // tbIOAO6Param
            // 
            this.tbIOAO6Param.AutoEllipsis = true;
            this.tbIOAO6Param.BackColor = System.Drawing.Color.White;
            this.tbIOAO6Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.tbIOAO6Param, "tbIOAO6Param");
            this.tbIOAO6Param.Name = "tbIOAO6Param";
            // 
            // tbIOAO5Param
            // 
            this.tbIOAO5Param.AutoEllipsis = true;
            this.tbIOAO5Param.BackColor = System.Drawing.Color.White;
            this.tbIOAO5Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.tbIOAO5Param, "tbIOAO5Param");
            this.tbIOAO5Param.Name = "tbIOAO5Param";
            // 
            // tbIOAO4Param
            // 
            this.tbIOAO4Param.AutoEllipsis = true;
            this.tbIOAO4Param.BackColor = System.Drawing.Color.White;
            this.tbIOAO4Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.tbIOAO4Param, "tbIOAO4Param");
            this.tbIOAO4Param.Name = "tbIOAO4Param";
            // 
            // tbIOAO3Param
            // 
            this.tbIOAO3Param.AutoEllipsis = true;
            this.tbIOAO3Param.BackColor = System.Drawing.Color.White;
            this.tbIOAO3Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.tbIOAO3Param, "tbIOAO3Param");
            this.tbIOAO3Param.Name = "tbIOAO3Param";
            // 
            // tbIOAO2Param
            // 
            this.tbIOAO2Param.AutoEllipsis = true;
            this.tbIOAO2Param.BackColor = System.Drawing.Color.White;
            this.tbIOAO2Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.tbIOAO2Param, "tbIOAO2Param");
            this.tbIOAO2Param.Name = "tbIOAO2Param";
            // 
            // tbIOAO1Param
            // 
            this.tbIOAO1Param.AutoEllipsis = true;
            this.tbIOAO1Param.BackColor = System.Drawing.Color.White;
            this.tbIOAO1Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.tbIOAO1Param, "tbIOAO1Param");
            this.tbIOAO1Param.Name = "tbIOAO1Param";
            // 
            // tbIOAO8Code
            // 
            this.tbIOAO8Code.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAO8Code, "tbIOAO8Code");
            this.tbIOAO8Code.Name = "tbIOAO8Code";
            this.tbIOAO8Code.ReadOnly = true;
            this.tbIOAO8Code.TabStop = false;
            // 
            // tbIOAO7Code
            // 
            this.tbIOAO7Code.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAO7Code, "tbIOAO7Code");
            this.tbIOAO7Code.Name = "tbIOAO7Code";
            this.tbIOAO7Code.ReadOnly = true;
            this.tbIOAO7Code.TabStop = false;
            // 
            // tbIOAO6Code
            // 
            this.tbIOAO6Code.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAO6Code, "tbIOAO6Code");
            this.tbIOAO6Code.Name = "tbIOAO6Code";
            this.tbIOAO6Code.ReadOnly = true;
            this.tbIOAO6Code.TabStop = false;
            // 
            // tbIOAO5Code
            // 
            this.tbIOAO5Code.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAO5Code, "tbIOAO5Code");
            this.tbIOAO5Code.Name = "tbIOAO5Code";
            this.tbIOAO5Code.ReadOnly = true;
            this.tbIOAO5Code.TabStop = false;
            // 
            // tbIOAO4Code
            // 
            this.tbIOAO4Code.AcceptsTab = true;
            this.tbIOAO4Code.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAO4Code, "tbIOAO4Code");
            this.tbIOAO4Code.Name = "tbIOAO4Code";
            this.tbIOAO4Code.ReadOnly = true;
            this.tbIOAO4Code.TabStop = false;
            // 
            // tbIOAO1Code
            // 
            this.tbIOAO1Code.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAO1Code, "tbIOAO1Code");
            this.tbIOAO1Code.Name = "tbIOAO1Code";
            this.tbIOAO1Code.ReadOnly = true;
            this.tbIOAO1Code.TabStop = false;
            // 
            // tbIOAO3Code
            // 
            this.tbIOAO3Code.AcceptsTab = true;
            this.tbIOAO3Code.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAO3Code, "tbIOAO3Code");
            this.tbIOAO3Code.Name = "tbIOAO3Code";
            this.tbIOAO3Code.ReadOnly = true;
            this.tbIOAO3Code.TabStop = false;
            // 
            // tbIOAO2Code
            // 
            this.tbIOAO2Code.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAO2Code, "tbIOAO2Code");
            this.tbIOAO2Code.Name = "tbIOAO2Code";
            this.tbIOAO2Code.ReadOnly = true;
            this.tbIOAO2Code.TabStop = false;
            // 
            // outputPanel
            // 
            this.outputPanel.Controls.Add(this.IOAO10);
            this.outputPanel.Controls.Add(this.IOAO9);
            this.outputPanel.Controls.Add(this.IOAO2);
            this.outputPanel.Controls.Add(this.IOAO1);
            this.outputPanel.Controls.Add(this.IOAO8);
            this.outputPanel.Controls.Add(this.IOAO3);
            this.outputPanel.Controls.Add(this.IOAO7);
            this.outputPanel.Controls.Add(this.IOAO4);
            this.outputPanel.Controls.Add(this.IOAO6);
            this.outputPanel.Controls.Add(this.IOAO5);
            resources.ApplyResources(this.outputPanel, "outputPanel");
            this.outputPanel.Name = "outputPanel";
            // 
            // IOAO10
            // 
            resources.ApplyResources(this.IOAO10, "IOAO10");
            this.IOAO10.ControlVisible = true;
            this.IOAO10.IOChannelName = "IOAO10";
            this.IOAO10.Name = "IOAO10";
            this.IOAO10.Tag = "tbIOAO10Code";
            this.IOAO10.ParameterAssigned += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnParameterAssigned);
            this.IOAO10.ControlsRemoved += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnControlsRemoved);
            // 
            // IOAO9
            // 
            resources.ApplyResources(this.IOAO9, "IOAO9");
            this.IOAO9.ControlVisible = true;
            this.IOAO9.IOChannelName = "IOAO9";
            this.IOAO9.Name = "IOAO9";
            this.IOAO9.Tag = "tbIOAO9Code";
            this.IOAO9.ParameterAssigned += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnParameterAssigned);
            this.IOAO9.ControlsRemoved += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnControlsRemoved);
            // 
            // IOAO2
            // 
            this.IOAO2.ControlVisible = true;
            this.IOAO2.IOChannelName = "IOAO2";
            resources.ApplyResources(this.IOAO2, "IOAO2");
            this.IOAO2.Name = "IOAO2";
            this.IOAO2.Tag = "tbIOAO2Code";
            this.IOAO2.ParameterAssigned += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnParameterAssigned);
            this.IOAO2.ControlsRemoved += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnControlsRemoved);
            // 
            // IOAO1
            // 
            this.IOAO1.ControlVisible = true;
            this.IOAO1.IOChannelName = "IOAO1";
            resources.ApplyResources(this.IOAO1, "IOAO1");
            this.IOAO1.Name = "IOAO1";
            this.IOAO1.Tag = "tbIOAO1Code";
            this.IOAO1.ParameterAssigned += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnParameterAssigned);
            this.IOAO1.ControlsRemoved += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnControlsRemoved);
            // 
            // IOAO8
            // 
            resources.ApplyResources(this.IOAO8, "IOAO8");
            this.IOAO8.ControlVisible = true;
            this.IOAO8.IOChannelName = "IOAO8";
            this.IOAO8.Name = "IOAO8";
            this.IOAO8.Tag = "tbIOAO8Code";
            this.IOAO8.ParameterAssigned += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnParameterAssigned);
            this.IOAO8.ControlsRemoved += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnControlsRemoved);
            // 
            // IOAO3
            // 
            this.IOAO3.ControlVisible = true;
            this.IOAO3.IOChannelName = "IOAO3";
            resources.ApplyResources(this.IOAO3, "IOAO3");
            this.IOAO3.Name = "IOAO3";
            this.IOAO3.Tag = "tbIOAO3Code";
            this.IOAO3.ParameterAssigned += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnParameterAssigned);
            this.IOAO3.ControlsRemoved += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnControlsRemoved);
            // 
            // IOAO7
            // 
            this.IOAO7.ControlVisible = true;
            this.IOAO7.IOChannelName = "IOAO7";
            resources.ApplyResources(this.IOAO7, "IOAO7");
            this.IOAO7.Name = "IOAO7";
            this.IOAO7.Tag = "tbIOAO7Code";
            this.IOAO7.ParameterAssigned += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnParameterAssigned);
            this.IOAO7.ControlsRemoved += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnControlsRemoved);
            // 
            // IOAO4
            // 
            this.IOAO4.ControlVisible = true;
            this.IOAO4.IOChannelName = "IOAO4";
            resources.ApplyResources(this.IOAO4, "IOAO4");
            this.IOAO4.Name = "IOAO4";
            this.IOAO4.Tag = "tbIOAO4Code";
            this.IOAO4.ParameterAssigned += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnParameterAssigned);
            this.IOAO4.ControlsRemoved += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnControlsRemoved);
            // 
            // IOAO6
            // 
            this.IOAO6.ControlVisible = true;
            this.IOAO6.IOChannelName = "IOAO6";
            resources.ApplyResources(this.IOAO6, "IOAO6");
            this.IOAO6.Name = "IOAO6";
            this.IOAO6.Tag = "tbIOAO6Code";
            this.IOAO6.ParameterAssigned += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnParameterAssigned);
            this.IOAO6.ControlsRemoved += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnControlsRemoved);
            // 
            // IOAO5
            // 
            this.IOAO5.ControlVisible = true;
            this.IOAO5.IOChannelName = "IOAO5";
            resources.ApplyResources(this.IOAO5, "IOAO5");
            this.IOAO5.Name = "IOAO5";
            this.IOAO5.Tag = "tbIOAO5Code";
            this.IOAO5.ParameterAssigned += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnParameterAssigned);
            this.IOAO5.ControlsRemoved += new System.EventHandler<RsxOBFunctionalPanel.EventArgs<string>>(this.OnControlsRemoved);
            // 
            // tbIOAO10Address
            // 
            this.tbIOAO10Address.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAO10Address, "tbIOAO10Address");
            this.tbIOAO10Address.Name = "tbIOAO10Address";
            this.tbIOAO10Address.ReadOnly = true;
            this.tbIOAO10Address.TabStop = false;
            // 
            // tbIOAO9Address
            // 
            this.tbIOAO9Address.AcceptsReturn = true;
            this.tbIOAO9Address.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAO9Address, "tbIOAO9Address");
            this.tbIOAO9Address.Name = "tbIOAO9Address";
            this.tbIOAO9Address.ReadOnly = true;
            this.tbIOAO9Address.TabStop = false;
            // 
            // tbIOAO8Address
            // 
            this.tbIOAO8Address.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAO8Address, "tbIOAO8Address");
            this.tbIOAO8Address.Name = "tbIOAO8Address";
            this.tbIOAO8Address.ReadOnly = true;
            this.tbIOAO8Address.TabStop = false;
            // 
            // tbIOAO7Address
            // 
            this.tbIOAO7Address.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAO7Address, "tbIOAO7Address");
            this.tbIOAO7Address.Name = "tbIOAO7Address";
            this.tbIOAO7Address.ReadOnly = true;
            this.tbIOAO7Address.TabStop = false;
            // 
            // tbIOAO6Address
            // 
            this.tbIOAO6Address.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAO6Address, "tbIOAO6Address");
            this.tbIOAO6Address.Name = "tbIOAO6Address";
            this.tbIOAO6Address.ReadOnly = true;
            this.tbIOAO6Address.TabStop = false;
            // 
            // tbIOAO5Address
            // 
            this.tbIOAO5Address.AcceptsTab = true;
            this.tbIOAO5Address.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAO5Address, "tbIOAO5Address");
            this.tbIOAO5Address.Name = "tbIOAO5Address";
            this.tbIOAO5Address.ReadOnly = true;
            this.tbIOAO5Address.TabStop = false;
            // 
            // tbIOAO4Address
            // 
            this.tbIOAO4Address.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAO4Address, "tbIOAO4Address");
            this.tbIOAO4Address.Name = "tbIOAO4Address";
            this.tbIOAO4Address.ReadOnly = true;
            this.tbIOAO4Address.TabStop = false;
            // 
            // tbIOAO3Address
            // 
            this.tbIOAO3Address.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAO3Address, "tbIOAO3Address");
            this.tbIOAO3Address.Name = "tbIOAO3Address";
            this.tbIOAO3Address.ReadOnly = true;
            this.tbIOAO3Address.TabStop = false;
            // 
            // tbIOAO2Address
            // 
            this.tbIOAO2Address.AcceptsTab = true;
            this.tbIOAO2Address.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAO2Address, "tbIOAO2Address");
            this.tbIOAO2Address.Name = "tbIOAO2Address";
            this.tbIOAO2Address.ReadOnly = true;
            this.tbIOAO2Address.TabStop = false;
            // 
            // tbIOAO1Address
            // 
            this.tbIOAO1Address.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbIOAO1Address, "tbIOAO1Address");
            this.tbIOAO1Address.Name = "tbIOAO1Address";
            this.tbIOAO1Address.ReadOnly = true;
            this.tbIOAO1Address.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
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
            // RsxOBEthernetInOutScanPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.outputBox);
            this.Controls.Add(this.inputBox);
            this.Controls.Add(this.groupBox1);
            this.Name = "RsxOBEthernetInOutScanPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.inputBox.ResumeLayout(false);
            this.inputBox.PerformLayout();
            this.inputPanel.ResumeLayout(false);
            this.outputBox.ResumeLayout(false);
            this.outputBox.PerformLayout();
            this.outputPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        protected System.Windows.Forms.GroupBox inputBox;
        private System.Windows.Forms.CheckBox chkEnableIoScan;
        protected System.Windows.Forms.Label label25;
        protected System.Windows.Forms.Label label24;
        protected System.Windows.Forms.Label label23;
        protected System.Windows.Forms.Label label22;
        protected System.Windows.Forms.Label label21;
        protected System.Windows.Forms.Label label20;
        protected System.Windows.Forms.Label label19;
        protected System.Windows.Forms.Label label18;
        protected System.Windows.Forms.Label label17;
        protected System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblCode;
        private System.Windows.Forms.TextBox tbIOAI10Address;
        private System.Windows.Forms.TextBox tbIOAI9Address;
        private System.Windows.Forms.TextBox tbIOAI8Address;
        private System.Windows.Forms.TextBox tbIOAI7Address;
        private System.Windows.Forms.TextBox tbIOAI6Address;
        private System.Windows.Forms.TextBox tbIOAI5Address;
        private System.Windows.Forms.TextBox tbIOAI4Address;
        private System.Windows.Forms.TextBox tbIOAI3Address;
        private System.Windows.Forms.TextBox tbIOAI2Address;
        private System.Windows.Forms.TextBox tbIOAI1Address;
        protected System.Windows.Forms.GroupBox outputBox;
        private System.Windows.Forms.TextBox tbIOAO10Address;
        private System.Windows.Forms.TextBox tbIOAO9Address;
        private System.Windows.Forms.TextBox tbIOAO8Address;
        private System.Windows.Forms.TextBox tbIOAO7Address;
        private System.Windows.Forms.TextBox tbIOAO6Address;
        private System.Windows.Forms.TextBox tbIOAO5Address;
        private System.Windows.Forms.TextBox tbIOAO4Address;
        private System.Windows.Forms.TextBox tbIOAO3Address;
        private System.Windows.Forms.TextBox tbIOAO2Address;
        private System.Windows.Forms.TextBox tbIOAO1Address;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        protected System.Windows.Forms.Label label6;
        protected System.Windows.Forms.Label label7;
        protected System.Windows.Forms.Label label8;
        protected System.Windows.Forms.Label label9;
        protected System.Windows.Forms.Label label10;
        protected System.Windows.Forms.Label label11;
        protected System.Windows.Forms.Label label12;
        protected System.Windows.Forms.Label label13;
        protected System.Windows.Forms.Label label14;
        protected System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel outputPanel;
        private RsxOBFunctionalPanel.AddDeleteChannelParameter IOAO2;
        private RsxOBFunctionalPanel.AddDeleteChannelParameter IOAO1;
        private RsxOBFunctionalPanel.AddDeleteChannelParameter IOAO8;
        private RsxOBFunctionalPanel.AddDeleteChannelParameter IOAO3;
        private RsxOBFunctionalPanel.AddDeleteChannelParameter IOAO7;
        private RsxOBFunctionalPanel.AddDeleteChannelParameter IOAO4;
        private RsxOBFunctionalPanel.AddDeleteChannelParameter IOAO6;
        private RsxOBFunctionalPanel.AddDeleteChannelParameter IOAO5;
        private System.Windows.Forms.Panel inputPanel;
        private RsxOBFunctionalPanel.AddDeleteChannelParameter IOAI10;
        private RsxOBFunctionalPanel.AddDeleteChannelParameter IOAI9;
        private RsxOBFunctionalPanel.AddDeleteChannelParameter IOAI2;
        private RsxOBFunctionalPanel.AddDeleteChannelParameter IOAI1;
        private RsxOBFunctionalPanel.AddDeleteChannelParameter IOAI8;
        private RsxOBFunctionalPanel.AddDeleteChannelParameter IOAI3;
        private RsxOBFunctionalPanel.AddDeleteChannelParameter IOAI7;
        private RsxOBFunctionalPanel.AddDeleteChannelParameter IOAI4;
        private RsxOBFunctionalPanel.AddDeleteChannelParameter IOAI6;
        private RsxOBFunctionalPanel.AddDeleteChannelParameter IOAI5;
        private RsxOBFunctionalPanel.AddDeleteChannelParameter IOAO10;
        private RsxOBFunctionalPanel.AddDeleteChannelParameter IOAO9;
        private System.Windows.Forms.Label tbIOAI10Param;
        private System.Windows.Forms.Label tbIOAI9Param;
        private System.Windows.Forms.TextBox tbIOAI10Code;
        private System.Windows.Forms.TextBox tbIOAI9Code;
        private System.Windows.Forms.Label tbIOAI8Param;
        private System.Windows.Forms.Label tbIOAI7Param;
        private System.Windows.Forms.Label tbIOAI6Param;
        private System.Windows.Forms.Label tbIOAI5Param;
        private System.Windows.Forms.Label tbIOAI4Param;
        private System.Windows.Forms.Label tbIOAI3Param;
        private System.Windows.Forms.Label tbIOAI2Param;
        private System.Windows.Forms.Label tbIOAI1Param;
        private System.Windows.Forms.TextBox tbIOAI8Code;
        private System.Windows.Forms.TextBox tbIOAI7Code;
        private System.Windows.Forms.TextBox tbIOAI6Code;
        private System.Windows.Forms.TextBox tbIOAI5Code;
        private System.Windows.Forms.TextBox tbIOAI4Code;
        private System.Windows.Forms.TextBox tbIOAI1Code;
        private System.Windows.Forms.TextBox tbIOAI3Code;
        private System.Windows.Forms.TextBox tbIOAI2Code;
        private System.Windows.Forms.Label tbIOAO10Param;
        private System.Windows.Forms.Label tbIOAO9Param;
        private System.Windows.Forms.TextBox tbIOAO10Code;
        private System.Windows.Forms.TextBox tbIOAO9Code;
        private System.Windows.Forms.Label tbIOAO8Param;
        private System.Windows.Forms.Label tbIOAO7Param;
        private System.Windows.Forms.Label tbIOAO6Param;
        private System.Windows.Forms.Label tbIOAO5Param;
        private System.Windows.Forms.Label tbIOAO4Param;
        private System.Windows.Forms.Label tbIOAO3Param;
        private System.Windows.Forms.Label tbIOAO2Param;
        private System.Windows.Forms.Label tbIOAO1Param;
        private System.Windows.Forms.TextBox tbIOAO8Code;
        private System.Windows.Forms.TextBox tbIOAO7Code;
        private System.Windows.Forms.TextBox tbIOAO6Code;
        private System.Windows.Forms.TextBox tbIOAO5Code;
        private System.Windows.Forms.TextBox tbIOAO4Code;
        private System.Windows.Forms.TextBox tbIOAO1Code;
        private System.Windows.Forms.TextBox tbIOAO3Code;
        private System.Windows.Forms.TextBox tbIOAO2Code;
    }
}
