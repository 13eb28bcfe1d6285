/*
 * Request that writes the fixed value 3 into the SCS parameter of the RAM configuration and sends
 * it to the device. The constructor resolves the parameter model brick once. Each ExecuteRequest
 * then looks up the parameter, changes its Value attribute in the model, and finds a sub-device
 * that offers the synchronous write service. It runs that service on the parameter and returns the
 * service's result array as it came back.
 */
using ArchitectureLayer.Architecture;

using RENLAVO.SysDev.Architecture;

using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;

namespace ATV320FactorySettings
{
    /// <summary>
    ///     Write factory settings SCS Parameter Request.
    /// </summary>
    internal class WriteSCSParameter : IFactorySettingsRequest
    {
        #region Constants

        /// <summary>
        /// Path to get the Factory Setting Parameter about SCS.
        /// </summary>
        public const string SCS_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SCS";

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
        /// the scsParameter
        /// </summary>
        private IParameter paramSCS;

        /// <summary>
        /// The value.
        /// </summary>
        private ushort Value;

        /// <summary>
        /// the valueSCS
        /// </summary>
        private IAttribute valueSCS;

        #endregion

        #region Constructor

        public WriteSCSParameter(IKernel kernel, IDeviceBrick systemDevice)
        {
            this.kernel = kernel;
            this.systemDevice = systemDevice;
            // Resolved once per instance. If this lookup yields null, ExecuteRequest throws a
            // NullReferenceException when it dereferences pmBrick.
            this.pmBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);

            Value = 3;
        }
        #endregion

        public object[] ExecuteRequest(IDeviceBrick owner)
        {
            IDeviceBrick communicationSourceDevice = null;
            object[] objRetValSync = null;

            // The parameter is looked up again on every call. When it is absent, nothing is
            // changed or sent, and null is returned.
            paramSCS = pmBrick.parameterManagerPort.GetElement(SCS_PARAMETER_PATH) as IParameter;
            if (paramSCS != null)
            {
                valueSCS = paramSCS.GetAttribute("Value");
                // The model value is set before the service runs, because the service below is
                // handed paramSCS itself, not Value.
                valueSCS.ChangeFrom(this, Value);

                // The first sub-device in SubDevices.Values enumeration order that exposes the
                // write service is used. If none does, the model keeps the new value, but nothing
                // is sent and null is returned.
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
                    objRetValSync = kernel.ServicesManager.ExecuteInternalService(WRITE_PARAM_SYNCHRO_SERVICE_ID, communicationSourceDevice, paramSCS);
                    if (objRetValSync != null
                        && objRetValSync.Length > 0
                        && objRetValSync[0].GetType() == typeof(bool))
                    {
                        bool isSuccessSync = (bool)objRetValSync[0];
                    }
                }
            }

            // Either the service's result array, whose first element may be a bool, or null when
            // the parameter or a capable sub-device is missing.
            return objRetValSync;
        }

    }
}
