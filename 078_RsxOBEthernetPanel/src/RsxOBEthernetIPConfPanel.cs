using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using RsxOBFunctionalPanel;
using System.Text;
using System.Xml;




using IPAddressControlLib;
namespace RsxOBEthernetPanel
{
    /// <summary>
    /// Class is to manage the items available in RsxOBEthernetPanel 
    /// </summary>
    public partial class RsxOBEthernetIPConfPanel : RsxOBFunctionalPanel.RsxOBFunctionalPanel
    {
        #region Fields
        /// <summary>
        /// Const string OPTION_BOARD_NAME to store name of the logical option boar
        /// </summary>
        private const string OPTION_BOARD_NAME = "Ethernet";

        /// <summary>
        /// Const string MODBUS_TIMEOUT_PATH to store path for the modbus Timeout
        /// </summary>
        private const string MODBUS_TIMEOUT_PATH = "PRM#MBU_TOUT|ATB#Value";

        /// <summary>
        /// Const string IP_ADDRESS_PATH to store path for the IP Address
        /// </summary>
        private const string IP_ADDRESS_PATH = "PRM#EIP{0}|ATB#Value";

        /// <summary>
        /// Const string SUBNET_MASK_PATH to store path for the Subnet Mask
        /// </summary>
        private const string SUBNET_MASK_PATH = "PRM#EIP_M{0}|ATB#Value";

        /// <summary>
        /// Const string GATEWAY_ADDRESS_PATH to store path for the Gateway Address 
        /// </summary>
        private const string GATEWAY_ADDRESS_PATH = "PRM#EIP_G{0}|ATB#Value";

        /// <summary>
        /// Const string MASTER_IP_ADDRESS_PATH to store path for the Master IP Address 
        /// </summary>
        private const string MASTER_IP_ADDRESS_PATH = "PRM#MIP{0}|ATB#Value";

        /// <summary>
        /// Const string DHCP_DEVICE_NAME_PATH to store path for the DHCP Device Name
        /// </summary>
        private const string DHCP_DEVICE_NAME_PATH = "PRM#PAN{0}|ATB#Value";

        /// <summary>
        /// Const int _NbParamsForDeviceName to store number of parameters required for DeviceName
        /// </summary>
        private const int _NbParamsForDeviceName = 8;

        /// <summary>
        /// Const string CANOPEN_ID to store CAN OPEN Communication protocol Id
        /// </summary>
        private const string CANOPEN_ID = "5acf9421-8950-4d76-845d-0dba019a4944";

        #endregion

        #region Methods

        /// <summary>
        /// Get The Option board name
        /// </summary>
        protected override string OptionBoardName
        {
            get
            {
                return RsxOBEthernetIPConfPanel.OPTION_BOARD_NAME;
            }
        }
        #endregion 

        #region Fields


        /// <summary>
        /// Defines whether to change IP Address , Subnet Mask, Gateway  text boxes based on event value or not
        /// </summary>
        private bool deviceNameValidating;

        /// <summary>
        /// To get the Control Parameters And Device Name Attribute
        /// </summary>
        private IAttribute controlParametersAttribute;


        /// <summary>
        /// To get the Current CommProtocol Attribute
        /// </summary>
        private IAttribute currentCommProtocolAttribute;

        /// <summary>
        /// To get the sync Parameter Attribute
        /// </summary>
        private IAttribute syncParameterAttribute;

        /// <summary>
        /// True if we are in the panel (we can't check the focus)
        /// </summary>
        private bool inThePanel;


        #endregion

        /// <summary>
        /// Gets/Sets canUpdateDynamicAddressing End
        /// </summary>
        private bool canUpdateDynamicAddressingState = true;

        private string controlParametersPath = @"MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ControlParameters";
        /// <summary>
        /// Initializes a new instance of the Ethernet IP configuration panel
        /// </summary>
        public RsxOBEthernetIPConfPanel()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Link interface elements
        /// </summary>
        /// <param name ="linkState"> whether to link a panel status</param>
        public override void LinkInterface(bool linkState)
        {
            base.LinkInterface(linkState);
            // Connect the interface to the parameter manager
            LinkNumericUpDown(linkState, nudTimeOut, RsxOBEthernetIPConfPanel.MODBUS_TIMEOUT_PATH);

            LinkIPAddressControlLib(linkState, iacIpAddress, RsxOBEthernetIPConfPanel.IP_ADDRESS_PATH);

            LinkIPAddressControlLib(linkState, iacSubnetMask, RsxOBEthernetIPConfPanel.SUBNET_MASK_PATH);

            LinkIPAddressControlLib(linkState, iacGateway, RsxOBEthernetIPConfPanel.GATEWAY_ADDRESS_PATH);

            LinkIPAddressControlLib(linkState, iacMasterIp, RsxOBEthernetIPConfPanel.MASTER_IP_ADDRESS_PATH);

            // The drive path is set after the Modbus and IP links and before the device name
            // links.
            base.SetDrivePath();
            this.LinkDeviceName(linkState, tbDHCPDeviceName, RsxOBEthernetIPConfPanel.DHCP_DEVICE_NAME_PATH);
			
			
        }

        /// <summary>
        /// Link textBox
        /// </summary>
        /// <param name ="linkState"> whether to link a panel status</param>
        /// <param name ="textBox"> control TextBox</param>
        /// <param name ="itemToLink"> Reference to a path string to link to</param>
        protected void LinkDeviceName(bool linkState, TextBox textBox, string itemToLink)
        {
            if (linkState)
            {
                // The cache array must exist before the links are registered, because a
                // notification can arrive as soon as a link is registered and UpdateDeviceName
                // reads this array.
                textBox.Tag = new ushort[_NbParamsForDeviceName];
                for (int i = 0; i < _NbParamsForDeviceName; i++)
                {
                    Identifier id = new Identifier(textBox, i);
                    // Registers one link per word, PAN0 to PAN7, each identified by the same text
                    // box plus its index.
                    this.RegisterLink(id, String.Format(itemToLink, i));
                }
            }
            else
            {
                // Drops the cache when unlinking. Any notification that still reaches
                // UpdateDeviceName after this would find no array.
                textBox.Tag = null;
                for (int i = 0; i < _NbParamsForDeviceName; i++)
                {
                    Identifier id = new Identifier(textBox, i);
                    this.UnRegisterLink(id);
                }
            }
        }

        /// <summary>
        /// Method to be called for refreshing the view <summary>
        /// <param name="objectId">The object that has changed</param>
        /// <param name="newValue">The new value</param>
        protected override void ThreadSafeNotificationLinkedDataHasChanged(object objectId, object newValue) 
        {
            object control = this.GetControl(objectId);
            if (control == this.nudTimeOut)
            {
                // The handler is detached while Checked is set from the model value. Otherwise the
                // handler would write a timeout back to the model in reaction to a value that just
                // came from it.
                chkCommandTimeOut.CheckedChanged -= new System.EventHandler(this.chkCommandTimeOut_CheckedChanged);
                // A model timeout of 0 means the command timeout is off. Any non-zero value means
                // it is on.
                chkCommandTimeOut.Checked = !(Convert.ToInt32(newValue).Equals(0));
                chkCommandTimeOut.CheckedChanged += new System.EventHandler(this.chkCommandTimeOut_CheckedChanged);
                this.UpdateTimeoutState();
            }
            else if (control == iacIpAddress || control == iacSubnetMask || control == iacGateway)
            {
                // The attribute is looked up lazily because this notification can arrive before
                // BuildLayout has resolved it.
                if (this.controlParametersAttribute == null)
                {
                    this.controlParametersAttribute = CheckForControlParameterAttribute(this.controlParametersPath, controlParametersAttribute);
                }

                // A non-empty control parameter string means a supervising controller governs
                // these fields, so the lock state comes from its XML. Otherwise, dynamic
                // addressing is reset so the IP controls become editable.
                if (this.controlParametersAttribute != null && !string.IsNullOrEmpty(controlParametersAttribute.AsString()))
                {
                    UpdateControlEnableState();
                }
                else
                {
                    this.UpdateDynamicAddressingState(true);
                }
            }
            else if (objectId is Identifier)
            {
                Identifier ident = (Identifier)objectId;
                if (ident.Control is TextBox)
                {
                    TextBox tb = (TextBox)ident.Control;
                    if (tb == tbDHCPDeviceName)
                    {
                        // Ignores the echoes produced while ApplyDeviceName is writing the name.
                        if (!deviceNameValidating)
                        {
                            int panParamId = ident.Param;
                            ushort panParamVal = Convert.ToUInt16(newValue);

                            this.UpdateDeviceName(tb, panParamId, panParamVal);
                        }
                    }
                }
            }

            // The base handler runs after the panel-specific handling, for every control.
            base.ThreadSafeNotificationLinkedDataHasChanged(objectId, newValue);
        }

        /// <summary>
        /// Update device name
        /// </summary>
        /// <param name ="textBox"> textBox control</param>
        /// <param name ="panParamId"> Parameter Index</param>
        /// <param name ="panParamVal"> Parameter Value</param>
        private void UpdateDeviceName(TextBox textBox, int panParamId, ushort panParamVal)
        {
            // Rebuilds the whole name from the 8 cached parameter words each time one word
            // changes. The array in textBox.Tag holds the last known value of every word.
            if (!deviceNameValidating)
            {
                ushort[] tab = (ushort[])textBox.Tag;

                StringBuilder str = new StringBuilder();

                // panParamId is the Identifier index set in LinkDeviceName, so it is always in the
                // range 0..7 for this text box.
                tab[panParamId] = panParamVal;

                for (int i = 0; i < _NbParamsForDeviceName; i++)
                {
                    // Each word is formatted as unpadded upper-case hex, e.g. 0x4142 becomes
                    // "4142", and that hex text is then turned back into characters.
                    str.Append(ConvertHexStringToString(tab[i].ToString("X")));
                }

                textBox.Text = str.ToString();
            }
        }

        /// <summary>
        /// Apply the DHCP device name
        /// </summary>
        private void ApplyDeviceName()
        {
            // Writes the text box's device name to the device as 8 two-byte parameters.
            // deviceNameValidating stays true for the whole write so that the change notifications
            // echoed back by each write do not rewrite the text box while it is still being sent.
            Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            deviceNameValidating = true;

            // The fixed 16-byte buffer is 8 parameters of 2 bytes each. A shorter name is padded
            // with zero bytes, so the unused trailing parameters are sent as 0.
            byte[] name = new byte[16];

            byte[] byteDeviceName = Encoding.ASCII.GetBytes(tbDHCPDeviceName.Text);
            byteDeviceName.CopyTo(name, 0);

            int index = 0;
            for (int i = 0; i < _NbParamsForDeviceName; ++i)
            {
                byte[] bytesPairBigEnd = new byte[2];
                // Each pair is filled in reverse (j = 1 then 0), so the first character of the
                // pair ends up in the high byte once BitConverter reads it little-endian. For
                // example, "AB" gives bytes 0x41, 0x42, which become the value 0x4142.
                for (int j = 1; j >= 0; --j)
                {
                    bytesPairBigEnd[j] = name[index];
                    ++index;
                }

                ushort resultValue = BitConverter.ToUInt16(bytesPairBigEnd, 0);

                Identifier id = new Identifier(tbDHCPDeviceName, i);
                base.ChangeModelData(id, resultValue);

                // Lets pending notifications and paint messages run between writes while the wait
                // cursor is shown. deviceNameValidating is still true during that time, so the
                // echoed values are ignored.
                Application.DoEvents();
            }

            // The display update and the flag reset come only after all 8 parameters are written.
            // Clearing the flag earlier would let partial echoes overwrite the text.
            base.UpdateUMASDisplay(tbDHCPDeviceName.Text);
            deviceNameValidating = false;
            this.Cursor = oldCursor;
        }

        /// <summary>
        /// Display DynamicAddressing information If DynamicAddressing check box is Checked.
        /// </summary>
        /// <param name="checkFocus">Bool</param>
        private void DisplayDynamicAddressingInformation(bool checkFocus)
        {
            // if the panel is in the focus
            if ((checkFocus == false) || (this.ContainsFocus == true))
            {
                if (chkDynamicAddressing.Checked == true)
                {
                    // Display information, depending on state chkDynamicAddressing
                    base.ShowInformation(Properties.Resources.ENABLE_DYN_ADDR, Properties.Resources.TITLE_ENABLE_DYN_ADDR);
                }
            }
        }

        #region RsxOBFunctionalPanel members

        /// <summary>
        /// Builds the functional panel's (sub)layout
        /// </summary>
        protected override void BuildLayout()
        {
            inThePanel = true;

            string currentCommProtocol = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentCommProtocol";

            string synchronizedAttributePath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

            syncParameterAttribute = this.CheckForControlParameterAttribute(synchronizedAttributePath, syncParameterAttribute);

            this.currentCommProtocolAttribute = CheckForControlParameterAttribute(currentCommProtocol, this.currentCommProtocolAttribute);

            this.controlParametersAttribute = this.CheckForControlParameterAttribute(this.controlParametersPath, this.controlParametersAttribute);

            // If the current protocol cannot be read, the panel stays enabled and no controller
            // values or locks are applied.
            if (this.currentCommProtocolAttribute != null)
            {
                // When the active protocol is CANopen, the whole panel is disabled.
                if (this.currentCommProtocolAttribute.AsString() == CANOPEN_ID)
                {
                    this.Enabled = false;
                }
                else
                {
                    // The controller events are subscribed only when control parameters are
                    // present. DestroyLayout unsubscribes under the same attribute check.
                    if (this.controlParametersAttribute != null && !string.IsNullOrEmpty(controlParametersAttribute.AsString()))
                    {
                        this.controlParametersAttribute.ValueChanged += new IAttributeValueChangedHandler(controlParametersAttribute_ValueChanged);
                        base.LabelToBeUpdatedBasedOnControlParameterEvent += new UpdateIPAdressSettingsDelegate(this.RsxOBEthernetIPConfPanel_LabelToBeUpdatedBasedOnControlParameterEvent);

                        //Update value in Ethernet Panel in case of Ethernet is unsynchronized
                        if (this.syncParameterAttribute != null)
                        {
                            // Shows the device-side values once at layout time, then again each
                            // time synchronization is reported.
                            base.UpdateEthernetParameterValuesFromDevice(this.syncParameterAttribute);
                            this.syncParameterAttribute.ValueChanged += new IAttributeValueChangedHandler(this.syncParameterAttribute_ValueChanged);
                        }

                        // The values are loaded before the locks are applied, because
                        // UpdateControlEnableState reads chkDynamicAddressing.Checked as it was
                        // just set from those values.
                        UpdateValuesForEthernetParameters(this.controlParametersAttribute);
                        UpdateControlEnableState();
                    }
                }
            }
            // Passing false shows the dynamic addressing information without requiring focus, but
            // only when dynamic addressing is checked.
            DisplayDynamicAddressingInformation(false);
        }

        private void syncParameterAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            //if synchronized parameter is set to yes and we are in the panel
            if ("YES".Equals(attribute.AsString()) && this.inThePanel)
            {
                //Update value in Ethernet Panel in case of Ethernet is unsynchronized
                base.UpdateEthernetParameterValuesFromDevice(attribute);
            }
        }

        /// <summary>
        /// To Check For Control Parameter Attribute.
        /// </summary>
        /// <param name="attributePath">string attributePath</param>
        /// <param name="attribute">IAttribute attribute</param>
        /// <returns>IAttribute</returns>
        private IAttribute CheckForControlParameterAttribute(string attributePath, IAttribute attribute)
        {
            // The result depends only on attributePath. It is null when there is no kernel, no
            // domain or no parameter model brick.
            attribute = null;
            string strSubPathElement = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";

            if ((this.kernel != null) && (this.kernel.DomainId != null))
            {
                ParametersManagerBrick parameterModelBrick = this.kernel.ElementsProvider.GetElement(this.kernel.DomainId + strSubPathElement) as ParametersManagerBrick;

                if (parameterModelBrick != null)
                {
                    attribute = parameterModelBrick.GetElement(attributePath) as IAttribute;
                }
            }
            return attribute;
        }

        /// <summary>
        /// Frees the functional panel's (sub)layout
        /// </summary>
        public override void DestroyLayout()
        {
            if (this.controlParametersAttribute != null)
            {
                this.controlParametersAttribute.ValueChanged -= new IAttributeValueChangedHandler(controlParametersAttribute_ValueChanged);
                base.LabelToBeUpdatedBasedOnControlParameterEvent -= new UpdateIPAdressSettingsDelegate(this.RsxOBEthernetIPConfPanel_LabelToBeUpdatedBasedOnControlParameterEvent);
            }

            if (this.syncParameterAttribute != null)
            {
                this.syncParameterAttribute.ValueChanged -= new IAttributeValueChangedHandler(this.syncParameterAttribute_ValueChanged);
            }

            // Clearing this flag makes late sync notifications do nothing.
            inThePanel = false;
        }

        /// <summary>
        /// To load the Control Parameter Attribute Values.
        /// </summary>
        private void controlParametersAttribute_ValueChanged(object sender, IAttribute attribute)
        {
           
            base.UpdatefromRAMToEtherNETIP(RsxOBEthernetIPConfPanel.OPTION_BOARD_NAME);
            Trace.WriteLine("Value of controlParametersAttribute " + attribute.AsString());
            UpdateValuesForEthernetParameters(attribute);
        }

        /// <summary>
        /// Clear the Textbox.
        /// </summary>
        private void ClearTextBox()
        {
            txtBoxIPModeDevice.Clear();
            txtBoxDeviceNameDevice.Clear();
            txtIpAddress.Clear();
            txtSubnet.Clear();
            txtGateway.Clear();
        }

        /// <summary>
        /// Update the status of label based on the list of ethernet ethernetParameter values returned from ethernetParameter Hash Table in ModelBrick. 
        /// It reads the configured value from Parameter Manager and loads the value in Ethernet parameter Tab.
        /// </summary>
        /// <param name="labelValue"> String labelValue</param>
        /// <param name="ethernetParameterList"> List ethernetParameterList</param>
        /// <param name="ethernetRestParameterList"> List ethernetRestParameterList</param>
        private void RsxOBEthernetIPConfPanel_LabelToBeUpdatedBasedOnControlParameterEvent(string labelValue, List<IParameter> ethernetParameterList, List<IParameter> ethernetRestParameterList)
        {
            MethodInvoker method = null;
            // The event can be raised off the UI thread. The call is re-posted to the UI thread
            // with BeginInvoke, and the method returns at once so that controls are only touched
            // from the UI thread.
            if (this.InvokeRequired)
            {

                if (method == null)
                {
                    method = () =>
                    {
                        this.RsxOBEthernetIPConfPanel_LabelToBeUpdatedBasedOnControlParameterEvent(labelValue, ethernetParameterList, ethernetRestParameterList);

                    };
                }

                this.BeginInvoke(method);
                return;
            }

            if (this.controlParametersAttribute == null)
            {
                this.controlParametersAttribute = CheckForControlParameterAttribute(this.controlParametersPath, controlParametersAttribute);
            }

            // The device-side group is filled only while control parameters are present.
            if (this.controlParametersAttribute != null && !string.IsNullOrEmpty(controlParametersAttribute.AsString()))
            {
                // UpdateLabel clears the read-back boxes first, because the PAN and IP updates
                // below append to their text.
                UpdateLabel(labelValue);
                UpdateIPMParameter(ethernetRestParameterList);
                UpdatePANParameters(ethernetRestParameterList);
                UpdateIPParameters(ethernetParameterList);
            }
        }

        /// <summary>
        /// Update label.
        /// </summary>
        private void UpdateLabel(string labelValue)
        {
            this.ClearTextBox();
            lblIPAddressUpdateMessage.Visible = true;
            infoProvider.SetError(this.lblIPAddressUpdateMessage, labelValue);
            infoProvider.SetIconAlignment(this.lblIPAddressUpdateMessage, ErrorIconAlignment.TopLeft);
            lblIPAddressUpdateMessage.Text = labelValue;
            grpSettingParamGroupFromDevice.Visible = true;
        }

        /// <summary>
        /// Update IPM parameter.
        /// </summary>
        private void UpdateIPMParameter(List<IParameter> ethernetRestParameterList)
        {
            //To get the IPM_Temp parameter value
            foreach (IParameter ethernetRestParameter in ethernetRestParameterList) // ETH_Parameters
            {
                // IPM_Temp holds the IP mode, which is not a subnet octet. UpdateIPParameters
                // skips it for that reason.
                if (ethernetRestParameter.Id.Equals("IPM_Temp"))
                {
                    Trace.WriteLine("Eth : parameters IPM_Temp id: " + ethernetRestParameter.Id);
                    txtBoxIPModeDevice.Text = ethernetRestParameter.GetAttribute("Value").AsDisplayedValue();
                    Trace.WriteLine("Eth : parameters IPM_Temp id text: " + txtBoxIPModeDevice.Text);
                    break;
                }
            }
        }

        /// <summary>
        /// Update PAN parameters.
        /// </summary>
        private void UpdatePANParameters(List<IParameter> ethernetRestParameterList)
        {
             byte[] bytevalue;
            bool isEmptyHex = false;
            foreach (IParameter ethernetRestParameter in ethernetRestParameterList)
            {
                // The PAN words are read in list order. Each word's characters are reversed to
                // undo the high-byte-first packing used when writing.
                if (ethernetRestParameter.Id.StartsWith("PAN")) // ETH_Parameters
                {
                    Trace.WriteLine("Eth : parameters LabelToBeUpdatedBasedOnControlParameterEvent id: " + ethernetRestParameter.Id);
                    bytevalue = ethernetRestParameter.GetAttribute("Value").AsBytes();
                    Trace.WriteLine("Eth : parameters LabelToBeUpdatedBasedOnControlParameterEvent value: " + ethernetRestParameter.GetAttribute("Value").AsString());
                    string str = System.Text.Encoding.ASCII.GetString(bytevalue);
                    // A word made only of NUL bytes marks the end of the name, so the remaining
                    // words are not read.
                    if (String.IsNullOrEmpty(str.Trim(new char[] { '\0' })))
                    {
                        break;
                    }
                    StringBuilder sbValue = new StringBuilder();

                    // converting byte to ASCII string
                    for (int i = str.Length - 1; i >= 0; i--)
                    {
                        // Trimming each single character removes whitespace characters entirely,
                        // not only at the ends of the name.
                        sbValue = sbValue.Append(str[i].ToString().Trim());
                    }
                    // After the reversal, a leading NUL means the name ended at the last byte of
                    // the previous word.
                    if (sbValue.ToString().StartsWith("\0"))
                    {
                        break;
                    }
                    if (sbValue.ToString().Contains("\0"))
                    {
                        // A NUL inside the word means the name ends within this word. The word is
                        // still appended, and then the loop stops.
                        isEmptyHex = true;
                    }
                    txtBoxDeviceNameDevice.Text = txtBoxDeviceNameDevice.Text + sbValue.ToString();
                    if (isEmptyHex)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Update IP parameters.
        /// </summary>
        private void UpdateIPParameters(List<IParameter> ethernetParameterList)
        {
            foreach (IParameter ethernetParameter in ethernetParameterList)
            {
                if (ethernetParameter.Id.StartsWith("IPC")) // ETH_Parameters
                {
                    this.txtIpAddress.Text += Convert.ToUInt16(ethernetParameter.GetAttribute("Value").AsString()) + ".";
                }
                else if (ethernetParameter.Id.StartsWith("IPM") && !ethernetParameter.Id.Equals("IPM_Temp"))
                {
                    this.txtSubnet.Text += Convert.ToUInt16(ethernetParameter.GetAttribute("Value").AsString()) + ".";
                }
                else if (ethernetParameter.Id.StartsWith("IPG")) // ETH_Parameters
                {
                    this.txtGateway.Text += Convert.ToUInt16(ethernetParameter.GetAttribute("Value").AsString()) + ".";
                }
            }

            // Remove Dot at the end for IP Address fields
            txtIpAddress.Text = txtIpAddress.Text.TrimEnd(new Char[] { '.' });
            txtSubnet.Text = txtSubnet.Text.TrimEnd(new Char[] { '.' });
            txtGateway.Text = txtGateway.Text.TrimEnd(new Char[] { '.' });
        }

        /// <summary>
        /// Update Values For Ethernet Parameters.
        /// </summary>
        /// <param name="attribute">IAttribute attribute</param>
        private void UpdateValuesForEthernetParameters(IAttribute attribute)
        {
            // The supervising controller pushes values in the control parameter XML. Those values
            // replace the text in the editable fields.
            if (attribute != null && !string.IsNullOrEmpty(attribute.AsString()))
            {
                UpdateLabelForMasterUpdate();
                Dictionary<string, string> EthernetTagValue;
                ReadValueOfEthernetParameters(attribute.AsString(), out EthernetTagValue);
                string devName = string.Empty;
                string ipaddress = string.Empty;
                string subIP = string.Empty;
                string gateWay = string.Empty;

                // TryGetValue leaves devName null when the key is missing. Assigning null to Text
                // shows an empty box.
                EthernetTagValue.TryGetValue("DeviceName", out devName);
                this.tbDHCPDeviceName.Text = devName;

                if (EthernetTagValue.ContainsKey("AddressMode"))
                {
                    // An AddressMode of bootp or dhcp, in any letter case, counts as dynamic
                    // addressing. Any other mode counts as static.
                    if (EthernetTagValue["AddressMode"].ToLowerInvariant().Equals("bootp") || EthernetTagValue["AddressMode"].ToLowerInvariant().Equals("dhcp"))
                    {
                        chkDynamicAddressing.Checked = true;
                    }
                    else
                    {
                        chkDynamicAddressing.Checked = false;
                    }
                }
                else
                {
                    // Without an AddressMode entry, the XML must carry DHCPEnabled as "true" or
                    // "false"; other text fails Convert.ToBoolean.
                    chkDynamicAddressing.Checked = Convert.ToBoolean(EthernetTagValue["DHCPEnabled"]);
                }

                EthernetTagValue.TryGetValue("IPAddress", out ipaddress);
                this.iacIpAddress.Text = ipaddress;

                EthernetTagValue.TryGetValue("Subnet", out subIP);
                this.iacSubnetMask.Text = subIP;

                EthernetTagValue.TryGetValue("GatewayAddress", out gateWay);
                this.iacGateway.Text = gateWay;
            }
        }

        /// <summary>
        /// To update Control Enable State True Or False.
        /// </summary>
        private void UpdateControlEnableState()
        {
            Dictionary<string, string> lockStatusForEthernetParameters = new Dictionary<string, string>();
            // The lock XML must contain the DeviceName, DHCPEnabled, IPAddress, Subnet and
            // GatewayAddress ids, since each one is read through the indexer.
            if (this.controlParametersAttribute != null && !string.IsNullOrEmpty(controlParametersAttribute.AsString()))
            {
                ReadLockedForChanges(controlParametersAttribute.AsString(), out lockStatusForEthernetParameters);
                this.tbDHCPDeviceName.Enabled = !System.Convert.ToBoolean(lockStatusForEthernetParameters["DeviceName"]);
                this.chkDynamicAddressing.Enabled = !System.Convert.ToBoolean(lockStatusForEthernetParameters["DHCPEnabled"]);
                // With dynamic addressing on, the static address fields stay disabled whatever
                // their lock says.
                if (!this.chkDynamicAddressing.Checked)
                {
                    this.iacIpAddress.Enabled = !System.Convert.ToBoolean(lockStatusForEthernetParameters["IPAddress"]);
                    this.iacSubnetMask.Enabled = !System.Convert.ToBoolean(lockStatusForEthernetParameters["Subnet"]);
                    this.iacGateway.Enabled = !System.Convert.ToBoolean(lockStatusForEthernetParameters["GatewayAddress"]);
                }
                else
                {
                    this.iacIpAddress.Enabled = false;
                    this.iacSubnetMask.Enabled = false;
                    this.iacGateway.Enabled = false;
                }
            }
        }
		
		

        /// <summary>
        /// Read locked for changes.
        /// </summary>
        /// <param name="controlParameters">string controlParameters</param>
        /// <param name="lockStatusForEthernetParameters">Dictionary string, string lockStatusForEthernetParameters</param>
        private void ReadLockedForChanges(string controlParameters, out Dictionary<string, string> lockStatusForEthernetParameters)
        {
            
            lockStatusForEthernetParameters = new Dictionary<string, string>();
            var doc = new XmlDocument();
            // With no resolver, external entities and DTDs named in the controller XML are not
            // fetched.
            doc.XmlResolver = null;
            doc.LoadXml(controlParameters);
            // The expected shape is a root whose children have id attributes. The child with id
            // EthernetParameters holds one element per field, each with id and lockedForChanges
            // attributes.
            if (doc.DocumentElement.ChildNodes.Count > 0)
            {
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    var id = node.Attributes["id"].Value;
                    if (id == "EthernetParameters")
                    {
                        if (!lockStatusForEthernetParameters.ContainsKey("EthernetParameters"))
                        {
                            lockStatusForEthernetParameters.Add("EthernetParameters", node.Attributes["lockedForChanges"].Value);
                        }
                        XmlNodeList list = node.ChildNodes;
                        if (list.Count > 0)
                        {
                            for (int i = 0; i < list.Count; i++)
                            {
                                string attID = null;
                                string attValue = null;
                                XmlNode attNode = list[i];

                                foreach (XmlAttribute att in attNode.Attributes)
                                {
                                    if (att.Name == "id")
                                    {
                                        attID = att.Value;
                                    }
                                    else if (att.Name == "lockedForChanges")
                                    {

                                        attValue = att.Value;
                                    }
                                }
                                // Each field id must be present and unique. Dictionary.Add rejects
                                // a null key or a repeated one.
                                lockStatusForEthernetParameters.Add(attID, attValue);     
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Update Label for Master Update.
        /// </summary>
        private void UpdateLabelForMasterUpdate()
        {
            lblMasterUpdateMessage.Visible = true;
            infoProvider.SetError(this.lblMasterUpdateMessage, Properties.Resources.ZALLANEXBASEDARCHITECTURE);
            infoProvider.SetIconAlignment(this.lblMasterUpdateMessage, ErrorIconAlignment.TopLeft);
            lblMasterUpdateMessage.Text = Properties.Resources.ZALLANEXBASEDARCHITECTURE;
        }

        /// <summary>
        /// To read ethernet Parameters Attributes.
        /// </summary>
        /// <param name="controlParameters">string controlParameters</param>
        /// <param name="valueOfEthernetParameters">Dictionary string, string valueOfEthernetParameters</param>
        private void ReadValueOfEthernetParameters(string controlParameters, out Dictionary<string, string> valueOfEthernetParameters)
        {
            valueOfEthernetParameters = new Dictionary<string, string>();
            var doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(controlParameters);
            if (doc.DocumentElement.ChildNodes.Count > 0)
            {
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    var id = node.Attributes["id"].Value;
                    if (id == "EthernetParameters")
                    {
                        if (!valueOfEthernetParameters.ContainsKey("EthernetParameters"))
                        {
                            valueOfEthernetParameters.Add("EthernetParameters", node.Attributes["lockedForChanges"].Value);
                        }
                        XmlNodeList list = node.ChildNodes;
                        if (list.Count > 0)
                        {
                            for (int i = 0; i < list.Count; i++)
                            {
                                string attID = null;
                                string attValue = null;
                                XmlNode attNode = list[i];

                                foreach (XmlAttribute att in attNode.Attributes)
                                {
                                    if (att.Name == "id")
                                    {
                                        attID = att.Value;
                                    }
                                    else if (att.Name.ToLowerInvariant() == "value")
                                    {
                                        attValue = att.Value;
                                    }
                                }
                                // The same rules apply as for the lock table: ids must be present
                                // and unique.
                                valueOfEthernetParameters.Add(attID, attValue);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the timeout state
        /// </summary>
        private void UpdateTimeoutState()
        {
            if (!chkCommandTimeOut.Checked)
            {
                nudTimeOut.Visible = false;
                lblsec.Visible = false;
            }
            else
            {
                nudTimeOut.Visible = true;
                lblsec.Visible = true;
            }
        }

        /// <summary>
        /// Update Dynamic Addressing state
        /// </summary>
        /// <param name="setCheckState">bool setCheckState</param>
        private void UpdateDynamicAddressingState(bool setCheckState)
        {
            // Re-entrancy guard. Changing chkDynamicAddressing.Checked raises CheckedChanged,
            // which can call back into this method, and the guard makes that nested call do
            // nothing. The flag is set back to true on every exit.
            if (canUpdateDynamicAddressingState)
            {
                canUpdateDynamicAddressingState = false;
                if (setCheckState)
                {
                    // Forces static addressing when asked, for example when a non-zero IP address
                    // is shown.
                    chkDynamicAddressing.Checked = false;
                }
                if (chkDynamicAddressing.Checked == true)
                {
                    base.SetOptionBoardPath();
                    iacIpAddress.Enabled = false;
                    iacSubnetMask.Enabled = false;
                    iacGateway.Enabled = false;
                }
                else
                {
                    base.SetOptionBoardPath();

                    // Re-links the three address controls to their option board parameters before
                    // enabling them for editing.
                    this.LinkIPAddressControlLib(true, iacIpAddress, RsxOBEthernetIPConfPanel.IP_ADDRESS_PATH);

                    this.LinkIPAddressControlLib(true, iacSubnetMask, RsxOBEthernetIPConfPanel.SUBNET_MASK_PATH);

                    this.LinkIPAddressControlLib(true, iacGateway, RsxOBEthernetIPConfPanel.GATEWAY_ADDRESS_PATH);
                    iacIpAddress.Enabled = true;
                    iacSubnetMask.Enabled = true;
                    iacGateway.Enabled = true;
                }
            }
            canUpdateDynamicAddressingState = true;
        }

        /// <summary>
        /// Event handler called when chkCommandTimeOut CheckedChanged
        /// </summary>
        /// <param name="sender">System.Object sender</param>
        /// <param name="e">An <see cref="System.EventArgs"/> e that contains the event data</param>
        private void chkCommandTimeOut_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                decimal val;
                if (chkCommandTimeOut.Checked)
                {
                    // The model stores the timeout as a count of Increment steps. With Minimum 0.5
                    // and Increment 0.1, enabling the timeout writes 5, which is the smallest
                    // allowed timeout.
                    val = nudTimeOut.Minimum / nudTimeOut.Increment;
                }
                else
                {
                    // Writing 0 switches the timeout off, matching the Checked rule used when
                    // values arrive from the model.
                    val = 0;
                }

                base.ChangeModelData(nudTimeOut, ((int)val).ToString());
                this.UpdateTimeoutState();
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// Event handler called when chkDynamicAddressing CheckedChanged
        /// </summary>
        /// <param name="sender">System.Object sender</param>
        /// <param name="e">An <see cref="System.EventArgs"/> e that contains the event data</param>
        private void chkDynamicAddressing_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The state is only changed locally when no supervising controller is present.
                // Otherwise, UpdateControlEnableState controls it.
                if (this.controlParametersAttribute == null || string.IsNullOrEmpty(controlParametersAttribute.AsString()))
                {
                    UpdateDynamicAddressingState(false);
                }
                // Passing true shows the dialog only when the panel holds focus, so programmatic
                // changes made while it is unfocused show nothing.
                DisplayDynamicAddressingInformation(true);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// To Apply device name.
        /// </summary>
        private void tbDHCPDeviceName_Leave(object sender, EventArgs e)
        {
            this.ApplyDeviceName();
        }

        /// <summary>
        /// To Apply device name in key press event.
        /// </summary>
        private void tbDHCPDeviceName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter applies the name right away. Leaving the box applies it as well.
            if (e.KeyChar == '\r')
            {
                this.ApplyDeviceName();
            }
        }


        private void iacIpAddress_EnabledChanged(object sender, EventArgs e)
        {
            // A non-zero IP address forces dynamic addressing off and the static fields on, unless
            // the guard is set or a supervising controller is present.
            if (!this.iacIpAddress.Text.Equals("0.0.0.0") && (this.controlParametersAttribute == null || string.IsNullOrEmpty(controlParametersAttribute.AsString())))
            {
                UpdateDynamicAddressingState(true);
            }
        }

        #endregion
    }  // class
}  // ns
