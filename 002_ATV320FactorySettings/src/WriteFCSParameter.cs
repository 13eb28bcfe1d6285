using System;

using ArchitectureLayer.Architecture;

using RENLAVO.SysDev.Architecture;

using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;

namespace ATV320FactorySettings
{
    /// <summary>
    ///     Write factory settings FCS Parameter Request.
    /// </summary>
    internal class WriteFCSParameter : IFactorySettingsRequest
    {
        #region Constants

        /// <summary>
        /// Path to get the Factory Setting Parameter about FCS.
        /// </summary>
        public const string FCS_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#FCS";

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
        /// The FCS parameter
        /// </summary>
        private IParameter paramFCS;

        /// <summary>
        /// The value.
        /// </summary>
        private ushort Value;

        /// <summary>
        /// The valueFCS.
        /// </summary>
        private IAttribute valueFCS;

        #endregion

        #region Constructor

        /// <summary>
        /// Maps the factory mode to the value written into FCS. Only ZallanexMode (64) and OEMMode
        /// (71) are accepted; any other mode throws ArgumentOutOfRangeException before a request
        /// object exists. The parameters manager brick is looked up once here, so it must already
        /// be registered in the kernel.
        /// </summary>
        public WriteFCSParameter(CommunicationUtilities.FactorySettingsMode factoryMode, IKernel kernel, IDeviceBrick systemDevice)
        {
            this.kernel = kernel;
            this.systemDevice = systemDevice;
            this.pmBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);

            switch (factoryMode)
            {
                case CommunicationUtilities.FactorySettingsMode.ZallanexMode:
                    Value = 64;
                    break;
                case CommunicationUtilities.FactorySettingsMode.OEMMode:
                    Value = 71;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("factoryMode");
            }

        }
        #endregion

        /// <summary>
        /// Sets the FCS value in the RAM configuration model, then sends the parameter to the drive
        /// through the first sub-device that offers the synchronous write service. Returns null
        /// when the FCS parameter is not found or no sub-device offers the service; otherwise
        /// returns the service result unchanged.
        /// </summary>
        public object[] ExecuteRequest(IDeviceBrick owner)
        {
            IDeviceBrick communicationSourceDevice = null;
            object[] objRetValSync = null;

            paramFCS = pmBrick.parameterManagerPort.GetElement(FCS_PARAMETER_PATH) as IParameter;
            if (paramFCS != null)
            {
                valueFCS = paramFCS.GetAttribute("Value");
                // The service is given the parameter object rather than a value, so the new value
                // must be set on it before the call.
                valueFCS.ChangeFrom(this, Value);

                // When several sub-devices offer the service, the one the enumeration of
                // SubDevices yields first is used.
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
                    objRetValSync = kernel.ServicesManager.ExecuteInternalService(WRITE_PARAM_SYNCHRO_SERVICE_ID, communicationSourceDevice, paramFCS);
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
