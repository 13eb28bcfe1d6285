namespace EthernetGenericPanel
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Xml;
    using ArchitectureLayer.Architecture;
    using EthernetBoardPanel;
    using ParametersManager.Architecture;
    using ParametersManager.Descriptors.DataTypes.Enums;
    using ParametersManager.Valorizations;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Attributes.Enum;
    using ParametersManager.Valorizations.Parameters;
    using RsxOBFunctionalPanel;
    using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

    /// <summary>
    /// Base of the setting panels of the ATV320 Ethernet board: an option-board panel whose links
    /// name their data by full paths (EthernetBoardPanel.Constants), the board's I/O scanning
    /// channels (OMA1-6, OCA1-6) being parameters of the drive that hold a Modbus address.
    /// </summary>
    public class EthernetGenericPanel : global::RsxOBFunctionalPanel.RsxOBFunctionalPanel
    {
        #region Constants
        private const int NB_CHANNELS = 6;
        private const string NO_ADDRESS = "0";
        private const string RAM_PATH = "MDL#DeviceParameters|CFG#RAM";
        private const string CHANNEL_VALUE_PATH = "PRM#{0}|ATB#Value";
        private const string INPUT_CHANNEL = "OMA{0}";
        private const string OUTPUT_CHANNEL = "OCA{0}";
        private const string ID_XML_ATTRIBUTE = "id";
        private const string LOCKED_FOR_CHANGES_XML_ATTRIBUTE = "lockedForChanges";
        #endregion

        /// <summary>
        /// Paths are full: they name their brick.
        /// </summary>
        protected override string GetGlobalPath(string dataPath)
        {
            return dataPath;
        }

        #region Links
        /// <summary>
        /// Links a numeric up-down to its value, within the bounds of the attributes at minPath and
        /// maxPath (scaled by the control's increment, as its value is).
        /// </summary>
        protected void LinkNumericUpDown(bool linkState, NumericUpDown numericUpDown, string valuePath, string minPath, string maxPath)
        {
            if (linkState)
            {
                IAttribute minValue = ElementPath.GetAttribute(minPath, kernel);
                IAttribute maxValue = ElementPath.GetAttribute(maxPath, kernel);
                if (minValue != null && maxValue != null)
                {
                    numericUpDown.Minimum = System.Convert.ToDecimal(minValue.AsObject()) * numericUpDown.Increment;
                    numericUpDown.Maximum = System.Convert.ToDecimal(maxValue.AsObject()) * numericUpDown.Increment;
                }
            }
            LinkNumericUpDown(linkState, numericUpDown, valuePath);
        }

        /// <summary>
        /// Enables a numeric up-down while the attribute at readOnlyPath (a boolean) is false.
        /// </summary>
        protected void LinkNumericUpDownLockStatus(NumericUpDown numericUpDown, string readOnlyPath)
        {
            LinkEnableState(numericUpDown, readOnlyPath);
        }
        #endregion

        #region I/O scanning channels
        /// <summary>
        /// Assigns to a channel (OMA1-6, OCA1-6) the parameter at the given Modbus address ("0" for
        /// none), as an edition of the channel.
        /// </summary>
        protected void SetParameterEditingAttribute(string channel, string mbAddress)
        {
            IParameter parameter = (IParameter)ElementPath.GetElement(Constants.INFORMATION_PROVIDER_PATH + RAM_PATH + "|PRM#" + channel, kernel);
            IAttribute editing = parameter.GetAttribute("editing");
            editing.ChangeFrom(this, true);
            parameter.GetAttribute(VALUE_DEFAULT_ATTRIBUTE_ID).ChangeFromString(this, mbAddress);
            editing.ChangeFrom(this, false);
        }

        /// <summary>
        /// The channels in use: for the inputs and the outputs, the channel and its parameter as
        /// "code:description:address".
        /// </summary>
        protected object[] PopulateIoCollectionDictionary()
        {
            return new object[]
            {
                GetChannels(INPUT_CHANNEL, Constants.IOSCAN_INPARAM_PATH),
                GetChannels(OUTPUT_CHANNEL, Constants.IOSCAN_OUTPARAM_PATH)
            };
        }

        private IDictionary<string, string> GetChannels(string channelFormat, string parametersPath)
        {
            IDictionary<string, string> channels = new Dictionary<string, string>();
            Attribute parameters = (Attribute)GetParameterListForPanel(parametersPath);
            EnumType<ushort> addresses = (EnumType<ushort>)parameters.DataType;
            for (int i = 1; i <= NB_CHANNELS; i++)
            {
                string channel = string.Format(channelFormat, i);
                ushort mbAddress = System.Convert.ToUInt16(ElementPath.GetAttribute(Constants.INFORMATION_PROVIDER_PATH + RAM_PATH + "|" + string.Format(CHANNEL_VALUE_PATH, channel), kernel).AsObject());
                foreach (string description in ((IEnumerableAttribute)parameters).GetPossibleDisplayedValues())
                {
                    string code = ((IEnumerableAttribute)parameters).GetCodeValueFromDisplayedValue(description);
                    if (mbAddress.ToString() != NO_ADDRESS && (ushort)addresses.GetValueByCode(code).AsObject() == mbAddress)
                    {
                        channels[channel] = code + ":" + description + ":" + mbAddress;
                    }
                }
            }
            return channels;
        }

        /// <summary>
        /// The drive's parameter at this Modbus address, or null.
        /// </summary>
        public ParamInfo SearchByMbAddress(string mbAddress)
        {
            return FindParameter(kernel, mbAddress);
        }

        /// <summary>
        /// The drive's parameter at this Modbus address as "code:description:address", or null.
        /// </summary>
        public string SearchByMbAddress(IKernel kernel, string mbAddress)
        {
            ParamInfo parameter = FindParameter(kernel, mbAddress);
            return parameter == null ? null : parameter.mnemo + ":" + parameter.description + ":" + parameter.mbAddress;
        }

        /// <summary>
        /// Address 0 is no parameter, as in the scanner's lists.
        /// </summary>
        private static ParamInfo FindParameter(IKernel kernel, string mbAddress)
        {
            ParamInfo paramInfo = null;
            ParametersManagerBrick drive = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(Constants.INFORMATION_PROVIDER_PATH.TrimEnd('|'));
            foreach (IParameter parameter in drive.GetModel("DeviceParameters").GetConfiguration("RAM").GetParameters())
            {
                IAttribute address = parameter.GetAttribute("mbAddress");
                if (paramInfo == null && address != null && address.AsString() == mbAddress.Trim() && mbAddress.Trim() != NO_ADDRESS)
                {
                    IAttribute label = parameter.GetAttribute("LongLabel");
                    paramInfo = new ParamInfo(parameter.Id, System.Convert.ToUInt16(address.AsObject()), label == null ? parameter.Id : label.AsString());
                }
            }
            return paramInfo;
        }
        #endregion

        /// <summary>
        /// The lock of each setting that the control parameters (XML given by the host) name:
        /// "true" when the host owns the setting.
        /// </summary>
        protected void ReadLockedForChanges(string controlParameters, out Dictionary<string, string> lockedForChanges)
        {
            lockedForChanges = new Dictionary<string, string>();
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(controlParameters);
            foreach (XmlElement group in document.DocumentElement.ChildNodes)
            {
                lockedForChanges[group.GetAttribute(ID_XML_ATTRIBUTE)] = group.GetAttribute(LOCKED_FOR_CHANGES_XML_ATTRIBUTE);
                foreach (XmlElement setting in group.ChildNodes)
                {
                    lockedForChanges[setting.GetAttribute(ID_XML_ATTRIBUTE)] = setting.GetAttribute(LOCKED_FOR_CHANGES_XML_ATTRIBUTE);
                }
            }
        }
    }
}
