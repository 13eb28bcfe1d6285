using System.Collections.Generic;
using ATV71SketchviewCommon;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using ParametersManager.Valorizations.Attributes;
using UIMessagesLibrary.UISpecificMessages;

namespace CommonSketchviewUserControl
{
    /// <summary>
    /// Business side of a sketch view page, whatever info its controls travel in (TInfo): the controls the page
    /// sends with "Initialize" are linked to their parameters in the drive model and shown from it
    /// ("SetControlValue" events, again on each change); the page asks for edit mode, stepped, limit and
    /// enumeration values and writes the values validated on it into the model. Pages with more requests answer
    /// them in SetInfo, GetInfo and PerformAction.
    /// </summary>
    public abstract class SketchviewPageBusinessPresenter<TInfo> : FunctionalBusinessPresenter where TInfo : class
    {
        private readonly Dictionary<string, TInfo> controlsInfo = new Dictionary<string, TInfo>();

        protected SketchviewParameters Parameters { get; private set; }

        protected abstract string IdOf(TInfo controlInfo);

        protected abstract string CodeOf(TInfo controlInfo);

        protected abstract string ValueOf(TInfo controlInfo);

        /// <summary>Fills the control's info from its parameter in the model.</summary>
        protected abstract void Fill(TInfo controlInfo);

        /// <summary>The value the control shows after a write.</summary>
        protected abstract string ShownValue(TInfo controlInfo);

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

        protected virtual bool SetInfo(string infoId, object value)
        {
            TInfo controlInfo = value as TInfo;
            switch (infoId)
            {
                case "Initialize":
                    Dictionary<string, TInfo> controls = value as Dictionary<string, TInfo>;
                    if (controls == null)
                    {
                        return false;
                    }
                    foreach (TInfo info in controls.Values)
                    {
                        controlsInfo[IdOf(info)] = info;
                        IAttribute attribute = Parameters.ValueAttribute(CodeOf(info));
                        if (attribute != null)
                        {
                            // The linker shows the model's value at once and on each change.
                            Linker.RegisterLink(IdOf(info), attribute.PMId + "|" + attribute.Path);
                        }
                    }
                    return true;
                case "RestorePreviouslyValidatedNumericValue":
                    if (controlInfo != null && controlsInfo.ContainsKey(IdOf(controlInfo)))
                    {
                        SendControlValue(controlsInfo[IdOf(controlInfo)]);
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
            TInfo controlInfo = arguments as TInfo;
            object[] args = arguments as object[];
            if (actionId == "WriteEditModeValue")
            {
                controlInfo = args != null && args.Length == 2 ? args[0] as TInfo : null;
                if (controlInfo == null)
                {
                    return null;
                }
                // A refused value gives way to the value the model keeps.
                Parameters.Write(CodeOf(controlInfo), ValueOf(controlInfo));
                return ShownValue(controlInfo);
            }
            if (controlInfo == null)
            {
                return null;
            }
            string code = CodeOf(controlInfo);
            switch (actionId)
            {
                case "GetEditModeValue":
                    return Parameters.GetEditModeValue(code);
                case "GetIncrementedEditModeValue":
                    return Parameters.GetIncrementedEditModeValue(code, ValueOf(controlInfo));
                case "GetDecrementedEditModeValue":
                    return Parameters.GetDecrementedEditModeValue(code, ValueOf(controlInfo));
                case "GetCodeOfEnumeration":
                    return Parameters.GetCodeOfEnumeration(code, ValueOf(controlInfo));
                case "GetCurrentValue":
                    return Parameters.GetValueWithUnit(code);
                case "GetMinimumEditModeValue":
                    return Parameters.GetMinimumEditModeValue(code);
                case "GetMaximumEditModeValue":
                    return Parameters.GetMaximumEditModeValue(code);
                default:
                    return null;
            }
        }

        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            TInfo controlInfo;
            if (objectId != null && controlsInfo.TryGetValue(objectId.ToString(), out controlInfo))
            {
                SendControlValue(controlInfo);
            }
        }

        /// <summary>Fills the control's info from its parameter and sends it to the page.</summary>
        protected void SendControlValue(TInfo controlInfo)
        {
            Fill(controlInfo);
            NotifyHMIEventOccured(new EventInfo(panelId) { InfoId = MessageIds.Event.SetControlValue, Value = controlInfo });
        }
    }
}
