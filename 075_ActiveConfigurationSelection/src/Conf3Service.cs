/*
 * Selects configuration CNF3 on the device when executed, or CNF1 when the configuration mode
 * attribute reads SINGLE. ExecuteFunction calls GetActiveConfiguration, which caches the device's
 * parameters manager port in a field and then calls setActiveConfiguration. That method reads the
 * cached port to get the active-configuration parameter and the mode attribute. Both writing
 * branches update enabled states through ConfigurationTools first, when a kernel is available.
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
    public class Conf3Service : FunctionService
    {
        #region Properties

        /// <summary>
        /// The same text is the configuration name whose checked flag Conf1Service.SetCheckedStatus
        /// clears.
        /// </summary>
        public const string _FunctionModelId = "Configuration3Service";
        private const string MODEL_PATH = "ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel";

        public const string _ServiceId = "Configuration3Service";

        /// <summary>
        /// Null unless the owner implements IDeviceBrick; GetActiveConfiguration depends on it
        /// being set.
        /// </summary>
        private IDeviceBrick m_DeviceBrick;

        private const string _ParametersManagerPortName = "ParametersManagerPort";

        public const string ReadOnly_PARAMETER_PATH = @"MDL#DeviceParameters|CFG#HMI_Column_Info|PRM#ConfReadOnly";

        #endregion

        #region Constructors

        public Conf3Service(IArchitectureElement serviceOwner)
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
        /// Written by GetActiveConfiguration and read by setActiveConfiguration. The as cast makes
        /// it null for a port of any other type.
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
            // The field assigned above must be in place before this call, since
            // setActiveConfiguration does not fetch the port itself.
            setActiveConfiguration();
        }

        /// <summary>
        /// Reception of the Indications and set [Enabled] and [Selectable] attributes
        /// </summary>
        public void SetEnabledStates()
        {
            // A null kernel skips the update silently, and setActiveConfiguration still writes the
            // new value afterwards.
            if (kernel != null)
            {
                ConfigurationTools conf = new ConfigurationTools(kernel);
                conf.SetEnabledStates();
            }
        }

        /// <summary>
        /// Trace: mode "SINGLE" updates states, writes CNF1 and returns. Otherwise a default of
        /// "CNF2" leaves things unchanged, while any other default, such as "CNF1", updates states
        /// and writes CNF3.
        /// </summary>
        public void setActiveConfiguration()
        {
            // Anything other than an IParameter here, null included, skips both the mode check and
            // every write.
            IParameter confParameter = parametersManager.GetElement(_ConfParametersManagerPath) as IParameter;

            if (confParameter != null)
            {
                // get the attribute DefaultValue of the parameter
                IAttribute confAttribute = ParametersManagerTools._GetParameterDefaultValueAttribute(confParameter);
                // Compared exactly and case-sensitively, so "single" reaches the CNF2 comparison
                // instead.
                if (parametersManager.GetAttribute(_ConfModeParameterManagerPath).AsString() == "SINGLE")
                {
                    SetEnabledStates();
                    confAttribute.ChangeFrom(this, (int)CNFValues.CNF1);
                    // Returning here stops the comparison below from running on the value just
                    // written.
                    return;
                }

                //** Value of the configuration 
                if (confAttribute.AsString() != "CNF2")
                {
                    //** if the configuration is no loaded, Set [EnabledState] and {SelectableState} to "False" in all services
                    SetEnabledStates();
                    //** the configuration is changing "CNF3"
                    confAttribute.ChangeFrom(this, (int)CNFValues.CNF3);
                }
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
