using ArchitectureLayer.Architecture;
using ATV71Dtm.Drive.DeviceServices.Common.Tools;

namespace ATV71Dtm.Drive.DeviceServices.Common.Connect
{
    /// <summary>
    /// Start and end of the synchronized (connected) mode of a DTM: the synchronization services
    /// stop walking the devices once the end of the mode is requested.
    /// </summary>
    public class SynchronizedModeManager
    {
        private const string _SynchronizedModeManagerDataId = "SynchronizedModeManager";

        private static volatile bool isStopSynchronizedModeRequested;

        private readonly IKernel kernel;

        public SynchronizedModeManager(IKernel kernel)
        {
            this.kernel = kernel;
        }

        /// <summary>
        /// True from the request to end the synchronized mode until it starts again.
        /// </summary>
        public static bool IsStopSynchronizedModeRequested
        {
            get { return isStopSynchronizedModeRequested; }
        }

        /// <summary>
        /// The manager of this kernel (built when missing).
        /// </summary>
        public static SynchronizedModeManager _GetSynchronizedModeManager(IKernel kernel)
        {
            return (SynchronizedModeManager)ServiceTools._GetDtmData(kernel, _SynchronizedModeManagerDataId, delegate { return new SynchronizedModeManager(kernel); });
        }

        public bool StartSynchronizedModeManagement()
        {
            isStopSynchronizedModeRequested = false;
            return kernel != null;
        }

        public void EndSynchronizedModeManagement()
        {
            isStopSynchronizedModeRequested = true;
        }
    }
}
