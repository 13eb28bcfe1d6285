using System.Collections.Generic;
using ATV71SketchviewCommon;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using ParametersManager.Valorizations.Attributes;
using UIMessagesLibrary.UISpecificMessages;

namespace CommonSketchviewUserControl
{
    /// <summary>
    /// Business side of a sketch view page: the controls the page sends with "Initialize" are linked to their
    /// parameters in the drive model and shown from it ("SetControlValue" events, again on each change); the page
    /// asks for edit mode, stepped and enumeration values and writes the values validated on it into the model.
    /// Pages with more requests derive from it and answer them in SetInfo, GetInfo and PerformAction.
    /// </summary>
    public class SketchViewBusinessPresenter : FunctionalBusinessPresenter
    {
        private readonly Dictionary<string, SketchViewSetControlInfo> controlsInfo = new Dictionary<string, SketchViewSetControlInfo>();

        protected SketchviewParameters Parameters { get; private set; }

        public override bool InitializePresenter(string panelId_m)
        {
            panelId = panelId_m;
            Parameters = new SketchviewParameters(kernel);
            return true;
        }

        public override bool ReleasePresenter()
        {
            Linker.UnRegisterAllLinks();
            controlsInfo.Clear();
            return true;
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            SetInfoRqst setInfo;
            GetInfoRqst getInfo;
            PerformActionRqst performAction;
            if ((setInfo = request as SetInfoRqst) != null)
            {
                return new SetInfoRsp(panelId) { InfoId = setInfo.InfoId, Success = SetInfo(setInfo.InfoId, setInfo.Value) };
            }
            if ((getInfo = request as GetInfoRqst) != null)
            {
                return new GetInfoRsp(panelId) { InfoId = getInfo.InfoId, Value = GetInfo(getInfo.InfoId) };
            }
            if ((performAction = request as PerformActionRqst) != null)
            {
                PerformActionRspExt rsp = new PerformActionRspExt(panelId) { ActionId = performAction.ActionId };
                rsp.Result = PerformAction(performAction.ActionId, performAction.Arguments);
                rsp.Success = rsp.Result != null;
                return rsp;
            }
            return null;
        }

        /// <summary>The controls of the page by name, as sent with "Initialize".</summary>
        protected IDictionary<string, SketchViewSetControlInfo> ControlsInfo
        {
            get { return controlsInfo; }
        }

        protected virtual bool SetInfo(string infoId, object value)
        {
            SketchViewSetControlInfo controlInfo = value as SketchViewSetControlInfo;
            switch (infoId)
            {
                case "Initialize":
                    Dictionary<string, SketchViewSetControlInfo> controls = value as Dictionary<string, SketchViewSetControlInfo>;
                    if (controls == null)
                    {
                        return false;
                    }
                    foreach (SketchViewSetControlInfo info in controls.Values)
                    {
                        controlsInfo[info.Id] = info;
                        IAttribute attribute = Parameters.ValueAttribute(info.ParameterCode);
                        if (attribute != null)
                        {
                            // The linker shows the model's value at once and on each change.
                            Linker.RegisterLink(info.Id, attribute.PMId + "|" + attribute.Path);
                        }
                    }
                    return true;
                case "RestorePreviouslyValidatedNumericValue":
                    if (controlInfo != null && controlsInfo.ContainsKey(controlInfo.Id))
                    {
                        SendControlValue(controlsInfo[controlInfo.Id]);
                        return true;
                    }
                    return false;
                default:
                    return false;
            }
        }

        protected virtual object GetInfo(string infoId)
        {
            return null;
        }

        protected virtual object PerformAction(string actionId, object arguments)
        {
            SketchViewSetControlInfo controlInfo = arguments as SketchViewSetControlInfo;
            object[] args = arguments as object[];
            string value = controlInfo != null && controlInfo.Value != null ? controlInfo.Value.ToString() : null;
            switch (actionId)
            {
                case "GetEditModeValue":
                    return controlInfo != null ? Parameters.GetEditModeValue(controlInfo.ParameterCode) : null;
                case "GetIncrementedEditModeValue":
                    return controlInfo != null ? Parameters.GetIncrementedEditModeValue(controlInfo.ParameterCode, value) : null;
                case "GetDecrementedEditModeValue":
                    return controlInfo != null ? Parameters.GetDecrementedEditModeValue(controlInfo.ParameterCode, value) : null;
                case "GetCodeOfEnumeration":
                    return controlInfo != null ? Parameters.GetCodeOfEnumeration(controlInfo.ParameterCode, value) : null;
                case "GetCurrentValue":
                    return controlInfo != null ? Parameters.GetValueWithUnit(controlInfo.ParameterCode) : null;
                case "WriteEditModeValue":
                    controlInfo = args != null && args.Length == 2 ? args[0] as SketchViewSetControlInfo : null;
                    if (controlInfo == null)
                    {
                        return null;
                    }
                    // A refused value gives way to the value the model keeps.
                    Parameters.Write(controlInfo.ParameterCode, controlInfo.Value != null ? controlInfo.Value.ToString() : null);
                    return ShownValue(controlInfo);
                default:
                    return null;
            }
        }

        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            SketchViewSetControlInfo controlInfo;
            if (objectId != null && controlsInfo.TryGetValue(objectId.ToString(), out controlInfo))
            {
                SendControlValue(controlInfo);
            }
        }

        /// <summary>Fills the control's info from its parameter and sends it to the page.</summary>
        protected void SendControlValue(SketchViewSetControlInfo controlInfo)
        {
            string code = controlInfo.ParameterCode;
            controlInfo.Value = ShownValue(controlInfo);
            controlInfo.RawValue = Parameters.GetDisplayedValue(code);
            controlInfo.Unit = Parameters.Text(code, "UnitLabel");
            string longLabel = Parameters.Text(code, "LongLabel");
            controlInfo.LongLabel = string.IsNullOrEmpty(longLabel) ? controlInfo.LongLabel : longLabel;
            controlInfo.EnumItems = Parameters.EnumItems(code) ?? controlInfo.EnumItems;
            controlInfo.ValueControlEnabled = controlInfo.ValueControlType != ValueControlType.ReadOnly && Parameters.IsEditable(code);
            NotifyHMIEventOccured(new EventInfo(panelId) { InfoId = "SetControlValue", Value = controlInfo });
        }

        /// <summary>The value a control shows: with its unit on a NumericWithConversion control.</summary>
        protected string ShownValue(SketchViewSetControlInfo controlInfo)
        {
            string code = controlInfo.ParameterCode;
            return (controlInfo.ValueControlType == ValueControlType.NumericWithConversion ? Parameters.GetValueWithUnit(code) : Parameters.GetDisplayedValue(code)) ?? string.Empty;
        }
    }
}
