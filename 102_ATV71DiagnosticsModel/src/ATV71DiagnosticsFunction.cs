/*
 * Function service that, when executed, opens the ATV71 diagnostics panel as a complex dialog box
 * through the domain's user-functions manager. The constructor treats its owner as a device brick
 * and looks up the functions manager by joining the kernel's domain id with a fixed path.
 */
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using KernelInterfaces.Techno ;
using ArchitectureLayer.Architecture ;
using UIMessagesLibrary;
using UIMessagesLibrary.UISpecificMessages;
using ArchitectureLayer;
using DD.FM.Architecture;

namespace ATV71Diagnostics.Model
{
	public class ATV71DiagnosticsFunction:FunctionService
	{
        #region attributes
        private const string _FunctionModelId = "ATV71DiagnosticsFunction";
        private const string _ServiceId = "ATV71DiagnosticsFunction";
		private const string DiagnosticsPanelId = "ATV71Diagnostics.DiagnosticsPanel";
		private const string FunctionManagerPath = "#FunctionModule#FunctionModule.DD.UserFunctions";
		private readonly IDeviceBrick deviceBrick;
		private readonly FunctionsManagerBrick functionManager;
		#endregion
        #region constructor
        public ATV71DiagnosticsFunction(IArchitectureElement serviceOwner)
			: base(_FunctionModelId, _ServiceId, serviceOwner)
		{
			//Get device element from service owner
			deviceBrick = (IDeviceBrick)serviceOwner;
			//Get the functions manager object
			functionManager = deviceBrick.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(deviceBrick.Kernel.DomainId + FunctionManagerPath);
		}

		#endregion
        #region overrides
		//Reimplementation of the execute function method
		protected override bool ExecuteFunction()
		{
            // The returned value is fixed at true; nothing from the display call feeds into it.
            bool   _Result;
            _Result = true;
			functionManager.DisplayComplexDialogBox(DiagnosticsPanelId, null);
			return _Result;
		}
		#endregion
    }
}
