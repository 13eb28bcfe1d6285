namespace ParameterSetSwitchingModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;
    using ArchitectureLayer.Services;
    using RENLAVO.SysDev.Architecture;
    using GUIDeviceLibrary.SafetyPopup;
    using GUILibraryInterfaces.UIPresenter;
    using KernelInterfaces;
    using KernelInterfaces.Techno;
    using ParameterSetSwitchingCommon;
    using ParametersManager.Architecture;
    using ParametersManager.Services;
    using ParametersManager.Valorizations;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Attributes.Enum;
    using ParametersManager.Valorizations.Attributes.Mixed;
    using ParametersManager.Valorizations.Attributes.Ranges;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Groups;
    using ParametersManager.Valorizations.Model;
    using ParametersManager.Valorizations.Parameters;
    using UIMessagesLibrary.UISpecificMessages;

    /// <summary>
    /// ParameterSetSwitchingModel class
    /// </summary>
    internal partial class ParameterSetSwitchingModel : IAsynchronousServiceLauncher
    {
        /// <summary>
        /// Suffix for the UserControls of the switching parameters in SwitchingEnumParameters configuration
        /// </summary>
        private const string SwitchingParameterSuffix = "_SwitchingParameter";

        /// <summary>
        /// The base name of the switching controls
        /// </summary>
        private const string ParamSetSwitchControlBaseName = "SwitchControl";

        /// <summary>
        /// Yes.
        /// </summary>
        private const string SynchronizedYes = "YES";

        /// <summary>
        /// The switching configuration
        /// </summary>
        private IConfiguration switchingConfiguration;

        /// <summary>
        /// The active parameter set attribute
        /// </summary>
        private IAttribute activeParameterSetAttribute;

        /// <summary>
        /// The switching enum group
        /// </summary>
        private IList<string> switchingEnumGroup = new List<string> { "INR", "FLU", "BIR", "BEN", "JDC" };

        /// <summary>
        /// Dictionary of switching parameters added by the user in the active configuration. Key = ControlName (unique), Value = ParamSetControlInfo
        /// </summary>
        private Dictionary<string, ParamSetControlInfo> switchingParameters;

        /// <summary>
        /// Dictionary of the parameter set user controls. Key = ControlName, Value = ParamSetControlInfo
        /// </summary>
        private Dictionary<string, ParamSetControlInfo> paramSetUserControlInfo;

        /// <summary>
        /// Dictionary of switching parameters with respect to ADxx parameters. Key = ControlName, Value = Reference ADxx ControlID
        /// </summary>
        private Dictionary<string, string> switchingParmetersADxxMapping;

        /// <summary>
        /// Enum parameters modbus address mapping dictionary
        /// </summary>
        private Dictionary<string, int> parameterIdModbusAddressMapping;

        /// <summary>
        /// The added switching parameters in active parameter configuration
        /// </summary>
        private IList<string> userAddedADxxParameterIds;

        /// <summary>
        /// Business Presenter
        /// </summary>
        protected readonly ParameterSetSwitchingBusinessPresenter businessPresenter = null;

        /// <summary>
        /// The active configuration name
        /// </summary>
        private string activeConfigurationName;

        /// <summary>
        /// The ram configuration
        /// </summary>
        protected IConfiguration ramConfiguration;

        /// <summary>
        /// Device Model
        /// </summary>
        protected IModel deviceModel;

        /// <summary>
        /// The switch enum group
        /// </summary>
        private IGroup switchEnumGroup;

        /// <summary>
        /// The safety messages
        /// </summary>
        private SafetyMessages safetyMessages;

        /// <summary>
        /// AdL current active configuration.
        /// </summary>
        private IAttribute activeConfigAttribute;

        /// <summary>
        /// The synchronized attribute.
        /// </summary>
        protected UInt32EnumAttribute synchronizedAttribute;

        /// <summary>
        /// The autotune enabled attribute.
        /// </summary>
        private IAttribute autotuneEnabledAttribute;

        /// <summary>
        /// The forced local attribute.
        /// </summary>
        private IAttribute forcedLocalAttribute;

        /// <summary>
        /// The motor running attribute.
        /// </summary>
        private IAttribute motorRunningAttribute;

        /// <summary>
        /// The parameter ids which can be associated to logic inputs in IO I/O Settings
        /// </summary>
        private IList<string> parameterIdsAssignableToLIs;

        /// <summary>
        /// The device brick.
        /// </summary>
        private IDeviceBrick deviceBrick;

        /// <summary>
        /// The format of the value attribute path.
        /// </summary>
        private string valueAttributePathFormat;

        /// <summary>
        /// Names of the Attributes on Local or Remote ram parameter elements.
        /// </summary>
        private static class AttributeNames
        {
            /// <summary>
            /// The attribute name of ram value
            /// </summary>
            public const string Value = "Value";

            /// <summary>
            /// The attribute name of editing flag
            /// </summary>
            public const string Editing = "editing";

            /// <summary>
            /// The attribute name of LongLabel
            /// </summary>
            public const string LongLabel = "LongLabel";

            /// <summary>
            /// The attribute name of max value
            /// </summary>
            public const string MaxValue = "MaxValue";

            /// <summary>
            /// The attribute  name of minimum value
            /// </summary>
            public const string MinValue = "MinValue";

            /// <summary>
            /// The attribute name of read only flag
            /// </summary>
            public const string ReadOnly = "readonly";

            /// <summary>
            /// The attribute name of factory default value
            /// </summary>
            public const string FactoryValue = "FactoryValue";

            /// <summary>
            /// The attribute name of short label
            /// </summary>
            public const string ShortLabel = "ShortLabel";

            /// <summary>
            /// The attribute name of range changed flag
            /// </summary>
            public const string RangeChanged = "RangeChanged";

            /// <summary>
            /// The attribute name of decimal number
            /// </summary>
            public const string DecimalNumber = "DecimalNb";

            /// <summary>
            /// The attribute name of modbus address
            /// </summary>
            public const string ModbusAddress = "mbAddress";

            /// <summary>
            /// The attribute name of displayed value
            /// </summary>
            public const string DisplayedValue = "DisplayedValue";

            /// <summary>
            /// The attribute name for mutable value
            /// </summary>
            public const string MutableValue = "MutableValue";
        }

        /// <summary>
        /// Names of the suffixes that are defined for the link registration on HMI.
        /// </summary>
        private static class AttributeSuffix
        {
            /// <summary>
            /// The suffix of attribute name for range changed flag
            /// </summary>
            public const string RangeChanged = "_Range";

            /// <summary>
            /// The suffix of attribute name for read only flag
            /// </summary>
            public const string ReadOnly = "_ReadOnly";

            /// <summary>
            /// The suffix of attribute name for decimal number
            /// </summary>
            public const string DecimalNumber = "_DecimalNumber";

            /// <summary>
            /// The suffix of attribute name for displayed value
            /// </summary>
            public const string DisplayedValue = "_DisplayedValue";
        }

        /// <summary>
        /// Names of the Parameter ids.
        /// </summary>
        private static class ServiceIds
        {
            /// <summary>
            /// Write synchronized parameter service Id
            /// </summary>
            public const string WriteSyncParameter = "WriteSynchronizedParameter";

            /// <summary>
            /// ParametersManager service Id
            /// </summary>
            public const string ParametersManager = "ParametersManagerServices";

            /// <summary>
            /// The Autotune launcher service.
            /// </summary>
            public const string AutotuneLauncher = "AutotuneLauncher";
        }

        /// <summary>
        /// Prefix for the parameter ids assignable to LIs in IO Settings
        /// </summary>
        private const string ParametersAssignableToLIPrefix = "ParametersAssignableToLI_";

        /// <summary>
        /// Names of the Elements on ram that points to states of the mutable / immutable switching
        /// </summary>
        private static class MutableAttributeValues
        {
            /// <summary>
            /// Enum stringified value for never
            /// </summary>
            public const string Never = "Never";

            /// <summary>
            /// Enum stringified value for internal
            /// </summary>
            public const string Internal = "Internal";

            /// <summary>
            /// Enum stringified value for gating off
            /// </summary>
            public const string GatingOff = "GatingOff";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterSetSwitchingModel" /> class.
        /// </summary>
        /// <param name="businessPresenter">The business presenter.</param>
        public ParameterSetSwitchingModel(ParameterSetSwitchingBusinessPresenter businessPresenter)
        {
            // The presenter is the only dependency taken here; every other field stays null until
            // Initialize and Initialized fill it, so callers must not use the model before
            // Initialized returns true.
            this.businessPresenter = businessPresenter;
        }

        /// <summary>
        /// Gets the setting parameter short labels.
        /// </summary>
        /// <value>
        /// The setting parameter short labels.
        /// </value>
        public Dictionary<int, string> SettingParameterShortLabels { get; private set; }

        /// <summary>
        /// Called when [active configuration value changed].
        /// </summary>
        private void OnActiveConfigurationValueChanged(object sender, IAttribute attribute)
        {
            this.UpdateActiveConfigurationName();
        }

        /// <summary>
        /// Updates the name of the active configuration.
        /// </summary>
        private void UpdateActiveConfigurationName()
        {
            if (this.activeConfigAttribute != null)
            {
                // The raw device string is stored first, so an unknown code such as anything other
                // than CNF0, CNF1 or CNF2 is kept unchanged as the configuration name.
                switch (this.activeConfigurationName = this.activeConfigAttribute.AsString())
                {
                    case "CNF0":
                        this.activeConfigurationName = "Cfg0User";
                        break;
                    case "CNF1":
                        this.activeConfigurationName = "Cfg1User";
                        break;
                    case "CNF2":
                        this.activeConfigurationName = "Cfg2User";
                        break;
                }
            }
        }

        /// <summary>
        /// Initializeds the specified controls information.
        /// </summary>
        /// <param name="controlsInfo">The controls information.</param>
        /// <returns>Success or failure</returns>
        public bool Initialized(Dictionary<string, ParamSetControlInfo> controlsInfo)
        {
            // Initialize runs first because every lookup below reads ramConfiguration, deviceModel
            // and forcedLocalAttribute, which it is expected to set.
            if (!this.Initialize(controlsInfo))
            {
                return false;
            }

            if (this.deviceModel != null)
            {
                this.switchingConfiguration = this.deviceModel.GetConfiguration("SwitchingEnumParameters");
            }

            // To register activeChanged event
            var pmDomainId = this.businessPresenter.Kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
            // The active set and forced-local handlers are only attached when the parameter
            // manager brick is found; without it the active set is never highlighted on change.
            var paramManager = this.businessPresenter.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>(pmDomainId);
            if (paramManager != null)
            {
                this.activeParameterSetAttribute = paramManager.parameterManagerPort.GetAttribute("MDL#Environment|CFG#ApplicativeStates|PRM#ParameterSwitchingSet|ATB#ActiveSet");
                if (this.activeParameterSetAttribute != null)
                {
                    this.activeParameterSetAttribute.ValueChanged += this.OnActiveParameterSetAttributeValueChanged;
                }
                // The forced-local handler is attached inside the parameter manager check, so it
                // is skipped whenever that brick is absent even if the attribute exists.
                if (this.forcedLocalAttribute != null)
                {
                    this.forcedLocalAttribute.ValueChanged += this.OnForcedLocalAttributeValueChanged;
                }
            }

            if (this.deviceModel != null)
            {
                // The "as List" cast yields null when the group returns another collection type,
                // and then neither mapping dictionary is created.
                var parameters = this.deviceModel.GetGroup("ParameterSwitchingGroup").GetParameters() as List<IParameter>;
                var parametersList = parameters;
                if (parameters != null)
                {
                    this.SettingParameterShortLabels = new Dictionary<int, string>(parametersList.Count);
                    this.parameterIdModbusAddressMapping = new Dictionary<string, int>(parametersList.Count);
                    foreach (var parameter in parametersList)
                    {
                        int mbAddress;
                        IAttribute mbAddressAttribute = this.GetAttributeOfParameterFromRAM(parameter.Id, AttributeNames.ModbusAddress);
                        // Parameters whose Modbus address is missing or not an integer are left
                        // out of both mappings, so they can never be matched to an ADxx control.
                        if (mbAddressAttribute != null && int.TryParse(mbAddressAttribute.AsString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out mbAddress))
                        {
                            // Duplicate parameter ids keep their first address and duplicate
                            // addresses keep their first label, so the first parameter in group
                            // order wins.
                            if (!this.parameterIdModbusAddressMapping.ContainsKey(parameter.Id))
                            {
                                this.parameterIdModbusAddressMapping.Add(parameter.Id, mbAddress);
                            }

                            string shortLabel = GetParameterShortLabelString(parameter);
                            if (!this.SettingParameterShortLabels.ContainsKey(mbAddress))
                            {
                                this.SettingParameterShortLabels.Add(mbAddress, shortLabel);
                            }
                        }
                    }
                }
            }

            // userAddedADxxParameterIds is only created when the short labels exist;
            // AddUserSwitchingParameter and the other users assume it is not null.
            if (this.SettingParameterShortLabels != null)
            {
                this.userAddedADxxParameterIds = new List<string>(this.SettingParameterShortLabels.Count);
            }

            // Highlight the parameter set as per the selected parameter set
            this.HighlightParameterSet();
            return true;
        }

        /// <summary>
        /// Retreives the names of the parameters  which can be associated to LIs in I/O settings.
        /// </summary>
        private void RetreiveParametersAssignableToLIs()
        {
            this.parameterIdsAssignableToLIs = new List<string>();
            foreach (IParameter param in this.ramConfiguration.GetParameters())
            {
                Collection<string> possibleValues = GetPossibleValuesOfEditionAttribute(param.GetAttribute("Value"));
                // A parameter counts as assignable to logic inputs when "LI1" is one of its
                // allowed, not forbidden, displayed values.
                if (possibleValues.Contains("LI1"))
                {
                    this.parameterIdsAssignableToLIs.Add(param.Id);
                }
            }
        }

        /// <summary>
        /// Sets the long labels.
        /// </summary>
        private void SetLongLabels()
        {
            foreach (KeyValuePair<string, ParamSetControlInfo> controlInfo in this.paramSetUserControlInfo)
            {
                IAttribute attribute;
                if ((attribute = this.GetAttributeOfParameterFromRAM(controlInfo.Value.ParameterCode, AttributeNames.LongLabel)) != null)
                {
                    // The long label is shown as the parameter code, a space, then the device long
                    // label, for example "ACC Acceleration".
                    controlInfo.Value.LongLabel = string.Format(CultureInfo.InvariantCulture, "{0} {1}", controlInfo.Value.ParameterCode, attribute.AsString());
                }
            }
        }

        /// <summary>
        /// Links the device parameters.
        /// </summary>
        public void LinkDeviceParameters()
        {
            foreach (KeyValuePair<string, ParamSetControlInfo> controlInfo in this.paramSetUserControlInfo)
            {
                // register links to get and set attribute value
                if (!string.IsNullOrEmpty(controlInfo.Value.ParameterCode))
                {
                    IAttribute valueAttribute = this.GetAttributeOfParameterFromRAM(controlInfo.Value.ParameterCode, AttributeNames.Value);
                    IAttribute attribute;
                    if (controlInfo.Value.ValueControlType == ValueControlType.TextBox)
                    {
                        IAttribute en = this.GetAttributeOfParameterFromRAM(controlInfo.Value.ParameterCode, AttributeNames.Value);
                        if (en != null)
                        {
                            // TextBox controls follow the value attribute under the
                            // displayed-value suffix, so a change in decimal places arrives as a
                            // "_DisplayedValue" notification.
                            this.businessPresenter.RegisterLink(controlInfo.Value.Id + AttributeSuffix.DisplayedValue, en.PMId + "|" + en.Path);
                        }
                    }
                    else if (controlInfo.Value.ValueControlType == ValueControlType.NonEditableComboBox || controlInfo.Value.ValueControlType == ValueControlType.EditableComboBox)
                    {
                        // Combo boxes take their item list from the allowed values at link time;
                        // later range changes come back through the "_Range" link.
                        controlInfo.Value.EnumItems = GetPossibleValuesOfEditionAttribute(valueAttribute);
                        IAttribute rangeChangeAttribute = this.GetAttributeOfParameterFromRAM(controlInfo.Value.ParameterCode, AttributeNames.RangeChanged);
                        if (rangeChangeAttribute != null)
                        {
                            this.businessPresenter.RegisterLink(controlInfo.Value.Id + AttributeSuffix.RangeChanged, rangeChangeAttribute.PMId + "|" + rangeChangeAttribute.Path);
                        }
                    }

                    if (valueAttribute != null)
                    {
                        // The plain control id link carries the value itself;
                        // OnNotificationLinkedDataHasChanged looks this id up first.
                        this.businessPresenter.RegisterLink(controlInfo.Value.Id, valueAttribute.PMId + "|" + valueAttribute.Path);
                    }

                    attribute = this.GetAttributeOfParameterFromRAM(controlInfo.Value.ParameterCode, AttributeNames.Value);
                    if (attribute != null)
                    {
                        string readOnlyProperty = this.GetReadOnlyProperty(attribute);
                        // GetReadOnlyProperty returns an empty string, not null, when no ReadOnly
                        // property is found, so this check always passes.
                        if (readOnlyProperty != null)
                        {
                            this.businessPresenter.RegisterLink(controlInfo.Value.Id + AttributeSuffix.ReadOnly, attribute.PMId + "|" + readOnlyProperty);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the read only property.
        /// </summary>
        /// <param name="readOnlyAttribute">The read only attribute.</param>
        /// <returns>Read only property reference.</returns>
        private string GetReadOnlyProperty(IAttribute readOnlyAttribute)
        {
            // Returns the path of the ReadOnly property of the parent parameter's Value attribute,
            // or an empty string when the parent is not a parameter or the property is absent.
            string readOnlyProperty = string.Empty;
            var param = readOnlyAttribute.Parent as IParameter;
            if (param != null)
            {
                var readonlyAttribute = param.GetAttribute(AttributeNames.Value).GetProperty("ReadOnly");
                if (readonlyAttribute != null)
                {
                    readOnlyProperty = readonlyAttribute.Path;
                }
            }

            return readOnlyProperty;
        }

        /// <summary>
        /// Gets the possible values of edition attribute.
        /// </summary>
        /// <param name="editAttribute">The edit attribute.</param>
        /// <returns>Possible values of the attribute.</returns>
        private static Collection<string> GetPossibleValuesOfEditionAttribute(IAttribute editAttribute)
        {
            // Builds the displayed choices in three steps: add every allowed set value, remove
            // every forbidden one, then map codes to displayed text. An attribute with no range
            // gives an empty collection.
            var possibleValues = new Collection<string>();
            if (editAttribute != null && editAttribute.Range != null)
            {
                foreach (var range in editAttribute.Range.AllowedValues)
                {
                    var set = range as ISetRange;
                    if (set != null)
                    {
                        // Only set ranges contribute; interval ranges in the allowed or forbidden
                        // lists are ignored here.
                        foreach (var value in set.Values)
                        {
                            possibleValues.Add(Convert.ToString(value, CultureInfo.InvariantCulture));
                        }
                    }
                }

                foreach (var range in editAttribute.Range.ForbiddenValues)
                {
                    var set = range as ISetRange;
                    if (set != null)
                    {
                        foreach (var value in set.Values)
                        {
                            // Collection.Remove drops only the first match, so a value listed
                            // twice as allowed survives one forbidden entry.
                            possibleValues.Remove(Convert.ToString(value, CultureInfo.InvariantCulture));
                        }
                    }
                }

                var enumerableAttribute = editAttribute as IEnumerableAttribute;
                if (enumerableAttribute != null)
                {
                    var values = possibleValues;
                    possibleValues = new Collection<string>();
                    // Two codes with the same displayed text collapse into one entry, keeping the
                    // first code's order.
                    foreach (string value in values)
                    {
                        var displayedValue = enumerableAttribute.GetDisplayedValueFromCode(value);
                        if (!possibleValues.Contains(displayedValue))
                        {
                            possibleValues.Add(displayedValue);
                        }
                    }
                }
            }

            return possibleValues;
        }

        /// <summary>
        /// Gets the attribute of parameter from RAM.
        /// </summary>
        /// <param name="parameterId">The parameter id.</param>
        /// <param name="attributeId">The attribute id.</param>
        /// <returns>The Attribute</returns>
        private IAttribute GetAttributeOfParameterFromRAM(string parameterId, string attributeId)
        {
            // Returns null for an empty id, an empty attribute name, no RAM configuration or an
            // unknown parameter, so every caller must check the result.
            if (!string.IsNullOrEmpty(parameterId) && !string.IsNullOrEmpty(attributeId) && this.ramConfiguration != null)
            {
                IParameter parameter;
                if ((parameter = this.ramConfiguration.GetParameter(parameterId)) != null)
                {
                    return parameter.GetAttribute(attributeId);
                }
            }

            return null;
        }

        /// <summary>
        /// Adds the user switching parameter.
        /// </summary>
        /// <param name="adxxParameterId">The adxx parameter identifier.</param>
        /// <returns>True if ADxx parameter is added in userAddedADxxParameterIds else false</returns>
        public bool AddUserSwitchingParameter(string adxxParameterId)
        {
            // A parameter is tracked as three entries, one per set, for example "AD01_Set1",
            // "AD01_Set2" and "AD01_Set3"; all three are added only when none is present yet.
            if (!this.userAddedADxxParameterIds.Contains(adxxParameterId + "_" + ParameterSet.Set1.ToString()))
            {
                if (!this.userAddedADxxParameterIds.Contains(adxxParameterId + "_" + ParameterSet.Set2.ToString()))
                {
                    if (!this.userAddedADxxParameterIds.Contains(adxxParameterId + "_" + ParameterSet.Set3.ToString()))
                    {
                        this.userAddedADxxParameterIds.Add(adxxParameterId + "_" + ParameterSet.Set1.ToString());
                        this.userAddedADxxParameterIds.Add(adxxParameterId + "_" + ParameterSet.Set2.ToString());
                        this.userAddedADxxParameterIds.Add(adxxParameterId + "_" + ParameterSet.Set3.ToString());
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Removes the user switching parameter.
        /// </summary>
        /// <param name="adxxParameterId">The adxx parameter identifier.</param>
        /// <returns>return true if param removed from userAddedADxxParameterIds else false</returns>
        public bool RemoveUserSwitchingParameter(string adxxParameterId)
        {
            // Removes all three set entries when any one is present, so a partly consumed triple
            // is cleared in full.
            if (this.userAddedADxxParameterIds.Contains(adxxParameterId + "_" + ParameterSet.Set1.ToString()) || this.userAddedADxxParameterIds.Contains(adxxParameterId + "_" + ParameterSet.Set2.ToString()) || this.userAddedADxxParameterIds.Contains(adxxParameterId + "_" + ParameterSet.Set3.ToString()))
            {
                this.userAddedADxxParameterIds.Remove(adxxParameterId + "_" + ParameterSet.Set1.ToString());
                this.userAddedADxxParameterIds.Remove(adxxParameterId + "_" + ParameterSet.Set2.ToString());
                this.userAddedADxxParameterIds.Remove(adxxParameterId + "_" + ParameterSet.Set3.ToString());
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds the switching parameter.
        /// </summary>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <param name="parameterSet">The parameter set.</param>
        /// <returns>The related Parameter</returns>
        public ParamSetControlInfo AddSwitchingParameter(string parameterId, ParameterSet parameterSet)
        {
            string adxxControlId;
            IAttribute valueAttribute;
            ParamSetControlInfo controlInfo;
            // Linking must come first because it creates or finds the control info and the ADxx
            // control id that the value step needs.
            this.LinkSwitchingParameterInfo(parameterId, out adxxControlId, out valueAttribute, out controlInfo);
            valueAttribute = this.SetControlInfoAttributeValue(parameterSet, adxxControlId, controlInfo);
            return controlInfo;
        }

        /// <summary>
        /// Links the switching parameter information.
        /// </summary>
        /// <param name="parameterId">The parameter id.</param>
        /// <param name="adxxControlId">The adxx control id.</param>
        /// <param name="valueAttribute">The attribute.</param>
        /// <param name="controlInfo">The control information.</param>
        private void LinkSwitchingParameterInfo(string parameterId, out string adxxControlId, out IAttribute valueAttribute, out ParamSetControlInfo controlInfo)
        {
            if (this.switchingParameters == null)
            {
                this.switchingParameters = new Dictionary<string, ParamSetControlInfo>();
            }

            if (this.switchingParmetersADxxMapping == null)
            {
                this.switchingParmetersADxxMapping = new Dictionary<string, string>();
            }

            // Null when no ADxx control holds this parameter's Modbus address; that null is still
            // stored in the mapping below.
            adxxControlId = this.GetADxxControlIdOfAssignedParameter(parameterId);

            valueAttribute = null;
            string switchingParameterControlId = ParameterSetSwitchingCommon.Utilities.BuildParamSetControlName(parameterId, SwitchingParameterSuffix);
            // A parameter already linked is reused as is: no new links are registered and its
            // value is not reread.
            if (!this.switchingParameters.TryGetValue(switchingParameterControlId, out controlInfo))
            {
                controlInfo = new ParamSetControlInfo { Id = switchingParameterControlId, ParameterCode = parameterId };
                valueAttribute = this.GetAttributeOfParameterFromRAM(controlInfo.ParameterCode, AttributeNames.Value);
                if (valueAttribute != null)
                {
                    IAttribute longLabelAttribute = this.GetAttributeOfParameterFromRAM(controlInfo.ParameterCode, AttributeNames.LongLabel);
                    if (longLabelAttribute != null)
                    {
                        controlInfo.LongLabel = longLabelAttribute.AsString();
                    }

                    // Enumerable attributes get an editable combo box except mixed ones, which
                    // like every non-enumerable attribute get a text box.
                    controlInfo.ValueControlType = valueAttribute is IEnumerableAttribute ? valueAttribute is AbstractMixedAttribute ? ValueControlType.TextBox : ValueControlType.EditableComboBox : ValueControlType.TextBox;
                    this.switchingParameters.Add(controlInfo.Id, controlInfo);
                    this.switchingParmetersADxxMapping.Add(controlInfo.Id, adxxControlId);
                    this.businessPresenter.RegisterLink(switchingParameterControlId, valueAttribute.PMId + "|" + valueAttribute.Path);

                    // Register for value update listener
                    if (controlInfo.ValueControlType == ValueControlType.TextBox)
                    {
                        IAttribute en = this.GetAttributeOfParameterFromRAM(controlInfo.ParameterCode, AttributeNames.DisplayedValue);
                        if (en != null)
                        {
                            this.businessPresenter.RegisterLink(switchingParameterControlId + AttributeSuffix.DisplayedValue, en.PMId + "|" + en.Path);
                        }
                    }
                    else if (controlInfo.ValueControlType == ValueControlType.EditableComboBox)
                    {
                        controlInfo.EnumItems = GetPossibleValuesOfEditionAttribute(valueAttribute);
                        IAttribute rangeChangeAttribute = this.GetAttributeOfParameterFromRAM(controlInfo.ParameterCode, AttributeNames.RangeChanged);
                        if (rangeChangeAttribute != null)
                        {
                            // Switching combo boxes watch the RangeChanged attribute directly
                            // instead of through a presenter link, and this handler is never
                            // detached here.
                            rangeChangeAttribute.ValueChanged += this.rangeChangeAttribute_ValueChanged;
                        }
                    }

                    IAttribute attribute = this.GetAttributeOfParameterFromRAM(controlInfo.ParameterCode, AttributeNames.Value);
                    if (attribute != null)
                    {
                        string readOnlyProperty = this.GetReadOnlyProperty(attribute);

                        // Unlike LinkDeviceParameters, the read-only link is registered even when
                        // the property path is empty.
                        this.businessPresenter.RegisterLink(switchingParameterControlId + AttributeSuffix.ReadOnly, attribute.PMId + "|" + readOnlyProperty);
                        var param = attribute.Parent as IParameter;
                        if (param != null)
                        {
                            controlInfo.ValueControlEnabled = !param.GetAttribute(AttributeNames.Value).GetProperty("ReadOnly").AsBoolean();
                        }
                    }

                    // While online, a forced local state disables the control regardless of the
                    // read-only flag.
                    if (this.Online)
                    {
                        controlInfo.ValueControlEnabled &= !this.forcedLocalAttribute.AsBoolean();
                    }

                    // The initial value is read through the parameters manager; when it returns
                    // nothing the control keeps its default value.
                    object[] result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetObjectValue, valueAttribute);
                    if (result != null && result.Length > 0 && result[0] != null)
                    {
                        controlInfo.Value = result[0];
                    }
                }
            }
        }

        /// <summary>
        /// Range Change On Attribute Value Changed.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="attribute">range changed attribute</param>
        private void rangeChangeAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            //// currently this RangeChanged event is fired only for Switching Groups (INR, FLU, BEN, BIR, JDC)
            //// so we can check this conditions
            if (this.switchingEnumGroup.Contains(attribute.Parent.Id))
            {
                ParamSetControlInfo switchingControlInfo = null;
                if (this.switchingParameters != null && this.switchingParameters.Count > 0)
                {
                    foreach (var switchingControl in this.switchingParameters)
                    {
                        // The first switching control whose parameter code matches wins.
                        if (switchingControl.Value.ParameterCode.Equals(attribute.Parent.Id))
                        {
                            this.switchingParameters.TryGetValue(switchingControl.Key, out switchingControlInfo);
                            break;
                        }
                    }

                    if (switchingControlInfo != null)
                    {
                        IAttribute switchingParameterAttribute;
                        if ((switchingParameterAttribute = this.GetAttributeOfParameterFromRAM(switchingControlInfo.ParameterCode, AttributeNames.Value)) != null)
                        {
                            Collection<string> enumerationItems = GetPossibleValuesOfEditionAttribute(switchingParameterAttribute);
                            // Nothing is refreshed or sent to the screen when the item list is
                            // unchanged.
                            if (!ParameterSetSwitchingCommon.Utilities.AreEnumItemsEqual(enumerationItems, switchingControlInfo.EnumItems))
                            {
                                switchingControlInfo.EnumItems = enumerationItems;
                                IAttribute valueAttribute;
                                if ((valueAttribute = this.GetAttributeOfParameterFromRAM(switchingControlInfo.ParameterCode, AttributeNames.Value)) != null)
                                {
                                    var parentParameter = valueAttribute.Parent as IParameter;
                                    if (parentParameter != null)
                                    {
                                        switchingControlInfo.ValueControlEnabled = !parentParameter.GetAttribute(AttributeNames.Value).GetProperty("ReadOnly").AsBoolean();
                                    }

                                    object[] result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetObjectValue, switchingParameterAttribute);
                                    if (result != null && result.Length > 0 && result[0] != null)
                                    {
                                        switchingControlInfo.Value = result[0];
                                    }

                                    if (this.Online)
                                    {
                                        switchingControlInfo.ValueControlEnabled &= !this.forcedLocalAttribute.AsBoolean();
                                    }

                                    this.SendInfoToHMI("SetControlValue", switchingControlInfo);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the control information attribute value.
        /// </summary>
        /// <param name="parameterSet">The parameter set.</param>
        /// <param name="adxxControlId">The adxx control id.</param>
        /// <param name="controlInfo">The control information.</param>
        /// <returns>Attribute for RAM parameter.</returns>
        private IAttribute SetControlInfoAttributeValue(ParameterSet parameterSet, string adxxControlId, ParamSetControlInfo controlInfo)
        {
            IAttribute attribute = null;
            // The Sxyz control is the per-set copy of the ADxx control, for example the set 2 copy
            // of AD01.
            string sxyzControlId = ParameterSetSwitchingCommon.Utilities.BuildSxyzControlName(parameterSet, adxxControlId);
            string controlInfoValue = Convert.ToString(controlInfo.Value, CultureInfo.InvariantCulture);
            ParamSetControlInfo control;
            if (this.paramSetUserControlInfo.TryGetValue(sxyzControlId, out control))
            {
                if ((attribute = this.GetAttributeOfParameterFromRAM(controlInfo.ParameterCode, AttributeNames.Value)) != null)
                {
                    // The first branch runs only once per set after AddUserSwitchingParameter; its
                    // tracking entry is removed on success so later calls take the read-back
                    // branch.
                    if (this.userAddedADxxParameterIds.Contains(this.paramSetUserControlInfo[adxxControlId].ParameterCode + "_" + parameterSet.ToString()))
                    {
                        if (controlInfo.ValueControlType == ValueControlType.TextBox)
                        {
                            // Units are stripped from text box values before they are parsed or
                            // written.
                            controlInfoValue = Utilities.GetValueWithoutUnit(controlInfoValue);
                        }

                        object[] result = null;

                        // get the switching parameter pertaining to adxxControlId and parameterset
                        IParameter switchingConfigurationParameter;
                        IAttribute switchingConfigurationParameterAttribute = null;
                        if (this.switchingConfiguration != null && (switchingConfigurationParameter = this.switchingConfiguration.GetParameter(controlInfo.ParameterCode + SwitchingParameterSuffix)) != null)
                        {
                            if ((switchingConfigurationParameterAttribute = switchingConfigurationParameter.GetAttribute(AttributeNames.Value)) != null)
                            {
                                // When the switching configuration holds a "_SwitchingParameter"
                                // copy, the value is converted through that copy; otherwise the
                                // parameters manager converts it.
                                switchingConfigurationParameterAttribute.ChangeFromDisplayedString(this, controlInfoValue);
                                result = new object[1] { switchingConfigurationParameterAttribute.AsObject() };
                            }
                        }

                        if (switchingConfigurationParameterAttribute == null)
                        {
                            result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetDisplayedValueFromDisplayedString, attribute, controlInfoValue);
                        }

                        if (result != null && result.Length > 0 && result[0] != null)
                        {
                            control.Value = result[0];

                            int value;
                            // Only values that parse as integers are written; the value is
                            // narrowed to ushort, so for example 70000 becomes 4464.
                            if (int.TryParse(control.Value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                            {
                                control.Value = (ushort)value;
                                // Forces the write so the device receives the value even when it
                                // equals the stored one.
                                control.Value = this.WriteEditedValue(control, true);

                                if (switchingConfigurationParameterAttribute != null)
                                {
                                    result = new object[1];
                                    // The copy is only changed again when the device value differs
                                    // from it, which avoids an extra change event.
                                    if (string.Equals(switchingConfigurationParameterAttribute.AsObject().ToString(), control.Value.ToString().Trim()))
                                    {
                                        result[0] = switchingConfigurationParameterAttribute.AsDisplayedValue();
                                    }
                                    else
                                    {
                                        switchingConfigurationParameterAttribute.ChangeFromDisplayedString(this, control.Value.ToString());
                                        result[0] = switchingConfigurationParameterAttribute.AsDisplayedValue();
                                    }
                                }
                                else
                                {
                                    result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetDisplayedValueFromRawValue, attribute, control.Value.ToString().Trim());
                                }

                                if (result != null && result.Length > 0 && result[0] != null)
                                {
                                    controlInfo.Value = result[0];
                                    this.userAddedADxxParameterIds.Remove(this.paramSetUserControlInfo[adxxControlId].ParameterCode + "_" + parameterSet.ToString());
                                }
                            }
                        }
                    }
                    else
                    {
                        // A temporary control id of the form
                        // "<code>SwitchControl_SwitchingParameter_SetN" is built so
                        // GetEditModeValue can find the set number.
                        ParamSetControlInfo sxyzControlInfo = new ParamSetControlInfo { ParameterCode = controlInfo.ParameterCode, ValueControlType = controlInfo.ValueControlType, EnumItems = controlInfo.EnumItems };
                        sxyzControlInfo.Id = BuildSwitchingParameterControlName(controlInfo.ParameterCode, parameterSet);
                        object editValueControlInfo = this.GetEditModeValue(sxyzControlInfo);
                        object[] result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetDisplayedValueFromDisplayedString, attribute, editValueControlInfo);
                        if (result != null && result.Length > 0 && result[0] != null)
                        {
                            string value = result[0].ToString();
                            result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetDisplayedValueFromRawValue, attribute, value);
                            if (result != null && result.Length > 0 && result[0] != null)
                            {
                                controlInfo.Value = result[0];
                            }
                        }
                    }
                }
            }

            return attribute;
        }

        /// <summary>
        /// Gets a value indicating whether [online].
        /// </summary>
        /// <value>
        /// <c>true</c> if [online]; otherwise, <c>false</c>.
        /// </value>
        private bool Online
        {
            get
            {
                // Online means the synchronized attribute reads exactly "YES", compared
                // case-sensitively.
                return this.synchronizedAttribute != null && string.Equals(this.synchronizedAttribute.AsString(), SynchronizedYes);
            }
        }

        /// <summary>
        /// Writes the edited value.
        /// </summary>
        /// <param name="controlInfo">The control information.</param>
        /// <param name="forceWrite">if set to <c>true</c> [force write].</param>
        /// <returns>Edited value if exists</returns>
        public object WriteEditedValue(ParamSetControlInfo controlInfo, bool forceWrite)
        {
            if (controlInfo == null)
            {
                return null;
            }

            IAttribute attribute;
            // Returns null when the control is null or the parameter has no Value attribute;
            // otherwise it returns the value read back after the write.
            if ((attribute = this.GetAttributeOfParameterFromActiveConf(controlInfo.ParameterCode, AttributeNames.Value)) != null)
            {
                string controlInfoValue = Convert.ToString(controlInfo.Value, CultureInfo.InvariantCulture);
                if (controlInfo.ValueControlType == ValueControlType.TextBox)
                {
                    controlInfoValue = Utilities.GetValueWithoutUnit(controlInfoValue);
                }

                IAttribute editingAttribute = this.GetAttributeOfParameterFromActiveConf(controlInfo.ParameterCode, AttributeNames.Editing);
                // When online and already editing, the flag is toggled off and on so the device
                // sees a fresh start of editing.
                if (this.Online && editingAttribute != null && editingAttribute.AsBoolean())
                {
                    editingAttribute.ChangeFrom(this, false);
                    editingAttribute.ChangeFrom(this, true);
                }

                // The editing flag is raised for the write and lowered again after it, whatever
                // the write result.
                if (editingAttribute != null && !editingAttribute.AsBoolean())
                {
                    editingAttribute.ChangeFrom(this, true);
                }

                // check if the value entered has been changed or not
                // if new value and old values are same then writing this value will get refused.so we need to rewrite this value in this case to update the parameter in device.
                string parameterOldValue = string.Empty;
                object[] result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetStringValue, attribute);
                if (result != null && result.Length > 0 && result[0] != null)
                {
                    parameterOldValue = result[0].ToString();
                }

                // Writing an unchanged value would be refused, so a forced write of an equal value
                // goes through the synchronous write service instead, when it exists.
                if (!string.IsNullOrEmpty(parameterOldValue) && forceWrite != false && string.Equals(parameterOldValue, controlInfoValue) && this.deviceBrick.SynchronousServiceExists(ServiceIds.WriteSyncParameter))
                {
                    result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(
                        ServiceIds.WriteSyncParameter,
                        this.deviceBrick,
                        attribute.Parent as IParameter);
                }
                else
                {
                    result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.SetStringValue, attribute, controlInfoValue);
                }

                bool isSucceeded;
                // Only a text box write whose result parses as the boolean false triggers the
                // range check and possible fallback to the factory value.
                if (controlInfo.ValueControlType == ValueControlType.TextBox && result != null && result.Length > 0 && result[0] != null)
                {
                    if (bool.TryParse(Convert.ToString(result[0], CultureInfo.CurrentCulture), out isSucceeded) && !isSucceeded)
                    {
                        this.CheckIfNumericValueWithinRange(controlInfo, controlInfoValue, attribute);
                    }
                }

                if (editingAttribute != null)
                {
                    editingAttribute.ChangeFrom(this, false);
                }

                // The value is read back after the write so the caller shows what the device
                // holds, not what was typed.
                result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetObjectValue, attribute);
                if (result != null && result.Length > 0 && result[0] != null)
                {
                    return result[0];
                }
            }

            return null;
        }

        /// <summary>
        /// Checks if numeric value within range.
        /// </summary>
        /// <param name="controlInfo">The control information.</param>
        /// <param name="valueToWrite">The value to write.</param>
        /// <param name="valueAttribute">RAM parameter attribute.</param>
        private void CheckIfNumericValueWithinRange(ParamSetControlInfo controlInfo, string valueToWrite, IAttribute valueAttribute)
        {
            bool isValueWithinRange = false;
            // A missing or non-boolean result counts as out of range.
            object[] resultforRange = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.RawValueWithinRange, valueAttribute, valueToWrite);
            if (resultforRange != null && resultforRange.Length > 0 && resultforRange[0] != null)
            {
                if (resultforRange[0] is bool)
                {
                    isValueWithinRange = (bool)resultforRange[0];
                }
            }

            // value is out of range. value written in the device was rejected, hence write the factory default value
            if (!isValueWithinRange)
            {
                // An out-of-range value is replaced by the factory default; when that default is
                // missing the empty string is written.
                string factoryValue = this.GetDefaultValue(controlInfo.ParameterCode);
                valueAttribute.ChangeFromDisplayedString(this, factoryValue);
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <returns>Default value.</returns>
        public string GetDefaultValue(string parameterId)
        {
            return this.GetDisplayModeValue(parameterId, AttributeNames.FactoryValue);
        }

        /// <summary>
        /// Gets the display mode value.
        /// </summary>
        /// <param name="parameterId">The parameter id.</param>
        /// <param name="attributeId">The attribute id.</param>
        /// <returns>value in display mode.</returns>
        private string GetDisplayModeValue(string parameterId, string attributeId)
        {
            // Returns an empty string when the attribute is missing or the service returns
            // nothing.
            string value = string.Empty;
            IAttribute attribute = this.GetAttributeOfParameterFromRAM(parameterId, attributeId);
            if (attribute != null)
            {
                object[] result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetObjectValue, attribute);
                if (result != null && result.Length > 0 && result[0] != null)
                {
                    value = result[0].ToString();
                }
            }

            return value;
        }

        /// <summary>
        /// Removes the switching parameter.
        /// </summary>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <returns>Result of the operation</returns>
        public bool RemoveSwitchingParameter(string parameterId)
        {
            bool isRemoved = false;
            string sxyzControlId = ParameterSetSwitchingCommon.Utilities.BuildParamSetControlName(parameterId, SwitchingParameterSuffix);
            ParamSetControlInfo control;
            if (this.switchingParameters != null && this.switchingParameters.TryGetValue(sxyzControlId, out control))
            {
                // The range link is not registered for switching controls, so only the value,
                // read-only and displayed-value links are removed.
                this.businessPresenter.UnRegisterLink(control.Id);
                this.businessPresenter.UnRegisterLink(control.Id + AttributeSuffix.ReadOnly);
                if (control.ValueControlType == ValueControlType.TextBox)
                {
                    this.businessPresenter.UnRegisterLink(control.Id + AttributeSuffix.DisplayedValue);
                }

                isRemoved = this.switchingParameters.Remove(sxyzControlId);
                this.switchingParmetersADxxMapping.Remove(sxyzControlId);
            }

            return isRemoved;
        }

        /// <summary>
        /// Gets the attribute of parameter from active conf.
        /// </summary>
        /// <param name="parameterId">The parameter id.</param>
        /// <param name="attributeId">The attribute id.</param>
        /// <returns>Parameter attribute</returns>
        private IAttribute GetAttributeOfParameterFromActiveConf(string parameterId, string attributeId)
        {
            return this.GetAttributeOfParameterFromRAM(parameterId, attributeId);
        }

        /// <summary>
        /// Gets the text of the assigned parameter (short label of a parameter)
        /// </summary>
        /// <param name="address">The Modbus address of the assigned parameter</param>
        /// <returns>The assigned parameter short label</returns>
        public string GetAssignedParameterText(int address)
        {
            string shortLabel;
            // Returns null for an address without a label.
            this.SettingParameterShortLabels.TryGetValue(address, out shortLabel);
            return shortLabel;
        }

        /// <summary>
        /// Gets the address of the assigned parameter using the assigned parameter short label.
        /// </summary>
        /// <param name="text">The assigned parameter text (short label)</param>
        /// <returns>The Modbus address of the assigned parameter</returns>
        public int GetAssignedParameterAddress(string text)
        {
            int address = 0;
            foreach (KeyValuePair<int, string> item in this.SettingParameterShortLabels)
            {
                // Labels have the form "ID : short label", so the part before the colon is
                // compared; the last matching address wins, and 0 means no match.
                if (string.Equals(GetParameterCode(item.Value), text))
                {
                    address = item.Key;
                }
            }

            return address;
        }

        /// <summary>
        /// Links the LI assignable parameters.
        /// </summary>
        public void LinkLIAssignableParameters()
        {
            foreach (string parameterId in this.parameterIdsAssignableToLIs)
            {
                // valueAttributePathFormat must contain a {0} placeholder for the parameter id.
                string link = string.Format(CultureInfo.InvariantCulture, this.valueAttributePathFormat, parameterId);
                this.businessPresenter.RegisterLink(ParametersAssignableToLIPrefix + parameterId, link);
            }
        }

        /// <summary>
        /// Unlink the LI assignable parameters.
        /// </summary>
        public void UnlinkLIAssignableParameters()
        {
            // This checks paramSetUserControlInfo but iterates parameterIdsAssignableToLIs, which
            // must also have been filled.
            if (this.paramSetUserControlInfo != null)
            {
                foreach (string parameterId in this.parameterIdsAssignableToLIs)
                {
                    this.businessPresenter.UnRegisterLink(ParametersAssignableToLIPrefix + parameterId);
                }
            }
        }

        /// <summary>
        /// Unregisters the value changed handlers.
        /// </summary>
        public void UnregisterValueChangedHandlers()
        {
            if (this.activeParameterSetAttribute != null)
            {
                this.activeParameterSetAttribute.ValueChanged -= this.OnActiveParameterSetAttributeValueChanged;
            }

            if (this.forcedLocalAttribute != null)
            {
                this.forcedLocalAttribute.ValueChanged -= this.OnForcedLocalAttributeValueChanged;
            }

            // The three collections are cleared, not nulled; any that were never created are
            // skipped.
            this.userAddedADxxParameterIds?.Clear();
            this.switchingParmetersADxxMapping?.Clear();
            this.switchingParameters?.Clear();
        }

        /// <summary>
        /// Gets the parameters list.
        /// </summary>
        /// <param name="parametersDictionary">The parameters dictionary.</param>
        /// <returns>List of parameters.</returns>
        public IList<string> GetParametersList(Dictionary<int, string> parametersDictionary)
        {
            var shortLabels = new List<string>(parametersDictionary.Count);
            foreach (KeyValuePair<int, string> keyValue in parametersDictionary)
            {
                shortLabels.Add(keyValue.Value);
            }

            return shortLabels;
        }

        /// <summary>
        /// Called when [notification linked data has changed].
        /// </summary>
        /// <param name="objectId">The object id.</param>
        /// <param name="newValue">The new value.</param>
        public void OnNotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            if (newValue == null || objectId == null)
            {
                return;
            }

            string id = objectId.ToString();
            // Switching controls are matched first, then set controls, then the suffixed link ids;
            // an id found in a dictionary never reaches the suffix checks.
            if (this.switchingParameters != null && this.switchingParameters.TryGetValue(id, out var switchingControl))
            {
                this.UpdateOnValueChange(switchingControl);
                return;
            }

            if (this.paramSetUserControlInfo != null && this.paramSetUserControlInfo.TryGetValue(id, out var control))
            {
                // Sxyz codes such as S101 update the switching copy; all other codes update the
                // control itself.
                if (IsSwitchingParameter(control.ParameterCode))
                {
                    this.UpdateOnValueChangeParamSwitch(control);
                }
                else
                {
                    this.UpdateOnValueChange(control);
                }

                return;
            }

            ////RangeChanged indicates Minimum / Maximum values of value attribute has been changed
            if (id.EndsWith(AttributeSuffix.RangeChanged))
            {
                this.UpdateOnRangeChanged(id);
            }

            ////ReadonlyChanged indicates read-only attribute values
            else if (id.EndsWith(AttributeSuffix.ReadOnly))
            {
                // Switching ids carry the "_SwitchingParameter" marker, which separates them from
                // ordinary set controls with the same suffix.
                if (id.Contains(SwitchingParameterSuffix))
                {
                    this.UpdateOnReadOnlyChange(newValue, id);
                }
                else
                {
                    this.UpdateOnReadOnlyChanged(newValue, id);
                }
            }

            ////DisplayValueChanged indicates the displayed value has been changed
            else if (id.EndsWith(AttributeSuffix.DisplayedValue))
            {
                if (id.Contains(SwitchingParameterSuffix))
                {
                    this.UpdateSwitchParamSuffixOnDecimalNumberChange(id);
                }
                else
                {
                    this.UpdateOnDecimalNumberChange(id);
                }
            }
        }

        /// <summary>
        /// Updates the on read only changed.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        /// <param name="id">The identifier.</param>
        private void UpdateOnReadOnlyChanged(object newValue, string id)
        {
            ParamSetControlInfo control;
            // The suffix is matched ignoring case, so "_readonly" is cut off as well.
            string adxxControlId = id.Substring(0, id.IndexOf(AttributeSuffix.ReadOnly, StringComparison.InvariantCultureIgnoreCase));
            if (!string.IsNullOrEmpty(adxxControlId) && this.paramSetUserControlInfo.TryGetValue(adxxControlId, out control))
            {
                if (!string.IsNullOrEmpty(control.ParameterCode))
                {
                    // Non-boolean values are ignored and nothing is sent.
                    if (newValue is bool)
                    {
                        control.ValueControlEnabled = !(bool)newValue;
                        if (this.Online)
                        {
                            control.ValueControlEnabled &= !this.forcedLocalAttribute.AsBoolean();
                        }

                        this.SendInfoToHMI("SetControlValue", control);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the on range changed.
        /// </summary>
        /// <param name="id">The identifier.</param>
        private void UpdateOnRangeChanged(string id)
        {
            ParamSetControlInfo control;
            IAttribute attribute;
            string adxxControlId = id.Substring(0, id.IndexOf(AttributeSuffix.RangeChanged, StringComparison.InvariantCulture));
            if (this.paramSetUserControlInfo.TryGetValue(adxxControlId, out control))
            {
                if (control.ValueControlType == ValueControlType.NonEditableComboBox || control.ValueControlType == ValueControlType.EditableComboBox)
                {
                    if ((attribute = this.GetAttributeOfParameterFromRAM(control.ParameterCode, AttributeNames.Value)) != null)
                    {
                        Collection<string> enumerationItems = GetPossibleValuesOfEditionAttribute(attribute);
                        // The screen is only updated when the allowed items really changed.
                        if (!ParameterSetSwitchingCommon.Utilities.AreEnumItemsEqual(enumerationItems, control.EnumItems))
                        {
                            control.EnumItems = enumerationItems;
                            IAttribute valueAttribute;
                            if ((valueAttribute = this.GetAttributeOfParameterFromRAM(control.ParameterCode, AttributeNames.Value)) != null)
                            {
                                var param = valueAttribute.Parent as IParameter;
                                if (param != null)
                                {
                                    control.ValueControlEnabled = !param.GetAttribute(AttributeNames.Value).GetProperty("ReadOnly").AsBoolean();
                                }

                                object[] result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetObjectValue, attribute);
                                if (result != null && result.Length > 0 && result[0] != null)
                                {
                                    control.Value = result[0];
                                }

                                if (this.Online)
                                {
                                    control.ValueControlEnabled &= !this.forcedLocalAttribute.AsBoolean();
                                }
                            }

                            this.SendInfoToHMI("SetControlValue", control);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the on value change.
        /// </summary>
        /// <param name="controlInfo">The control information.</param>
        protected void UpdateOnValueChange(ParamSetControlInfo controlInfo)
        {
            IAttribute attribute;
            if ((attribute = this.GetAttributeOfParameterFromRAM(controlInfo.ParameterCode, AttributeNames.Value)) != null)
            {
                // Text boxes keep their items; only combo boxes refresh them.
                if (controlInfo.ValueControlType == ValueControlType.NonEditableComboBox || controlInfo.ValueControlType == ValueControlType.EditableComboBox)
                {
                    Collection<string> enumerationItems = GetPossibleValuesOfEditionAttribute(attribute);
                    if (!ParameterSetSwitchingCommon.Utilities.AreEnumItemsEqual(enumerationItems, controlInfo.EnumItems))
                    {
                        controlInfo.EnumItems = enumerationItems;
                    }
                }

                object[] result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetObjectValue, attribute);
                if (result != null && result.Length > 0 && result[0] != null)
                {
                    controlInfo.Value = result[0];
                }

                IAttribute valueAttribute;
                if ((valueAttribute = this.GetAttributeOfParameterFromRAM(controlInfo.ParameterCode, AttributeNames.Value)) != null)
                {
                    var param = valueAttribute.Parent as IParameter;
                    if (param != null)
                    {
                        controlInfo.ValueControlEnabled = !param.GetAttribute(AttributeNames.Value).GetProperty("ReadOnly").AsBoolean();
                    }

                    if (this.Online)
                    {
                        controlInfo.ValueControlEnabled &= !this.forcedLocalAttribute.AsBoolean();
                    }
                }

                this.SendInfoToHMI("SetControlValue", controlInfo);
            }
        }

        /// <summary>
        /// Updates the on decimal number change.
        /// </summary>
        /// <param name="id">The identifier.</param>
        private void UpdateOnDecimalNumberChange(string id)
        {
            ParamSetControlInfo control;
            IAttribute valueAttribute;
            string adxxControlId = id.Substring(0, id.IndexOf(AttributeSuffix.DisplayedValue, StringComparison.InvariantCulture));
            if (this.paramSetUserControlInfo.TryGetValue(adxxControlId, out control))
            {
                if ((valueAttribute = this.GetAttributeOfParameterFromRAM(control.ParameterCode, AttributeNames.Value)) != null)
                {
                    // The value is read before the enable state is recomputed, but the screen is
                    // only told when the value is present.
                    object[] result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetObjectValue, valueAttribute);
                    IAttribute en;
                    if ((en = this.GetAttributeOfParameterFromRAM(control.ParameterCode, AttributeNames.Value)) != null)
                    {
                        var param = en.Parent as IParameter;
                        if (param != null)
                        {
                            control.ValueControlEnabled = !param.GetAttribute(AttributeNames.Value).GetProperty("ReadOnly").AsBoolean();
                        }

                        if (this.Online)
                        {
                            control.ValueControlEnabled &= !this.forcedLocalAttribute.AsBoolean();
                        }
                    }

                    if (result != null && result.Length > 0 && result[0] != null)
                    {
                        control.Value = result[0];
                        this.SendInfoToHMI("SetControlValue", control);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the value in the edit mode.
        /// </summary>
        /// <param name="controlInfo">The control information.</param>
        /// <param name="forceWrite">if set to <c>true</c> [force write].</param>
        /// <returns>The edit mode value.</returns>
        public object WriteEditModeValue(ParamSetControlInfo controlInfo, bool forceWrite)
        {
            if (controlInfo != null)
            {
                SwitchingParameterDetails paramDetail = new SwitchingParameterDetails(controlInfo.Id);

                // ADxxControlId of the switching parameter
                string adxxControlId = string.Empty;
                ParamSetControlInfo adxxParamSetControlInfo;

                // get the ADxxControl ID i.e., the dependent ADxx Parameter. So that the edit mode value can be updated for Sxyz parameters as well.
                if (this.switchingParmetersADxxMapping.TryGetValue(paramDetail.ControlName, out adxxControlId))
                {
                    // get the ADxxControl using above adxxControlId
                    if (this.paramSetUserControlInfo.TryGetValue(adxxControlId, out adxxParamSetControlInfo))
                    {
                        // build id of Sxyz control which also needs to updated
                        string sxyzControlId = ParameterSetSwitchingCommon.Utilities.BuildSxyzControlName(paramDetail.ActiveSet, adxxControlId);
                        IAttribute attribute;
                        ParamSetControlInfo sxyzControlInfo;
                        if (this.paramSetUserControlInfo.TryGetValue(sxyzControlId, out sxyzControlInfo))
                        {
                            if ((attribute = this.GetAttributeOfParameterFromRAM(controlInfo.ParameterCode, AttributeNames.Value)) != null)
                            {
                                string controlInfoValue = Convert.ToString(controlInfo.Value, CultureInfo.InvariantCulture);
                                if (controlInfo.ValueControlType == ValueControlType.TextBox)
                                {
                                    controlInfoValue = ParameterSetSwitchingCommon.Utilities.GetValueWithoutUnit(controlInfoValue);
                                }

                                object[] result = null;

                                // get the switching parameter pertaining to adxxControlId and parameterset
                                IParameter switchingConfigurationParameter;
                                IAttribute switchingConfigurationParameterAttribute = null;
                                if (this.switchingConfiguration != null && (switchingConfigurationParameter = this.switchingConfiguration.GetParameter(controlInfo.ParameterCode + SwitchingParameterSuffix)) != null)
                                {
                                    if ((switchingConfigurationParameterAttribute = switchingConfigurationParameter.GetAttribute(AttributeNames.Value)) != null)
                                    {
                                        decimal value;
                                        // For Int16 mixed attributes holding a number, the copy is
                                        // bypassed and the parameters manager converts the text
                                        // directly.
                                        if (switchingConfigurationParameterAttribute is Int16MixedAttribute && decimal.TryParse(controlInfoValue, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                                        {
                                            result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetDisplayedValueFromDisplayedString, attribute, controlInfoValue);
                                        }
                                        else
                                        {
                                            // change the switching parameter Attribute [Switching attribute in Cfg0User]
                                            switchingConfigurationParameterAttribute.ChangeFromDisplayedString(this, controlInfoValue);
                                            result = new object[1] { switchingConfigurationParameterAttribute.AsObject() };
                                        }
                                    }
                                }

                                if (switchingConfigurationParameterAttribute == null)
                                {
                                    result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetDisplayedValueFromDisplayedString, attribute, controlInfoValue);
                                }

                                if (result != null && result.Length > 0 && result[0] != null)
                                {
                                    // The old value is kept so an out-of-range text box entry can
                                    // be rolled back without writing.
                                    string oldValue = sxyzControlInfo.Value.ToString().Trim();
                                    sxyzControlInfo.Value = result[0].ToString().Trim();

                                    // Combo box values are always written; a text box value only
                                    // when it is within range.
                                    if (controlInfo.ValueControlType == ValueControlType.EditableComboBox ||
                                        controlInfo.ValueControlType == ValueControlType.NonEditableComboBox ||
                                        (controlInfo.ValueControlType == ValueControlType.TextBox && this.IsNumericValueWithinRange(controlInfo)))
                                    {
                                        sxyzControlInfo.Value = this.WriteEditedValue(sxyzControlInfo, forceWrite);
                                    }
                                    else
                                    {
                                        sxyzControlInfo.Value = oldValue;
                                    }

                                    // The copy is compared to the written value so it is only
                                    // changed when they differ.
                                    if (switchingConfigurationParameterAttribute != null)
                                    {
                                        if (string.Equals(switchingConfigurationParameterAttribute.AsObject().ToString(), sxyzControlInfo.Value.ToString().Trim()))
                                        {
                                            result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetDisplayedValueFromRawValue, attribute, sxyzControlInfo.Value.ToString().Trim());
                                        }
                                        else
                                        {
                                            switchingConfigurationParameterAttribute.ChangeFrom(this, sxyzControlInfo.Value);
                                            result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetDisplayedValueFromRawValue, attribute, switchingConfigurationParameterAttribute.AsDisplayedValue());
                                        }
                                    }
                                    else
                                    {
                                        result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetDisplayedValueFromRawValue, attribute, sxyzControlInfo.Value.ToString());
                                    }

                                    if (result != null && result.Length > 0 && result[0] != null)
                                    {
                                        // Returns null when any lookup fails or no displayed value
                                        // is produced.
                                        return result[0].ToString();
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the minimum maximum raw value.
        /// </summary>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <param name="minimum">if set to <c>true</c> [minimum].</param>
        /// <returns>Range value.</returns>
        private string GetMinMaxRawValue(string parameterId, bool minimum)
        {
            // Returns an empty string for an empty id or when the service gives no value.
            string rangeValue = string.Empty;
            if (string.IsNullOrEmpty(parameterId))
            {
                return rangeValue;
            }

            string range = minimum ? AttributeNames.MinValue : AttributeNames.MaxValue;
            var minMaxAttribute = this.GetAttributeOfParameterFromRAM(parameterId, range);
            object[] result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetObjectValue, minMaxAttribute);
            if (result != null && result.Length > 0 && result[0] != null)
            {
                rangeValue = result[0].ToString();
            }

            return rangeValue;
        }

        /// <summary>
        /// Gets the current value.
        /// </summary>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <returns>Current value of RAM parameter.</returns>
        public string GetCurrentValue(string parameterId)
        {
            return this.GetDisplayModeValue(parameterId, AttributeNames.Value);
        }

        /// <summary>
        /// Gets the displayed value of code.
        /// </summary>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <param name="code">The code.</param>
        /// <returns>Displayed value of code.</returns>
        public string GetDisplayedValueOfCode(string parameterId, string code)
        {
            string shortLabel = string.Empty;
            IEnumerableAttribute enumAttribute;
            if ((enumAttribute = this.GetAttributeOfParameterFromRAM(parameterId, AttributeNames.Value) as IEnumerableAttribute) != null)
            {
                shortLabel = enumAttribute.GetDisplayedValueFromCode(code);
            }

            return shortLabel;
        }

        /// <summary>
        /// Gets the code of enumeration.
        /// </summary>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <param name="displayedValue">The displayed value.</param>
        /// <returns>Code value of enumeration.</returns>
        public string GetCodeOfEnumeration(string parameterId, string displayedValue)
        {
            string shortLabel = string.Empty;
            IEnumerableAttribute enumAttribute;
            if ((enumAttribute = this.GetAttributeOfParameterFromRAM(parameterId, AttributeNames.Value) as IEnumerableAttribute) != null)
            {
                shortLabel = enumAttribute.GetCodeValueFromDisplayedValue(displayedValue);
            }

            return shortLabel;
        }

        /// <summary>
        /// Gets the safety message.
        /// </summary>
        /// <param name="parameterId">The parameter id.</param>
        /// <returns>Safety messages associated with a parameter</returns>
        public object GetSafetyMessage(string parameterId)
        {
            SafetyMessages.SafetyParameter safetyParameter;
            // The result is an array of mnemonic, avoidance text, hazard text and a nested array
            // of consequence, title and type; null when no message exists.
            if (this.safetyMessages.SafetyParameters.TryGetValue(parameterId, out safetyParameter))
            {
                return new object[] { safetyParameter.Mnemo, safetyParameter.StatementOfAvoidance, safetyParameter.StatementOfHazard, new object[] { safetyParameter.Category.StatementOfConsequence, safetyParameter.Category.Title, safetyParameter.Category.Type.ToString() } };
            }

            return null;
        }

        /// <summary>
        /// Gets the maximum edit mode value.
        /// </summary>
        /// <param name="parameterId">The parameter id.</param>
        /// <returns>Maximum edit mode value</returns>
        public string GetMaximumEditModeValue(string parameterId)
        {
            var maxAttribute = this.GetAttributeOfParameterFromRAM(parameterId, AttributeNames.MaxValue);
            string rawValue = string.Empty;
            object[] displayedValueMax = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetObjectValue, maxAttribute);
            if (displayedValueMax != null && displayedValueMax.Length > 0 && displayedValueMax[0] != null)
            {
                // The displayed maximum is turned back into a raw value and then into edit format
                // without units.
                displayedValueMax = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetRawValueFromDisplayedString, maxAttribute, Convert.ToString(displayedValueMax[0], CultureInfo.InvariantCulture));
                if (displayedValueMax != null && displayedValueMax.Length > 0 && displayedValueMax[0] != null)
                {
                    rawValue = Convert.ToString(displayedValueMax[0], CultureInfo.InvariantCulture);
                }
            }

            return this.GetEditModeValueFromRawValue(rawValue, parameterId);
        }

        /// <summary>
        /// Gets the minimum edit mode value.
        /// </summary>
        /// <param name="parameterId">The parameter id.</param>
        /// <returns>Minimum edit mode value</returns>
        public string GetMinimumEditModeValue(string parameterId)
        {
            var minAttribute = this.GetAttributeOfParameterFromRAM(parameterId, AttributeNames.MinValue);
            string rawValue = string.Empty;
            object[] displayedValueMin = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetObjectValue, minAttribute);
            if (displayedValueMin != null && displayedValueMin.Length > 0 && displayedValueMin[0] != null)
            {
                displayedValueMin = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetRawValueFromDisplayedString, minAttribute, Convert.ToString(displayedValueMin[0], CultureInfo.InvariantCulture));
                if (displayedValueMin != null && displayedValueMin.Length > 0 && displayedValueMin[0] != null)
                {
                    rawValue = Convert.ToString(displayedValueMin[0], CultureInfo.InvariantCulture);
                }
            }

            return this.GetEditModeValueFromRawValue(rawValue, parameterId);
        }

        /// <summary>
        /// Gets the edit mode value from raw value.
        /// </summary>
        /// <param name="rawValue">The raw value.</param>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <returns>Edit value string.</returns>
        private string GetEditModeValueFromRawValue(string rawValue, string parameterId)
        {
            ParametersManager.Valorizations.Attributes.IAttribute valueAttribute;
            string editMode = string.Empty;
            // An empty raw value gives an empty string.
            if ((valueAttribute = this.GetAttributeOfParameterFromRAM(parameterId, AttributeNames.Value)) != null && !string.IsNullOrEmpty(rawValue))
            {
                object[] editModeValue = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetEditedValueFromRawValue, valueAttribute, rawValue);
                if (editModeValue != null && editModeValue.Length > 0 && editModeValue[0] != null)
                {
                    editMode = ParameterSetSwitchingCommon.Utilities.GetValueWithoutUnit(editModeValue[0].ToString());
                }
            }

            return editMode;
        }

        /// <summary>
        /// Gets the short label.
        /// </summary>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <returns>Short label of parameter.</returns>
        public string GetShortLabel(string parameterId)
        {
            string shortLabel = string.Empty;
            IAttribute attribute;
            if ((attribute = this.GetAttributeOfParameterFromRAM(parameterId, AttributeNames.ShortLabel)) != null)
            {
                shortLabel = attribute.AsString();
                if (string.IsNullOrEmpty(shortLabel))
                {
                    // An empty short label falls back to the id; a missing attribute gives an
                    // empty string.
                    shortLabel = parameterId;
                }
            }

            return shortLabel;
        }

        /// <summary>
        /// Gets the edit mode value.
        /// </summary>
        /// <param name="controlInfo">The control information.</param>
        /// <returns>Value of the parameter.</returns>
        public object GetEditModeValue(ParamSetControlInfo controlInfo)
        {
            if (controlInfo != null)
            {
                SwitchingParameterDetails paramDetail = new SwitchingParameterDetails(controlInfo.Id);

                // ADxxControlId of the switching parameter
                string adxxControlId = string.Empty;
                ParamSetControlInfo adxxParamSetControlInfo;

                // get the ADxxControl ID i.e., the dependent ADxx Parameter. So that the edit mode value can be updated for Sxyz parameters as well.
                if (this.switchingParmetersADxxMapping.TryGetValue(paramDetail.ControlName, out adxxControlId))
                {
                    // get the ADxxControl using above adxxControlId
                    if (this.paramSetUserControlInfo.TryGetValue(adxxControlId, out adxxParamSetControlInfo))
                    {
                        // build id of Sxyz control which also needs to updated
                        string sxyzControlId = ParameterSetSwitchingCommon.Utilities.BuildSxyzControlName(paramDetail.ActiveSet, adxxControlId);
                        IAttribute attribute;
                        ParamSetControlInfo sxyzControlInfo;
                        if (this.paramSetUserControlInfo.TryGetValue(sxyzControlId, out sxyzControlInfo))
                        {
                            if ((attribute = this.GetAttributeOfParameterFromRAM(controlInfo.ParameterCode, AttributeNames.Value)) != null)
                            {
                                // The current set's own Sxyz value is read as raw text; this
                                // throws when that parameter has no Value attribute.
                                string value = this.GetAttributeOfParameterFromRAM(sxyzControlInfo.ParameterCode, AttributeNames.Value).AsObject().ToString().Trim();

                                // get the switching parameter pertaining to adxxControlId and parameterset
                                IParameter switchingConfigurationParameter;
                                IAttribute switchingConfigurationParameterAttribute;
                                if (this.switchingConfiguration != null && (switchingConfigurationParameter = this.switchingConfiguration.GetParameter(controlInfo.ParameterCode + SwitchingParameterSuffix)) != null)
                                {
                                    if ((switchingConfigurationParameterAttribute = switchingConfigurationParameter.GetAttribute(AttributeNames.Value)) != null)
                                    {
                                        // change the switching parameter Attribute [Switching attribute in Cfg0User]
                                        int intValue;
                                        // A numeric value is passed through the switching copy so
                                        // it is shown in that copy's display format; Int16 mixed
                                        // attributes are narrowed to short first.
                                        if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out intValue))
                                        {
                                            if (attribute is Int16MixedAttribute)
                                            {
                                                switchingConfigurationParameterAttribute.ChangeFrom(this, (short)intValue);
                                            }
                                            else
                                            {
                                                switchingConfigurationParameterAttribute.ChangeFrom(this, intValue);
                                            }

                                            value = switchingConfigurationParameterAttribute.AsDisplayedValue();
                                        }
                                    }
                                }

                                object[] result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetEditedValueFromRawValue, attribute, value);
                                if (result != null && result.Length > 0 && result[0] != null)
                                {
                                    var controlValue = result[0].ToString();
                                    if (controlInfo.ValueControlType == ValueControlType.TextBox)
                                    {
                                        return ParameterSetSwitchingCommon.Utilities.GetValueWithoutUnit(controlValue);
                                    }

                                    return controlValue;
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Marks the parameter validated status changed.
        /// </summary>
        /// <param name="controlInfo">The control information.</param>
        /// <param name="controlNotValidated">if set to <c>true</c> [control not validated].</param>
        public void MarkParameterValidatedStatusChanged(ParamSetControlInfo controlInfo, bool controlNotValidated)
        {
            if (controlInfo != null)
            {
                SwitchingParameterDetails paramDetail = new SwitchingParameterDetails(controlInfo.Id);
                string adxxControlId = string.Empty;
                ParamSetControlInfo adxxParamSetControlInfo;
                if (this.switchingParmetersADxxMapping.TryGetValue(paramDetail.ControlName, out adxxControlId))
                {
                    // Get the current ADxxControl, to identify modbus address and get the correct SxyzControl
                    if (this.paramSetUserControlInfo.TryGetValue(adxxControlId, out adxxParamSetControlInfo))
                    {
                        string sxyzControlId = ParameterSetSwitchingCommon.Utilities.BuildSxyzControlName(paramDetail.ActiveSet, adxxControlId);
                        IAttribute attribute;
                        IAttribute editableAttribute;
                        ParamSetControlInfo sxyzControlInfo;
                        if (this.paramSetUserControlInfo.TryGetValue(sxyzControlId, out sxyzControlInfo))
                        {
                            if ((attribute = this.GetAttributeOfParameterFromRAM(controlInfo.ParameterCode, AttributeNames.Value)) != null)
                            {
                                if ((editableAttribute = this.GetAttributeOfParameterFromActiveConf(controlInfo.ParameterCode, AttributeNames.Editing)) != null)
                                {
                                    // The editing flag follows the validation state, true while
                                    // the entry is not yet validated.
                                    editableAttribute.ChangeFrom(this, controlNotValidated);

                                    object[] result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetDisplayedValueFromRawValue, attribute, sxyzControlInfo.Value.ToString());
                                    if (result != null && result.Length > 0 && result[0] != null)
                                    {
                                        controlInfo.Value = result[0];
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Restore the previously validated numeric value
        /// </summary>
        /// <param name="controlInfo">The control information.</param>
        public void RestorePreviouslyValidatedNumericValue(ParamSetControlInfo controlInfo)
        {
            if (controlInfo != null)
            {
                SwitchingParameterDetails paramDetail = new SwitchingParameterDetails(controlInfo.Id);
                string adxxControlId = string.Empty;
                ParamSetControlInfo adxxParamSetControlInfo;
                if (this.switchingParmetersADxxMapping.TryGetValue(paramDetail.ControlName, out adxxControlId))
                {
                    //// Get the current ADxxControl, to identify modbus address and get the correct SxyzControl
                    if (this.paramSetUserControlInfo.TryGetValue(adxxControlId, out adxxParamSetControlInfo))
                    {
                        string sxyzControlId = ParameterSetSwitchingCommon.Utilities.BuildSxyzControlName(paramDetail.ActiveSet, adxxControlId);
                        IAttribute attribute;
                        IAttribute editableAttribute;
                        ParamSetControlInfo sxyzControlInfo;
                        if (this.paramSetUserControlInfo.TryGetValue(sxyzControlId, out sxyzControlInfo))
                        {
                            if ((attribute = this.GetAttributeOfParameterFromRAM(controlInfo.ParameterCode, AttributeNames.Value)) != null)
                            {
                                if ((editableAttribute = this.GetAttributeOfParameterFromActiveConf(controlInfo.ParameterCode, AttributeNames.Editing)) != null)
                                {
                                    // The editing flag is cleared and the control is reset to the
                                    // Sxyz value.
                                    editableAttribute.ChangeFrom(this, false);

                                    object[] result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetDisplayedValueFromRawValue, attribute, sxyzControlInfo.Value.ToString());
                                    if (result != null && result.Length > 0 && result[0] != null)
                                    {
                                        controlInfo.Value = result[0];
                                        this.SendInfoToHMI("SetControlValue", controlInfo);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the control identifier.
        /// </summary>
        /// <param name="switchingParameterId">The switching parameter identifier.</param>
        /// <param name="parameterSet">The parameter set.</param>
        /// <returns>Switching parameter id.</returns>
        private static string BuildSwitchingParameterControlName(string switchingParameterId, ParameterSet parameterSet)
        {
            // For example "S101" and set 2 give "s101SwitchControl_SwitchingParameter_Set2".
            return string.Format("{0}{1}{2}_Set{3}", switchingParameterId.ToLowerInvariant(), ParamSetSwitchControlBaseName, SwitchingParameterSuffix, (int)parameterSet);
        }

        /// <summary>
        /// Builds the control identifier.
        /// </summary>
        /// <param name="switchingParameterId">The switching parameter identifier.</param>
        /// <param name="setNumberAsString">The set number as string.</param>
        /// <returns>Switching parameter id.</returns>
        private static string BuildSwitchingParameterControlName(string switchingParameterId, string setNumberAsString)
        {
            return string.Format("{0}{1}{2}_Set{3}", switchingParameterId.ToLowerInvariant(), ParamSetSwitchControlBaseName, SwitchingParameterSuffix, setNumberAsString);
        }

        /// <summary>
        /// Gets the short label of the parameter.
        /// </summary>
        /// <param name="parameter">The paramter object.</param>
        /// <returns>Short label of parameter.</returns>
        private static string GetParameterShortLabelString(IParameter parameter)
        {
            string shortLabelId = string.Empty;
            if (parameter != null)
            {
                var shortLabel = parameter.GetAttribute(AttributeNames.ShortLabel);
                IAttribute attrShortLabel = shortLabel;
                if (shortLabel != null && !string.IsNullOrEmpty(attrShortLabel.AsString()))
                {
                    // Labels read "ID : short label"; GetParameterCode relies on this colon to
                    // recover the id.
                    shortLabelId = string.Format(CultureInfo.InvariantCulture, "{0} : {1}", parameter.Id, attrShortLabel.AsString());
                }
                else
                {
                    shortLabelId = parameter.Id;
                }
            }

            return shortLabelId;
        }

        /// <summary>
        /// Gets the parameter code.
        /// </summary>
        /// <param name="displayedShortLabel">The displayed short label.</param>
        /// <returns>The parameter id.</returns>
        private static string GetParameterCode(string displayedShortLabel)
        {
            // Everything before the first colon, trimmed, for example "ACC : Accel" gives "ACC".
            return displayedShortLabel.Split(':')[0].Trim();
        }

        /// <summary>
        /// Determines whether it [is switching parameter] [the specified parameter identifier].
        /// </summary>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <returns>True if parameter is switching parameter.</returns>
        private static bool IsSwitchingParameter(string parameterId)
        {
            bool ret = false;
            if (!string.IsNullOrEmpty(parameterId))
            {
                // Matches S or s, a set digit 1 to 3 and two digits from 00 to 19, for example
                // S101 or s219.
                Regex expression = new Regex("^(s|S)[1-3][0-1][0-9]$", RegexOptions.Compiled);
                ret = expression.IsMatch(parameterId);
            }

            return ret;
        }

        /// <summary>
        /// Highlights the parameter set.
        /// </summary>
        private void HighlightParameterSet()
        {
            int setNum;
            // The active set must parse as an integer; otherwise no highlight is sent.
            if (this.activeParameterSetAttribute != null && int.TryParse(this.activeParameterSetAttribute.AsObject().ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out setNum))
            {
                ParameterSet parameterSet = (ParameterSet)setNum;
                this.SendInfoToHMI("HighlightActiveParameterSet", parameterSet);
            }
        }

        /// <summary>
        /// Gets the adxx control id of assigned parameter.
        /// </summary>
        /// <param name="assignedParameterId">The assigned parameter id.</param>
        /// <returns>ADxx assigned parameter ID.</returns>
        private string GetADxxControlIdOfAssignedParameter(string assignedParameterId)
        {
            foreach (ParamSetControlInfo control in this.paramSetUserControlInfo.Values)
            {
                int value;
                int modbusAddress;
                // Only controls whose code starts with "AD" and whose value is the Modbus address
                // of the assigned parameter match; the first match wins.
                if (control.ParameterCode.StartsWith("AD", StringComparison.OrdinalIgnoreCase) && int.TryParse(control.Value.ToString(), out value) && this.parameterIdModbusAddressMapping.TryGetValue(assignedParameterId, out modbusAddress) && modbusAddress == value)
                {
                    return control.Id;
                }
            }

            return null;
        }

        /// <summary>
        /// Determines whether [is numeric value within range] [the specified control information].
        /// </summary>
        /// <param name="controlInfo">The control information.</param>
        /// <returns>True if numeric value within range.</returns>
        private bool IsNumericValueWithinRange(ParamSetControlInfo controlInfo)
        {
            IAttribute valueAttribute = this.GetAttributeOfParameterFromRAM(controlInfo.ParameterCode, AttributeNames.Value);
            object[] result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.RawValueWithinRange, valueAttribute, controlInfo.Value.ToString());
            // A missing or non-boolean result counts as out of range.
            return result != null && result.Length > 0 && result[0] != null && result[0] is bool && (bool)result[0];
        }

        /// <summary>
        /// Updates the switching parameter on value change.
        /// </summary>
        /// <param name="controlInfo">The control information.</param>
        private void UpdateSwitchingParameterOnValueChange(ParamSetControlInfo controlInfo)
        {
            if (!string.IsNullOrEmpty(controlInfo.ParameterCode) && this.switchingParmetersADxxMapping != null)
            {
                // For example S205 gives set "2" and ADxx "AD05".
                Regex expression = new Regex("^(s|S)(?<Set>[1-3])(?<ADxx>[0-1][0-9])$", RegexOptions.Compiled);
                Match match = expression.Match(controlInfo.ParameterCode); // Sxyz parameter.
                string paramSet = match.Groups["Set"].Value;

                // ADxx assigned parameter id of a generic parameter set.
                string adxxParameterId = string.Format("AD{0}", match.Groups["ADxx"].Value);
                ParamSetControlInfo adxxMappedControlInfo = null;

                // get the reference ADxx control of the Sxyz associated with controlInfo.
                string key = string.Empty;
                // If no entry matches, key and adxxMappedControlInfo stay set from the last entry
                // and the checks below guard against that.
                foreach (KeyValuePair<string, string> item in this.switchingParmetersADxxMapping)
                {
                    key = item.Key;
                    string adxxControlId = item.Value;
                    if (this.paramSetUserControlInfo.TryGetValue(adxxControlId, out adxxMappedControlInfo) && adxxMappedControlInfo != null && string.Equals(adxxMappedControlInfo.ParameterCode, adxxParameterId))
                    {
                        break;
                    }
                }

                // continue if -
                // More than one parameter set can be mapped to the same ADxx control id and we need to update the switching parameter on the basis of active set.
                // parameter set under consideration is active.
                // switching to active set is possible (ADxx assigned parameter was added as user in the respective configuration)
                if (adxxMappedControlInfo != null &&
                    this.switchingParmetersADxxMapping.ContainsKey(key) &&
                    string.Equals(this.switchingParmetersADxxMapping[key], adxxMappedControlInfo.Id) &&
                    string.Equals(adxxParameterId, adxxMappedControlInfo.ParameterCode) &&
                    !this.userAddedADxxParameterIds.Contains(adxxParameterId + "_Set" + paramSet))
                {
                    IAttribute controlInfoAttribute = this.GetAttributeOfParameterFromRAM(controlInfo.ParameterCode, AttributeNames.Value);
                    // This throws when the Sxyz parameter has no Value attribute.
                    controlInfo.Value = controlInfoAttribute.AsObject();

                    // get the switching parameter pertaining to adxxControlId and parameterset
                    ParamSetControlInfo switchingControlInfo;
                    if (this.switchingParameters.TryGetValue(key, out switchingControlInfo))
                    {
                        IAttribute switchingConfigurationAttribute;
                        if ((switchingConfigurationAttribute = this.GetAttributeOfParameterFromRAM(switchingControlInfo.ParameterCode, AttributeNames.Value)) != null)
                        {
                            object[] result = null;
                            IParameter switchingConfigurationParameter;
                            IAttribute switchingConfigurationAsspAttribute = null;
                            if (this.switchingConfiguration != null && (switchingConfigurationParameter = this.switchingConfiguration.GetParameter(switchingControlInfo.ParameterCode + SwitchingParameterSuffix)) != null)
                            {
                                switchingConfigurationAsspAttribute = switchingConfigurationParameter.GetAttribute(AttributeNames.Value);
                            }

                            if (switchingConfigurationAsspAttribute != null)
                            {
                                int value;
                                if (int.TryParse(controlInfo.Value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                                {
                                    if (switchingConfigurationAttribute is Int16MixedAttribute)
                                    {
                                        switchingConfigurationAsspAttribute.ChangeFrom(this, (short)value);
                                    }
                                    else
                                    {
                                        switchingConfigurationAsspAttribute.ChangeFrom(this, value);
                                    }

                                    controlInfo.Value = switchingConfigurationAsspAttribute.AsDisplayedValue();

                                    result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetDisplayedValueFromRawValue, switchingConfigurationAttribute, controlInfo.Value.ToString());
                                }
                            }
                            else
                            {
                                result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetDisplayedValueFromRawValue, switchingConfigurationAttribute, controlInfo.Value.ToString());
                            }

                            if (result != null && result.Length > 0 && result[0] != null)
                            {
                                IAttribute valueAttribute;

                                // Setting Value Control Enabled
                                if ((valueAttribute = this.GetAttributeOfParameterFromRAM(switchingControlInfo.ParameterCode, AttributeNames.Value)) != null)
                                {
                                    var param = valueAttribute.Parent as IParameter;
                                    if (param != null)
                                    {
                                        switchingControlInfo.ValueControlEnabled = !param.GetAttribute(AttributeNames.Value).GetProperty("ReadOnly").AsBoolean();
                                    }

                                    if (this.Online)
                                    {
                                        switchingControlInfo.ValueControlEnabled &= !this.forcedLocalAttribute.AsBoolean();
                                    }
                                }

                                Collection<string> enumerationItems = GetPossibleValuesOfEditionAttribute(switchingConfigurationAttribute);
                                if (switchingControlInfo.ValueControlType == ValueControlType.TextBox && enumerationItems != null && switchingControlInfo.EnumItems != null)
                                {
                                    if (!ParameterSetSwitchingCommon.Utilities.AreEnumItemsEqual(enumerationItems, switchingControlInfo.EnumItems))
                                    {
                                        switchingControlInfo.EnumItems = enumerationItems;
                                    }
                                }

                                switchingControlInfo.Value = result[0];

                                // A copy with the per-set id is sent so only the control for that
                                // set changes on screen.
                                ParamSetControlInfo messageControlInfo = new ParamSetControlInfo { EnumItems = switchingControlInfo.EnumItems, ParameterCode = switchingControlInfo.ParameterCode, Value = switchingControlInfo.Value, ValueControlEnabled = switchingControlInfo.ValueControlEnabled, ValueControlType = switchingControlInfo.ValueControlType };
                                messageControlInfo.Id = BuildSwitchingParameterControlName(switchingControlInfo.ParameterCode, paramSet);
                                this.SendInfoToHMI("SetControlValue", messageControlInfo);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the dependent RAM values.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="p">The p.</param>
        private void UpdateDependentRAMValues(string parameterName, object p)
        {
            IAttribute attribute;
            if ((attribute = this.GetAttributeOfParameterFromRAM(parameterName, AttributeNames.Value)) != null)
            {
                // p must not be null; units are removed before conversion.
                string value = Utilities.GetValueWithoutUnit(p.ToString());
                object[] result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.GetDisplayedValueFromDisplayedString, attribute, value);

                if (result != null && result.Length > 0 && result[0] != null)
                {
                    // for supporting action sections(CSV readers writers)
                    attribute.ChangeFromString(this, result[0].ToString());

                    // The new value is pushed to the device straight after the RAM change.
                    result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.WriteSyncParameter, this.deviceBrick, attribute.Parent as IParameter);
                }
            }
        }

        /// <summary>
        /// Sends the information to HMI.
        /// </summary>
        /// <param name="infoId">The information identifier.</param>
        /// <param name="newValue">The new value.</param>
        private void SendInfoToHMI(string infoId, object newValue)
        {
            EventInfo startUploadEventInfo = new EventInfo(this.businessPresenter.PanelId)
            {
                InfoId = infoId,
                Value = newValue
            };

            this.businessPresenter.NotifyHMIEventOccured(new UiEventMessage[] { startUploadEventInfo });
        }

        /// <summary>
        /// Updates the switching parameter on dependency change.
        /// </summary>
        /// <param name="parameterSet">The parameter set.</param>
        /// <param name="adxxControlId">The adxx control id.</param>
        private void UpdateSwitchingParameterOnDependencyChange(ParameterSet parameterSet, string adxxControlId)
        {
            ParamSetControlInfo control;
            string sxyzControlId = ParameterSetSwitchingCommon.Utilities.BuildSxyzControlName(parameterSet, adxxControlId);
            if (this.paramSetUserControlInfo.TryGetValue(sxyzControlId, out control))
            {
                this.UpdateSwitchingParameterOnValueChange(control);

                bool isActiveSet = false;
                if (this.Online)
                {
                    isActiveSet = this.activeParameterSetAttribute.AsString().Contains(parameterSet.ToString());
                }
            }
        }

        /// <summary>
        /// Updates the on value change.
        /// </summary>
        /// <param name="controlInfo">The control information.</param>
        private void UpdateOnValueChangeParamSwitch(ParamSetControlInfo controlInfo)
        {
            if (IsSwitchingParameter(controlInfo.ParameterCode))
            {
                this.UpdateSwitchingParameterOnValueChange(controlInfo);
            }
        }

        /// <summary>
        /// Updates the switch parameter suffix on decimal number change.
        /// </summary>
        /// <param name="id">The identifier.</param>
        private void UpdateSwitchParamSuffixOnDecimalNumberChange(string id)
        {
            string switchControlName = id.Substring(0, id.IndexOf(AttributeSuffix.DisplayedValue, StringComparison.InvariantCulture));

            // update the Sxyz parameters of all three sets
            ParamSetControlInfo control;
            string adxxControlId;
            if (switchControlName != null && this.switchingParameters != null && this.switchingParameters.ContainsKey(switchControlName) && this.switchingParmetersADxxMapping.TryGetValue(switchControlName, out adxxControlId) && this.paramSetUserControlInfo.TryGetValue(adxxControlId, out control))
            {
                // A change in decimal places updates the switching copies of all three sets.
                this.UpdateSwitchingParameterOnDependencyChange(ParameterSet.Set1, adxxControlId);
                this.UpdateSwitchingParameterOnDependencyChange(ParameterSet.Set2, adxxControlId);
                this.UpdateSwitchingParameterOnDependencyChange(ParameterSet.Set3, adxxControlId);
            }
        }

        /// <summary>
        /// Gets the incremented edit mode value.
        /// </summary>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <param name="currentValue">The current value.</param>
        /// <returns>Edit value.</returns>
        public object GetIncrementedEditModeValue(string parameterId, string currentValue)
        {
            if (!string.IsNullOrEmpty(currentValue))
            {
                IAttribute valueAttribute;
                if ((valueAttribute = this.GetAttributeOfParameterFromRAM(parameterId, AttributeNames.Value)) != null)
                {
                    string value = Utilities.GetValueWithoutUnit(currentValue);

                    object[] result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.IncreaseEditedValue, valueAttribute, value);
                    if (result != null && result.Length > 0 && result[0] != null)
                    {
                        return result[0].ToString();
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the decremented edit mode value.
        /// </summary>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <param name="currentValue">The current value.</param>
        /// <returns>Edit value.</returns>
        public object GetDecrementedEditModeValue(string parameterId, string currentValue)
        {
            if (!string.IsNullOrEmpty(currentValue))
            {
                IAttribute valueAttribute;
                if ((valueAttribute = this.GetAttributeOfParameterFromRAM(parameterId, AttributeNames.Value)) != null)
                {
                    string value = Utilities.GetValueWithoutUnit(currentValue);
                    object[] result = this.businessPresenter.Kernel.ServicesManager.ExecuteInternalService(ServiceIds.ParametersManager, PMServicesType.DecreaseEditedValue, valueAttribute, value);
                    if (result != null && result.Length > 0 && result[0] != null)
                    {
                        return result[0].ToString();
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Updates the on read only change.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        /// <param name="id">The identifier.</param>
        private void UpdateOnReadOnlyChange(object newValue, string id)
        {
            ParamSetControlInfo control;
            string switchControlName = id.Substring(0, id.IndexOf(AttributeSuffix.ReadOnly, StringComparison.InvariantCultureIgnoreCase));
            if (!string.IsNullOrEmpty(switchControlName) && this.switchingParameters != null && this.switchingParameters.TryGetValue(switchControlName, out control))
            {
                if (!string.IsNullOrEmpty(control.ParameterCode) && newValue is bool)
                {
                    control.ValueControlEnabled = !(bool)newValue;
                    if (this.Online)
                    {
                        control.ValueControlEnabled &= !this.forcedLocalAttribute.AsBoolean();
                    }

                    // Only the enable state is sent, under the "_ReadOnly" id of the control.
                    ParamSetControlInfo messageControlInfo = new ParamSetControlInfo { ParameterCode = control.ParameterCode, ValueControlEnabled = control.ValueControlEnabled };
                    messageControlInfo.Id = string.Format("{0}{1}", control.Id, AttributeSuffix.ReadOnly);
                    this.SendInfoToHMI("SetControlValue", messageControlInfo);
                }
            }
        }

        /// <summary>
        /// Called when [active parameter set attribute value changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="attribute">The attribute.</param>
        private void OnActiveParameterSetAttributeValueChanged(object sender, IAttribute attribute)
        {
            this.HighlightParameterSet();
        }

        /// <summary>
        /// Called when [forced local attribute value changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="attribute">The attribute.</param>
        private void OnForcedLocalAttributeValueChanged(object sender, IAttribute attribute)
        {
            bool disable = attribute.AsBoolean();
            foreach (ParamSetControlInfo control in this.switchingParameters.Values)
            {
                ParamSetControlInfo messageControlInfo = new ParamSetControlInfo { ParameterCode = control.ParameterCode, ValueControlEnabled = control.ValueControlEnabled };
                messageControlInfo.Id = string.Format("{0}{1}", control.Id, AttributeSuffix.ReadOnly);
                this.SendInfoToHMI("SetControlValue", messageControlInfo);
                // Sends the stored state, then the forced one: enabled unless read-only or, while
                // online, forced local.
                IAttribute valueAttribute = this.GetAttributeOfParameterFromRAM(control.ParameterCode, AttributeNames.Value);
                var param = valueAttribute != null ? valueAttribute.Parent as IParameter : null;
                messageControlInfo.ValueControlEnabled = (param != null ? !param.GetAttribute(AttributeNames.Value).GetProperty("ReadOnly").AsBoolean() : control.ValueControlEnabled) && !(this.Online && disable);
                this.SendInfoToHMI("SetControlValue", messageControlInfo);
            }
        }

        /// <summary>
        /// Called when [motor running attribute value changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="attribute">The attribute.</param>
        private void OnMotorRunningAttributeValueChanged(object sender, IAttribute attribute)
        {
            bool disable = attribute.AsBoolean();
            // The running state is passed as is to the top panel.
            this.SendInfoToHMI("SetEnableStatusTopPanel1", disable);
        }

        /// <summary>
        /// Unlinks the device parameters.
        /// </summary>
        public void UnlinkDeviceParameters()
        {
            if (this.switchingParameters != null)
            {
                // Checks switchingParameters but unlinks the set controls from
                // paramSetUserControlInfo.
                foreach (KeyValuePair<string, ParamSetControlInfo> control in this.paramSetUserControlInfo)
                {
                    this.businessPresenter.UnRegisterLink(control.Value.Id);
                    this.businessPresenter.UnRegisterLink(control.Value.Id + AttributeSuffix.ReadOnly);
                    if (control.Value.ValueControlType == ValueControlType.NonEditableComboBox || control.Value.ValueControlType == ValueControlType.EditableComboBox)
                    {
                        this.businessPresenter.UnRegisterLink(control.Value.Id + AttributeSuffix.RangeChanged);
                    }

                    if (control.Value.ValueControlType == ValueControlType.TextBox)
                    {
                        this.businessPresenter.UnRegisterLink(control.Value.Id + AttributeSuffix.DisplayedValue);
                    }
                }
            }
        }

        #region IAsynchronousServiceLauncher Implementation

        /// <summary>
        /// Asynchronous service execution finished notification.
        /// </summary>
        /// <param name="serviceId">The service identifier.</param>
        /// <param name="owner">The owner.</param>
        /// <param name="result">The result.</param>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
        }
        #endregion IAsynchronousServiceLauncher Implementation

        /// <summary>
        /// This class stores the switching parameter control details
        /// The control instance name is appended with "_SetNumber" for instances of the switching parameter which are configured in the different sets.
        /// The control  name is extracted from the instance name.
        /// </summary>
        private class SwitchingParameterDetails
        {
            /// <summary>
            /// The switching parameter name pattern - a combination of alphabets and numbers followed by _SwitchingParameter suffix and _Set followed by number 1 or 2 or 3
            /// </summary>
            private const string SwitchingParameterNamePattern = @"(?<SwitchingParameterName>\w*_SwitchingParameter)_Set(?<SetNumber>\d*)";

            /// <summary>
            /// The regex instance used to extract switching parameter name and corresponding set number
            /// </summary>
            private static readonly Regex SwitchingParameterRegex;

            /// <summary>
            /// Initializes static members of the <see cref="SwitchingParameterDetails" /> class.
            /// </summary>
            static SwitchingParameterDetails()
            {
                SwitchingParameterRegex = new Regex(SwitchingParameterNamePattern, RegexOptions.Compiled);
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="SwitchingParameterDetails" /> class.
            /// </summary>
            /// <param name="controlId">Control ID</param>
            public SwitchingParameterDetails(string controlId)
            {
                if (string.IsNullOrEmpty(controlId))
                {
                    return;
                }

                Match match = SwitchingParameterRegex.Match(controlId);
                int setNumber;
                // A missing or non-numeric set number leaves ActiveSet at its default value.
                if (int.TryParse(match.Groups["SetNumber"].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out setNumber))
                {
                    this.ActiveSet = (ParameterSet)setNumber;
                }

                // An id that does not match gives an empty ControlName, so the dictionary lookups
                // that use it find nothing.
                this.ControlName = match.Groups["SwitchingParameterName"].Value;
            }

            /// <summary>
            /// Gets the name of the control.
            /// </summary>
            /// <value>
            /// The name of the control.
            /// </value>
            public string ControlName { get; private set; }

            /// <summary>
            /// Gets the active set.
            /// </summary>
            /// <value>
            /// The active set.
            /// </value>
            public ParameterSet ActiveSet { get; private set; }
        }
    }
}
