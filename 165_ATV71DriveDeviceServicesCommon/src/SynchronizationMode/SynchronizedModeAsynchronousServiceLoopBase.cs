using ArchitectureLayer.Services;
using log4net;

namespace ATV71Dtm.Drive.DeviceServices.Common.SynchronizationMode
{
    /// <summary>
    /// Base of the loops of the synchronized mode. Its result is { success }, which the derived
    /// service updates when it ends.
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
