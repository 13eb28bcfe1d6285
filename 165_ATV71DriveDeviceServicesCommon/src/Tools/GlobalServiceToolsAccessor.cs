using ArchitectureLayer.Architecture;
using RENLAVO.SysDev.Architecture;

namespace ATV71Dtm.Drive.DeviceServices.Common.Tools
{
    /// <summary>
    /// Gives the service tools that all the services of a kernel share (one instance per kernel,
    /// built by the first accessor that asks for it).
    /// </summary>
    public abstract class GlobalServiceToolsAccessor
    {
        internal const string _GlobalServiceToolsDataId = "GlobalServiceTools";

        private readonly IKernel kernel;
        private readonly IDeviceBrick device;

        protected GlobalServiceToolsAccessor(IKernel kernel, IDeviceBrick device)
        {
            this.kernel = kernel;
            this.device = device;
        }

        public ServiceTools GlobalServiceTools
        {
            get { return (ServiceTools)ServiceTools._GetDtmData(kernel, _GlobalServiceToolsDataId, delegate { return CreateServiceTools(_GlobalServiceToolsDataId, device); }); }
        }

        protected abstract ServiceTools CreateServiceTools(string serviceName, IDeviceBrick device);
    }
}
