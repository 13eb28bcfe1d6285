/*
 * Derives the drive's configuration mode and active configuration from the CNF1, CNF2, CHM and
 * CNFS parameters of a device parameter model. It also keeps the enabled and checked flags of
 * three configuration services in the function parameter model in line with the connection state
 * and the active configuration. The static methods chain from a parameters-manager port, through
 * path lookups of the parameters, to reading each parameter's Value attribute and deciding on the
 * numbers. Instances share one provider field: SetEnabledStates first points it at the environment
 * model to read the connection status, then back at the function model when offline, and
 * SetCheckedStatus reads through whichever brick it holds at that time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using System.Windows.Forms;

namespace ATH2xxDriveV1DeviceServices.src.Tools
{
    public class ConfigurationTools 
    {
        #region enums

        /// <summary>
        /// The numbers match raw CNFS values, because _GetActiveConfiguration casts the value
        /// straight to this enum: 0 gives No, 1 Conf0, 2 Conf1 and 3 Conf2.
        /// </summary>
        public enum ConfigurationId
        {
            No = 0,
            Conf0 = 1,
            Conf1 = 2,
            Conf2 = 3
        }

        /// <summary>
        /// 'shared motor application' parameter states
        /// </summary>
        public enum ConfigurationMode
        {
            /// <summary>
            /// Chosen by _GetConfigurationMode(ushort, ushort, ushort): SINGLE when CNF1 and CNF2
            /// are both 0, otherwise MULTI, or MULTIMOTOR when CHM is also 1.
            /// </summary>
            SINGLE = 0,
            MULTI = 1,
            MULTIMOTOR = 2
        };

        #endregion

        #region constants

        //functions names
        private const string _FunctionNameGetConfigurationMode = "_GetConfigurationMode";
        private const string _FunctionNameGetActiveConfiguration = "_GetActiveConfiguration";
        private const string _FunctionNameGetLocalActiveConfiguration = "_GetLocalActiveConfiguration";
        private const string _FunctionNameSaveCurrentConfigurationInEeprom = "_SaveCurrentConfigurationInEeprom";
        private const string _FunctionNameConvertDriveToPmConfiguration = "_ConvertDriveToPmConfiguration";
        private const string _FunctionNameConvertNumberToPmConfiguration = "_ConvertNumberToPmConfiguration";
        private const string _FunctionNameConvertNumberToDriveConfiguration = "_ConvertNumberToDriveConfiguration";
        private const string _FunctionNameGetDriveActiveConfiguration = "_GetDriveActiveConfiguration";
        private const string _FunctionNameSetDriveActiveConfiguration = "_SetDriveActiveConfiguration";
        private const string _FunctionNameGetTwoConfigurationsValue = "_getTwoConfigurationsValue";
        private const string _FunctionNameGetThreeConfigurationsValue = "_getThreeConfigurationsValue";
        private const string _FunctionNameGetDriveConfigurationMode = "_GetDriveConfigurationMode";
        private const string _FunctionNameGetLocalConfigurationMode = "_GetLocalConfigurationMode";

        //parameters names

        private const string _ParameterNameServiceTools = "serviceTools";
        private const string _ParameterNameParametersManager = "parametersManager";
        private const string _ParameterNameCnfsParameter = "cnfsParameter";
        private const string _ParameterNameCnf1Parameter = "cnf1Parameter";
        private const string _ParameterNameCnf2Parameter = "cnf2Parameter";
        private const string _ParameterNameChmParameter = "chmParameter";

        //error values 

        private const string _ErrorMsgParameterCanNotBeNull = "{0}-{1} : parameter \"{2}\" can not be null.";
        /// <summary>
        /// Placeholders are {0} the full type name, {1} the function name and {2} the parameter id.
        /// For example, a CNF1 read in _GetConfigurationMode gives
        /// "ATH2xxDriveV1DeviceServices.src.Tools.ConfigurationTools-_GetConfigurationMode : can
        /// not get the value of the parameter "CNF1".".
        /// </summary>
        private const string _ErrorMsgCanNotGetParameterValue = "{0}-{1} : can not get the value of the parameter \"{2}\".";
        private const string _ErrorMsgCanNotConvertDriveToPmConfiguration = "{0}-{1} : can not convert the drive configuration \"{2}\" to a parameters manager configuration.";
        private const string _ErrorMsgCanNotConvertNumberToPmConfiguration = "{0}-{1} : can not convert the configuration number \"{2}\" to a parameters manager configuration.";
        private const string _ErrorMsgCanNotConvertNumberToDriveConfiguration = "{0}-{1} : can not convert the configuration number \"{2}\" to a drive configuration.";

        //warning values

        private const string _WarningMsgCanNotGetEepromExclusiveAccess = "{0}-{1} : can not get the eeprom exclusive access.";
        private const string _WarningMsgEepromAccessAlreadyRunning = "{0}-{1} : an eeprom access is already running.";
        private const string _WarningMsgCanNotGetParameter = "{0}-{1} : can not get parameter \"{2}\".";

        private const string _ErrorMsgCanNotConvertCnfsValueToConfigurationId = "{0}-{1} : can not convert CNFS value \"{2}\" to a configuration id.";
        private const string _InformationMsgTryToSwitchToConfiguration = "{0}-{1} : try to switch drive to configuration \"{2}\".";

        // Configuration's Parameters Manager path
        public const string _ConfigurationParametersOwnerModelId = "DeviceParameters";
        public const string _ConfigurationParametersOwnerConfigurationId = "RAM";
        public const string _Cnf1ParameterId = "CNF1";
        /// <summary>
        /// Paths are MDL#model|CFG#configuration|PRM#parameter and are passed as they are to
        /// IParametersManagerPort.GetElement.
        /// </summary>
        public const string _Cnf1ParametersManagerPath = "MDL#DeviceParameters|CFG#RAM|PRM#CNF1";
        public const string _Cnf2ParameterId = "CNF2";
        public const string _Cnf2ParametersManagerPath = "MDL#DeviceParameters|CFG#RAM|PRM#CNF2";
        public const string _ChmParameterId = "CHM";
        public const string _ChmParametersManagerPath = "MDL#DeviceParameters|CFG#RAM|PRM#CHM";
        public const string _CnfsParameterId = "CNFS";
        public const string _CnfsParametersManagerPath = "MDL#DeviceParameters|CFG#RAM|PRM#CNFS";
        /// <summary>
        /// Same string as _CnfsParametersManagerPath; _GetLocalActiveConfiguration looks CNFS up
        /// through this constant.
        /// </summary>
        public const string _ConfParametersManagerPath = "MDL#DeviceParameters|CFG#RAM|PRM#CNFS";

        // Configuration management's Parameters Manager path
        private const string _CmiParameterId = "CMI";
        private const string _CmiParametersManagerPath = "MDL#DeviceParameters|CFG#RAM|PRM#CMI";

        private const ushort _CmiWriteCurrentConfigurationInEepromFlag = 2;

        // Services' Ids

        private const string MODEL_PATH = "ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string gridModelPath = "ATH2xx#DEV#Drive#DeviceModule.CD.ExtraData.ParameterModel";
        /// <summary>
        /// Source of ElementsProvider and DomainId for every brick lookup in this class.
        /// </summary>
        private ArchitectureLayer.Architecture.IKernel kernel;
        /// <summary>
        /// Shared and reassigned: GetBooleanConnexionAttribute points it at the environment model,
        /// and SetEnabledStates points it back at the function model only when offline.
        /// </summary>
        private ParametersManager.Architecture.ParametersManagerBrick provider;
        /// <summary>
        /// Set only by SetEnabledStates, and only when offline. SetCheckedStatus declares locals
        /// with the same names that hide these fields and refer to "checked" attributes instead of
        /// "enabled".
        /// </summary>
        private ParametersManager.Valorizations.Attributes.IAttribute conf0EnabledAttribute;
        private ParametersManager.Valorizations.Attributes.IAttribute conf1EnabledAttribute;
        private ParametersManager.Valorizations.Attributes.IAttribute conf2EnabledAttribute;

        /// <summary>
        /// Holds the result of the last connection check made by SetEnabledStates.
        /// </summary>
        private bool m_IsConnected;
        private const string ATTRIBUTE_ENUM_ONLINE = "ONLINE";
        private const string EnvironmentModel_PATH = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        /// <summary>
        /// GetBooleanConnexionAttribute walks Environment, States, ApplicativeStates,
        /// ConnexionStatus and value through explicit calls rather than using the path it is given,
        /// so editing this constant alone does not change what is read.
        /// </summary>
        private const string ATTRIBUTE_CONNEXION_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value";
        private List<string> AvailableConfigurationNames = new List<string>(new string[] { "Conf0", "Conf1", "Conf2" });

        // Waiting time between two calls to ScopeDataPool module when acceding to eeprom exclusively For STR.90568
        private const int _EepromAccessWaitTime = 2500; // 2.5  s
        // Waiting time between the time when eeprom exclusive access is freed  and the time when the is freed in the drive For STR.90568
        private const int _EepromAccessRunningEndWaitTime = 2500; // 2.5 s

        #endregion

        #region protected attributes

        protected const uint _NumberOfMonoConf = 1; // number of conf maximum available for Mono Conf product
        protected const uint _NumberOfMultiConf = 3; // number of conf maximum available for Multi Conf product
        protected const ushort _Configuration0Index = 1; // index of Configuration_0 in dictionnary
        protected const ushort _Configuration1Index = 2; // index of Configuration_1 in dictionnary
        protected const ushort _Configuration2Index = 3; // index of Configuration_2 in dictionnary

        protected const int _CommunicationRetryTime = 200; // communication retry time

        protected const int _NullElapsedTime = 0; // null elapsed time

        protected const int _FirstConfigurationNumber = 1; // Configuration's number to get the first configuration

        protected const int _NumberToPmConfigurationOffset = -1; // offset between number and PM configurations
        protected const int _NumberToDriveConfigurationOffset = 0; // offset between number and Drive configurations

        #endregion

        public const string _DtmDriveConfigurationDebugLoggerId = "Dtm.Drive.Configuration";

        // Debug messages for _SaveCurrentConfigurationInEeprom service
        public const string _SaveCurrentConfigurationInEepromStartDebugFormat_ =
            "Call to ExecuteCommunicationService with arguments :\r\n" +
            "    service id     = \"{0}\"\r\n" +
            "    connection id  = \"{1}\"\r\n" +
            "    lock id        = \"{2}\"\r\n" +
            "    function       = \"{3}\"\r\n" +
            "    function index = \"{4}\"\r\n" +
            "    data size      = \"{5}\"\r\n" +
            "    time out       = \"{6}\"";
        public const string _SaveCurrentConfigurationInEepromStartDebugFormat =
            "_SaveCurrentConfigurationInEeprom start\r\n";
        public const string _SaveCurrentConfigurationInEepromEndDebugFormat =
            "_SaveCurrentConfigurationInEeprom end\r\n";
        public const string _SaveCurrentConfigurationInEepromWriteCmiDebugFormat =
            "_SaveCurrentConfigurationInEeprom write CMI with value \"{0}\"\r\n";
        public const string _SaveCurrentConfigurationInEepromCmiWrittenDebugFormat =
            "_SaveCurrentConfigurationInEeprom CMI written : \"{0}\"\r\n";
        public const string _SaveCurrentConfigurationInEepromReadEtiDebugFormat =
            "_SaveCurrentConfigurationInEeprom read ETI value : \"{0}\"\r\n";
        public const string _SaveCurrentConfigurationInEepromEepromAccessRunningDebugFormat =
            "_SaveCurrentConfigurationInEeprom eeprom access running : \"{0}\"\r\n";

        #region Constructor of ConfigurationTools

        /// <summary>
        /// Resolves the function model brick under the kernel's domain. For a DomainId of "X", the
        /// element id is "X#FunctionModule#FunctionModule.CD.ParameterModel".
        /// </summary>
        public ConfigurationTools(IKernel iKernel)
        {
            kernel = iKernel;
            provider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + "#FunctionModule#FunctionModule.CD.ParameterModel");
        }

        /// <summary>
        /// this methode sets enabled states of 'Configuration1Service','Configuration2Service','Configuration3Service' services
        /// </summary>
        public void SetEnabledStates()
        {
            //verify if connected in order to enable service if not connected on false
            bool IsConnected = false;
            // Besides returning the status, this call leaves provider pointing at the environment
            // model brick.
            IsConnected = GetBooleanConnexionAttribute(ATTRIBUTE_CONNEXION_PATH);
            m_IsConnected = IsConnected;
            // When online, nothing is written, and provider stays on the environment model brick
            // for later calls such as SetCheckedStatus.
            if (!m_IsConnected)
            {
                // Needed because the connection check at the start of this method replaced
                // provider with the environment model brick.
                provider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + "#FunctionModule#FunctionModule.CD.ParameterModel");

                conf0EnabledAttribute = provider.parameterManagerPort.GetModel("DEV#DriveFunctions")
                                                                                   .GetConfiguration("Configuration1Service")
                                                                                   .GetParameter("Status")
                                                                                   .GetAttribute("enabled");
                conf1EnabledAttribute = provider.parameterManagerPort.GetModel("DEV#DriveFunctions")
                                                           .GetConfiguration("Configuration2Service")
                                                           .GetParameter("Status")
                                                           .GetAttribute("enabled");
                conf2EnabledAttribute = provider.parameterManagerPort.GetModel("DEV#DriveFunctions")
                                                           .GetConfiguration("Configuration3Service")
                                                            .GetParameter("Status")
                                                            .GetAttribute("enabled");
                // All three flags are cleared together as soon as any one reads "True". When none
                // reads "True", no ChangeFrom call is made.
                if ((conf0EnabledAttribute.AsString() == "True") || (conf1EnabledAttribute.AsString() == "True") || (conf2EnabledAttribute.AsString() == "True"))
                {
                    conf1EnabledAttribute.ChangeFrom(this, false);
                    conf2EnabledAttribute.ChangeFrom(this, false);
                    conf0EnabledAttribute.ChangeFrom(this, false);
                }
            }
        }

        /// <summary>
        /// get boolean attributes
        /// </summary>
        /// <param name="attributeConnexionPath"></param>
        /// <returns></returns>
        private bool GetBooleanConnexionAttribute(string attributeConnexionPath)
        {
            // Stays false when the status attribute is not found.
            bool result = false;

            // Get device parameters manager
            provider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + EnvironmentModel_PATH);
          
            IAttribute attribute = provider.parameterManagerPort.GetModel("Environment")
                                                            .GetConfiguration("States")
                                                            .GetSubConfiguration("ApplicativeStates")
                                                            .GetParameter("ConnexionStatus")
                                                            .GetAttribute("value");
            if (attribute != null)
            {
                // Exact, case-sensitive match: any status other than "ONLINE" counts as not
                // connected.
                result = (attribute.AsString() == ATTRIBUTE_ENUM_ONLINE);
            }
               
            return result;
             
        }

        /// <summary>
        /// this methode initialize Configuration services' Status Attribute's checkedValue
        /// </summary>
        /// <param name="ActiveConfig"></param>
        public void SetCheckedStatus(string ActiveConfig)
        {
            // These locals hide the fields of the same names and refer to the "checked" attribute
            // of each service's Status.
            ParametersManager.Valorizations.Attributes.IAttribute conf0EnabledAttribute = provider.parameterManagerPort.GetModel("DEV#DriveFunctions")
                                                                                     .GetConfiguration("Configuration1Service")
                                                                                     .GetParameter("Status")
                                                                                     .GetAttribute("checked");
            ParametersManager.Valorizations.Attributes.IAttribute conf1EnabledAttribute = provider.parameterManagerPort.GetModel("DEV#DriveFunctions")
                                                       .GetConfiguration("Configuration2Service")
                                                       .GetParameter("Status")
                                                       .GetAttribute("checked");
            ParametersManager.Valorizations.Attributes.IAttribute conf2EnabledAttribute = provider.parameterManagerPort.GetModel("DEV#DriveFunctions")
                                                       .GetConfiguration("Configuration3Service")
                                                        .GetParameter("Status")
                                                        .GetAttribute("checked");
            // "CNF0" maps to Configuration1Service, "CNF1" to Configuration2Service and "CNF2" to
            // Configuration3Service; "NO" clears all three, and any other string, including a
            // different case, changes nothing. For example, "CNF1" while Configuration2Service
            // reads "False" sets Configuration1Service and Configuration3Service to false, then
            // Configuration2Service to true.
            switch (ActiveConfig)
            {
                case "CNF0":
                    // When the selected service already reads "True", nothing is written, even if
                    // another service is also checked.
                    if (conf0EnabledAttribute.AsString() == "False")
                    {
                        conf1EnabledAttribute.ChangeFrom(this, false);
                        conf2EnabledAttribute.ChangeFrom(this, false);
                        conf0EnabledAttribute.ChangeFrom(this, true);
                    }
                    break;
                case ConfigurationTools._Cnf1ParameterId:
                    if (conf1EnabledAttribute.AsString() == "False")
                    {
                        conf0EnabledAttribute.ChangeFrom(this, false);
                        conf2EnabledAttribute.ChangeFrom(this, false);
                        conf1EnabledAttribute.ChangeFrom(this, true);
                    }
                    break;
                case ConfigurationTools._Cnf2ParameterId:
                    if (conf2EnabledAttribute.AsString() == "False")
                    {
                        conf0EnabledAttribute.ChangeFrom(this, false);
                        conf1EnabledAttribute.ChangeFrom(this, false);
                        conf2EnabledAttribute.ChangeFrom(this, true);
                    }
                    break;
                case "NO":
                    // Unlike the CNF cases, these writes happen whatever the current values are.
                    conf0EnabledAttribute.ChangeFrom(this, false);
                    conf1EnabledAttribute.ChangeFrom(this, false);
                    conf2EnabledAttribute.ChangeFrom(this, false);
                    break;

            }
        }

        #endregion

        #region methods

        /// <summary>
        /// get Local configuration mode cnf1 cnf2 and chm parameters
        /// </summary>
        /// <param name="parametersManager"></param>
        /// <returns></returns>
        public static ConfigurationTools.ConfigurationMode _GetLocalConfigurationMode(ParametersManager.Architecture.IParametersManagerPort parametersManager)
        {
            // Stays SINGLE when the port is null.
            ConfigurationTools.ConfigurationMode result = ConfigurationTools.ConfigurationMode.SINGLE;

            if (parametersManager != null)
            {
                // `as IParameter` gives null for a missing element or one that is not a parameter,
                // and any null makes _GetConfigurationMode return SINGLE.
                IParameter cnf1Parameter = parametersManager.GetElement(ConfigurationTools._Cnf1ParametersManagerPath) as IParameter;
                IParameter cnf2Parameter = parametersManager.GetElement(ConfigurationTools._Cnf2ParametersManagerPath) as IParameter;
                IParameter chmParameter = parametersManager.GetElement(ConfigurationTools._ChmParametersManagerPath) as IParameter;

                result = ConfigurationTools._GetConfigurationMode(cnf1Parameter,
                                                                  cnf2Parameter,
                                                                  chmParameter);
            }

            return result;
        }

        /// <summary>
        /// get Local active configuration
        /// </summary>
        /// <param name="parametersManager"></param>
        public static ConfigurationTools.ConfigurationId _GetLocalActiveConfiguration(IParametersManagerPort parametersManager)
        {
            // The default is Conf0, not No, when the port is null.
            ConfigurationTools.ConfigurationId result = ConfigurationTools.ConfigurationId.Conf0;
            if (parametersManager != null)
            {
                IParameter cnfsParameter = parametersManager.GetElement(ConfigurationTools._ConfParametersManagerPath) as IParameter;

                result = ConfigurationTools._GetActiveConfiguration(cnfsParameter);
            }

            return result;
        }
        /// <summary>
        /// get configuration mode from cnf1, cnf2 and chm parameters
        /// </summary>
        /// <param name="cnf1Parameter"></param>
        /// <param name="cnf2Parameter"></param>
        /// <param name="chmParameter"></param>
        /// <returns></returns>
        public static ConfigurationMode _GetConfigurationMode(IParameter cnf1Parameter, IParameter cnf2Parameter, IParameter chmParameter)
        {
            ConfigurationMode result = ConfigurationTools.ConfigurationMode.SINGLE;

            // If any of the three parameters is null, the result stays SINGLE without reading any
            // value.
            if ((cnf1Parameter != null) && (cnf2Parameter != null) && (chmParameter != null))
            {
                // get cnf1 value
                ushort cnf1Value = 0;
                // Each value is read in its own try, so one failure leaves only that value at 0
                // and the others are still read. Convert.ToUInt16 throws for out-of-range numbers
                // such as 70000 or -1 and for non-numeric strings. A null AsObject result converts
                // to 0, while a missing Value attribute makes the AsObject call throw.
                try
                {
                    cnf1Value = Convert.ToUInt16(ParametersManagerTools._GetParameterDefaultValueAttribute(cnf1Parameter).AsObject(),
                                                 CultureInfo.InvariantCulture);
                }
                catch (Exception e)
                {
                    string message = String.Format(CultureInfo.InvariantCulture,
                                                   _ErrorMsgCanNotGetParameterValue,
                                                   typeof(ConfigurationTools).FullName,
                                                   _FunctionNameGetConfigurationMode,
                                                   _Cnf1ParameterId);
                }
                // get cnf2 value
                ushort cnf2Value = 0;
                try
                {
                    cnf2Value = Convert.ToUInt16(ParametersManagerTools._GetParameterDefaultValueAttribute(cnf2Parameter).AsObject(),
                                                 CultureInfo.InvariantCulture);
                }
                catch (Exception e)
                {
                    string message = String.Format(CultureInfo.InvariantCulture,
                                                   _ErrorMsgCanNotGetParameterValue,
                                                   typeof(ConfigurationTools).FullName,
                                                   _FunctionNameGetConfigurationMode,
                                                   _Cnf2ParameterId);
                }
                // get chm value
                ushort chmValue = 0;
                try
                {
                    chmValue = Convert.ToUInt16(ParametersManagerTools._GetParameterDefaultValueAttribute(chmParameter).AsObject(),
                                                CultureInfo.InvariantCulture);
                }
                catch (Exception e)
                {
                    string message = String.Format(CultureInfo.InvariantCulture,
                                                   _ErrorMsgCanNotGetParameterValue,
                                                   typeof(ConfigurationTools).FullName,
                                                   _FunctionNameGetConfigurationMode,
                                                   _ChmParameterId);
                }
                // Get configuration mode
                result = _GetConfigurationMode(cnf1Value, cnf2Value, chmValue);
            }

            return result;
        }

        /// <summary>
        /// get configruation mode from cnf1, cnf2 and chm values
        /// </summary>
        /// <param name="cnf1Value"></param>
        /// <param name="cnf2Value"></param>
        /// <param name="chmValue"></param>
        /// <returns></returns>
        public static ConfigurationMode _GetConfigurationMode(ushort cnf1Value, ushort cnf2Value, ushort chmValue)
        {
            // Worked cases: (0, 0, 1) gives SINGLE because CHM is ignored; (1, 0, 0) gives MULTI;
            // (0, 3, 1) gives MULTIMOTOR; (2, 2, 2) gives MULTI because only a CHM of exactly 1
            // selects MULTIMOTOR.
            ConfigurationMode result = ConfigurationTools.ConfigurationMode.SINGLE;

            // Re : E1836-47 : CMM Status = MULT or MULT MOT
            if ((cnf1Value > 0) || (cnf2Value > 0))
            {
                result = ConfigurationMode.MULTI;
                if (chmValue == 1)
                {
                    result = ConfigurationMode.MULTIMOTOR;
                }
            }

            return result;
        }
        /// <summary>
        /// get active configuration from conf parameter
        /// </summary>
        /// <param name="confParameter"></param>
        /// <returns></returns>
        public static ConfigurationTools.ConfigurationId _GetActiveConfiguration(IParameter confParameter)
        {

            // Active configuration
            ConfigurationTools.ConfigurationId result = ConfigurationTools.ConfigurationId.Conf0;

            // A null parameter keeps the default Conf0.
            if (confParameter != null)
            {
                // Get the cnfs Parameter Manager value
                ushort confs = 0;
                try
                {
                    // A failed read leaves confs at 0, which the overload below turns into No, so
                    // a present but unreadable CNFS gives No rather than Conf0.
                    confs = Convert.ToUInt16(ParametersManagerTools._GetParameterDefaultValueAttribute(confParameter).AsObject(), CultureInfo.InvariantCulture);
                }
                catch (Exception e)
                {
                    string message = String.Format(CultureInfo.InvariantCulture,
                                                   _ErrorMsgCanNotGetParameterValue,
                                                   typeof(ConfigurationTools).FullName,
                                                   _FunctionNameGetActiveConfiguration,
                                                   _CnfsParameterId);
                }

                // Convert the Parameter Manager configuration to drive configuration
                result = ConfigurationTools._GetActiveConfiguration(confs);
            }

            return result;
        }
        /// <summary>
        /// get active configuration from conf value
        /// </summary>
        /// <param name="confValue"></param>
        /// <returns></returns>
        public static ConfigurationTools.ConfigurationId _GetActiveConfiguration(ushort confValue)
        {

            // Active configuration
            ConfigurationTools.ConfigurationId result = ConfigurationTools.ConfigurationId.Conf0;
            try
            {
                // Values 0 to 3 map to No, Conf0, Conf1 and Conf2. Any other value, such as 5, is
                // kept as an unnamed ConfigurationId that matches none of the named members.
                result = (ConfigurationTools.ConfigurationId)confValue;
            }
            catch (InvalidCastException e)
            {
                string message = String.Format(CultureInfo.InvariantCulture,
                                               _ErrorMsgCanNotConvertCnfsValueToConfigurationId,
                                               typeof(ConfigurationTools).FullName,
                                               _FunctionNameGetActiveConfiguration,
                                               confValue);
            }

            return result;
        }

        #endregion
    }
}
