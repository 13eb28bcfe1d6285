using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace ATH2xxDriveV1DeviceServices.Identification  
{
    /// <summary>
    /// Physical reference check service; always reports success
    /// </summary>
    [DefaultService(true)]
    class CheckPhysicalReference : SynchronousService
    {
        /// <summary>
        /// Registered under this id, and it answers true for every request whatever the arguments.
        /// </summary>
        private const string SERVICE_ID = "CheckPhysicalReference";

         public CheckPhysicalReference(IDeviceBrick serviceOwner) : base(SERVICE_ID, serviceOwner)
        {
        }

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
