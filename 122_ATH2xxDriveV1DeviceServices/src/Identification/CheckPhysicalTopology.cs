using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace ATH2xxDriveV1DeviceServices.Identification  
{
    /// <summary>
    /// Physical topology check service; always reports success
    /// </summary>
    [DefaultService(true)]
    class CheckPhysicalTopology : SynchronousService
    {
        /// <summary>
        /// Service id looked up by callers; the check never inspects the device.
        /// </summary>
        private const string SERVICE_ID = "CheckPhysicalTopology";

         public CheckPhysicalTopology(IDeviceBrick serviceOwner) : base(SERVICE_ID, serviceOwner)
        { }

        /// <summary>
         /// Do execute method of the service
         /// </summary>
         /// <param name="arguments">Arguments array</param>
         /// <returns>Result of the execution</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            //Not used yet
            return new object[] { true };
        }
    }
}
