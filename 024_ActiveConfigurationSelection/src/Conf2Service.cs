using System.Resources;

using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using ArchitectureLayer.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using ATH2xxDriveV1DeviceServices.src.Tools;
using ArchitectureLayer.Services;
using ATV320ParametersManager;

namespace ActiveConfigurationSelection
{
	/// <summary>
	/// Service to activat Cnf2 parameter in the drive.
	/// </summary>
	public class Conf2Service : FunctionService
	{
		#region Fields
		/// <summary>
		/// Service Id.
		/// </summary>
		public const string _FunctionModelId = "Configuration2Service";
		/// <summary>
		/// Core model path used to call kernel by service constructor.
		/// </summary>
		private const string MODEL_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel";
		/// <summary>
		/// Service ID parent.
		/// </summary>
		public const string _ServiceId = "Configuration2Service";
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

		#endregion Fields

		#region Constructor
		/// <summary>
		/// Initializes a new instance of Conf2Service.
		/// </summary>
		/// <param name="serviceOwner">Service owner.</param>
		public Conf2Service(IArchitectureElement serviceOwner)
            : base(_FunctionModelId, _ServiceId, serviceOwner)
		{
            // The owner must be a device brick; any other owner makes this cast throw when the
            // service is constructed.
            this.m_DeviceBrick = (RENLAVO.SysDev.Architecture.IDeviceBrick)serviceOwner;
		}
		#endregion

        #region Methods

        /// <summary>
        /// This method gets the active configuration name from the ATV320ParametersManager parameter and indicative
        /// parameter value not equal to CNF2. 
        /// </summary>
        public void GetActiveConfiguration()
        {
            // The port is fetched again on every run, so a service built before the drive's
            // parameters manager exists still finds it later.
            parametersManager = m_DeviceBrick.ParametersManager as ATV320ParametersManagerPort;

            // setActiveConfiguration reads the field without its own check, so it is called
            // only when the port was found.
            if (null != parametersManager)
            {
                // The result is held in a local and discarded, so this lookup has no effect on
                // what follows.
                IParameter activeConfiguration = parametersManager.GetElement(_ConfParametersManagerPath) as IParameter;
            }

            // Runs only when the port was found.
            if (null != parametersManager)
            {
                setActiveConfiguration();
            }

        }

        /// <summary>
        ///This method sets the indicative parameter value to CNF2. 
        /// </summary>
        public void setActiveConfiguration()
        {
            // The switch writes the parameter's default value attribute, not its current value.
            IParameter activeConfiguration = parametersManager.GetElement(_ConfParametersManagerPath) as IParameter;

            if (null != activeConfiguration)
            {
                    IAttribute defaultValueAttribute = ParametersManagerTools._GetParameterDefaultValueAttribute(activeConfiguration);

                    // Single-set mode is tested first, so it wins over the value check below and
                    // always selects the first set.
                    if (parametersManager.GetAttribute(_ConfModeParameterManagerPath).AsString() == "SINGLE")
                    {
                        // Menu parameters are re-enabled before the value changes, in both
                        // branches.
                        SetEnabledStates();
                        // In single-set mode the value written is 1, not 2.
                        defaultValueAttribute.ChangeFrom(this, 1);
                    }
                    else if (defaultValueAttribute.AsString() != "CNF1")
                    {
                        //Set Enabled state of bin enumreration parameters to true by calling SetEnabledStates
                        SetEnabledStates(); 
                        // Writes 2 unless the default value already reads "CNF1"; in that case
                        // nothing changes and menu parameters stay as they were.
                        defaultValueAttribute.ChangeFrom(this, 2);
                       
                    }

            }

        }

        /// <summary>
        /// This method sets enabled states of FU driver menu parameters
        /// </summary>
        public void SetEnabledStates()
        {
            // With no kernel, menu states are left untouched but the value change that follows
            // still happens.
            if (this.kernel != null)
            {
                ConfigurationTools tools = new ConfigurationTools(this.kernel as IKernel);
                tools.SetEnabledStates();
            }
        }

        #endregion Methods


        #region Function Execution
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
