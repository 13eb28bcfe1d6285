/*
 * A WinForms settings panel for a BACnet/IP option board that binds its combo boxes, numeric boxes
 * and IP address controls to drive parameters through the base functional panel's link mechanism.
 * LinkInterface registers the plain parameter links, and the IP address controls are bound later,
 * when the IP mode value arrives, to either the configured IPC/IPM/IPG set or the IPA/IPS/IPT set.
 * BuildLayout runs once: it loads a ControlParameters XML attribute, fills the Ethernet fields and
 * sets each control's enabled state from that XML's lockedForChanges flags. It also subscribes to
 * the base class's update events and fills the secure-channel policy combo from the parameter
 * enumeration service. Policy changes pass through confirmation dialogs in
 * OnSelectionChangeCommitted, and OnSelectedValueChanged then writes them to the attribute and,
 * when online, to SecureConnectManagerService. Both handlers compare against the shared
 * _previouslySelectedValue field.
 */
using ArchitectureLayer.SecureCommunication;
using ATH2xxOBFunctionalPanel;
using DD.FM.Architecture;
using GUILibraryInterfaces.DialogBox;
using IPAddressControlLib;
using ParametersManager;
using ParametersManager.Architecture;
using ParametersManager.Services;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace ATH2xxDtmOBBacnetPanel
{
    /// <summary>
    /// Adds BACnet-specific timers, IP address handling and the access-management combo on top of
    /// the common option-board panel; the overridden hooks (LinkInterface, BuildLayout,
    /// EnabledDisabledContols, ThreadSafeNotificationLinkedDataHasChanged) are called by the base
    /// class.
    /// </summary>
    public class ATH2xxDtmOBBacnetSettingPanel : ATH2xxOBFunctionalPanel.ATH2xxOBFunctionalPanel
    {
        #region Constants

        /// <summary>
        /// Returned through the OptionBoardName override so the base panel can identify which
        /// option board this panel serves.
        /// </summary>
        const string OPTION_BOARD_NAME = "BACnet/IP(VW3A3726)";

        /// <summary>
        /// Root path passed to SetDrivePath before any link is registered; the PRM# paths below are
        /// written relative to a device parameter model rather than as full paths.
        /// </summary>
        const string DRIVE_RAM_PATH = "#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM";
        /// <summary>
        /// Each PRM#XXXX|ATB#Value path selects the Value attribute of one drive parameter; the
        /// matching short name constant further down is passed alongside it to LinkNumericUpDown.
        /// </summary>
        const string BAIU_TIMER_SETTING_PATH = "PRM#BAIU|ATB#Value";
        const string BATT_TIMER_SETTING_PATH = "PRM#BATT|ATB#Value";
        const string BAOH_TIMER_SETTING_PATH = "PRM#BAOH|ATB#Value";
        const string BAOL_TIMER_SETTING_PATH = "PRM#BAOL|ATB#Value";
        const string APRI_TIMER_SETTING_PATH = "PRM#APRI|ATB#Value";
        const string APTI_TIMER_SETTING_PATH = "PRM#APTI|ATB#Value";
        const string APSI_TIMER_SETTING_PATH = "PRM#APSI|ATB#Value";
        const string IP_MODE_PATH = "PRM#IPM|ATB#Value";
        /// <summary>
        /// The {0} placeholder is left for the IP address link helper to fill; this IPC/IPM/IPG
        /// group is the one bound when the IP mode value is 0, while the IPA/IPS/IPT group below is
        /// bound for any other mode.
        /// </summary>
        const string EEPROM_IP_ADDRESS_PATH = "PRM#IPC{0}|ATB#Value";
        const string EEPROM_IP_MASK_PATH = "PRM#IPM{0}|ATB#Value";
        const string EEPROM_IP_GATEWAY_PATH = "PRM#IPG{0}|ATB#Value";
        /// <summary>
        /// LinkMacAddress formats {0} with 1, 2 and 3, giving one parameter per 16-bit word of the
        /// MAC address.
        /// </summary>
        const string MAC_ADDRESS_PATH = "PRM#MAC{0}|ATB#Value";
        const string IPAR_SERVICE_PATH = "PRM#IPAV|ATB#Value";
        const string AUTOSAVE_SERVICE_PATH = "PRM#IPAS|ATB#Value";
        const string SERVER_CONFIG_PATH = "PRM#ICFG|ATB#Value";
        const string FAULT_MGMNT_PATH = "PRM#IPAF|ATB#Value";
        const string IPAR_STATUS_PATH = "PRM#IPAE|ATB#Value";
        const string IPAR_ERROR_PATH = "PRM#IPAD|ATB#Value";
        const string IPAR_PROFILE_PATH = "PRM#PRFL|ATB#Value";
        const string ETHERNET_ERROR_PATH = "PRM#ERR|ATB#Value";
        /// <summary>
        /// Alternate address set used when the IP mode is not 0; UpdateIPMState swaps between this
        /// group and the IPC/IPM/IPG group so a control is linked to only one of them at a time.
        /// </summary>
        const string EEPROM_IPA_PATH = "PRM#IPA{0}|ATB#Value";
        const string EEPROM_IPS_PATH = "PRM#IPS{0}|ATB#Value";
        const string EEPROM_IPT_PATH = "PRM#IPT{0}|ATB#Value";
        /// <summary>
        /// The {0} placeholder takes kernel.DomainId, so the resulting path addresses the option
        /// board's parameter model inside the current domain.
        /// </summary>
        const string OPTIONBOARD_PROVIDER_PATH = "{0}#DEV#Drive$DEV#ATH2xxOB#DeviceModule.CD.ParameterModel|";
        /// <summary>
        /// Built by constant concatenation, so AccessManage_ATTRIBUTE_PATH still carries the {0}
        /// domain placeholder and must go through string.Format with the domain id before use, as
        /// BuildLayout and OnSelectedValueChanged do.
        /// </summary>
        const string AccessManage_ATTRIBUTE_PATH = OPTIONBOARD_PROVIDER_PATH + "MDL#DeviceParameters|CFG#AccessManagement|PRM#SecureChannelPolicy|ATB#Value";
        const string CFunctionManagerBrickPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";
        /// <summary>
        /// Prefix for the environment attributes below; after formatting with the domain id it is
        /// concatenated with one of the MDL#Environment attribute paths.
        /// </summary>
        const string ENVIRONMENT_PATH = "{0}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|";

        const string ACCESS_MANAGEMENT_ENV_ATTRIB_PATH = "MDL#Environment|CFG#AdditionnalStates|CFG#ProtectionStates|ATB#AccessManagementCAL";
        const string IsCalSupportedOBState_ATTRIB_PATH = "MDL#Environment|CFG#AdditionnalStates|CFG#ProtectionStates|ATB#IsCALSupportedOB";

        const string IsPS3FDT_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#IsPS3Fdt";
        const string PNU_PATH = "PRM#PNU|ATB#Value";
        /// <summary>
        /// Three 16-bit words make up the six bytes of a MAC address; this count sizes the ushort
        /// array in the text box Tag and bounds the loops in LinkMacAddress and UpdateMacAddress.
        /// </summary>
        const int _NbBytesForMacAddress = 3;
        const int _NbParamsForDeviceName = 8;

        const string IP_MASTER_MODE_PATH = "PRM#BAIM|ATB#Value";
        const string BAIU = "BAIU";
        const string BATT = "BATT";
        const string BAOH = "BAOH";
        const string BAOL = "BAOL";
        const string APRI = "APRI";
        const string APTI = "APTI";
        const string APSI = "APSI";

        #endregion Constants

        #region Fields        
        /// <summary>
        /// Guards BuildLayout so event subscriptions and combo population happen only once even if
        /// the base calls it again.
        /// </summary>
        private bool _layoutBuilt;
        /// <summary>
        /// Source of the confirmation dialogs; it stays null when the kernel or its element
        /// provider is null, in which case the null-conditional calls return null and no dialog is
        /// shown.
        /// </summary>
        private FunctionsManagerBrick _functionManager;
        /// <summary>
        /// Environment copy of the access-management value, kept in step with the option board
        /// attribute by AccessManager_ValueChanged.
        /// </summary>
        private IAttribute envAccessManagerAttribute;
        /// <summary>
        /// Boolean attribute deciding whether cmb_SPOL is enabled; its ValueChanged event re-runs
        /// UpdateAccessManagementEnableState.
        /// </summary>
        private IAttribute isCalSupportedOBStateAttribute;
        private IAttribute isPs3FDTAttribute;
        /// <summary>
        /// Holds the ControlParameters XML string; while null or empty,
        /// UpdateValuesForEthernetParameters and UpdateControlEnableState leave the controls
        /// untouched.
        /// </summary>
        private IAttribute controlParametersAttribute;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cmbIPMode;
        private System.Windows.Forms.Label lbIPMode;
        private System.Windows.Forms.Label lbIPGate;
        private System.Windows.Forms.Label lbIPMask;
        private System.Windows.Forms.NumericUpDown apsiNumericUpDown;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lbIpCard;
        private IPAddressControlLib.IPAddressControl IPGipAddressControl;
        private IPAddressControlLib.IPAddressControl IPMipAddressControl;
        private IPAddressControlLib.IPAddressControl IPCipAddressControl;
        private System.Windows.Forms.ErrorProvider infoProvider;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown baiuNumericUpDown;
        private System.Windows.Forms.NumericUpDown battNumericUpDown;
        private System.Windows.Forms.NumericUpDown baohNumericUpDown;
        private System.Windows.Forms.NumericUpDown baolNumericUpDown;
        private System.Windows.Forms.NumericUpDown apriNumericUpDown;
        private System.Windows.Forms.NumericUpDown aptiNumericUpDown;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox IPMastermode;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox grpSecurity;
        private System.Windows.Forms.Label lblSecurityInformation;
        private System.Windows.Forms.Label lblAccessManagement;
        private System.Windows.Forms.ComboBox cmb_SPOL;
        private System.Windows.Forms.Label battLabel;
        private System.Windows.Forms.Label apsiLabel;
        private System.Windows.Forms.Label aptiLabel;

        #endregion Fields

        #region Properties
        /// <summary>
        /// Supplies the option board name constant to the base panel.
        /// </summary>
        protected override string OptionBoardName { get { return OPTION_BOARD_NAME; } }

        #endregion

        #region Constructor

        /// <summary>
        /// Only the designer-built controls and the cmb_SPOL event handlers exist after
        /// construction; parameter links and attribute lookups wait for LinkInterface and
        /// BuildLayout.
        /// </summary>
        public ATH2xxDtmOBBacnetSettingPanel()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Method
        /// <summary>
        /// The base call comes first, then the drive path is set before any link is registered,
        /// because the link helpers resolve their relative paths against it.
        /// </summary>
        public override void LinkInterface(bool linkState)
        {
            // Call base at first !
            base.LinkInterface(linkState);

            // Link functional tab
            SetDrivePath(DRIVE_RAM_PATH);
            // On linking, the IP address controls are not bound here; the IP mode link's change
            // notification reaches UpdateIPMState, which binds them to the set that matches the
            // mode.
            LinkComboBox(linkState, cmbIPMode, IP_MODE_PATH);

            // Here is special handling for Dual IP address fields
            if (!linkState)
            {
                // Unlinking releases both address sets because the controls may be bound to either
                // one, depending on the last IP mode value seen.
                LinkIPAddressControlLib(linkState, IPCipAddressControl, EEPROM_IP_ADDRESS_PATH);
                LinkIPAddressControlLib(linkState, IPMipAddressControl, EEPROM_IP_MASK_PATH);
                LinkIPAddressControlLib(linkState, IPGipAddressControl, EEPROM_IP_GATEWAY_PATH);

                LinkIPAddressControlLib(linkState, IPCipAddressControl, EEPROM_IPA_PATH);
                LinkIPAddressControlLib(linkState, IPMipAddressControl, EEPROM_IPS_PATH);
                LinkIPAddressControlLib(linkState, IPGipAddressControl, EEPROM_IPT_PATH);
            }

            // The numeric boxes are linked with both a path and a parameter name; the same
            // linkState drives link and unlink for every control here.
            LinkComboBox(linkState, IPMastermode, IP_MASTER_MODE_PATH);
            LinkNumericUpDown(linkState, baiuNumericUpDown, BAIU_TIMER_SETTING_PATH, BAIU);
            LinkNumericUpDown(linkState, battNumericUpDown, BATT_TIMER_SETTING_PATH, BATT);
            LinkNumericUpDown(linkState, baohNumericUpDown, BAOH_TIMER_SETTING_PATH, BAOH);
            LinkNumericUpDown(linkState, baolNumericUpDown, BAOL_TIMER_SETTING_PATH, BAOL);
            LinkNumericUpDown(linkState, apriNumericUpDown, APRI_TIMER_SETTING_PATH, APRI);
            LinkNumericUpDown(linkState, aptiNumericUpDown, APTI_TIMER_SETTING_PATH, APTI);
            LinkNumericUpDown(linkState, apsiNumericUpDown, APSI_TIMER_SETTING_PATH, APSI);
        }

        /// <summary>
        /// Method to populate the concerned textbox with the Enum attribute value(displayed value)
        /// </summary>
        /// <param name="textBox">User control to be filled</param>
        private void UpateTextBoxWithEnumValue(TextBox textBox)
        {
            // The Tag is tried as an enum attribute first so an enum shows its displayed text for
            // the stored code; any other IAttribute falls back to its raw string.
            AbstractEnumAttribute abstractEnumAttribute = textBox.Tag as AbstractEnumAttribute;
            IAttribute attribute = textBox.Tag as IAttribute;

            if (abstractEnumAttribute != null)
            {
                // Converts the attribute's current code to its display text; an empty or null
                // result leaves the existing text box content unchanged.
                var displayedValue = abstractEnumAttribute.GetDisplayedValueFromCode(abstractEnumAttribute.AsString());

                if (!string.IsNullOrEmpty(displayedValue))
                {
                    textBox.Text = displayedValue;
                }
            }
            else if (attribute != null)
            {
                // Non-enum attributes show their plain string value, again only when it is
                // non-empty.
                string value = attribute.AsString();

                if (!string.IsNullOrEmpty(value))
                {
                    textBox.Text = value;
                }
            }
        }

        /// <summary>
        /// Method for building the DTM content when the panel is loaded
        /// This method is called one time at panel load
        /// </summary>
        protected override void BuildLayout()
        {
            // Everything in this block runs once; _layoutBuilt is set only at the end, after all
            // subscriptions are in place.
            if (!_layoutBuilt)
            {
                // Must run before UpdateValuesForEthernetParameters and UpdateControlEnableState,
                // which both read controlParametersAttribute and do nothing while it is null.
                CheckForControlParameterAttributeValue();

                // These base class events deliver new IP mode, master mode and server config
                // values; each handler marshals to the UI thread before updating its combo.
                ItemToBeUpdatedInDerivedClassComboBoxEvent += new ATH2xxOBFunctionalPanel.ATH2xxOBFunctionalPanel.ItemToBeUpdatedDelegate(ATH2xxDtmOBBacnetSettingPanel_ItemToBeUpdatedInDerivedClassComboBoxEvent);
                baimToBeUpdatedInDerivedClassComboBoxEvent += new ATH2xxOBFunctionalPanel.ATH2xxOBFunctionalPanel.ItemToBeUpdatedDelegate(ATH2xxDtmOBBacnetSettingPanel_baimToBeUpdatedInDerivedClassComboBoxEvent);

                IcfgToBeUpdatedInDerivedClassComboBoxEvent += new ATH2xxOBFunctionalPanel.ATH2xxOBFunctionalPanel.ItemToBeUpdatedDelegate(ATH2xxDtmOBBacnetSettingPanel_IcfgToBeUpdatedInDerivedClassComboBoxEvent);
                UpdateValuesForEthernetParameters();
                UpdateControlEnableState();

                // Null-conditional access means a missing kernel or element provider leaves
                // _functionManager null rather than throwing.
                _functionManager = kernel?.ElementsProvider?.GetElement<FunctionsManagerBrick>(string.Format(CFunctionManagerBrickPath, kernel?.DomainId));

                // The three environment attributes share ENVIRONMENT_PATH formatted with the
                // domain id, followed by each attribute's own path.
                this.envAccessManagerAttribute = ParametersManager.Valorizations.ElementPath.GetAttribute(string.Format(ENVIRONMENT_PATH, kernel?.DomainId) + ACCESS_MANAGEMENT_ENV_ATTRIB_PATH, kernel);
                this.isCalSupportedOBStateAttribute = ParametersManager.Valorizations.ElementPath.GetAttribute(string.Format(ENVIRONMENT_PATH, kernel?.DomainId) + IsCalSupportedOBState_ATTRIB_PATH, kernel);
                this.isPs3FDTAttribute = ParametersManager.Valorizations.ElementPath.GetAttribute(string.Format(ENVIRONMENT_PATH, kernel?.DomainId) + IsPS3FDT_PATH, kernel);
                // Fills cmb_SPOL and sets _previouslySelectedValue, which the policy combo
                // handlers depend on.
                PopulateCombobox(string.Format(AccessManage_ATTRIBUTE_PATH, kernel?.DomainId), cmb_SPOL);

                // When the CAL-support attribute is missing, cmb_SPOL keeps its designer enabled
                // state and no change tracking is set up.
                if(isCalSupportedOBStateAttribute != null)
                {
                    UpdateAccessManagementEnableState();
                    this.isCalSupportedOBStateAttribute.ValueChanged += IsCalSupportedOBStateAttribute_ValueChanged;
                }
                _layoutBuilt = true;
            }
        }

        /// <summary>
        /// Method for Enable or Disable the controls
        /// </summary>
        /// <param name="state"></param>
        public override void EnabledDisabledContols(bool state)
        {
            // The base handles its own controls first; state true then disables and false enables
            // the two parameter groups, while grpSecurity is left as it is.
            base.EnabledDisabledContols(state);

            if (state)
            {
                groupBox2.Enabled = false;
                groupBox3.Enabled = false;
            }
            else
            {
                groupBox2.Enabled = true;
                groupBox3.Enabled = true;
            }
        }

        /// <summary>
        /// This method fills the IP mode, IP address, mask and gateway controls
        /// with the values read from the control parameters.
        /// </summary>
        private void UpdateValuesForEthernetParameters()
        {
            // Needs non-empty XML; the parser expects an EthernetParameters group whose children
            // carry id and value attributes.
            if (controlParametersAttribute != null && !string.IsNullOrEmpty(controlParametersAttribute.AsString()))
            {
                Dictionary<string, string> valueOfEthernetParameters = new Dictionary<string, string>();
                ReadValueOfEthernetParameters(this.controlParametersAttribute.AsString(), out valueOfEthernetParameters);

                // AddressMode is optional and only applied when present, whereas IPAddress, Subnet
                // and GatewayAddress are read directly, so the XML must contain all three or the
                // indexer throws KeyNotFoundException.
                if (valueOfEthernetParameters.ContainsKey("AddressMode"))
                {
                    this.cmbIPMode.Text = valueOfEthernetParameters["AddressMode"];
                }

                this.IPCipAddressControl.Text = valueOfEthernetParameters["IPAddress"];

                this.IPMipAddressControl.Text = valueOfEthernetParameters["Subnet"];

                this.IPGipAddressControl.Text = valueOfEthernetParameters["GatewayAddress"];
            }
        }

        #endregion Public Method

        #region Private Method
        /// <summary>
        /// Event may arrive on a worker thread; BeginInvoke re-enters this handler on the UI
        /// thread, where InvokeRequired is false, so the update runs there.
        /// </summary>
        private void ATH2xxDtmOBBacnetSettingPanel_ItemToBeUpdatedInDerivedClassComboBoxEvent(string attributeValue)
        {
            if (InvokeRequired == true)
            {
                BeginInvoke((MethodInvoker)(() =>
                {
                    ATH2xxDtmOBBacnetSettingPanel_ItemToBeUpdatedInDerivedClassComboBoxEvent(attributeValue);
                }));
            }
            else
                UpdateIPMCombobox(attributeValue);
        }
        /// <summary>
        /// Same UI-thread marshaling as the IP mode handler, here for the master mode combo.
        /// </summary>
        private void ATH2xxDtmOBBacnetSettingPanel_baimToBeUpdatedInDerivedClassComboBoxEvent(string attributeValue)
        {
            if (InvokeRequired == true)
            {
                BeginInvoke((MethodInvoker)(() =>
                {
                    ATH2xxDtmOBBacnetSettingPanel_baimToBeUpdatedInDerivedClassComboBoxEvent(attributeValue);
                }));
            }
            else
                UpdateBAIMCombobox(attributeValue);
        }


        /// <summary>
        /// Same UI-thread marshaling pattern, routing the server config value to
        /// UpdateIcfgCombobox.
        /// </summary>
        private void ATH2xxDtmOBBacnetSettingPanel_IcfgToBeUpdatedInDerivedClassComboBoxEvent(string attributeValue)
        {
            if (InvokeRequired == true)
            {
                BeginInvoke((MethodInvoker)(() =>
                {
                    ATH2xxDtmOBBacnetSettingPanel_IcfgToBeUpdatedInDerivedClassComboBoxEvent(attributeValue);
                }));
            }
            else
                UpdateIcfgCombobox(attributeValue);
        }

        /// <summary>
        /// Mehtod to update Server config combo Box
        /// </summary>
        /// <param name="attributeValue"></param>
        private void UpdateIcfgCombobox(string attributeValue)
        {
        }

        /// <summary>
        /// Method to update IPM combo box
        /// </summary>
        /// <param name="attributeValue"></param>
        private void UpdateBAIMCombobox(string attributeValue)
        {
            // Setting Text on a DropDownList combo selects the matching list item; a value with no
            // match selects nothing.
            this.IPMastermode.Text = attributeValue;
        }

        /// <summary>
        /// Method to update IPM combobox
        /// </summary>
        /// <param name="attributeValue"></param>
        private void UpdateIPMCombobox(string attributeValue)
        {
            // The text is set before UpdateControlEnableState runs, because that method decides
            // address control enablement by comparing cmbIPMode.Text with "fixed".
            this.cmbIPMode.Text = attributeValue;

            // Update Enable state for controls
            UpdateControlEnableState();
        }

        /// <summary>
        /// Methd to update Control enable state for Ip address, mask and gateWay.
        /// </summary>
        private void UpdateControlEnableState()
        {
            // Fetch lock status for ethernet parameters
            Dictionary<string, string> lockStatusToBeLockedInServerConfig = new Dictionary<string, string>();
            // With no ControlParameters XML, no enabled state is changed here and the controls
            // keep their current state.
            if (this.controlParametersAttribute != null && !string.IsNullOrEmpty(this.controlParametersAttribute.AsString()))
            {
                // The dictionary maps each parameter id to its lockedForChanges string, for
                // example IPAddress to "true"; Convert.ToBoolean accepts "true" or "false" in any
                // case and throws on other text.
                ReadLockedForChanges(this.controlParametersAttribute.AsString(), out lockStatusToBeLockedInServerConfig);

                // IP Address, Mask and gateWay will be editable only when IPM = 0, IM =  0 and bFM=0 bootpaddmode=0
                // When IPM = 1"fix", ip address, IP mask and gateway should not be editable and it should always show static values
                if (lockStatusToBeLockedInServerConfig.ContainsKey("AddressMode"))
                {
                    // v2.1.2 : Update the Enabled true/false state of the customer controls based on Write restriction
                    this.cmbIPMode.Enabled = !Convert.ToBoolean(lockStatusToBeLockedInServerConfig["AddressMode"]);
                }
                else
                {
                    // v2.1.2 : Update the Enabled true/false state of the customer controls based on Write restriction
                    this.cmbIPMode.Enabled = !Convert.ToBoolean(lockStatusToBeLockedInServerConfig["DHCPEnabled"]);
                }
                // In fixed mode each address control is enabled only when its own lock flag is
                // false, e.g. Subnet "true" disables IPMipAddressControl; in any other mode
                // address and mask are disabled and the gateway keeps its state.
                if (cmbIPMode.Text.ToLowerInvariant().Equals("fixed"))
                {
                    this.IPCipAddressControl.Enabled = !Convert.ToBoolean(lockStatusToBeLockedInServerConfig["IPAddress"]);
                    this.IPMipAddressControl.Enabled = !Convert.ToBoolean(lockStatusToBeLockedInServerConfig["Subnet"]);
                    this.IPGipAddressControl.Enabled = !Convert.ToBoolean(lockStatusToBeLockedInServerConfig["GatewayAddress"]);
                }
                else
                {
                    IPCipAddressControl.Enabled = false;
                    IPMipAddressControl.Enabled = false;
                }
            }
        }

        /// <summary>
        /// This method fetches lock satus for Ethernet parameters.
        /// </summary>
        /// <param name="controlParameters">Provides the string containing lock status</param>
        /// <param name="lockStatusForEthernetParameters">Provides the out disctionay containg lock status for ethernet parameteres.</param>
        private void ReadLockedForChanges(string controlParameters, out Dictionary<string, string> lockStatusForEthernetParameters)
        {
            // Walks root children for the one whose id attribute is EthernetParameters; every root
            // child needs an id attribute, because a missing one makes node.Attributes["id"] null.
            lockStatusForEthernetParameters = new Dictionary<string, string>();

            XmlDocument xmldocument = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities referenced by the
            // XML text.
            xmldocument.XmlResolver = null;
            xmldocument.LoadXml(controlParameters);

            if (xmldocument.DocumentElement.ChildNodes.Count > 0)
            {
                foreach (XmlNode node in xmldocument.DocumentElement.ChildNodes)
                {
                    if (node.Attributes["id"].Value == "EthernetParameters")
                    {
                        if (!lockStatusForEthernetParameters.ContainsKey("EthernetParameters"))
                        {
                            // The group's own lock flag is stored under the key EthernetParameters
                            // beside the per-parameter entries.
                            lockStatusForEthernetParameters.Add("EthernetParameters", node.Attributes["lockedForChanges"].Value);
                        }

                        var childNodes = node.ChildNodes;
                        if (childNodes.Count > 0)
                        {
                            for (int i = 0; i < childNodes.Count; i++)
                            {
                                // An attribute absent on a child stays null; id values must be
                                // unique among the children, as Dictionary.Add throws on a
                                // repeated key, including a second null id.
                                string identifier = null;
                                string lockStatus = null;

                                foreach (XmlAttribute attribute in childNodes[i].Attributes)
                                {
                                    if (attribute.Name == "id")
                                    {
                                        identifier = attribute.Value;
                                    }
                                    else if (attribute.Name == "lockedForChanges")
                                    {
                                        lockStatus = attribute.Value;
                                    }
                                }
                                // Attributes other than id and lockedForChanges are ignored, so
                                // the key maps to the lock string, e.g. Subnet to "false".
                                lockStatusForEthernetParameters.Add(identifier, lockStatus);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method will read the selected values of , IP address, Subnet mask, gateway and gateway address of drive.
        /// </summary>
        private void ReadValueOfEthernetParameters(string controlParameters, out Dictionary<string, string> valueOfEthernetParameters)
        {
            // Same walk as ReadLockedForChanges, but each child yields its value attribute; the
            // EthernetParameters key still holds the group's lockedForChanges flag.
            valueOfEthernetParameters = new Dictionary<string, string>();

            XmlDocument xmldocument = new XmlDocument();
            xmldocument.XmlResolver = null;
            xmldocument.LoadXml(controlParameters);

            if (xmldocument.DocumentElement.ChildNodes.Count > 0)
            {
                foreach (XmlNode node in xmldocument.DocumentElement.ChildNodes)
                {
                    if (node.Attributes["id"].Value == "EthernetParameters")
                    {
                        if (!valueOfEthernetParameters.ContainsKey("EthernetParameters"))
                        {
                            valueOfEthernetParameters.Add("EthernetParameters", node.Attributes["lockedForChanges"].Value);
                        }

                        var childNodes = node.ChildNodes;
                        if (childNodes.Count > 0)
                        {
                            for (int i = 0; i < childNodes.Count; i++)
                            {
                                string identifier = null;
                                string value = null;

                                foreach (XmlAttribute attribute in childNodes[i].Attributes)
                                {
                                    if (attribute.Name == "id")
                                    {
                                        identifier = attribute.Value;
                                    }
                                    else if (attribute.Name.ToLowerInvariant() == "value")    //This is to support in IPS, IPT and IPA, the attribute name is Value and in remaining it is value
                                    {
                                        value = attribute.Value;
                                    }
                                }
                                // A child lacking a value attribute maps to null, which
                                // UpdateValuesForEthernetParameters then writes into the control's
                                // Text.
                                valueOfEthernetParameters.Add(identifier, value);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method to fetch the ControlParameters attribute
        /// </summary>
        private void CheckForControlParameterAttributeValue()
        {
            // Relative path of the ControlParameters attribute inside the system device model
            // located by the second path below.
            string controlParameterPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ControlParameters";
            string controlParameterAttributePath = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
            // No lookup is attempted without a kernel and domain id, leaving
            // controlParametersAttribute null.
            if (kernel != null && kernel.DomainId != null)
            {
                // The element is addressed as domain id followed by the system device model
                // suffix; any other element type gives null through the as cast.
                var element = kernel.ElementsProvider.GetElement(kernel.DomainId + controlParameterAttributePath) as ParametersManagerBrick;
                if (element != null)
                {
                    this.controlParametersAttribute = element.GetElement(controlParameterPath) as IAttribute;
                }
            }
        }

        /// <summary>
        /// This notification method fire events to update the IPM values from drive when it is changed in front end
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="newValue"></param>
        protected override void ThreadSafeNotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            // Only the IP mode combo is intercepted: its new value is converted to ushort and
            // relinks the address controls before every notification is passed on to the base.
            if (objectId == cmbIPMode)
            {
                UpdateIPMState(System.Convert.ToUInt16(newValue));
            }
            base.ThreadSafeNotificationLinkedDataHasChanged(objectId, newValue);
        }

        /// <summary>
        /// This method updates the linking of MAC Address textbox for each field according to IDN table.
        /// This method provides controls of Unlinking MAC Address textbox
        /// </summary>
        /// <param name="linkState">Whether the controls are in linking mode or in unlinking mode</param>
        /// <param name="textBox">Description of component involved in the feature (== to the attribute in
        /// atf)</param>
        /// <param name="itemToLink">The pass of the attribute</param>
        protected void LinkMacAddress(bool linkState, System.Windows.Forms.TextBox textBox, string itemToLink)
        {
            // When linking, the Tag is replaced by a fresh three-word array that UpdateMacAddress
            // fills as each word's value arrives.
            if (linkState)
            {
                textBox.Tag = new ushort[_NbBytesForMacAddress];
                for (int nParamId = 0; nParamId < _NbBytesForMacAddress; nParamId++)
                {
                    // Each word gets its own Identifier (same text box, index 0 to 2) bound to the
                    // path formatted with index plus one, e.g. index 0 to PRM#MAC1.
                    Identifier textId = new Identifier(textBox, nParamId);
                    RegisterLink(textId, string.Format(itemToLink, nParamId + 1));
                }
            }
            else
            {
                // Unlinking clears the Tag and unregisters the same three identifiers used when
                // linking.
                textBox.Tag = null;
                for (int nParamId = 0; nParamId < _NbBytesForMacAddress; nParamId++)
                {
                    Identifier textId = new Identifier(textBox, nParamId);
                    UnRegisterLink(textId);
                }
            }
        }

        /// <summary>
        /// This method helps in linking the textbox.
        /// </summary>
        /// <param name="linkState">Whether the controls are in linking mode or in unlinking mode</param>
        /// <param name="textBox">Description of component involved in the feature (== to the attribute in
        /// atf)</param>
        /// <param name="itemToLink">The pass of the attribute</param>
        protected void LinkTextBoxControl(bool linkState, System.Windows.Forms.TextBox textBox, string itemToLink)
        {
            if (linkState)
            {
                Identifier panelId;
                // A single Identifier with index 0 ties the whole text box to one attribute path.
                panelId = new Identifier(textBox, 0);
                GetGlobalPath(itemToLink);
                RegisterLink(panelId, itemToLink);
            }
            else
            {
                Identifier panelId = new Identifier(textBox, 0);
                // The Tag is cleared on unlink, so UpateTextBoxWithEnumValue afterwards finds no
                // attribute and leaves the text unchanged.
                textBox.Tag = null;
                UnRegisterLink(panelId);
            }
        }

        /// <summary>
        /// This will update IPM state accordingly.
        /// </summary>
        /// <param name="impValue">Provide integer representation of drive IPM enum</param>
        private void UpdateIPMState(ushort impValue)
        {
            // Value 0 is fixed addressing; the IPA/IPS/IPT links are removed before the
            // IPC/IPM/IPG links are added so each control has one binding at a time.
            if (impValue == 0) //Provides IPM state as fixed
            {
                LinkIPAddressControlLib(false, IPCipAddressControl, EEPROM_IPA_PATH);
                LinkIPAddressControlLib(false, IPMipAddressControl, EEPROM_IPS_PATH);
                LinkIPAddressControlLib(false, IPGipAddressControl, EEPROM_IPT_PATH);
                LinkIPAddressControlLib(true, IPCipAddressControl, EEPROM_IP_ADDRESS_PATH);
                LinkIPAddressControlLib(true, IPMipAddressControl, EEPROM_IP_MASK_PATH);
                LinkIPAddressControlLib(true, IPGipAddressControl, EEPROM_IP_GATEWAY_PATH);

                // Labels name the parameter set now shown, so the user can tell which of the two
                // address sets is bound.
                lbIpCard.Text = "IP Card (IPC) :";
                lbIPMask.Text = "IP Mask (IPM) :";
                lbIPGate.Text = "IP Gate (IPG) :";
                // With ControlParameters XML present, per-parameter lock flags decide enablement;
                // without it all three address controls become editable.
                if (controlParametersAttribute != null && !string.IsNullOrEmpty(controlParametersAttribute.AsString()))
                {
                    UpdateControlEnableState();
                    IPGipAddressControl.Visible = true;
                    lbIPGate.Visible = true;
                }
                else
                {
                    IPCipAddressControl.Enabled = true;
                    IPMipAddressControl.Enabled = true;
                    IPGipAddressControl.Enabled = true;
                    IPGipAddressControl.Visible = true;
                    lbIPGate.Visible = true;
                }
            }
            else //Provides IPM state BootP/DHCP/DHCPandStore
            {
                // Any nonzero mode binds the controls to the IPA/IPS/IPT set read-only, and the
                // gateway control and its label are hidden.
                LinkIPAddressControlLib(false, IPCipAddressControl, EEPROM_IP_ADDRESS_PATH);
                LinkIPAddressControlLib(false, IPMipAddressControl, EEPROM_IP_MASK_PATH);
                LinkIPAddressControlLib(false, IPGipAddressControl, EEPROM_IP_GATEWAY_PATH);
                LinkIPAddressControlLib(true, IPCipAddressControl, EEPROM_IPA_PATH);
                LinkIPAddressControlLib(true, IPMipAddressControl, EEPROM_IPS_PATH);
                LinkIPAddressControlLib(true, IPGipAddressControl, EEPROM_IPT_PATH);

                lbIpCard.Text = "IP Card (IPA) :";
                lbIPMask.Text = "IP Mask (IPS) :";
                lbIPGate.Text = "IP Gate (IPT) :";
                IPCipAddressControl.Enabled = false;
                IPMipAddressControl.Enabled = false;
                IPGipAddressControl.Enabled = false;
                IPGipAddressControl.Visible = false;
                lbIPGate.Visible = false;
            }
        }

        /// <summary>
        /// Fill the MAC address textbox from the stored MAC address words
        /// </summary>
        /// <param name="textBox"></param>
        /// <param name="panParamId"></param>
        /// <param name="panParamVal"></param>
        private void UpdateMacAddress(System.Windows.Forms.TextBox textBox, int panParamId, ushort panParamVal)
        {
            // The Tag must be the three-word array set by LinkMacAddress; panParamId selects which
            // word receives the new value before the whole address is rebuilt.
            ushort[] nMacAddr = (ushort[])textBox.Tag;

            StringBuilder sb = new StringBuilder();
            StringBuilder sbDispMacAddr = new StringBuilder();

            string wordHex;
            string highByteHex, lowByteHex;
            int j;

            nMacAddr[panParamId] = panParamVal;

            for (int i = 0; i < _NbBytesForMacAddress; i++)
            {
                // Each word is written as four hex digits and its two bytes swapped; words 0x1234,
                // 0x5678, 0x9ABC give "3412", "7856" and "BC9A", concatenated to "34127856BC9A".
                wordHex = nMacAddr[i].ToString("X").PadLeft(4, '0');   // MAC Address
                highByteHex = wordHex.Substring(0, 2);
                lowByteHex = wordHex.Substring(2, 2);           
                sb.Append(lowByteHex + highByteHex); // Concatenate addresses                
            }
            j = 0;
            if (sb != null)
            {
                foreach (char c in sb.ToString())
                {
                    sbDispMacAddr.Append(c);
                    // A dot follows every second character while the count is below 11, so the
                    // twelve digits become "34.12.78.56.BC.9A" with no trailing dot.
                    if (++j % 2 == 0 && (j < 11))
                    {
                        sbDispMacAddr.Append('.');
                    }
                }
            }
            textBox.Text = sbDispMacAddr.ToString();
        }

        /// <summary>
        /// Populate combobox 
        /// </summary>
        /// <param name="attributeFullPath">Absolute path to the PLC current parameter attribute</param>
        /// <param name="comboBox">The combobox to populate</param>
        private void PopulateCombobox(string attributeFullPath, ComboBox comboBox)
        {
            // The value change subscription is made on each call, so calling this again for the
            // same attribute adds another AccessManager_ValueChanged handler.
            var AccessMgtAttribute = ParametersManager.Valorizations.ElementPath.GetAttribute(attributeFullPath, kernel);
            var serviceResult = kernel.ServicesManager.ExecuteInternalService("ParametersManagerServices", (PMServicesType.GetEnumerationValues), AccessMgtAttribute);
            // Get all possible values of the PLC security attribute : associated to a combobox, all possible values will be populate
            AccessMgtAttribute.ValueChanged += AccessManager_ValueChanged;

            // The first service call returns every enumeration entry as a StringCollection;
            // nothing is bound and no current value is selected when the result is null or empty.
            if (serviceResult != null && serviceResult.Length != 0 && serviceResult[0] != null)
            {
                var values = serviceResult[0] as System.Collections.Specialized.StringCollection;
                if (values != null)
                {
                    //To remove extra custom VALUE_DEFAULT_EXPECTED_WITH_ONLY_SERIAL_LINK
                    values.RemoveAt(0);
                    // When DataSource is bound, SelectedValueChanged may fire, but
                    // OnSelectedValueChanged ignores it while _previouslySelectedValue is still
                    // empty.
                    comboBox.DataSource = values;
                }

                // The second call fetches the current value, which becomes both the selected item
                // and the baseline that later selections are compared against.
                serviceResult = kernel.ServicesManager.ExecuteInternalService("ParametersManagerServices", (PMServicesType.GetEnumerationValue), AccessMgtAttribute);
                // Get the attributes that will be used to text display to combobox items
                if (serviceResult != null && serviceResult.Length != 0 && serviceResult[0] != null)
                {
                    comboBox.SelectedItem = _previouslySelectedValue = serviceResult[0] as String;
                }
            }

        }
        /// <summary>
        /// Last accepted policy text shared by both cmb_SPOL handlers; while it is empty
        /// OnSelectedValueChanged writes nothing.
        /// </summary>
        private string _previouslySelectedValue = string.Empty;

        /// <summary>
        /// The code compares cmb_SPOL.SelectedIndex with these numbers, so after the first entry is
        /// removed the list must keep NO at index 0 and YES at index 1; the same numbers decode the
        /// attribute value.
        /// </summary>
        public enum PolicyMode
        {
            YES = 1,
            NO = 0
        }

        /// <summary>
        /// This method is responsible for update the <see cref="cmb_SPOL"/> enable status
        /// </summary>
        private void UpdateAccessManagementEnableState()
        {
            // Disabled whenever the attribute is missing or false.
            this.cmb_SPOL.Enabled = this.isCalSupportedOBStateAttribute != null && this.isCalSupportedOBStateAttribute.AsBoolean();
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke; it copies the new policy into the environment
        /// attribute and shows its displayed text in the combo.
        /// </summary>
        private void AccessManager_ValueChanged(object sender, IAttribute attribute)
        {
            if (InvokeRequired == true)
            {
                BeginInvoke((MethodInvoker)(() =>
                {
                    AccessManager_ValueChanged(sender, attribute);
                }));
            }
            else
            {
                envAccessManagerAttribute?.ChangeFrom(this, attribute?.AsObject()); // access management synchronisation
                this.cmb_SPOL.Text = attribute?.AsDisplayedValue();
            }
        }

        /// <summary>
        /// Fires only for user-committed selections; the confirmation dialogs here can restore the
        /// combo to _previouslySelectedValue.
        /// </summary>
        private void OnSelectionChangeCommitted(object sender, EventArgs e)
        {
            if (!_previouslySelectedValue.Equals(cmb_SPOL?.SelectedItem?.ToString()))
            {
                // Choosing YES shows the warning dialog, and a first result of 0 restores the
                // previous item and skips the online check; a null result from a missing function
                // manager leaves the choice in place.
                if((sender as ComboBox).SelectedIndex.Equals((int)PolicyMode.YES))
                {
                    // display message
                    object[] result = this._functionManager?.DisplayComplexDialogBoxNoBorder("SecureAccessManagerWarningDialog");

                    //if DTM dialog box "SecureAccessManagerWarningDialog" not confirm, then set back to previous value
                    if(result != null && result.Length > 0 && result[0].Equals(0))
                    {
                        //if user not confirm the dialog, restore combobox value to previous one.
                        (sender as ComboBox).SelectedItem = _previouslySelectedValue;
                        return;
                    }
                }
            }
            ////Attribut parameter wich indicates if the current device is online or offline
            if (this.IsOnline)
            {
                // Only when online, switching to NO shows a second warning that also receives the
                // PS3 FDT flag; a result of 0 or Cancel restores the previous item.
                if (!_previouslySelectedValue.Equals(cmb_SPOL?.SelectedItem?.ToString()))
                {
                    if ((sender as ComboBox).SelectedIndex.Equals((int)PolicyMode.NO))
                    {
                        // display message so value will be changed
                        object[] result = this._functionManager?.DisplayComplexDialogBoxNoBorder("CALUserAuthenticationChangeWarning", this.isPs3FDTAttribute?.AsBoolean());

                        if (result != null && result.Length > 0)
                        {
                            //if user cancel or close the dialog, restore combobox value to previous one.
                            if (result[0].Equals(0) || result[0].Equals(DialogBoxResult.Cancel))
                            {
                                (sender as ComboBox).SelectedItem = _previouslySelectedValue;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the new policy only when both the baseline and the selection are non-empty and
        /// differ from each other.
        /// </summary>
        private void OnSelectedValueChanged(object sender, EventArgs e)
        {
            // Synchronize selected policy
            var selection = (sender as ComboBox)?.SelectedItem?.ToString();
            if (!string.IsNullOrEmpty(_previouslySelectedValue) && !string.IsNullOrEmpty(selection))
            {
                if (!_previouslySelectedValue.Equals(selection))
                {
                    // Get sender attribute
                    IAttribute attribute = ElementPath.GetAttribute(string.Format(AccessManage_ATTRIBUTE_PATH, kernel?.DomainId), kernel);
                    if (attribute != null)
                    {
                        // The baseline is updated before the write, so a re-entrant
                        // SelectedValueChanged caused by the write sees no difference and returns
                        // early.
                        _previouslySelectedValue = selection;
                        //Enum syncronisation with combobox + write to device
                        if (attribute.ChangeFromDisplayedString(this, selection) && IsOnline)
                        {
                            // The written value is parsed as an invariant integer; 1 gives mode
                            // true, and 0 or an unparsable value gives false, because TryParse
                            // leaves policy at 0 on failure.
                            int.TryParse(attribute.AsObject().ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int policy);
                            bool mode = policy == (int)PolicyMode.YES;
                            // The channel policy is pushed to the option slot only when the device
                            // is online and the secure connect service is registered.
                            if (kernel != null && kernel.ServicesManager.SynchronousServiceRegistered("SecureConnectManagerService"))
                            {
                                kernel.ServicesManager.ExecuteInternalService("SecureConnectManagerService",
                                    "SetSecureChannelPolicy",
                                     mode, SlotId.Option);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps cmb_SPOL's enabled state in step with the CAL-support attribute whenever its value
        /// changes.
        /// </summary>
        private void IsCalSupportedOBStateAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            UpdateAccessManagementEnableState();
        }
        #endregion Private Method

        #region Cyident

        /// <summary>
        /// Checking the box shows the IPAV warning, and only a first result of 1 keeps it checked;
        /// any other answer unchecks it, which raises this handler again through the unchecked
        /// branch.
        /// </summary>
        private void cbIPAV_CheckedChanged(object sender, EventArgs e)
        {
            var cb = sender as CheckBox;

            if (cb.Checked)
            {
                var result = _functionManager?.DisplayComplexDialogBoxNoBorder("IPAVWarningDialog");
                if (result != null && result[0] != null && result[0].Equals(1))
                {
                    //yes
                    enableIPARGroup(cb.Checked);
                }
                else
                {
                    cb.Checked = false;
                    enableIPARGroup(cb.Checked);
                }
            }
            else
            {
                enableIPARGroup(cb.Checked);                
            }
        }


        /// <summary>
        /// Change the look or IPAR group according to activation
        /// </summary>
        /// <param name="value"></param>
        private void enableIPARGroup(Boolean value)
        {
            // Only the APSI numeric box and label1 follow the checkbox; the other timer controls
            // are not affected.
            apsiNumericUpDown.Enabled = value;
            label1.Enabled = value;
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal, before the base class
            // releases its own resources.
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ATH2xxDtmOBBacnetSettingPanel));
            this.apsiNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.lbIPGate = new System.Windows.Forms.Label();
            this.lbIPMask = new System.Windows.Forms.Label();
            this.cmbIPMode = new System.Windows.Forms.ComboBox();
            this.lbIPMode = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.apsiLabel = new System.Windows.Forms.Label();
            this.aptiLabel = new System.Windows.Forms.Label();
            this.battLabel = new System.Windows.Forms.Label();
            this.IPMastermode = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.baiuNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.battNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.baohNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.baolNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.apriNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.aptiNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.IPGipAddressControl = new IPAddressControlLib.IPAddressControl();
            this.IPMipAddressControl = new IPAddressControlLib.IPAddressControl();
            this.IPCipAddressControl = new IPAddressControlLib.IPAddressControl();
            this.lbIpCard = new System.Windows.Forms.Label();
            this.infoProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.cmb_SPOL = new System.Windows.Forms.ComboBox();
            this.lblAccessManagement = new System.Windows.Forms.Label();
            this.lblSecurityInformation = new System.Windows.Forms.Label();
            this.grpSecurity = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.apsiNumericUpDown)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.baiuNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.battNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baohNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baolNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.apriNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aptiNumericUpDown)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoProvider)).BeginInit();
            this.grpSecurity.SuspendLayout();
            this.SuspendLayout();
            // 
            // apsiNumericUpDown
            // 
            this.apsiNumericUpDown.DecimalPlaces = 1;
            this.apsiNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(this.apsiNumericUpDown, "apsiNumericUpDown");
            this.apsiNumericUpDown.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.apsiNumericUpDown.Name = "apsiNumericUpDown";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lbIPGate
            // 
            resources.ApplyResources(this.lbIPGate, "lbIPGate");
            this.lbIPGate.Name = "lbIPGate";
            // 
            // lbIPMask
            // 
            resources.ApplyResources(this.lbIPMask, "lbIPMask");
            this.lbIPMask.Name = "lbIPMask";
            // 
            // cmbIPMode
            // 
            this.cmbIPMode.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbIPMode.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbIPMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIPMode.FormattingEnabled = true;
            resources.ApplyResources(this.cmbIPMode, "cmbIPMode");
            this.cmbIPMode.Name = "cmbIPMode";
            // 
            // lbIPMode
            // 
            resources.ApplyResources(this.lbIPMode, "lbIPMode");
            this.lbIPMode.BackColor = System.Drawing.Color.Transparent;
            this.lbIPMode.Name = "lbIPMode";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.apsiLabel);
            this.groupBox2.Controls.Add(this.aptiLabel);
            this.groupBox2.Controls.Add(this.battLabel);
            this.groupBox2.Controls.Add(this.IPMastermode);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.baiuNumericUpDown);
            this.groupBox2.Controls.Add(this.battNumericUpDown);
            this.groupBox2.Controls.Add(this.baohNumericUpDown);
            this.groupBox2.Controls.Add(this.baolNumericUpDown);
            this.groupBox2.Controls.Add(this.apriNumericUpDown);
            this.groupBox2.Controls.Add(this.aptiNumericUpDown);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.apsiNumericUpDown);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // apsiLabel
            // 
            resources.ApplyResources(this.apsiLabel, "apsiLabel");
            this.apsiLabel.Name = "apsiLabel";
            // 
            // aptiLabel
            // 
            resources.ApplyResources(this.aptiLabel, "aptiLabel");
            this.aptiLabel.Name = "aptiLabel";
            // 
            // battLabel
            // 
            resources.ApplyResources(this.battLabel, "battLabel");
            this.battLabel.Name = "battLabel";
            // 
            // IPMastermode
            // 
            this.IPMastermode.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.IPMastermode.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.IPMastermode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IPMastermode.FormattingEnabled = true;
            resources.ApplyResources(this.IPMastermode, "IPMastermode");
            this.IPMastermode.Name = "IPMastermode";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Name = "label7";
            // 
            // baiuNumericUpDown
            // 
            resources.ApplyResources(this.baiuNumericUpDown, "baiuNumericUpDown");
            this.baiuNumericUpDown.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.baiuNumericUpDown.Name = "baiuNumericUpDown";
            // 
            // battNumericUpDown
            // 
            this.battNumericUpDown.DecimalPlaces = 1;
            this.battNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(this.battNumericUpDown, "battNumericUpDown");
            this.battNumericUpDown.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.battNumericUpDown.Name = "battNumericUpDown";
            // 
            // baohNumericUpDown
            // 
            resources.ApplyResources(this.baohNumericUpDown, "baohNumericUpDown");
            this.baohNumericUpDown.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.baohNumericUpDown.Name = "baohNumericUpDown";
            // 
            // baolNumericUpDown
            // 
            resources.ApplyResources(this.baolNumericUpDown, "baolNumericUpDown");
            this.baolNumericUpDown.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.baolNumericUpDown.Name = "baolNumericUpDown";
            // 
            // apriNumericUpDown
            // 
            resources.ApplyResources(this.apriNumericUpDown, "apriNumericUpDown");
            this.apriNumericUpDown.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.apriNumericUpDown.Name = "apriNumericUpDown";
            // 
            // aptiNumericUpDown
            // 
            this.aptiNumericUpDown.DecimalPlaces = 1;
            this.aptiNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(this.aptiNumericUpDown, "aptiNumericUpDown");
            this.aptiNumericUpDown.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.aptiNumericUpDown.Name = "aptiNumericUpDown";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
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
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.IPGipAddressControl);
            this.groupBox3.Controls.Add(this.IPMipAddressControl);
            this.groupBox3.Controls.Add(this.IPCipAddressControl);
            this.groupBox3.Controls.Add(this.lbIpCard);
            this.groupBox3.Controls.Add(this.lbIPMode);
            this.groupBox3.Controls.Add(this.cmbIPMode);
            this.groupBox3.Controls.Add(this.lbIPMask);
            this.groupBox3.Controls.Add(this.lbIPGate);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // IPGipAddressControl
            // 
            this.IPGipAddressControl.AllowInternalTab = false;
            this.IPGipAddressControl.AutoHeight = true;
            this.IPGipAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.IPGipAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.IPGipAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.IPGipAddressControl, "IPGipAddressControl");
            this.IPGipAddressControl.Name = "IPGipAddressControl";
            this.IPGipAddressControl.ReadOnly = false;
            // 
            // IPMipAddressControl
            // 
            this.IPMipAddressControl.AllowInternalTab = false;
            this.IPMipAddressControl.AutoHeight = true;
            this.IPMipAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.IPMipAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.IPMipAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.IPMipAddressControl, "IPMipAddressControl");
            this.IPMipAddressControl.Name = "IPMipAddressControl";
            this.IPMipAddressControl.ReadOnly = false;
            // 
            // IPCipAddressControl
            // 
            this.IPCipAddressControl.AllowInternalTab = false;
            this.IPCipAddressControl.AutoHeight = true;
            this.IPCipAddressControl.BackColor = System.Drawing.SystemColors.Window;
            this.IPCipAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.IPCipAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.IPCipAddressControl, "IPCipAddressControl");
            this.IPCipAddressControl.Name = "IPCipAddressControl";
            this.IPCipAddressControl.ReadOnly = false;
            // 
            // lbIpCard
            // 
            resources.ApplyResources(this.lbIpCard, "lbIpCard");
            this.lbIpCard.Name = "lbIpCard";
            // 
            // infoProvider
            // 
            this.infoProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.infoProvider.ContainerControl = this;
            resources.ApplyResources(this.infoProvider, "infoProvider");
            // 
            // cmb_SPOL
            // 
            this.cmb_SPOL.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmb_SPOL.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmb_SPOL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_SPOL.FormattingEnabled = true;
            resources.ApplyResources(this.cmb_SPOL, "cmb_SPOL");
            this.cmb_SPOL.Name = "cmb_SPOL";
            this.cmb_SPOL.SelectionChangeCommitted += new System.EventHandler(this.OnSelectionChangeCommitted);
            this.cmb_SPOL.SelectedValueChanged += new System.EventHandler(this.OnSelectedValueChanged);
            // 
            // lblAccessManagement
            // 
            resources.ApplyResources(this.lblAccessManagement, "lblAccessManagement");
            this.lblAccessManagement.Name = "lblAccessManagement";
            // 
            // lblSecurityInformation
            // 
            resources.ApplyResources(this.lblSecurityInformation, "lblSecurityInformation");
            this.lblSecurityInformation.Name = "lblSecurityInformation";
            // 
            // grpSecurity
            // 
            this.grpSecurity.Controls.Add(this.lblSecurityInformation);
            this.grpSecurity.Controls.Add(this.lblAccessManagement);
            this.grpSecurity.Controls.Add(this.cmb_SPOL);
            resources.ApplyResources(this.grpSecurity, "grpSecurity");
            this.grpSecurity.Name = "grpSecurity";
            this.grpSecurity.TabStop = false;
            // 
            // ATH2xxDtmOBBacnetSettingPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.grpSecurity);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Name = "ATH2xxDtmOBBacnetSettingPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            ((System.ComponentModel.ISupportInitialize)(this.apsiNumericUpDown)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.baiuNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.battNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baohNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baolNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.apriNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aptiNumericUpDown)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoProvider)).EndInit();
            this.grpSecurity.ResumeLayout(false);
            this.grpSecurity.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
