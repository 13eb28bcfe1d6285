using ATV320DtmIOScannerControl = RsxOBFunctionalPanel.AddDeleteChannelParameter;

namespace EthernetBoardPanel
{
	partial class IOScannerPanel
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
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IOScannerPanel));
			groupBox1 = new System.Windows.Forms.GroupBox();
			lbl_Ethm = new System.Windows.Forms.Label();
			lbl_Ethm1 = new System.Windows.Forms.Label();
			cmb_Ethm = new System.Windows.Forms.ComboBox();
			grpInputScannerSection = new System.Windows.Forms.GroupBox();
			inputPanel = new System.Windows.Forms.Panel();
			OMA6 = new ATV320DtmIOScannerControl();
			OMA5 = new ATV320DtmIOScannerControl();
			OMA4 = new ATV320DtmIOScannerControl();
			OMA3 = new ATV320DtmIOScannerControl();
			OMA2 = new ATV320DtmIOScannerControl();
			OMA1 = new ATV320DtmIOScannerControl();
			tbOMA6Param = new System.Windows.Forms.Label();
			tbOMA5Param = new System.Windows.Forms.Label();
			tbOMA4Param = new System.Windows.Forms.Label();
			tbOMA3Param = new System.Windows.Forms.Label();
			tbOMA6Address = new System.Windows.Forms.TextBox();
			tbOMA2Param = new System.Windows.Forms.Label();
			tbOMA5Address = new System.Windows.Forms.TextBox();
			tbOMA1Param = new System.Windows.Forms.Label();
			tbOMA4Address = new System.Windows.Forms.TextBox();
			tbOMA3Address = new System.Windows.Forms.TextBox();
			tbOMA2Address = new System.Windows.Forms.TextBox();
			tbOMA6Code = new System.Windows.Forms.TextBox();
			tbOMA1Address = new System.Windows.Forms.TextBox();
			tbOMA5Code = new System.Windows.Forms.TextBox();
			tbOMA4Code = new System.Windows.Forms.TextBox();
			tbOMA1Code = new System.Windows.Forms.TextBox();
			tbOMA3Code = new System.Windows.Forms.TextBox();
			tbOMA2Code = new System.Windows.Forms.TextBox();
			lblParameter6 = new System.Windows.Forms.Label();
			lblParameter5 = new System.Windows.Forms.Label();
			lblParameter4 = new System.Windows.Forms.Label();
			lblParameter3 = new System.Windows.Forms.Label();
			lblParameter2 = new System.Windows.Forms.Label();
			lblParameter1 = new System.Windows.Forms.Label();
			grpOutputScannerSection = new System.Windows.Forms.GroupBox();
			outputPanel = new System.Windows.Forms.Panel();
			OCA6 = new ATV320DtmIOScannerControl();
			OCA5 = new ATV320DtmIOScannerControl();
			OCA4 = new ATV320DtmIOScannerControl();
			OCA3 = new ATV320DtmIOScannerControl();
			OCA2 = new ATV320DtmIOScannerControl();
			OCA1 = new ATV320DtmIOScannerControl();
			tbOCA6Param = new System.Windows.Forms.Label();
			tbOCA5Param = new System.Windows.Forms.Label();
			tbOCA4Param = new System.Windows.Forms.Label();
			tbOCA3Param = new System.Windows.Forms.Label();
			tbOCA2Param = new System.Windows.Forms.Label();
			tbOCA1Param = new System.Windows.Forms.Label();
			tbOCA6Code = new System.Windows.Forms.TextBox();
			tbOCA5Code = new System.Windows.Forms.TextBox();
			tbOCA4Code = new System.Windows.Forms.TextBox();
			tbOCA1Code = new System.Windows.Forms.TextBox();
			tbOCA3Code = new System.Windows.Forms.TextBox();
			tbOCA2Code = new System.Windows.Forms.TextBox();
			tbOCA6Address = new System.Windows.Forms.TextBox();
			tbOCA5Address = new System.Windows.Forms.TextBox();
			tbOCA4Address = new System.Windows.Forms.TextBox();
			tbOCA3Address = new System.Windows.Forms.TextBox();
			tbOCA2Address = new System.Windows.Forms.TextBox();
			tbOCA1Address = new System.Windows.Forms.TextBox();
			lblParameterO6 = new System.Windows.Forms.Label();
			lblParameterO5 = new System.Windows.Forms.Label();
			lblParamterO4 = new System.Windows.Forms.Label();
			lblParameterO3 = new System.Windows.Forms.Label();
			lblParameterO2 = new System.Windows.Forms.Label();
			lblParamterO1 = new System.Windows.Forms.Label();
			panel1 = new System.Windows.Forms.Panel();
			cb_IO = new System.Windows.Forms.CheckBox();
			groupBox1.SuspendLayout();
			grpInputScannerSection.SuspendLayout();
			inputPanel.SuspendLayout();
			grpOutputScannerSection.SuspendLayout();
			outputPanel.SuspendLayout();
			panel1.SuspendLayout();
			SuspendLayout();
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(lbl_Ethm);
			groupBox1.Controls.Add(lbl_Ethm1);
			groupBox1.Controls.Add(cmb_Ethm);
			resources.ApplyResources(groupBox1, "groupBox1");
			groupBox1.Name = "groupBox1";
			groupBox1.TabStop = false;
			// 
			// lbl_Ethm
			// 
			resources.ApplyResources(lbl_Ethm, "lbl_Ethm");
			lbl_Ethm.Name = "lbl_Ethm";
			// 
			// lbl_Ethm1
			// 
			resources.ApplyResources(lbl_Ethm1, "lbl_Ethm1");
			lbl_Ethm1.Name = "lbl_Ethm1";
			// 
			// cmb_Ethm
			// 
			cmb_Ethm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmb_Ethm.FormattingEnabled = true;
			resources.ApplyResources(cmb_Ethm, "cmb_Ethm");
			cmb_Ethm.Name = "cmb_Ethm";
			cmb_Ethm.TextChanged += new System.EventHandler(cmb_Ethm_TextChanged);
			// 
			// grpInputScannerSection
			// 
			grpInputScannerSection.Controls.Add(inputPanel);
			grpInputScannerSection.Controls.Add(tbOMA6Param);
			grpInputScannerSection.Controls.Add(tbOMA5Param);
			grpInputScannerSection.Controls.Add(tbOMA4Param);
			grpInputScannerSection.Controls.Add(tbOMA3Param);
			grpInputScannerSection.Controls.Add(tbOMA6Address);
			grpInputScannerSection.Controls.Add(tbOMA2Param);
			grpInputScannerSection.Controls.Add(tbOMA5Address);
			grpInputScannerSection.Controls.Add(tbOMA1Param);
			grpInputScannerSection.Controls.Add(tbOMA4Address);
			grpInputScannerSection.Controls.Add(tbOMA3Address);
			grpInputScannerSection.Controls.Add(tbOMA2Address);
			grpInputScannerSection.Controls.Add(tbOMA6Code);
			grpInputScannerSection.Controls.Add(tbOMA1Address);
			grpInputScannerSection.Controls.Add(tbOMA5Code);
			grpInputScannerSection.Controls.Add(tbOMA4Code);
			grpInputScannerSection.Controls.Add(tbOMA1Code);
			grpInputScannerSection.Controls.Add(tbOMA3Code);
			grpInputScannerSection.Controls.Add(tbOMA2Code);
			grpInputScannerSection.Controls.Add(lblParameter6);
			grpInputScannerSection.Controls.Add(lblParameter5);
			grpInputScannerSection.Controls.Add(lblParameter4);
			grpInputScannerSection.Controls.Add(lblParameter3);
			grpInputScannerSection.Controls.Add(lblParameter2);
			grpInputScannerSection.Controls.Add(lblParameter1);
			resources.ApplyResources(grpInputScannerSection, "grpInputScannerSection");
			grpInputScannerSection.Name = "grpInputScannerSection";
			grpInputScannerSection.TabStop = false;
			// 
			// inputPanel
			// 
			inputPanel.Controls.Add(OMA6);
			inputPanel.Controls.Add(OMA5);
			inputPanel.Controls.Add(OMA4);
			inputPanel.Controls.Add(OMA3);
			inputPanel.Controls.Add(OMA2);
			inputPanel.Controls.Add(OMA1);
			resources.ApplyResources(inputPanel, "inputPanel");
			inputPanel.Name = "inputPanel";
			// 
			// OMA6
			// 
			resources.ApplyResources(OMA6, "OMA6");
			OMA6.ControlVisible = true;
			OMA6.IOChannelName = "OMA6";
			OMA6.Name = "OMA6";
			OMA6.Tag = "tbOMA6Code";
			// 
			// OMA5
			// 
			resources.ApplyResources(OMA5, "OMA5");
			OMA5.ControlVisible = true;
			OMA5.IOChannelName = "OMA5";
			OMA5.Name = "OMA5";
			OMA5.Tag = "tbOMA5Code";
			// 
			// OMA4
			// 
			resources.ApplyResources(OMA4, "OMA4");
			OMA4.ControlVisible = true;
			OMA4.IOChannelName = "OMA4";
			OMA4.Name = "OMA4";
			OMA4.Tag = "tbOMA4Code";
			// 
			// OMA3
			// 
			resources.ApplyResources(OMA3, "OMA3");
			OMA3.ControlVisible = true;
			OMA3.IOChannelName = "OMA3";
			OMA3.Name = "OMA3";
			OMA3.Tag = "tbOMA3Code";
			// 
			// OMA2
			// 
			resources.ApplyResources(OMA2, "OMA2");
			OMA2.ControlVisible = true;
			OMA2.IOChannelName = "OMA2";
			OMA2.Name = "OMA2";
			OMA2.Tag = "tbOMA2Code";
			// 
			// OMA1
			// 
			resources.ApplyResources(OMA1, "OMA1");
			OMA1.ControlVisible = true;
			OMA1.IOChannelName = "OMA1";
			OMA1.Name = "OMA1";
			OMA1.Tag = "tbOMA1Code";
			// 
			// tbOMA6Param
			// 
			tbOMA6Param.AutoEllipsis = true;
			tbOMA6Param.BackColor = System.Drawing.Color.White;
			tbOMA6Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(tbOMA6Param, "tbOMA6Param");
			tbOMA6Param.Name = "tbOMA6Param";
			// 
			// tbOMA5Param
			// 
			tbOMA5Param.AutoEllipsis = true;
			tbOMA5Param.BackColor = System.Drawing.Color.White;
			tbOMA5Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(tbOMA5Param, "tbOMA5Param");
			tbOMA5Param.Name = "tbOMA5Param";
			// 
			// tbOMA4Param
			// 
			tbOMA4Param.AutoEllipsis = true;
			tbOMA4Param.BackColor = System.Drawing.Color.White;
			tbOMA4Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(tbOMA4Param, "tbOMA4Param");
			tbOMA4Param.Name = "tbOMA4Param";
			// 
			// tbOMA3Param
			// 
			tbOMA3Param.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			tbOMA3Param.AutoEllipsis = true;
			tbOMA3Param.BackColor = System.Drawing.Color.White;
			tbOMA3Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(tbOMA3Param, "tbOMA3Param");
			tbOMA3Param.Name = "tbOMA3Param";
			// 
			// tbOMA6Address
			// 
			tbOMA6Address.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			tbOMA6Address.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(tbOMA6Address, "tbOMA6Address");
			tbOMA6Address.Name = "tbOMA6Address";
			tbOMA6Address.ReadOnly = true;
			tbOMA6Address.TabStop = false;
			// 
			// tbOMA2Param
			// 
			tbOMA2Param.AutoEllipsis = true;
			tbOMA2Param.BackColor = System.Drawing.Color.White;
			tbOMA2Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(tbOMA2Param, "tbOMA2Param");
			tbOMA2Param.Name = "tbOMA2Param";
			// 
			// tbOMA5Address
			// 
			tbOMA5Address.AcceptsReturn = true;
			tbOMA5Address.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(tbOMA5Address, "tbOMA5Address");
			tbOMA5Address.Name = "tbOMA5Address";
			tbOMA5Address.ReadOnly = true;
			tbOMA5Address.TabStop = false;
			// 
			// tbOMA1Param
			// 
			tbOMA1Param.AutoEllipsis = true;
			tbOMA1Param.BackColor = System.Drawing.Color.White;
			tbOMA1Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(tbOMA1Param, "tbOMA1Param");
			tbOMA1Param.Name = "tbOMA1Param";
			// 
			// tbOMA4Address
			// 
			tbOMA4Address.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(tbOMA4Address, "tbOMA4Address");
			tbOMA4Address.Name = "tbOMA4Address";
			tbOMA4Address.ReadOnly = true;
			tbOMA4Address.TabStop = false;
			// 
			// tbOMA3Address
			// 
			tbOMA3Address.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(tbOMA3Address, "tbOMA3Address");
			tbOMA3Address.Name = "tbOMA3Address";
			tbOMA3Address.ReadOnly = true;
			tbOMA3Address.TabStop = false;
			// 
			// tbOMA2Address
			// 
			tbOMA2Address.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(tbOMA2Address, "tbOMA2Address");
			tbOMA2Address.Name = "tbOMA2Address";
			tbOMA2Address.ReadOnly = true;
			tbOMA2Address.TabStop = false;
			// 
			// tbOMA6Code
			// 
			tbOMA6Code.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(tbOMA6Code, "tbOMA6Code");
			tbOMA6Code.Name = "tbOMA6Code";
			tbOMA6Code.ReadOnly = true;
			tbOMA6Code.TabStop = false;
			// 
			// tbOMA1Address
			// 
			tbOMA1Address.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(tbOMA1Address, "tbOMA1Address");
			tbOMA1Address.Name = "tbOMA1Address";
			tbOMA1Address.ReadOnly = true;
			tbOMA1Address.TabStop = false;
			// 
			// tbOMA5Code
			// 
			tbOMA5Code.AcceptsTab = true;
			tbOMA5Code.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(tbOMA5Code, "tbOMA5Code");
			tbOMA5Code.Name = "tbOMA5Code";
			tbOMA5Code.ReadOnly = true;
			tbOMA5Code.TabStop = false;
			// 
			// tbOMA4Code
			// 
			tbOMA4Code.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(tbOMA4Code, "tbOMA4Code");
			tbOMA4Code.Name = "tbOMA4Code";
			tbOMA4Code.ReadOnly = true;
			tbOMA4Code.TabStop = false;
			// 
			// tbOMA1Code
			// 
			tbOMA1Code.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(tbOMA1Code, "tbOMA1Code");
			tbOMA1Code.Name = "tbOMA1Code";
			tbOMA1Code.ReadOnly = true;
			tbOMA1Code.TabStop = false;
			// 
			// tbOMA3Code
			// 
			tbOMA3Code.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(tbOMA3Code, "tbOMA3Code");
			tbOMA3Code.Name = "tbOMA3Code";
			tbOMA3Code.ReadOnly = true;
			tbOMA3Code.TabStop = false;
			// 
			// tbOMA2Code
			// 
			tbOMA2Code.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(tbOMA2Code, "tbOMA2Code");
			tbOMA2Code.Name = "tbOMA2Code";
			tbOMA2Code.ReadOnly = true;
			tbOMA2Code.TabStop = false;
			// 
			// lblParameter6
			// 
			resources.ApplyResources(lblParameter6, "lblParameter6");
			lblParameter6.Name = "lblParameter6";
			// 
			// lblParameter5
			// 
			resources.ApplyResources(lblParameter5, "lblParameter5");
			lblParameter5.Name = "lblParameter5";
			// 
			// lblParameter4
			// 
			resources.ApplyResources(lblParameter4, "lblParameter4");
			lblParameter4.Name = "lblParameter4";
			// 
			// lblParameter3
			// 
			resources.ApplyResources(lblParameter3, "lblParameter3");
			lblParameter3.Name = "lblParameter3";
			// 
			// lblParameter2
			// 
			resources.ApplyResources(lblParameter2, "lblParameter2");
			lblParameter2.Name = "lblParameter2";
			// 
			// lblParameter1
			// 
			resources.ApplyResources(lblParameter1, "lblParameter1");
			lblParameter1.Name = "lblParameter1";
			// 
			// grpOutputScannerSection
			// 
			grpOutputScannerSection.Controls.Add(outputPanel);
			grpOutputScannerSection.Controls.Add(tbOCA6Param);
			grpOutputScannerSection.Controls.Add(tbOCA5Param);
			grpOutputScannerSection.Controls.Add(tbOCA4Param);
			grpOutputScannerSection.Controls.Add(tbOCA3Param);
			grpOutputScannerSection.Controls.Add(tbOCA2Param);
			grpOutputScannerSection.Controls.Add(tbOCA1Param);
			grpOutputScannerSection.Controls.Add(tbOCA6Code);
			grpOutputScannerSection.Controls.Add(tbOCA5Code);
			grpOutputScannerSection.Controls.Add(tbOCA4Code);
			grpOutputScannerSection.Controls.Add(tbOCA1Code);
			grpOutputScannerSection.Controls.Add(tbOCA3Code);
			grpOutputScannerSection.Controls.Add(tbOCA2Code);
			grpOutputScannerSection.Controls.Add(tbOCA6Address);
			grpOutputScannerSection.Controls.Add(tbOCA5Address);
			grpOutputScannerSection.Controls.Add(tbOCA4Address);
			grpOutputScannerSection.Controls.Add(tbOCA3Address);
			grpOutputScannerSection.Controls.Add(tbOCA2Address);
			grpOutputScannerSection.Controls.Add(tbOCA1Address);
			grpOutputScannerSection.Controls.Add(lblParameterO6);
			grpOutputScannerSection.Controls.Add(lblParameterO5);
			grpOutputScannerSection.Controls.Add(lblParamterO4);
			grpOutputScannerSection.Controls.Add(lblParameterO3);
			grpOutputScannerSection.Controls.Add(lblParameterO2);
			grpOutputScannerSection.Controls.Add(lblParamterO1);
			resources.ApplyResources(grpOutputScannerSection, "grpOutputScannerSection");
			grpOutputScannerSection.Name = "grpOutputScannerSection";
			grpOutputScannerSection.TabStop = false;
			// 
			// outputPanel
			// 
			outputPanel.Controls.Add(OCA6);
			outputPanel.Controls.Add(OCA5);
			outputPanel.Controls.Add(OCA4);
			outputPanel.Controls.Add(OCA3);
			outputPanel.Controls.Add(OCA2);
			outputPanel.Controls.Add(OCA1);
			resources.ApplyResources(outputPanel, "outputPanel");
			outputPanel.Name = "outputPanel";
			// 
			// OCA6
			// 
			resources.ApplyResources(OCA6, "OCA6");
			OCA6.ControlVisible = true;
			OCA6.IOChannelName = "OCA6";
			OCA6.Name = "OCA6";
			OCA6.Tag = "tbOCA6Code";
			// 
			// OCA5
			// 
			resources.ApplyResources(OCA5, "OCA5");
			OCA5.ControlVisible = true;
			OCA5.IOChannelName = "OCA5";
			OCA5.Name = "OCA5";
			OCA5.Tag = "tbOCA5Code";
			// 
			// OCA4
			// 
			resources.ApplyResources(OCA4, "OCA4");
			OCA4.ControlVisible = true;
			OCA4.IOChannelName = "OCA4";
			OCA4.Name = "OCA4";
			OCA4.Tag = "tbOCA4Code";
			// 
			// OCA3
			// 
			resources.ApplyResources(OCA3, "OCA3");
			OCA3.ControlVisible = true;
			OCA3.IOChannelName = "OCA3";
			OCA3.Name = "OCA3";
			OCA3.Tag = "tbOCA3Code";
			// 
			// OCA2
			// 
			resources.ApplyResources(OCA2, "OCA2");
			OCA2.ControlVisible = true;
			OCA2.IOChannelName = "OCA2";
			OCA2.Name = "OCA2";
			OCA2.Tag = "tbOCA2Code";
			// 
			// OCA1
			// 
			resources.ApplyResources(OCA1, "OCA1");
			OCA1.ControlVisible = true;
			OCA1.IOChannelName = "OCA1";
			OCA1.Name = "OCA1";
			OCA1.Tag = "tbOCA1Code";
			// 
			// tbOCA6Param
			// 
			tbOCA6Param.AutoEllipsis = true;
			tbOCA6Param.BackColor = System.Drawing.Color.White;
			tbOCA6Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(tbOCA6Param, "tbOCA6Param");
			tbOCA6Param.Name = "tbOCA6Param";
			// 
			// tbOCA5Param
			// 
			tbOCA5Param.AutoEllipsis = true;
			tbOCA5Param.BackColor = System.Drawing.Color.White;
			tbOCA5Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(tbOCA5Param, "tbOCA5Param");
			tbOCA5Param.Name = "tbOCA5Param";
			// 
			// tbOCA4Param
			// 
			tbOCA4Param.AutoEllipsis = true;
			tbOCA4Param.BackColor = System.Drawing.Color.White;
			tbOCA4Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(tbOCA4Param, "tbOCA4Param");
			tbOCA4Param.Name = "tbOCA4Param";
			// 
			// tbOCA3Param
			// 
			tbOCA3Param.AutoEllipsis = true;
			tbOCA3Param.BackColor = System.Drawing.Color.White;
			tbOCA3Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(tbOCA3Param, "tbOCA3Param");
			tbOCA3Param.Name = "tbOCA3Param";
			// 
			// tbOCA2Param
			// 
			tbOCA2Param.AutoEllipsis = true;
			tbOCA2Param.BackColor = System.Drawing.Color.White;
			tbOCA2Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(tbOCA2Param, "tbOCA2Param");
			tbOCA2Param.Name = "tbOCA2Param";
			// 
			// tbOCA1Param
			// 
			tbOCA1Param.AutoEllipsis = true;
			tbOCA1Param.BackColor = System.Drawing.Color.White;
			tbOCA1Param.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(tbOCA1Param, "tbOCA1Param");
			tbOCA1Param.Name = "tbOCA1Param";
			// 
			// tbOCA6Code
			// 
			tbOCA6Code.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(tbOCA6Code, "tbOCA6Code");
			tbOCA6Code.Name = "tbOCA6Code";
			tbOCA6Code.ReadOnly = true;
			tbOCA6Code.TabStop = false;
			// 
			// tbOCA5Code
			// 
			tbOCA5Code.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(tbOCA5Code, "tbOCA5Code");
			tbOCA5Code.Name = "tbOCA5Code";
			tbOCA5Code.ReadOnly = true;
			tbOCA5Code.TabStop = false;
			// 
			// tbOCA4Code
			// 
			tbOCA4Code.AcceptsTab = true;
			tbOCA4Code.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(tbOCA4Code, "tbOCA4Code");
			tbOCA4Code.Name = "tbOCA4Code";
			tbOCA4Code.ReadOnly = true;
			tbOCA4Code.TabStop = false;
			// 
			// tbOCA1Code
			// 
			tbOCA1Code.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(tbOCA1Code, "tbOCA1Code");
			tbOCA1Code.Name = "tbOCA1Code";
			tbOCA1Code.ReadOnly = true;
			tbOCA1Code.TabStop = false;
			// 
			// tbOCA3Code
			// 
			tbOCA3Code.AcceptsTab = true;
			tbOCA3Code.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(tbOCA3Code, "tbOCA3Code");
			tbOCA3Code.Name = "tbOCA3Code";
			tbOCA3Code.ReadOnly = true;
			tbOCA3Code.TabStop = false;
			// 
			// tbOCA2Code
			// 
			tbOCA2Code.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(tbOCA2Code, "tbOCA2Code");
			tbOCA2Code.Name = "tbOCA2Code";
			tbOCA2Code.ReadOnly = true;
			tbOCA2Code.TabStop = false;
			// 
			// tbOCA6Address
			// 
			tbOCA6Address.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(tbOCA6Address, "tbOCA6Address");
			tbOCA6Address.Name = "tbOCA6Address";
			tbOCA6Address.ReadOnly = true;
			tbOCA6Address.TabStop = false;
			// 
			// tbOCA5Address
			// 
			tbOCA5Address.AcceptsTab = true;
			tbOCA5Address.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(tbOCA5Address, "tbOCA5Address");
			tbOCA5Address.Name = "tbOCA5Address";
			tbOCA5Address.ReadOnly = true;
			tbOCA5Address.TabStop = false;
			// 
			// tbOCA4Address
			// 
			tbOCA4Address.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(tbOCA4Address, "tbOCA4Address");
			tbOCA4Address.Name = "tbOCA4Address";
			tbOCA4Address.ReadOnly = true;
			tbOCA4Address.TabStop = false;
			// 
			// tbOCA3Address
			// 
			tbOCA3Address.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(tbOCA3Address, "tbOCA3Address");
			tbOCA3Address.Name = "tbOCA3Address";
			tbOCA3Address.ReadOnly = true;
			tbOCA3Address.TabStop = false;
			// 
			// tbOCA2Address
			// 
			tbOCA2Address.AcceptsTab = true;
			tbOCA2Address.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(tbOCA2Address, "tbOCA2Address");
			tbOCA2Address.Name = "tbOCA2Address";
			tbOCA2Address.ReadOnly = true;
			tbOCA2Address.TabStop = false;
			// 
			// tbOCA1Address
			// 
			tbOCA1Address.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(tbOCA1Address, "tbOCA1Address");
			tbOCA1Address.Name = "tbOCA1Address";
			tbOCA1Address.ReadOnly = true;
			tbOCA1Address.TabStop = false;
			// 
			// lblParameterO6
			// 
			resources.ApplyResources(lblParameterO6, "lblParameterO6");
			lblParameterO6.Name = "lblParameterO6";
			// 
			// lblParameterO5
			// 
			resources.ApplyResources(lblParameterO5, "lblParameterO5");
			lblParameterO5.Name = "lblParameterO5";
			// 
			// lblParamterO4
			// 
			resources.ApplyResources(lblParamterO4, "lblParamterO4");
			lblParamterO4.Name = "lblParamterO4";
			// 
			// lblParameterO3
			// 
			resources.ApplyResources(lblParameterO3, "lblParameterO3");
			lblParameterO3.Name = "lblParameterO3";
			// 
			// lblParameterO2
			// 
			resources.ApplyResources(lblParameterO2, "lblParameterO2");
			lblParameterO2.Name = "lblParameterO2";
			// 
			// lblParamterO1
			// 
			resources.ApplyResources(lblParamterO1, "lblParamterO1");
			lblParamterO1.Name = "lblParamterO1";
			// 
			// panel1
			// 
			panel1.Controls.Add(cb_IO);
			resources.ApplyResources(panel1, "panel1");
			panel1.Name = "panel1";
			// 
			// cb_IO
			// 
			resources.ApplyResources(cb_IO, "cb_IO");
			cb_IO.Name = "cb_IO";
			cb_IO.UseVisualStyleBackColor = true;
			// 
			// IOScannerPanel
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.WhiteSmoke;
			Controls.Add(panel1);
			Controls.Add(groupBox1);
			Controls.Add(grpInputScannerSection);
			Controls.Add(grpOutputScannerSection);
			Name = "IOScannerPanel";
			PSBackColor.AttributeName = "";
			PSBackColor.AttributeType = "";
			PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
			PSVisible.AttributeName = "";
			PSVisible.AttributeType = "";
			PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
			PSWidgetIdentifer.AttributeName = "";
			PSWidgetIdentifer.AttributeType = "";
			PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			grpInputScannerSection.ResumeLayout(false);
			grpInputScannerSection.PerformLayout();
			inputPanel.ResumeLayout(false);
			inputPanel.PerformLayout();
			grpOutputScannerSection.ResumeLayout(false);
			grpOutputScannerSection.PerformLayout();
			outputPanel.ResumeLayout(false);
			outputPanel.PerformLayout();
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label lbl_Ethm;
		private System.Windows.Forms.Label lbl_Ethm1;
		private System.Windows.Forms.ComboBox cmb_Ethm;
		private System.Windows.Forms.GroupBox grpInputScannerSection;
		private System.Windows.Forms.GroupBox grpOutputScannerSection;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox cb_IO;
		private System.Windows.Forms.Label tbOMA6Param;
		private System.Windows.Forms.Label tbOMA5Param;
		private System.Windows.Forms.Label tbOMA4Param;
		private System.Windows.Forms.Label tbOMA3Param;
		private System.Windows.Forms.TextBox tbOMA6Address;
		private System.Windows.Forms.Label tbOMA2Param;
		private System.Windows.Forms.TextBox tbOMA5Address;
		private System.Windows.Forms.Label tbOMA1Param;
		private System.Windows.Forms.TextBox tbOMA4Address;
		private System.Windows.Forms.TextBox tbOMA3Address;
		private System.Windows.Forms.TextBox tbOMA2Address;
		private System.Windows.Forms.TextBox tbOMA6Code;
		private System.Windows.Forms.TextBox tbOMA1Address;
		private System.Windows.Forms.TextBox tbOMA5Code;
		private System.Windows.Forms.TextBox tbOMA4Code;
		private System.Windows.Forms.TextBox tbOMA1Code;
		private System.Windows.Forms.TextBox tbOMA3Code;
		private System.Windows.Forms.TextBox tbOMA2Code;
		protected System.Windows.Forms.Label lblParameter6;
		protected System.Windows.Forms.Label lblParameter5;
		protected System.Windows.Forms.Label lblParameter4;
		protected System.Windows.Forms.Label lblParameter3;
		protected System.Windows.Forms.Label lblParameter2;
		protected System.Windows.Forms.Label lblParameter1;
		private System.Windows.Forms.Label tbOCA6Param;
		private System.Windows.Forms.Label tbOCA5Param;
		private System.Windows.Forms.Label tbOCA4Param;
		private System.Windows.Forms.Label tbOCA3Param;
		private System.Windows.Forms.Label tbOCA2Param;
		private System.Windows.Forms.Label tbOCA1Param;
		private System.Windows.Forms.TextBox tbOCA6Code;
		private System.Windows.Forms.TextBox tbOCA5Code;
		private System.Windows.Forms.TextBox tbOCA4Code;
		private System.Windows.Forms.TextBox tbOCA1Code;
		private System.Windows.Forms.TextBox tbOCA3Code;
		private System.Windows.Forms.TextBox tbOCA2Code;
		private System.Windows.Forms.TextBox tbOCA6Address;
		private System.Windows.Forms.TextBox tbOCA5Address;
		private System.Windows.Forms.TextBox tbOCA4Address;
		private System.Windows.Forms.TextBox tbOCA3Address;
		private System.Windows.Forms.TextBox tbOCA2Address;
		private System.Windows.Forms.TextBox tbOCA1Address;
		protected System.Windows.Forms.Label lblParameterO6;
		protected System.Windows.Forms.Label lblParameterO5;
		protected System.Windows.Forms.Label lblParamterO4;
		protected System.Windows.Forms.Label lblParameterO3;
		protected System.Windows.Forms.Label lblParameterO2;
		protected System.Windows.Forms.Label lblParamterO1;
		private System.Windows.Forms.Panel inputPanel;
		private ATV320DtmIOScannerControl OMA6;
		private ATV320DtmIOScannerControl OMA5;
		private ATV320DtmIOScannerControl OMA4;
		private ATV320DtmIOScannerControl OMA3;
		private ATV320DtmIOScannerControl OMA2;
		private ATV320DtmIOScannerControl OMA1;
		private System.Windows.Forms.Panel outputPanel;
		private ATV320DtmIOScannerControl OCA6;
		private ATV320DtmIOScannerControl OCA5;
		private ATV320DtmIOScannerControl OCA4;
		private ATV320DtmIOScannerControl OCA3;
		private ATV320DtmIOScannerControl OCA2;
		private ATV320DtmIOScannerControl OCA1;
	}
}
