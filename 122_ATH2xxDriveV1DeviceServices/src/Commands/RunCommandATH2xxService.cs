/*
 * Sets the run bit in the stored command word, but only while the device's State_IsConnected
 * attribute reads true. It returns false when there is no system device, when the element is
 * missing or not an attribute, or when it is false.
 */
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations.Attributes;

namespace ATH2xxDriveV1DeviceServices.Commands
{
    [DefaultService(true)]
    public class RunCommandATH2xxService : CommandBaseATH2xxService
    {
        public const string _ServiceId = "RunCommandService";
        public RunCommandATH2xxService(IArchitectureElement serviceOwner) : base(_ServiceId, serviceOwner) { }

        protected override object[] DoExecute(params object[] arguments)
        {
            IAttribute isConnected = null;
            bool result = false;
            // Check if device presence found.
            if (SystemDevice != null)
            {
                // A non-attribute element becomes null through the as cast and counts as not
                // connected.
                IAttribute isConnectedParam = (SystemDevice.ExtraDataParametersManager.GetElement("MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state")) as IAttribute;

                if (isConnectedParam != null)
                {
                    isConnected = isConnectedParam;
                }

                if (isConnected != null && isConnected.AsBoolean() == true)
                {
                    ushort iocCommand = ServiceTool.GetIocCommand((SystemDeviceBrick)DeviceBrick.ParentDevice);
                    // Example: 0x0004 (reverse) becomes 0x0005, so run keeps the chosen direction.
                    iocCommand = ServiceTool.SetIocCommandRunState(iocCommand, true);
                    ServiceTool.SetIocCommand(SystemDevice, iocCommand);
                    result = true;
                }
            }
            return new object[] { result };
        }
    }
}
