using System.Resources;
using System.Collections.Generic;

using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;

using ArchitectureLayer.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Parameters;
using ATH2xxDriveV1DeviceServices.src.Tools;
using ATV320ParametersManager;
using ArchitectureLayer.Services;


namespace ActiveConfigurationSelection
{
    /// <summary>
    /// Service to activate cm1 parameter in adrive.
    /// </summary>
    public class Conf1Service : FunctionService
    {
        #region Fields

        /// <summary>
        /// Service Id.
        /// </summary>
        public const string _FunctionModelId = "Configuration1Service";
        /// <summary>
        /// Service Id.
        /// </summary>
        public const string _ServiceId = "Configuration1Service";
        /// <summary>
        /// Core model path used to call kernel by service constructor.
        /// </summary>
        private const string MODEL_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel";
        /// <summary>
		/// Device brick(Drive).
		/// </summary>
        private readonly RENLAVO.SysDev.Architecture.IDeviceBrick m_DeviceBrick;
        /// <summary>
        /// Parameters manager port name.
        /// </summary>
        private const string _ParametersManagerPortName = "ParametersManagerPort";
        /// <summary>
        /// Parameter in drive to uncheck status of configuration service.
        /// </summary>
        public const string ReadOnly_PARAMETER_PATH = "MDL#DeviceParameters|CFG#HMI_Column_Info|PRM#ConfReadOnly";
        /// <summary>
        /// UIE provider.
        /// </summary>
        private ParametersManager.Architecture.ParametersManagerBrick provider;
        /// <summary>
       ///  ATV320 parameter manager port.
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
        /// <summary>
        /// List of available configurations.
        /// </summary>
        private List<string> AvailableConfigurationNames = new List<string> { "Conf0", "Conf1", "Conf2"};    
        #endregion
       
        #region Constructor
        /// <summary>
        /// Initializes a new instance of Conf1Service.
        /// </summary>
        /// <param name="serviceOwner">Service owner.</param>
        public Conf1Service(IArchitectureElement serviceOwner)
            : base(_FunctionModelId, _ServiceId, serviceOwner)
        {
            // The owner must be a device brick; any other owner makes this cast throw when the
            // service is constructed.
            m_DeviceBrick = (RENLAVO.SysDev.Architecture.IDeviceBrick)serviceOwner;

        }
        #endregion

        #region Methods


        /// <summary>
        /// This method gets the active configuration name from the ATV320ParametersManager parameter and indicative
        /// parameter value not equal to CNF1. 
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
        ///This method sets the indicative parameter value to CNF1. 
        /// </summary>
        public void setActiveConfiguration()
        {
            // The switch writes the parameter's default value attribute, not its current value.
            IParameter activeConfiguration = parametersManager.GetElement(_ConfParametersManagerPath) as IParameter;
            if (null != activeConfiguration)
            {
              
                    IAttribute defaultValueAttribute = ParametersManagerTools._GetParameterDefaultValueAttribute(activeConfiguration);

                    // There is no single-set check here because this service writes 1, the value
                    // single-set mode uses anyway. Nothing changes when the default value already
                    // reads "CNF0".
                    if (defaultValueAttribute.AsString() != "CNF0")
                    {
                        //Set Enabled state of bin enumreration parameters to true by calling SetEnabledStates
                        SetEnabledStates();    
                        // Menu parameters are re-enabled first so they are enabled when the value
                        // changes.
                        defaultValueAttribute.ChangeFrom(this, 1);
                    }

            }
           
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
        ///To uncheck the Configuration2Service  status in Connection details settings .
        /// </summary>
        public bool SetCheckedStatus()
        {
            // Always true; a failed lookup below throws instead of returning false.
            bool returnValue = true;

            // Unlike the other methods, this dereferences the kernel without a null check, and a
            // missing element path makes the next lines fail.
            provider = this.kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>("ATV320#FunctionModule#FunctionModule.CD.ParameterModel");
            // The checked flags of all three services share one model, so this service's flag and
            // the other two are set together.
            IAttribute SupplyConfigCheckedAttribute = provider.parameterManagerPort.GetModel("DEV#DriveFunctions").GetConfiguration("Configuration1Service").GetParameter("Status").GetAttribute("checked");
            IAttribute InheritanceConfigCheckedAttribute = provider.parameterManagerPort.GetModel("DEV#DriveFunctions").GetConfiguration("Configuration2Service").GetParameter("Status").GetAttribute("checked");
            IExtendedAttribute OpenPortConnectionCheckedAttribute = provider.parameterManagerPort.GetModel("DEV#DriveFunctions").GetConfiguration("Configuration3Service").GetParameter("Status").GetAttribute("checked");
            // The flag is compared as text, so only the exact string "False" triggers the write;
            // any other spelling leaves it as it is.
            if (SupplyConfigCheckedAttribute.AsString() == "False")
            {
                SupplyConfigCheckedAttribute.ChangeFrom(this, true);
            }
            // The other two flags are cleared unconditionally, so at most this service stays
            // checked after the call.
            InheritanceConfigCheckedAttribute.ChangeFrom(this, false);
            // This one is typed as an extended attribute but is cleared the same way as the other.
            OpenPortConnectionCheckedAttribute.ChangeFrom(this, false);
            return returnValue;

        }

        #endregion

        #region Function Execution
        /// <summary>
        /// Executes the function
        /// Get the configurationCNF from ParametersManager.
        /// </summary>
        /// <returns>Success of the operation</returns>
        protected override bool ExecuteFunction()
        {
            // Always reports success; SetCheckedStatus is not called from here.
            bool returnValue = true;
            GetActiveConfiguration();
            return returnValue;
        }
        #endregion
 
    }
}
