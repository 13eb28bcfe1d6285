namespace ValleDorOBProfinetPanel
{
    partial class ValleDorOBProfinetSettingPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValleDorOBProfinetSettingPanel));
            this.cbIPAF = new System.Windows.Forms.CheckBox();
            this.cbICFG = new System.Windows.Forms.CheckBox();
            this.cbIPAS = new System.Windows.Forms.CheckBox();
            this.cbIPAV = new System.Windows.Forms.CheckBox();
            this.cbEWE = new System.Windows.Forms.CheckBox();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.lbIPGate = new System.Windows.Forms.Label();
            this.lbIPMask = new System.Windows.Forms.Label();
            this.cmbIPMode = new System.Windows.Forms.ComboBox();
            this.lbIPMode = new System.Windows.Forms.Label();
            this.lbDeviceNmae = new System.Windows.Forms.Label();
            this.tbDevicename = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblIPAddressUpdateMessage = new System.Windows.Forms.Label();
            this.tbMAC = new System.Windows.Forms.TextBox();
            this.lblMasterUpdateMessage = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.grpSettingParamGroupFromDevice = new System.Windows.Forms.GroupBox();
            this.txtGateway = new System.Windows.Forms.TextBox();
            this.txtSubnet = new System.Windows.Forms.TextBox();
            this.txtIpAddress = new System.Windows.Forms.TextBox();
            this.txtBoxIPModeDevice = new System.Windows.Forms.TextBox();
            this.ipGatewayDevice = new IPAddressControlLib.IPAddressControl();
            this.ipSubnetMask = new IPAddressControlLib.IPAddressControl();
            this.ipAddressDevice = new IPAddressControlLib.IPAddressControl();
            this.lblAddress = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtBoxDeviceNameDevice = new System.Windows.Forms.TextBox();
            this.lblIPM = new System.Windows.Forms.Label();
            this.lblSubnet = new System.Windows.Forms.Label();
            this.lblGateway = new System.Windows.Forms.Label();
            this.tbERR = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbIPAR = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbPRFL = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbIPARStatus = new System.Windows.Forms.TextBox();
            this.lbIPARStaus = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.IPGipAddressControl = new IPAddressControlLib.IPAddressControl();
            this.IPMipAddressControl = new IPAddressControlLib.IPAddressControl();
            this.IPCipAddressControl = new IPAddressControlLib.IPAddressControl();
            this.lbIpCard = new System.Windows.Forms.Label();
            this.infoProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.grpSettingParamGroupFromDevice.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // cbIPAF
            // 
            this.cbIPAF.AutoSize = true;
            this.cbIPAF.Location = new System.Drawing.Point(38, 351);
            this.cbIPAF.Name = "cbIPAF";
            this.cbIPAF.Size = new System.Drawing.Size(206, 17);
            this.cbIPAF.TabIndex = 16;
            this.cbIPAF.Text = "Enable IPAR fault management (IPAF)";
            this.cbIPAF.UseVisualStyleBackColor = true;
            // 
            // cbICFG
            // 
            this.cbICFG.AutoSize = true;
            this.cbICFG.Location = new System.Drawing.Point(38, 326);
            this.cbICFG.Name = "cbICFG";
            this.cbICFG.Size = new System.Drawing.Size(193, 17);
            this.cbICFG.TabIndex = 15;
            this.cbICFG.Text = "Enable local or server config (ICFG)";
            this.cbICFG.UseVisualStyleBackColor = true;
            // 
            // cbIPAS
            // 
            this.cbIPAS.AutoSize = true;
            this.cbIPAS.Location = new System.Drawing.Point(38, 301);
            this.cbIPAS.Name = "cbIPAS";
            this.cbIPAS.Size = new System.Drawing.Size(176, 17);
            this.cbIPAS.TabIndex = 14;
            this.cbIPAS.Text = "Enable autosave service (IPAS)";
            this.cbIPAS.UseVisualStyleBackColor = true;
            // 
            // cbIPAV
            // 
            this.cbIPAV.AutoSize = true;
            this.cbIPAV.Location = new System.Drawing.Point(38, 276);
            this.cbIPAV.Name = "cbIPAV";
            this.cbIPAV.Size = new System.Drawing.Size(157, 17);
            this.cbIPAV.TabIndex = 13;
            this.cbIPAV.Text = "Enable IPAR service (IPAV)";
            this.cbIPAV.UseVisualStyleBackColor = true;
            // 
            // cbEWE
            // 
            this.cbEWE.AutoSize = true;
            this.cbEWE.Location = new System.Drawing.Point(38, 251);
            this.cbEWE.Name = "cbEWE";
            this.cbEWE.Size = new System.Drawing.Size(158, 17);
            this.cbEWE.TabIndex = 12;
            this.cbEWE.Text = "Enable Web Service (EWE)";
            this.cbEWE.UseVisualStyleBackColor = true;
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(169, 204);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(110, 20);
            this.numericUpDown1.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(35, 206);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "IPAR Time (IPAT) :";
            // 
            // lbIPGate
            // 
            this.lbIPGate.AutoSize = true;
            this.lbIPGate.Location = new System.Drawing.Point(35, 171);
            this.lbIPGate.Name = "lbIPGate";
            this.lbIPGate.Size = new System.Drawing.Size(76, 13);
            this.lbIPGate.TabIndex = 8;
            this.lbIPGate.Text = "IP Gate (IPG) :";
            // 
            // lbIPMask
            // 
            this.lbIPMask.AutoSize = true;
            this.lbIPMask.Location = new System.Drawing.Point(35, 137);
            this.lbIPMask.Name = "lbIPMask";
            this.lbIPMask.Size = new System.Drawing.Size(80, 13);
            this.lbIPMask.TabIndex = 6;
            this.lbIPMask.Text = "IP Mask (IPM) :";
            // 
            // cmbIPMode
            // 
            this.cmbIPMode.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbIPMode.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbIPMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIPMode.FormattingEnabled = true;
            this.cmbIPMode.Location = new System.Drawing.Point(169, 61);
            this.cmbIPMode.Name = "cmbIPMode";
            this.cmbIPMode.Size = new System.Drawing.Size(110, 21);
            this.cmbIPMode.TabIndex = 3;
            // 
            // lbIPMode
            // 
            this.lbIPMode.AutoSize = true;
            this.lbIPMode.Location = new System.Drawing.Point(35, 64);
            this.lbIPMode.Name = "lbIPMode";
            this.lbIPMode.Size = new System.Drawing.Size(80, 13);
            this.lbIPMode.TabIndex = 2;
            this.lbIPMode.Text = "IP Mode (IpM) :";
            // 
            // lbDeviceNmae
            // 
            this.lbDeviceNmae.AutoSize = true;
            this.lbDeviceNmae.Location = new System.Drawing.Point(35, 28);
            this.lbDeviceNmae.Name = "lbDeviceNmae";
            this.lbDeviceNmae.Size = new System.Drawing.Size(109, 13);
            this.lbDeviceNmae.TabIndex = 1;
            this.lbDeviceNmae.Text = "Device Name (PAN) :";
            // 
            // tbDevicename
            // 
            this.tbDevicename.Location = new System.Drawing.Point(169, 25);
            this.tbDevicename.MaxLength = 16;
            this.tbDevicename.Name = "tbDevicename";
            this.tbDevicename.Size = new System.Drawing.Size(110, 20);
            this.tbDevicename.TabIndex = 0;
            this.tbDevicename.Leave += new System.EventHandler(this.tbDevicename_Leave);
            this.tbDevicename.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDevicename_KeyPress);
            // 
            // groupBox2
            // 
            this.groupBox2.AutoSize = true;
            this.groupBox2.Controls.Add(this.lblIPAddressUpdateMessage);
            this.groupBox2.Controls.Add(this.tbMAC);
            this.groupBox2.Controls.Add(this.lblMasterUpdateMessage);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.grpSettingParamGroupFromDevice);
            this.groupBox2.Controls.Add(this.tbERR);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.tbIPAR);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.tbPRFL);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.tbIPARStatus);
            this.groupBox2.Controls.Add(this.lbIPARStaus);
            this.groupBox2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(327, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(357, 554);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Profinet Monitoring Parameters";
            // 
            // lblIPAddressUpdateMessage
            // 
            this.lblIPAddressUpdateMessage.AutoSize = true;
            this.lblIPAddressUpdateMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIPAddressUpdateMessage.ForeColor = System.Drawing.Color.Red;
            this.lblIPAddressUpdateMessage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblIPAddressUpdateMessage.Location = new System.Drawing.Point(27, 286);
            this.lblIPAddressUpdateMessage.Name = "lblIPAddressUpdateMessage";
            this.lblIPAddressUpdateMessage.Size = new System.Drawing.Size(48, 13);
            this.lblIPAddressUpdateMessage.TabIndex = 21;
            this.lblIPAddressUpdateMessage.Text = "label12";
            this.lblIPAddressUpdateMessage.Visible = false;
            // 
            // tbMAC
            // 
            this.tbMAC.Location = new System.Drawing.Point(211, 189);
            this.tbMAC.Name = "tbMAC";
            this.tbMAC.ReadOnly = true;
            this.tbMAC.Size = new System.Drawing.Size(108, 21);
            this.tbMAC.TabIndex = 11;
            // 
            // lblMasterUpdateMessage
            // 
            this.lblMasterUpdateMessage.AutoSize = true;
            this.lblMasterUpdateMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMasterUpdateMessage.ForeColor = System.Drawing.Color.Green;
            this.lblMasterUpdateMessage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblMasterUpdateMessage.Location = new System.Drawing.Point(27, 236);
            this.lblMasterUpdateMessage.Name = "lblMasterUpdateMessage";
            this.lblMasterUpdateMessage.Size = new System.Drawing.Size(48, 13);
            this.lblMasterUpdateMessage.TabIndex = 20;
            this.lblMasterUpdateMessage.Text = "label11";
            this.lblMasterUpdateMessage.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(37, 192);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 15);
            this.label5.TabIndex = 10;
            this.label5.Text = "MAC address (MAC):";
            // 
            // grpSettingParamGroupFromDevice
            // 
            this.grpSettingParamGroupFromDevice.Controls.Add(this.txtGateway);
            this.grpSettingParamGroupFromDevice.Controls.Add(this.txtSubnet);
            this.grpSettingParamGroupFromDevice.Controls.Add(this.txtIpAddress);
            this.grpSettingParamGroupFromDevice.Controls.Add(this.txtBoxIPModeDevice);
            this.grpSettingParamGroupFromDevice.Controls.Add(this.ipGatewayDevice);
            this.grpSettingParamGroupFromDevice.Controls.Add(this.ipSubnetMask);
            this.grpSettingParamGroupFromDevice.Controls.Add(this.ipAddressDevice);
            this.grpSettingParamGroupFromDevice.Controls.Add(this.lblAddress);
            this.grpSettingParamGroupFromDevice.Controls.Add(this.label6);
            this.grpSettingParamGroupFromDevice.Controls.Add(this.txtBoxDeviceNameDevice);
            this.grpSettingParamGroupFromDevice.Controls.Add(this.lblIPM);
            this.grpSettingParamGroupFromDevice.Controls.Add(this.lblSubnet);
            this.grpSettingParamGroupFromDevice.Controls.Add(this.lblGateway);
            this.grpSettingParamGroupFromDevice.Enabled = false;
            this.grpSettingParamGroupFromDevice.ForeColor = System.Drawing.Color.Blue;
            this.grpSettingParamGroupFromDevice.Location = new System.Drawing.Point(30, 351);
            this.grpSettingParamGroupFromDevice.Name = "grpSettingParamGroupFromDevice";
            this.grpSettingParamGroupFromDevice.Size = new System.Drawing.Size(275, 183);
            this.grpSettingParamGroupFromDevice.TabIndex = 19;
            this.grpSettingParamGroupFromDevice.TabStop = false;
            this.grpSettingParamGroupFromDevice.Text = "Current Setting Parameters From Device";
            this.grpSettingParamGroupFromDevice.Visible = false;
            // 
            // txtGateway
            // 
            this.txtGateway.BackColor = System.Drawing.SystemColors.Control;
            this.txtGateway.ForeColor = System.Drawing.Color.Red;
            this.txtGateway.Location = new System.Drawing.Point(146, 136);
            this.txtGateway.Name = "txtGateway";
            this.txtGateway.Size = new System.Drawing.Size(114, 21);
            this.txtGateway.TabIndex = 33;
            // 
            // txtSubnet
            // 
            this.txtSubnet.BackColor = System.Drawing.SystemColors.Control;
            this.txtSubnet.ForeColor = System.Drawing.Color.Red;
            this.txtSubnet.Location = new System.Drawing.Point(146, 107);
            this.txtSubnet.Name = "txtSubnet";
            this.txtSubnet.Size = new System.Drawing.Size(114, 21);
            this.txtSubnet.TabIndex = 32;
            // 
            // txtIpAddress
            // 
            this.txtIpAddress.BackColor = System.Drawing.SystemColors.Control;
            this.txtIpAddress.ForeColor = System.Drawing.Color.Red;
            this.txtIpAddress.Location = new System.Drawing.Point(146, 82);
            this.txtIpAddress.Name = "txtIpAddress";
            this.txtIpAddress.Size = new System.Drawing.Size(114, 21);
            this.txtIpAddress.TabIndex = 31;
            // 
            // txtBoxIPModeDevice
            // 
            this.txtBoxIPModeDevice.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxIPModeDevice.ForeColor = System.Drawing.Color.Red;
            this.txtBoxIPModeDevice.Location = new System.Drawing.Point(146, 56);
            this.txtBoxIPModeDevice.Name = "txtBoxIPModeDevice";
            this.txtBoxIPModeDevice.Size = new System.Drawing.Size(114, 21);
            this.txtBoxIPModeDevice.TabIndex = 30;
            // 
            // ipGatewayDevice
            // 
            this.ipGatewayDevice.AllowInternalTab = false;
            this.ipGatewayDevice.AutoHeight = true;
            this.ipGatewayDevice.BackColor = System.Drawing.SystemColors.Control;
            this.ipGatewayDevice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipGatewayDevice.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipGatewayDevice.ForeColor = System.Drawing.Color.Red;
            this.ipGatewayDevice.Location = new System.Drawing.Point(146, 137);
            this.ipGatewayDevice.MinimumSize = new System.Drawing.Size(99, 21);
            this.ipGatewayDevice.Name = "ipGatewayDevice";
            this.ipGatewayDevice.ReadOnly = false;
            this.ipGatewayDevice.Size = new System.Drawing.Size(114, 21);
            this.ipGatewayDevice.TabIndex = 29;
            this.ipGatewayDevice.Text = "0.0.0.0";
            // 
            // ipSubnetMask
            // 
            this.ipSubnetMask.AllowInternalTab = false;
            this.ipSubnetMask.AutoHeight = true;
            this.ipSubnetMask.BackColor = System.Drawing.SystemColors.Control;
            this.ipSubnetMask.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipSubnetMask.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipSubnetMask.ForeColor = System.Drawing.Color.Red;
            this.ipSubnetMask.Location = new System.Drawing.Point(146, 110);
            this.ipSubnetMask.MinimumSize = new System.Drawing.Size(99, 21);
            this.ipSubnetMask.Name = "ipSubnetMask";
            this.ipSubnetMask.ReadOnly = false;
            this.ipSubnetMask.Size = new System.Drawing.Size(114, 21);
            this.ipSubnetMask.TabIndex = 28;
            this.ipSubnetMask.Text = "0.0.0.0";
            // 
            // ipAddressDevice
            // 
            this.ipAddressDevice.AllowInternalTab = false;
            this.ipAddressDevice.AutoHeight = true;
            this.ipAddressDevice.BackColor = System.Drawing.SystemColors.Control;
            this.ipAddressDevice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddressDevice.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipAddressDevice.ForeColor = System.Drawing.Color.Red;
            this.ipAddressDevice.Location = new System.Drawing.Point(146, 83);
            this.ipAddressDevice.MinimumSize = new System.Drawing.Size(99, 21);
            this.ipAddressDevice.Name = "ipAddressDevice";
            this.ipAddressDevice.ReadOnly = false;
            this.ipAddressDevice.Size = new System.Drawing.Size(114, 21);
            this.ipAddressDevice.TabIndex = 27;
            this.ipAddressDevice.Text = "0.0.0.0";
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblAddress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblAddress.Location = new System.Drawing.Point(7, 83);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(75, 15);
            this.lblAddress.TabIndex = 24;
            this.lblAddress.Text = "IP Address : ";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(7, 26);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(121, 15);
            this.label6.TabIndex = 21;
            this.label6.Text = "Device Name (PAN) :";
            // 
            // txtBoxDeviceNameDevice
            // 
            this.txtBoxDeviceNameDevice.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxDeviceNameDevice.ForeColor = System.Drawing.Color.Red;
            this.txtBoxDeviceNameDevice.Location = new System.Drawing.Point(146, 27);
            this.txtBoxDeviceNameDevice.Name = "txtBoxDeviceNameDevice";
            this.txtBoxDeviceNameDevice.Size = new System.Drawing.Size(114, 21);
            this.txtBoxDeviceNameDevice.TabIndex = 20;
            // 
            // lblIPM
            // 
            this.lblIPM.AutoSize = true;
            this.lblIPM.BackColor = System.Drawing.Color.Transparent;
            this.lblIPM.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblIPM.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblIPM.Location = new System.Drawing.Point(7, 56);
            this.lblIPM.Name = "lblIPM";
            this.lblIPM.Size = new System.Drawing.Size(87, 15);
            this.lblIPM.TabIndex = 22;
            this.lblIPM.Text = "IP Mode (IpM) :";
            // 
            // lblSubnet
            // 
            this.lblSubnet.AutoSize = true;
            this.lblSubnet.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblSubnet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSubnet.Location = new System.Drawing.Point(7, 113);
            this.lblSubnet.Name = "lblSubnet";
            this.lblSubnet.Size = new System.Drawing.Size(87, 15);
            this.lblSubnet.TabIndex = 25;
            this.lblSubnet.Text = "Subnet Mask : ";
            // 
            // lblGateway
            // 
            this.lblGateway.AutoSize = true;
            this.lblGateway.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblGateway.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblGateway.Location = new System.Drawing.Point(7, 144);
            this.lblGateway.Name = "lblGateway";
            this.lblGateway.Size = new System.Drawing.Size(111, 15);
            this.lblGateway.TabIndex = 26;
            this.lblGateway.Text = "Gateway Address : ";
            // 
            // tbERR
            // 
            this.tbERR.Location = new System.Drawing.Point(211, 158);
            this.tbERR.Name = "tbERR";
            this.tbERR.ReadOnly = true;
            this.tbERR.Size = new System.Drawing.Size(108, 21);
            this.tbERR.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(37, 158);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(156, 15);
            this.label4.TabIndex = 8;
            this.label4.Text = "Ethernet Error code (ERR) :";
            // 
            // tbIPAR
            // 
            this.tbIPAR.Location = new System.Drawing.Point(211, 82);
            this.tbIPAR.Name = "tbIPAR";
            this.tbIPAR.ReadOnly = true;
            this.tbIPAR.Size = new System.Drawing.Size(108, 21);
            this.tbIPAR.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(37, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(136, 15);
            this.label3.TabIndex = 6;
            this.label3.Text = "IPAR Error code (IPAD) :";
            // 
            // tbPRFL
            // 
            this.tbPRFL.Location = new System.Drawing.Point(211, 120);
            this.tbPRFL.Name = "tbPRFL";
            this.tbPRFL.ReadOnly = true;
            this.tbPRFL.Size = new System.Drawing.Size(108, 21);
            this.tbPRFL.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(37, 123);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(148, 15);
            this.label2.TabIndex = 4;
            this.label2.Text = "PPO profile used (PRFL) :";
            // 
            // tbIPARStatus
            // 
            this.tbIPARStatus.Location = new System.Drawing.Point(211, 46);
            this.tbIPARStatus.Name = "tbIPARStatus";
            this.tbIPARStatus.ReadOnly = true;
            this.tbIPARStatus.Size = new System.Drawing.Size(108, 21);
            this.tbIPARStatus.TabIndex = 3;
            // 
            // lbIPARStaus
            // 
            this.lbIPARStaus.AutoSize = true;
            this.lbIPARStaus.Location = new System.Drawing.Point(37, 49);
            this.lbIPARStaus.Name = "lbIPARStaus";
            this.lbIPARStaus.Size = new System.Drawing.Size(113, 15);
            this.lbIPARStaus.TabIndex = 2;
            this.lbIPARStaus.Text = "IPAR Status (IPAE) :";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.IPGipAddressControl);
            this.groupBox3.Controls.Add(this.IPMipAddressControl);
            this.groupBox3.Controls.Add(this.IPCipAddressControl);
            this.groupBox3.Controls.Add(this.lbIpCard);
            this.groupBox3.Controls.Add(this.cbIPAF);
            this.groupBox3.Controls.Add(this.lbDeviceNmae);
            this.groupBox3.Controls.Add(this.cbICFG);
            this.groupBox3.Controls.Add(this.tbDevicename);
            this.groupBox3.Controls.Add(this.cbIPAS);
            this.groupBox3.Controls.Add(this.lbIPMode);
            this.groupBox3.Controls.Add(this.cbIPAV);
            this.groupBox3.Controls.Add(this.cmbIPMode);
            this.groupBox3.Controls.Add(this.cbEWE);
            this.groupBox3.Controls.Add(this.numericUpDown1);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.lbIPMask);
            this.groupBox3.Controls.Add(this.lbIPGate);
            this.groupBox3.Location = new System.Drawing.Point(18, 16);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(294, 382);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Profinet Setting Parameters";
            // 
            // IPGipAddressControl
            // 
            this.IPGipAddressControl.AllowInternalTab = false;
            this.IPGipAddressControl.AutoHeight = true;
            this.IPGipAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.IPGipAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.IPGipAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.IPGipAddressControl.Location = new System.Drawing.Point(169, 164);
            this.IPGipAddressControl.MinimumSize = new System.Drawing.Size(87, 20);
            this.IPGipAddressControl.Name = "IPGipAddressControl";
            this.IPGipAddressControl.ReadOnly = false;
            this.IPGipAddressControl.Size = new System.Drawing.Size(110, 20);
            this.IPGipAddressControl.TabIndex = 19;
            this.IPGipAddressControl.Text = "0.0.0.0";
            // 
            // IPMipAddressControl
            // 
            this.IPMipAddressControl.AllowInternalTab = false;
            this.IPMipAddressControl.AutoHeight = true;
            this.IPMipAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.IPMipAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.IPMipAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.IPMipAddressControl.Location = new System.Drawing.Point(169, 130);
            this.IPMipAddressControl.MinimumSize = new System.Drawing.Size(87, 20);
            this.IPMipAddressControl.Name = "IPMipAddressControl";
            this.IPMipAddressControl.ReadOnly = false;
            this.IPMipAddressControl.Size = new System.Drawing.Size(110, 20);
            this.IPMipAddressControl.TabIndex = 18;
            this.IPMipAddressControl.Text = "0.0.0.0";
            // 
            // IPCipAddressControl
            // 
            this.IPCipAddressControl.AllowInternalTab = false;
            this.IPCipAddressControl.AutoHeight = true;
            this.IPCipAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.IPCipAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.IPCipAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.IPCipAddressControl.Location = new System.Drawing.Point(169, 92);
            this.IPCipAddressControl.MinimumSize = new System.Drawing.Size(87, 20);
            this.IPCipAddressControl.Name = "IPCipAddressControl";
            this.IPCipAddressControl.ReadOnly = false;
            this.IPCipAddressControl.Size = new System.Drawing.Size(110, 20);
            this.IPCipAddressControl.TabIndex = 17;
            this.IPCipAddressControl.Text = "0.0.0.0";
            // 
            // lbIpCard
            // 
            this.lbIpCard.AutoSize = true;
            this.lbIpCard.Location = new System.Drawing.Point(35, 99);
            this.lbIpCard.Name = "lbIpCard";
            this.lbIpCard.Size = new System.Drawing.Size(74, 13);
            this.lbIpCard.TabIndex = 4;
            this.lbIpCard.Text = "IP Card (IPC) :";
            // 
            // infoProvider
            // 
            this.infoProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.infoProvider.ContainerControl = this;
            this.infoProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("infoProvider.Icon")));
            // 
            // ValleDorOBProfinetSettingPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Name = "ValleDorOBProfinetSettingPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.Size = new System.Drawing.Size(1285, 235);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.grpSettingParamGroupFromDevice.ResumeLayout(false);
            this.grpSettingParamGroupFromDevice.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cmbIPMode;
        private System.Windows.Forms.Label lbIPMode;
        private System.Windows.Forms.Label lbDeviceNmae;
        private System.Windows.Forms.TextBox tbDevicename;
        private System.Windows.Forms.Label lbIPGate;
        private System.Windows.Forms.Label lbIPMask;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbIPAF;
        private System.Windows.Forms.CheckBox cbICFG;
        private System.Windows.Forms.CheckBox cbIPAS;
        private System.Windows.Forms.CheckBox cbIPAV;
        private System.Windows.Forms.CheckBox cbEWE;
        private System.Windows.Forms.Label lbIPARStaus;
        private System.Windows.Forms.TextBox tbMAC;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbERR;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbIPAR;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbPRFL;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbIPARStatus;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lbIpCard;
        private IPAddressControlLib.IPAddressControl IPGipAddressControl;
        private IPAddressControlLib.IPAddressControl IPMipAddressControl;
        private IPAddressControlLib.IPAddressControl IPCipAddressControl;
        private System.Windows.Forms.Label lblIPAddressUpdateMessage;
        private System.Windows.Forms.Label lblMasterUpdateMessage;
        private System.Windows.Forms.GroupBox grpSettingParamGroupFromDevice;
        private System.Windows.Forms.TextBox txtGateway;
        private System.Windows.Forms.TextBox txtSubnet;
        private System.Windows.Forms.TextBox txtIpAddress;
        private System.Windows.Forms.TextBox txtBoxIPModeDevice;
        private IPAddressControlLib.IPAddressControl ipGatewayDevice;
        private IPAddressControlLib.IPAddressControl ipSubnetMask;
        private IPAddressControlLib.IPAddressControl ipAddressDevice;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtBoxDeviceNameDevice;
        private System.Windows.Forms.Label lblIPM;
        private System.Windows.Forms.Label lblSubnet;
        private System.Windows.Forms.Label lblGateway;
        private System.Windows.Forms.ErrorProvider infoProvider;
    }
}
