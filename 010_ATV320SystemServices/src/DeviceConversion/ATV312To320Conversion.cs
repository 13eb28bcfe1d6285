using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace ATV320SystemServices.DeviceConversion
{
    /// <summary>
    /// Converts a saved ATV312 (or ATV31) device into this ATV320 system: the target reference is
    /// chosen and set in the topology, which is then applied, the saved parameters are converted into
    /// the drive's RAM configuration, and the conversion log is shown to be continued or cancelled.
    /// Arguments: the saved parameter models (IList of DeviceSavedPMStructure) at
    /// ConversionConstants.PM_Index. Returns true when converted and continued.
    /// </summary>
    [DefaultService(true)]
    internal class ATV312To320Conversion : SynchronousService
    {
        private const string SERVICE_ID = "ATV312To320Conversion";

        private readonly SystemDeviceBrick systemDevice;

        public ATV312To320Conversion(SystemDeviceBrick serviceOwner) : base(SERVICE_ID, serviceOwner)
        {
            systemDevice = serviceOwner;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            bool converted = false;
            DeviceConversionLogger logger = new DeviceConversionLogger();
            if (new ATV312To320TopologySetter(logger).DoExecute(systemDevice, arguments, systemDevice.Kernel))
            {
                systemDevice.ApplyTopology(true);
                converted = (bool)new ATV312To320Converter(systemDevice, arguments, logger).DoConvert()[0] && logger.ShowLogData(systemDevice.Kernel);
            }
            return new object[] { converted };
        }
    }
}
