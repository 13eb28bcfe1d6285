/*
 * Selects configuration CNF2 on the device when executed, or CNF1 when the configuration mode
 * attribute reads SINGLE. ExecuteFunction calls GetActiveConfiguration, which stores the device's
 * parameters manager port in a field. It then calls setActiveConfiguration, which reads that field
 * together with the mode attribute. Each branch that writes the active-configuration value first
 * updates enabled states through ConfigurationTools when a kernel is present.
 */
using RENLAVO.SysDev.Device;
using RENLAVO.SysDev.Architecture;
using ArchitectureLayer.Services.protocol;
using ParametersManager.Architecture;
using ATH2xxParametersManager;
using ATH2xxDriveV1DeviceServices.src;
using ATH2xxDriveV1DeviceServices.src.Tools;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Kernel;
using ArchitectureLayer.ExchangeLayers;
using ArchitectureLayer.ExchangeLayers.ExchangeData;
using ArchitectureLayer.ExchangeLayers.Protocol;
using ArchitectureLayer.ExchangeLayers.Protocol.Identification;
using ParametersManager.Architecture.Valorizations.Attributes;
using ParametersManager.Architecture.Valorizations.Parameters;
using ParametersManager.Valorizations;
using ATH2xxDriveV1DeviceServices.src.Tools.DeviceDialogSink;


namespace ActiveConfigurationSelection
{
    public class Conf2Service : FunctionService
    {
        #region Properties

        /// <summary>
        /// The same text is the configuration whose checked flag Conf1Service.SetCheckedStatus sets
        /// to false.
        /// </summary>
        public const string _FunctionModelId = "Configuration2Service";
        private const string MODEL_PATH = "ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel";

        public const string _ServiceId = "Configuration2Service";

        /// <summary>
        /// Stays null unless the owner implements IDeviceBrick, which GetActiveConfiguration relies
        /// on.
        /// </summary>
        private IDeviceBrick m_DeviceBrick;

        private const string _ParametersManagerPortName = "ParametersManagerPort";

        public const string ReadOnly_PARAMETER_PATH = @"MDL#DeviceParameters|CFG#HMI_Column_Info|PRM#ConfReadOnly";

        #endregion

        #region Constructors

        public Conf2Service(IArchitectureElement serviceOwner)
            : base(_FunctionModelId, _ServiceId, serviceOwner)
        {
            if (serviceOwner is IDeviceBrick)
            {
                m_DeviceBrick = serviceOwner as IDeviceBrick;
            }
        }

        #endregion Constructors
    
        #region parameters Path
        /// <summary>
        /// Set by GetActiveConfiguration and read by setActiveConfiguration. It is null when the
        /// device's port is not an ATH2xxParametersManagerPort.
        /// </summary>
        private ATH2xxParametersManagerPort parametersManager;
        // Path of the parameter of the configuration active
        public const string _ConfParametersManagerPath = "MDL#DeviceParameters|CFG#RAM|PRM#CNFS";
        // Path of the configuration mode parameters
        public const string _ConfModeParameterManagerPath = "MDL#DeviceParameters|CFG#ConfModeInfo|PRM#CONFMODE|ATB#Value";
        #endregion parameters Path

        #region public methods

        /// <summary>
        /// Get the active configuration
        /// </summary>
        public void GetActiveConfiguration()
        {
            parametersManager = m_DeviceBrick.ParametersManager as ATH2xxParametersManagerPort;

            if (parametersManager != null)
            {
                parametersManager.GetElement(_ConfParametersManagerPath);
            }
            // Runs after the field is set, which setActiveConfiguration depends on.
            setActiveConfiguration();
        }

        /// <summary>
        /// Trace: mode "SINGLE" updates states, writes CNF1 and stops. Any other mode with a
        /// default of "CNF1" writes nothing. Any other mode with, say, "CNF0" updates states and
        /// writes CNF2.
        /// </summary>
        public void setActiveConfiguration()
        {
            // A result that is not an IParameter, null included, skips every change, the mode
            // check too.
            IParameter confParameter = parametersManager.GetElement(_ConfParametersManagerPath) as IParameter;

            if (confParameter != null)
            {
                // get the attribute DefaultValue of the parameter
                IAttribute confAttribute = ParametersManagerTools._GetParameterDefaultValueAttribute(confParameter);
                // Exact, case-sensitive match; "single" would fall through to the CNF1 comparison.
                if (parametersManager.GetAttribute(_ConfModeParameterManagerPath).AsString() == "SINGLE")
                {
                    SetEnabledStates();
                    confAttribute.ChangeFrom(this, (int)CNFValues.CNF1);
                    // Leaving here keeps the comparison below from running against the value just
                    // written.
                    return;
                }

                //** Value of the configuration 
                if (confAttribute.AsString() != "CNF1")
                {
                    //** if the configuration is no loaded, Set [EnabledState] and {SelectableState} to "False" in all services
                    SetEnabledStates();
                    //** the configuration is changing "CNF2"
                    confAttribute.ChangeFrom(this, (int)CNFValues.CNF2);
                }
            }
        }

        /// <summary>
        /// Reception of the Indications and set [Enabled] and [Selectable] attributes
        /// </summary>
        public void SetEnabledStates()
        {
            // With no kernel nothing is updated, yet the caller still writes the configuration
            // value.
            if (kernel != null)
            {
                ConfigurationTools conf = new ConfigurationTools(kernel);
                conf.SetEnabledStates();
            }
        }

        #endregion Public methods

        #region Functions

        /// <summary>
        ///  Execute function for the service
        /// </summary>
        protected override bool ExecuteFunction()
        {
            // Always true, whatever the selection did.
            bool result = true;
            GetActiveConfiguration();
            return result;
        }
        #endregion Functions
    }
}
