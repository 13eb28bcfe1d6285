/*
 * Presenter for the Modify CAL password panel that makes three kinds of synchronous kernel
 * requests: reading an info value, performing an action, and setting an info value. Each public
 * method builds one request tagged with the panel identifier given to the base class. It sends
 * that request alone through SendRequestsSync and unwraps the first response if it has the
 * expected type. A missing, empty or mistyped response yields null, so callers must check for null
 * before casting the returned object.
 */
using SecureCommunicationPanel.Dialogs.SafetyPopup;
using ATH2xxOperateCommon;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.DialogBox;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace SecureCommunicationPanel.Dialogs
{
    public class ModifyCALPasswordHMIPresenter : HMIPresenter
    {
        /// <summary>
        /// Typed reference to the same panel that is handed to the base constructor.
        /// </summary>
        private ModifyCALPassword changeCALPassword;
        #region Constructors

        /// <summary>
        /// Creates the presenter of the Modify CAL password panel.
        /// </summary>
        /// <param name="panelId">The panel identifier.</param>
        /// <param name="changeCALPassword">The Modify CAL password panel</param>
        public ModifyCALPasswordHMIPresenter(string panelId, ModifyCALPassword changeCALPassword) : base(panelId, changeCALPassword)
        {
            this.changeCALPassword = changeCALPassword;
        }
        #endregion Constructors

        #region Internal Methods

        /// <summary>
        /// Asynchronous responses are ignored here; the request methods below all use the
        /// synchronous path.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(KernelInterfaces.Techno.UiResponseMessage[] responseMessages)
        {
            //This is the callback function. 
        }

        #endregion Internal Methods
        #region Request

        /// <summary>
        /// A null result is ambiguous: either no GetInfoRsp came back, or the response's Value was
        /// itself null.
        /// </summary>
        public object SendGetInfoRequest(string infoId)
        {
            GetInfoRqst infoRequest = new GetInfoRqst(this.panelId);
            infoRequest.InfoId = infoId;

            UiResponseMessage[] responseMessage = SendRequestsSync(new UiRequestMessage[] { infoRequest });

            // Only the first response is read; a null or empty array falls through to the null
            // return.
            if (responseMessage != null && responseMessage.Length > 0)
            {
                GetInfoRsp getInforRsp = responseMessage[0] as GetInfoRsp;
                if (getInforRsp != null)
                {
                    return getInforRsp.Value;
                }
            }

            return null;
        }

        public object SendPerformActionRequest(string actionId, object arguments)
        {
            PerformActionRqst performAction = new PerformActionRqst(this.panelId);
            performAction.ActionId = actionId;
            performAction.Arguments = arguments;

            UiResponseMessage[] responseMessage = SendRequestsSync(new UiRequestMessage[] { performAction });

            if (responseMessage != null && responseMessage.Length > 0)
            {
                // The expected type is PerformActionRspExt, so any other response type returns
                // null.
                PerformActionRspExt performActionRsp = responseMessage[0] as PerformActionRspExt;
                if (performActionRsp != null)
                {
                    return performActionRsp.Result;
                }
            }

            return null;
        }

        public object SendSetInfoRequest(string infoId, object arguments)
        {
            SetInfoRqst setInfo = new SetInfoRqst(this.panelId);
            setInfo.InfoId = infoId;
            setInfo.Value = arguments;

            UiResponseMessage[] responseMessage = SendRequestsSync(new UiRequestMessage[] { setInfo });

            if (responseMessage != null && responseMessage.Length > 0)
            {
                SetInfoRsp setInfoRsp = responseMessage[0] as SetInfoRsp;
                if (setInfoRsp != null)
                {
                    // Success is returned as object; null instead means no SetInfoRsp came back.
                    return setInfoRsp.Success;
                }
            }

            return null;
        }
        #endregion
    }
}
