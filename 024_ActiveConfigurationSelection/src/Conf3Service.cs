using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;

using ParametersManager.Architecture;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using ArchitectureLayer.Architecture;
using ATH2xxDriveV1DeviceServices.src.Tools;

using ATV320ParametersManager;
using ArchitectureLayer.Services;


namespace ActiveConfigurationSelection
{
    /// <summary>
    /// This class controls function activation.
    /// </summary>
    public class Conf3Service : FunctionService
    {
        #region Fields
        /// <summary>
        /// Service Id.
        /// </summary>
        public const string _FunctionModelId = "Configuration3Service";
        /// <summary>
        /// Core model path used to call kernel by service constructor.
        /// </summary>
        private const string MODEL_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// Service ID parent.
        /// </summary>
        public const string _ServiceId = "Configuration3Service";
        /// <summary>
        /// Device brick .
        /// </summary>
        private readonly RENLAVO.SysDev.Architecture.IDeviceBrick m_DeviceBrick;
        /// <summary>
        /// Parameters manager Port.
        /// </summary>
        private const string _ParametersManagerPortName = "ParametersManagerPort";
        /// <summary>
        /// Parameter in drive to uncheck status of supply configuration service.
        /// </summary>
        public const string ReadOnly_PARAMETER_PATH = "MDL#DeviceParameters|CFG#HMI_Column_Info|PRM#ConfReadOnly";
        /// <summary>
        /// SystemDevice parameter manager port.
        /// </summary>
        private ATV320ParametersManagerPort parametersManager;
        /// <summary>
        /// Configuration parameters in ATV320ParametersManager.
        /// </summary>
        public const string _ConfParametersManagerPath = "MDL#DeviceParameters|CFG#RAM|PRM#CNFS";
        /// <summary>
        /// Configuration mode parameter in ATV320ParametersManager.
        /// </summary>
        public const string _ConfModeParameterManagerPath = "MDL#DeviceParameters|CFG#ConfModeInfo|PRM#CONFMODE|ATB#Value";
        #endregion Fields

        #region Constructor
        /// <summary>
        /// Initializes a new instance of Conf3Service.
        /// </summary>
        /// <param name="serviceOwner">Service owner.</param>
        public Conf3Service(IArchitectureElement serviceOwner) : base(_FunctionModelId, _ServiceId, serviceOwner)
        {
            // The owner must be a device brick; any other owner makes this cast throw when the
            // service is constructed.
            m_DeviceBrick = (RENLAVO.SysDev.Architecture.IDeviceBrick)serviceOwner;
        }
        #endregion

        #region Methods
        /// <summary>
        /// This method gets the active configuration name from the ATV320ParametersManager parameter and indicative
        /// parameter value not equal to CNF3. 
        /// </summary>
        public void GetActiveConfiguration()
        {
            // The port is fetched again on every run rather than once in the constructor.
            parametersManager = m_DeviceBrick.ParametersManager as ATV320ParametersManagerPort;
           
            // setActiveConfiguration reads the field without its own check, so it is called
            // only when the port was found.
            if (null != parametersManager)
            {
               // The result is held in a local and discarded, so this lookup has no effect on what
               // follows.
               IParameter activeConfiguration = parametersManager.GetElement(_ConfParametersManagerPath) as IParameter;

            }
            // Runs only when the port was found.
            if (null != parametersManager) setActiveConfiguration();
        }

        /// <summary>
        /// This method sets enabled states of FU driver menu parameters
        /// </summary>
        public void SetEnabledStates()
        {
            // With no kernel, menu states are left untouched but the caller still changes the
            // value.
            if (this.kernel != null)
            {
                ConfigurationTools tools = new ConfigurationTools(this.kernel as IKernel);
                tools.SetEnabledStates();
            }
        }

        /// <summary>
        ///This method sets the indicative parameter value to CNF3. 
        /// </summary>
        public void setActiveConfiguration()
        {
            // The switch writes the parameter's default value attribute, not its current value.
            IParameter activeConfiguration = parametersManager.GetElement(_ConfParametersManagerPath) as IParameter;

            if (null != activeConfiguration)
            {
                    IAttribute defaultValueAttribute = ParametersManagerTools._GetParameterDefaultValueAttribute(activeConfiguration);

                    // Single-set mode is tested first and overrides the value check below,
                    // selecting the first set.
                    if (parametersManager.GetAttribute(_ConfModeParameterManagerPath).AsString() == "SINGLE")
                    {
                        // Menu parameters are re-enabled before the value changes, in both
                        // branches.
                        SetEnabledStates();
                        // In single-set mode the value written is 1, not 3.
                        defaultValueAttribute.ChangeFrom(this, 1);
                    }
                    else if (defaultValueAttribute.AsString() != "CNF2")
                    {
                        //Set Enabled state of bin enumreration parameters to true by calling SetEnabledStates
                        SetEnabledStates();
                        // Writes 3 unless the default value already reads "CNF2"; in that case
                        // nothing changes.
                        defaultValueAttribute.ChangeFrom(this, 3);
                       
                    }
            }
        }
       
        /// <summary>
        /// Executes the function
        /// Get the configurationCNF from ParametersManager.
        /// </summary>
        /// <returns>Success of the operation</returns>
        protected override bool ExecuteFunction()
        {
            // Always reports success, even when nothing was written.
            bool returnValue = true;
            GetActiveConfiguration();
            return returnValue;
        }
        #endregion
    }
}
