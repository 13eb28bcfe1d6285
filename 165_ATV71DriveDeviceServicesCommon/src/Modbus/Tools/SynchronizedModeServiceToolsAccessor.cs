/*
 * Gives the synchronized-mode services of a kernel one shared ServiceToolsModbusATV71, kept as
 * kernel DTM data under its own id and built on the first read, with the device of the accessor
 * that asked first.
 */
using ArchitectureLayer.Architecture;
using ATV71Dtm.Drive.DeviceServices.Common.Tools;
using RENLAVO.SysDev.Architecture;

namespace ATV71Dtm.Drive.DeviceServices.Common.Modbus.Tools
{
    /// <summary>
    /// Gives the service tools that the services of the synchronized mode of a kernel share.
    /// </summary>
    public class SynchronizedModeServiceToolsAccessor
    {
        private const string _SynchronizedModeServiceToolsDataId = "SynchronizedModeServiceTools";

        private readonly IKernel kernel;
        private readonly IDeviceBrick device;

        public SynchronizedModeServiceToolsAccessor(IKernel kernel, IDeviceBrick device)
        {
            this.kernel = kernel;
            this.device = device;
        }

        public ServiceTools SynchronizedModeServiceTools
        {
            // The data id doubles as the tools' service name, and being distinct from the global
            // tools' id it yields a separate instance with its own lock state.
            get { return (ServiceTools)ServiceTools._GetDtmData(kernel, _SynchronizedModeServiceToolsDataId, delegate { return new ServiceToolsModbusATV71(_SynchronizedModeServiceToolsDataId, device); }); }
        }
    }
}
