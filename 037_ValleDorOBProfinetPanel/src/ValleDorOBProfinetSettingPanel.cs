/*
 * Binds the Profinet option board's settings and monitoring controls to model parameters through
 * the base panel's link registration, and fills them from an XML control-parameters attribute.
 * BuildLayout looks up that attribute; only when it exists and is non-empty does the panel
 * subscribe to its changes, show its values, and apply its per-parameter lock flags to the
 * controls. LinkInterface registers each control with a parameter path, and
 * ThreadSafeNotificationLinkedDataHasChanged routes incoming values back to the right control.
 * Multi-word values (device name, MAC) are cached as ushort arrays in each TextBox's Tag. Device
 * name edits are written back word by word, with a flag that suppresses echoed notifications
 * during the write.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Parameters;
using RsxOBFunctionalPanel;
using ValleDorOBProfinetPanel.Properties;

namespace ValleDorOBProfinetPanel
{
    public partial class ValleDorOBProfinetSettingPanel : RsxOBFunctionalPanel.RsxOBFunctionalPanel
    {
        /// <summary>
        /// Set in BuildLayout. A null value or an empty string switches UpdateIPMState, the label
        /// event handler and UpdateControlEnableState to their no-lock behaviour. DestroyLayout
        /// unsubscribes only when it is non-null.
        /// </summary>
        private IAttribute controlParametersAttribute;
        /// <summary>
        /// True only while ApplyDeviceName writes the eight name words. While it is true,
        /// notifications for tbDevicename do not rebuild the text box from half-written data.
        /// </summary>
        private bool deviceNameValidating;
        /// <summary>
        /// Returned by OptionBoardName and passed to UpdatefromRAMToEtherNETIP.
        /// </summary>
        private const string OPTION_BOARD_NAME = "Profinet";

        private const string IPAR_TIMER_SETTING_PATH = "PRM#IPAT|ATB#Value";
        private const string IP_MODE_PATH = "PRM#IPM|ATB#Value";
        private const string EEPROM_IP_ADDRESS_PATH = "PRM#IPC{0}|ATB#Value";
        private const string EEPROM_IP_MASK_PATH = "PRM#IPM{0}|ATB#Value";
        private const string EEPROM_IP_GATEWAY_PATH = "PRM#IPG{0}|ATB#Value";
        private const string SERVICES_EWE_PATH = "PRM#EWE|ATB#Value";
        /// <summary>
        /// LinkDeviceName formats this path with indexes 0 through 7, giving PAN0 to PAN7.
        /// </summary>
        private const string DHCP_DEVICE_NAME_PATH = "PRM#PAN{0}|ATB#Value";
        /// <summary>
        /// LinkMacAddress formats this path with i + 1, so the links are MAC1, MAC2 and MAC3, not
        /// MAC0.
        /// </summary>
        private const string MAC_ADDRESS_PATH = "PRM#MAC{0}|ATB#Value";
        private const string IPAR_SERVICE_PATH = "PRM#IPAV|ATB#Value";
        private const string AUTOSAVE_SERVICE_PATH = "PRM#IPAS|ATB#Value";
        private const string SERVER_CONFIG_PATH = "PRM#ICFG|ATB#Value";
        private const string FAULT_MGMNT_PATH = "PRM#IPAF|ATB#Value";

        // Monitoring Data
        private const string IPAR_STATUS_PATH = "PRM#IPAE|ATB#Value";
        /// <summary>
        /// LinkTextBoxControl stores the IPAE and PRFL attributes as enumerable attributes, so
        /// their codes can be shown as display text. It stores IPAD and ERR as plain attributes.
        /// </summary>
        private const string IPAR_ERROR_PATH = "PRM#IPAD|ATB#Value";
        private const string IPAR_PROFILE_PATH = "PRM#PRFL|ATB#Value";
        private const string ETHERNET_ERROR_PATH = "PRM#ERR|ATB#Value";
        /// <summary>
        /// This is a count of 16-bit parameters, not bytes. UpdateMacAddress renders each one as
        /// four hex digits, so 3 gives 12 hex digits.
        /// </summary>
        private const int _NbBytesForMacAddress = 3;
        /// <summary>
        /// Eight 16-bit parameters carry two ASCII characters each, for 16 characters in all. This
        /// matches tbDevicename.MaxLength and the 16-byte buffer in ApplyDeviceName.
        /// </summary>
        private const int _NbParamsForDeviceName = 8;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ValleDorOBProfinetSettingPanel()
        {
            // Only the designer controls are created here. Links and control-parameter handling
            // start later, in LinkInterface and BuildLayout.
            InitializeComponent();
            
        }

        /// <summary>
        /// Gets the Name of option board.
        /// </summary>
        protected override string OptionBoardName
        {
            get
            {
                return OPTION_BOARD_NAME;
            }
        }

        /// <summary>
        /// Overloaded function. Creates the layout for client board and registers the events.
        /// </summary>
        protected override void BuildLayout()
        {
            string controlParametersPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ControlParameters";
            string currentCommProtocolPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentCommProtocol";
            string cardModelPath = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
            // Without a kernel or a domain id there is nothing to look up, and the controls stay
            // in their designer state.
            if ((this.kernel != null) && (this.kernel.DomainId != null))
            {
                // The card's parameter model is addressed by the domain id followed by the model
                // path. The as-cast gives null when the element is missing or has another type.
                ParametersManagerBrick pmBrick = this.kernel.ElementsProvider.GetElement(this.kernel.DomainId + cardModelPath) as ParametersManagerBrick;

                if (null != pmBrick)
                {
                    this.controlParametersAttribute = pmBrick.GetElement(controlParametersPath) as IAttribute;
                    IAttribute prevEtherNetCommunicationProtocol = pmBrick.GetElement(currentCommProtocolPath) as IAttribute;
                    // All three conditions must hold. The current-protocol attribute is only
                    // checked for existence, while the control-parameters attribute must also hold
                    // a non-empty XML string. Otherwise no handlers are attached and the
                    // XML-driven display is skipped.
                    if ((null != prevEtherNetCommunicationProtocol) && (null != this.controlParametersAttribute) && (!string.IsNullOrEmpty(this.controlParametersAttribute.AsString())))
                    {
                        // The handler is subscribed before the initial refresh, so a change that
                        // arrives during setup is not missed.
                        controlParametersAttribute.ValueChanged += new IAttributeValueChangedHandler(controlParametersAttribute_ValueChanged);
                        UpdatefromRAMToEtherNETIP(OptionBoardName);
                        LabelToBeUpdatedBasedOnControlParameterEvent += new UpdateIPAdressSettingsDelegate(ValleDorOBProfinetSettingPanel_LabelToBeUpdatedBasedOnControlParameterEvent);
                        this.UpdateValuesForEthernetParameters(controlParametersAttribute);
                        // Must come after UpdateValuesForEthernetParameters, because it decides
                        // whether the address controls are editable from cmbIPMode.Text, which
                        // that call has just set.
                        UpdateControlEnableState();
                    }
                }
            }
        }
		/// <summary>
        /// Destroy the layout
        /// </summary>
		public override void DestroyLayout()
        {
            if (null != controlParametersAttribute)
            {
                // Removal uses new delegate instances. This matches because C# delegates for the
                // same target and method compare equal.
                controlParametersAttribute.ValueChanged -= new IAttributeValueChangedHandler(controlParametersAttribute_ValueChanged);
                LabelToBeUpdatedBasedOnControlParameterEvent -= new UpdateIPAdressSettingsDelegate(ValleDorOBProfinetSettingPanel_LabelToBeUpdatedBasedOnControlParameterEvent);
            }
        }

        /// <summary>
        /// This function is called when the control parameters attribute value is changed, that indicates that server can show the result of parameters lock.
        /// </summary>
        private void controlParametersAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            // Values are refreshed, but lock states are not. UpdateControlEnableState is only
            // called from BuildLayout and from UpdateIPMState with mode 0.
            UpdatefromRAMToEtherNETIP(OptionBoardName);
            Trace.WriteLine("Value of controlParametersAttribute " + attribute.AsString());
            UpdateValuesForEthernetParameters(attribute);
        }

        /// <summary>
        /// Clears the five read-only boxes of the device group. The update methods append to these
        /// boxes with +=, so without this clearing each event would add onto the values from the
        /// previous event.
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
        /// Method implementation to invoke async call from base RSX Panel class
        /// </summary>
        /// <param name="inLabelValue">Label value to be populated</param>
        /// <param name="inEthernetParameterList">List of ethernet parameters</param>
        void ValleDorOBProfinetSettingPanel_LabelToBeUpdatedBasedOnControlParameterEvent(string inLabelValue, List<IParameter> inEthernetParameterList, List<IParameter> inEthernetRestParameterList)
        {          
            // The event can be raised off the UI thread. The call re-posts itself with the same
            // arguments through BeginInvoke and returns, so the controls are only touched on the
            // UI thread.
            if (this.InvokeRequired)
            {
                 this.BeginInvoke((MethodInvoker)delegate {ValleDorOBProfinetSettingPanel_LabelToBeUpdatedBasedOnControlParameterEvent(inLabelValue, inEthernetParameterList, inEthernetRestParameterList); });
                return;
            }
                // The order matters: UpdateLabels clears the boxes first, and then the two update
                // methods append the new device values.
                if ((null != controlParametersAttribute) && (!string.IsNullOrEmpty(controlParametersAttribute.AsString())))
                {
                    //Update the label
                    this.UpdateLabels(inLabelValue);

                    //Update the Pan and Ipm parameters
                    this.UpdatePANandIPMParameters(inEthernetRestParameterList);

                    //Update the IP Parameters.
                    this.UpdateIPParameters(inEthernetParameterList);
                }
         }

        /// <summary>
        /// Method to update the ethernet IP Parameters
        /// </summary>
        /// <param name="inEthernetParameterList">Ethernet parameter list</param>
        private void UpdateIPParameters(List<IParameter> inEthernetParameterList)
        {
            // Each octet is appended in list order, and a dot follows unless the id ends in 4. So
            // IPC1=192, IPC2=168, IPC3=0, IPC4=10 gives 192.168.0.10. The list must hold each
            // group's ids in ascending order. Convert.ToUInt16 throws on a non-numeric value or
            // one above 65535.
            foreach (IParameter ethernetParameter in inEthernetParameterList)
            {
                if (ethernetParameter.Id.StartsWith("IPC"))
                {
                    txtIpAddress.Text += Convert.ToUInt16(ethernetParameter.GetAttribute("Value").AsString()).ToString();
                    if(!ethernetParameter.Id.EndsWith("4"))
                        txtIpAddress.Text += ".";
                }
                else if (ethernetParameter.Id.StartsWith("IPM") && ethernetParameter.Id.Length > 3 )
                {
                    // The Length > 3 test excludes the bare IPM id, the IP mode, which
                    // UpdatePANandIPMParameters shows instead. Only IPM1 to IPM4 are treated as
                    // mask octets.
                    txtSubnet.Text += Convert.ToUInt16(ethernetParameter.GetAttribute("Value").AsString()).ToString();
                    if (!ethernetParameter.Id.EndsWith("4"))
                        txtSubnet.Text += ".";
                }
                else if (ethernetParameter.Id.StartsWith("IPG"))
                {
                    txtGateway.Text += Convert.ToUInt16(ethernetParameter.GetAttribute("Value").AsString()).ToString();
                    if (!ethernetParameter.Id.EndsWith("4"))
                        txtGateway.Text += ".";
                }
            }
        }

        /// <summary>
        /// Method to update Pan and Ipm parameters
        /// </summary>
        /// <param name="inEthernetRestParameterList">Ethernet rest parameter list</param>
        private void UpdatePANandIPMParameters(List<IParameter> inEthernetRestParameterList)
        {
            // This initial buffer is replaced by the first PAN parameter's bytes.
            Byte[] deviceNameBytes = new Byte[16];

            foreach (IParameter ethernetParameter in inEthernetRestParameterList)
            {
                // Equals is used instead of StartsWith, so the IPM1 to IPM4 mask octets are not
                // taken as the mode. The mode is shown by its display value, not its code.
                if (ethernetParameter.Id.Equals("IPM"))
                    txtBoxIPModeDevice.Text = ethernetParameter.GetAttribute("Value").AsDisplayedValue();

                if (ethernetParameter.Id.StartsWith("PAN"))
                {
                    // Each PAN parameter's bytes are decoded as ASCII, and the characters are then
                    // appended in reverse order, so the two-character string lP comes out as Pl.
                    // Trim turns any whitespace character into nothing. Results from successive
                    // PAN parameters are concatenated in list order.
                    deviceNameBytes = ethernetParameter.GetAttribute("Value").AsBytes();
                    string stringValue = System.Text.Encoding.ASCII.GetString(deviceNameBytes);
                    StringBuilder deviceName = new StringBuilder();
                    for (int parseIndex = stringValue.Length - 1; parseIndex >= 0; parseIndex--)
                    {
                        deviceName = deviceName.Append(stringValue[parseIndex].ToString().Trim());
                    }
                    txtBoxDeviceNameDevice.Text += deviceName.ToString();
                }
            }
        }

        /// <summary>
        /// Method to update labels.
        /// </summary>
        /// <param name="inLabelValue">Label value to be populate</param>
        private void UpdateLabels(string inLabelValue)
        {
            // Clears the old values, then shows the message both as the red label text and as the
            // provider's tooltip. It also reveals the device-read group, which the designer
            // creates hidden and disabled, so it stays display-only.
            this.ClearTextBox();
            this.lblIPAddressUpdateMessage.Visible = true;
            this.infoProvider.SetError(this.lblIPAddressUpdateMessage, inLabelValue);
            this.infoProvider.SetIconAlignment(this.lblIPAddressUpdateMessage, ErrorIconAlignment.TopLeft);
            this.lblIPAddressUpdateMessage.Text = inLabelValue;
            this.grpSettingParamGroupFromDevice.Visible = true;

        }

        /// <summary>
        /// Update the ethernet parameters with the values read from the control parameters.
        /// </summary>
        /// <param name="attribute">Control parameters attribute.</param>
        private void UpdateValuesForEthernetParameters(IAttribute attribute)
        {
            

            // A null attribute or an empty XML string leaves every control untouched.
            if ((null != attribute) && (!string.IsNullOrEmpty(attribute.AsString())))
            {
                UpdateLabelForMasterUpdate();
                // Read the value of ethernet parameters from control parameters.
                Dictionary<string, string> valueOfEthernetParameters = new Dictionary<string, string>();
                this.ReadValueOfEthernetParameters(attribute.AsString(), out valueOfEthernetParameters);

                //Populate data        
                if (valueOfEthernetParameters.ContainsKey("DeviceName"))
                {
                    tbDevicename.Text = valueOfEthernetParameters["DeviceName"];
                }

                if (valueOfEthernetParameters.ContainsKey("AddressMode"))
                {

                    // The comparison ignores case. A fixed mode selects the first combo entry, so
                    // Items[0] requires the combo to have at least one item, or it throws. Any
                    // other mode is assigned by its text.
                    if (valueOfEthernetParameters["AddressMode"].ToLowerInvariant().Equals("fixed"))
                    {
                        cmbIPMode.SelectedItem = this.cmbIPMode.Items[0];    
                    }
                    else
                    {
                        cmbIPMode.Text = valueOfEthernetParameters["AddressMode"]; 
                    }
                }
                else
                {
                    // This is the fallback when AddressMode is absent: DHCPEnabled false selects
                    // the first entry, and any other value selects DHCP by text. With neither key
                    // present, the combo is left as it is.
                    if (valueOfEthernetParameters.ContainsKey("DHCPEnabled"))
                    {
                        if (valueOfEthernetParameters["DHCPEnabled"].ToLowerInvariant().Equals("false"))
                        {
                            cmbIPMode.SelectedItem = this.cmbIPMode.Items[0];
                        }
                        else
                        {
                            cmbIPMode.Text = "DHCP";                               
                        }
                    }
                }

                if (valueOfEthernetParameters.ContainsKey("IPAddress"))
                {
                    this.IPCipAddressControl.Text = valueOfEthernetParameters["IPAddress"];
                }
                if (valueOfEthernetParameters.ContainsKey("Subnet"))
                {
                    this.IPMipAddressControl.Text = valueOfEthernetParameters["Subnet"];
                }
                if (valueOfEthernetParameters.ContainsKey("GatewayAddress"))
                {
                    this.IPGipAddressControl.Text = valueOfEthernetParameters["GatewayAddress"];
                }
            }            
        }      

        /// <summary>
        /// Lock flags go through Convert.ToBoolean. That accepts true or false in any case, and
        /// maps a null value, from a parameter without a lockedForChanges attribute, to false,
        /// which leaves the control enabled.
        /// </summary>
        private void UpdateControlEnableState()
        {
            //Read the lock status of the ethernet parameters from control parameters.
            Dictionary<string, string> lockStatusForEthernetParameters = new Dictionary<string, string>();
            if ((null != controlParametersAttribute) && (!string.IsNullOrEmpty(controlParametersAttribute.AsString())))
            {
                this.ReadLockedForChanges(controlParametersAttribute.AsString(), out lockStatusForEthernetParameters);
                // The DeviceName key is read without a check, so XML without it throws
                // KeyNotFoundException.
                this.tbDevicename.Enabled = !Convert.ToBoolean(lockStatusForEthernetParameters["DeviceName"]);

                // AddressMode takes priority. When it is absent, DHCPEnabled must be present, or
                // the lookup throws.
                if (lockStatusForEthernetParameters.ContainsKey("AddressMode"))
                {
                    this.cmbIPMode.Enabled = !Convert.ToBoolean(lockStatusForEthernetParameters["AddressMode"]);
                }
                else
                {
                    this.cmbIPMode.Enabled = !Convert.ToBoolean(lockStatusForEthernetParameters["DHCPEnabled"]);
                }
                // Only a mode whose text is fixed, or starts with manu, makes the address controls
                // follow their lock flags. Every other mode disables all three, whatever the locks
                // say.
                if (this.cmbIPMode.Text.ToLowerInvariant().Equals("fixed") || this.cmbIPMode.Text.ToLowerInvariant().StartsWith("manu"))
                {
                    this.IPCipAddressControl.Enabled = !Convert.ToBoolean(lockStatusForEthernetParameters["IPAddress"]);
                    this.IPMipAddressControl.Enabled = !Convert.ToBoolean(lockStatusForEthernetParameters["Subnet"]);
                    this.IPGipAddressControl.Enabled = !Convert.ToBoolean(lockStatusForEthernetParameters["GatewayAddress"]);
                }
                else
                {
                    this.IPCipAddressControl.Enabled = false;
                    this.IPMipAddressControl.Enabled = false;
                    this.IPGipAddressControl.Enabled = false;
                }
            }            
        }
        /// <summary>
        /// Read the value of lockedForChanges attribute from control parameter data model.
        /// </summary>
        /// <param name="controlParameters">Control parameter</param>
        /// <param name="lockStatusForEthernetParameters">Lock status of each ethernet parameter.</param>
        private void ReadLockedForChanges(string controlParameters, out Dictionary<string, string> lockStatusForEthernetParameters)
        {
            // Walks the root's child nodes. For each one with id EthernetParameters, it stores
            // that node's own lockedForChanges under the key EthernetParameters, then stores each
            // child's id against its lockedForChanges. A child with the id EthernetParameters, a
            // duplicate id, or no id makes Add throw.
            lockStatusForEthernetParameters = new Dictionary<string, string>();

            //step 1: load the XML
            XmlDocument xmlLockedForChangesDocument = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities named in the
            // string.
            xmlLockedForChangesDocument.XmlResolver = null;
            // Malformed XML throws XmlException here. A root child without an id attribute, such
            // as a text node, makes the attribute lookup below throw NullReferenceException.
            xmlLockedForChangesDocument.LoadXml(controlParameters);

            //loop for the each node in the XML document
            if (xmlLockedForChangesDocument.DocumentElement.ChildNodes.Count > 0)
            {
                foreach (XmlNode node in xmlLockedForChangesDocument.DocumentElement.ChildNodes)
                {
                    string headerId = node.Attributes["id"].Value;

                    if (headerId == "EthernetParameters")
                    {
                        if (!lockStatusForEthernetParameters.ContainsKey("EthernetParameters"))
                        {
                            lockStatusForEthernetParameters.Add("EthernetParameters", node.Attributes["lockedForChanges"].Value);
                        }
                        XmlNodeList memNodeList = node.ChildNodes;
                        if (memNodeList.Count > 0)
                        {
                            for (int i = 0; i < memNodeList.Count; i++)
                            {
                                string getIDvalue = null;
                                string getlockedForChangesvalue = null;
                                XmlNode ethernetNode = memNodeList[i];

                                foreach (XmlAttribute att in ethernetNode.Attributes)
                                {
                                    if (att.Name == "id")
                                    {
                                        getIDvalue = att.Value;
                                    }
                                    else if (att.Name == "lockedForChanges")
                                    {
                                        getlockedForChangesvalue = att.Value;
                                    }
                                }
                                lockStatusForEthernetParameters.Add(getIDvalue, getlockedForChangesvalue);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The same resource string is used for the green label text and for the provider tooltip,
        /// with the icon at the top left.
        /// </summary>
        private void UpdateLabelForMasterUpdate()
        {
            this.lblMasterUpdateMessage.Visible = true;
            this.infoProvider.SetError(this.lblMasterUpdateMessage, ValleDorOBProfinetPanel.Properties.Resources.ZALLANEXBASEDARCHITECTURE);
            this.infoProvider.SetIconAlignment(this.lblMasterUpdateMessage, ErrorIconAlignment.TopLeft);
            this.lblMasterUpdateMessage.Text = ValleDorOBProfinetPanel.Properties.Resources.ZALLANEXBASEDARCHITECTURE;
        }

        /// <summary>
        /// Read the value of ethernet parameters from control parameter data model.
        /// </summary>
        /// <param name="controlParameters">Control parameter</param>
        /// <param name="valueOfEthernetParameters">Value of each ethernet parameter.</param>
        private void ReadValueOfEthernetParameters(string controlParameters, out Dictionary<string, string> valueOfEthernetParameters)
        {
            // Walks the same nodes as ReadLockedForChanges but takes each child's value attribute,
            // matched without regard to case. The EthernetParameters key still holds the group's
            // lock flag, not a value. A missing value attribute stores null, and a duplicate or
            // missing id makes Add throw.
            valueOfEthernetParameters = new Dictionary<string, string>();

            //step 1: load the XML
            XmlDocument xmlLockedForChangesDocument = new XmlDocument();
            xmlLockedForChangesDocument.XmlResolver = null;
            xmlLockedForChangesDocument.LoadXml(controlParameters);

            //loop for the each node in the XML document
            if (xmlLockedForChangesDocument.DocumentElement.ChildNodes.Count > 0)
            {
                foreach (XmlNode node in xmlLockedForChangesDocument.DocumentElement.ChildNodes)
                {
                    string headerId = node.Attributes["id"].Value;

                    if (headerId == "EthernetParameters")
                    {
                        if (!valueOfEthernetParameters.ContainsKey("EthernetParameters"))
                        {
                            valueOfEthernetParameters.Add("EthernetParameters", node.Attributes["lockedForChanges"].Value);
                        }
                        XmlNodeList memNodeList = node.ChildNodes;
                        if (memNodeList.Count > 0)
                        {
                            for (int i = 0; i < memNodeList.Count; i++)
                            {
                                string getIDvalue = null;
                                string getlockedForChangesvalue = null;
                                XmlNode ethernetNode = memNodeList[i];

                                foreach (XmlAttribute att in ethernetNode.Attributes)
                                {
                                    if (att.Name == "id")
                                    {
                                        getIDvalue = att.Value;
                                    }
                                    else if (att.Name.ToLowerInvariant() == "value")
                                    {
                                        getlockedForChangesvalue = att.Value;
                                    }
                                }
                                valueOfEthernetParameters.Add(getIDvalue, getlockedForChangesvalue);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overloaded function: Link and unlink client board with value.
        /// </summary>
        /// <param name="linkState">Boolean value</param>
        public override void LinkInterface(bool linkState)
        {
            // The base link handling and drive path are set up before any control is registered.
            base.LinkInterface(linkState);
            this.SetDrivePath();

            //For Device Name String
            this.LinkDeviceName(linkState, tbDevicename, DHCP_DEVICE_NAME_PATH);
            LinkComboBox(linkState, cmbIPMode, IP_MODE_PATH);
            // The three address controls are only unlinked here. They are linked in
            // UpdateIPMState, when the IP mode notification carries 0.
            if (linkState == false)
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();
                LinkIPAddressControlLib(linkState, IPCipAddressControl, EEPROM_IP_ADDRESS_PATH);
                sw.Stop();
                sw.Start();

                LinkIPAddressControlLib(linkState, IPMipAddressControl, EEPROM_IP_MASK_PATH);
                sw.Stop();
                sw.Start();

                LinkIPAddressControlLib(linkState, IPGipAddressControl, EEPROM_IP_GATEWAY_PATH);
                sw.Stop();
            }
            

            // The designer limits this control to a maximum of 9999.
            LinkNumericUpDown(linkState, numericUpDown1, IPAR_TIMER_SETTING_PATH);

            //For UnSigned
            LinkCheckBox(linkState, cbEWE, SERVICES_EWE_PATH);
            LinkCheckBox(linkState, cbIPAV, IPAR_SERVICE_PATH);
            LinkCheckBox(linkState, cbIPAS, AUTOSAVE_SERVICE_PATH);
            LinkCheckBox(linkState, cbICFG, SERVER_CONFIG_PATH);
            LinkCheckBox(linkState, cbIPAF, FAULT_MGMNT_PATH);
            // LinkTextBoxControl also stores each box's attribute in its Tag, which
            // UpateTextBoxWithEnumValue reads when a change is notified.
            LinkTextBoxControl(linkState, tbIPARStatus, IPAR_STATUS_PATH);
            LinkTextBoxControl(linkState, tbIPAR, IPAR_ERROR_PATH);
            LinkTextBoxControl(linkState, tbPRFL, IPAR_PROFILE_PATH);
            LinkTextBoxControl(linkState, tbERR, ETHERNET_ERROR_PATH);

            //For MAC Address   
            this.LinkMacAddress(linkState, tbMAC, MAC_ADDRESS_PATH);
        }

        /// <summary>
        /// Function to update Textbox with Enum Attribute against Code mapping
        /// </summary>

        private void UpateTextBoxWithEnumValue(TextBox textBox)
        {
            // Reads the attribute that LinkTextBoxControl stored in the Tag. The enum type is
            // tested first, so an enum code is shown as its display text; any other attribute
            // shows its raw string. An empty result leaves the previous text in place.
            AbstractEnumAttribute abstractEnumAttribute = textBox.Tag as AbstractEnumAttribute;
            IAttribute commonAttribute = textBox.Tag as IAttribute;
            if (null != abstractEnumAttribute)
            {
                string tempString = abstractEnumAttribute.GetDisplayedValueFromCode(abstractEnumAttribute.AsString());
                if (!string.IsNullOrEmpty(tempString))
                {
                    textBox.Text = tempString;
                }
            }
            else if (null != commonAttribute)
            {
                string tempString = commonAttribute.AsString();
                                if (!string.IsNullOrEmpty(tempString))
                {
                    textBox.Text = tempString;
                }
            }
        }

        /// <summary>
        /// Method to notification when data has changed.
        /// </summary>
        /// <param name="objectId">Object of linked data</param>
        /// <param name="newValue">New value</param>
        protected override void ThreadSafeNotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            // The IP mode combo is identified by the control itself, while the other links arrive
            // as an Identifier that carries a control and a word index. The base handler runs last
            // in every case.
            if (objectId == cmbIPMode as object)
            {
                UpdateIPMState(Convert.ToUInt16(newValue));
            }
            else if (objectId is Identifier)
            {
                Identifier objectIdentifier = (Identifier)objectId;
                if (objectIdentifier.Control is TextBox)
                {
                    TextBox textBox = (TextBox)objectIdentifier.Control;
                    if (textBox == this.tbDevicename)
                    {
                         // Skipped during ApplyDeviceName, so the box is not rewritten while its
                         // words are being sent.
                         if (this.deviceNameValidating == false)
                    {
                            // Param is the word index given at link time, 0 to 7 for the name and
                            // 0 to 2 for the MAC. It selects the slot in the Tag array to update.
                            int id = objectIdentifier.Param;
                        ushort value = Convert.ToUInt16(newValue);
                            UpdateDeviceName(textBox, id, value);
                    }
                    }
                    else if (textBox == this.tbMAC)
                {
                        int id = objectIdentifier.Param;
                    ushort value = Convert.ToUInt16(newValue);
                        UpdateMacAddress(textBox, id, value);
                }
                    else if ((textBox == tbIPARStatus) || (textBox == tbPRFL) || (textBox == tbERR) || (textBox == tbIPAR))
                    {
                        UpateTextBoxWithEnumValue(textBox);
                    }
                }
            }
            base.ThreadSafeNotificationLinkedDataHasChanged(objectId, newValue);
        }

        /// <summary>
        /// Method to MAC Address link and unlink with parameters
        /// </summary>
        /// <param name="linkState">Boolean value</param>
        /// <param name="textBox">Textbox</param>
        /// <param name="itemToLink">Item to link</param>
        protected void LinkMacAddress(bool linkState, TextBox textBox, string itemToLink)
        {
            if (linkState == true)
            {
                // The Tag caches the three MAC words, so each notification can rebuild the whole
                // address from the one word that changed.
                textBox.Tag = new ushort[_NbBytesForMacAddress];
                for (int i = 0; i < _NbBytesForMacAddress; i++)
                {
                    Identifier control = new Identifier(textBox, i);
                    base.RegisterLink(control, string.Format(itemToLink, i + 1));
                }
            }
            else
            {
                // The Tag is dropped before unregistering, and each link is addressed by a new
                // Identifier with the same box and index.
                textBox.Tag = null;
                for (int i = 0; i < _NbBytesForMacAddress; i++)
                {
                    Identifier control = new Identifier(textBox, i);
                    base.UnRegisterLink(control);
                }
            }
        }

        protected void LinkTextBoxControl(bool linkState, TextBox textBox, string itemToLink)
        {
            if (linkState)
            {
                Identifier control = new Identifier(textBox, 0);
                // The attribute is looked up through the global path, but the link is registered
                // with the relative path.
                string path = GetGlobalPath(itemToLink);
                IEnumerableAttribute enumAttribute = null;
                IAttribute attribute = null;
                // Status and profile are stored through an as-cast, so the Tag is null if the
                // attribute is not enumerable. Any other text box gets no Tag at all.
                if (textBox == tbIPARStatus || textBox == tbPRFL)
                {
                    enumAttribute = ElementPath.GetAttribute(path, kernel) as IEnumerableAttribute;
                    textBox.Tag = enumAttribute;
                }
                else if (textBox == tbIPAR || textBox == tbERR)
                {
                     attribute = ElementPath.GetAttribute(path, kernel);
                     textBox.Tag = attribute;
                }
                
                RegisterLink(control, itemToLink);
            }
            else
            {

                Identifier control = new Identifier(textBox, 0);
                textBox.Tag = null;
                UnRegisterLink(control);

            }
        }

        /// <summary>
        /// Method to link and unlink device names
        /// </summary>
        /// <param name="linkState">Boolean value</param>
        /// <param name="textBox">Textbox</param>
        /// <param name="itemToLink">Item to link</param>
        protected void LinkDeviceName(bool linkState, TextBox textBox, string itemToLink)
        {
            if (linkState == true)
            {
                ushort[] deviceName = new ushort[_NbParamsForDeviceName];
                // The Tag holds the eight name words that UpdateDeviceName fills in as
                // notifications arrive.
                textBox.Tag = deviceName;
                for (int i = 0; i < _NbParamsForDeviceName; i++)
                {
                    Identifier control = new Identifier(textBox, i);
                    base.RegisterLink(control, string.Format(itemToLink, i));
                }
            }
            else
            {
                textBox.Tag = null;
                for (int i = 0; i < _NbParamsForDeviceName; i++)
                {
                    Identifier control = new Identifier(textBox, i);
                    base.UnRegisterLink(control);
                }
            }
        }

        /// <summary>
        /// Method to Update Device Name 
        /// </summary>
        /// <param name="textBox">Textbox</param>
        /// <param name="panParamId">Panel Param ID</param>
        /// <param name="panParamVal">Panel Param Value</param>
        private void UpdateDeviceName(TextBox textBox, int panParamId, ushort panParamVal)
        {
            // Stores the new word, then rebuilds the name from word 0 and stops at the first word
            // of 0xFF or less, meaning a zero high byte. For example, with 0x4142, 0x4344 and
            // 0x0045, only the first two words are shown. Each word is passed to the base class's
            // hex conversion as unpadded uppercase hex.
            if (this.deviceNameValidating == false)
            {
                ushort[] deviceName = (ushort[])textBox.Tag;
                StringBuilder deviceNameVal = new StringBuilder();
                deviceName[panParamId] = panParamVal;
                for (int i = 0; i < _NbParamsForDeviceName; i++)
                {
                    if (deviceName[i] > 0xFF)
                    {
                        deviceNameVal.Append(base.ConvertHexStringToString(deviceName[i].ToString("X")));
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }
                textBox.Text = deviceNameVal.ToString();
            }
        }

        /// <summary>
        /// Method to apply Device Name to client board
        /// </summary>
        private void ApplyDeviceName()
        {
            // The cursor is saved so it can be restored after the eight writes.
            Cursor actualCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            /*  Indicator is used to suspend UI update
                in changeModelDate event when device name is being processed */
            this.deviceNameValidating = true;
            // The text is copied into a zero-filled 16-byte buffer, so a short name is sent with
            // trailing zero bytes. ASCII gives one byte per character, non-ASCII characters
            // becoming a question mark, and MaxLength 16 keeps the copy within the buffer.
            byte[] deviceName = new byte[16];
            byte[] deviceNameValue = System.Text.Encoding.ASCII.GetBytes(tbDevicename.Text);
            deviceNameValue.CopyTo(deviceName,0);
            int m = 0;
            for (int i = 0; i < _NbParamsForDeviceName; i++)
            {
                byte[] hexString = new byte[2];
                // Byte m goes to index 1 and byte m+1 to index 0. On a little-endian machine the
                // first character therefore becomes the high byte. For example, AB gives bytes
                // 0x41 and 0x42 and the word 0x4142, which matches how UpdateDeviceName reads
                // words back.
                for (int k = 1; k >= 0; k--)
                {
                    hexString[k] = deviceName[m];
                    m++;
                }
                ushort value = BitConverter.ToUInt16(hexString, 0);
                Identifier ipar = new Identifier(tbDevicename, i);
                base.ChangeModelData(ipar, value);
                // Pumps messages between writes. This can deliver change notifications, and
                // deviceNameValidating keeps them from touching the box.
                System.Windows.Forms.Application.DoEvents();
            }
            // only one notification is received (for the last ushort)
            this.UpdateUMASDisplay(tbDevicename.Text); 
            // UpdateUMASDisplay has already shown the final text, so notifications may update the
            // box again from now on.
            this.deviceNameValidating = false;
            this.Cursor = actualCursor;
        }

        /// <summary>
        /// Method to update IPM state
        /// </summary>
        /// <param name="impValue">IPM value</param>
        private void UpdateIPMState(ushort impValue)
        {
            // Mode 0 links the three address controls and the combo. With control parameters
            // present, it then lets the lock flags and the mode text decide which controls are
            // enabled. Without them, all three are enabled. Any non-zero mode disables all three
            // in both cases.
            if ((null != controlParametersAttribute) && (!string.IsNullOrEmpty(controlParametersAttribute.AsString())))
            {
                if (impValue == 0)
                {
                    this.LinkIPAddressControlLib(true, this.IPCipAddressControl, EEPROM_IP_ADDRESS_PATH);
                    this.LinkIPAddressControlLib(true, this.IPMipAddressControl, EEPROM_IP_MASK_PATH);
                    this.LinkIPAddressControlLib(true, this.IPGipAddressControl, EEPROM_IP_GATEWAY_PATH);
                    LinkComboBox(true, cmbIPMode, IP_MODE_PATH);
                    UpdateControlEnableState();
                }
                else
                {
                    this.IPCipAddressControl.Enabled = false;
                    this.IPMipAddressControl.Enabled = false;
                    this.IPGipAddressControl.Enabled = false;
                }
            }
            else
            {
                if (impValue == 0)
                {
                    this.LinkIPAddressControlLib(true, this.IPCipAddressControl, EEPROM_IP_ADDRESS_PATH);
                    this.LinkIPAddressControlLib(true, this.IPMipAddressControl, EEPROM_IP_MASK_PATH);
                    this.LinkIPAddressControlLib(true, this.IPGipAddressControl, EEPROM_IP_GATEWAY_PATH);
                    this.IPCipAddressControl.Enabled = true;
                    this.IPMipAddressControl.Enabled = true;
                    this.IPGipAddressControl.Enabled = true;
                }
                else
                {
                    this.IPCipAddressControl.Enabled = false;
                    this.IPMipAddressControl.Enabled = false;
                    this.IPGipAddressControl.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Method to Update Mac Address to client
        /// </summary>
        /// <param name="textBox">Textbox</param>
        /// <param name="panParamId">Pan parameter ID</param>
        /// <param name="panParamVal">Pan parameter Value</param>
        private void UpdateMacAddress(TextBox textBox, int panParamId, ushort panParamVal)
        {
            // Updates the one changed word in the Tag cache, then formats all three words as
            // four-digit hex. For example, 0x0011, 0x2233 and 0x4455 give 001122334455. A dot
            // follows every second character while the count is below 11, giving
            // 00.11.22.33.44.55.
            ushort[] macAddressWords = (ushort[])textBox.Tag;
            StringBuilder macAddress = new StringBuilder();
            StringBuilder ethernetMac = new StringBuilder();
            macAddressWords[panParamId] = panParamVal;
            for (int i = 0; i < _NbBytesForMacAddress; i++)
            {
                string paramValue = macAddressWords[i].ToString("X").PadLeft(4,'0');
                macAddress.Append(paramValue);
            }
            int count = 0;
            if (macAddress != null)
            {
                string stringValue = macAddress.ToString();
                for (int parseIndex = 0; parseIndex < stringValue.Length; parseIndex++)
                {
                    char ch = stringValue[parseIndex];
                    ethernetMac.Append(ch);
                    if (++count % 2 == 0 && count < 11)
                    {
                        ethernetMac.Append('.');
                    }
                }
            }
            textBox.Text = ethernetMac.ToString();
        }

        /// <summary>
        /// Event handler for device name enter key
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">KeyPressEventArgs</param>
        private void tbDevicename_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter applies the name at once. Leaving the box afterwards applies it again, and
            // each call writes all eight words.
            if (e.KeyChar == '\r')
            {
                this.ApplyDeviceName();
            }
        }
        /// <summary>
        ///  Event handler for device name text box leave event
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">EventArgs</param>
        private void tbDevicename_Leave(object sender, EventArgs e)
        {
            // Leaving the box always writes the name to the model, even when it has not been
            // changed.
            this.ApplyDeviceName();
        }
    }
}
