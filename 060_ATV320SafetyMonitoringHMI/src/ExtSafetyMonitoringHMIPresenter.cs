using System;
using System.Windows.Forms;
using ATV320SafetyMonitoringHMI.GridControl;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.FunctionalPanel;
using GUILibraryInterfaces.UIPresenter;
using ExtGUILibrary.Panels.FlatGridPanel;
using UIMessagesLibrary.UISpecificMessages;
using KernelInterfaces.Techno;

namespace ATV320SafetyMonitoringHMI
{
    public class ExtSafetyMonitoringHMIPresenter : HMIPresenter
    {
        // Request Id's
        private const string _IS_OBSERVER_MODE = "IS_OBSERVER_MODE";
        private const string _GET_GRID_INFO = "GET_GRID_INFO";

        // HMI Panel instance
        private ExtSafetyMonitoringHMIPanel _hmiPanel = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="panelId"></param>
        /// <param name="panel"></param>
        public ExtSafetyMonitoringHMIPresenter(string panelId, ExtSafetyMonitoringHMIPanel panel)
            : base(panelId, panel)
        {
            _hmiPanel = panel;
        }

        /// <summary>
        /// To notify async request finished.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(KernelInterfaces.Techno.UiResponseMessage[] responseMessages)
        {
        }

        /// <summary>
        /// Check plugin is in Observer Mode or not.
        /// </summary>
        /// <returns> true if plugin is in Observer Mode </returns> 
        internal bool IsObserverMode()
        {
            bool isObrMode = false;
            // This is a synchronous round trip to the data bridge on every call.
            GetInfoRsp getInfoRsp = SendGetInfoRequest(_IS_OBSERVER_MODE);
            if (getInfoRsp != null && getInfoRsp.Value != null)
            {
                // An unparsable or missing value leaves the result false, so any failure is
                // treated as not being in observer mode.
                bool.TryParse(getInfoRsp.Value.ToString(), out isObrMode);
            }
            return isObrMode;
        }

        /// <summary>
        /// Sends request to GUI DataBridge to get the details of the plugin.
        /// Sends the GetInfoReq message to GUI Datbridge and returns the GetInfoResp message.
        /// </summary>
        /// <remarks>
        /// To know the plugin.dll is running in Simulator mode or Observer mode. 
        /// To get the details of any particular parameter for example to know the status of "IS_STANDARD_VIEW_VISIBLE" attribute.
        /// </remarks>
        /// <param name="infoId">Attribute for which want to get the infomation about or status.</param>
        /// <returns>Returns GetInfoRsp</returns>
        private GetInfoRsp SendGetInfoRequest(string infoId)
        {
            GetInfoRsp getInfoRsp = null;
            // Any exception from sending the request is swallowed and null is returned, and
            // callers treat null as no information.
            try
            {
                GetInfoRqst getInfoRqst = new GetInfoRqst(this.panelId) { InfoId = infoId };
                UiResponseMessage[] responseMessages = SendRequestsSync(new UiRequestMessage[] { getInfoRqst });
                if (responseMessages != null && responseMessages.Length > 0)
                {
                    // Only the first response is looked at. A response of some other type gives
                    // null.
                    getInfoRsp = responseMessages[0] as GetInfoRsp;
                }
            }
            catch (Exception)
            {
            }
            return getInfoRsp;
        }

    }
}
