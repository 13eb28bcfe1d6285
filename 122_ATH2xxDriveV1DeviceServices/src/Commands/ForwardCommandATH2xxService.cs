/*
 * Sets the stored command word to forward by clearing its reverse bit, leaving run and reset
 * untouched. Nothing is sent here, and the call always reports true.
 */
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using RENLAVO.SysDev.Architecture;

namespace ATH2xxDriveV1DeviceServices.Commands
{
    [DefaultService(true)]
    public class ForwardCommandATH2xxService : CommandBaseATH2xxService
    {
        public const string _ServiceId = "ForwardCommandService";
        public ForwardCommandATH2xxService(IArchitectureElement serviceOwner) : base(_ServiceId, serviceOwner) { }

        protected override object[] DoExecute(params object[] arguments)
        {
            ushort iocCommand = ServiceTool.GetIocCommand((SystemDeviceBrick)DeviceBrick.ParentDevice);
            iocCommand = ServiceTool.SetIocCommandForwardState(iocCommand, true);
            // The background service sends this word on its next run.
            ServiceTool.SetIocCommand(SystemDevice, iocCommand);

            return new object[] { true };
        }
    }
}
