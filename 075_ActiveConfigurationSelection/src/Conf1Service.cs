/*
 * Selects configuration CNF1 on the device when executed. ExecuteFunction calls
 * GetActiveConfiguration, which stores the device's parameters manager port in a field and then
 * calls setActiveConfiguration, which reads that field, so the two must run in that order. Before
 * it changes the active-configuration value, setActiveConfiguration asks ConfigurationTools to
 * update enabled states through the kernel. SetCheckedStatus is separate from this path: it edits
 * the checked flags of the three configuration services in the function parameter model.
 */
using System;
using System.Collections.Generic;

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
    public class Conf1Service : FunctionService
    {
        #region Properties

        /// <summary>
        /// Both ids go to the base constructor. The same text names this service's configuration in
        /// the model that SetCheckedStatus edits.
        /// </summary>
        public const string _FunctionModelId = "Configuration1Service";
        public const string _ServiceId = "Configuration1Service";

        private const string MODEL_PATH = "ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel";

        /// <summary>
        /// Stays null unless the owner implements IDeviceBrick. GetActiveConfiguration reads it
        /// directly, so execution relies on a device-brick owner.
        /// </summary>
        private IDeviceBrick m_DeviceBrick;

        private const string _ParametersManagerPortName = "ParametersManagerPort";

        public const string ReadOnly_PARAMETER_PATH = @"MDL#DeviceParameters|CFG#HMI_Column_Info|PRM#ConfReadOnly";

        #endregion

        #region Constructors

        public Conf1Service(IArchitectureElement serviceOwner)
            : base(_FunctionModelId, _ServiceId, serviceOwner)
        {
            if (serviceOwner is IDeviceBrick)
            {
                m_DeviceBrick = serviceOwner as IDeviceBrick;
            }
        }

        #endregion Constructors

        #region parameters Path

        private ParametersManagerBrick provider;

        /// <summary>
        /// Shared state between GetActiveConfiguration, which sets it, and setActiveConfiguration,
        /// which reads it. The as cast leaves it null when the port has another type.
        /// </summary>
        private ATH2xxParametersManagerPort parametersManager;

        // Path of the parameter of the configuration active
        public const string _ConfParametersManagerPath = "MDL#DeviceParameters|CFG#RAM|PRM#CNFS";

        // Path of the configuration mode parameters
        public const string _ConfModeParameterManagerPath = "MDL#DeviceParameters|CFG#ConfModeInfo|PRM#CONFMODE|ATB#Value";

        private List<string> AvailableConfigurationNames = new List<String>(new string[] { 
        "Conf0",
        "Conf1",
        "Conf2"});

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
            // Must stay after the assignment above, since setActiveConfiguration reads the field
            // instead of fetching the port itself.
            setActiveConfiguration();
        }

        /// <summary>
        /// Trace: a default value of "CNF0" leaves everything as is. Any other text, "CNF1"
        /// included, first updates enabled states and then writes CNF1. A missing CNFS parameter,
        /// or one that is not an IParameter, skips both steps.
        /// </summary>
        public void setActiveConfiguration()
        {
            IParameter confParameter = parametersManager.GetElement(_ConfParametersManagerPath) as IParameter;

            if (confParameter != null)
            {
                // get the attribute DefaultValue of the parameter
                IAttribute confAttribute = ParametersManagerTools._GetParameterDefaultValueAttribute(confParameter);
                //** Value of the configuration 
                if (confAttribute.AsString() != "CNF0")
                {
                    //** if the configuration is no loaded, Set [EnabledState] and {SelectableState} to "False" in all services
                    SetEnabledStates();
                    //** the configuration is changing "CNF1"
                    confAttribute.ChangeFrom(this, (int)CNFValues.CNF1);
                }
            }
        }

        /// <summary>
        /// Reception of the Indications and set [Enabled] and [Selectable] attributes
        /// </summary>
        public void SetEnabledStates()
        {
            // Without a kernel the update is skipped quietly, and setActiveConfiguration still
            // goes on to write the new value.
            if (kernel != null)
            {
                ConfigurationTools conf = new ConfigurationTools(kernel);
                conf.SetEnabledStates();
            }
        }

        /// <summary>
        /// Sets Configuration1Service's checked flag to true only when it reads exactly "False". On
        /// every call it writes false to the flags of Configuration2Service and
        /// Configuration3Service. The provider field is reassigned each time.
        /// </summary>
        public bool SetCheckedStatus()
        {
            bool result = true;
            provider = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>("ATH2xx#FunctionModule#FunctionModule.CD.ParameterModel");
           IAttribute  conf1CheckedAttribute =provider.parameterManagerPort.GetModel("DEV#DriveFunctions").
                            GetConfiguration("Configuration1Service").
                                GetParameter("Status").GetAttribute("checked");
           IAttribute  conf2CheckedAttribute =provider.parameterManagerPort.GetModel("DEV#DriveFunctions").
                            GetConfiguration("Configuration2Service").
                                GetParameter("Status").GetAttribute("checked");
           IExtendedAttribute  conf3CheckedAttribute =provider.parameterManagerPort.GetModel("DEV#DriveFunctions").
                            GetConfiguration("Configuration3Service").
                                GetParameter("Status").GetAttribute("checked");
           // The comparison is case-sensitive and uses the exact text "False". Any other text,
           // such as "false", leaves conf1CheckedAttribute unchanged.
           if (conf1CheckedAttribute.AsString() == "False")  // changing the status to 'True' of  various services.
               conf1CheckedAttribute.ChangeFrom(this, true);
            // These two writes do not depend on the value of conf1.
            conf2CheckedAttribute.ChangeFrom(this, false);
            conf3CheckedAttribute.ChangeFrom(this, false);
           // result is never changed, so the method always returns true.
           return result;
        }
        #endregion Public methods

        #region Functions

        /// <summary>
        ///  Execute function for the service
        /// </summary>
        protected override bool ExecuteFunction()
        {
            // Returns true whatever the selection did; SetCheckedStatus is not called on this
            // path.
            bool result = true;

            GetActiveConfiguration();
            return result;
        }
        #endregion Functions
    }
}
