/*
 * Gives the Operate panel lists of control infos built from named groups of the drive's
 * "DeviceParameters" model. Initialize must run first: until then deviceModel is null and every
 * list comes back empty. Each info handed out has its parameter's Value attribute subscribed in
 * linkedValues, so a value change rebuilds an info of the same kind and sends it to the presenter
 * as a SetControlValue event. The Unlink methods drop those subscriptions and take the parameters
 * out of their current group. Edits go through the ParametersManagerServices internal service, and
 * validatedValues keeps an edit-mode value per code while an edit is pending.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ArchitectureLayer.Architecture;
using ATH2xxOperateCommon;
using ParametersManager.Architecture;
using ParametersManager.Services;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using UIMessagesLibrary.UISpecificMessages;

namespace ATH2xxOperateModel
{
    /// <summary>
    /// The Operate tab's data: the monitoring, setting and I/O parameters of the drive model's Operate groups,
    /// shown as control infos; a change of a shown value is sent to the HMI as a SetControlValue event.
    /// </summary>
    class ATH2xxOperateBusinessModel
    {
        #region Constants

        /// <summary>
        /// {0} is filled with kernel.DomainId.
        /// </summary>
        private const string ModelPath = "{0}#DEV#Drive#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// Path, under the domain given by {0}, to the user-level attribute read by UserIsObserver.
        /// </summary>
        private const string ExtraDataPath = "{0}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#Environment|CFG#ProjectInformation|PRM#UserInformation|ATB#UserLevel";
        private const string ParametersManagerServicesId = "ParametersManagerServices";
        private const string MonitoringSupportedGroup = "OperateMonitoringSupportedParameters";
        private const string MonitoringCurrentGroup = "OperateMonitoringCurrentParameters";
        private const string SettingSupportedGroup = "OperateSettingSupportedParameters";
        private const string SettingCurrentGroup = "OperateSettingCurrentParameters";
        private const string IOGroup = "OperateIOMonitoredParameters";
        /// <summary>
        /// Compared by exact string equality with the attribute's text.
        /// </summary>
        private const string ObserverUserLevel = "observer";

        #endregion

        /// <summary>
        /// The presenter receives the SetControlValue events and supplies the kernel and panel id.
        /// </summary>
        private readonly ATH2xxOperateBusinessPresenter presenter;
        private readonly IKernel kernel;
        private IModel deviceModel;
        /// <summary>
        /// Maps each subscribed Value attribute to the last info sent for it; the info's type
        /// decides which builder OnValueChanged uses.
        /// </summary>
        private readonly Dictionary<IAttribute, ParamControlInfo> linkedValues = new Dictionary<IAttribute, ParamControlInfo>();
        /// <summary>
        /// Code to edit-mode value text, recorded when a numeric edit becomes not validated.
        /// </summary>
        private readonly Dictionary<string, string> validatedValues = new Dictionary<string, string>();

        public ATH2xxOperateBusinessModel(ATH2xxOperateBusinessPresenter presenter)
        {
            this.presenter = presenter;
            this.kernel = presenter.Kernel;
        }

        /// <summary>
        /// Read anew on every call; a missing attribute gives false.
        /// </summary>
        public bool UserIsObserver
        {
            get
            {
                IAttribute userLevel = ElementPath.GetAttribute(string.Format(ExtraDataPath, kernel.DomainId), kernel);
                return userLevel != null && userLevel.AsString() == ObserverUserLevel;
            }
        }

        /// <summary>
        /// A missing brick leaves deviceModel null, after which every list is empty and every edit
        /// call returns null.
        /// </summary>
        public void Initialize()
        {
            ParametersManagerBrick brick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format(ModelPath, kernel.DomainId));
            deviceModel = brick != null ? brick.GetModel("DeviceParameters") : null;
        }

        #region Lists

        /// <summary>
        /// Link subscribes each parameter at most once, so calling this again only refreshes the
        /// stored infos.
        /// </summary>
        public IList<ParamControlInfo> GetCurrentMonitoringParameters()
        {
            return GetParameters(MonitoringCurrentGroup).ConvertAll(p => Link(p, MonitoringInfo(p)));
        }

        public IList<SettingParamControlInfo> GetCurrentSettingParameters()
        {
            return GetParameters(SettingCurrentGroup).ConvertAll(p => (SettingParamControlInfo)Link(p, SettingInfo(p)));
        }

        public IList<IOParamControlInfo> GetCurrentIOParameters()
        {
            // IOInfo builds an IOBitParamControlInfo, so this cast always holds.
            return GetParameters(IOGroup).ConvertAll(p => (IOParamControlInfo)Link(p, IOInfo(p)));
        }

        public IList<string> GetSupportedMonitoringParameters()
        {
            // Entries read "Id : LongLabel", the form AddToGroup accepts back as a selection.
            return WithLongLabel(GetParameters(MonitoringSupportedGroup));
        }

        public IList<string> GetSupportedSettingParameters()
        {
            return WithLongLabel(GetParameters(SettingSupportedGroup));
        }

        public IList<string> GetTDCParametersWithLongLabel() { return WithLongLabel(GetParameters("VV13_MenuTimeDelayControl")); }
        public IList<string> GetMBOParametersWithLongLabel() { return WithLongLabel(GetParameters("V0_Mbo")); }
        public IList<string> GetTDCParameters() { return Codes("VV13_MenuTimeDelayControl"); }
        public IList<string> GetMBOParameters() { return Codes("V0_Mbo"); }
        public IList<string> GetRPENParameters() { return Codes("V19_MenuRunPermissive"); }
        public IList<string> GetFMMParameters() { return Codes("V19_MenuFireMode"); }
        public IList<string> GetDCORParameters() { return Codes("V19_MenuDamperControl"); }
        public IList<string> GetCFF1Parameters() { return Codes("V19_MenuComplementaryPID"); }

        /// <summary>
        /// Removes each given parameter from the current setting group and drops its subscription,
        /// then rebuilds and relinks the list that remains.
        /// </summary>
        public IList<SettingParamControlInfo> RemoveTDCGroupParamsFromCurrentSettings(IList<IParameter> tdcParameters)
        {
            foreach (IParameter param in tdcParameters)
            {
                UnlinkSettingParameterNotifications("Setting_" + param.Id);
                RemoveFromGroup(SettingCurrentGroup, param.Id);
            }
            return GetCurrentSettingParameters();
        }

        #endregion

        #region Adding and removing

        /// <summary>
        /// Only parameters newly added to the group are returned and linked; those already shown
        /// are left out.
        /// </summary>
        public IList<ParamControlInfo> AddMonitoringParameters(List<string> selected)
        {
            return AddToGroup(MonitoringCurrentGroup, MonitoringSupportedGroup, selected).ConvertAll(p => Link(p, MonitoringInfo(p)));
        }

        public IList<SettingParamControlInfo> AddSettingParameters(List<string> selected)
        {
            return AddToGroup(SettingCurrentGroup, SettingSupportedGroup, selected).ConvertAll(p => (SettingParamControlInfo)Link(p, SettingInfo(p)));
        }

        public void UnlinkMonitoringParameterNotifications(string id)
        {
            Unlink(id, MonitoringCurrentGroup);
        }

        public void UnlinkSettingParameterNotifications(string id)
        {
            Unlink(id, SettingCurrentGroup);
        }

        /// <summary>
        /// Only drops subscriptions; the parameters stay in their groups. Iterating the keys is
        /// allowed here because the dictionary is changed only after the loop.
        /// </summary>
        public void UnlinkAllParameterNotifications()
        {
            foreach (IAttribute attribute in linkedValues.Keys)
            {
                attribute.ValueChanged -= OnValueChanged;
            }
            linkedValues.Clear();
        }

        #endregion

        #region Editing

        public object GetEditModeValue(string code)
        {
            // Null when the code is not a parameter of the RAM configuration.
            return PMService(PMServicesType.GetEditModeValueOfAttribute, ValueAttribute(code), null);
        }

        public object GetIncrementedEditModeValue(string code, string value)
        {
            return PMService(PMServicesType.GetEditModeIncrementedValue, ValueAttribute(code), value);
        }

        public object GetDecrementedEditModeValue(string code, string value)
        {
            return PMService(PMServicesType.GetEditModeDecrementedValue, ValueAttribute(code), value);
        }

        /// <summary>
        /// Writes the entered value when it is in range, a validated one (Enter) into the drive too (the
        /// device's write, while synchronized), and answers the value the parameter then holds.
        /// </summary>
        public object WriteEditModeValue(SettingParamControlInfo controlInfo, bool isEnterKey)
        {
            // Enter sends the value through ComparisonAgainstDevice; otherwise a combobox value is
            // applied from its displayed text, and a numeric one goes through
            // CheckAndChangeFromAttribute. An unknown code does nothing.
            IAttribute value = ValueAttribute(controlInfo.Code);
            if (value != null && isEnterKey)
            {
                kernel.ServicesManager.ExecuteInternalService(ParametersManagerServicesId, new object[] { PMServicesType.ComparisonAgainstDevice, value, controlInfo.Value, this });
            }
            else if (value != null && controlInfo.ValueControlType == ValueControlType.Combobox)
            {
                ((IExtendedAttribute)value).ChangeFromDisplayedString(this, controlInfo.Value);
            }
            else if (value != null)
            {
                kernel.ServicesManager.ExecuteInternalService(ParametersManagerServicesId, new object[] { PMServicesType.CheckAndChangeFromAttribute, value, controlInfo.Value, this });
            }
            // Whatever path was taken, the pending edit of this code no longer needs restoring.
            validatedValues.Remove(controlInfo.Code);
            // A combobox gets back the value as read; a numeric control gets the edit-mode value.
            return controlInfo.ValueControlType == ValueControlType.Combobox ? PMService(PMServicesType.ReadValue, value, null) : GetEditModeValue(controlInfo.Code);
        }

        /// <summary>
        /// The first not-validated call records the current edit-mode value; later ones keep it, so
        /// the value before editing survives further keystrokes. A validated call drops the record.
        /// </summary>
        public void MarkParameterValidatedStatusChanged(string code, bool notValidated)
        {
            if (notValidated && !validatedValues.ContainsKey(code))
            {
                validatedValues[code] = Convert.ToString(GetEditModeValue(code));
            }
            else if (!notValidated)
            {
                validatedValues.Remove(code);
            }
        }

        /// <summary>
        /// The stored text is not reused: the record is dropped and an info rebuilt from the
        /// parameter's current value is sent.
        /// </summary>
        public void RestorePreviouslyValidatedNumericValue(string code)
        {
            string value;
            if (validatedValues.TryGetValue(code, out value))
            {
                validatedValues.Remove(code);
                SendControlValue(SettingInfo(ValueAttribute(code).Parent as IParameter));
            }
        }

        /// <summary>
        /// No safety message is known for the ATH2xx Operate parameters.
        /// </summary>
        public object GetSafetyMessage(string code)
        {
            return null;
        }

        /// <summary>
        /// Only attributes already linked are handled; newValue is ignored because OnValueChanged
        /// reads the value again.
        /// </summary>
        public void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            IAttribute attribute = objectId as IAttribute;
            if (attribute != null && linkedValues.ContainsKey(attribute))
            {
                OnValueChanged(this, attribute);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// With a null attribute the service is not called; otherwise the result is the first
        /// element of the service's reply, or null when it is empty.
        /// </summary>
        private object PMService(PMServicesType type, IAttribute attribute, string value)
        {
            if (attribute == null)
            {
                return null;
            }
            object[] result = kernel.ServicesManager.ExecuteInternalService(ParametersManagerServicesId, new object[] { type, attribute, value });
            return result != null && result.Length > 0 ? result[0] : null;
        }

        /// <summary>
        /// A missing model or group gives an empty list; the group's parameters are copied into a
        /// new list.
        /// </summary>
        private List<IParameter> GetParameters(string groupId)
        {
            IGroup group = deviceModel != null ? deviceModel.GetGroup(groupId) : null;
            return group != null ? new List<IParameter>(group.GetParameters()) : new List<IParameter>();
        }

        private IList<string> Codes(string groupId)
        {
            return GetParameters(groupId).ConvertAll(p => p.Id);
        }

        /// <summary>
        /// Id "ACC" with LongLabel "Acceleration" gives "ACC : Acceleration"; with an empty label
        /// just "ACC".
        /// </summary>
        private static IList<string> WithLongLabel(List<IParameter> parameters)
        {
            return parameters.ConvertAll(p => string.IsNullOrEmpty(Text(p, "LongLabel")) ? p.Id : p.Id + " : " + Text(p, "LongLabel"));
        }

        private static string Text(IParameter param, string attributeId)
        {
            IAttribute attribute = param.GetAttribute(attributeId);
            return attribute != null ? attribute.AsString() : string.Empty;
        }

        /// <summary>
        /// Values always come from the "RAM" configuration; a missing configuration or code gives
        /// null.
        /// </summary>
        private IAttribute ValueAttribute(string code)
        {
            IParameter param = deviceModel != null && deviceModel.GetConfiguration("RAM") != null ? deviceModel.GetConfiguration("RAM").GetParameter(code) : null;
            return param != null ? param.GetAttribute("Value") : null;
        }

        /// <summary>
        /// A selection may be a bare id or the "Id : label" form; the " : " suffix stops "ACC2 :
        /// Accel 2" from selecting "ACC". A parameter already in the current group is skipped, so a
        /// duplicate selection adds it once.
        /// </summary>
        private List<IParameter> AddToGroup(string currentGroupId, string supportedGroupId, List<string> selected)
        {
            List<IParameter> added = new List<IParameter>();
            IGroup current = deviceModel != null ? deviceModel.GetGroup(currentGroupId) : null;
            // Nothing is added without the current group or a selection list.
            if (current == null || selected == null)
            {
                return added;
            }
            foreach (IParameter param in GetParameters(supportedGroupId))
            {
                bool chosen = selected.Exists(s => s == param.Id || s.StartsWith(param.Id + " : ", StringComparison.Ordinal));
                if (chosen && current.GetParameter(param.Id) == null)
                {
                    current.AddParameter(param, param.Id);
                    added.Add(param);
                }
            }
            return added;
        }

        private void RemoveFromGroup(string groupId, string code)
        {
            IGroup group = deviceModel != null ? deviceModel.GetGroup(groupId) : null;
            if (group != null && group.GetParameter(code) != null)
            {
                group.RemoveParameter(code);
            }
        }

        /// <summary>
        /// Loops over a copy because matching entries are removed from linkedValues during the
        /// loop. Matching is on the info Id (e.g. "Setting_ACC"), and the group removal uses its
        /// Code.
        /// </summary>
        private void Unlink(string id, string groupId)
        {
            foreach (KeyValuePair<IAttribute, ParamControlInfo> linked in new List<KeyValuePair<IAttribute, ParamControlInfo>>(linkedValues))
            {
                if (linked.Value.Id == id)
                {
                    linked.Key.ValueChanged -= OnValueChanged;
                    linkedValues.Remove(linked.Key);
                    RemoveFromGroup(groupId, linked.Value.Code);
                }
            }
        }

        /// <summary>
        /// Subscribes only the first time an attribute is seen but always stores the newest info. A
        /// parameter without a Value attribute is returned unlinked.
        /// </summary>
        private ParamControlInfo Link(IParameter param, ParamControlInfo info)
        {
            IAttribute value = param.GetAttribute("Value");
            if (value != null && !linkedValues.ContainsKey(value))
            {
                value.ValueChanged += OnValueChanged;
            }
            if (value != null)
            {
                linkedValues[value] = info;
            }
            return info;
        }

        /// <summary>
        /// Changes of attributes no longer linked are ignored. The stored info's type picks the
        /// builder, and the rebuilt info replaces it so the next change starts from it.
        /// </summary>
        private void OnValueChanged(object sender, IAttribute attribute)
        {
            ParamControlInfo info;
            if (!linkedValues.TryGetValue(attribute, out info))
            {
                return;
            }
            IParameter param = attribute.Parent as IParameter;
            ParamControlInfo newInfo = info is SettingParamControlInfo ? SettingInfo(param) : info is IOParamControlInfo ? IOInfo(param) : MonitoringInfo(param);
            linkedValues[attribute] = newInfo;
            SendControlValue(newInfo);
        }

        private void SendControlValue(ParamControlInfo info)
        {
            EventInfo eventInfo = new EventInfo(presenter.PanelId) { InfoId = MessageIds.Event.SetControlValue, Value = info };
            presenter.NotifyHMIEventOccured(eventInfo);
        }

        private ParamControlInfo MonitoringInfo(IParameter param)
        {
            // Value and unit are joined with a space, e.g. "50" and "Hz" give "50 Hz"; with no
            // unit only the value is shown.
            string unit = Text(param, "UnitLabel");
            string value = Convert.ToString(PMService(PMServicesType.ReadValue, param.GetAttribute("Value"), null));
            return new ParamControlInfo { Id = "Monitoring_" + param.Id, Code = param.Id, LongLabel = Text(param, "LongLabel"), Value = string.IsNullOrEmpty(unit) ? value : value + " " + unit };
        }

        /// <summary>
        /// A combobox is chosen only when the attribute is enumerable and the service returns a
        /// non-empty List&lt;string&gt;; otherwise a numeric control. A missing "readonly"
        /// attribute leaves the control enabled.
        /// </summary>
        private SettingParamControlInfo SettingInfo(IParameter param)
        {
            IAttribute value = param.GetAttribute("Value");
            IAttribute readOnly = param.GetAttribute("readonly");
            object items = PMService(PMServicesType.GetPossibleValuesOfEditingAttribute, value, null);
            List<string> enumItems = items as List<string>;
            bool isEnum = value is IEnumerableAttribute && enumItems != null && enumItems.Count > 0;
            return new SettingParamControlInfo
            {
                Id = "Setting_" + param.Id,
                Code = param.Id,
                LongLabel = Text(param, "LongLabel"),
                ValueControlType = isEnum ? ValueControlType.Combobox : ValueControlType.NumericUpDown,
                EnumItems = isEnum ? new Collection<string>(enumItems) : null,
                ValueControlEnabled = readOnly == null || !readOnly.AsBoolean(),
                Value = Convert.ToString(isEnum ? PMService(PMServicesType.ReadValue, value, null) : PMService(PMServicesType.GetEditModeValueOfAttribute, value, null))
            };
        }

        /// <summary>
        /// Available is always true; Activated is false for a missing attribute or the text "0",
        /// true for any other text.
        /// </summary>
        private IOParamControlInfo IOInfo(IParameter param)
        {
            IAttribute value = param.GetAttribute("Value");
            return new IOBitParamControlInfo
            {
                Id = "IO_" + param.Id,
                Code = param.Id,
                LongLabel = Text(param, "LongLabel"),
                Value = Convert.ToString(PMService(PMServicesType.ReadValue, value, null)),
                Available = true,
                Activated = value != null && value.AsString() != "0"
            };
        }

        #endregion
    }
}
