/*
 * Sends the login dialog's requests, each one info id with an optional value, as a synchronous
 * one-message UI request under the panel's id. It unwraps only the first reply, so callers get the
 * result directly and must expect null or false when no matching reply arrives.
 */
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace SecureCommunicationPanel.Dialogs
{
    public class CALLoginDialogHMIPresenter : HMIPresenter
    {
        private CALLoginDialog _hmiPanel;

        public CALLoginDialogHMIPresenter(string panelId, PanelContainer panel) : base(panelId, panel)
        {
            _hmiPanel = panel as CALLoginDialog;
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
        /// Returns the first reply's Success flag when that reply is a SetInfoRsp, and false
        /// otherwise.
        /// </summary>
        public bool SendSetInfoRequest(string actionId, object value)
        {
            SetInfoRqst setInfoRqst = new SetInfoRqst(panelId) { InfoId = actionId, Value = value };
            UiResponseMessage[] responseMessages = SendRequestsSync(new UiRequestMessage[] { setInfoRqst });
            if (responseMessages != null && responseMessages.Length > 0)
            {
                if ((responseMessages[0] as SetInfoRsp) != null)
                    return (responseMessages[0] as SetInfoRsp).Success;
            }
            return false;
        }

        /// <summary>
        /// Left empty because this presenter only sends synchronous requests.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {

        }
    }
}
