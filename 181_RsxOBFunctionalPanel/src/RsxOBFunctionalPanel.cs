namespace RsxOBFunctionalPanel
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using IPAddressControlLib;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Attributes.Enum;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Model;
    using ParametersManager.Valorizations.Parameters;
    using RENLAVO.SysDev.Architecture;
    using ValleDor.OB.DeviceServices;

    /// <summary>
    /// Base of the option-board setting panels of the Rsx boards (Ethernet, Profinet, pump card): the
    /// option-board functional panel, whose links a panel addresses by a path relative to its current
    /// data: the model of its owner (the option board's module) until it sets the drive's, the
    /// system's or another configuration of the board's.
    /// </summary>
    public class RsxOBFunctionalPanel : ATH2xxOBFunctionalPanel.ATH2xxOBFunctionalPanel
    {
        #region Constants
        private const string OWNER_ID_PROPERTY = "UI_OWNER_ID_NAME_PROPERTY";
        /// <summary>
        /// {0} domain, {1} owner module, {2} configuration of the board's model.
        /// </summary>
        private const string OPTION_BOARD_PATH = "{0}#{1}#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#{2}";
        private const string DRIVE_PATH = "{0}#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM";
        private const string DRIVE_MODEL_PATH = "{0}#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string DRIVE_DEVICE_PATH = "{0}#DEV#Drive#DeviceModule.DD.Device";
        private const string SYSTEM_PATH = "{0}#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";
        private const string SYSTEM_EXTRA_PATH = "{0}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private const string PROJECT_DEVICE_NAME_PATH = "MDL#Environment|CFG#ProjectInformation|ATB#DeviceName";
        private const string DEVICE_PARAMETERS = "DeviceParameters";
        private const string RAM_CONFIGURATION = "RAM";
        private const string ETHERNET_IP_CONFIGURATION = "EthernetIPParameters";
        private const string EDITING_PATH = "PRM#{0}|ATB#editing";
        #endregion

        #region Fields
        private string dataPath;
        private readonly Dictionary<Control, string> channelControls = new Dictionary<Control, string>();
        private readonly Dictionary<string, string> pendingChannels = new Dictionary<string, string>();
        private ChannelToBeUpdatedDelegate channelToBeUpdated;
        #endregion

        #region Events
        /// <summary>
        /// A channel of a list linked by LinkControlGeneric: its parameter and its value (a code or an address).
        /// </summary>
        public delegate void ChannelToBeUpdatedDelegate(string attributeId, string attributeValue);

        /// <summary>
        /// Raised on the UI thread once the linking panel is laid out, for each channel whose value
        /// is known or has changed.
        /// </summary>
        protected event ChannelToBeUpdatedDelegate ChannelToBeUpdatedInDerivedClassControlEvent
        {
            add { channelToBeUpdated += value; }
            remove { channelToBeUpdated -= value; }
        }
        #endregion

        #region Properties
        /// <summary>
        /// The transfer tools of the board, on the drive's connection.
        /// </summary>
        protected OBServiceTools ServiceTools
        {
            get { return new OBServiceTools(kernel.ElementsProvider.GetElement(string.Format(DRIVE_DEVICE_PATH, kernel.DomainId)) as IDeviceBrick); }
        }
        #endregion

        #region Owner and paths
        public override void SetPropertyValue(string propertyName, object propertyValue)
        {
            base.SetPropertyValue(propertyName, propertyValue);
            // The panel links the data of its owner, the board's module, until it sets another path.
            if (propertyName == OWNER_ID_PROPERTY)
            {
                SetOptionBoardPath();
            }
        }

        protected override string GetGlobalPath(string dataPath)
        {
            return ElementPath._ConcatenatePaths(this.dataPath, dataPath);
        }

        /// <summary>
        /// The RAM configuration of the board's model.
        /// </summary>
        protected void SetOptionBoardPath()
        {
            SetOptionBoardPath(RAM_CONFIGURATION);
        }

        /// <summary>
        /// A configuration of the board's model (the board's module is the panel's owner).
        /// </summary>
        protected void SetOptionBoardPath(string configuration)
        {
            dataPath = string.Format(OPTION_BOARD_PATH, kernel.DomainId, GetPropertyValue(OWNER_ID_PROPERTY), configuration);
        }

        /// <summary>
        /// The RAM configuration of the drive's model.
        /// </summary>
        protected void SetDrivePath()
        {
            dataPath = string.Format(DRIVE_PATH, kernel.DomainId);
        }

        /// <summary>
        /// The system's model ("MDL#Topology|...").
        /// </summary>
        protected void SetSystemPath()
        {
            dataPath = string.Format(SYSTEM_PATH, kernel.DomainId);
        }

        /// <summary>
        /// The system's extra data model ("MDL#Environment|...").
        /// </summary>
        protected void SetSystemExtraPath()
        {
            dataPath = string.Format(SYSTEM_EXTRA_PATH, kernel.DomainId);
        }
        #endregion

        #region Links
        /// <summary>
        /// Links a numeric up-down to "PRM#id|ATB#..."; its bounds are those of parameter id.
        /// </summary>
        protected void LinkNumericUpDown(bool linkState, NumericUpDown numericUpDown, string itemToLink)
        {
            LinkNumericUpDown(linkState, numericUpDown, itemToLink, GetParameterId(itemToLink));
        }

        /// <summary>
        /// Links a combo box to an enumerated parameter: it offers the parameter's values (by their
        /// displayed text) and writes the code of the one chosen. Other parameters take the index of
        /// the item chosen among those the panel gives.
        /// </summary>
        protected override void LinkComboBox(bool linkState, ComboBox comboBox, string itemToLink)
        {
            if (linkState)
            {
                IEnumerableAttribute enumAttribute = ElementPath.GetAttribute(GetGlobalPath(itemToLink), kernel) as IEnumerableAttribute;
                if (enumAttribute != null)
                {
                    Dictionary<string, string> dataSource = new Dictionary<string, string>();
                    foreach (string displayedValue in enumAttribute.GetPossibleDisplayedValues())
                    {
                        dataSource[enumAttribute.GetCodeValueFromDisplayedValue(displayedValue)] = displayedValue;
                    }
                    comboBox.DataSource = new BindingSource(dataSource, null);
                    comboBox.ValueMember = "Key";
                    comboBox.DisplayMember = VALUE_DEFAULT_ATTRIBUTE_ID;
                    comboBox.Tag = enumAttribute;
                }
                RegisterLink(comboBox, itemToLink);
                comboBox.SelectionChangeCommitted += OnComboSelectionChangeCommitted;
            }
            else
            {
                comboBox.SelectionChangeCommitted -= OnComboSelectionChangeCommitted;
                UnRegisterLink(comboBox);
            }
        }

        private void OnComboSelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            if (comboBox.Tag is IEnumerableAttribute)
            {
                Linker.GetLinkedAttribute(comboBox).ChangeFromString(comboBox, (string)comboBox.SelectedValue);
            }
            else
            {
                // The items the panel gives: their index is the value.
                ChangeModelData<int>(comboBox, comboBox.SelectedIndex);
            }
        }

        /// <summary>
        /// Links a check box; a change of the box is written to the model.
        /// </summary>
        protected new void LinkCheckBox(bool linkState, CheckBox checkBox, string itemToLink)
        {
            if (linkState)
            {
                checkBox.CheckedChanged += OnCheckBoxCheckedChanged;
                RegisterLink(checkBox, itemToLink);
            }
            else
            {
                checkBox.CheckedChanged -= OnCheckBoxCheckedChanged;
                UnRegisterLink(checkBox);
            }
        }

        private void OnCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            ChangeModelData<bool>(checkBox, checkBox.Checked);
        }

        /// <summary>
        /// Enables a check box while the attribute at readOnlyPath (a boolean) is false.
        /// </summary>
        protected void LinkCheckBoxEnableState(CheckBox checkBox, string readOnlyPath)
        {
            LinkEnableState(checkBox, readOnlyPath);
        }

        protected void LinkEnableState(Control control, string readOnlyPath)
        {
            IAttribute readOnly = ElementPath.GetAttribute(GetGlobalPath(readOnlyPath), kernel);
            if (readOnly != null)
            {
                control.Enabled = !readOnly.AsBoolean();
            }
        }

        /// <summary>
        /// Links the four fields of an IP address to the parameters that "{0}" (1 to 4) names. A field
        /// that is left is written to its parameter; a field the parameter refuses (empty, or out of
        /// the parameter's range) shows the parameter's value again.
        /// </summary>
        protected new void LinkIPAddressControlLib(bool linkState, IPAddressControl ipAddressControl, string itemToLink)
        {
            if (linkState)
            {
                ipAddressControl.FieldOnLeaveEvent += OnIPAddressFieldLeft;
            }
            else
            {
                ipAddressControl.FieldOnLeaveEvent -= OnIPAddressFieldLeft;
            }
            for (IPindex i = IPindex.MIN_INDEX; i <= IPindex.MAX_INDEX; i++)
            {
                Identifier ipId = new Identifier(ipAddressControl, (int)i);
                if (linkState)
                {
                    RegisterLink(ipId, string.Format(itemToLink, (int)i));
                }
                else
                {
                    UnRegisterLink(ipId);
                }
            }
        }

        private void OnIPAddressFieldLeft(object sender, FieldOnLeaveEventArgs e)
        {
            IPAddressControl ipAddressControl = (IPAddressControl)sender;
            IAttribute octet = Linker.GetLinkedAttribute(new Identifier(ipAddressControl, e.FieldIndex + (int)IPindex.MIN_INDEX));
            if (octet != null && !octet.ChangeFromString(this, e.Text))
            {
                byte[] address = ipAddressControl.GetAddressBytes();
                address[e.FieldIndex] = Convert.ToByte(octet.AsObject());
                ipAddressControl.SetAddressBytes(address);
            }
        }

        /// <summary>
        /// Links one control of a channel of a list (its code, address or description) to the
        /// channel's parameter: the panel shows the channel from ChannelToBeUpdatedInDerivedClassControlEvent,
        /// with the labels it gives here.
        /// </summary>
        protected void LinkControlGeneric(bool linkState, Control control, string itemToLink, IDictionary<string, ParamInfo> labels)
        {
            if (linkState)
            {
                channelControls[control] = GetParameterId(itemToLink);
                RegisterLink(control, itemToLink);
            }
            else
            {
                UnRegisterLink(control);
                channelControls.Remove(control);
            }
        }

        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            Control control = objectId as Control;
            string channel;
            if (control != null && channelControls.TryGetValue(control, out channel))
            {
                // The channel is told once the panel is laid out (its lists and controls ready), on
                // the UI thread.
                pendingChannels[channel] = Linker.GetLinkedAttribute(control).AsString();
                if (IsHandleCreated)
                {
                    BeginInvoke(new MethodInvoker(RaisePendingChannels));
                }
            }
            else
            {
                base.NotificationLinkedDataHasChanged(objectId, newValue);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            BeginInvoke(new MethodInvoker(RaisePendingChannels));
        }

        private void RaisePendingChannels()
        {
            KeyValuePair<string, string>[] channels = new KeyValuePair<string, string>[pendingChannels.Count];
            ((ICollection<KeyValuePair<string, string>>)pendingChannels).CopyTo(channels, 0);
            pendingChannels.Clear();
            foreach (KeyValuePair<string, string> channel in channels)
            {
                if (channelToBeUpdated != null)
                {
                    channelToBeUpdated(channel.Key, channel.Value);
                }
            }
        }
        #endregion

        #region Model data
        /// <summary>
        /// Writes a new value of a linked control to the model.
        /// </summary>
        protected new void ChangeModelData<T>(object objectToLink, T newValue)
        {
            Linker.ChangeModelData<T>(objectToLink, newValue);
        }

        /// <summary>
        /// The list of the values a parameter can take (the parameters a channel can hold).
        /// </summary>
        protected IEnumerableAttribute GetParameterListForPanel(string itemPath)
        {
            return ElementPath.GetAttribute(GetGlobalPath(itemPath), kernel) as IEnumerableAttribute;
        }

        /// <summary>
        /// The displayed value of the Ethernet protocol setting (ETHM).
        /// </summary>
        protected string GetEthmAttributeValue(string itemPath)
        {
            return ElementPath.GetAttribute(GetGlobalPath(itemPath), kernel).AsDisplayedValue();
        }

        /// <summary>
        /// Sets the channel to the parameter whose code is given (" " for none).
        /// </summary>
        protected void UpdateValueForModbusIOChannel(string code, string itemPath)
        {
            ElementPath.GetAttribute(GetGlobalPath(itemPath), kernel).ChangeFromString(this, code);
        }

        /// <summary>
        /// Marks the channel's parameter as edited (or no longer edited).
        /// </summary>
        protected void SetParameterEditingAttribute(string channel, bool editing)
        {
            ElementPath.GetAttribute(GetGlobalPath(string.Format(EDITING_PATH, channel)), kernel).ChangeFrom(this, editing);
        }

        /// <summary>
        /// The name given to the board is the device's name in the project.
        /// </summary>
        protected void UpdateUMASDisplay(string deviceName)
        {
            ElementPath.GetAttribute(ElementPath._ConcatenatePaths(string.Format(SYSTEM_EXTRA_PATH, kernel.DomainId), PROJECT_DEVICE_NAME_PATH), kernel).ChangeFromString(this, deviceName);
        }

        /// <summary>
        /// The IP settings the device holds (EthernetIPParameters, "IPC1_..." for "IPC1") take the
        /// values of RAM, as a download of the board would give them.
        /// </summary>
        protected void UpdatefromRAMToEtherNETIP(string optionBoardName)
        {
            IModel model = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format(DRIVE_MODEL_PATH, kernel.DomainId)).GetModel(DEVICE_PARAMETERS);
            IConfiguration ram = model.GetConfiguration(RAM_CONFIGURATION);
            IConfiguration ethernetIP = model.GetConfiguration(ETHERNET_IP_CONFIGURATION);
            if (ram != null && ethernetIP != null)
            {
                foreach (IParameter parameter in ethernetIP.GetParameters())
                {
                    IParameter ramParameter = ram.GetParameter(parameter.Id.Split('_')[0]);
                    if (ramParameter != null)
                    {
                        parameter.GetAttribute(VALUE_DEFAULT_ATTRIBUTE_ID).ChangeFrom(this, ramParameter.GetAttribute(VALUE_DEFAULT_ATTRIBUTE_ID).AsObject());
                    }
                }
            }
        }
        #endregion

        #region Messages
        /// <summary>
        /// Asks the user to confirm an information; true when OK is pressed.
        /// </summary>
        protected bool ShowOkCancelInformation(string text, string caption)
        {
            return MessageBox.Show(this, text, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK;
        }

        protected void ShowInformation(string text, string caption)
        {
            MessageBox.Show(this, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        /// <summary>
        /// The parameter id in a path "...PRM#id|ATB#attribute".
        /// </summary>
        private static string GetParameterId(string itemToLink)
        {
            string parameterId = itemToLink;
            int start = parameterId.LastIndexOf("PRM#");
            if (start != -1)
            {
                parameterId = parameterId.Substring(start + 4);
            }
            int end = parameterId.IndexOf('|');
            return end == -1 ? parameterId : parameterId.Substring(0, end);
        }
    }
}
