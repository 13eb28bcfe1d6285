/*
 * Connects an operate panel to the UI messaging layer by turning incoming event messages into
 * panel calls and by sending get-info, set-info and perform-action requests tagged with the panel
 * id. Incoming batches pass through SetMessagesFromExternal into SetEventInfoIdValue, which picks
 * a panel setter by info id. Each synchronous sender returns the first response's payload if that
 * response has the expected type, and null otherwise. A null result can therefore mean either a
 * missing reply or a null payload.
 */
using System;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using ATV320OperateCommon;
using UIMessagesLibrary.UISpecificMessages;

namespace Operate.HMI
{
    class OperateHMIPresenter : HMIPresenter
    {
        /// <summary>
        /// Kept as the concrete OperatePanel so event values can reach its setters. The base class
        /// receives the same instance.
        /// </summary>
        private readonly OperatePanel operatePanel;

        public OperateHMIPresenter(string panelId, OperatePanel operatePanel)
            : base(panelId, operatePanel)
        {
            this.operatePanel = operatePanel;
        }

        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
            
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            // Messages that are not EventInfo are skipped. EventInfo messages are applied in array
            // order, so a later value for the same id overwrites an earlier one on the panel.
            for (int index = 0; index < eventMessages.Length; index++)
            {
                EventInfo eventInfoMsg = eventMessages[index] as EventInfo;
                if (eventInfoMsg != null)
                {
                    SetEventInfoIdValue(eventInfoMsg.InfoId, eventInfoMsg.Value);
                }
            }
        }

        public object SendPerformActionRequest(string actionId, object arguments)
        {
            PerformActionRqst actionRqst = new PerformActionRqst(panelId);
            actionRqst.ActionId = actionId;
            actionRqst.Arguments = arguments;

            UiResponseMessage[] msg = SendRequestsSync(actionRqst);
            // Only the first response is examined, and any further entries are ignored.
            if (msg != null && msg.Length > 0)
            {
                PerformActionRspExt performActionRspExt = msg[0] as PerformActionRspExt;
                if (performActionRspExt != null)
                {
                    return performActionRspExt.Result;
                }
            }

            return null;
        }

        public object SendGetInfoRequest(string infoId)
        {
            GetInfoRqst getInfoRqst = new GetInfoRqst(panelId);
            getInfoRqst.InfoId = infoId;

            UiResponseMessage[] msg = SendRequestsSync(getInfoRqst);
            if (msg != null && msg.Length > 0)
            {
                GetInfoRsp getInfoRsp = msg[0] as GetInfoRsp;
                if (getInfoRsp != null)
                {
                    return getInfoRsp.Value;
                }
            }

            return null;
        }

        public object SendSetInfoRequest(string infoId, object arguments)
        {
            SetInfoRqst setInfoRqst = new SetInfoRqst(panelId);
            setInfoRqst.InfoId = infoId;
            setInfoRqst.Value = arguments;

            UiResponseMessage[] msg = SendRequestsSync(setInfoRqst);
            if (msg != null && msg.Length > 0)
            {
                SetInfoRsp setInfoRsp = msg[0] as SetInfoRsp;
                if (setInfoRsp != null)
                {
                    // The Success flag is returned boxed as an object, so null means no SetInfoRsp
                    // came back.
                    return setInfoRsp.Success;
                }
            }

            return null;
        }

        public void SendPerformActionRequestAsync(string actionId, object arguments)
        {
            PerformActionRqst actionRqst = new PerformActionRqst(panelId);
            actionRqst.ActionId = actionId;
            actionRqst.Arguments = arguments;
            
            // Returns without waiting, and no result is read back here.
            SendRequestAsync(actionRqst);
        }

        private void SetEventInfoIdValue(string infoId, object newValue)
        {

            // Ids are compared ordinally and case-sensitively. The first matching id handles the
            // value and returns, and an id that matches none of the three is ignored.
            if (string.Equals( infoId, "SetControlValue"))
            {
                operatePanel.SetControlValue(newValue);

                return; 
            }

            if (string.Equals(infoId, "SetSynchronizedValue"))
            {
                operatePanel.SetSyncStatus(newValue);

                return;
            }

            if (string.Equals(infoId, MessageIds.Event.SetRefreshTimeStampValue))
            {
                operatePanel.SetRefreshStatus(newValue);
            }
        }
    
    }
}
