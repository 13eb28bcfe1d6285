using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using ArchitectureLayer.Architecture;

namespace ATV71Personalisation
{
    /// <summary>
    /// The drive function "PersonalisationServiceId": opens the keypad personalisation dialog on the owner's
    /// domain. It succeeds unless the dialog could not be shown.
    /// </summary>
    public class ATV71PersonalisationFunction : FunctionService
    {
        private const string _FunctionModelId = "PersonalisationServiceId";
        private const string _ServiceId = "PersonalisationServiceId";
        private readonly IDeviceBrick deviceBrick;

        public ATV71PersonalisationFunction(IArchitectureElement serviceOwner)
            : base(_FunctionModelId, _ServiceId, serviceOwner)
        {
            deviceBrick = (IDeviceBrick)serviceOwner;
        }

        protected override bool ExecuteFunction()
        {
            return ATV71PersonalisationScreen.ShowModal(deviceBrick.Kernel, null) != ATV71PersonalisationScreen.ModalResult.mrError;
        }
    }
}
