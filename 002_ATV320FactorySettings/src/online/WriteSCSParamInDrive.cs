/*
 * Writes a factory-settings value into the drive's SCS parameter and sends it to the device.
 * ExecuteRequest updates the parameter's Value attribute in the ATV320 parameter model. It then
 * runs the synchronized-write service on the first sub-device that provides it.
 */
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
namespace ATV320FactorySettings.src.online
{
    internal class WriteSCSParamInDrive : IFactorySettingsRequest
    {
        public const string SCS_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SCS";

        /// <summary>
        /// Value given to the constructor. It is written into the parameter each time
        /// ExecuteRequest runs.
        /// </summary>
        private ushort Value;

        private IKernel kernel;

        private IDeviceBrick systemDevice;

        private ParametersManagerBrick pmBrick;

        private IParameter paramSCS;

        private IAttribute valueSCS;

        private const string MODEL_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel";

        private const string WRITE_PARAM_SYNCHRO_SERVICE_ID = "WriteSynchronizedParameter";

        public WriteSCSParamInDrive(ushort scsValue, IKernel kernel, IDeviceBrick systemDevice)
        {
            this.kernel = kernel;
            this.systemDevice = systemDevice;
            this.pmBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel");
            this.Value = scsValue;
        }

        public object[] ExecuteRequest(IDeviceBrick owner)
        {
            IDeviceBrick deviceBrick = null;
            object[] result = null;
            // When the model has no element at this path, or the element is not a parameter,
            // nothing is written and null is returned.
            this.paramSCS = (this.pmBrick.parameterManagerPort.GetElement(ATV320FactorySettings.src.online.WriteSCSParamInDrive.SCS_PARAMETER_PATH) as IParameter);
            if (this.paramSCS != null)
            {
                this.valueSCS = this.paramSCS.GetAttribute("Value");
                // Must come before the service call: the service is handed the parameter object,
                // so it writes whatever value that object holds.
                this.valueSCS.ChangeFrom(this, this.Value);
                // Takes the first sub-device, in enumeration order, that exposes the synchronous
                // write service. With no such sub-device the result stays null, even though the
                // model value was already updated.
                foreach (IDeviceBrick current in this.systemDevice.SubDevices.Values)
                {
                    if (current.SynchronousServiceExists("WriteSynchronizedParameter"))
                    {
                        deviceBrick = current;
                        break;
                    }
                }
                if (deviceBrick != null)
                {
                    result = this.kernel.ServicesManager.ExecuteInternalService("WriteSynchronizedParameter", deviceBrick, new object[]
                    {
                        this.paramSCS
                    });
                }
            }
            return result;
        }
    }
}
