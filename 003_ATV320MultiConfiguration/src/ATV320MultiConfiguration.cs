using System;
using System.Collections.Generic;
using System.Globalization;
using RENLAVO.SysDev.Architecture;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Device;
using RENLAVO.ProtMgr.Architecture;
using ParametersManager.Valorizations;
using ATH2xxDriveV1DeviceServices.Common;
using ATV320DriveV1DeviceServices.Common;
using ATH2xxDriveV1DeviceServices.src.Tools;
using ATH2xxFunctionsTools;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Configurations;
using ATV320ParametersManager;

namespace ATV320MultiConfiguration
{
    /// <summary>
    /// Class that manage MultiConfiguration
    /// </summary>
    public class ATV320MultiConfiguration : RENLAVO.SysDev.Device.FunctionService
    {
        /// <summary>
        /// Identifier of function class.
        /// </summary>
        public const string _FunctionModelId = "ATV320MultiConfIdFunction";

        /// <summary>
        /// Identifier of service class.
        /// </summary>
        public const string _ServiceId = "ATV320MultiConfIdFunction";

        /// <summary>
        /// Value attribute label.
        /// </summary>
        public const string ATTRIBUTE_VALUE = "Value";

        /// <summary>
        /// MultiConfiguration structure.
        /// </summary>
        protected ATV320MultiConfigurationOption m_MultiConfigurationOption;

        /// <summary>
        /// Parameter identifier
        /// </summary>
        private const string WRITE_PARAM_SYNCHRO_SERVICE_ID = "WriteSynchronizedParameter";

        /// <summary>
        /// The device on which the MultiConfiguration is launch
        /// </summary>
        private readonly IDeviceBrick m_DeviceBrick;

        /// <summary>
        /// ATV320 parameters model name.
        /// </summary>
        private const string MODEL_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel";

        /// <summary>
        /// Parameter provider.
        /// </summary>
        ParametersManagerBrick provider;

        /// <summary>
        /// Parameter names.
        /// </summary>
        public const string CHM_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#CHM";
        public const string CNFS_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#CNFS";
        public const string CNF1_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#CNF1";
        public const string CNF2_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#CNF2";

        /// <summary>
        /// Protocol manager
        /// </summary>
        protected readonly IProtocolsManagerPort protocolsManager;

        //Connection and synchro status
        const string ATTRIBUTE_SYNCHRONIZED_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        const string ATTRIBUTE_CONNEXION_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value";
        const string ATTRIBUTE_ENUM_YES = "YES";
        const string ATTRIBUTE_ENUM_OFFLINE = "OFFLINE";


        /// <summary>
        /// Data model.
        /// </summary>
        protected readonly IModel deviceModel;

        protected const byte deviceAddress = 0x01;

        private const string ACTION_ID = "DownloadDriveV1";

        /// <summary>
        /// I/O connection in order to read and write objects.
        /// </summary>
        protected readonly IOCConnection iocConnection;

        /// <summary>
        /// The file Service manager
        /// </summary>
        protected ConfigurationFileService ConfigFileService;

        private readonly DeviceBrick systemDevice;
        private bool m_IsConnected;



        //Configuration download file path and value
        private IAttribute downloadStatus;
        const string CONFIGURATION_DOWNLOAD_PATH = "MDL#DeviceParameters|CFG#ConfDownload|PRM#DownloadStatus|ATB#Value";


        //Configuration name model names
        private List<string> AvailableConfigurationNames = new List<string> { "Conf0", "Conf1", "Conf2" };

        private const string _ConfNamePath = "MDL#DeviceParameters|CFG#CfgConfigNameZoneVar|PRM#ConfigurationName|ATB#ConfName{0}";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serviceOwner">Service owner.</param>
        public ATV320MultiConfiguration(IArchitectureElement serviceOwner)
            : base(_FunctionModelId, _ServiceId, serviceOwner)
        {
            // When the owner is not an IDeviceBrick, m_DeviceBrick stays null and so do
            // protocolsManager, m_MultiConfigurationOption and systemDevice; every later method
            // dereferences them without checking.
            IDeviceBrick ownerDevice = serviceOwner as IDeviceBrick;
            if (ownerDevice != null)
            {
                m_DeviceBrick = ownerDevice;
            }
            // Check
            if (m_DeviceBrick != null)
            {
                protocolsManager = m_DeviceBrick.ProtocolsManager;
                m_MultiConfigurationOption = new ATV320MultiConfigurationOption();
                // The cast yields null when the root is not a DeviceBrick, and ExecuteFunction
                // then skips the configuration write even after the dialog returns OK.
                systemDevice = GetRootDevice(m_DeviceBrick) as DeviceBrick;

            }
        }

        /// <summary>
        /// Initialize hierarchic tree, get the system device
        /// </summary>
        /// <param name="deviceBrick">the device in which the function has been launch</param>
        /// <returns> the system device</returns>
        protected IDeviceBrick GetRootDevice(IDeviceBrick deviceBrick)
        {
            IDeviceBrick rootDevice = deviceBrick;

            // The walk stops at a device that is its own parent, so a self-referencing root cannot
            // loop forever; a longer cycle would still never end.
            while (rootDevice.ParentDevice != null && rootDevice.ParentDevice != rootDevice)
            {
                rootDevice = rootDevice.ParentDevice;
            }

            return rootDevice;            
        }

        /// <summary>
        /// Execute Function
        /// </summary>
        /// <returns>Execution status.</returns>
        protected override bool ExecuteFunction()
        {
            //Everything OK so far
            bool success = true;

            //Launch MultiConfiguration WizardScreen
            if(AskForMultiConfiguration())
            {
                // The wait box and the writes need the root device; without it the dialog result
                // is dropped and success stays true.
                if(systemDevice != null)
                {
                    //Cloud wait box around select mode
                    PleaseDialogBoxManager WaitBox = new PleaseDialogBoxManager(systemDevice);
                    // The wait box is closed only after AskConfigurationType returns normally, so
                    // an exception there leaves it open.
                    WaitBox.LaunchWaitDialogBox();     // display a dialog box to be patient while reading

                    // Select configuration type
                    success &= AskConfigurationType();

                    //Kill wait box
                    WaitBox.CloseWaitDialogBox();
                }
            }
            

            return success;
        }

        /// <summary>
        /// Init states
        /// </summary>
        private void InitializeStates()
        {
            // Either state counts as connected: a synchronized device or any connection status
            // other than OFFLINE ("LOCAL", "COMMUNICATION") enables the download later.
            bool synchronized = false;      //"YES"/"NO"
            bool connected = false;          //"OFFLINE"/"LOCAL"/"COMMUNICATION"
            synchronized = GetBooleanSynchronizedAttribute(ATTRIBUTE_SYNCHRONIZED_PATH);
            connected = GetBooleanConnexionAttribute(ATTRIBUTE_CONNEXION_PATH);
            m_IsConnected = connected || synchronized;
        }

        /// <summary>
        /// Write MultiConfigurationParameters
        /// </summary>
        /// <returns>success</returns>
        protected bool AskConfigurationType()
        {
            // Retrieve parameters impacted for multi config
            IParameter cnf1Parameter = null;
            IParameter cnf2Parameter = null;
            IParameter chmParameter = null;
            IParameter cnfsParameter = null;
            ATV320ParametersManagerPort parameterManager = null;
            bool success = true;

            // A new file service is created on each run, so the download uses the current
            // protocols manager of the device.
            ConfigFileService = new ConfigurationFileService(kernel, m_DeviceBrick, protocolsManager);

            //Get Parameters by their path
            cnf1Parameter = m_DeviceBrick.ParametersManager.GetElement(CNF1_PARAMETER_PATH) as IParameter;
            cnf2Parameter = m_DeviceBrick.ParametersManager.GetElement(CNF2_PARAMETER_PATH) as IParameter;
            chmParameter = m_DeviceBrick.ParametersManager.GetElement(CHM_PARAMETER_PATH) as IParameter;
            cnfsParameter = m_DeviceBrick.ParametersManager.GetElement(CNFS_PARAMETER_PATH) as IParameter;
            // downloadStatus is used as a lock object below, so this attribute must exist; a null
            // here makes the lock statement throw.
            downloadStatus = m_DeviceBrick.ParametersManager.GetElement(CONFIGURATION_DOWNLOAD_PATH)as IAttribute;

            parameterManager = m_DeviceBrick.ParametersManager as ATV320ParametersManagerPort;

            //--------------
            //Initialize States
            InitializeStates();
            //--------------

            //Disable Consistency
            if (parameterManager != null)
            {
                // Consistency stays disabled while CNF1, CNF2, CHM, CNFS and the names change one
                // by one, so intermediate combinations are not rejected; it is re-enabled only on
                // the normal exit path.
                parameterManager.DisableConsistency();

                //Lock Download status while required operations
                lock (downloadStatus)
                {
                    //--------------
                    //write selected Configuration type
                    if (m_MultiConfigurationOption.EctConfigurationType == ATV320MultiConfigurationOption.eConfigurationType.eSingle)
                    {
                        //multi-motor Parameter : "ONLY CNF0"
                        if (cnf1Parameter != null)
                        {
                            // Single mode sets both switch parameters to value 0 before turning
                            // the switching off with CHM = 0.
                            success &= cnf1Parameter.GetAttribute(ATTRIBUTE_VALUE).ChangeFrom(this, 0);
                        }
                        if (cnf2Parameter != null)
                        {
                            success &= cnf2Parameter.GetAttribute(ATTRIBUTE_VALUE).ChangeFrom(this, 0);
                        }

                        //Multi Configuration Off
                        if (chmParameter != null)
                        {
                            success &= chmParameter.GetAttribute(ATTRIBUTE_VALUE).ChangeFrom(this, 0);
                        }
                        if (cnfsParameter != null)
                        {
                            IAttribute cnfsAttribute = cnfsParameter.GetAttribute(ATTRIBUTE_VALUE);

                            //-----------------------------------
                            //We don't want to accept a change if CNFS is already onlu CNF0 and izt was already Single
                            //Otherwise, Synchronization is aborted somehow
                            if (cnfsAttribute.AsString() != "CNF0")
                            {
                                success &= cnfsAttribute.ChangeFrom(this, 1);
                            }
                            //-----------------------------------
                        }
                        //Parameters manager won't be multi conf
                        parameterManager.IsMultiConf = false;
                    }
                    else
                    {
                        //Get Enumerate value index of "EpsParamSwitch1" & "EpsParamSwitch2" which is given by user in WizardScreen
                        int iEpsParamSwitch1 = 0;
                        // Zero is the fallback index when the dialog gave no text or the text
                        // matches none of the possible values.
                        int iEpsParamSwitch2 = 0;

                        //Get the good index for EPSPARASWITCH1
                        if (m_MultiConfigurationOption.EpsParamSwitch1 != null && m_MultiConfigurationOption.EpsParamSwitch1 != "")
                        {
                            // Text from the dialog is mapped back to its enum key. Example: with
                            // possible values {0:"No", 5:"X"}, the text "X" gives index 5.
                            Dictionary<int, string> enumParamSwitch1PossibleValues = new Dictionary<int, string>();

                            if(cnf1Parameter != null && m_DeviceBrick != null)
                            {
                                // Try to cast the parameter in interpreted (mechanism of enum)
                                ATV320ParametersManagerPort parameterManagerPort = m_DeviceBrick.ParametersManager as ATV320ParametersManagerPort;
                                if (parameterManagerPort != null)
                                {
                                    // CNF1's list of possible values is used to translate
                                    // EpsParamSwitch1; CNF2 uses its own list below.
                                    enumParamSwitch1PossibleValues = parameterManagerPort.ActiveInterpreter.GetParameterPossibleValues(cnf1Parameter.Id);
                                }
                            }

                            
                            // search texte received to go back to "key" associated
                            foreach (KeyValuePair<int, string> ParamSwitchTemplate in enumParamSwitch1PossibleValues)
                            {
                                if (ParamSwitchTemplate.Value.Equals(m_MultiConfigurationOption.EpsParamSwitch1.ToString()))
                                {
                                    iEpsParamSwitch1 = ParamSwitchTemplate.Key;
                                    break;
                                }
                            }
                        }

                        //Get the good index for EPSPARASWITCH2
                        if (m_MultiConfigurationOption.EpsParamSwitch2 != null && m_MultiConfigurationOption.EpsParamSwitch2 != "")
                        {
                            Dictionary<int, string> enumParamSwitch2Values = new Dictionary<int, string>();

                            if (cnf2Parameter != null && m_DeviceBrick != null)
                            {
                                // Try to cast the parameter in interpreted (mechanism of enum)
                                ATV320ParametersManagerPort parameterManagerPort = m_DeviceBrick.ParametersManager as ATV320ParametersManagerPort;
                                if (parameterManagerPort != null)
                                {
                                    enumParamSwitch2Values = parameterManagerPort.ActiveInterpreter.GetParameterPossibleValues(cnf2Parameter.Id);
                                }
                            }

                            // search texte received to go back to "key" associated
                            foreach (KeyValuePair<int, string> paramSwitchTemplate in enumParamSwitch2Values)
                            {
                                if (paramSwitchTemplate.Value.Equals(m_MultiConfigurationOption.EpsParamSwitch2.ToString()))
                                {
                                    iEpsParamSwitch2 = paramSwitchTemplate.Key;
                                    break;
                                }
                            }
                        }


                        //Write Parameter in tool
                        if (cnf1Parameter != null)
                        {
                            // The switch parameters are written before CHM, so the switching
                            // source is in place when the mode is set.
                            success &= cnf1Parameter.GetAttribute(ATTRIBUTE_VALUE).ChangeFrom(this, iEpsParamSwitch1);
                        }
                        if (cnf2Parameter != null)
                        {
                            success &= cnf2Parameter.GetAttribute(ATTRIBUTE_VALUE).ChangeFrom(this, iEpsParamSwitch2);
                        }

                        //Get selected type
                        if (m_MultiConfigurationOption.EctConfigurationType == ATV320MultiConfigurationOption.eConfigurationType.eMultiMotor)
                        {
                            // Multimotor
                            if (chmParameter != null)
                            {
                                // Multi-motor is CHM = 1 and marks the parameters manager as
                                // multi-conf.
                                success &= chmParameter.GetAttribute(ATTRIBUTE_VALUE).ChangeFrom(this, 1);
                            }

                            //Set Multi conf
                            parameterManager.IsMultiConf = true;
                            
                        }
                        else
                        {
                            // Multi Configuration
                            if(chmParameter != null)
                            {
                                // Multi-configuration is CHM = 0 with the switch parameters set;
                                // IsMultiConf is left as it was.
                                success &= chmParameter.GetAttribute(ATTRIBUTE_VALUE).ChangeFrom(this, 0);
                            }
                        }
                    }


                    // Write in the same transaction the configurations names
                    // ------------------------------------//
                    success &= SetConfsNames(m_MultiConfigurationOption.ConfigurationsNames);

                    // Offline sessions only change the local model; nothing is sent to the drive.
                    if (m_IsConnected)
                    {
                        ConfigFileService.DownloadFilesManager();
                        
                        // Only CNF1, CNF2 and CHM are passed to the synchronized write; CNFS and
                        // the names go through the file download.
                        object[] listParamErrors = kernel.ServicesManager.ExecuteInternalService(WRITE_PARAM_SYNCHRO_SERVICE_ID, owner, cnf1Parameter, cnf2Parameter, chmParameter);
                        if(listParamErrors != null && listParamErrors.Length > 0)
                        {
                            if(listParamErrors[0].GetType() == typeof(bool))
                            {
                                //Do nothing actually, it just allows to get the return of the service, which is typing width a boolean
                            }
                        }
                    }
                    //------------------------------------------------------
                }//Unlock

                //Re enable Consistency
                parameterManager.EnableConsistency();
            }
            

            // The collected success flag is returned to the caller.
            return success;
        }

        /// <summary>
        /// Launch the MultiConfigurationSCreen
        /// </summary>
        /// <returns>is wizard valid</returns>
        protected bool AskForMultiConfiguration()
        {
            bool valid;

            // The option object is filled from the current parameters before the dialog shows it.
            GetCurrentMultiConfState();

            // Only an OK result counts as valid; any other close leaves the parameters unchanged.
            valid = (ATV320MultiConfigurationScreen.ShowModal(m_DeviceBrick, protocolsManager, new object[] { m_MultiConfigurationOption }, kernel) == ModalResult.mrOk);

            return valid;
        }

        /// <summary>
        /// Initialize the screen info
        /// </summary>
        /// <returns>is valid</returns>
        protected bool GetCurrentMultiConfState()
        {
            bool result = true;

            // Retrieve parameters impacted for parameter switching
            IParameter cnf1Parameter = null;
            IParameter cnf2Parameter = null;
            cnf1Parameter = m_DeviceBrick.ParametersManager.GetElement(CNF1_PARAMETER_PATH) as IParameter;
            cnf2Parameter = m_DeviceBrick.ParametersManager.GetElement(CNF2_PARAMETER_PATH) as IParameter;

            Dictionary<int, string> paramSwitchPossibleValues = new Dictionary<int, string>();
            if (cnf1Parameter != null)
            {
                // Try to cast the parameter in interpreted (mechanism of enum)
                ATV320ParametersManagerPort parameterManager = m_DeviceBrick.ParametersManager as ATV320ParametersManagerPort;
                if (parameterManager != null)
                {
                    // Only CNF1's possible values fill AllowedValues, and the same list is used to
                    // match CNF2.
                    paramSwitchPossibleValues = parameterManager.ActiveInterpreter.GetParameterPossibleValues(cnf1Parameter.Id);
                }
            }

            List<string> AllowedValues = new List<string>();
            foreach (KeyValuePair<int, string> paramSwitchTemplate in paramSwitchPossibleValues)
            {
                AllowedValues.Add(paramSwitchTemplate.Value);
            }

            //Retrieve states
            // ------------------------------------//
            InitializeStates();
            // ------------------------------------//


            //Connection stuff
            ATV320ParametersManagerPort parametersManager = null;
            if (parametersManager == null)
            {
                parametersManager = m_DeviceBrick.ParametersManager as ATV320ParametersManagerPort;
            }

            //Get synchronization state status
            // ------------------------------------//
            m_IsConnected = GetBooleanConnexionAttribute(ATTRIBUTE_CONNEXION_PATH);
            // ------------------------------------//

            //State of connection?
            if (m_IsConnected == false)
            {
                //Get local Configuration mode
                // ------------------------------------//
                ConfigurationTools.ConfigurationMode configurationMode = ConfigurationTools._GetLocalConfigurationMode(parametersManager);
                // ------------------------------------//

                //Update model
                provider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);

                // get the model
                IModel model = provider.GetModel("DeviceParameters");
                if (model != null)
                {
                    IConfiguration ectInfo = model.GetConfiguration("ConfModeInfo");
                    if (ectInfo != null)
                    {
                        IParameter modeCnfParameter = ectInfo.GetParameter("CONFMODE");
                        if (modeCnfParameter != null)
                        {
                            IAttribute attribute = ParametersManagerTools._GetParameterDefaultValueAttribute(modeCnfParameter);
                            if (attribute != null)
                            {
                                // The return value of this write is not checked, and result is not
                                // affected.
                                attribute.ChangeFrom(this, configurationMode);
                            }
                        }
                    }
                }
                //Check if we are in offline but device doesn't match Single
                if (configurationMode != ConfigurationTools.ConfigurationMode.SINGLE)
                {
                    //Update local activeConfiguration--------------------------------
                    ConfigurationTools.ConfigurationId localActiveConf = ConfigurationTools._GetLocalActiveConfiguration(parametersManager);
                    //----------------------------------------------------------------
                }
                
                // IsConnected is set only in the offline branch; when connected, the option keeps
                // its previous value.
                m_MultiConfigurationOption.IsConnected = false;
            }


            // Get value-----------
            UInt16 cnf1ParamValue = 0;
            if (cnf1Parameter != null)
            {
                cnf1ParamValue = Convert.ToUInt16(cnf1Parameter.GetAttribute(ATTRIBUTE_VALUE).AsObject(), CultureInfo.InvariantCulture);
            }
            // Get value-----------
            UInt16 cnf2ParamValue = 0;
            if (cnf2Parameter != null)
            {
                cnf2ParamValue = Convert.ToUInt16(cnf2Parameter.GetAttribute(ATTRIBUTE_VALUE).AsObject(), CultureInfo.InvariantCulture);
            }

            //Be sure of which device type is it
            ConfigurationTools.ConfigurationMode localConfigurationMode = ConfigurationTools._GetLocalConfigurationMode(parametersManager);
            if (localConfigurationMode == ConfigurationTools.ConfigurationMode.MULTIMOTOR)
            {
                m_MultiConfigurationOption.EctConfigurationType = ATV320MultiConfigurationOption.eConfigurationType.eMultiMotor;
            }
            else if (localConfigurationMode == ConfigurationTools.ConfigurationMode.MULTI)
            {
                m_MultiConfigurationOption.EctConfigurationType = ATV320MultiConfigurationOption.eConfigurationType.eMultiConf;
            }
            else
            {
                // Unknown values/values not recognized
                // => Single
                m_MultiConfigurationOption.EctConfigurationType = ATV320MultiConfigurationOption.eConfigurationType.eSingle;
            }


            // Get Cnf1Value name
            for (int i = 0; i < AllowedValues.Count; i++)
            {
                // The text of the current value is matched to the allowed list; when no entry
                // matches, EpsParamSwitch1 keeps its previous value.
                if (cnf1Parameter != null && AllowedValues[i].Equals(cnf1Parameter.GetAttribute(ATTRIBUTE_VALUE).AsString()))
                {
                    m_MultiConfigurationOption.EpsParamSwitch1 = AllowedValues[i].ToString();
                    break;
                }
            }
            // Get Cnf2Value name
            for (int i = 0; i < AllowedValues.Count; i++)
            {
                if (cnf2Parameter != null && AllowedValues[i].Equals(cnf2Parameter.GetAttribute(ATTRIBUTE_VALUE).AsString()))
                {
                    m_MultiConfigurationOption.EpsParamSwitch2 = AllowedValues[i].ToString();
                    break;
                }
            }

            m_MultiConfigurationOption.AllowedValues = AllowedValues;
            // ------------------------------------//

            result &= this.GetConfsNames(m_MultiConfigurationOption.ConfigurationsNames);

            return result;
        }


        /// <summary>
        /// Function that get the boolean state from an enumerate attribute
        /// </summary>
        /// <param name="in_AttributePath">enumerate attribute wanted</param>
        /// <returns></returns>
        private bool GetBooleanSynchronizedAttribute(string in_AttributePath)
        {
            bool isSynchronized = false;

            IAttribute connexionAttribute = m_DeviceBrick.ExtraDataParametersManager.GetAttribute(in_AttributePath);
            //If null, the attribute may be on the physical device level
            if (connexionAttribute == null)
            {
                //Check in father
                if (m_DeviceBrick.ParentDevice != null)
                {
                    connexionAttribute = m_DeviceBrick.ParentDevice.ExtraDataParametersManager.GetAttribute(in_AttributePath);
                }
            }

            if (connexionAttribute != null)
            {
                // Only the exact text "YES" counts as synchronized; when the attribute is missing
                // on both the device and its parent, the result is false.
                isSynchronized = connexionAttribute.AsString() == ATTRIBUTE_ENUM_YES;
            }

            return isSynchronized;
        }


        /// <summary>
        /// Function that get the boolean state from an enumerate attribute
        /// </summary>
        /// <param name="in_AttributePath">enumerate attribute wanted</param>
        /// <returns></returns>
        private bool GetBooleanConnexionAttribute(string in_AttributePath)
        {
            bool isConnected = false;

            IAttribute connexionAttribute = m_DeviceBrick.ExtraDataParametersManager.GetAttribute(in_AttributePath);
            //If null, the attribute may be on the physical device level
            if (connexionAttribute == null)
            {
                //Check in father
                if (m_DeviceBrick.ParentDevice != null)
                {
                    connexionAttribute = m_DeviceBrick.ParentDevice.ExtraDataParametersManager.GetAttribute(in_AttributePath);
                }
            }
           
            if (connexionAttribute != null)
            {
                // Any status text other than "OFFLINE" counts as connected; a missing attribute
                // counts as not connected.
                isConnected = connexionAttribute.AsString() != ATTRIBUTE_ENUM_OFFLINE;
            }

            return isConnected;
        }

        /// <summary>
        /// Get Name of configuration
        /// </summary>
        /// <param name="configurationsNames"></param>
        /// <returns></returns>
        protected bool GetConfsNames(IList<string> configurationsNames)
        {
            bool status = true;
            // ConfigurationsNames always has three entries, which matches the indices 0 to 2 in
            // the switch and the ConfName0 to ConfName2 attributes.
            for (int index = 0; index < configurationsNames.Count; index++)
            {
                string atributePath = string.Format(_ConfNamePath, index);
                // A missing attribute throws here; a null string only leaves the previous name in
                // place.
                string name = m_DeviceBrick.ParametersManager.GetAttribute(atributePath).AsString();
                if (name != null)
                {
                    // The list passed in is a copy, so only the ConfNName properties below keep
                    // the names.
                    configurationsNames[index] = name;
                    switch (index)
                    {
                        case 0: m_MultiConfigurationOption.Conf1Name = name; break;
                        case 1: m_MultiConfigurationOption.Conf2Name = name; break;
                        case 2: m_MultiConfigurationOption.Conf3Name = name; break;
                    }
                }
            }

            return status;
        }

        /// <summary>
        /// Set name of the configurations
        /// </summary>
        /// <param name="configurationsNames"></param>
        /// <returns></returns>
        protected bool SetConfsNames(IList<string> configurationsNames)
        {
            bool status = true;

            IModel model = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH).GetModel("DeviceParameters");
            // These attribute names must match the ConfName{0} paths read in GetConfsNames.
            string[] configurationName = new string[] { "ConfName0", "ConfName1", "ConfName2" };

            if (model != null)
            {
                IConfiguration cfg = model.GetConfiguration("CfgConfigNameZoneVar");
                if (cfg != null)
                {
                    IParameter prm = cfg.GetParameter("ConfigurationName");
                    // The list must hold at least three non-null names; Trim on a null name
                    // throws.
                    for (int index = 0; index < 3; index++)
                    {
                        if (prm != null)
                        {
                            // Only spaces are trimmed, so "  Pump " is stored as "Pump".
                            status &= prm.GetAttribute(configurationName[index]).ChangeFrom(this, configurationsNames[index].Trim(' '));
                        }
                    }
                }
            }

            return status;
        }


        /// <summary>
        /// Function which will retrieve the names from the Zone Var configurations 
        /// </summary>
        /// <returns></returns>
        protected bool RetrieveFromConfsNames()
        {
            return true;
        }

    }
}
