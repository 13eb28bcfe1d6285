/*
 * Switches the drive between the standard and the OEM factory settings. ExecuteFunction calls Init
 * to read CGTY and BRH from the RAM configuration, then shows the customize screen preset to the
 * current mode. A confirmation screen is chosen by bModifyOEM. Customize then runs behind a wait
 * dialog. Customize applies the chosen mode first on a connected drive, through a chain of
 * FactorySettingsOnline service calls in which each step runs only if the previous reply held true
 * in slot 0. It then applies the mode in the offline parameter model with consistency disabled.
 * m_ErrorMessage and messageType carry the outcome to the result or error dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RENLAVO.SysDev.Device;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;

using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Architecture;

using ArchitectureLayer.Architecture;

using ATV320ParametersManager;
using ATH2xxFunctionsTools;

namespace ATV320FactorySettings
{
    /// <summary>
    /// Service switching the drive between the standard and the OEM factory settings.
    /// </summary>
    internal class CustomizeATV320FactorySettingsService : FunctionService
    {
        #region private constants

        const string cConfirmOEMFactorySettingsId = "ConfirmOEMFactorySettingsId";
        const string _ServiceId = "CustomizeATV320FactorySettingsService";

        const string _functionalModelId = "CustomizeATV320FactorySettingsService";
        /// <summary>
        /// Element paths into the parameter model. When a mode is activated, the exclusion
        /// attribute of the general factory-settings group is overwritten with the value read from
        /// either the OEM group or the =S= group.
        /// </summary>
        const String FACTORYSETTINGSEXCLUSIONGROUPFS = "MDL#DeviceParameters|GRP#FactorySettings|GRP#factory settings|ATB#FactorySetting_ExclusionGroup";
        const String FACTORYSETTINGSEXCLUSIONGROUPOEM = "MDL#DeviceParameters|GRP#FactorySettings|GRP#OEM factory settings active|ATB#FactorySetting_ExclusionGroup";
        const String FACTORYSETTINGSEXCLUSIONGROUPCUS = "MDL#DeviceParameters|GRP#FactorySettings|GRP#=S= factory settings active|ATB#FactorySetting_ExclusionGroup";

        /// <summary>
        /// Attribute and property names passed to GetAttribute and GetProperty on parameters.
        /// </summary>
        const String ValueId = "Value";
        const String Userfactoryvalue = "UserFactoryValue";
        const String Modifiedfs = "ModifiedFS";
        #endregion;

        #region private fields
        private string m_ErrorMessage;
        /// <summary>
        /// Mode read by Init, then replaced by the user's pick before Customize runs; it keeps its
        /// value between runs when CGTY is neither CUS nor OEM.
        /// </summary>
        CommunicationUtilities.FactorySettingsMode factorySettingsMode;
        private ParametersManagerBrick pmBrick;
        EnumAttribute<Int16> factorySettingsModeAttribute;
        IParameter brhParameter;
        IConfiguration ramConf;
        private readonly IDeviceBrick systemDevice;
        FactorySettingsOnline factorySettingsOnline;
        DialogMessageType messageType;
        readonly FunctionsManagerBrick functionManager;
        
        /// <summary>
        /// Kept for the life of this service instance. It is set when an OEM pick is made, even if
        /// the confirmation is then refused. It is cleared after the next standard pick, whatever
        /// that confirmation's answer.
        /// </summary>
        bool bModifyOEM;
        #endregion;

        #region public methods
        /// <summary>
        /// Initializes a new instance of the CustomizeATV320FactorySettingsService class.
        /// </summary>
        /// <param name="serviceOwner">Service owner.</param>
        public CustomizeATV320FactorySettingsService(IArchitectureElement serviceOwner)
            : base(_ServiceId, _functionalModelId, serviceOwner)
        {
            // Only a DeviceBrick owner yields a root device and function manager. With any other
            // owner both stay null, and ExecuteFunction skips the apply step after the screens.
            DeviceBrick deviceBrick = serviceOwner as DeviceBrick;
            if (deviceBrick != null)
            {
                systemDevice = GetRootDevice(deviceBrick);
                this.functionModelId = _functionalModelId;

                if (systemDevice != null)
                {
                    functionManager = systemDevice.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>("ATV320#FunctionModule#FunctionModule.DD.UserFunctions");
                }
            }

            // Starting outcome is the no-error text with Information type until Customize sets it.
            m_ErrorMessage = ATV320FactorySettings.Properties.Resources.ErrorNoError;
            this.messageType = DialogMessageType.Information;

        }

        /// <summary>
        /// Follows ParentDevice links upward until a device has no parent or names itself as
        /// parent, and returns that top device.
        /// </summary>
        protected RENLAVO.SysDev.Architecture.IDeviceBrick GetRootDevice(DeviceBrick _deviceBrick)
        {
            IDeviceBrick lReturnDevice = _deviceBrick;
            while (( lReturnDevice.ParentDevice != null ) &&
                ( lReturnDevice.ParentDevice != lReturnDevice ))
            {
                lReturnDevice = lReturnDevice.ParentDevice;
            }
            return lReturnDevice;
        }

        /// <summary>
		/// BeforeRun is used to ask for user-defined parameters to complete
		///  the function configuration.
		/// </summary>
		/// <param name="arguments"></param>
		/// <returns></returns>
		public override bool BeforeRun(params object[] arguments)
        {
            // The given arguments are ignored; the base always receives a single empty string.
            return base.BeforeRun(new object[] { string.Empty });
        }

        ///// <summary>
        ///// Executes the service function.
        ///// </summary>
        ///// <returns></returns>
        protected override bool ExecuteFunction()
        {
            // Any exception from Init, the screens or Customize is caught and turns the result
            // into false, with no message dialog shown.
            bool bOk = true;
            try
            {
                Init();

                // Display the customize factory settings screen.
                CustomizeFactorySettingsScreen.ModalResult modalResult = CustomizeFactorySettingsScreen.ModalResult.mrOkS;
                if (factorySettingsMode == CommunicationUtilities.FactorySettingsMode.OEMMode)
                {
                    modalResult = CustomizeFactorySettingsScreen.ModalResult.mrOkOem;
                }

                // ShowCustomizeScreen overwrites modalResult with the user's pick; on cancel or a
                // refused confirmation it returns false and nothing is applied.
                if (ShowCustomizeScreen(ref modalResult))
                {
                    DeviceBrick deviceBrick = this.systemDevice as DeviceBrick;
                    if (deviceBrick != null)
                    {
                        PleaseDialogBoxManager pleaseDialog = new PleaseDialogBoxManager(deviceBrick);
                        pleaseDialog.LaunchWaitDialogBox();

                        // The user's pick, not the CGTY value Init read, decides which mode
                        // Customize applies.
                        factorySettingsMode = CommunicationUtilities.FactorySettingsMode.ZallanexMode;
                        if (modalResult == CustomizeFactorySettingsScreen.ModalResult.mrOkOem)
                        {
                            factorySettingsMode = CommunicationUtilities.FactorySettingsMode.OEMMode;
                        }

                        // Runs between opening and closing the wait dialog. An exception here
                        // still closes the dialog and then goes to the outer catch.
                        try
                        {
                            this.Customize();
                        }
                        finally
                        {
                            pleaseDialog.CloseWaitDialogBox();
                        }
                        // Errors go to a borderless panel through the function manager, only if
                        // one was found. Success goes to the result screen with the message and
                        // its type.
                        if (this.messageType.Equals(DialogMessageType.Error))
                        {

                            if (functionManager != null)
                            {
                                functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", m_ErrorMessage);
                            }
                        }
                        else if (this.messageType.Equals(DialogMessageType.Information))
                        {
                            ResultFromFactorySettingsScreen.ShowModal(this.kernel, new object[] { m_ErrorMessage, this.messageType });
                        }
                    }

                }
            } //try
            catch
            {
                bOk = false;
            }

            return bOk;
        } // protected override bool ExecuteFunction()

        /// <summary>
        /// Init the values
        /// </summary>
        private void Init()
        {
            // A new online helper is created on every run with the current kernel and root device.
            this.factorySettingsOnline = new FactorySettingsOnline(kernel, systemDevice);
            this.pmBrick = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel");

            IModel dpm = this.pmBrick.GetModel("DeviceParameters");
            this.ramConf = dpm.GetConfiguration("RAM");

            IParameter factorySettingsModeParameter;
            // When there is no RAM configuration, both lookups give null. The as cast leaves the
            // attribute null if CGTY's value attribute is not an EnumAttribute<short>.
            factorySettingsModeParameter = ramConf?.GetParameter("CGTY");
            if (factorySettingsModeParameter != null)
                this.factorySettingsModeAttribute = factorySettingsModeParameter.GetAttribute(ValueId) as EnumAttribute<short>;
            this.brhParameter = ramConf?.GetParameter("BRH");

            // Any value other than CUS or OEM leaves factorySettingsMode unchanged from the last
            // run, or ZallanexMode on the first run.
            switch (this.factorySettingsModeAttribute.AsString())
            {
                case "CUS":
                    this.factorySettingsMode = CommunicationUtilities.FactorySettingsMode.ZallanexMode;
                    break;
                case "OEM":
                    this.factorySettingsMode = CommunicationUtilities.FactorySettingsMode.OEMMode;
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Read the parameter BRH
        /// </summary>
        /// <param name="parameter"></param>
        private void BrhParameterOemSetting(IParameter parameter)
        {
            // Parses BRH's current value from its text. A non-numeric value throws, and
            // ExecuteFunction then returns false.
            int intValue = Convert.ToInt32(parameter.GetAttribute(ValueId).AsString());

            // Convert int to a 16 bit binary string.
            // Pad the binary string with zeros if length is less than 16.
            // The binary string will be in the reverse order.
            char[] bitArray = Convert.ToString(intValue, 2).PadLeft(16, '0').ToCharArray();
            // Reverse the binary string, so we can read them in correct order.
            Array.Reverse(bitArray);

            string brh = "BRH";
            // Copies bits 0 to 2 as "0" or "1" strings into the UserFactoryValue of BRH0, BRH1 and
            // BRH2. The ModifiedFS property cleared in each pass belongs to BRH itself, so the
            // same flag is set to false three times.
            for (int i = 0; i <= 2; i++)
            {
                this.ramConf?.GetParameter(brh + i.ToString())?.GetAttribute(Userfactoryvalue)?.ChangeFrom(this, bitArray[i].ToString());
                brhParameter?.GetAttribute(ValueId)?.GetProperty(Modifiedfs)?.ChangeFrom(this, false);
            }

            // Finally stores the whole integer as BRH's factory value and writes the same number
            // back as its current value.
            parameter?.GetAttribute(Userfactoryvalue)?.ChangeFrom(this, intValue);
            parameter?.GetAttribute(ValueId)?.ChangeFrom(this, intValue);
        }

        /// <summary>
		/// Customize screen setting, according to the type of modification needed
		/// </summary>
		/// <param name="modalResult"></param>
		/// <returns></returns>
		private bool ShowCustomizeScreen(ref CustomizeFactorySettingsScreen.ModalResult modalResult)
        {
            // Outcomes: a standard pick with bModifyOEM set shows the =S= confirmation and clears
            // the flag. A standard pick without the flag proceeds with no confirmation. A first
            // OEM pick sets the flag and shows the OEM confirmation. A later OEM pick shows the
            // modify-OEM screen. Any other result returns false.
            bool bShow = false;

            // The preset mode is the only user datum sent, and the user's choice comes back in its
            // place.
            modalResult = CustomizeFactorySettingsScreen.ShowModal(this.kernel, new object[] { modalResult });
            if (modalResult == CustomizeFactorySettingsScreen.ModalResult.mrOkS)
            {
               if (bModifyOEM)
               {
                    ConfirmSchFactorySettingsScreen.ModalResult modalResult1 = ConfirmSchFactorySettingsScreen.ShowModal(this.kernel, new object[0]);
                    bShow = modalResult1 == ConfirmSchFactorySettingsScreen.ModalResult.mrOk;
                    bModifyOEM = false;
                    return bShow;
                }
                else
                {
                    bShow = true;
                    return bShow;
                }

            }
            else if (modalResult == CustomizeFactorySettingsScreen.ModalResult.mrOkOem)
            {
                if (!bModifyOEM)
                {
                    bModifyOEM = true;
                    ConfirmOEMFactorySettingsScreen.ModalResult modalResult1 = ConfirmOEMFactorySettingsScreen.ShowModal(this.kernel, new object[0]);
                    bShow = modalResult1 == ConfirmOEMFactorySettingsScreen.ModalResult.mrOk;
                    return bShow;
                }
                else
                {

                    bModifyOEM = true;
                    ModifyOEMFactorySettingsScreen.ModalResult modalResult2 = ModifyOEMFactorySettingsScreen.ShowModal(this.kernel, new object[0]);
                    bShow = modalResult2 == ModifyOEMFactorySettingsScreen.ModalResult.mrOk;
                    return bShow;
                }
            }

            return bShow;
        } // private bool ShowCustomizeScreen(ref CustomizeFactorySettingsScreen.ModalResult modalResult)

        /// <summary>
		/// Applies the selected factory settings mode and sets the resulting message.
		/// </summary>
		private void Customize()
        {
            // Each mode runs the online step first and the offline step only if it succeeds.
            // Error1027 marks an online failure, Error1026 an offline one, and Error1025 a mode
            // that is neither.
            switch (factorySettingsMode)
            {
                case CommunicationUtilities.FactorySettingsMode.ZallanexMode://STANDARD
                    if (this.ActiveZallanexModeOnline())
                    {
                        if (this.ActiveZallanexModeOffline())
                        {
                            this.m_ErrorMessage = ATV320FactorySettings.Properties.Resources.ErrorNoError; ;
                            this.messageType = DialogMessageType.Information;

                        }
                        else
                        {
                            this.m_ErrorMessage = "Error1026";
                            this.messageType = DialogMessageType.Error;
                        }

                        
                    }
                    else 
                    {
                        this.m_ErrorMessage = "Error1027";
                        this.messageType = DialogMessageType.Error;
                    }
                    

                    break;

                case CommunicationUtilities.FactorySettingsMode.OEMMode://OEM
                    // BRH bits are copied into the BRH0 to BRH2 factory values before anything is
                    // sent, so they stay changed even if the online step fails.
                    this.BrhParameterOemSetting(this.brhParameter);
                    if (this.ActiveOEMModeOnline())
                    {
                        if (this.ActiveOEMModeOffline())
                        {
                            this.messageType = DialogMessageType.Information;
                            this.m_ErrorMessage = ATV320FactorySettings.Properties.Resources.ErrorNoError;
                        }
                        else
                        {
                            this.m_ErrorMessage = "Error1026";
                            this.messageType = DialogMessageType.Error;
                        }

                        
                    }
                    else
                    {
                        this.m_ErrorMessage = "Error1027";
                        this.messageType = DialogMessageType.Error;
                    }

                    break;

                default:
                    this.m_ErrorMessage = "Error1025";
                    this.messageType = DialogMessageType.Error;
                    break;
            } // switch (factorySettingsMode)
        } // private void Customize()

        /// <summary>
        /// Returns true with no writes when the drive is not online. Online, it runs in order: set
        /// CGTY to CUS, back up the RAM configuration, write FRY, write SCS, then read CGTY. Each
        /// step runs only when the previous reply holds true in slot 0. The result comes from
        /// whichever reply tagArray holds last, so the first failing step decides it.
        /// </summary>
        private bool ActiveOEMModeOnline()
        {

            bool bOk = true;
            object[] tagArray;

            if (this.factorySettingsOnline.IsOnline())
            {
                tagArray = this.factorySettingsOnline.ExecuteFactorySettingsService(FactorySettingsOnline.FactorySettingsOnlineMode.SetCGTYParameterCUS);
                if ((tagArray != null) && (tagArray.Length != 0) && ((Boolean)tagArray[0]))
                {
                    tagArray = this.factorySettingsOnline.ExecuteFactorySettingsService(FactorySettingsOnline.FactorySettingsOnlineMode.BackupRAMConfiguration);
                    if ((tagArray != null) && (tagArray.Length != 0) && ((Boolean)tagArray[0]))
                    {
                        // Write parameter (FRY = OEM Factory setting mode)
                        tagArray = this.factorySettingsOnline.ExecuteFactorySettingsService(FactorySettingsOnline.FactorySettingsOnlineMode.SetFRYParameter);

                        if ((tagArray != null) && (tagArray.Length != 0) && ((Boolean)tagArray[0]))
                        {
                            // Write parameter (SCS = Factory setting selection)
                            tagArray = this.factorySettingsOnline.ExecuteFactorySettingsService(FactorySettingsOnline.FactorySettingsOnlineMode.SetSCSParameter);
                            if ((tagArray != null) && (tagArray.Length != 0) && ((Boolean)tagArray[0]))
                            {
                                // Check if parameter (CGTY = Factory settings mode) values are set to zallanex mode.
                                tagArray =
                                    this.factorySettingsOnline.ExecuteFactorySettingsService(FactorySettingsOnline.FactorySettingsOnlineMode.ReadCGTYParameter);
                                if ((tagArray != null) && (tagArray.Length != 0) && ((Boolean)tagArray[0]))
                                {
                                    // Handle the parameter returned from Remote Discovery.
                                    // This is due to a difference in Endianess between STM and IMX.
                                    Array.Reverse((byte[])tagArray[1]);
                                    // BitConverter decodes in the host byte order. For example,
                                    // reply bytes {0x00, 0x0A} reversed to {0x0A, 0x00} decode as
                                    // 0x000A on a little-endian host.
                                    UInt16 cgtyValue = BitConverter.ToUInt16(((byte[])tagArray[1]), 0);

                                    // OEM is written only when CGTY reads as _ZallanexModeValue.
                                    // For any other value the successful read reply is kept, so
                                    // the method still returns true without writing OEM.
                                    if (cgtyValue == CommunicationUtilities._ZallanexModeValue)
                                    {
                                        tagArray = this.factorySettingsOnline.ExecuteFactorySettingsService(FactorySettingsOnline.FactorySettingsOnlineMode.SetCGTYParameterOEM);
                                    }
                                    

                                }
                                
                            }
                        }
                    }
                }
                bOk = ((tagArray != null) && (tagArray.Length != 0) && ((Boolean)tagArray[0]));


                // The failure message is set here as well as in Customize, so either path leaves
                // Error1027.
                if (!bOk)
                {
                    this.m_ErrorMessage = "Error1027";
                    this.messageType = DialogMessageType.Error;
                }
            }

            return bOk;
        }

        /// <summary>
        /// Returns true with no writes when the drive is not online. Online, bOk starts false and
        /// the steps chain on true replies. The steps are: set CGTY to CUS, save RAM to a temporary
        /// copy, run the standard factory settings on the drive, back up RAM, restore the saved
        /// values, download, then copy the current configuration to the current EEPROM
        /// configuration. An exception gives false without setting the message; Customize then sets
        /// Error1027.
        /// </summary>
        private bool ActiveZallanexModeOnline()
        {
            bool bOk = true;

            try
            {
                if (this.factorySettingsOnline.IsOnline())
                {
                    // for zallanex mode
                    bOk = false;
                    object[] tagArray = this.factorySettingsOnline.ExecuteFactorySettingsService(FactorySettingsOnline.FactorySettingsOnlineMode.SetCGTYParameterCUS);
                    if ((tagArray != null) && (tagArray.Length != 0) && ((Boolean)tagArray[0]))
                    {
                        // Save RAM values in Dictionary and Files.
                        ((ISystemDevice)systemDevice).ApplyFactorySettings(XMLFactorySettings._GetFactorySettingXML(XMLFactorySettings.FactorySettingsCopyMode.SaveRamToRamTmp));

                        // Restore the RAM configuration from the zallanex mode factory settings.
                        tagArray = this.factorySettingsOnline.ExecuteFactorySettingsService(FactorySettingsOnline.FactorySettingsOnlineMode.ExecuteZallanexFactorySettings);
                        if ((tagArray != null) && (tagArray.Length != 0) && ((Boolean)tagArray[0]))
                        {
                            // Save RAM configuration to all the configurations.
                            tagArray = this.factorySettingsOnline.ExecuteFactorySettingsService(FactorySettingsOnline.FactorySettingsOnlineMode.BackupRAMConfiguration);

                            if ((tagArray != null) && (tagArray.Length != 0) && ((Boolean)tagArray[0]))
                            {
                                // Restore Original RAM values from Dictionary and Files.
                                ((ISystemDevice)systemDevice).ApplyFactorySettings(XMLFactorySettings._GetFactorySettingXML(XMLFactorySettings.FactorySettingsCopyMode.RestoreRamFromRamTmp));

                                // If the download fails, tagArray is cleared so the line below
                                // reports failure.
                                bOk = this.LaunchDownload(systemDevice);
                                if (bOk)
                                {
                                    tagArray = this.factorySettingsOnline.ExecuteFactorySettingsService(FactorySettingsOnline.FactorySettingsOnlineMode.CopyCurrentConfigurationToEEPROMCurrentConfiguration);
                                }
                                else
                                {
                                    tagArray = null;
                                }
                            }
                        }
                    }
                    bOk = ((tagArray != null) && (tagArray.Length != 0) && ((Boolean)tagArray[0]));


                    if (!bOk)
                    {
                        this.m_ErrorMessage = "Error1027";
                        this.messageType = DialogMessageType.Error;
                    }
                }
            }
            catch (Exception)
            {
                bOk = false;
            }

            return bOk;
        }

        /// <summary>
        /// Visits the device tree depth first. A device without the CustomizeFCSDownload service
        /// counts as success, one whose init fails yields {false}, and a null reply leaves true.
        /// Children are combined with &amp;=, so one failure makes the whole result false while
        /// every child is still tried. An exception in a device's own call returns false and skips
        /// its children.
        /// </summary>
        private bool LaunchDownload(IDeviceBrick device)
        {
            bool bOk = true;

            try
            {
                if (device.SynchronousServiceExists("CustomizeFCSDownload"))
                {
                    object result_of_custom_download = device.InitSynchronousDeviceService("CustomizeFCSDownload") ? device.ExecuteSynchronousDeviceService("CustomizeFCSDownload", null) : new object[] { false };
                    if (result_of_custom_download != null)
                    {
                        object[] result_array = (object[])result_of_custom_download;
                        if ((result_array != null) && (result_array.Length != 0))
                        {
                            bOk = (bool)result_array[0];
                        }
                        else
                        {
                            bOk = false;
                        }
                    }
                }

                //let's recursively scan all the children devices
                foreach (IDeviceBrick child in device.SubDevices.Values)
                {
                    bOk &= LaunchDownload(child);
                }
            }
            catch(Exception)
            {
                bOk = false;
            }

            return bOk;
        }

        /// <summary>
        /// Sets CGTY to OEM in the model and copies the OEM group's exclusion value into the
        /// general group. With consistency disabled, it then applies the copy modes that save the
        /// OEM settings, menu and visibility and mark OEM active. A brick of another type, or
        /// consistency that cannot be disabled, gives false with Error1026. An exception gives
        /// false without changing the message.
        /// </summary>
        private bool ActiveOEMModeOffline()
        {
            bool blReturn = false;
            try
            {
                this.factorySettingsModeAttribute.ChangeFromString(this, "OEM");
                if (pmBrick != null)
                {
                    IAttribute attrGroupIFS = (IAttribute)this.pmBrick.GetElement(FACTORYSETTINGSEXCLUSIONGROUPFS);
                    IAttribute attrGroupIFSOEM = (IAttribute)this.pmBrick.GetElement(FACTORYSETTINGSEXCLUSIONGROUPOEM);
                    if (attrGroupIFSOEM != null)
                    {
                        string value = attrGroupIFSOEM.AsString();
                        attrGroupIFS.ChangeFromString(this, value);
                    }

                }
                if (this.pmBrick is ATV320ParametersManagerBrick)
                {
                    ATV320ParametersManagerBrick apm = this.pmBrick as ATV320ParametersManagerBrick;
                    if (apm.DisableConsistency())
                    {
                        ((ISystemDevice)systemDevice).ApplyFactorySettings(XMLFactorySettings._GetFactorySettingXML(XMLFactorySettings.FactorySettingsCopyMode.SaveAsOEMFactorySettings));
                        // Takes effect only if CGTY still reads CUS after the change to OEM above;
                        // it sets OEM again and repeats the save.
                        if (this.factorySettingsModeAttribute.AsString().Equals("CUS"))
                        {
                            this.factorySettingsModeAttribute.ChangeFromString(this, "OEM");
                            ((ISystemDevice)systemDevice).ApplyFactorySettings(XMLFactorySettings._GetFactorySettingXML(XMLFactorySettings.FactorySettingsCopyMode.SaveAsOEMFactorySettings));
                        }
                        XMLFactorySettings.ApplyFactorySettings(systemDevice, XMLFactorySettings.FactorySettingsCopyMode.SaveAsOEMFactorySettingsMyMenu);
                        XMLFactorySettings.ApplyFactorySettings(systemDevice, XMLFactorySettings.FactorySettingsCopyMode.SaveAsOEMFactorySettingsVisibility);
                        ((ISystemDevice)systemDevice).ApplyFactorySettings(XMLFactorySettings._GetFactorySettingXML(XMLFactorySettings.FactorySettingsCopyMode.OEMFactorySettingsActive));
                        XMLFactorySettings.ApplyFactorySettings(systemDevice, XMLFactorySettings.FactorySettingsCopyMode.OEMFactorySettingsActiveMyMenu);
                        XMLFactorySettings.ApplyFactorySettings(systemDevice, XMLFactorySettings.FactorySettingsCopyMode.OEMFactorySettingsActiveVisibility);
                        blReturn = true;
                        // Consistency is re-enabled only after every copy mode in this branch has
                        // been applied.
                        apm.EnableConsistency();
                    }
                    else
                    {
                        m_ErrorMessage = "Error1026";
                        this.messageType = DialogMessageType.Error;
                    }
                }
                else
                {
                    this.m_ErrorMessage = "Error1026";
                    this.messageType = DialogMessageType.Error;
                }
            }
            catch (System.Exception)
            {
                blReturn = false;
            }
            return blReturn;
        }

        /// <summary>
        /// Applies the standard mode in the offline model. With consistency disabled, it sets CGTY
        /// to CUS and copies the =S= group's exclusion value into the general group. It then
        /// applies the copy modes that mark the standard settings active, menu and visibility, with
        /// no save step. Unlike the OEM path, CGTY changes only after consistency is disabled.
        /// Failures follow the same rules as ActiveOEMModeOffline.
        /// </summary>
        private bool ActiveZallanexModeOffline()
        {
            bool blReturn = false;
            try
            {
                if (this.pmBrick is ATV320ParametersManagerBrick)
                {
                    ATV320ParametersManagerBrick apm = this.pmBrick as ATV320ParametersManagerBrick;
                    if (apm.DisableConsistency())
                    {
                        this.factorySettingsModeAttribute.ChangeFromString(this, "CUS");
                        IAttribute attrGroupIFS = (IAttribute)this.pmBrick.GetElement(FACTORYSETTINGSEXCLUSIONGROUPFS);
                        IAttribute attrGroupIFSCustomer = (IAttribute)this.pmBrick.GetElement(FACTORYSETTINGSEXCLUSIONGROUPCUS);
                        string value = attrGroupIFSCustomer.AsString();
                        attrGroupIFS.ChangeFromString(this, value);
                        ((ISystemDevice)systemDevice).ApplyFactorySettings(XMLFactorySettings._GetFactorySettingXML(XMLFactorySettings.FactorySettingsCopyMode.ZallanexFactorySettingsActive));
                        XMLFactorySettings.ApplyFactorySettings(systemDevice, XMLFactorySettings.FactorySettingsCopyMode.ZallanexFactorySettingsActiveMyMenu);
                        XMLFactorySettings.ApplyFactorySettings(systemDevice, XMLFactorySettings.FactorySettingsCopyMode.ZallanexFactorySettingsActiveVisibility);

                        blReturn = true;
                        apm.EnableConsistency();
                    }
                    else
                    {
                        m_ErrorMessage = "Error1026";
                        this.messageType = DialogMessageType.Error;
                    }
                }
                else
                {
                    this.m_ErrorMessage = "Error1026";
                    this.messageType = DialogMessageType.Error;
                }
            }
            catch (System.Exception)
            {
                blReturn = false;
            }
            return blReturn;
        }
        #endregion
    }
}
