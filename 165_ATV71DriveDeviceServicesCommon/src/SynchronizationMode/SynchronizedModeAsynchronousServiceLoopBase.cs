using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using log4net;

namespace ATV71Dtm.Drive.DeviceServices.Common.SynchronizationMode
{
    /// <summary>
    /// Base of the loops of the synchronized mode. Its result is { success }, which the derived
    /// service updates when it ends. The synchronous service of the loop's id on each device under
    /// the owner is prepared (its BeforeExecute) before the first step, as the derived loops end it
    /// when they stop.
    /// </summary>
    public abstract class SynchronizedModeAsynchronousServiceLoopBase : AsynchronousServiceLoop
    {
        public const string _DtmSynchronizedModeDebugLoggerId = "Dtm.SynchronizedMode";

        private const int _ServiceResultSuccessIndex = 0;

        private readonly ILog synchronizedModeDebugLogger = LogManager.GetLogger(_DtmSynchronizedModeDebugLoggerId);

        protected SynchronizedModeAsynchronousServiceLoopBase(string serviceId, IServiceOwner serviceOwner)
            : base(serviceId, serviceOwner)
        {
        }

        protected ILog SynchronizedModeDebugLogger
        {
            get { return synchronizedModeDebugLogger; }
        }

        public override bool BeforeRun(params object[] arguments)
        {
            return InitDevicesServices(Owner as IDeviceBrick);
        }

        /// <summary>
        /// Prepares the service of the loop's id on the devices under this one, depth first; false
        /// when one of them refuses.
        /// </summary>
        private bool InitDevicesServices(IDeviceBrick parentDevice)
        {
            bool success = true;
            foreach (IDeviceBrick device in parentDevice.SubDevices.Values)
            {
                if (device.SynchronousServiceExists(Id))
                {
                    success = device.InitSynchronousDeviceService(Id) && success;
                }
                success = InitDevicesServices(device) && success;
            }
            return success;
        }

        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            return new object[] { !interupted };
        }

        /// <summary>
        /// Ands the success into the result of the service; false when the result has no place
        /// for it.
        /// </summary>
        protected bool UpdateServiceReturnResult(object[] serviceReturn, bool success)
        {
            bool updated = serviceReturn != null && serviceReturn.Length > _ServiceResultSuccessIndex;
            if (updated)
            {
                serviceReturn[_ServiceResultSuccessIndex] = success && !(serviceReturn[_ServiceResultSuccessIndex] is bool && !(bool)serviceReturn[_ServiceResultSuccessIndex]);
            }
            return updated;
        }
    }
}
