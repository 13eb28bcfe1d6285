namespace EthernetBoardPanel
{
    partial class ModbusSettingPanel
    {
        #region Code généré par le Concepteur de composants
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModbusSettingPanel));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ipc_IPP = new IPAddressControlLib.IPAddressControl();
            this.nup_TOUT = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cb_IO = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.nup_OMA6 = new System.Windows.Forms.NumericUpDown();
            this.oca1Label = new System.Windows.Forms.Label();
            this.nup_OMA5 = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.nup_OMA4 = new System.Windows.Forms.NumericUpDown();
            this.oca2Label = new System.Windows.Forms.Label();
            this.nup_OMA3 = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.nup_OMA2 = new System.Windows.Forms.NumericUpDown();
            this.oca3Label = new System.Windows.Forms.Label();
            this.nup_OMA1 = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.oca4Label = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.nup_OCA6 = new System.Windows.Forms.NumericUpDown();
            this.oca5Label = new System.Windows.Forms.Label();
            this.nup_OCA5 = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.nup_OCA4 = new System.Windows.Forms.NumericUpDown();
            this.oca6Label = new System.Windows.Forms.Label();
            this.nup_OCA3 = new System.Windows.Forms.NumericUpDown();
            this.nup_OCA2 = new System.Windows.Forms.NumericUpDown();
            this.nup_OCA1 = new System.Windows.Forms.NumericUpDown();
            this.label41 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.oma1Label = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.oma2Label = new System.Windows.Forms.Label();
            this.oma6Label = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.oma3Label = new System.Windows.Forms.Label();
            this.oma5Label = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.oma4Label = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nup_TOUT)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OMA6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OMA5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OMA4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OMA3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OMA2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OMA1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OCA6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OCA5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OCA4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OCA3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OCA2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OCA1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.ipc_IPP);
            this.groupBox1.Controls.Add(this.nup_TOUT);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // ipc_IPP
            // 
            this.ipc_IPP.AllowInternalTab = false;
            this.ipc_IPP.AutoHeight = true;
            this.ipc_IPP.BackColor = System.Drawing.SystemColors.Window;
            this.ipc_IPP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipc_IPP.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.ipc_IPP, "ipc_IPP");
            this.ipc_IPP.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipc_IPP.Name = "ipc_IPP";
            this.ipc_IPP.ReadOnly = false;
            // 
            // nup_TOUT
            // 
            this.nup_TOUT.DecimalPlaces = 1;
            this.nup_TOUT.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.nup_TOUT, "nup_TOUT");
            this.nup_TOUT.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nup_TOUT.Name = "nup_TOUT";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox2.Controls.Add(this.cb_IO);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.nup_OMA6);
            this.groupBox2.Controls.Add(this.oca1Label);
            this.groupBox2.Controls.Add(this.nup_OMA5);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.nup_OMA4);
            this.groupBox2.Controls.Add(this.oca2Label);
            this.groupBox2.Controls.Add(this.nup_OMA3);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.nup_OMA2);
            this.groupBox2.Controls.Add(this.oca3Label);
            this.groupBox2.Controls.Add(this.nup_OMA1);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.oca4Label);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.nup_OCA6);
            this.groupBox2.Controls.Add(this.oca5Label);
            this.groupBox2.Controls.Add(this.nup_OCA5);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.nup_OCA4);
            this.groupBox2.Controls.Add(this.oca6Label);
            this.groupBox2.Controls.Add(this.nup_OCA3);
            this.groupBox2.Controls.Add(this.nup_OCA2);
            this.groupBox2.Controls.Add(this.nup_OCA1);
            this.groupBox2.Controls.Add(this.label41);
            this.groupBox2.Controls.Add(this.label40);
            this.groupBox2.Controls.Add(this.oma1Label);
            this.groupBox2.Controls.Add(this.label38);
            this.groupBox2.Controls.Add(this.oma2Label);
            this.groupBox2.Controls.Add(this.oma6Label);
            this.groupBox2.Controls.Add(this.label36);
            this.groupBox2.Controls.Add(this.label30);
            this.groupBox2.Controls.Add(this.oma3Label);
            this.groupBox2.Controls.Add(this.oma5Label);
            this.groupBox2.Controls.Add(this.label34);
            this.groupBox2.Controls.Add(this.label32);
            this.groupBox2.Controls.Add(this.oma4Label);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // cb_IO
            // 
            resources.ApplyResources(this.cb_IO, "cb_IO");
            this.cb_IO.Name = "cb_IO";
            this.cb_IO.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.Blue;
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // nup_OMA6
            // 
            resources.ApplyResources(this.nup_OMA6, "nup_OMA6");
            this.nup_OMA6.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nup_OMA6.Name = "nup_OMA6";
            // 
            // oca1Label
            // 
            resources.ApplyResources(this.oca1Label, "oca1Label");
            this.oca1Label.Name = "oca1Label";
            // 
            // nup_OMA5
            // 
            resources.ApplyResources(this.nup_OMA5, "nup_OMA5");
            this.nup_OMA5.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nup_OMA5.Name = "nup_OMA5";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // nup_OMA4
            // 
            resources.ApplyResources(this.nup_OMA4, "nup_OMA4");
            this.nup_OMA4.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nup_OMA4.Name = "nup_OMA4";
            // 
            // oca2Label
            // 
            resources.ApplyResources(this.oca2Label, "oca2Label");
            this.oca2Label.Name = "oca2Label";
            // 
            // nup_OMA3
            // 
            resources.ApplyResources(this.nup_OMA3, "nup_OMA3");
            this.nup_OMA3.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nup_OMA3.Name = "nup_OMA3";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // nup_OMA2
            // 
            resources.ApplyResources(this.nup_OMA2, "nup_OMA2");
            this.nup_OMA2.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nup_OMA2.Name = "nup_OMA2";
            // 
            // oca3Label
            // 
            resources.ApplyResources(this.oca3Label, "oca3Label");
            this.oca3Label.Name = "oca3Label";
            // 
            // nup_OMA1
            // 
            resources.ApplyResources(this.nup_OMA1, "nup_OMA1");
            this.nup_OMA1.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nup_OMA1.Name = "nup_OMA1";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // oca4Label
            // 
            resources.ApplyResources(this.oca4Label, "oca4Label");
            this.oca4Label.Name = "oca4Label";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // nup_OCA6
            // 
            resources.ApplyResources(this.nup_OCA6, "nup_OCA6");
            this.nup_OCA6.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nup_OCA6.Name = "nup_OCA6";
            // 
            // oca5Label
            // 
            resources.ApplyResources(this.oca5Label, "oca5Label");
            this.oca5Label.Name = "oca5Label";
            // 
            // nup_OCA5
            // 
            resources.ApplyResources(this.nup_OCA5, "nup_OCA5");
            this.nup_OCA5.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nup_OCA5.Name = "nup_OCA5";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // nup_OCA4
            // 
            resources.ApplyResources(this.nup_OCA4, "nup_OCA4");
            this.nup_OCA4.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nup_OCA4.Name = "nup_OCA4";
            // 
            // oca6Label
            // 
            resources.ApplyResources(this.oca6Label, "oca6Label");
            this.oca6Label.Name = "oca6Label";
            // 
            // nup_OCA3
            // 
            resources.ApplyResources(this.nup_OCA3, "nup_OCA3");
            this.nup_OCA3.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nup_OCA3.Name = "nup_OCA3";
            // 
            // nup_OCA2
            // 
            resources.ApplyResources(this.nup_OCA2, "nup_OCA2");
            this.nup_OCA2.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nup_OCA2.Name = "nup_OCA2";
            // 
            // nup_OCA1
            // 
            resources.ApplyResources(this.nup_OCA1, "nup_OCA1");
            this.nup_OCA1.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nup_OCA1.Name = "nup_OCA1";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.ForeColor = System.Drawing.Color.Blue;
            this.label41.Name = "label41";
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // oma1Label
            // 
            resources.ApplyResources(this.oma1Label, "oma1Label");
            this.oma1Label.Name = "oma1Label";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // oma2Label
            // 
            resources.ApplyResources(this.oma2Label, "oma2Label");
            this.oma2Label.Name = "oma2Label";
            // 
            // oma6Label
            // 
            resources.ApplyResources(this.oma6Label, "oma6Label");
            this.oma6Label.Name = "oma6Label";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // oma3Label
            // 
            resources.ApplyResources(this.oma3Label, "oma3Label");
            this.oma3Label.Name = "oma3Label";
            // 
            // oma5Label
            // 
            resources.ApplyResources(this.oma5Label, "oma5Label");
            this.oma5Label.Name = "oma5Label";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // oma4Label
            // 
            resources.ApplyResources(this.oma4Label, "oma4Label");
            this.oma4Label.Name = "oma4Label";
            // 
            // ModbusSettingPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "ModbusSettingPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nup_TOUT)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OMA6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OMA5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OMA4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OMA3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OMA2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OMA1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OCA6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OCA5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OCA4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OCA3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OCA2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OCA1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox cb_IO;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown nup_OMA6;
        private System.Windows.Forms.Label oca1Label;
        private System.Windows.Forms.NumericUpDown nup_OMA5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown nup_OMA4;
        private System.Windows.Forms.Label oca2Label;
        private System.Windows.Forms.NumericUpDown nup_OMA3;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown nup_OMA2;
        private System.Windows.Forms.Label oca3Label;
        private System.Windows.Forms.NumericUpDown nup_OMA1;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label oca4Label;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.NumericUpDown nup_OCA6;
        private System.Windows.Forms.Label oca5Label;
        private System.Windows.Forms.NumericUpDown nup_OCA5;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.NumericUpDown nup_OCA4;
        private System.Windows.Forms.Label oca6Label;
        private System.Windows.Forms.NumericUpDown nup_OCA3;
        private System.Windows.Forms.NumericUpDown nup_OCA2;
        private System.Windows.Forms.NumericUpDown nup_OCA1;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label oma1Label;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label oma2Label;
        private System.Windows.Forms.Label oma6Label;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label oma3Label;
        private System.Windows.Forms.Label oma5Label;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private IPAddressControlLib.IPAddressControl ipc_IPP;
        private System.Windows.Forms.NumericUpDown nup_TOUT;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label oma4Label;
    }
}
