/*
 * Serves the password-change confirmation dialog by sending a single string-keyed get request
 * synchronously under the panel's id. It returns the first reply's value, and async completion is
 * ignored.
 */
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace SecureCommunicationPanel.Dialogs
{
    public class CALPasswordChangeConfirmationHMIPresenter : HMIPresenter
    {
        private DefaultPasswordChangeWarning _hmiPanel;

        public CALPasswordChangeConfirmationHMIPresenter(string panelId, PanelContainer panel) : base(panelId, panel)
        {
            _hmiPanel = panel as DefaultPasswordChangeWarning;
        }

        /// <summary>
        /// Returns the first reply's Value when that reply is a GetInfoRsp; it returns null for no
        /// reply, an empty array or any other reply type.
        /// </summary>
        public object SendGetInfoRequest(string actionId)
        {
            GetInfoRqst getInfoRqst = new GetInfoRqst(panelId) { InfoId = actionId };
            UiResponseMessage[] responseMessages = SendRequestsSync(new UiRequestMessage[] { getInfoRqst });
            if (responseMessages != null && responseMessages.Length > 0)
            {
                if ((responseMessages[0] as GetInfoRsp) != null)
                    return (responseMessages[0] as GetInfoRsp).Value;
            }
            return null;
        }

        /// <summary>
        /// Left empty because only synchronous requests are sent.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {

        }
    }
}
