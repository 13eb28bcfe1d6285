using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace ATH2xxDriveV1DeviceServices.Identification 
{
    /// <summary>
    /// Deep identification service
    /// </summary>
    [DefaultService(true)]
    public class DeepIdentifyService : SynchronousService
    {
        /// <summary>
        /// The service ID.
        /// </summary>
        private const string SERVICE_ID = "UpdateTopologyFromPhysical";

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="serviceOwner">The device service owner.</param>
        public DeepIdentifyService(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
        }
        /// <summary>
        /// The do execute operation.
        /// </summary>
        /// <param name="arguments"></param>
        /// <returns>true</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // Reports success without touching the topology; the arguments are ignored.
            return new object[] { true }; 
        }
    }
}
