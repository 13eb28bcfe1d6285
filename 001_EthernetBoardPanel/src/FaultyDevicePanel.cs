/*
 * Binds a set of drive parameter attributes to checkboxes, a combo box, a numeric box, a read-only
 * IP control and a read-only state box through the base class's link helpers. It also edits a
 * device name held as eight 16-bit parameters of two ASCII bytes each. While linked,
 * PANTextBox.Tag caches the eight values; each change notification updates one slot and rebuilds
 * the text. Pressing Enter or leaving the box packs the text back into eight values and writes
 * them, with deviceNameValidating set so that echoed notifications are ignored. BuildLayout reads
 * a lock flag and an environment copy of the name, and leaving the box writes that copy back.
 */
namespace EthernetBoardPanel
{
    using static GUILibraryInterfaces.Common.PropertyModel;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations.Attributes;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;

    public class FaultyDevicePanel : EthernetGenericPanel.EthernetGenericPanel
    {
        #region variables

		/// <summary>
		/// Eight parameters of two bytes each give a name of up to 16 ASCII characters.
		/// </summary>
		const int _NbParamsForDeviceName = 8;

        IAttribute controlParametersAttribute;
        /// <summary>
        /// True only while ApplyDeviceName is writing the eight values, so the notifications they
        /// trigger do not rebuild the text halfway through.
        /// </summary>
        bool deviceNameValidating;
        IAttribute deviceNameAttribute;
        IAttribute deviceNameTagAttribute;

        #endregion variables

        #region constructors

        public FaultyDevicePanel()
        {
            InitializeComponent();
        }

        #endregion constructors

        #region methods
        protected override void BuildLayout()
        {
            // The lock flag sets PANTextBox.Enabled, and then the environment name attribute fills
            // PANTextBox.Text.
            CheckForControlParameterAttributeValue();
            GetandSetDeviceNameAttribute(false);
        }

        /// <summary>
        /// Enableds the disabled contols.
        /// </summary>
        /// <param name="state">if set to <c>true</c> [state].</param>
        public override void EnabledDisabledContols(bool state)
        {
            // The meaning is inverted: true disables every control inside groupBox1, and false
            // enables them.
            if (state)
            {
                this.groupBox1.Enabled = false;
            }
            else
            {
                this.groupBox1.Enabled = true;
            }
        }

        private void UpdateDeviceNameControlStatus(bool enableStatus)
        {
            PANTextBox.Enabled = enableStatus;
        }

        /// <summary>
        /// Appended to kernel.DomainId to look up the parameters-manager brick, and shared by both
        /// environment lookups.
        /// </summary>
        string environmentPM = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private void CheckForControlParameterAttributeValue()
        {
            string controlParametersAttributeId = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ControlParameters";

            if (this.kernel != null && this.kernel.DomainId != null)
            {
                ParametersManagerBrick environmentPMBrick = this.kernel.ElementsProvider.GetElement(this.kernel.DomainId + environmentPM) as ParametersManagerBrick;

                if (environmentPMBrick != null)
                {
                    controlParametersAttribute = environmentPMBrick.GetElement(controlParametersAttributeId) as IAttribute;

                    // A missing or empty attribute leaves the text box's enabled state unchanged.
                    if (controlParametersAttribute != null && !string.IsNullOrEmpty(controlParametersAttribute.AsString()))
                    {
                        Dictionary<string, string> tagParams;
                        // tagParams must contain a "DeviceName" key, otherwise the indexer on the
                        // next line throws KeyNotFoundException.
                        base.ReadLockedForChanges(controlParametersAttribute.AsString(), out tagParams);
                        // A "True" entry means the name is locked, so the text box is disabled.
                        // Convert.ToBoolean accepts only "True" or "False" text here.
                        UpdateDeviceNameControlStatus(!Convert.ToBoolean(tagParams["DeviceName"]));
                    }

                }
            }
        }

        ///<inheritdoc/>
        /// <summary>
        /// Links the interface.
        /// </summary>
        /// <param name="linkState">if set to <c>true</c> [link state].</param>
        public override void LinkInterface(bool linkState)
        {
            base.LinkInterface(linkState);
            base.LinkComboBox(linkState, this.nup_FDRA, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#FDRA|ATB#Value");
            base.LinkCheckBox(linkState, this.cb_FDR, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#FDRV|ATB#Value");
            base.LinkCheckBox(linkState, this.cb_LCFG, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#LCFG|ATB#Value");
            base.LinkCheckBox(linkState, this.cb_FDRF, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#FDRF|ATB#Value");
            base.LinkCheckBox(linkState, this.cb_FDRT, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#FDRS|ATB#Value");
            base.LinkNumericUpDown(linkState, this.nup_FDRT, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#FDRT|ATB#Value", "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#FDRT|ATB#MinValue", "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#FDRT|ATB#MaxValue");

            base.LinkReadOnlyIPAddressControlLib(linkState, FDRIp, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#IPF{0}|ATB#Value");
            base.LinkControl(linkState, this.FDRStateTextBox, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#FDRE|ATB#Value");
            // LinkDeviceName replaces {0} with 0 to 7, which links one Identifier for each PAN
            // parameter.
            LinkDeviceName(linkState, PANTextBox, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#PAN{0}|ATB#Value");
        }

        protected override void ThreadSafeNotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            // Identifier notifications carry a control and a parameter index. Only those for
            // PANTextBox are handled here.
            if (objectId is Identifier)
            {
                Identifier id = (Identifier)objectId;
                if (id.Control is TextBox)
                {
                    TextBox textBoxCtrl = (TextBox)id.Control;
                    if (textBoxCtrl == this.PANTextBox)
                    {
                        // Drops the values echoed back while ApplyDeviceName is writing.
                        if (this.deviceNameValidating == false)
                        {
                            int paramIndex = id.Param;
                            // Throws OverflowException if the new value lies outside 0 to 65535.
                            UInt16 paramVal = Convert.ToUInt16(newValue);
                            UpdateDeviceName(textBoxCtrl, paramIndex, paramVal);
                        }
                    }
                }

            }
            else if (objectId is TextBox)
            {
                // FDRStateTextBox is registered directly by LinkControl, so its notification
                // object is the text box itself. The text is taken from the linked attribute's
                // display value.
                TextBox tb = objectId as TextBox;
                if (tb != null && tb == this.FDRStateTextBox)
                {
                    tb.Text = this.Linker.GetLinkedAttribute(objectId).AsDisplayedValue();
                }
            }
            // The base handler runs after the panel's own handling for every notification.
            base.ThreadSafeNotificationLinkedDataHasChanged(objectId, newValue);
        }

        protected void LinkDeviceName(bool linkState, TextBox textBox, string itemToLink)
        {
            if (linkState)
            {
                // A zero-filled cache with one value per PAN parameter. On unlink it is reset to
                // null, so UpdateDeviceName ignores late notifications.
                textBox.Tag = new UInt16[_NbParamsForDeviceName];

                for (int i = 0; i < _NbParamsForDeviceName; i++)
                {
                    Identifier idTextbox = new Identifier(textBox, i);
                    // For i = 3, the path becomes "...|PRM#PAN3|ATB#Value".
                    base.RegisterLink(idTextbox, string.Format(itemToLink, i));
                }
            }
            else
            {
                textBox.Tag = null;

                for (int i = 0; i < _NbParamsForDeviceName; i++)
                {
                    Identifier idTextbox = new Identifier(textBox, i);
                    base.UnRegisterLink(idTextbox);
                }
            }
        }

        private void UpdateDeviceName(TextBox textBox, int panParamId, UInt16 panParamVal)
        {
            if ((this.deviceNameValidating == false) && (textBox.Tag != null))
            {
                UInt16[] panParams = (UInt16[])textBox.Tag;

                StringBuilder sb = new StringBuilder();

                // Stores the one changed slot, then rebuilds the whole name from all eight cached
                // values.
                panParams[panParamId] = panParamVal;

                for (int i = 0; i < _NbParamsForDeviceName; i++)
                {
                    // "X" formats the value as uppercase hex without padding: 0x4142 gives "4142",
                    // and 0 gives "0".
                    sb.Append(ConvertHexStringToString(panParams[i].ToString("X")));
                }

                textBox.Text = sb.ToString();
            }
        }

        private void ApplyDeviceName()
        { 
            Cursor previousCursor = this.Cursor;
            // Shows a wait cursor during the eight writes; the cursor is restored at the end.
            this.Cursor = Cursors.WaitCursor;

            this.deviceNameValidating = true;

            // The zero-filled 16-byte buffer pads a shorter name with zero bytes. ASCII encoding
            // turns any non-ASCII character into '?'.
            Byte[] deviceNameBytesArray = new Byte[_NbParamsForDeviceName * 2];
            System.Text.Encoding.ASCII.GetBytes(PANTextBox.Text).CopyTo(deviceNameBytesArray, 0);

            int currentDeviceNameByte = 0;
            for (int i = 0; i < _NbParamsForDeviceName; i++)
            {
                Byte[] param = new Byte[2];
                // j counts down, so the first character of each pair goes into param[1]. On a
                // little-endian machine that byte becomes the high byte: "AB" gives 0x4142, the
                // same value the hex rebuild reads back.
                for (int j = 1; j >= 0; j--)
                {
                    param[j] = deviceNameBytesArray[currentDeviceNameByte];
                    currentDeviceNameByte++;
                }
                UInt16 panParamVal = System.BitConverter.ToUInt16(param, 0);

                Identifier idTextbox = new Identifier(this.PANTextBox, i);
                // Writes one PAN parameter for each iteration, in index order 0 to 7.
                this.ChangeModelData(idTextbox, panParamVal);

                // Processes pending messages between writes; notifications handled here see
                // deviceNameValidating set and are ignored.
                Application.DoEvents();
            }

            // Cleared only after all eight writes, so later notifications update the text again.
            this.deviceNameValidating = false;

            this.Cursor = previousCursor;
        }

        /// <summary>
        /// When fromTextBox is true, the text box contents are written into the environment name
        /// attribute; when false, that attribute is read into the text box.
        /// </summary>
        private void GetandSetDeviceNameAttribute(bool fromTextBox)
        {
            string deviceNameAttributeId = "MDL#Environment|CFG#ProjectInformation|ATB#DeviceName";
            if (this.kernel != null && this.kernel.DomainId != null)
            {
                ParametersManagerBrick environmentPMBrick = this.kernel.ElementsProvider.GetElement(this.kernel.DomainId + environmentPM) as ParametersManagerBrick;

                if (environmentPMBrick != null)
                {
                    deviceNameAttribute = environmentPMBrick.GetElement(deviceNameAttributeId) as IAttribute;

                    if (deviceNameAttribute != null)
                    {
                        if (fromTextBox)
                            deviceNameAttribute.ChangeFromString(this, PANTextBox.Text);
                        else
                        {
                            if (deviceNameAttribute != null)
                                PANTextBox.Text = deviceNameAttribute.AsString();
                        }
                    }

                }
            }
        }
        #endregion methods

        #region EventHandling

		/// <summary>
		/// First writes the eight PAN parameters, then mirrors the same text into the environment
		/// attribute.
		/// </summary>
		private void PANTextBox_Leave(object sender, EventArgs e)
        {
            this.ApplyDeviceName();
            GetandSetDeviceNameAttribute(true);
        }

        private void PANTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Si on appuie sur entree, on valide les valeurs saisies
            if (e.KeyChar == '\r')
            {
                // Enter writes only the PAN parameters; the environment attribute is updated when
                // the box loses focus.
                this.ApplyDeviceName();
            }
        }

        #endregion EventHandling

        #region Component Designer generated code

        /// <summary>
        /// Builds the controls and loads their layout and text from the panel's resources. The
        /// numeric box starts at its minimum of 2.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FaultyDevicePanel));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.PANTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.FDRStateTextBox = new System.Windows.Forms.TextBox();
            this.FDRIp = new IPAddressControlLib.IPAddressControl();
            this.label1 = new System.Windows.Forms.Label();
            this.FDRServerShortLabel = new System.Windows.Forms.Label();
            this.cb_FDR = new System.Windows.Forms.CheckBox();
            this.cb_LCFG = new System.Windows.Forms.CheckBox();
            this.cb_FDRT = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cb_FDRF = new System.Windows.Forms.CheckBox();
            this.nup_FDRT = new System.Windows.Forms.NumericUpDown();
            this.nup_FDRA = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nup_FDRT)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.PANTextBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.FDRStateTextBox);
            this.groupBox1.Controls.Add(this.FDRIp);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.FDRServerShortLabel);
            this.groupBox1.Controls.Add(this.cb_FDR);
            this.groupBox1.Controls.Add(this.cb_LCFG);
            this.groupBox1.Controls.Add(this.cb_FDRT);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.cb_FDRF);
            this.groupBox1.Controls.Add(this.nup_FDRT);
            this.groupBox1.Controls.Add(this.nup_FDRA);
            this.groupBox1.Controls.Add(this.label3);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // PANTextBox
            // 
            resources.ApplyResources(this.PANTextBox, "PANTextBox");
            this.PANTextBox.Name = "PANTextBox";
            this.PANTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PANTextBox_KeyPress);
            this.PANTextBox.Leave += new System.EventHandler(this.PANTextBox_Leave);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // FDRStateTextBox
            // 
            resources.ApplyResources(this.FDRStateTextBox, "FDRStateTextBox");
            this.FDRStateTextBox.Name = "FDRStateTextBox";
            this.FDRStateTextBox.ReadOnly = true;
            // 
            // FDRIp
            // 
            this.FDRIp.AllowInternalTab = false;
            this.FDRIp.AutoHeight = true;
            this.FDRIp.BackColor = System.Drawing.SystemColors.Window;
            this.FDRIp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.FDRIp.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.FDRIp, "FDRIp");
            this.FDRIp.Name = "FDRIp";
            this.FDRIp.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // FDRServerShortLabel
            // 
            resources.ApplyResources(this.FDRServerShortLabel, "FDRServerShortLabel");
            this.FDRServerShortLabel.Name = "FDRServerShortLabel";
            // 
            // cb_FDR
            // 
            resources.ApplyResources(this.cb_FDR, "cb_FDR");
            this.cb_FDR.Name = "cb_FDR";
            this.cb_FDR.UseVisualStyleBackColor = true;
            // 
            // cb_LCFG
            // 
            resources.ApplyResources(this.cb_LCFG, "cb_LCFG");
            this.cb_LCFG.Name = "cb_LCFG";
            this.cb_LCFG.UseVisualStyleBackColor = true;
            // 
            // cb_FDRT
            // 
            resources.ApplyResources(this.cb_FDRT, "cb_FDRT");
            this.cb_FDRT.Name = "cb_FDRT";
            this.cb_FDRT.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // cb_FDRF
            // 
            resources.ApplyResources(this.cb_FDRF, "cb_FDRF");
            this.cb_FDRF.Name = "cb_FDRF";
            this.cb_FDRF.UseVisualStyleBackColor = true;
            // 
            // nup_FDRT
            // 
            resources.ApplyResources(this.nup_FDRT, "nup_FDRT");
            this.nup_FDRT.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.nup_FDRT.Name = "nup_FDRT";
            this.nup_FDRT.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // nup_FDRA
            // 
            this.nup_FDRA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nup_FDRA.FormattingEnabled = true;
            resources.ApplyResources(this.nup_FDRA, "nup_FDRA");
            this.nup_FDRA.Name = "nup_FDRA";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // FaultyDevicePanel
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.groupBox1);
            this.Name = "FaultyDevicePanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = OperationValue.None;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nup_FDRT)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cb_FDR;
        private System.Windows.Forms.CheckBox cb_LCFG;
        private System.Windows.Forms.CheckBox cb_FDRT;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox cb_FDRF;
        private System.Windows.Forms.NumericUpDown nup_FDRT;
        /// <summary>
        /// A ComboBox despite its prefix; it is bound through LinkComboBox.
        /// </summary>
        private System.Windows.Forms.ComboBox nup_FDRA;
        private IPAddressControlLib.IPAddressControl FDRIp;
        private System.Windows.Forms.Label FDRServerShortLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox FDRStateTextBox;
        /// <summary>
        /// Holds the device name; its Tag holds the UInt16[8] cache while the panel is linked.
        /// </summary>
        private System.Windows.Forms.TextBox PANTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;

        #endregion
    }
}
