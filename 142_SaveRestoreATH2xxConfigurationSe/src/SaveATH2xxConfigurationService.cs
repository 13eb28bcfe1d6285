/*
 * Runs a "store configuration" function for the device and its stored factory settings. It works
 * out the factory-settings mode and asks the user which of two configuration slots to store into.
 * It then saves online on the connected device, copies the matching entries in the XML factory
 * settings, and reports the outcome. The constructor finds the root device and the functions
 * manager, and BeforeRun must create the online factory-settings helper before ExecuteFunction
 * uses it. The steps share factorySettingsMode and m_ErrorMessage, plus the static checkedConf and
 * confMode of SaveFactorySettingsScreen, which that screen sets while AskForSave is showing it.
 */
using System;
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using DD.FM;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using ATH2xxFactorySettings;
using ATH2xxFunctionsTools;
using SaveRestoreATH2xxConfigurationService.Properties;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using FactorySettingsMode = ATH2xxFactorySettings.CommunicationUtilities.FactorySettingsMode;

namespace SaveRestoreATH2xxConfigurationService.src
{
    /// <summary>
    /// Service for save configuration to device
    /// </summary>
    public class SaveATH2xxConfigurationService : FunctionService
    {
        /// <summary>
        /// Service identifier
        /// </summary>
        private const string _ServiceId	= "SaveATH2xxConfigurationService";
        /// <summary>
        /// Function identifier
        /// </summary>
        public const string _functionModelId= "SaveATH2xxConfigurationService";

        /// <summary>
        /// factory setting service online
        /// </summary>
        private FactorySettingsOnline factorySettingsOnline;
        /// <summary>
        /// object of system devce
        /// </summary>
        readonly IDeviceBrick systemDevice;
        /// <summary>
        /// parameter provider
        /// </summary>
        private ParametersManagerBrick provider = null;

        /// <summary>
        /// Relative path of model's brick
        /// </summary>
        const string MODEL_PATH = "ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// Functions manager
        /// </summary>
        private readonly FunctionsManagerBrick functionManager;
        /// <summary>
        /// configuration mode attribute
        /// </summary>
        private IAttribute ConfModeAttribute;
        /// <summary>
        /// message of the save result
        /// </summary>
        private string m_ErrorMessage = Resources.ErrorNoErrorSaveConfiguration;
        /// <summary>
        /// mode of factory setting device(Oem or customer)
        /// </summary>
        private FactorySettingsMode factorySettingsMode = FactorySettingsMode.FactorySettingsModeOEM;
        #region Service interface
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serviceOwner">Service owner</param>
        public SaveATH2xxConfigurationService(IArchitectureElement serviceOwner)
            : base(_ServiceId, _ServiceId, serviceOwner)
        {
            // Initialize fields
            if (serviceOwner != null)
            {
                // The "as" cast gives null when the owner is not a DeviceBrick, and then neither
                // systemDevice nor functionManager is assigned.
                DeviceBrick deviceBrick = serviceOwner as DeviceBrick;
                if (deviceBrick != null)
                {
                    // The service always works on the top of the device hierarchy, whichever leaf
                    // device owns it.
                    systemDevice = GetRootDevice(deviceBrick);
                    this.functionModelId = _functionModelId;
                    // functionManager is looked up only when a root device was found;
                    // ResultFromSave checks it for null before use.
                    if (systemDevice != null)
                        functionManager = this.systemDevice.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>("ATH2xx#FunctionModule#FunctionModule.DD.UserFunctions");
                }
            }
        }

        /// <summary>
        /// Get the root device if the device heirarchy
        /// </summary>
        /// <param name="_deviceBrick">Leaf device</param>
        /// <returns>Root device</returns>
        protected IDeviceBrick GetRootDevice(DeviceBrick _deviceBrick)
        {
            IDeviceBrick deviceBrickRoot = _deviceBrick;

            // The walk stops at a device with no parent or at one that is its own parent, so a
            // self-referencing root cannot loop forever. Example: leaf, then module, then drive
            // with no parent; the drive is returned.
            while ((deviceBrickRoot.ParentDevice != null) && (deviceBrickRoot.ParentDevice != deviceBrickRoot))
            {
                deviceBrickRoot = deviceBrickRoot.ParentDevice;
            }
            return deviceBrickRoot;
        }

        /// <summary>
        /// Called before the run to prepare the online factory settings access
        /// </summary>
        /// <param name="arguments">Useful arguments</param>
        /// <returns>True to continue the service execution</returns>
        public override bool BeforeRun(params object[] arguments)
        {
            // A new helper is made on every run, bound to the kernel and the root device.
            // ExecuteFunction and both save methods call it, so BeforeRun must run first.
            factorySettingsOnline = new FactorySettingsOnline(kernel,systemDevice);
            // The base class gets an empty string instead of the received arguments.
            return base.BeforeRun(string.Empty);
        }
        /// <summary>
        /// Call by the functions' manager to run the function service
        /// </summary>
        /// <remarks>
        /// The execution of the function is started by the method Run
        ///  - if the BeforeRun method return true
        /// </remarks>
        /// <returns> status</returns>
        protected override bool ExecuteFunction()
        {
            bool bReturn = true;

            // If the parameter model brick is not found, nothing is asked or saved and the
            // function still returns true.
            provider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);

            if (provider != null)
            {
                  //Get Parameter for compare configuration with factory setting config
                  IAttribute configurationMode = provider.parameterManagerPort.GetModel("DeviceParameters").GetConfiguration("RAM").GetParameter("CGTY").GetAttribute("Value");
                  //Get Parameter for check the config mode
                  ConfModeAttribute = provider.parameterManagerPort.GetModel("DeviceParameters").GetConfiguration("ConfModeInfo").GetParameter("CONFMODE").GetAttribute("Value");

                  // When connected, the device reports the mode. Offline, it comes from the CGTY
                  // value: "CUS" gives Customer, "OEM" gives OEM, and any other text gives
                  // LimitedCUS.
                  if (factorySettingsOnline.IsOnline())
                  {
                      factorySettingsMode = factorySettingsOnline.GetFactorySettingsMode();
                  }
                  else
                  {
                      if (configurationMode.AsString().Equals("CUS"))
                      {
                          factorySettingsMode = FactorySettingsMode.FactorySettingsModeCustomer;
                      }
                      else
                          if (configurationMode.AsString().Equals("OEM"))
                          {
                              factorySettingsMode = FactorySettingsMode.FactorySettingsModeOEM;
                          }
                          else
                          {
                              factorySettingsMode = FactorySettingsMode.FactorySettingsLimitedCUS;
                          }
                  }

                // Because && short-circuits, confMode is read only after AskForSave returned true.
                // By then ShowModal has assigned it, since a ShowModal failure gives mrError and
                // so false.
                if (AskForSave(new object[] { Resources.AskForSave }) && SaveFactorySettingsScreen.confMode.AsString() == "SINGLE")
                {
                    // If the root device is not a DeviceBrick, nothing is saved and no result is
                    // shown, yet true is returned.
                    DeviceBrick deviceBrickRoot = systemDevice as DeviceBrick;
                    if (deviceBrickRoot != null)
                    {
                        PleaseDialogBoxManager pleaseDialogBoxManager = new PleaseDialogBoxManager(deviceBrickRoot);
                        pleaseDialogBoxManager.LaunchWaitDialogBox();
                        // The online save always runs here, and the offline copy runs only when
                        // the online save succeeded.
                        if (bReturn)
                        {
                            bReturn = bReturn && SaveConfigurationOnline();
                        }
                        if (bReturn)
                        {
                            bReturn = bReturn && SaveConfigurationOffLine();
                        }
                        // The result shown is the m_ErrorMessage left by the last save step that
                        // ran, so an online failure is reported even though the offline step was
                        // skipped.
                        ResultFromSave();
                        pleaseDialogBoxManager.CloseWaitDialogBox();
                    }
                }
            }
            return bReturn;
        }
        #endregion
        /// <summary>
        /// Service online save process	
        /// </summary>
        bool SaveConfigurationOnline()
        {
            bool bReturn = true;
            // Starts hopeful; only the failure branches below replace the message and the result.
            m_ErrorMessage = Resources.ErrorNoErrorSaveConfiguration;

            // When not connected, nothing is done: the method returns true with the no-error
            // message, and the offline copy still follows.
            if (factorySettingsOnline.IsOnline())
            {
                factorySettingsMode = factorySettingsOnline.GetFactorySettingsMode();

                object[] Object = null;

                // OEM does nothing online. Customer runs the save sequence. Any other mode, such
                // as LimitedCUS, is an online error.
                switch (factorySettingsMode)
                {
                    case FactorySettingsMode.FactorySettingsModeCustomer:
                        // Each service call returns an array whose first element is read as the
                        // success flag; a null or empty array counts as failure.
                        Object = factorySettingsOnline.ExecuteFactorySettingsService(FactorySettingsOnline.FactorySettingsOnlineMode.ExecuteCustomerSaveConfig);

                        if ((Object != null) && (Object.Length != 0))
                        {
                            if ((bool)(Object[0]) == true)
                            {
                                // After the general save succeeds, the slot-specific save is
                                // chosen by checkedConf, which the screen set from its radio
                                // buttons.
                                if (SaveFactorySettingsScreen.checkedConf == SaveFactorySettingsScreen.storageConfiguration.conf1)
                                {
                                    Object = factorySettingsOnline.ExecuteFactorySettingsService(FactorySettingsOnline.FactorySettingsOnlineMode.ExecuteCustomerSaveOnlineConf1);
                                    if ((Object != null) && (Object.Length != 0))
                                    {
                                        if ((bool)(Object[0]) == true)
                                        {
                                            // Leaving the switch on success keeps Object holding
                                            // the slot result, which the block after the switch
                                            // tests.
                                            break;
                                        }
                                    }
                                    m_ErrorMessage = Resources.ErrorOnlineSave;
                                    bReturn = false;
                                    break;
                                }
                                else
                                {
                                    if (SaveFactorySettingsScreen.checkedConf == SaveFactorySettingsScreen.storageConfiguration.conf2)
                                    {
                                        Object = factorySettingsOnline.ExecuteFactorySettingsService(FactorySettingsOnline.FactorySettingsOnlineMode.ExecuteCustomerSaveOnlineConf2);
                                        if ((Object != null) && (Object.Length != 0))
                                        {
                                            if ((bool)(Object[0]) == true)
                                                break;
                                        }
                                        m_ErrorMessage = Resources.ErrorOnlineSave;
                                        bReturn = false;
                                        break;
                                    }
                                }
                                break;
                            }
                            m_ErrorMessage = Resources.ErrorOnlineSave;
                            bReturn = false;
                            break;
                        }
                        m_ErrorMessage = Resources.ErrorOnlineSave;
                        bReturn = false;
                        break;
                    case FactorySettingsMode.FactorySettingsModeOEM:
                        break;
                    default:
                        m_ErrorMessage = Resources.ErrorOnlineSave;
                        bReturn = false;
                        break;
                }

                // Runs only when the last service result was success, that is, after Customer's
                // slot save succeeded. Example: Customer, conf2, both calls return {true}; the
                // wait call is made and true is returned with the no-error message.
                if ((Object != null) && (Object.Length != 0))
                {
                    if ((bool)(Object[0]) == true)
                    {
                        factorySettingsOnline.ExecuteFactorySettingsService(FactorySettingsOnline.FactorySettingsOnlineMode.ExecuteCustomerSaveWaitulPDD);
                        bReturn = (Object.Length != 0) && ((bool)(Object[0]) == true);
                        m_ErrorMessage = Resources.ErrorNoErrorSaveConfiguration;
                    }
                }
            }
            return bReturn;
        }
        /// <summary>
        /// Service offline save process		
        /// </summary>
        bool SaveConfigurationOffLine()
        {
            // Starts pessimistic; each successful branch replaces the message.
            bool bReturn = false;
            m_ErrorMessage = Resources.ErrorOfflineSave;

            try
            {
                // For Customer with conf1, three copy modes are applied in this order; conf2 uses
                // Configuration1Customer as its first step instead.
                if ((SaveFactorySettingsScreen.checkedConf == SaveFactorySettingsScreen.storageConfiguration.conf1) && (factorySettingsMode == FactorySettingsMode.FactorySettingsModeCustomer))
                {
                    XMLFactorySettings.ApplyFactorySettings(systemDevice, XMLFactorySettings.FactorySettingsCopyMode.ConfigurationNo2Customer);
                    XMLFactorySettings.ApplyFactorySettings(systemDevice, XMLFactorySettings.FactorySettingsCopyMode.FactorySettingsNo1);
                    XMLFactorySettings.ApplyFactorySettings(systemDevice, XMLFactorySettings.FactorySettingsCopyMode.Configuration1);
                    m_ErrorMessage = Resources.ErrorNoErrorSaveConfiguration;
                }
                else
                {
                    if ((SaveFactorySettingsScreen.checkedConf == SaveFactorySettingsScreen.storageConfiguration.conf2) && (factorySettingsMode == FactorySettingsMode.FactorySettingsModeCustomer))
                    {
                            XMLFactorySettings.ApplyFactorySettings(systemDevice, XMLFactorySettings.FactorySettingsCopyMode.Configuration1Customer);
                            XMLFactorySettings.ApplyFactorySettings(systemDevice, XMLFactorySettings.FactorySettingsCopyMode.FactorySettingsNo1);
                            XMLFactorySettings.ApplyFactorySettings(systemDevice, XMLFactorySettings.FactorySettingsCopyMode.Configuration1);
                            m_ErrorMessage = Resources.ErrorNoErrorSaveConfiguration;
                    }
                }
                // For any other mode or slot nothing is copied and the result is still true, but
                // m_ErrorMessage keeps the offline error text that ResultFromSave then shows.
                bReturn = true;
            }
            catch (Exception)
            {
                m_ErrorMessage = Resources.ErrorOfflineSave;
                bReturn = false;
            }

            return bReturn;
        }

        /// <summary>
        /// Ask for factory setting save screen
        /// </summary>
        /// <param name="param">message to be displayed</param>
        /// <returns></returns>
        bool AskForSave(object param)
        {
            // Storing is refused in OEM mode or when the device configuration mode is not
            // "SINGLE". The user gets the unavailable message and no screen is shown.
            if (factorySettingsMode == FactorySettingsMode.FactorySettingsModeOEM || !ConfModeAttribute.AsString().Equals("SINGLE"))
            {
                functionManager.DisplayMessageDialogBox(new MsgConf(MsgIco.Information, MsgStyle.Modal, MsgBt.Ok, Resources.StoreUnavailableTitle), new List<string> { Resources.StoreRestoreUnavailable });
                return false;
            }
            // Only mrOk counts as consent; cancel, help, none and error all give false. The
            // caller's array is wrapped in another array before being passed as user data.
            return SaveFactorySettingsScreen.ShowModal(factorySettingsMode, kernel, new object[] { param }) == SaveFactorySettingsScreen.ModalResult.mrOk;
        }
        /// <summary>
        /// result from save screen
        /// </summary>
        void ResultFromSave()
        {
            // The choice depends on the exact message text. An online failure opens the error
            // panel with key "Error1028", and any other message, success or offline error, goes to
            // the result screen.
            if (m_ErrorMessage == Resources.ErrorOnlineSave)
            {
                if (functionManager != null)
                    functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1028" });
            }
            else
            {
                ResultFromSaveScreen.ShowModal(kernel, new object[] { m_ErrorMessage });
            }

        }
    }
}
