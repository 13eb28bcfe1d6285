/*
 * Writes a factory-settings value into the drive's FCS parameter and pushes it to the device.
 * ExecuteRequest sets the parameter's Value attribute in the ATV320 parameter model. It then asks
 * the first sub-device that offers the synchronized-write service to write that parameter.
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
    internal class WriteFCSParamInDrive : IFactorySettingsRequest
    {
        public const string FCS_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#FCS";

        /// <summary>
        /// Value given to the constructor. It is written into the parameter on each ExecuteRequest
        /// call.
        /// </summary>
        private ushort Value;

        private IKernel kernel;

        private IDeviceBrick systemDevice;

        private ParametersManagerBrick pmBrick;

        private IParameter paramFCS;

        private IAttribute valueFCS;

        private const string MODEL_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel";

        private const string WRITE_PARAM_SYNCHRO_SERVICE_ID = "WriteSynchronizedParameter";

        public WriteFCSParamInDrive(ushort fcsValue, IKernel kernel, IDeviceBrick systemDevice)
        {
            this.kernel = kernel;
            this.systemDevice = systemDevice;
            this.pmBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel");
            this.Value = fcsValue;
        }

        public object[] ExecuteRequest(IDeviceBrick owner)
        {
            IDeviceBrick deviceBrick = null;
            object[] result = null;
            // Returns null, with nothing written, when the model has no element at this path or
            // the element is not a parameter.
            this.paramFCS = (this.pmBrick.parameterManagerPort.GetElement(ATV320FactorySettings.src.online.WriteFCSParamInDrive.FCS_PARAMETER_PATH) as IParameter);
            if (this.paramFCS != null)
            {
                this.valueFCS = this.paramFCS.GetAttribute("Value");
                // The value is set before the service call because the service receives the
                // parameter object itself, not the number.
                this.valueFCS.ChangeFrom(this, this.Value);
                // Picks the first sub-device, in the dictionary's enumeration order, that exposes
                // the synchronous write service. If none does, the result stays null, although the
                // model value has already been changed.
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
                        this.paramFCS
                    });
                }
            }
            return result;
        }
    }
}
