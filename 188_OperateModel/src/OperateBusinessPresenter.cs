using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ArchitectureLayer.Architecture;
using ATV320OperateCommon;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Services;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using RENLAVO.SysDev.Architecture;
using UIMessagesLibrary.UISpecificMessages;

namespace Operate.Model
{
    /// <summary>
    /// Business presenter of the Operate tab (084): the monitoring, setting and I/O parameters of the drive
    /// model's Operate groups (the current ones shown, the supported ones offered), given to the HMI as
    /// control infos; a change of a shown value goes to the HMI as a SetControlValue event; a setting is
    /// written into the model through the parameters manager services.
    /// </summary>
    public class OperateBusinessPresenter : FunctionalBusinessPresenter
    {
        #region Constants

        private const string ModelPath = "{0}#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string UserLevelPath = "{0}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#Environment|CFG#ProjectInformation|PRM#UserInformation|ATB#UserLevel";
        private const string DevicePath = "{0}#DEV#Drive#DeviceModule.DD.Device";
        private const string MonitoringLauncherId = "OperateMonitoringServiceManager";
        private const string ParametersManagerServicesId = "ParametersManagerServices";
        private const string MonitoringSupportedGroup = "OperateMonitoringSupportedParameters";
        private const string MonitoringCurrentGroup = "OperateMonitoringCurrentParameters";
        private const string SettingSupportedGroup = "OperateSettingSupportedParameters";
        private const string SettingCurrentGroup = "OperateSettingCurrentParameters";
        private const string IOGroup = "OperateIOMonitoredParameters";

        #endregion

        private IModel deviceModel;
        private readonly Dictionary<IAttribute, ParamControlInfo> linkedValues = new Dictionary<IAttribute, ParamControlInfo>();
        private readonly List<string> notValidatedCodes = new List<string>();

        #region FunctionalBusinessPresenter

        /// <summary>
        /// While the tab is shown, the drive's monitoring service (started by its launcher) refreshes the
        /// monitored values.
        /// </summary>
        public override bool InitializePresenter(string id)
        {
            panelId = id;
            deviceModel = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format(ModelPath, kernel.DomainId)).GetModel("DeviceParameters");
            Device.ExecuteSynchronousDeviceService(MonitoringLauncherId, new object[0]);
            return true;
        }

        public override bool ReleasePresenter()
        {
            UnlinkAll();
            Device.EndSynchronousDeviceService(MonitoringLauncherId, new object[0]);
            return true;
        }

        private IDeviceBrick Device
        {
            get { return kernel.ElementsProvider.GetElement<IDeviceBrick>(string.Format(DevicePath, kernel.DomainId)); }
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage response = null;
            if (request is GetInfoRqst)
            {
                response = new GetInfoRsp(panelId) { InfoId = ((GetInfoRqst)request).InfoId, Value = GetInfo(((GetInfoRqst)request).InfoId) };
            }
            else if (request is SetInfoRqst)
            {
                response = new SetInfoRsp(panelId) { InfoId = ((SetInfoRqst)request).InfoId, Success = SetInfo(((SetInfoRqst)request).InfoId, ((SetInfoRqst)request).Value as SettingParamControlInfo) };
            }
            else if (request is PerformActionRqst)
            {
                PerformActionRspExt actionResponse = new PerformActionRspExt(panelId) { ActionId = ((PerformActionRqst)request).ActionId, Success = true };
                actionResponse.Result = PerformAction(((PerformActionRqst)request).ActionId, ((PerformActionRqst)request).Arguments);
                response = actionResponse;
            }
            return response;
        }

        #endregion

        #region Requests

        private object GetInfo(string infoId)
        {
            switch (infoId)
            {
                case MessageIds.GetInfo.UserIsObserver:
                    IAttribute userLevel = ElementPath.GetAttribute(string.Format(UserLevelPath, kernel.DomainId), kernel);
                    return userLevel != null && userLevel.AsString() == "observer";
                case MessageIds.GetInfo.CurrentMonitoringParameters:
                    return GetParameters(MonitoringCurrentGroup).ConvertAll(p => Link(p, MonitoringInfo(p)));
                case MessageIds.GetInfo.CurrentSettingParameters:
                    return GetParameters(SettingCurrentGroup).ConvertAll(p => (SettingParamControlInfo)Link(p, SettingInfo(p)));
                case MessageIds.GetInfo.CurrentIOParameters:
                    return GetParameters(IOGroup).ConvertAll(p => (IOParamControlInfo)Link(p, IOInfo(p)));
                case MessageIds.GetInfo.SupportedMonitoringParameters:
                    return GetParameters(MonitoringSupportedGroup).ConvertAll(p => p.Id + " : " + Text(p, "LongLabel"));
                case MessageIds.GetInfo.SupportedSettingParameters:
                    return GetParameters(SettingSupportedGroup).ConvertAll(p => p.Id + " : " + Text(p, "LongLabel"));
            }
            return null;
        }

        private bool SetInfo(string infoId, SettingParamControlInfo controlInfo)
        {
            if (controlInfo == null)
            {
                return false;
            }
            notValidatedCodes.Remove(controlInfo.Code);
            if (infoId == MessageIds.SetInfo.MarkParameterValidatedStatusChanged && controlInfo.ControlNotValidated)
            {
                notValidatedCodes.Add(controlInfo.Code);
            }
            else if (infoId == MessageIds.SetInfo.RestorePreviouslyValidatedNumericValue)
            {
                SendControlValue(SettingInfo(ValueAttribute(controlInfo.Code).Parent as IParameter));
            }
            return true;
        }

        private object PerformAction(string actionId, object arguments)
        {
            ParamControlInfo controlInfo = arguments as ParamControlInfo;
            object[] writeArguments = arguments as object[];
            switch (actionId)
            {
                case MessageIds.PerformAction.AddMonitoringParameters:
                    return AddToGroup(MonitoringCurrentGroup, MonitoringSupportedGroup, (List<string>)arguments).ConvertAll(p => Link(p, MonitoringInfo(p)));
                case MessageIds.PerformAction.AddSettingParameters:
                    return AddToGroup(SettingCurrentGroup, SettingSupportedGroup, (List<string>)arguments).ConvertAll(p => (SettingParamControlInfo)Link(p, SettingInfo(p)));
                case MessageIds.PerformAction.GetEditModeValue:
                    return PMService(PMServicesType.GetEditModeValueOfAttribute, ValueAttribute(controlInfo.Code), null);
                case MessageIds.PerformAction.GetIncrementedEditModeValue:
                    return PMService(PMServicesType.GetEditModeIncrementedValue, ValueAttribute(controlInfo.Code), controlInfo.Value);
                case MessageIds.PerformAction.GetDecrementedEditModeValue:
                    return PMService(PMServicesType.GetEditModeDecrementedValue, ValueAttribute(controlInfo.Code), controlInfo.Value);
                case MessageIds.PerformAction.WriteEditModeValue:
                    return Write((SettingParamControlInfo)writeArguments[0], writeArguments.Length > 1 && (bool)writeArguments[1]);
                case MessageIds.PerformAction.Unlink.MonitoringParameterNotifications:
                    Unlink(controlInfo.Id, MonitoringCurrentGroup);
                    break;
                case MessageIds.PerformAction.Unlink.SettingParameterNotifications:
                    Unlink(controlInfo.Id, SettingCurrentGroup);
                    break;
                case MessageIds.PerformAction.Unlink.AllParameterNotifications:
                    UnlinkAll();
                    break;
            }
            // "Initialize" has nothing more to do, and no safety message is known ("GetSafetyMessage").
            return null;
        }

        #endregion

        #region Model

        /// <summary>
        /// Writes the entered value into the model (refused out of range), a validated one (Enter) into
        /// the drive too (the device's write, while synchronized), and answers the value the parameter
        /// then holds.
        /// </summary>
        private object Write(SettingParamControlInfo controlInfo, bool validate)
        {
            IAttribute value = ValueAttribute(controlInfo.Code);
            notValidatedCodes.Remove(controlInfo.Code);
            if (validate)
            {
                kernel.ServicesManager.ExecuteInternalService(ParametersManagerServicesId, new object[] { PMServicesType.ComparisonAgainstDevice, value, controlInfo.Value, this });
            }
            else if (controlInfo.ValueControlType == ValueControlType.Combobox)
            {
                ((IExtendedAttribute)value).ChangeFromDisplayedString(this, controlInfo.Value);
            }
            else
            {
                kernel.ServicesManager.ExecuteInternalService(ParametersManagerServicesId, new object[] { PMServicesType.CheckAndChangeFromAttribute, value, controlInfo.Value, this });
            }
            return PMService(controlInfo.ValueControlType == ValueControlType.Combobox ? PMServicesType.ReadValue : PMServicesType.GetEditModeValueOfAttribute, value, null);
        }

        private object PMService(PMServicesType type, IAttribute attribute, string value)
        {
            object[] result = kernel.ServicesManager.ExecuteInternalService(ParametersManagerServicesId, new object[] { type, attribute, value });
            return result != null && result.Length > 0 ? result[0] : null;
        }

        private List<IParameter> GetParameters(string groupId)
        {
            return new List<IParameter>(deviceModel.GetGroup(groupId).GetParameters());
        }

        private static string Text(IParameter param, string attributeId)
        {
            IAttribute attribute = param.GetAttribute(attributeId);
            return attribute != null ? attribute.AsString() : string.Empty;
        }

        private IAttribute ValueAttribute(string code)
        {
            return deviceModel.GetConfiguration("RAM").GetParameter(code).GetAttribute("Value");
        }

        /// <summary>
        /// The supported parameters chosen ("CODE" or "CODE : label") join the current group.
        /// </summary>
        private List<IParameter> AddToGroup(string currentGroupId, string supportedGroupId, List<string> selected)
        {
            IGroup current = deviceModel.GetGroup(currentGroupId);
            List<IParameter> added = GetParameters(supportedGroupId).FindAll(p => current.GetParameter(p.Id) == null
                && selected.Exists(s => s == p.Id || s.StartsWith(p.Id + " : ", StringComparison.Ordinal)));
            added.ForEach(p => current.AddParameter(p, p.Id));
            return added;
        }

        private ParamControlInfo Link(IParameter param, ParamControlInfo info)
        {
            IAttribute value = param.GetAttribute("Value");
            if (!linkedValues.ContainsKey(value))
            {
                value.ValueChanged += OnValueChanged;
            }
            linkedValues[value] = info;
            return info;
        }

        private void Unlink(string id, string groupId)
        {
            foreach (KeyValuePair<IAttribute, ParamControlInfo> linked in new List<KeyValuePair<IAttribute, ParamControlInfo>>(linkedValues))
            {
                if (linked.Value.Id == id)
                {
                    linked.Key.ValueChanged -= OnValueChanged;
                    linkedValues.Remove(linked.Key);
                    deviceModel.GetGroup(groupId).RemoveParameter(linked.Value.Code);
                }
            }
        }

        private void UnlinkAll()
        {
            foreach (IAttribute attribute in linkedValues.Keys)
            {
                attribute.ValueChanged -= OnValueChanged;
            }
            linkedValues.Clear();
        }

        /// <summary>
        /// A shown value changed: the HMI gets the parameter's new control info, unless the user is editing it.
        /// </summary>
        private void OnValueChanged(object sender, IAttribute attribute)
        {
            ParamControlInfo info;
            IParameter param = attribute.Parent as IParameter;
            if (linkedValues.TryGetValue(attribute, out info) && !notValidatedCodes.Contains(param.Id))
            {
                info = info is SettingParamControlInfo ? SettingInfo(param) : info is IOParamControlInfo ? IOInfo(param) : MonitoringInfo(param);
                linkedValues[attribute] = info;
                SendControlValue(info);
            }
        }

        private void SendControlValue(ParamControlInfo info)
        {
            NotifyHMIEventOccured(new EventInfo(panelId) { InfoId = MessageIds.Event.SetControlValue, Value = info });
        }

        private ParamControlInfo MonitoringInfo(IParameter param)
        {
            string value = Convert.ToString(PMService(PMServicesType.ReadValue, param.GetAttribute("Value"), null));
            string unit = Text(param, "UnitLabel");
            return new ParamControlInfo { Id = "Monitoring_" + param.Id, Code = param.Id, LongLabel = Text(param, "LongLabel"), Value = string.IsNullOrEmpty(unit) ? value : value + " " + unit };
        }

        private SettingParamControlInfo SettingInfo(IParameter param)
        {
            IAttribute value = param.GetAttribute("Value");
            IAttribute readOnly = param.GetAttribute("readonly");
            List<string> enumItems = PMService(PMServicesType.GetPossibleValuesOfEditingAttribute, value, null) as List<string>;
            bool isEnum = value is IEnumerableAttribute && enumItems != null && enumItems.Count > 0;
            return new SettingParamControlInfo
            {
                Id = "Setting_" + param.Id,
                Code = param.Id,
                LongLabel = Text(param, "LongLabel"),
                ValueControlType = isEnum ? ValueControlType.Combobox : ValueControlType.NumericUpDown,
                EnumItems = isEnum ? new Collection<string>(enumItems) : null,
                ValueControlEnabled = readOnly == null || !readOnly.AsBoolean(),
                Value = Convert.ToString(PMService(isEnum ? PMServicesType.ReadValue : PMServicesType.GetEditModeValueOfAttribute, value, null))
            };
        }

        private IOParamControlInfo IOInfo(IParameter param)
        {
            IAttribute value = param.GetAttribute("Value");
            return new IOBitParamControlInfo
            {
                Id = "IO_" + param.Id,
                Code = param.Id,
                LongLabel = Text(param, "LongLabel"),
                Value = value.AsString(),
                Available = true,
                Activated = value.AsString() != "0"
            };
        }

        #endregion
    }
}
