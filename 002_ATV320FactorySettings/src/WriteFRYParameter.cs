using ArchitectureLayer.Architecture;

using RENLAVO.SysDev.Architecture;

using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;

namespace ATV320FactorySettings
{
    /// <summary>
    ///     Write factory settings Frequency range Parameter Request.
    /// </summary>
    internal class WriteFRYParameter : IFactorySettingsRequest
    {
        #region Constants

        /// <summary>
        /// Path to get the Factory Setting Parameter about FRY.
        /// </summary>
        public const string FRY_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#FRY";

        /// <summary>
        /// The path to the parameter model brick.
        /// </summary>
        private const string MODEL_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel";

        /// <summary>
        /// Write Parameter Synchronous Service Identifier.
        /// </summary>
        private const string WRITE_PARAM_SYNCHRO_SERVICE_ID = "WriteSynchronizedParameter";

        #endregion

        #region Fields

        /// <summary>
        /// The kernel.
        /// </summary>
        private readonly IKernel kernel;

        /// <summary>
        /// Brick of the parameters manager.
        /// </summary>
        private readonly ParametersManagerBrick pmBrick;

        /// <summary>
        /// The system device.
        /// </summary>
        private readonly IDeviceBrick systemDevice;

        /// <summary>
        /// The valueFRY.
        /// </summary>
        private IAttribute valueFRY;

        /// <summary>
        /// The paramFRY.
        /// </summary>
        private IParameter paramFRY;

        /// <summary>
        /// The value.
        /// </summary>
        private ushort Value;

        #endregion

        #region Constructor

        /// <summary>
        /// FRY is always written with the value 1, whatever the factory mode.
        /// </summary>
        public WriteFRYParameter(IKernel kernel, IDeviceBrick systemDevice)
        {
            this.kernel = kernel;
            this.systemDevice = systemDevice;
            this.pmBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);

            Value = 1;
        }
        #endregion

        /// <summary>
        /// Sets the FRY value in the RAM configuration model, then sends the parameter to the drive
        /// through the first sub-device that offers the synchronous write service. Returns null
        /// when FRY is not found or no sub-device offers the service; otherwise returns the service
        /// result unchanged.
        /// </summary>
        public object[] ExecuteRequest(IDeviceBrick owner)
        {
            IDeviceBrick communicationSourceDevice = null;
            object[] objRetValSync = null;

            paramFRY = pmBrick.parameterManagerPort.GetElement(FRY_PARAMETER_PATH) as IParameter;
            if (paramFRY != null)
            {
                valueFRY = paramFRY.GetAttribute("Value");
                // The service is given the parameter object rather than a value, so the new value
                // must be set on it first.
                valueFRY.ChangeFrom(this, Value);

                // When several sub-devices offer the service, the first one enumerated is used.
                foreach (var connectedDevice in systemDevice.SubDevices.Values)
                {
                    if (connectedDevice.SynchronousServiceExists(WRITE_PARAM_SYNCHRO_SERVICE_ID))
                    {
                        communicationSourceDevice = connectedDevice;
                        break;
                    }
                }

                if (communicationSourceDevice != null)
                {
                    objRetValSync = kernel.ServicesManager.ExecuteInternalService(WRITE_PARAM_SYNCHRO_SERVICE_ID, communicationSourceDevice, paramFRY);
                    if (objRetValSync != null
                        && objRetValSync.Length > 0
                        && objRetValSync[0].GetType() == typeof(bool))
                    {
                        bool isSuccessSync = (bool)objRetValSync[0];
                    }
                }
            }

            return objRetValSync;
        }

    }
}
