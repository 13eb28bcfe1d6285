using ArchitectureLayer.Architecture;

namespace RENLAVO.SysDev.Architecture
{
    /// <summary>
    /// Port a device provides to the elements that belong to it (its sub-devices and the function
    /// bricks); its owner is the device.
    /// </summary>
    public interface ISystemDevicePort : IFunctionalPort
    {
    }

    public class SystemDevicePort : FunctionalPort, ISystemDevicePort
    {
        public SystemDevicePort(IArchitectureElement owner)
            : base(owner)
        {
        }

        protected override void DoRelease()
        {
        }
    }
}
