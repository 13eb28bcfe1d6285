/*
 * Connects the diagnostics panel to the request and response messaging of its base presenter.
 * Pushed event messages and asynchronous replies are first filtered by message type. They are then
 * dispatched by string id to the panel's SetControlValue, SetState or EnableLaunchButton, and an
 * unknown id or a value of the wrong type is dropped. Outgoing requests are built with the panelId
 * held by the base class. The synchronous senders unwrap the reply into a plain object and return
 * null when no usable reply comes back.
 */
using GUILibraryInterfaces.BaseClassContainer;
using KernelInterfaces.Techno;
using ATV71SketchviewCommon;
using ATV71Diagnostics.Common;
using UIMessagesLibrary.UISpecificMessages;

namespace ATV71Diagnostics.HMI
{
    public class HMIPresenter : GUILibraryInterfaces.UIPresenter.HMIPresenter
    {
        /// <summary>
        /// The panel that every dispatched message updates; the same instance is also handed to the
        /// base constructor.
        /// </summary>
        private readonly DiagnosticsPanel diagnosticsPanel;

        public HMIPresenter(string panelId, DiagnosticsPanel diagnosticsPanel)
            : base(panelId, diagnosticsPanel) 
        {
            this.diagnosticsPanel = diagnosticsPanel;
        }

        /// <summary>
        /// Only PerformActionRspExt replies are acted on; other response types in the batch are
        /// skipped, and a null batch does nothing.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(KernelInterfaces.Techno.UiResponseMessage[] responseMessages)
        {
            if (responseMessages == null)
            {
                return;
            }

            for (int i = 0; i < responseMessages.Length; i++)
            {
                PerformActionRspExt rsp;
                if ((rsp = responseMessages[i] as PerformActionRspExt) != null)
                {
                    this.SetPerformActionAsyncInfoIdValue(rsp);
                }
            }
        }
        
        /// <summary>
        /// Walks a batch of pushed events; only EventInfo entries carry an InfoId and Value, so any
        /// other message type is ignored.
        /// </summary>
        public override void SetMessagesFromExternal(KernelInterfaces.Techno.UiEventMessage[] eventMessages)
        {
            if (eventMessages == null)
            {
                return;
            }
            for (int i = 0; i < eventMessages.Length; i++)
            {
                UIMessagesLibrary.UISpecificMessages.EventInfo eventInfo;
                if ((eventInfo = eventMessages[i] as UIMessagesLibrary.UISpecificMessages.EventInfo) != null)
                {
                    string infoId = eventInfo.InfoId;
                    object newValue = eventInfo.Value;
                    this.SetEventInfoIdValue(infoId, newValue);
                }
            }
        }
        private void SetPerformActionAsyncInfoIdValue(PerformActionRspExt response)
        {
            // Result is cast with as, so a Result of any other type reaches SetState as null.
            DiagnosticsInfo diagnosticsInfo = response.Result as DiagnosticsInfo;
            // LaunchDiagnosticTest is the only action whose reply updates the panel; replies for
            // every other action id are discarded.
            switch (response.ActionId)
            {
                case "LaunchDiagnosticTest":
                    this.diagnosticsPanel.SetState(diagnosticsInfo);
                    break;
                default:
                    break;
            }
        }

        private void SetEventInfoIdValue(string infoId, object newValue)
        {
            // Each case checks the value's runtime type before calling the panel, so an id paired
            // with the wrong payload is ignored instead of throwing.
            switch (infoId)
            {
                case "SetControlValue":
                    {
                        SketchviewControlInfo sketchviewControlInfo;
                        if ((sketchviewControlInfo = newValue as SketchviewControlInfo) != null)
                        {
                            this.diagnosticsPanel.SetControlValue(sketchviewControlInfo);
                        }
                        break;
                    }
                case "SetState":
                    {
                        DiagnosticsInfo diagnosticsInfo;
                        if ((diagnosticsInfo = newValue as DiagnosticsInfo) != null)
                        {
                            this.diagnosticsPanel.SetState(diagnosticsInfo);
                        }
                        break;
                    }
                case "EnableLaunchButton":
                    {
                        if (newValue is bool)
                        {
                            this.diagnosticsPanel.EnableLaunchButton((bool)newValue);
                        }
                        break;
                    }
                default:
                    break;
            }
        }

        public object SendPerformActionRequest(string actionId, params object[] arguments)
        {
            PerformActionRqst rqst;

            // A single argument is unwrapped: SendPerformActionRequest("A", 5) sends Arguments =
            // 5, while two arguments send the object[] itself and none sends an empty array.
            rqst = new PerformActionRqst(this.panelId)
            {
                ActionId = actionId,
                Arguments = arguments != null && arguments.Length == 1 ? arguments[0] : arguments
            };
            UiResponseMessage[] rsp = this.SendRequestsSync(new UiRequestMessage[] { rqst });
            // The reply counts only if exactly one message came back and it is a
            // PerformActionRspExt; otherwise the caller gets null, which looks the same as a null
            // Result.
            if (rsp != null && rsp.Length == 1)
            {
                PerformActionRspExt actionSync;
                if ((actionSync = rsp[0] as PerformActionRspExt) != null)
                {
                    return actionSync.Result;
                }
            }
            return null;
        }

        public object SendSetInfoRequest(string infoId, params object[] arguments)
        {
            SetInfoRqst rqst;

            // Same unwrapping as the perform-action request: one argument is sent bare, zero or
            // several as the array.
            rqst = new SetInfoRqst(this.panelId)
            {
                InfoId = infoId,
                Value = arguments != null && arguments.Length == 1 ? arguments[0] : arguments
            };
            UiResponseMessage[] rsp = this.SendRequestsSync(new UiRequestMessage[] { rqst });
            // Unlike the perform-action path, any non-empty reply is accepted and only its first
            // element is read. Success comes back boxed, so callers must handle null for no usable
            // reply as well as false.
            if (rsp != null && rsp.Length > 0)
            {
                SetInfoRsp setinfoRqst;
                if ((setinfoRqst = rsp[0] as SetInfoRsp) != null)
                {
                    return setinfoRqst.Success;
                }
            }
            return null;
        }

        public object SendGetInfoRequest(string infoId)
        {
            GetInfoRqst rqst;

            rqst = new GetInfoRqst(this.panelId)
            {
                InfoId = infoId
            };
            UiResponseMessage[] rsp = this.SendRequestsSync(new UiRequestMessage[] { rqst });
            // Returns the first reply's Value, or null if the reply is missing or of another type;
            // a stored null value is indistinguishable from that.
            if (rsp != null && rsp.Length > 0)
            {
                GetInfoRsp getinfoRqst;
                if ((getinfoRqst = rsp[0] as GetInfoRsp) != null)
                {
                    return getinfoRqst.Value;
                }
            }
            return null;
        }
        /// <summary>
        /// Arguments are sent exactly as given, with no unwrapping, and nothing is returned here; a
        /// LaunchDiagnosticTest reply only reaches the panel through NotifyAsyncRequestFinish.
        /// </summary>
        public void SendPerformActionRequestAsync(string actionId, object arguments)
        {
            PerformActionRqst rqst;

            rqst = new PerformActionRqst(this.panelId)
            {
                ActionId = actionId,
                Arguments = arguments
            };
            this.SendRequestAsync(new UiRequestMessage[] { rqst });
        }
    }
}
