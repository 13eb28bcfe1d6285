using ArchitectureLayer.Architecture;
using DD.FM.Architecture;
using RENLAVO.SysDev.Device;

namespace DeviceDomain.DeviceView.TabsPanel.IdentificationPanel.Screen
{
    /// <summary>
    /// The function "EditTopologyDialog" that the Identification tab's Edit topology button runs: it
    /// opens the topology step ("CreateTopologyDialog") through the functions manager, whose OK makes
    /// the edited topology the current one. It fails only without a functions manager.
    /// </summary>
    public class EditTopologyDialogFunction : FunctionService
    {
        private const string _FunctionModelId = "EditTopologyDialog";
        private const string _TopologyDialogId = "CreateTopologyDialog";
        private const string _FunctionsManagerPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";

        public EditTopologyDialogFunction(IArchitectureElement serviceOwner)
            : base(_FunctionModelId, IdentificationPanel._EditTopologyServiceId, serviceOwner)
        {
        }

        protected override bool ExecuteFunction()
        {
            FunctionsManagerBrick functionsManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(_FunctionsManagerPath, kernel.DomainId));
            if (functionsManager != null)
            {
                functionsManager.DisplayComplexDialogBox(_TopologyDialogId);
            }
            return functionsManager != null;
        }
    }
}
