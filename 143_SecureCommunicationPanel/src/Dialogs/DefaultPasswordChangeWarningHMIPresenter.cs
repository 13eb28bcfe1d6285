using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace SecureCommunicationPanel.Dialogs
{
    /// <summary>
    /// This class act as presenter for DefaultPasswordChangeWarning.
    /// The MMI requests are send from this class.
    /// </summary>
    public class DefaultPasswordChangeWarningHMIPresenter : HMIPresenter
    {
        private DefaultPasswordChangeWarning _hmiPanel;
        public DefaultPasswordChangeWarningHMIPresenter(string panelId, PanelContainer panel)
            : base(panelId, panel)
        {
            _hmiPanel = panel as DefaultPasswordChangeWarning;
        }

        /// <summary>
        /// <returns></returns>
        /// This method is used to send GetInfoRqst message.
        /// </summary>
        public object SendGetInfoRequest(string actionId)
        {
            // InfoId selects which piece of information the host returns, for example "IsPS3FDT".
            var getInfoRqst = new GetInfoRqst(panelId) { InfoId = actionId };
            // The call blocks until the host replies, so the dialog waits during layout.
            var responseMessages = SendRequestsSync(new UiRequestMessage[] { getInfoRqst });
            // Only the first response is read; an empty, null or differently typed reply yields
            // null.
            if (responseMessages != null && responseMessages.Length != 0)
            {
                var rsp = responseMessages[0] as GetInfoRsp;
                if (rsp != null)
                {
                    return rsp.Value;
                }
            }
            return null;
        }
        /// <summary>
        /// Only synchronous requests are sent, so there is nothing to handle when an asynchronous
        /// request finishes.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {

        }
    }
}
