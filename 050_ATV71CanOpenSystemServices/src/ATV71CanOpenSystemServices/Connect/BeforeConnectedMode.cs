/*
 * A synchronous service with the id "BeforeConnectedMode", owned by a device brick, whose
 * execution ignores its arguments and always reports success as a one-element result array.
 */
#region Using Directives


using ArchitectureLayer.Services;

using RENLAVO.SysDev.Architecture;

#endregion

namespace ATV71CanOpenSystemServices.Connect
{
    internal class BeforeConnectedMode : SynchronousService
    {
        private const string BEFORE_CONNECTED_MODE_SERVICE_ID = "BeforeConnectedMode";

        private IDeviceBrick systemDevice;

        public BeforeConnectedMode(IDeviceBrick serviceOwner)
            : base(BEFORE_CONNECTED_MODE_SERVICE_ID, serviceOwner)
        {
            systemDevice = serviceOwner;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            // The result is always a single boxed true, whatever arguments the caller passes.
            return new object[] {true};
        }
    }
}
