/*
 * Clears the run bit in the stored command word when a protocols manager exists and is not in
 * timeout. In that case it also drops the lock id if the Synchronized attribute reads "NO". It
 * always returns true, even when nothing was changed.
 */
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations.Attributes;
using Tools;

namespace ATH2xxDriveV1DeviceServices.Commands
{
    [DefaultService(true)]
    public class StopCommandATH2xxService : CommandBaseATH2xxService
    {
        public const string _ServiceId = "StopCommandService";

        /// <summary>
        /// Path of the Synchronized flag; its value is compared as a string with
        /// NOT_SYNCHRONIZED_VALUE.
        /// </summary>
        private const string SYNCHRONIZED_PARAM_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string NOT_SYNCHRONIZED_VALUE = "NO";

        public StopCommandATH2xxService(IArchitectureElement serviceOwner) : base(_ServiceId, serviceOwner) { }

        protected override object[] DoExecute(params object[] arguments)
        {
            IProtocolsManagerPort protocolMgr = ServiceTool.GetProtocolsManager(kernel);

            if (protocolMgr != null)
            {
                if (protocolMgr.IsInTimeout() == false)
                {
                    ushort iocCommand = ServiceTool.GetIocCommand((SystemDeviceBrick)DeviceBrick.ParentDevice);
                    // Example: 0x0005 (run and reverse) becomes 0x0004, keeping the direction.
                    iocCommand = ServiceTool.SetIocCommandRunState(iocCommand, false);
                    ServiceTool.SetIocCommand(SystemDevice, iocCommand);

                    if (systemDevice != null)
                    {
                        IAttribute synchronizedParam = null;
                        IAttribute synchronizedParamValue = (systemDevice.extraDataParametersManager.GetElement(SYNCHRONIZED_PARAM_PATH)) as IAttribute;
                        if (synchronizedParamValue != null)
                        {
                            synchronizedParam = synchronizedParamValue;
                        }
                        // A missing attribute, or any value other than "NO", keeps the lock id, so
                        // the background service keeps sending.
                        if (synchronizedParam != null && synchronizedParam.AsString() == NOT_SYNCHRONIZED_VALUE)
                        {
                            ServiceTool.RemoveLockId(systemDevice);
                        }
                    }
                }
            }

            return new object[] { true };
        }
    }
}
