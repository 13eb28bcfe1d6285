/*
 * Sets the stored command word to reverse by setting its reverse bit (4), keeping the run and
 * reset bits. It sends nothing and always reports true.
 */
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using RENLAVO.SysDev.Architecture;

namespace ATH2xxDriveV1DeviceServices.Commands
{
    [DefaultService(true)]
    public class ReverseCommandATH2xxService : CommandBaseATH2xxService
    {
        public const string _ServiceId = "ReverseCommandService";
        public ReverseCommandATH2xxService(IArchitectureElement serviceOwner) : base(_ServiceId, serviceOwner) { }

        protected override object[] DoExecute(params object[] arguments)
        {
            ushort iocCommand = ServiceTool.GetIocCommand((SystemDeviceBrick)DeviceBrick.ParentDevice);
            // false means not forward, so bit 2 is set: 0x0001 becomes 0x0005.
            iocCommand = ServiceTool.SetIocCommandForwardState(iocCommand, false);
            ServiceTool.SetIocCommand(SystemDevice, iocCommand);

            return new object[] { true };
        }
    }
}
