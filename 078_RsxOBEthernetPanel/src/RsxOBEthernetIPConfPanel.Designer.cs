namespace RsxOBEthernetPanel
{
    public partial class RsxOBEthernetIPConfPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox gbGeneralConf;
        private System.Windows.Forms.GroupBox gbMasterConf;
        private System.Windows.Forms.CheckBox chkDynamicAddressing;
        private System.Windows.Forms.Label lblGateway;
        private System.Windows.Forms.Label lblSubNetMask;
        private System.Windows.Forms.Label lblIpAdress;
        private System.Windows.Forms.Label lblsec;
        private System.Windows.Forms.Label lblMasterAdd;
        private System.Windows.Forms.CheckBox chkCommandTimeOut;
        private System.Windows.Forms.NumericUpDown nudTimeOut;
        private IPAddressControlLib.IPAddressControl iacMasterIp;
        private IPAddressControlLib.IPAddressControl iacGateway;
        private IPAddressControlLib.IPAddressControl iacIpAddress;
        private IPAddressControlLib.IPAddressControl iacSubnetMask;
        private System.Windows.Forms.TextBox tbDHCPDeviceName;
        private System.Windows.Forms.Label lblDeviceName;
        private System.Windows.Forms.Label lblIPAddressUpdateMessage;
        private System.Windows.Forms.ErrorProvider infoProvider;
        private System.Windows.Forms.Label lblMasterUpdateMessage;
        private System.Windows.Forms.GroupBox grpSettingParamGroupFromDevice;
        private System.Windows.Forms.TextBox txtGateway;
        private System.Windows.Forms.TextBox txtSubnet;
        private System.Windows.Forms.TextBox txtIpAddress;
        private System.Windows.Forms.TextBox txtBoxIPModeDevice;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtBoxDeviceNameDevice;
        private System.Windows.Forms.Label lblIPM;
        private System.Windows.Forms.Label lblSubnet;
        private System.Windows.Forms.Label label2;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RsxOBEthernetIPConfPanel));
            this.gbGeneralConf = new System.Windows.Forms.GroupBox();
            this.iacIpAddress = new IPAddressControlLib.IPAddressControl();
            this.iacSubnetMask = new IPAddressControlLib.IPAddressControl();
            this.iacGateway = new IPAddressControlLib.IPAddressControl();
            this.lblGateway = new System.Windows.Forms.Label();
            this.lblSubNetMask = new System.Windows.Forms.Label();
            this.lblIpAdress = new System.Windows.Forms.Label();
            this.chkDynamicAddressing = new System.Windows.Forms.CheckBox();
            this.gbMasterConf = new System.Windows.Forms.GroupBox();
            this.iacMasterIp = new IPAddressControlLib.IPAddressControl();
            this.lblsec = new System.Windows.Forms.Label();
            this.lblMasterAdd = new System.Windows.Forms.Label();
            this.chkCommandTimeOut = new System.Windows.Forms.CheckBox();
            this.nudTimeOut = new System.Windows.Forms.NumericUpDown();
            this.tbDHCPDeviceName = new System.Windows.Forms.TextBox();
            this.lblDeviceName = new System.Windows.Forms.Label();
            this.lblIPAddressUpdateMessage = new System.Windows.Forms.Label();
            this.infoProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblMasterUpdateMessage = new System.Windows.Forms.Label();
            this.grpSettingParamGroupFromDevice = new System.Windows.Forms.GroupBox();
            this.txtGateway = new System.Windows.Forms.TextBox();
            this.txtSubnet = new System.Windows.Forms.TextBox();
            this.txtIpAddress = new System.Windows.Forms.TextBox();
            this.txtBoxIPModeDevice = new System.Windows.Forms.TextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtBoxDeviceNameDevice = new System.Windows.Forms.TextBox();
            this.lblIPM = new System.Windows.Forms.Label();
            this.lblSubnet = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.gbGeneralConf.SuspendLayout();
            this.gbMasterConf.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoProvider)).BeginInit();
            this.grpSettingParamGroupFromDevice.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbGeneralConf
            // 
            this.gbGeneralConf.Controls.Add(this.iacIpAddress);
            this.gbGeneralConf.Controls.Add(this.iacSubnetMask);
            this.gbGeneralConf.Controls.Add(this.iacGateway);
            this.gbGeneralConf.Controls.Add(this.lblGateway);
            this.gbGeneralConf.Controls.Add(this.lblSubNetMask);
            this.gbGeneralConf.Controls.Add(this.lblIpAdress);
            this.gbGeneralConf.Controls.Add(this.chkDynamicAddressing);
            resources.ApplyResources(this.gbGeneralConf, "gbGeneralConf");
            this.gbGeneralConf.Name = "gbGeneralConf";
            this.gbGeneralConf.TabStop = false;
            // 
            // iacIpAddress
            // 
            this.iacIpAddress.AllowInternalTab = false;
            this.iacIpAddress.AutoHeight = true;
            this.iacIpAddress.BackColor = System.Drawing.SystemColors.Window;
            this.iacIpAddress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.iacIpAddress.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.iacIpAddress, "iacIpAddress");
            this.iacIpAddress.MinimumSize = new System.Drawing.Size(87, 20);
            this.iacIpAddress.Name = "iacIpAddress";
            this.iacIpAddress.ReadOnly = false;
            // 
            // iacSubnetMask
            // 
            this.iacSubnetMask.AllowInternalTab = false;
            this.iacSubnetMask.AutoHeight = true;
            this.iacSubnetMask.BackColor = System.Drawing.SystemColors.Window;
            this.iacSubnetMask.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.iacSubnetMask.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.iacSubnetMask, "iacSubnetMask");
            this.iacSubnetMask.MinimumSize = new System.Drawing.Size(87, 20);
            this.iacSubnetMask.Name = "iacSubnetMask";
            this.iacSubnetMask.ReadOnly = false;
            // 
            // iacGateway
            // 
            this.iacGateway.AllowInternalTab = false;
            this.iacGateway.AutoHeight = true;
            this.iacGateway.BackColor = System.Drawing.SystemColors.Window;
            this.iacGateway.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.iacGateway.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.iacGateway, "iacGateway");
            this.iacGateway.MinimumSize = new System.Drawing.Size(87, 20);
            this.iacGateway.Name = "iacGateway";
            this.iacGateway.ReadOnly = false;
            // 
            // lblGateway
            // 
            resources.ApplyResources(this.lblGateway, "lblGateway");
            this.lblGateway.Name = "lblGateway";
            // 
            // lblSubNetMask
            // 
            resources.ApplyResources(this.lblSubNetMask, "lblSubNetMask");
            this.lblSubNetMask.Name = "lblSubNetMask";
            // 
            // lblIpAdress
            // 
            resources.ApplyResources(this.lblIpAdress, "lblIpAdress");
            this.lblIpAdress.Name = "lblIpAdress";
            // 
            // chkDynamicAddressing
            // 
            resources.ApplyResources(this.chkDynamicAddressing, "chkDynamicAddressing");
            this.chkDynamicAddressing.Checked = true;
            this.chkDynamicAddressing.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDynamicAddressing.Name = "chkDynamicAddressing";
            this.chkDynamicAddressing.UseVisualStyleBackColor = true;
            this.chkDynamicAddressing.CheckedChanged += new System.EventHandler(this.chkDynamicAddressing_CheckedChanged);
            // 
            // gbMasterConf
            // 
            this.gbMasterConf.Controls.Add(this.iacMasterIp);
            this.gbMasterConf.Controls.Add(this.lblsec);
            this.gbMasterConf.Controls.Add(this.lblMasterAdd);
            this.gbMasterConf.Controls.Add(this.chkCommandTimeOut);
            this.gbMasterConf.Controls.Add(this.nudTimeOut);
            resources.ApplyResources(this.gbMasterConf, "gbMasterConf");
            this.gbMasterConf.Name = "gbMasterConf";
            this.gbMasterConf.TabStop = false;
            // 
            // iacMasterIp
            // 
            this.iacMasterIp.AllowInternalTab = false;
            this.iacMasterIp.AutoHeight = true;
            this.iacMasterIp.BackColor = System.Drawing.SystemColors.Window;
            this.iacMasterIp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.iacMasterIp.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.iacMasterIp, "iacMasterIp");
            this.iacMasterIp.MinimumSize = new System.Drawing.Size(87, 20);
            this.iacMasterIp.Name = "iacMasterIp";
            this.iacMasterIp.ReadOnly = false;
            // 
            // lblsec
            // 
            resources.ApplyResources(this.lblsec, "lblsec");
            this.lblsec.Name = "lblsec";
            // 
            // lblMasterAdd
            // 
            resources.ApplyResources(this.lblMasterAdd, "lblMasterAdd");
            this.lblMasterAdd.Name = "lblMasterAdd";
            // 
            // chkCommandTimeOut
            // 
            resources.ApplyResources(this.chkCommandTimeOut, "chkCommandTimeOut");
            this.chkCommandTimeOut.Checked = true;
            this.chkCommandTimeOut.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCommandTimeOut.Name = "chkCommandTimeOut";
            this.chkCommandTimeOut.UseVisualStyleBackColor = true;
            this.chkCommandTimeOut.CheckedChanged += new System.EventHandler(this.chkCommandTimeOut_CheckedChanged);
            // 
            // nudTimeOut
            // 
            this.nudTimeOut.DecimalPlaces = 1;
            this.nudTimeOut.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(this.nudTimeOut, "nudTimeOut");
            this.nudTimeOut.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.nudTimeOut.Minimum = new decimal(new int[] { 5, 0, 0, 65536 });
            this.nudTimeOut.Name = "nudTimeOut";
            this.nudTimeOut.Value = new decimal(new int[] { 5, 0, 0, 65536 });
            // 
            // tbDHCPDeviceName
            // 
            resources.ApplyResources(this.tbDHCPDeviceName, "tbDHCPDeviceName");
            this.tbDHCPDeviceName.Name = "tbDHCPDeviceName";
            this.tbDHCPDeviceName.Leave += new System.EventHandler(this.tbDHCPDeviceName_Leave);
            this.tbDHCPDeviceName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDHCPDeviceName_KeyPress);
            // 
            // lblDeviceName
            // 
            resources.ApplyResources(this.lblDeviceName, "lblDeviceName");
            this.lblDeviceName.Name = "lblDeviceName";
            // 
            // lblIPAddressUpdateMessage
            // 
            resources.ApplyResources(this.lblIPAddressUpdateMessage, "lblIPAddressUpdateMessage");
            this.lblIPAddressUpdateMessage.ForeColor = System.Drawing.Color.Red;
            this.lblIPAddressUpdateMessage.Name = "lblIPAddressUpdateMessage";
            // 
            // infoProvider
            // 
            this.infoProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.infoProvider.ContainerControl = this;
            resources.ApplyResources(this.infoProvider, "infoProvider");
            // 
            // lblMasterUpdateMessage
            // 
            resources.ApplyResources(this.lblMasterUpdateMessage, "lblMasterUpdateMessage");
            this.lblMasterUpdateMessage.ForeColor = System.Drawing.Color.Green;
            this.lblMasterUpdateMessage.Name = "lblMasterUpdateMessage";
            // 
            // grpSettingParamGroupFromDevice
            // 
            this.grpSettingParamGroupFromDevice.Controls.Add(this.txtGateway);
            this.grpSettingParamGroupFromDevice.Controls.Add(this.txtSubnet);
            this.grpSettingParamGroupFromDevice.Controls.Add(this.txtIpAddress);
            this.grpSettingParamGroupFromDevice.Controls.Add(this.txtBoxIPModeDevice);
            this.grpSettingParamGroupFromDevice.Controls.Add(this.lblAddress);
            this.grpSettingParamGroupFromDevice.Controls.Add(this.label1);
            this.grpSettingParamGroupFromDevice.Controls.Add(this.txtBoxDeviceNameDevice);
            this.grpSettingParamGroupFromDevice.Controls.Add(this.lblIPM);
            this.grpSettingParamGroupFromDevice.Controls.Add(this.lblSubnet);
            this.grpSettingParamGroupFromDevice.Controls.Add(this.label2);
            resources.ApplyResources(this.grpSettingParamGroupFromDevice, "grpSettingParamGroupFromDevice");
            this.grpSettingParamGroupFromDevice.ForeColor = System.Drawing.Color.Blue;
            this.grpSettingParamGroupFromDevice.Name = "grpSettingParamGroupFromDevice";
            this.grpSettingParamGroupFromDevice.TabStop = false;
            // 
            // txtGateway
            // 
            this.txtGateway.BackColor = System.Drawing.SystemColors.Control;
            this.txtGateway.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.txtGateway, "txtGateway");
            this.txtGateway.Name = "txtGateway";
            // 
            // txtSubnet
            // 
            this.txtSubnet.BackColor = System.Drawing.SystemColors.Control;
            this.txtSubnet.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.txtSubnet, "txtSubnet");
            this.txtSubnet.Name = "txtSubnet";
            // 
            // txtIpAddress
            // 
            this.txtIpAddress.BackColor = System.Drawing.SystemColors.Control;
            this.txtIpAddress.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.txtIpAddress, "txtIpAddress");
            this.txtIpAddress.Name = "txtIpAddress";
            // 
            // txtBoxIPModeDevice
            // 
            this.txtBoxIPModeDevice.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxIPModeDevice.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.txtBoxIPModeDevice, "txtBoxIPModeDevice");
            this.txtBoxIPModeDevice.Name = "txtBoxIPModeDevice";
            // 
            // lblAddress
            // 
            resources.ApplyResources(this.lblAddress, "lblAddress");
            this.lblAddress.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblAddress.Name = "lblAddress";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label1.Name = "label1";
            // 
            // txtBoxDeviceNameDevice
            // 
            this.txtBoxDeviceNameDevice.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxDeviceNameDevice.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.txtBoxDeviceNameDevice, "txtBoxDeviceNameDevice");
            this.txtBoxDeviceNameDevice.Name = "txtBoxDeviceNameDevice";
            // 
            // lblIPM
            // 
            resources.ApplyResources(this.lblIPM, "lblIPM");
            this.lblIPM.BackColor = System.Drawing.Color.Transparent;
            this.lblIPM.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblIPM.Name = "lblIPM";
            // 
            // lblSubnet
            // 
            resources.ApplyResources(this.lblSubnet, "lblSubnet");
            this.lblSubnet.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblSubnet.Name = "lblSubnet";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label2.Name = "label2";
            // 
            // RsxOBEthernetIPConfPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpSettingParamGroupFromDevice);
            this.Controls.Add(this.lblIPAddressUpdateMessage);
            this.Controls.Add(this.lblMasterUpdateMessage);
            this.Controls.Add(this.tbDHCPDeviceName);
            this.Controls.Add(this.lblDeviceName);
            this.Controls.Add(this.gbMasterConf);
            this.Controls.Add(this.gbGeneralConf);
            this.Name = "RsxOBEthernetIPConfPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.gbGeneralConf.ResumeLayout(false);
            this.gbGeneralConf.PerformLayout();
            this.gbMasterConf.ResumeLayout(false);
            this.gbMasterConf.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoProvider)).EndInit();
            this.grpSettingParamGroupFromDevice.ResumeLayout(false);
            this.grpSettingParamGroupFromDevice.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
