/*
 * Connects one device model attribute, the logo bitmap path, to an HMI panel. InitializePresenter
 * records the panel id and registers a "DeviceBitmap" link whose target is the kernel's domain id
 * followed by a fixed attribute path. NotificationLinkedDataHasChanged handles changes on that
 * link by turning the value into an absolute path and pushing it to the HMI as an EventInfo.
 * GetInfoRqst requests are answered with a response that carries only the requested id.
 * ReleasePresenter removes the link and drops the kernel, so it should be the last call.
 */
using GUILibraryInterfaces.DialogBox;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using ArchitectureLayer.Architecture;

namespace GUIDeviceLibrary.IdentifyInformation2
{
    public class IdentifyBusinessPresenter:FunctionalBusinessPresenter   
    {
        #region constants
        // path in the CD to bitmap attribute
        private const string deviceBitmapAttributePath = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#LocalizableDatas|CFG#DeviceView.TabsPanel.TopologyPanel|ATB#topologyTabPage.DeviceLogo.bitmapPath";
        #endregion 

        #region Public Methods
        public override bool InitializePresenter(string id)
        {
            // panelId has to be set before linking, because every message built later, EventInfo
            // and GetInfoRsp alike, is addressed with it.
            panelId = id;
            LinkIdentifyInterface(true);
            return true; 
        }

        public override bool ReleasePresenter()
        {
            LinkIdentifyInterface(false);
            kernel = null;
            return true; 
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            // Any request that is not exactly a GetInfoRqst gets a null response.
            UiResponseMessage response = null; 
            //*** GetInfoRqst ***
            if (request.GetType() == typeof(GetInfoRqst))
            {
                string infoId = ((GetInfoRqst)request).InfoId;
                response = GetInfoIdValue(infoId);  
            }
            return response; 
        }

        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            //*** identify fields ***
            if (objectId.GetType() == typeof(string))
            {
                string infoId = objectId as string;

                //*** Bitmap ***
                if (infoId == "DeviceBitmap")
                {
                    // newValue goes through ToString, so a null value would throw here, and kernel
                    // must still be set.
                    SendInfoToHMI(infoId, kernel.GetFullAbsoluteBinPath(newValue.ToString()));
                }

            } //*** identify fields ***
        } 
        #endregion
        #region Private Methods 
        private UiResponseMessage GetInfoIdValue(string infoId)
        {
            // Only InfoId is filled, so the response carries no value.
            return new GetInfoRsp(panelId){InfoId = infoId,};
        }

        private void LinkIdentifyInterface(bool linkState)
        {
            if (linkState)
            {
                // The link target is the kernel domain id with the constant path, which starts
                // with '#', appended to it.
                base.Linker.RegisterLink("DeviceBitmap", (kernel.DomainId + deviceBitmapAttributePath));
            } 
            else
            {
                base.Linker.UnRegisterLink("DeviceBitmap");
            }
        }

        private void SendInfoToHMI(string controlId, object newValue)
        {
            // message eventInfo
            EventInfo msgEventInfo = new EventInfo(panelId);
            // ID are the same in the HMI
            msgEventInfo.InfoId = controlId;
            msgEventInfo.Value = newValue; 

            // message array
            UiEventMessage[] msgEventInfoArray = {msgEventInfo,};
            // notify the HMI
            NotifyHMIEventOccured(msgEventInfoArray);
        } 
        #endregion 
    }
}
