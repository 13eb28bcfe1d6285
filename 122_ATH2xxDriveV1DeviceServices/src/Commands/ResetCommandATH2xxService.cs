/*
 * Sets the reset bit in the stored command word and always reports true. The background service
 * sends it once and then clears the bit.
 */
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using RENLAVO.SysDev.Architecture;

namespace ATH2xxDriveV1DeviceServices.Commands
{
    [DefaultService(true)]
    public class ResetCommandATH2xxService : CommandBaseATH2xxService
    {
        public const string _ServiceId = "ResetCommandService";
        public ResetCommandATH2xxService(IArchitectureElement serviceOwner) : base(_ServiceId, serviceOwner) { }

        protected override object[] DoExecute(params object[] arguments)
        {
            ushort iocCommand = ServiceTool.GetIocCommand((SystemDeviceBrick)DeviceBrick.ParentDevice);
            // Example: 0x0001 becomes 0x0003.
            iocCommand = ServiceTool.SetIocCommandResetState(iocCommand, true);
            ServiceTool.SetIocCommand(SystemDevice, iocCommand);

            return new object[] { true };
        }
    }
}
