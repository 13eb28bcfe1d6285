using ATV71SketchviewCommon;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace CommonSketchviewUserControl
{
    /// <summary>
    /// Presenter of a sketch view page: sends the page's requests to its business presenter and answers with
    /// their results; hands each EventInfo the business side sends (InfoId and Value) to OnEventInfo.
    /// </summary>
    public abstract class SketchViewHmiPresenter : HMIPresenter
    {
        protected SketchViewHmiPresenter(string panelId, PanelContainer panelContainer)
            : base(panelId, panelContainer)
        {
        }

        protected abstract void OnEventInfo(string infoId, object value);

        /// <summary>The requests are synchronous: nothing comes back later.</summary>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            base.SetMessagesFromExternal(eventMessages);
            foreach (UiEventMessage eventMessage in eventMessages)
            {
                EventInfo eventInfo = eventMessage as EventInfo;
                if (eventInfo != null)
                {
                    OnEventInfo(eventInfo.InfoId, eventInfo.Value);
                }
            }
        }

        /// <summary>The action's result; null when no PerformActionRspExt comes back.</summary>
        public object SendPerformActionRequest(string actionId, object arguments)
        {
            UiResponseMessage[] rsp = SendRequestsSync(new UiRequestMessage[] { new PerformActionRqst(panelId) { ActionId = actionId, Arguments = arguments } });
            PerformActionRspExt result = rsp != null && rsp.Length == 1 ? rsp[0] as PerformActionRspExt : null;
            return result != null ? result.Result : null;
        }

        /// <summary>The boxed Success flag; null when no SetInfoRsp comes back.</summary>
        public object SendSetInfoRequest(string infoId, object value)
        {
            UiResponseMessage[] rsp = SendRequestsSync(new UiRequestMessage[] { new SetInfoRqst(panelId) { InfoId = infoId, Value = value } });
            SetInfoRsp result = rsp != null && rsp.Length > 0 ? rsp[0] as SetInfoRsp : null;
            return result != null ? result.Success : null;
        }

        /// <summary>The value asked for; null when no GetInfoRsp comes back.</summary>
        public object SendGetInfoRequest(string infoId)
        {
            UiResponseMessage[] rsp = SendRequestsSync(new UiRequestMessage[] { new GetInfoRqst(panelId) { InfoId = infoId } });
            GetInfoRsp result = rsp != null && rsp.Length > 0 ? rsp[0] as GetInfoRsp : null;
            return result != null ? result.Value : null;
        }
    }
}
