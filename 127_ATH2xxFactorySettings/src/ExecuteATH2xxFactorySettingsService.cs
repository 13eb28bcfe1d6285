#region Using

using System;
using System.Collections.Generic;
using System.Threading;

using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;

using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;

using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;

using RENLAVO.ProtMgr.Architecture;

using DD.FM.Architecture;

using ATH2xxParametersManager;

using ATH2xxExeFactorySettings.Properties;

using ATH2xxFactorySettings;

using ATV320FactorySettings;

using ATH2xxFunctionsTools;

using GUIDeviceLibrary.SafetyPopup;

#endregion

namespace ATH2xxFactorySettings
{
	/// <summary>
	/// Function service that restores the drive factory settings.
	/// </summary>
	internal class ExecuteATH2xxFactorySettingsService : RENLAVO.SysDev.Device.FunctionService
	{
		#region Fields
		
		private const string _ServiceId = "ExecuteATH2xxFactorySettingsService";
		private const string _functionalModelId = "ExecuteATH2xxFactorySettingsService";		// need to change the one automatically generated in order to use the same as the parent class.
        readonly SafetyMessages safetyMsgs = new SafetyMessages();
		//
		// Common with ConfigFM - Retrieval -
		private const string PARAMETER_VALUES_TO_UPDATE_FROM_DRIVE_GROUP = "ParameterValuesToUpdateFromDrive";

		private const string BRICK_PATH = @"ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string MODEL_ID = "DeviceParameters";
        private const string CONFIGURATION_ID = "RAM";
        private const string PARAMETER_ID = "CGTY";
        private const string VALUE_ID = "Value";
        private const string FCS_PARAMETER_ID = "FCS";
        private const string ATTRIBUTE_VALUE = "Value";
        
        private const string WARNINGLABEL_PATH = "MDL#Environment|CFG#DTMStatusBar|PRM#WarningMessage_Area|ATB#label.Text";
        private ParametersManager.Valorizations.Attributes.StringAttribute warningLabelAttribute = null;

        private const string CNFS_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#CNFS|ATB#Value";
        
        private const string CURRENTOPERATION_LABEL = "MDL#Environment|CFG#DTMStatusBar|PRM#CurrentOperation_Area|ATB#label.Text";
        private ParametersManager.Valorizations.Attributes.StringAttribute currentOperationLabelAttribute = null;

		private ParametersManagerBrick pmBrick;
		private IAttribute downloadStatus;
        private const string CONFIGURATION_DOWNLOAD_PATH = "MDL#DeviceParameters|CFG#ConfDownload|PRM#DownloadStatus|ATB#Value";

        private const string CGTY_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#CGTY|ATB#Value";
        private IAttribute CGTY_Attribute;

        private IParameter ParameterFRY;
        private bool bATVLogicProgExists = false;

        const string WRITE_PARAM_SYNCHRO_SERVICE_ID = "WriteSynchronizedParameter";
        /// <summary>
        /// Upper limit of addresses per NonConsecutiveRead request.
        /// </summary>
        const int READ_NON_CONSECUTIVE_NBER_PARAM_MAX = 24;

        // MPTS multiple
        private const string MPTSValueAttributePath = "MDL#Environment|CFG#MotorReferenceMapping|PRM#MPTS|ATB#value";
        private const string MPTS_None = "-1";
        private const string MPTS_FactorySettingsValue = "0";

		#endregion
		
		#region Constructors
		
		/// <summary>
		/// ExecuteATH2xxFactorySettingsService constructor.
		/// Here, we just instantiate the function service without any parameter.
		/// </summary>
		public ExecuteATH2xxFactorySettingsService(IArchitectureElement serviceOwner) : base(_ServiceId, _functionalModelId, serviceOwner)
		{
			if (serviceOwner != null)
			{
				// If the owner is not a DeviceBrick, systemDevice, protocolsManager and
				// functionManager all stay null.
				var t_ownerBrick = serviceOwner as DeviceBrick;
				if (t_ownerBrick != null)
				{
					systemDevice = GetRootDevice(t_ownerBrick);
				}

                if (systemDevice != null)
                {
                	protocolsManager = systemDevice.ProtocolsManager;
                    functionModelId = _functionalModelId;
					functionManager = systemDevice.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>("ATH2xx#FunctionModule#FunctionModule.DD.UserFunctions");
                }
			}
			
			// The dialog gets this same option instance, and FactoryImpact and the group steps
			// read the choices from it afterwards.
			m_FactorySettingsOption = new ATH2xxFactorySettingOption();
			
			m_ErrorMessage = Resources.ErrorNoError;
            messageType = DialogMessageType.Information;
            defaultFCSDefine = false;
		}

        /// <summary>
        /// Gets the root device.
        /// </summary>
        /// <param name="_deviceBrick"></param>
        /// <returns></returns>
        protected IDeviceBrick GetRootDevice( DeviceBrick _deviceBrick )
        {
            IDeviceBrick _parentBrick = _deviceBrick;
            // Stops at a device with no parent, or at one that is its own parent, and returns that
            // device.
            while( (_parentBrick.ParentDevice != null) && (_parentBrick.ParentDevice != _parentBrick) )
            {
                _parentBrick = _parentBrick.ParentDevice;
            }

            return _parentBrick;
        }

		#endregion
		
		/// <summary>
		/// Method launched before executing the service.
		/// </summary>
		/// <param name="arguments">We expect no argument, it is why, even if arguments.length is equal to 0,
		/// we initialize the parameters (e.g. to 'String.Empty' for 'config').</param>
		/// <returns>The result of the pre-execution step.</returns>
		public override bool BeforeRun(params object[] arguments)
		{
			// A new online helper is made on each run with the current kernel.
			factorySettingsOnline = new FactorySettingsOnline(kernel, systemDevice);

			// Any caller arguments are dropped; the base class always gets a single empty string.
			return base.BeforeRun(new object[] { String.Empty });
		}

        /// <summary>
        /// Defines the zallanex fcs param.
        /// </summary>
        /// <returns></returns>
        public bool DefineZallanexFCS()
        {
            try
            {
                CGTY_Attribute = pmBrick.parameterManagerPort.GetElement(CGTY_PARAMETER_PATH) as IAttribute;
                // Only the "CUS" value triggers the two FCS copies, FCS_ZALLANEX first and then
                // FCS; any exception is turned into false.
                if (CGTY_Attribute != null && CGTY_Attribute.AsString() == "CUS")
                {
                    XMLFactorySettings.ApplyFactorySettings(systemDevice, XMLFactorySettings.FactorySettingsCopyMode.FCS_ZALLANEX);
                    XMLFactorySettings.ApplyFactorySettings(systemDevice, XMLFactorySettings.FactorySettingsCopyMode.FCS);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

		/// <summary>
		/// Main method, that restores the factory settings of the drive.
		/// </summary>
		/// <returns>'true' if the factory settings are successful, else 'false'.</returns>
		protected override bool ExecuteFunction()
		{
			m_bResult = true;
            bool ok = false;
            PleaseDialogBoxManager wait = null;

			pmBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(BRICK_PATH);

            if (pmBrick != null)
            {
                downloadStatus = pmBrick.parameterManagerPort.GetElement(CONFIGURATION_DOWNLOAD_PATH) as IAttribute;

                // If the MPTS value is not the factory one, the bundle safety popup is shown instead of the default one
                IAttribute mpts = systemDevice.ExtraDataParametersManager.GetAttribute(MPTSValueAttributePath);
                // When the MPTS attribute is absent no safety popup is shown, ok stays false, and
                // the method returns true without resetting anything.
                if( mpts != null )
                {
                    // Both "-1" and "0" get the standard safety screen; any other MPTS value gets
                    // the bundle screen. Only a first returned element of "1" counts as
                    // confirmation.
                    if( mpts.AsString() == MPTS_None || mpts.AsString() == MPTS_FactorySettingsValue )
                    {
                        // displays the default safety popup
                        object[] param = functionManager.DisplayComplexDialogBoxNoBorder( "SafetyScreenId", new object[] { "Standard" } );
                        if( param != null && ( param[0].ToString() == "1" ) )
                        {
                            ok = true;
                        }
                    }
                    else
                    {
                        // displays the bundle safety popup
                        object[] param = functionManager.DisplayComplexDialogBoxNoBorder( "SafetyScreenId", new object[] { "Bundle" } );
                        if( param != null && ( param[0].ToString() == "1" ) )
                        {
                            ok = true;
                        }
                    }
                }

                if( ok )
                {
					#region Open FactorySettings data window

                    ok = ok && ( ATH2xxFactorySettingsMainPanel.ShowModal( kernel, new object[] { m_FactorySettingsOption } ) == ATH2xxFactorySettingsMainPanel.ModalResult.mrOk );

					#endregion

					if (ok && downloadStatus != null)
					{
						// Holds the monitor of the download-status attribute instance for the
						// whole reset, so any other thread locking that same instance waits until
						// the reset is done.
						lock (downloadStatus)
						{
							#region FRY checksum computing

							bATVLogicProgExists = false;
							
							// This also loads CGTY_Attribute, which ExecuteFactorySettingsOffline
							// later reads without looking it up again.
							if ( ShouldATVLogicReset() )
							{
								bATVLogicProgExists = CheckATVLogicProgramExists();
								// Answering Yes to the ATV Logic warning aborts before anything is
								// written and returns false. Answering No goes on, and the program
								// is later removed in ExecuteFactorySettingsOffline.
								if( bATVLogicProgExists && ( WarnOnResetATVLogicProgram() == DD.FM.MsgBt.Yes ) )
								{
									return false;
								}
							}

							// FRYValue has to be set before the online step and the offline step,
							// because both write it and WriteKEYParamSCH tests it.
							FRYValue = FactoryImpact();

							// Init Progress Bar.
							DeviceBrick deviceBrickCurrent = systemDevice as DeviceBrick;

							// If the root device is not a DeviceBrick, the whole reset is skipped
							// and the method still returns true.
							if (deviceBrickCurrent != null)
							{
                                //Setup wait panel

                                wait = new PleaseDialogBoxManager(deviceBrickCurrent);
                                wait.LaunchWaitDialogBox();

                                // Once DefineZallanexFCS succeeds, defaultFCSDefine stays true for
                                // this instance, so the two FCS copies run only on the first run.
                                // A run whose copy threw tries again next time.
                                if ( !defaultFCSDefine )
                                {
                                    defaultFCSDefine = DefineZallanexFCS();
                                }

								// Short-circuit order: the online reset runs only when preparation
								// succeeded, and the selected groups run only when the online step
								// succeeded. When not online, the online step returns true.
								m_bResult = m_bResult && PrepareBeforeFCS();

								m_bResult = m_bResult && ExecuteFactorySettingsOnline();
								if( m_bResult )
                                {
									ExecuteFactorySettingsSelectedGroups();
                                }

                                // Consistency must be handled to be able to calculate back all the consistency linked to nv memory
                                ATH2xxParametersManagerBrick _pmBrick = (ATH2xxParametersManagerBrick)pmBrick;
                                // The read-back runs only if consistency could be disabled, and
                                // the finally block always re-enables it. A failed read-back also
                                // makes the return value false.
                                if ( _pmBrick.DisableConsistency() )
                                {
                                    try
                                    {
                                        // Blocks the calling thread for 3 s while consistency is
                                        // disabled, before the drive values are read back.
                                        Thread.Sleep( 3000 );
                                        m_bResult = UpdateInconsistentParameterValues() && m_bResult;   // Needed for L-Shock motor control to be correct in inonline mode
                                    }
                                    finally
                                    {
                                        _pmBrick.EnableConsistency();
                                    }
                                }

								// Undoes PrepareBeforeFCS by clearing both status labels and
								// setting the suspend flag back to false.
								RetrieveAfterFCS();

                                //Check if the motor electrical identification service is registered
								if( kernel.ServicesManager.SynchronousServiceRegistered( "SetCurrentControlParameters" ) )
								{
                                    //execute the service to make all the control calculations
									kernel.ServicesManager.ExecuteInternalService( "SetCurrentControlParameters" );
								}

                                // Close the wait panel.
                                wait.CloseWaitDialogBox();

								ShowFactorySettingsResult();
							}

							#endregion
						}
                    }
                }
            }
			return m_bResult;
		}

        /// <summary>
        /// Returns true only when CGTY is "CUS" and either all parameters or drive configuration is
        /// selected. Because of the else-if, concernedScope is 0, 1 or 2, never 3.
        /// </summary>
        private bool ShouldATVLogicReset()
        {
            int concernedScope = 0;
            if ( (m_FactorySettingsOption.CpConcernedParameters & ATH2xxFactorySettingOption.eConcernedParameters.cpAllParameters) == ATH2xxFactorySettingOption.eConcernedParameters.cpAllParameters )
            {
                concernedScope |= 1;
            }
            else if ( (m_FactorySettingsOption.CpConcernedParameters & ATH2xxFactorySettingOption.eConcernedParameters.cpDriveConf) == ATH2xxFactorySettingOption.eConcernedParameters.cpDriveConf )
            {
                concernedScope |= 2;
            }
            
            CGTY_Attribute = pmBrick.parameterManagerPort.GetElement(CGTY_PARAMETER_PATH) as IAttribute;
            if ( CGTY_Attribute != null && CGTY_Attribute.AsString() == "CUS" )
            {
                if (concernedScope == 1 ||
                    concernedScope == 2)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Executes the factory settings selected groups.
        /// </summary>
        private void ExecuteFactorySettingsSelectedGroups()
        {
            if ( pmBrick is ATH2xxParametersManagerBrick )
            {
                ATH2xxParametersManagerBrick _pmBrick = pmBrick as ATH2xxParametersManagerBrick;

                // If consistency cannot be disabled, none of the selected groups is applied.
                if ( _pmBrick.DisableConsistency() )
                {
                    try
                    {
                        // Do the factory settings in a predefined order
                        // All param first because we may need them for inconsistencies and inputs
                        if ( (m_FactorySettingsOption.CpConcernedParameters & ATH2xxFactorySettingOption.eConcernedParameters.cpAllParameters) == ATH2xxFactorySettingOption.eConcernedParameters.cpAllParameters )
                        {
                            // The offline reset runs only for the all-parameters option, and
                            // before the EVERYTHING copy.
                            m_bResult = m_bResult && ExecuteFactorySettingsOffline();
                            XMLFactorySettings.ApplyFactorySettings(systemDevice, XMLFactorySettings.FactorySettingsCopyMode.EVERYTHING);
                        }

                        if ( (m_FactorySettingsOption.CpConcernedParameters & ATH2xxFactorySettingOption.eConcernedParameters.cpDriveConf) == ATH2xxFactorySettingOption.eConcernedParameters.cpDriveConf )
                        {
                            XMLFactorySettings.ApplyFactorySettings(systemDevice, XMLFactorySettings.FactorySettingsCopyMode.ONLY_DRIVE_PARAMS);
                        }

                        if ( (m_FactorySettingsOption.CpConcernedParameters & ATH2xxFactorySettingOption.eConcernedParameters.cpMotorControl) == ATH2xxFactorySettingOption.eConcernedParameters.cpMotorControl )
                        {
                            XMLFactorySettings.ApplyFactorySettings(systemDevice, XMLFactorySettings.FactorySettingsCopyMode.ONLY_REPLACABLE_PARAMS_MC);
                        }

                        if ( (m_FactorySettingsOption.CpConcernedParameters & ATH2xxFactorySettingOption.eConcernedParameters.cpCommunication) == ATH2xxFactorySettingOption.eConcernedParameters.cpCommunication )
                        {
                            XMLFactorySettings.ApplyFactorySettings(systemDevice, XMLFactorySettings.FactorySettingsCopyMode.ONLY_REPLACABLE_PARAMS_COMMUNICATION);
                        }

                        if ( (m_FactorySettingsOption.CpConcernedParameters & ATH2xxFactorySettingOption.eConcernedParameters.cpDisplayConf) == ATH2xxFactorySettingOption.eConcernedParameters.cpDisplayConf )
                        {
                            ATH2xxParametersManagerBrick _brick = pmBrick as ATH2xxParametersManagerBrick;
                            if ( _brick != null )
                            {
                                _brick.ResetMyMenuParameters();
                            }

                            // Display configuration resets PCD to 0 itself, before the three XML
                            // copies.
                            deviceModel = pmBrick?.GetModel( MODEL_ID );
                            ramConfiguration = deviceModel?.GetConfiguration( CONFIGURATION_ID );
                            ParametersManager.Valorizations.Attributes.IExtendedAttribute pcdValue = ramConfiguration?.GetParameter( "PCD" )?.GetAttribute( "Value" );
                            if ( pcdValue != null )
                            {
                                pcdValue.ChangeFrom( this, 0 );
                            }

                            // Menu / Software, Pr + Xv and display settings
                            XMLFactorySettings.ApplyFactorySettings( systemDevice, XMLFactorySettings.FactorySettingsCopyMode.ONLY_MENU_SOFTWARE );
                            XMLFactorySettings.ApplyFactorySettings( systemDevice, XMLFactorySettings.FactorySettingsCopyMode.ONLY_PR_XV );
                            XMLFactorySettings.ApplyFactorySettings( systemDevice, XMLFactorySettings.FactorySettingsCopyMode.ONLY_DISPLAY_SETTINGS );
                        }
                    }
                    finally
                    {
                        _pmBrick.EnableConsistency();
                    }
                }
            }
        } // ExecuteFactorySettingsSelectedGroups

		/// <summary>
		/// Retrieve after FCS
		/// </summary>
		/// <returns></returns>
		private bool RetrieveAfterFCS()
		{
			try
			{
				// ParameterStop
				if ( parameterStopAttribute != null )
				{
					parameterStopAttribute.ChangeFrom( this, false );
				}

                // Update label warning
                ParametersManager.Valorizations.Attributes.StringAttribute getAttribute = systemDevice.ExtraDataParametersManager.GetAttribute(WARNINGLABEL_PATH) as ParametersManager.Valorizations.Attributes.StringAttribute;
                if (getAttribute != null)
                {
                	warningLabelAttribute = getAttribute;
                }
                //label textbox
                warningLabelAttribute.ChangeFromString(this, " ");

                // Update label warning
                ParametersManager.Valorizations.Attributes.StringAttribute getCurrentOperationAttribute = systemDevice.ExtraDataParametersManager.GetAttribute(CURRENTOPERATION_LABEL) as ParametersManager.Valorizations.Attributes.StringAttribute;
                if (getCurrentOperationAttribute != null)
                {
                    currentOperationLabelAttribute = getCurrentOperationAttribute;
                }
                //label textbox
                currentOperationLabelAttribute.ChangeFromString(this, " ");
			}
			catch
			{
				return false;
			}

			return true;
		}

        /// <summary>
        /// Prepare before FCS
        /// </summary>
        /// <returns></returns>
        private bool PrepareBeforeFCS()
        {
            try
            {
                // The warning label is set only when online, but the current-operation label is
                // always set.
                if (factorySettingsOnline.IsOnline())
                {
                    // Update label warning
                    ParametersManager.Valorizations.Attributes.StringAttribute getAttribute = systemDevice.ExtraDataParametersManager.GetAttribute(WARNINGLABEL_PATH) as ParametersManager.Valorizations.Attributes.StringAttribute;
                    if (getAttribute != null)
                    {
                		warningLabelAttribute = getAttribute;
                    }
                    //label textbox
                    warningLabelAttribute.ChangeFromString(this, Resources.FCSWarningLabel);
                }
                
                // Update label warning
                ParametersManager.Valorizations.Attributes.StringAttribute getCurrentOperationAttribute = systemDevice.ExtraDataParametersManager.GetAttribute(CURRENTOPERATION_LABEL) as ParametersManager.Valorizations.Attributes.StringAttribute;
                if (getCurrentOperationAttribute != null)
                {
                    currentOperationLabelAttribute = getCurrentOperationAttribute;
                }
                //label textbox
                currentOperationLabelAttribute.ChangeFromString(this, Resources.FCSCurrentOperationLabel);
                
                // ParameterStop
                string parameterStopPath = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#FCSStates|PRM#suspendDuringFCS|ATB#value";
                DeviceBrick localDevice = systemDevice as DeviceBrick;
                if (localDevice != null)
                {
					//In some cases, our extraDataParametersManager is empty and we can't get the "attribute" (because we don't
					//have the usefull xml file) so we check if the var is != null
                    parameterStopAttribute = (ParametersManager.Valorizations.Attributes.BooleanAttribute)(localDevice != null ? localDevice.extraDataParametersManager.GetAttribute(parameterStopPath) : null);;
                }
                if (parameterStopAttribute != null)
                {
                    parameterStopAttribute.ChangeFrom(this, true);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

		/// <summary>
		/// Execute the online factory settings
		/// </summary>
		/// <returns></returns>
		private bool ExecuteFactorySettingsOnline()
		{
			bool result = true;
			m_ErrorMessage = Resources.ErrorNoError;
            messageType = DialogMessageType.Information;
            if (factorySettingsOnline.IsOnline())
            {
                // FRY is written to the model and to the drive before the factory-settings service
                // runs. Its return value does not affect result.
                WriteFRYParamOnline(FRYValue);

                // Only the customer and factory zones are handled; any other mode is reported as
                // an online error. When the drive is not online, the method returns true with the
                // message left at ErrorNoError.
                switch (factorySettingsOnline.GetFactorySettingsMode())
                {
                    case CommunicationUtilities.FactorySettingsMode.CUSTOMER_ZONE:

                        object[] resultTabCustomer = factorySettingsOnline.ExecuteFactorySettingsService(FactorySettingsOnline.FactorySettingsOnlineMode.FACTORY_SETTINGS_USER_ZONE);
                        // A null reply, an empty reply or a false first element counts as failure.
                        // A first element that is not a bool throws InvalidCastException.
                        if ((resultTabCustomer == null) || (resultTabCustomer.Length == 0) || ((bool)resultTabCustomer[0] == false))
                        {
                            m_ErrorMessage = Resources.ErrorOnlineFactorySettings;
                            messageType = DialogMessageType.Error;
                            result = false;
                        }

                        break;
                    case CommunicationUtilities.FactorySettingsMode.FACTORY_ZONE:

                        object[] resultTabFactory = factorySettingsOnline.ExecuteFactorySettingsService(FactorySettingsOnline.FactorySettingsOnlineMode.FACTORY_SETTINGS_FACTORY_ZONE);
                        if ((resultTabFactory == null) || (resultTabFactory.Length == 0) || ((bool)resultTabFactory[0] == false))
                        {
                            m_ErrorMessage = Resources.ErrorOnlineFactorySettings;
                            messageType = DialogMessageType.Error;
                            result = false;
                        }

                        break;
                    default:

                        m_ErrorMessage = Resources.ErrorOnlineFactorySettings;
                        messageType = DialogMessageType.Error;
                        result = false;

                        break;
                }
            }
			
            return result;
		}

        /// <summary>
        /// Update Inconsistent Parameter Values
        /// </summary>
        /// <returns></returns>
        private bool UpdateInconsistentParameterValues()
        {
            // These fields are refreshed on every read-back; a missing configuration, parameter or
            // attribute throws here.
            confModeAttribute = pmBrick.GetModel(MODEL_ID).GetConfiguration("ConfModeInfo").GetParameter("CONFMODE").GetAttribute("Value");
            cnfsParam = pmBrick.GetModel(MODEL_ID).GetConfiguration(CONFIGURATION_ID).GetParameter("CNFS");

            // Read parameter values from drive and refresh the Model.
            IList<IParameter> paramsList = pmBrick.GetModel(MODEL_ID).GetGroup(PARAMETER_VALUES_TO_UPDATE_FROM_DRIVE_GROUP).GetParameters();
            // The first element of the read result is always a boxed bool.
            return (bool)ReadNonConsecutiveParametersAndUpdateModel(paramsList, "UpdateInconsistantParameters")[0];
        }

        /// <summary>
        /// Read Non Consecutive Parameters and update model
        /// </summary>
        /// <param name="paramsList"></param>
        /// <param name="actionId"></param>
        /// <returns></returns>
        protected object[] ReadNonConsecutiveParametersAndUpdateModel(IList<IParameter> paramsList, string actionId)
        {
            object[] readResult = new object[] { true };

            ChangedParameters.Clear();

            // One pass per block of 24, the last one possibly partial, so no NonConsecutiveRead call
            // ever carries more than READ_NON_CONSECUTIVE_NBER_PARAM_MAX addresses. For 50
            // parameters, (50 + 23) / 24 = 3 passes at offsets 0, 24 and 48, and the last pass
            // reads 2. For 48 parameters there are 2 passes, and an empty list gives none.
            int nbLoops = ((int)paramsList.Count + READ_NON_CONSECUTIVE_NBER_PARAM_MAX - 1) / READ_NON_CONSECUTIVE_NBER_PARAM_MAX; // insures there is no trunk of consecutive reads with more the READ_NON_CONSECUTIVE_NBER_PARAM_MAX parameters

            for (ushort loopIndex = 0; loopIndex < nbLoops; loopIndex++)
            {
                int parameterIdxOffset = loopIndex * READ_NON_CONSECUTIVE_NBER_PARAM_MAX;
                ushort[] paramAddresses = GetMbAddressesList(paramsList, parameterIdxOffset);

                // lock the port
                if (protocolsManager.LockProtocol())
                {
                    try
                    {
                        // The reply is expected as [bool ok, object[] items], where each item is
                        // [bool ok, ushort value] for one address.
                        object[] readResultTab = protocolsManager.ExecuteCommunicationService("NonConsecutiveRead", new object[] { (byte)1, (byte)0, actionId, paramAddresses });

                        if (readResultTab == null)
                        {
                            // No result returned by service.
                            readResult = new object[] { false };
                            // A null reply ends all remaining passes and makes the whole read
                            // report false. A reply that is not of length 2, or whose first flag
                            // is false, skips that batch and makes the overall result false too.
                            break;
                        }
                        else
                        {
                            if ((readResultTab != null) && (readResultTab.Length == 2))
                            {
                                if (((bool)readResultTab[0]) == true)
                                {
                                    int readArrayIndex = 0;
                                    object[] readResultResultTab = (object[])readResultTab[1];
                                    for (int i = 0; i < paramAddresses.Length; i++)
                                    {
                                        // Entry i of the reply belongs to
                                        // paramsList[parameterIdxOffset + i]. The reply must hold
                                        // at least as many entries as paramAddresses, in the same
                                        // order.
                                        ParametersManager.Valorizations.Parameters.IParameter paramToChange = paramsList[parameterIdxOffset + i];

                                        object[] itemRead = (object[])readResultResultTab[readArrayIndex];

                                        if ((itemRead != null) && (itemRead.Length == 2))
                                        {
                                            bool st = (bool)itemRead[0];
                                            if (st == true)
                                            {
                                                // Unboxing needs the boxed value to be exactly a
                                                // ushort; any other boxed numeric type throws
                                                // InvalidCastException here.
                                                ushort newValue = (ushort)itemRead[1];
                                                
                                                ChangeParamValue(paramToChange, newValue, systemDevice);
                                            }
                                        }

                                        readArrayIndex++;
                                    }
                                }
                                else
                                {
                                    readResult[0] = false;
                                }
                            }
                            else
                            {
                                readResult[0] = false;
                            }
                        }
                    }
                    finally
                    {
                        protocolsManager.ReleaseProtocolLock();
                    }
                }
                else
                {
                    readResult[0] = false;
                }
            }
            return readResult;
        }

        /// <summary>
        /// Changes the param value.
        /// </summary>
        /// <param name="paramToChange">The param to change.</param>
        /// <param name="newValue">The new value.</param>
        /// <param name="changeOwner">The change owner.</param>
        private void ChangeParamValue( ParametersManager.Valorizations.Parameters.IParameter paramToChange, ushort newValue, RENLAVO.SysDev.Architecture.IDeviceBrick changeOwner )
        {
            // ChangedParameters is cleared at the start of each read, so within one read a
            // parameter listed twice takes only its first read value.
            if ( !ChangedParameters.Contains( paramToChange ) )
            {
                ChangedParameters.Add( paramToChange );

                // A parameter whose "editing" attribute is true keeps its model value, and the
                // value read from the drive is dropped.
                if ( !( paramToChange.GetAttribute( "editing" ) as IAttribute ).AsBoolean() )
                {
                    ( paramToChange.GetAttribute( "Value" ) as IAttribute ).ChangeFrom( changeOwner, newValue );
                }
            }
        }

        private void ChangeMotorParamValue( ParametersManager.Valorizations.Parameters.IParameter paramToChange, ushort newValue, RENLAVO.SysDev.Architecture.IDeviceBrick changeOwner )
        {
        }

        /// <summary>
        /// Gets the mb addresses list.
        /// </summary>
        /// <param name="paramsList">The params list.</param>
        /// <param name="parameterIdxOffset">The parameter idx offset.</param>
        /// <returns></returns>
        private ushort[] GetMbAddressesList(IList<IParameter> paramsList, int parameterIdxOffset)
        {
            int nbParamsToRead = 0;
            // Takes a full block of 24 while more than 24 remain past the offset, otherwise the
            // remainder. With Count 30 at offset 24 this gives 6.
            if (paramsList.Count > parameterIdxOffset + READ_NON_CONSECUTIVE_NBER_PARAM_MAX)
            {
                nbParamsToRead = READ_NON_CONSECUTIVE_NBER_PARAM_MAX;
            }
            else
            {
                nbParamsToRead = paramsList.Count - parameterIdxOffset;
            }

            ushort[] result = new ushort[nbParamsToRead];

            for (int i = 0; i < nbParamsToRead; i++)
            {
                ParametersManager.Valorizations.Parameters.IParameter paramToRead = paramsList[parameterIdxOffset + i];

                IAttribute addressAttribute = null;

                ParametersManager.Valorizations.Attributes.UInt16Attribute mbaddr = paramToRead.GetAttribute("mbAddress") as ParametersManager.Valorizations.Attributes.UInt16Attribute;
                if (mbaddr != null)
                {
                    addressAttribute = mbaddr;
                    // A parameter without a UInt16 "mbAddress" attribute leaves its slot at 0, and
                    // address 0 is still sent in the request.
                    result[i] = (addressAttribute as ParametersManager.Valorizations.Attributes.UInt16Attribute).Value;
                }

            }

            return result;
        }

        /// <summary>
        /// Checks if atv logic program exists.
        /// </summary>
        /// <returns></returns>
        private bool CheckATVLogicProgramExists()
        {
            if ( kernel.ServicesManager.SynchronousServiceRegistered( "AtvLogicCheckIfProgramExistsService" ) )
            {
                // The service must return an object[] whose first element is a bool.
                object[] resultTab = kernel.ServicesManager.ExecuteInternalService( "AtvLogicCheckIfProgramExistsService", new object[] { null } );

                var localResult = (bool)resultTab[0];
                if ( localResult == false )
                {
                    return false;
                }
            }
            else
            {
                // An unregistered service counts as no program present.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Warns on reset atv logic program.
        /// </summary>
        /// <returns></returns>
        private DD.FM.MsgBt WarnOnResetATVLogicProgram()
        {
            DD.FM.MsgConf msgConf = new DD.FM.MsgConf();
            msgConf.title = Resources.FACTORY_SETTINGS_DIALOG_TITLE;
            msgConf.iconType = DD.FM.MsgIco.Question;
            msgConf.buttonsList = DD.FM.MsgStyle.YesNo;

            DD.FM.MsgBt msgBtResult = DD.FM.MsgBt.None;
            List<String> listOfMsgDatas = new List<string>();
            listOfMsgDatas.Add( Resources.WARN_ON_ATVLOGIC_PROGRAM_FOUND );

            var currentDeviceBrick = systemDevice as DeviceBrick;
            if ( currentDeviceBrick != null )
            {
                // With no DeviceBrick root the result stays None, which is not Yes, so the reset
                // goes on.
                msgBtResult = currentDeviceBrick.FunctionManager.DisplayMessageDialogBox( msgConf, listOfMsgDatas );
            }

            return msgBtResult;
        }

		/// <summary>
		/// Executes the factory settings offline
		/// </summary>
		/// <returns></returns>
		private bool ExecuteFactorySettingsOffline()
		{
			bool result = true;
            
            // Write FRY offline
            WriteFRYParamOffline( FRYValue );

			ATH2xxParametersManagerBrick ps3Brick = pmBrick as ATH2xxParametersManagerBrick;
            bool resetOk = true;
            if ( ps3Brick != null)
            {
                if ( ps3Brick.DisableConsistency() )
                {
                    try
                    {
                        // CGTY_Attribute must already have been set by ShouldATVLogicReset or
                        // DefineZallanexFCS; a null value throws here. A value other than "CUS" or
                        // "OEM" skips straight to the two XML copies.
                        if ( CGTY_Attribute.AsString() == "CUS" )
                        {
                            // STA FCS
                            if ( !WriteFCSParamSCH( 64 ) )
                            {
                                result = false;
                            }

                            // KEY - write a 0 into KEY only :
                            if ( !WriteKEYParamSCH() )
                            {
                                result = false;
                            }

                            // Clear "Menu display configuration"
                            ResetPersonalizedParameters();

                            resetOk = ResetFactorySetting( ps3Brick );

                            // remove logic if any
                            if ( bATVLogicProgExists && !( (bool)kernel.ServicesManager.ExecuteInternalService( "AtvLogicRemoveAll", new object[] { null } )[0] ) )
                            {
                                result = false;
                                return result;
                            }
                        }
                        else if ( CGTY_Attribute.AsString() == "OEM" )
                        {
                            if ( !WriteFCSParamOEM( 71 ) )
                            {
                                result = false;
                            }

                            ResetPersonalizedParameters();
                        }
                        XMLFactorySettings.ApplyFactorySettings(systemDevice, XMLFactorySettings.FactorySettingsCopyMode.ONLY_MENU_SOFTWARE);
                        XMLFactorySettings.ApplyFactorySettings(systemDevice, XMLFactorySettings.FactorySettingsCopyMode.ONLY_PR_XV);

                        if ( resetOk )
                        {
                            m_ErrorMessage = Resources.ErrorNoError;
                        }
                        // Reaching this line, the result ignores what the FCS and KEY writes
                        // returned. False comes only from a failed factory reset, a failed logic
                        // removal or from a brick that is not an ATH2xxParametersManagerBrick.
                        result = resetOk;
                    }
                    finally
                    {
                        ps3Brick.EnableConsistency();
                    }
                }
            }
            else
            {
                result = false;
            }

			return result;
		}

        /// <summary>
        /// Reset Attribute of Parameters
        /// </summary>
        /// <param name="ps3Brick"></param>
        private bool ResetFactorySetting( ATH2xxParametersManagerBrick ps3Brick )
        {
            bool result = true;
            try
            {
                ps3Brick.ResetToFactorySettings();
            }
            catch ( Exception )
            {
                result = false;
                m_ErrorMessage = Resources.ErrorZallanex;
                messageType = DialogMessageType.Error;
            }
            return result;
        }

        /// <summary>
        /// Reset personalized parameters.
        /// </summary>
        private void ResetPersonalizedParameters()
        {
            string groupPath    = "PersonalizationParam";
            string paramPath    = "ParamAddress";
            string uiMulti      = "Multiplier";
            string uiDivider    = "Divider";
            string uiOffset     = "Offset";
            string uiLabel      = "CustomizedPrmLabel";
            string uiUnit       = "CustomizedPrmUint";
            string uiSourceCfg  = "UnitCfg";
            string attribute    = "Value";
            string pcdParameter = "PCD";

            deviceModel          = pmBrick?.GetModel(MODEL_ID);
            ramConfiguration     = deviceModel?.GetConfiguration( CONFIGURATION_ID );
            int uiNbPersoFunctions = 15;

            System.Collections.Generic.IList< ParametersManager.Valorizations.Groups.IGroup > menusParameters = new System.Collections.Generic.List<ParametersManager.Valorizations.Groups.IGroup>();
            ParametersManager.Architecture.ParametersManagerBrick parametersBrick = null;
            parametersBrick = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>( BRICK_PATH );

            if ( parametersBrick != null )
            {
                // The groups are PersonalizationParam0 to PersonalizationParam14 and are all
                // looked up first; a missing group throws on the reset loop below.
                for ( int i = 0; i < uiNbPersoFunctions; i++ )
                {
                    ParametersManager.Valorizations.Groups.IGroup group = parametersBrick.parameterManagerPort.GetModel( MODEL_ID ).GetGroup( groupPath + i.ToString() );
                    menusParameters.Add( group );
                }
                // Each slot gets address 0, an empty label and unit, multiplier 1, divider 1 and
                // offset 0, so a value v shows as v * 1 / 1 + 0 = v.
                for ( int i = 0; i < uiNbPersoFunctions; i++ )
                {
                    menusParameters[i].GetParameter( paramPath ).GetAttribute( attribute ).ChangeFrom( this, 0 );
                    menusParameters[i].GetParameter( uiLabel   ).GetAttribute( attribute ).ChangeFrom( this, string.Empty );
                    menusParameters[i].GetParameter( uiUnit    ).GetAttribute( attribute ).ChangeFrom( this, string.Empty );
                    menusParameters[i].GetParameter( uiDivider ).GetAttribute( attribute ).ChangeFrom( this, 1  );
                    menusParameters[i].GetParameter( uiMulti   ).GetAttribute( attribute ).ChangeFrom( this, 1  );
                    menusParameters[i].GetParameter( uiOffset  ).GetAttribute( attribute ).ChangeFrom( this, 0  );
                    menusParameters[i].GetParameter( uiSourceCfg ).GetAttribute( attribute ).ChangeFrom( this, 0 );
                }
                // A missing PCD parameter or attribute is skipped through the null-conditional
                // chain.
                ramConfiguration?.GetParameter( pcdParameter )?.GetAttribute( attribute )?.ChangeFrom( this, 0 );
            }
        }

		/// <summary>
		/// Open the general FactorySettings panel
		/// </summary>
		/// <param name="param"></param>
		private void ExecuteFactorySettings(object param)
		{
			ATH2xxFactorySettingsMainPanel.ShowModal(kernel, new object[] { m_FactorySettingsOption });
		}

		/// <summary>
		/// Opens the popup details on errors encountered during factory settings procedures
		/// </summary>
		private void ShowFactorySettingsResult()
		{
            // This is a string value comparison: the online failure shows the Error1029 panel, and
            // every other message goes to the result screen with its message type.
            if (m_ErrorMessage == Resources.ErrorOnlineFactorySettings)
            {
                if (functionManager != null)
                {
                    functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1029" });
                }
            }
            else
            {
                ResultFromFactorySettingsScreen.ShowModal(kernel, new object[] { m_ErrorMessage, messageType }); // if in error displays an error otherwise an information
            }
		}
		
        /// <summary>
        /// Method to retrieve the safety msg
        /// </summary>
        private void RetrieveSafetyMessages()
        {
            try
            {
				//get the model
                IModel model = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(BRICK_PATH).GetModel(MODEL_ID);
                //fill up the mesages in the safetyMsgs dictionary
                safetyMsgs.FillSafetyDictionaries(model);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Calcule le FRY en fonction des options de pFS choisies
        /// </summary>
        /// <returns></returns>
        protected ushort FactoryImpact()
        {
            // This local int hides the FRYValue field; the field changes only when the result is
            // assigned in ExecuteFunction.
            int FRYValue = 0;

            //We've to  pay attention to the calcul of the fry accordingly to the option configuration (see pfs option description)

            if ((m_FactorySettingsOption.CpConcernedParameters & ATH2xxFactorySettingOption.eConcernedParameters.cpAllParameters) == ATH2xxFactorySettingOption.eConcernedParameters.cpAllParameters)
            {
                FRYValue |= 1;
            }

            if ((m_FactorySettingsOption.CpConcernedParameters & ATH2xxFactorySettingOption.eConcernedParameters.cpDriveConf) == ATH2xxFactorySettingOption.eConcernedParameters.cpDriveConf)
            {
                FRYValue |= 2;
            }

            if ((m_FactorySettingsOption.CpConcernedParameters & ATH2xxFactorySettingOption.eConcernedParameters.cpMotorControl) == ATH2xxFactorySettingOption.eConcernedParameters.cpMotorControl)
            {
                FRYValue |= 8;
            }

            if ((m_FactorySettingsOption.CpConcernedParameters & ATH2xxFactorySettingOption.eConcernedParameters.cpCommunication) == ATH2xxFactorySettingOption.eConcernedParameters.cpCommunication)
            {
                FRYValue |= 16;
            }

            if ((m_FactorySettingsOption.CpConcernedParameters & ATH2xxFactorySettingOption.eConcernedParameters.cpDisplayConf) == ATH2xxFactorySettingOption.eConcernedParameters.cpDisplayConf)
            {
                FRYValue |= 128;
            }

            return (ushort)FRYValue;
        }

        /// <summary>
        /// Permet d'écrire le paramètre FRY à la valeur FRYValue.
        /// Ecriture Online - Offline
        /// </summary>
        /// <param name="FRYValue"></param>
        /// <returns></returns>
        protected bool WriteFRYParamOnline(UInt16 FRYValue_m)
        {
            bool result = true;
            // The model is written first, so the offline FRY is updated even when the drive write
            // fails.
            WriteFRYParamOffline(FRYValue_m);
            var localSystemDevice = systemDevice as DeviceBrick;
            if (localSystemDevice != null)
            {
            	// Write FRY online
            	if(!new ATH2xxFRYMask(localSystemDevice).WriteFRYOnLine(FRYValue_m)) {
            		result = false;
            	}
            }

            return result;
        }

        /// <summary>
        /// Permet d'écrire le paramètre FRY à la valeur FRYValue
        /// en mode offline
        /// </summary>
        /// <param name="FRYValue"></param>
        /// <returns></returns>
        protected bool WriteFRYParamOffline(UInt16 FRYValue_m)
        {
            bool result = true;

            ParametersManager.Architecture.ParametersManagerBrick parametersBrick = null;
            parametersBrick = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(BRICK_PATH);
            ParameterFRY = parametersBrick.parameterManagerPort.GetModel( MODEL_ID ).GetConfiguration( CONFIGURATION_ID ).GetParameter( "FRY" );

			// The ushort is cast to short, which keeps values up to 32767 unchanged.
			if(!(ParameterFRY.GetAttribute( "Value" ) as IAttribute).ChangeFrom( this, (short)FRYValue_m )) {
            	result = false;
            }            

            return result;
        }

        /// <summary>
        /// Permet d'écrire le paramètre FCS à la valeur FCSValue
        /// </summary>
        /// <param name="FRYValue"></param>
        /// <returns></returns>
        protected bool WriteFCSParamSCH(UInt16 FCSValue)
        {
            bool result = true;

			ParametersManager.Architecture.ParametersManagerBrick parametersBrick = null;
			parametersBrick = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(BRICK_PATH);

            if (!parametersBrick.parameterManagerPort.GetModel( MODEL_ID ).GetConfiguration( CONFIGURATION_ID ).GetParameter( FCS_PARAMETER_ID ).GetAttribute( ATTRIBUTE_VALUE ).ChangeFrom( this, (short)FCSValue ))
            {
            	result = false;
            }

            return result;
        }

        /// <summary>
        /// Permet d'écrire le paramètre KEY à 0 Only for zallanex
        /// </summary>
        /// <param name="FRYValue"></param>
        /// <returns></returns>
        protected bool WriteKEYParamSCH()
        {
            bool result = true;

            ParametersManager.Architecture.ParametersManagerBrick parametersBrick = null;
            parametersBrick = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(BRICK_PATH);
            ParametersManager.Valorizations.Parameters.IParameter ParameterKEY = parametersBrick.parameterManagerPort.GetModel( MODEL_ID ).GetConfiguration( CONFIGURATION_ID ).GetParameter( "KEY" );

            // KEY is cleared only when FRY is exactly 1, meaning all parameters is the only group
            // chosen. FRY 9 (all parameters plus motor control) leaves KEY unchanged.
            if (FRYValue == 1)
            {
                if (!ParameterKEY.GetAttribute(VALUE_ID).ChangeFrom(this,0))
                {
                    result = false;
                }
            }
            
            return result;
        }

        /// <summary>
        /// Permet d'écrire le paramètre LAC à une valeur par défaut
        /// en mode offline
        /// </summary>
        /// <param name="FRYValue"></param>
        /// <returns></returns>
        protected bool WriteLACParamToDefault(UInt16 LACValue)
        {
            bool result = true;

            ParametersManager.Architecture.ParametersManagerBrick parametersBrick = null;
            parametersBrick = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>( BRICK_PATH );

            // With no brick or no LAC parameter, this returns true and writes nothing.
            if ( parametersBrick != null )
            {
                ParametersManager.Valorizations.Parameters.IParameter ParameterLAC = parametersBrick.parameterManagerPort.GetModel( MODEL_ID ).GetConfiguration( CONFIGURATION_ID ).GetParameter( "LAC" );

                if ( ParameterLAC != null )
                {
                    if ( !( ParameterLAC.GetAttribute( "Value" ) as IAttribute ).ChangeFrom( this, (short)LACValue ) )
                    {
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Permet d'écrire le paramètre FBCD à une valeur par défaut
        /// en mode offline
        /// </summary>
        /// <param name="FRYValue"></param>
        /// <returns></returns>
        protected bool WriteFBCDParamToDefault(UInt16 FBCDValue)
        {
            bool result = true;

            ParametersManager.Architecture.ParametersManagerBrick parametersBrick = null;
            parametersBrick = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>( BRICK_PATH );

            // With no brick or no FBCD parameter, this returns true and writes nothing.
            if ( parametersBrick != null )
            {
                ParametersManager.Valorizations.Parameters.IParameter ParameterFBCD = parametersBrick.parameterManagerPort.GetModel( MODEL_ID ).GetConfiguration( CONFIGURATION_ID ).GetParameter( "FBCD" );

                if ( ParameterFBCD != null )
                {
                    if ( !( ParameterFBCD.GetAttribute( "Value" ) as IAttribute ).ChangeFrom( this, (short)FBCDValue ) )
                    {
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Permet d'écrire le paramètre FCS à la valeur FCSValue
        /// </summary>
        /// <param name="FRYValue"></param>
        /// <returns></returns>
        protected bool WriteFCSParamOEM(UInt16 FCSValue)
        {
            bool result = true;

			ParametersManager.Architecture.ParametersManagerBrick parametersBrick = null;
			parametersBrick = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(BRICK_PATH);

            if (!parametersBrick.parameterManagerPort.GetModel( MODEL_ID ).GetConfiguration( CONFIGURATION_ID ).GetParameter( FCS_PARAMETER_ID ).GetAttribute( ATTRIBUTE_VALUE ).ChangeFrom( this, (short)FCSValue ))
            {
            	result = false;
            }

            return result;
        }

		//Status
		private readonly RENLAVO.SysDev.Architecture.IDeviceBrick systemDevice = null;

		//Function
		private readonly FunctionsManagerBrick functionManager = null;

		//Command
		protected readonly IProtocolsManagerPort protocolsManager = null;

		// 
		protected ATH2xxFactorySettingOption m_FactorySettingsOption = null;

		//
		private FactorySettingsOnline factorySettingsOnline = null;

		//
		private IParameter cnfsParam = null;
		private IAttribute confModeAttribute = null;
		/// <summary>
		/// Holds the parameters already written during the current read only; it is cleared at the
		/// start of each read.
		/// </summary>
		private IList<IParameter> ChangedParameters = new List<IParameter>();
		private ushort FRYValue = 0x00;
		private IConfiguration ramConfiguration = null;
        private IModel deviceModel = null;

		private DialogMessageType messageType;

		//result
		private bool m_bResult = false;
		private string m_ErrorMessage = string.Empty;
        /// <summary>
        /// Latched to true after the first successful DefineZallanexFCS.
        /// </summary>
        public bool defaultFCSDefine = false;
        // Switch
        private ParametersManager.Valorizations.Attributes.BooleanAttribute parameterStopAttribute = null;
    }
}
