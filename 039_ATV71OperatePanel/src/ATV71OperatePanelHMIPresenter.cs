/*
 * Gives the Operate panel synchronous access to its business presenter and shows incoming info
 * events on it. Each Send method builds one request for this panel id, sends it through
 * SendRequestsSync and reads only the first response, cast to the type it expects. When
 * PanelScreen drives this presenter, SetMessagesFromExternal gets the events it selects for this
 * panel or for every panel. Asynchronous answers change nothing here, as NotifyAsyncRequestFinish
 * is empty.
 */
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace ATV71OperatePanel
{
    /// <summary>
    /// Panel-side presenter of the Operate panel: sends the panel's requests to the business presenter
    /// and hands the info events it gets back to the panel.
    /// </summary>
    class ATV71OperatePanelHMIPresenter : HMIPresenter
    {
        private readonly OperatePanel operatePanel;

        public ATV71OperatePanelHMIPresenter(string panelId, OperatePanel operatePanel)
            : base(panelId, operatePanel)
        {
            this.operatePanel = operatePanel;
        }

        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            foreach (UiEventMessage eventMessage in eventMessages)
            {
                EventInfo eventInfo = eventMessage as EventInfo;
                // Events of other types are passed over; each EventInfo sets the control named by
                // its InfoId.
                if (eventInfo != null)
                {
                    operatePanel.SetControlValue(eventInfo.InfoId, eventInfo.Value);
                }
            }
        }

        public object SendGetInfoRequest(string infoId)
        {
            GetInfoRqst getInfoRqst = new GetInfoRqst(panelId);
            getInfoRqst.InfoId = infoId;
            UiResponseMessage[] msg = SendRequestsSync(new UiRequestMessage[] { getInfoRqst });
            // A null or empty answer, or a first response of another type, gives null.
            GetInfoRsp getInfoRsp = msg != null && msg.Length > 0 ? msg[0] as GetInfoRsp : null;
            return getInfoRsp != null ? getInfoRsp.Value : null;
        }

        public object SendSetInfoRequest(string infoId, object value)
        {
            SetInfoRqst setInfoRqst = new SetInfoRqst(panelId);
            setInfoRqst.InfoId = infoId;
            setInfoRqst.Value = value;
            UiResponseMessage[] msg = SendRequestsSync(new UiRequestMessage[] { setInfoRqst });
            SetInfoRsp setInfoRsp = msg != null && msg.Length > 0 ? msg[0] as SetInfoRsp : null;
            // Null when no SetInfoRsp came back, otherwise its Success value.
            return setInfoRsp != null ? setInfoRsp.Success : null;
        }

        public object SendPerformActionRequest(string actionId, object arguments)
        {
            PerformActionRqst actionRqst = new PerformActionRqst(panelId);
            actionRqst.ActionId = actionId;
            actionRqst.Arguments = arguments;
            UiResponseMessage[] msg = SendRequestsSync(new UiRequestMessage[] { actionRqst });
            // Only the extended action response carries a Result; any other first response, or
            // none, returns null.
            ATV71OperateCommonUtilities.PerformActionRspExt actionRsp = msg != null && msg.Length > 0 ? msg[0] as ATV71OperateCommonUtilities.PerformActionRspExt : null;
            return actionRsp != null ? actionRsp.Result : null;
        }
    }
}
