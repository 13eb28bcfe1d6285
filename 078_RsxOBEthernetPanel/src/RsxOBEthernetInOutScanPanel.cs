/*
 * Lets the user assign parameters to ten input (IOAI) and ten output (IOAO) Ethernet I/O scanner
 * channels, shown per row as code, description and Modbus address. LinkInterface builds a
 * code-to-ParamInfo map for each direction from the enum attribute of channel 1 and links every
 * row's controls to its channel attribute. BuildLayout must run first: it fetches the function
 * manager that the selection dialog needs, subscribes to attribute changes, sets enable states and
 * collects the add/delete controls once. After that, add and delete events from those controls,
 * and attribute notifications, rewrite a row's three boxes and recompute whether its delete button
 * shows from the row's Code text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using DD.FM.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.DataTypes.Enums;

namespace RsxOBEthernetPanel
{
    public partial class RsxOBEthernetInOutScanPanel : RsxOBFunctionalPanel.RsxOBFunctionalPanel
    {
        /// <summary>
        /// Used both as the board path and as a prefix test on the ETHM value: when that value
        /// starts with this text, SetPanelEnableState disables the whole panel.
        /// </summary>
        private const string OPTION_BOARD_NAME = "Ethernet";

        private const string MODBUS_ADDRESS_PATH = "PRM#{0}|ATB#mbAddress";
        private const string LONG_LABEL_PATH = "PRM#{0}|ATB#LongLabel";

        /// <summary>
        /// {0} is the 1-based channel number, so string.Format(PARAMETERIN_PATH, 3) gives
        /// "PRM#IOAI3|ATB#Value". This matches the designer names IOAI1..IOAI10, which the event
        /// handlers use to build the same path from a control's Name.
        /// </summary>
        private const string PARAMETERIN_PATH = "PRM#IOAI{0}|ATB#Value";
        private const string PARAMETERIN_READONLY_PATH = "PRM#IOAI{0}|ATB#readonly";
        private const string ENABLE_IO_SCANNER_PATH = "PRM#IOSACT|ATB#Value";
        private const string ENABLE_IO_SCANNER_READONLY_PATH = "PRM#IOSACT|ATB#readonly";
        private const string PARAMETEROUT_PATH = "PRM#IOAO{0}|ATB#Value";
        private const string PARAMETEROUT_READONLY_PATH = "PRM#IOAO{0}|ATB#readonly";
		private const string ETHERNET_PROTOCOL_SETTING_PATH = "PRM#ETHM|ATB#Value";
        /// <summary>
        /// Must equal the length of each row array below, because LinkInterface indexes them from 0
        /// to NB_PARAMETER - 1.
        /// </summary>
        private const int NB_PARAMETER = 10;

        /// <summary>
        /// Row arrays indexed by channel number minus one. The element order in the constructor,
        /// not the designer's order, fixes which control belongs to which channel.
        /// </summary>
        private readonly TextBox[] tbCode;
        private readonly TextBox[] tbOutCode;
        private readonly TextBox[] tbAddress;
        private readonly Label[] tbDescription;
        private readonly TextBox[] tbOutAddress;
        private readonly Label[] tbOutDescription;
        private FunctionsManagerBrick functionManager;
        private IAttribute controlParametersAttribute;

        protected override string OptionBoardName
        {
            get { return OPTION_BOARD_NAME; }
        }

        /// <summary>
        /// Virtual so that a derived panel can point the link loop at other attributes. The add and
        /// delete handlers build their paths from control names, so an override here does not
        /// change what they write.
        /// </summary>
        protected virtual string ParameterInPath
        {
            get { return PARAMETERIN_PATH; }
        }

        protected virtual string ParameterInReadOnlyPath
        {
            get { return PARAMETERIN_READONLY_PATH; }
        }

        protected virtual string ParameterOutPath
        {
            get { return PARAMETEROUT_PATH; }
        }

        protected virtual string ParameterOutReadOnlyPath
        {
            get { return PARAMETEROUT_READONLY_PATH; }
        }

        /// <summary>
        /// Keyed by parameter code. They stay empty until LinkInterface gets both lists; until then
        /// every lookup misses and rows are shown as cleared.
        /// </summary>
        private IDictionary<string, RsxOBFunctionalPanel.ParamInfo> parameterInputAddressLabels = new Dictionary<string, RsxOBFunctionalPanel.ParamInfo>();
        private IDictionary<string, RsxOBFunctionalPanel.ParamInfo> parameterOutputAddressLabels = new Dictionary<string, RsxOBFunctionalPanel.ParamInfo>();
        
        public RsxOBEthernetInOutScanPanel()
        {
            InitializeComponent();
            // The arrays can only be filled after InitializeComponent, because the designer fields
            // are null before it runs.
            tbCode = new TextBox[] { tbIOAI1Code, tbIOAI2Code, tbIOAI3Code, tbIOAI4Code, tbIOAI5Code,
                tbIOAI6Code, tbIOAI7Code, tbIOAI8Code, tbIOAI9Code, tbIOAI10Code};
            tbOutCode = new TextBox[] {tbIOAO1Code, tbIOAO2Code, tbIOAO3Code, tbIOAO4Code , tbIOAO5Code,
                tbIOAO6Code , tbIOAO7Code , tbIOAO8Code, tbIOAO9Code  , tbIOAO10Code };
            tbAddress = new TextBox[] { tbIOAI1Address, tbIOAI2Address, tbIOAI3Address, tbIOAI4Address, tbIOAI5Address,
                     tbIOAI6Address, tbIOAI7Address, tbIOAI8Address, tbIOAI9Address, tbIOAI10Address };
            tbOutAddress = new TextBox[] {tbIOAO1Address, tbIOAO2Address, tbIOAO3Address, tbIOAO4Address , tbIOAO5Address,
                tbIOAO6Address , tbIOAO7Address , tbIOAO8Address, tbIOAO9Address  , tbIOAO10Address } ;
            tbDescription = new Label[] { tbIOAI1Param, tbIOAI2Param, tbIOAI3Param, tbIOAI4Param, tbIOAI5Param,
                tbIOAI6Param, tbIOAI7Param, tbIOAI8Param, tbIOAI9Param, tbIOAI10Param };
            tbOutDescription = new Label[] {tbIOAO1Param, tbIOAO2Param, tbIOAO3Param, tbIOAO4Param, tbIOAO5Param,
                tbIOAO6Param , tbIOAO7Param , tbIOAO8Param, tbIOAO9Param, tbIOAO10Param};
        }

        /// <summary>
        /// Only the linking direction does work beyond the base call; unlinking just delegates.
        /// </summary>
        public override void LinkInterface(bool linkState)
        {
            base.LinkInterface(linkState);
            if (linkState == true)
            {
                SetOptionBoardPath(OPTION_BOARD_NAME);
                // Only channel 1's attribute is read for its list of possible values, and the
                // resulting map serves all ten channels of that direction.
                IEnumerableAttribute parameterInList = GetParameterListForPanel(string.Format(ParameterInPath, 1));
                IEnumerableAttribute parameterOutList = GetParameterListForPanel(string.Format(ParameterOutPath, 1));
                // If either list is missing, both maps keep their previous contents, which at
                // first means empty.
                if (parameterInList != null && parameterOutList != null)
                {
                    parameterInputAddressLabels = CreateParametersList(parameterInList);
                    parameterOutputAddressLabels = CreateParametersList(parameterOutList);
                }

                for (int i = 0; i < NB_PARAMETER; i++)
                {
                    LinkControlGeneric(linkState, tbCode[i], string.Format(ParameterInPath, i + 1), parameterInputAddressLabels);
                    LinkControlGeneric(linkState, tbAddress[i], string.Format(ParameterInPath, i + 1), parameterInputAddressLabels);
                    LinkControlGeneric(linkState, tbDescription[i], string.Format(ParameterInPath, i + 1), parameterInputAddressLabels);
                    LinkControlGeneric(linkState, tbOutCode[i], string.Format(ParameterOutPath, i + 1), parameterOutputAddressLabels);
                    LinkControlGeneric(linkState, tbOutAddress[i], string.Format(ParameterOutPath, i + 1), parameterOutputAddressLabels);
                    LinkControlGeneric(linkState, tbOutDescription[i], string.Format(ParameterOutPath, i + 1), parameterOutputAddressLabels);

                }
                // The checkbox value follows IOSACT, and its enabled state follows the matching
                // readonly attribute.
                LinkCheckBox(linkState, chkEnableIoScan, ENABLE_IO_SCANNER_PATH);
                LinkCheckBoxEnableState(chkEnableIoScan, ENABLE_IO_SCANNER_READONLY_PATH);
            }
        }
        /// <summary>
        /// Turns every displayed value of the enum into a ParamInfo whose address is the enum's
        /// UInt16 value for that code. For example, displayed "Motor speed" with code "SPD" and
        /// value 3201 gives the key "SPD" mapped to ("SPD", 3201, "Motor speed"). The attribute
        /// must be a UInt16 enum attribute for the casts to hold.
        /// </summary>
        private IDictionary<string, RsxOBFunctionalPanel.ParamInfo> CreateParametersList(IEnumerableAttribute parameterList)
        {
            string code = string.Empty;
            ushort mbAddress = 0;
            string description = string.Empty;
            RsxOBFunctionalPanel.ParamInfo parameterInfo = new RsxOBFunctionalPanel.ParamInfo(code, mbAddress, description);
            IDictionary<string, RsxOBFunctionalPanel.ParamInfo> paraMap = new Dictionary<string, RsxOBFunctionalPanel.ParamInfo>();
            UInt16EnumAttribute parameterBool = parameterList as UInt16EnumAttribute;
            foreach (string possibleValue in parameterList.GetPossibleDisplayedValues())
            {
                description = possibleValue;
                code = parameterList.GetCodeValueFromDisplayedValue(possibleValue);
                mbAddress = (UInt16)(((parameterBool as ParametersManager.Valorizations.Attributes.Attribute).DataType as EnumType<UInt16>).GetValueByCode(code).AsObject());
                // Entries whose value is 0 are left out, so they never appear in the dialog and
                // always miss on lookup.
                if (mbAddress != 0)
                {
                    parameterInfo = new RsxOBFunctionalPanel.ParamInfo(code, mbAddress, description);
                    // On duplicate codes the first displayed value wins.
                    if (!paraMap.ContainsKey(code))
                    {
                        paraMap.Add(code, parameterInfo);
                    }
                }
            }
            return paraMap;
        }

        protected override void ThreadSafeNotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            // Calls the base's Adv variant. When the linked checkbox changes, the group-box enable
            // state is recomputed to match it.
            base.ThreadSafeNotificationLinkedDataHasChangedAdv(objectId, newValue);
            if (objectId == chkEnableIoScan)
            {
                UpdateEnableIoScanState();
            }
        }

        /// <summary>
        /// Null until PopulateControlsAndUpdateValuesToPanel runs. BuildLayout checks for null so
        /// that these collections are filled only once.
        /// </summary>
        public Collection<RsxOBFunctionalPanel.AddDeleteChannelParameter> InputScannerAddDeleteControls { get; private set; }
        public Collection<RsxOBFunctionalPanel.AddDeleteChannelParameter> OutputScannerAddDeleteControls { get; private set; }
        protected override void BuildLayout()
        {
            // SetControlsRemoved and OnParameterAssigned need this: ShowParameterSelectionDialog
            // calls it, so add events must not arrive before BuildLayout.
            functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(kernel.DomainId + "#FunctionModule#FunctionModule.DD.UserFunctions");
            ChannelToBeUpdatedInDerivedClassControlEvent += RsxOBEthernetInOutScanPanel_ChannelToBeUpdatedInDerivedClassControlEvent;
			// Subscribes to the user-control-parameters attribute before the first
			// UpdateEnableIOState, so later changes to it refresh the checkbox's enabled state.
			CheckForControlParameterAttributeValue();
            SetOptionBoardPath();
			string valueOFEthmAttribute = GetEthmAttributeValue(ETHERNET_PROTOCOL_SETTING_PATH);
            SetPanelEnableState(valueOFEthmAttribute);
            UpdateEnableIOState();
            // Applies the checkbox's current state to both group boxes: checked locks them,
            // unchecked makes them editable.
            UpdateEnableIoScanState();
            if (InputScannerAddDeleteControls == null && OutputScannerAddDeleteControls == null)
            {
                PopulateControlsAndUpdateValuesToPanel();
            }
        }


        /// <summary>
        /// Handles an attribute change for one channel. attributeId is a channel name such as
        /// "IOAO3" and attributeValue is a parameter code. Non-UI threads are marshalled with
        /// BeginInvoke, which re-enters this method on the UI thread.
        /// </summary>
        private void RsxOBEthernetInOutScanPanel_ChannelToBeUpdatedInDerivedClassControlEvent(string attributeId, string attributeValue)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker ThreadCallSafeDelegate = delegate()
                {
                    RsxOBEthernetInOutScanPanel_ChannelToBeUpdatedInDerivedClassControlEvent(attributeId, attributeValue);
                };
                this.BeginInvoke(ThreadCallSafeDelegate);
                return;
            }
            RsxOBFunctionalPanel.ParamInfo parameterInfo = new RsxOBFunctionalPanel.ParamInfo("",0,"");

            // Any id not starting with "IOAO" is treated as an input channel.
            if (attributeId.StartsWith("IOAO"))
            {
                // TryGetValue leaves parameterInfo null on a miss, including an unknown code or an
                // empty map. The row is then cleared with address "0".
                parameterOutputAddressLabels.TryGetValue(attributeValue, out parameterInfo);
                if (parameterInfo != null)
                {
                    // Control names are built as "tb" + channel + suffix, for example
                    // "tbIOAO3Code", so they must match the designer names exactly.
                    outputBox.Controls["tb" + attributeId + "Code"].Text = parameterInfo.mnemo;
                    outputBox.Controls["tb" + attributeId + "Param"].Text = parameterInfo.description;
                    outputBox.Controls["tb" + attributeId + "Address"].Text = parameterInfo.mbAddress.ToString();
                }
                else
                {
                    outputBox.Controls["tb" + attributeId + "Code"].Text = string.Empty;
                    outputBox.Controls["tb" + attributeId + "Param"].Text = string.Empty;
                    outputBox.Controls["tb" + attributeId + "Address"].Text = "0";
                }
                // Delete-button visibility is recomputed from the Code box text just written.
                SetControlVisibility(OutputScannerAddDeleteControls);
            }
            else
            {
                parameterInputAddressLabels.TryGetValue(attributeValue, out parameterInfo);
                if (parameterInfo != null)
                {
                    inputBox.Controls["tb" + attributeId + "Code"].Text = parameterInfo.mnemo;
                    inputBox.Controls["tb" + attributeId + "Param"].Text = parameterInfo.description;
                    inputBox.Controls["tb" + attributeId + "Address"].Text = parameterInfo.mbAddress.ToString();
                }
                else
                {
                    inputBox.Controls["tb" + attributeId + "Code"].Text = string.Empty;
                    inputBox.Controls["tb" + attributeId + "Param"].Text = string.Empty;
                    inputBox.Controls["tb" + attributeId + "Address"].Text = "0";
                }
                SetControlVisibility(InputScannerAddDeleteControls);
            }
        }

        /// <summary>
        /// Builds fresh collections, then sets each delete button's visibility from whatever its
        /// Code box already holds.
        /// </summary>
        private void PopulateControlsAndUpdateValuesToPanel()
        {
            InputScannerAddDeleteControls = new Collection<RsxOBFunctionalPanel.AddDeleteChannelParameter>();
            OutputScannerAddDeleteControls = new Collection<RsxOBFunctionalPanel.AddDeleteChannelParameter>();
            PopulateIOParamSetControlsList(inputPanel);
            PopulateIOParamSetControlsList(outputPanel);
            SetControlVisibility(OutputScannerAddDeleteControls);
            SetControlVisibility(InputScannerAddDeleteControls);
        }

        /// <summary>
        /// Every child of the panel is added in the panel's Controls order, which is the designer
        /// order (10, 9, 2, 1, …), not channel order. A panel is treated as the input panel only if
        /// its Name is exactly "inputPanel"; any other panel feeds the output collection.
        /// </summary>
        protected void PopulateIOParamSetControlsList(Panel controlPanel)
        {
            RsxOBFunctionalPanel.AddDeleteChannelParameter control;
            foreach (Control controlPan in controlPanel.Controls)
            {
                control = controlPan as RsxOBFunctionalPanel.AddDeleteChannelParameter;
                if (controlPanel.Name.Equals("inputPanel"))
                {
                    InputScannerAddDeleteControls.Add(control);
                }
                else
                {
                    OutputScannerAddDeleteControls.Add(control);
                }
            }
        }

        private void SetPanelEnableState(string valueOFEthmAttribute)
        {
            // The comparison is case-sensitive, and a matching ETHM value disables every child
            // control as well.
            if (valueOFEthmAttribute.StartsWith(OPTION_BOARD_NAME))
            {
                this.Enabled = false;
            }
            else
            {
                this.Enabled = true;
            }
        }

        private void CheckForControlParameterAttributeValue()
        {
            var parameterDescriptionPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#UserControlParameters";

            var parameterManagerId = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";

            // Without a kernel, a domain or the parameter brick, nothing is subscribed,
            // controlParametersAttribute stays null, and DestroyLayout then skips the unsubscribe.
            if (kernel != null && kernel.DomainId != null)
            {
                var parameterBrick = kernel.ElementsProvider.GetElement(kernel.DomainId + parameterManagerId) as ParametersManagerBrick;
                if (parameterBrick != null)
                {
                    controlParametersAttribute = parameterBrick.GetElement(parameterDescriptionPath) as IAttribute;
                    controlParametersAttribute.ValueChanged += new IAttributeValueChangedHandler(controlParametersAttribute_ValueChanged);
                }
            }
        }

        void controlParametersAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            UpdateEnableIOState();
        }

        private void UpdateEnableIOState()
        {
            // Resets the board path to this board before the path-based enable-state call.
            SetOptionBoardPath(OPTION_BOARD_NAME);
            LinkCheckBoxEnableState(chkEnableIoScan, ENABLE_IO_SCANNER_READONLY_PATH);
        }

        private void UpdateEnableIoScanState()
        {
            if (chkEnableIoScan.Checked)
            {
                inputBox.Enabled = false;
                outputBox.Enabled = false;
            }
            else
            {
                inputBox.Enabled = true;
                outputBox.Enabled = true;
            }
        }

        /// <summary>
        /// Removing a newly created delegate works because delegates compare equal by target and
        /// method, so this detaches the handler added in CheckForControlParameterAttributeValue.
        /// </summary>
        public override void DestroyLayout()
        {
            if (controlParametersAttribute != null)
            {
                controlParametersAttribute.ValueChanged -= new IAttributeValueChangedHandler(controlParametersAttribute_ValueChanged);
            }
        }

        /// <summary>
        /// e.Value[0] carries the channel name and e.Value[1] the button caption passed to the
        /// dialog. A channel name containing "IOAI" selects the input map; anything else selects
        /// the output map.
        /// </summary>
        void OnParameterAssigned(object sender, RsxOBFunctionalPanel.EventArgs<string> e)
        {
            string addedParameter;
            if (e.Value[0].ToString().Contains("IOAI"))
            {
                addedParameter = ShowParameterSelectionDialog(parameterInputAddressLabels, e.Value[1].ToString());
            }
            else 
            {
                addedParameter = ShowParameterSelectionDialog(parameterOutputAddressLabels, e.Value[1].ToString());
            }

            // A cancelled or empty selection leaves the row and its attribute untouched. The
            // editing flag below is still set either way.
            if (!string.IsNullOrEmpty(addedParameter))
            {
                UpdateToTextBoxControl(addedParameter, sender);
            }
            SetParameterEditingAttribute(e.Value[0].ToString().Trim(), true);
        }

        private void UpdateToTextBoxControl(string addedParameter, object sender)
        {
            // The row's boxes are "tb" + IOChannelName + suffix. The group box is chosen from the
            // Tag, which holds the row's Code box name, such as "tbIOAI3Code".
            RsxOBFunctionalPanel.AddDeleteChannelParameter controlSender = sender as RsxOBFunctionalPanel.AddDeleteChannelParameter;
            string controlToUpdate = "tb" + controlSender.IOChannelName;
            if (controlSender.Tag.ToString().Contains("IOAI"))
            {
                UpdateTextBoxValueInGroup(inputBox, controlToUpdate, addedParameter);
            }
            else 
            {
                UpdateTextBoxValueInGroup(outputBox, controlToUpdate, addedParameter);
            }

            SetOptionBoardPath(OPTION_BOARD_NAME);
            // The dialog result has the form code:description:address, and only the trimmed code
            // is written to "PRM#<Name>|ATB#Value". For example, "SPD:Motor speed:3201" stores
            // "SPD".
            UpdateValueForModbusIOChannel(addedParameter.Split(':')[0].Trim(), "PRM#" + controlSender.Name + "|ATB#Value");
            // The Code box was just filled, so this makes the delete button visible.
            SetVisibililtyForDeleteControl(controlSender);
        }

        /// <summary>
        /// Fields are taken by position after splitting on ':', so the description part must
        /// contain no colon. An empty value clears code and description and sets the address to
        /// "0", the same cleared state the notification handler writes on a miss.
        /// </summary>
        private void UpdateTextBoxValueInGroup(GroupBox groupBox, string textboxToUpdate, string addedParameter)
        {
            if (!string.IsNullOrEmpty(addedParameter))
            {
                groupBox.Controls[textboxToUpdate + "Code"].Text = addedParameter.Split(':')[0];
                groupBox.Controls[textboxToUpdate + "Param"].Text = addedParameter.Split(':')[1];
                groupBox.Controls[textboxToUpdate + "Address"].Text = addedParameter.Split(':')[2];
            }
            else
            {
                groupBox.Controls[textboxToUpdate + "Code"].Text = addedParameter;
                groupBox.Controls[textboxToUpdate + "Param"].Text = addedParameter;
                groupBox.Controls[textboxToUpdate + "Address"].Text = "0";
            }
        }

        /// <summary>
        /// Clears the row and hides its delete button, because visibility follows the now-empty
        /// Code box.
        /// </summary>
        void OnControlsRemoved(object sender, RsxOBFunctionalPanel.EventArgs<string> e)
        {
            RsxOBFunctionalPanel.AddDeleteChannelParameter deleteControl = sender as RsxOBFunctionalPanel.AddDeleteChannelParameter;
            string controlToUpdate = "tb" + deleteControl.IOChannelName;
            if (deleteControl.Tag.ToString().Contains("IOAI"))
            {
                UpdateTextBoxValueInGroup(inputBox, controlToUpdate, string.Empty);
            }
            else
            {
                UpdateTextBoxValueInGroup(outputBox, controlToUpdate, string.Empty);
            }

            SetOptionBoardPath(OPTION_BOARD_NAME);
            // A cleared channel stores a single space, not an empty string.
            UpdateValueForModbusIOChannel(" ", "PRM#" + deleteControl.Name + "|ATB#Value");
            SetParameterEditingAttribute(deleteControl.IOChannelName, true);
            SetVisibililtyForDeleteControl(deleteControl);
        }

        private void SetControlVisibility(Collection<RsxOBFunctionalPanel.AddDeleteChannelParameter> IOScannerAddDeleteControls)
        {
            foreach (RsxOBFunctionalPanel.AddDeleteChannelParameter control in IOScannerAddDeleteControls)
            {
                SetVisibililtyForDeleteControl(control);
            }
        }

        /// <summary>
        /// Tags containing "IOAI" resolve in inputBox; all others resolve in outputBox.
        /// </summary>
        private void SetVisibililtyForDeleteControl(RsxOBFunctionalPanel.AddDeleteChannelParameter control)
        {
            if (control.Tag.ToString().Contains("IOAI"))
            {
                SetControlVisibilityToBox(inputBox, control);
            }
            else
            {
                SetControlVisibilityToBox(outputBox, control);
            }
        }

        private void SetControlVisibilityToBox(GroupBox groupBox, RsxOBFunctionalPanel.AddDeleteChannelParameter control)
        {
            // The Tag must name the row's Code box in that group box. The delete control is shown
            // only while that box has text.
            if (groupBox.Controls[control.Tag.ToString()].Text.Equals(string.Empty))
            {
                control.ControlVisible = false;
            }
            else
            {
                control.ControlVisible = true;
            }
        }

        /// <summary>
        /// args[0] must be the parameter map and args[1] the caption of the channel's button, which
        /// the dialog's add button takes; no parameter is shown as in use. Returns null when nothing
        /// is chosen or the chosen entry is empty.
        /// </summary>
        private string ShowParameterSelectionDialog(params object[] args)
        {
            object[] selectedParam;
            selectedParam = functionManager.DisplayComplexDialogBox("ParamSelectParameterDialog", (args[0] as IDictionary<string, RsxOBFunctionalPanel.ParamInfo>), new List<string>(), (args[1] as string));
            if (selectedParam.Length > 0)
            {
                // The dialog's result is expected to hold, as its first element, an object array
                // whose first item is the chosen entry string.
                object[] childs = selectedParam[0] as object[];
                if (childs != null && childs.Length > 0)
                {
                    string param = childs[0].ToString();
                    if (param != string.Empty)
                        return param;
                }
            }
            return null;
        }
    }
}
