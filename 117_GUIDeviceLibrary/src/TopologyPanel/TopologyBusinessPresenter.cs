using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using RENLAVO.SysDev.Architecture;
using UIMessagesLibrary.UISpecificMessages;

namespace GUIDeviceLibrary.TopologyPanel
{
    /// <summary>
    /// Business side of the topology step ("CreateTopologyDialog"). The step edits a copy of the current
    /// topology (System_Temp of the system device's Topology model); it is in creation mode while the
    /// current topology names no drive reference yet, and its OK applies the edited topology.
    /// </summary>
    public class TopologyBusinessPresenter : FunctionalBusinessPresenter
    {
        private const string SystemDevicePath = "{0}#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";
        private const string CurrentReferencePath = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Reference";

        private SystemDeviceBrick systemDevice;

        public override bool InitializePresenter(string id)
        {
            panelId = id;
            systemDevice = kernel.ElementsProvider.GetElement<SystemDeviceBrick>(string.Format(SystemDevicePath, kernel.DomainId));
            systemDevice.PrepareForEditTopology(true);
            return true;
        }

        public override bool ReleasePresenter()
        {
            return true;
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage response = null;
            GetInfoRqst getInfoRequest = request as GetInfoRqst;
            PerformActionRqst performActionRequest = request as PerformActionRqst;
            if (getInfoRequest != null)
            {
                // "IsPS3FDT" or "CreationModeActivated"
                bool value = getInfoRequest.InfoId == "IsPS3FDT" ? systemDevice.IsPS3FDT()
                    : string.IsNullOrEmpty(systemDevice.ParametersManager.GetAttribute(CurrentReferencePath).AsString());
                response = new GetInfoRsp(panelId) { InfoId = getInfoRequest.InfoId, Value = value };
            }
            else if (performActionRequest != null && performActionRequest.ActionId == "ApplyTopology")
            {
                systemDevice.ApplyTopology(true);
                response = new PerformActionRsp(panelId) { ActionId = performActionRequest.ActionId, Success = true };
            }
            return response;
        }
    }
}
