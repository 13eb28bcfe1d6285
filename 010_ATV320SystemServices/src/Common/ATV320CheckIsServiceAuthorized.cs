/*
 * Decides, when a service is requested on an ATV320 drive, whether that service may run. The
 * constructor registers a check delegate with the base class for each service id. Each check reads
 * the drive's live state, returns ServicePossible, ServiceImpossible or NotApplicable, and often
 * shows a dialog or error panel on the way. That state comes from base-class flags, from RAM
 * parameters of the device parameter model and from environment attributes. The parameter and
 * attribute handles are looked up on first use and kept in fields that all checks share. The
 * disconnect check can also reset a drive parameter to its factory value and write it to the
 * device under a protocol lock. It records that its safety dialog was shown, so repeated calls
 * return NotApplicable until a connect or gating check clears that flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

// Project Dependencies
using ArchitectureLayer.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.System;
using DD.FM;
using DD.FM.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using GUILibraryInterfaces.DialogBox;
using ArchitectureLayer.Services;
using GUIDeviceLibrary.SafetyPopup;

namespace ATV320SystemServices.Common
{
    /// <summary>
    /// Represents the ATV320 system service equivalent that task is to check if a service is authorized or not.
    /// </summary>
    public class ATV320CheckIsServiceAuthorized : CheckIsServiceAuthorized, IAsynchronousServiceLauncher
    {
        #region Constants 

        /// <summary>
        /// Compared with the first element of the safety dialog's result. A match means the user
        /// cancelled, and the disconnect is refused without setting the shown flag.
        /// </summary>
        private const string DIALOG_CANCEL = "0";                                                  
        /// <summary>
        /// Dialog id for the borderless disconnect dialog. It is shown either as a cancellable
        /// security prompt or as a plain warning, depending on the branch.
        /// </summary>
        private const string COMMAND_DISCONNECT_SAFETY_DIALOGBOX = "CommandDisconnectSafetyDialogBox";    
        private const string SERVICE_AUTHORIZATION_ATTENTION_MESSAGEBOX = "ServiceAuthorizationAttentionMessageBox"; // Message box id
        private const string COMMAND_ACTIVE_UNAUTHORIZED_MESSAGEBOX = "CommandActiveUnauthorizedMessageBox"; // Message box id
        private const string RAM_CONFIGURATION = "RAM"; // Drive RAM configuration name
        private const string DEVICE_PARAMETERS = "DeviceParameters"; // Parameter model name
        private const string HMIS_PARAMETER_NAME = "HMIS"; // The state of the motor : FCT, FLU, STOP...
        /// <summary>
        /// Used both as a RAM parameter name and as the HMIS value that IsMotorInFlux compares
        /// against.
        /// </summary>
        private const string FLU_PARAMETER_NAME = "FLU";
        /// <summary>
        /// With FST below, one of the two HMIS values that IsMotorInNSTOrFST matches. Either one
        /// blocks autotune.
        /// </summary>
        private const string NST_PARAMETER_NAME = "NST";
        private const string FST_PARAMETER_NAME = "FST";
        private const string TCT_PARAMETER_NAME = "TCT"; // The brake mode : Ramp, fast stop, DC
        /// <summary>
        /// Parameter that ResetADCToFactoryValue restores and that IsADCFLUAssignedToContinious
        /// compares with CT.
        /// </summary>
        private const string ADC_PARAMETER_NAME = "ADC";
        /// <summary>
        /// Attribute read for a parameter's current value. The reset methods overwrite it with the
        /// factory value.
        /// </summary>
        private const string VALUE_ATTRIBUTE = "Value";
        private const string TCT_VALUE_LEVEL = "LEL";
        /// <summary>
        /// With LEL, a TCT value that sends the disconnect check into its safety-dialog branches.
        /// </summary>
        private const string TCT_VALUE_PFO = "PFO";
        /// <summary>
        /// Attribute holding the default value. The reset methods copy it as a string, and
        /// UpdateToDevice parses it again as an unsigned 16-bit raw value.
        /// </summary>
        private const string FACTORY_VALUE = "FactoryValue";
        /// <summary>
        /// ADC value, or the FLU value below, that makes IsADCFLUAssignedToContinious return true.
        /// </summary>
        private const string ADC_CONTINIOUS = "CT";
        private const string FLU_CONTINIOUS = "FCT";
        private const string DC_CURRENT_INJECTION = "DCB";
        /// <summary>
        /// Element key for the parameters manager. Each parameter helper fetches the manager with
        /// this key if none is cached yet, then opens the RAM configuration of the DeviceParameters
        /// model.
        /// </summary>
        private const string MODEL_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// Environment attribute path for the flag that the disconnect safety dialog was already
        /// shown. Segments are joined with '|' and the last segment names the attribute.
        /// </summary>
        private const string IS_INACTIVATE_SAFETY_DIALOG_SHOWN =
            "MDL#Environment|" +"CFG#States|" +"CFG#AdditionnalStates|" +
            "CFG#WarningStates|" +"PRM#IsCommandInactivateSafetyDialogShown|" +"ATB#value";
        /// <summary>
        /// Path that IsMotorInForceLocal resolves once and then reads on each call.
        /// </summary>
        private const string STATE_LOCAL_FORCING_ACTIVE =
         "MDL#Environment|" + "CFG#ATVCommandState|" + "PRM#State_LocalForcingActive|" + "ATB#command.state";

        /// <summary>
        /// Path read by IsCommandDisconnectDueToFirmwareInconsistency and reset to false by the
        /// connect and gating checks.
        /// </summary>
        private const string IS_DISCONNECT_DUE_TO_FIRMWARE_INCONSISTENCY_PATH =
            "MDL#Environment|" + "CFG#States|" + "CFG#AdditionnalStates|" +
            "CFG#WarningStates|" + "PRM#IsDisconnectDueToFirmwareInconsistency|" + "ATB#value";

        private const string EDITINGMODE_ATTRIBUTE_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#EditingMode";
        /// <summary>
        /// The extra data parameters.
        /// </summary>
        private const string ATTRIBUTE_COMMAND_FORCED_LOCAL =
            "MDL#Environment|" + "CFG#ATVCommandState|" + "PRM#State_LocalForcingActive|" + "ATB#command.state";

        private const string ATTRIBUTE_COMMAND_CONNECT =
            "MDL#Environment|" + "CFG#ATVCommandState|" + "PRM#Command_Connect|" + "ATB#command.state";

        private const string ATTRIBUTE_COMMAND_IS_CONNECTED =
            "MDL#Environment|" + "CFG#ATVCommandState|" + "PRM#State_IsConnected|" + "ATB#command.state";

        private const string ATTRIBUTE_COMMAND_RUN_STATE =
            "MDL#Environment|" + "CFG#ATVCommandState|" + "PRM#State_Running|" + "ATB#command.state";

        private const string ATTRIBUTE_COMMAND_STOP_STATE =
            "MDL#Environment|" + "CFG#ATVCommandState|" + "PRM#Command_Stop|" + "ATB#command.state";

        private const string ATTRIBUTE_COMMAND_DISCONNECT =
            "MDL#Environment|" + "CFG#ATVCommandState|" + "PRM#Command_Disconnect|" + "ATB#command.state";

        private const string ATTRIBUTE_COMMAND_RUNCOMAND_ENABALED =
            "MDL#Environment|" + "CFG#ATVCommandState|" + "PRM#State_RunCommandEnabled|" + "ATB#command.state";

        private const string ATTRIBUTE_COMMAND_RUN_ALLOWED =
            "MDL#Environment|" + "CFG#ATVCommandState|" + "PRM#State_RunAllowed|" + "ATB#command.state";
        #endregion Constants

        #region Readonly & Static fields

        /// <summary>
        /// The drive object.
        /// </summary>
        protected readonly DeviceBrick deviceBrick;

        #endregion Readonly & Static fields

        #region Fields
        /// <summary>
        /// Created together with the instance. The gating checks only test it for null before
        /// showing their error panel.
        /// </summary>
        private readonly SafetyMessages safetyMsgs = new SafetyMessages();
        /// <summary>
        /// Fetched once in the constructor. It shows the borderless safety dialog and is a
        /// different object from the device's own functionManager, which shows the attention box.
        /// </summary>
        private readonly FunctionsManagerBrick functionManager;
        /// <summary>
        /// Filled by whichever parameter helper runs first and reused after that. It stays null
        /// until then.
        /// </summary>
        private ParametersManagerBrick provider;
        /// <summary>
        /// RAM configuration of the DeviceParameters model. It is resolved only once a provider
        /// exists, and every parameter lookup below goes through it.
        /// </summary>
        private IConfiguration ramConf;
        /// <summary>
        /// Parameter handles cached after the first lookup by name. Each read still calls
        /// GetAttribute and AsString, so a check compares the value the model holds at that moment.
        /// </summary>
        private IParameter hmisParameter;
        private IParameter tctParameter;
        private IParameter adcParameter;
        private IParameter fluParameter;
        /// <summary>
        /// Cached flag attribute for the safety dialog. SetInactivateSafetyDialogShownParam fills
        /// it, and the disconnect check treats a null here the same as an already-shown dialog.
        /// </summary>
        private IAttribute isCommandInactiveSafetyDoalogShownAtt;
        private IAttribute isDisconnectDueToFirmwareInconsistencyAtt;
        private IAttribute stateLocalForcingActiveAtt;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Registers one check per service id with the base class. Several ids share
        /// ChecksGatingOnStates, so a change there affects password, configuration,
        /// factory-settings and save/restore services alike.
        /// </summary>
        public ATV320CheckIsServiceAuthorized(IArchitectureElement serviceOwner) : base(serviceOwner)
        {
            // Looks up the user functions manager by element key through the kernel's element
            // provider of the system device.
            this.functionManager = ((ArchitectureElement)base.systemDevice).Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(
                 "ATV320#FunctionModule#FunctionModule.DD.UserFunctions");

            base.AddCustomizedServiceAutorization("ConnectCommandService", ChecksDriveInDCBOrFLUStateWhileCommandActive);
            base.AddCustomizedServiceAutorization("DisconnectCommandService", ChecksDriveInDCBOrFLUState);
            base.AddCustomizedServiceAutorization("ATV320AutotuneLauncher", AutotuneAutorization);
            base.AddCustomizedServiceAutorization("ChangePasswordService", ChecksGatingOnStates);
            base.AddCustomizedServiceAutorization("CreatePasswordService", ChecksGatingOnStates);
            base.AddCustomizedServiceAutorization("RemovePasswordService", ChecksGatingOnStates);
            base.AddCustomizedServiceAutorization("TransferRightService", ChecksGatingOnStates);
            base.AddCustomizedServiceAutorization("CustomizeATV320FactorySettingsService", ChecksGatingOnStates);
            base.AddCustomizedServiceAutorization("ExecuteATV320FactorySettingsService", ChecksGatingOnStates);
            base.AddCustomizedServiceAutorization("SaveATV320ConfigurationService", ChecksGatingOnStates);
            base.AddCustomizedServiceAutorization("RestoreATV320ConfigurationService", ChecksGatingOnStates);
            base.AddCustomizedServiceAutorization("PersonalisationServiceId", ChecksGatingOnStates);
            base.AddCustomizedServiceAutorization("ATV320MultiConfIdFunction", ChecksGatingOnStates);
            base.AddCustomizedServiceAutorization("ActiveConfiguration", ChecksGatingOnStates);
            base.AddCustomizedServiceAutorization("Configuration1Service", ChecksGatingOnStates);
            base.AddCustomizedServiceAutorization("Configuration2Service", ChecksGatingOnStates);
            base.AddCustomizedServiceAutorization("Configuration3Service", ChecksGatingOnStates);
        }
        #endregion Constructors

        #region Inherited Methods

        /// <summary>
        /// Disconnect check. Outside synchro mode it allows the service. Inside synchro mode the
        /// branch depends on three things: forced local mode, DC injection or flux, and a TCT of
        /// LEL or PFO. Most branches show a dialog once, set the shown flag, and on later calls
        /// return NotApplicable until a connect or gating check clears the flag.
        /// </summary>
        private ServiceResult ChecksDriveInDCBOrFLUState(string serviceId, object[] serviceArgs)
        {
            IList<string> message = new List<string>();
            ServiceResult result = ServiceResult.ServicePossible;

            if (this.systemDevice.IsInSynchroMode)
            {
                // Not forced local: the result depends on the holding state, the TCT value and
                // whether the link has already failed.
                if (!IsMotorInForceLocal())
                {
                    // Either base-class DC injection or an HMIS value equal to FLU counts as a
                    // holding state here.
                    if (this.currentInjection.AsBoolean() || IsMotorInFlux())
                    {
                        if (IsTCTSetToLevelOrPFO())
                        {
                            // Link still healthy, meaning no firmware-inconsistency flag and no
                            // protocol timeout: the disconnect is refused with an attention box.
                            // The reset path below runs only when the link has already failed.
                            if (!IsCommandDisconnectDueToFirmwareInconsistency() && !((DeviceBrick)this.systemDevice).ProtocolsManager.IsInTimeout())
                            {
                                message.Add(ATV320SystemServices.Properties.Resources.ATTENTION_LABEL);
                                message.Add(ATV320SystemServices.Properties.Resources.DRIVE_STATE_IN_DCB);
                                ((DeviceBrick)this.systemDevice).functionManager.DisplayComplexDialogBox(SERVICE_AUTHORIZATION_ATTENTION_MESSAGEBOX, new object[] { message, DialogBoxStyle.Yes, ATV320SystemServices.Properties.Resources.COMMAND_MODE_TITLE });
                                // Refused without setting the flag, so the same attention box
                                // appears on every retry while the link stays healthy.
                                result = ServiceResult.NotApplicable;
                            }
                            else
                            {
                                // First pass with a failed link: it warns which holding state will
                                // end, resets the matching parameter, shows the safety warning and
                                // sets the flag. A null attribute or a flag that is already set
                                // gives NotApplicable instead.
                                if (this.isCommandInactiveSafetyDoalogShownAtt != null && !this.isCommandInactiveSafetyDoalogShownAtt.AsBoolean())
                                {
                                    message.Add(ATV320SystemServices.Properties.Resources.ATTENTION_LABEL);
                                    // DC injection takes precedence over flux, both in the message
                                    // and in the reset, so at most one parameter is reset per
                                    // call.
                                    if (this.currentInjection.AsBoolean())
                                    {
                                        message.Add(ATV320SystemServices.Properties.Resources.DCB_WILL_BE_DISABLED);
                                    }
                                    else if (IsMotorInFlux())
                                    {
                                        message.Add(ATV320SystemServices.Properties.Resources.FLU_WILL_BE_DISABLED);
                                    }
                                    ((DeviceBrick)this.systemDevice).functionManager.DisplayComplexDialogBox(SERVICE_AUTHORIZATION_ATTENTION_MESSAGEBOX, new object[] { message, DialogBoxStyle.Yes, ATV320SystemServices.Properties.Resources.COMMAND_MODE_TITLE });
                                    if (this.currentInjection.AsBoolean())
                                    {
                                        // The boolean result is not checked, so a failed device
                                        // write still leaves the result at ServicePossible.
                                        ResetADCToFactoryValue();
                                    }
                                    else if (IsMotorInFlux())
                                    {
                                        ResetFLUToFactoryValue();
                                    }
                                    // Only this LEL/PFO branch follows the reset with the
                                    // borderless safety warning.
                                    functionManager.DisplayComplexDialogBoxNoBorder(COMMAND_DISCONNECT_SAFETY_DIALOGBOX, new object[] { false, MsgStyle.Warning });
                                    // Sets the flag so that the next call on this path returns
                                    // NotApplicable.
                                    SetInactivateSafetyDialogShownParam(true);
                                }
                                else
                                {
                                    result = ServiceResult.NotApplicable;
                                }
                            }
                        }
                        else
                        {
                            // Same split as the LEL/PFO branch above, but with no safety warning
                            // after the reset.
                            if (!IsCommandDisconnectDueToFirmwareInconsistency()  && !((DeviceBrick)this.systemDevice).ProtocolsManager.IsInTimeout())
                            {
                                message.Add(ATV320SystemServices.Properties.Resources.ATTENTION_LABEL);
                                message.Add(ATV320SystemServices.Properties.Resources.DRIVE_STATE_IN_DCB);
                                ((DeviceBrick)this.systemDevice).functionManager.DisplayComplexDialogBox(SERVICE_AUTHORIZATION_ATTENTION_MESSAGEBOX, new object[] { message, DialogBoxStyle.Yes, ATV320SystemServices.Properties.Resources.COMMAND_MODE_TITLE });
                                result = ServiceResult.NotApplicable;
                            }
                            else 
                            {                                                           
                                // Same one-shot rule: a null attribute or a set flag gives
                                // NotApplicable.
                                if (this.isCommandInactiveSafetyDoalogShownAtt != null && !this.isCommandInactiveSafetyDoalogShownAtt.AsBoolean())
                                {
                                    message.Add(ATV320SystemServices.Properties.Resources.ATTENTION_LABEL);
                                    if (this.currentInjection.AsBoolean())
                                    {
                                        message.Add(ATV320SystemServices.Properties.Resources.DCB_WILL_BE_DISABLED);
                                    }
                                    else if (IsMotorInFlux())
                                    {
                                        message.Add(ATV320SystemServices.Properties.Resources.FLU_WILL_BE_DISABLED);
                                    }
                                    ((DeviceBrick)this.systemDevice).functionManager.DisplayComplexDialogBox(SERVICE_AUTHORIZATION_ATTENTION_MESSAGEBOX, new object[] { message, DialogBoxStyle.Yes, ATV320SystemServices.Properties.Resources.COMMAND_MODE_TITLE });
                                    if (this.currentInjection.AsBoolean())
                                    {
                                        ResetADCToFactoryValue();
                                    }
                                    else if (IsMotorInFlux())
                                    {
                                        ResetFLUToFactoryValue();
                                    }
                                    // Only the flag is set here. No borderless dialog is shown on
                                    // this branch.
                                    SetInactivateSafetyDialogShownParam(true);
                                }
                                else
                                {
                                    result = ServiceResult.NotApplicable;
                                }
                            }
                        }
                    }
                    else if (IsTCTSetToLevelOrPFO())
                    {
                        // Healthy link: the dialog is shown once and the disconnect goes ahead. A
                        // second call returns NotApplicable.
                        if (!IsCommandDisconnectDueToFirmwareInconsistency() && !((DeviceBrick)this.systemDevice).ProtocolsManager.IsInTimeout())
                        {

                            if (this.isCommandInactiveSafetyDoalogShownAtt != null && !this.isCommandInactiveSafetyDoalogShownAtt.AsBoolean())
                            {

                                // With the control panel active, the dialog is a security-style
                                // prompt and its answer decides the result.
                                if (this.isControlPanelActive.AsBoolean())
                                {

                                    object[] value = functionManager.DisplayComplexDialogBoxNoBorder(COMMAND_DISCONNECT_SAFETY_DIALOGBOX, new object[] { false, MsgStyle.Security });
                                    // A result of { "0" } refuses the disconnect and leaves the
                                    // flag false, so the prompt comes back next time. A null
                                    // result, or any other first value, is taken as acceptance.
                                    if (value != null && value[0].ToString() == DIALOG_CANCEL)
                                    {
                                        result = ServiceResult.NotApplicable;
                                    }
                                    else
                                    {
                                        SetInactivateSafetyDialogShownParam(true);
                                    }
                                }
                                else
                                {
                                    // Without the control panel, the flag is set before a
                                    // warning-only dialog. No answer is read.
                                    SetInactivateSafetyDialogShownParam(true);
                                    functionManager.DisplayComplexDialogBoxNoBorder(COMMAND_DISCONNECT_SAFETY_DIALOGBOX, new object[] { false, MsgStyle.Warning });
                                }
                                 
                            }
                            else
                            {
                                result = ServiceResult.NotApplicable;
                            }
                        }
                        else
                        {
                           
                                
                               // Failed link: the warning is shown once, and later calls return
                               // NotApplicable.
                               if (this.isCommandInactiveSafetyDoalogShownAtt != null && !this.isCommandInactiveSafetyDoalogShownAtt.AsBoolean())
                                {
                                  functionManager.DisplayComplexDialogBoxNoBorder(COMMAND_DISCONNECT_SAFETY_DIALOGBOX, new object[] { false, MsgStyle.Warning });
                                SetInactivateSafetyDialogShownParam(true);
                                }
                               else
                               {
                                    result = ServiceResult.NotApplicable;
                               }
                            
                               
                        }
                    }
                }
                else
                {
                    // Forced local: continuous ADC or FLU triggers an immediate disconnect;
                    // otherwise a TCT of LEL/PFO shows the warning. Every forced-local branch
                    // leaves the result at ServicePossible.
                    if (IsADCFLUAssignedToContinious())
                    {
                        Disconnect();

                    }
                    else if (IsTCTSetToLevelOrPFO())
                    {
                        // Sets the flag before showing the warning, as on the no-control-panel
                        // branch above.
                        SetInactivateSafetyDialogShownParam(true);
                        functionManager.DisplayComplexDialogBoxNoBorder(
                          COMMAND_DISCONNECT_SAFETY_DIALOGBOX, new object[] { false, MsgStyle.Warning });
                    }
                }
            }
            else
            {
                result = ServiceResult.ServicePossible;
            }

            return result;
        }

        /// <summary>
        /// Disconnects the drive and notifies that the protocol can be released.
        /// </summary>
        private void Disconnect()
        {
            ((DeviceBrick)systemDevice).ExecuteAsynchronousDeviceService(
                "Disconnect", this, null);
            ((DeviceBrick)systemDevice).functionManager.ExecuteFunctionId("Disconnect", this);
            ((ArchitectureElement)systemDevice).Kernel.ServicesManager.NotifyEvent(
                    "OnReadyToReleaseProtocol", null);
        }

        /// <summary>
        ///  Reset the drive parameter associated with DCB.
        /// </summary>
        /// <returns>Check if execution is done or not.</returns>
        private bool ResetADCToFactoryValue()
        {
            // Starts true. It is lowered when no factory value exists or when the device write
            // reports failure.
            bool updatedToDevice = true;
            // Lazy chain shared with the other helpers: provider, then RAM configuration, then the
            // parameter. Each is stored once found and reused by every check.
            if (provider == null)
            {
                provider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);
            }

            if (provider != null && ramConf == null)
            {
                ramConf = provider.GetModel(DEVICE_PARAMETERS).GetConfiguration(RAM_CONFIGURATION);
            }

            if (adcParameter == null)
            {
                adcParameter = ramConf.GetParameter(ADC_PARAMETER_NAME);
            }

            // With no FactoryValue attribute the current value is left unchanged and the method
            // returns false.
            IAttribute factoryValueAttribute = adcParameter.GetAttribute(FACTORY_VALUE);
            if (factoryValueAttribute != null)
            {
                // Updates the model value first and then writes to the drive. UpdateToDevice
                // re-reads FactoryValue itself instead of using the Value just set.
                adcParameter.GetAttribute(VALUE_ATTRIBUTE).ChangeFromString(this, factoryValueAttribute.AsString());
                if (!UpdateToDevice(adcParameter))
                {
                    updatedToDevice = false;
                }
            }
            else
            {
                updatedToDevice = false;
            }
            return updatedToDevice;
        }
        /// <summary>
        ///  Reset the drive parameter associated with FLU.
        /// </summary>
        /// <returns>Check if execution is done or not.</returns>
        private bool ResetFLUToFactoryValue()
        {
            // Same steps as ResetADCToFactoryValue, applied to FLU. It shares the cached provider
            // and RAM configuration and keeps its own cached handle.
            bool updatedToDevice = true;
            if (provider == null)
            {
                provider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);
            }

            if (provider != null && ramConf == null)
            {
                ramConf = provider.GetModel(DEVICE_PARAMETERS).GetConfiguration(RAM_CONFIGURATION);
            }

            if (fluParameter == null)
            {
                fluParameter = ramConf.GetParameter(FLU_PARAMETER_NAME);
            }

            IAttribute factoryValueAttribute = fluParameter.GetAttribute(FACTORY_VALUE);
            if (factoryValueAttribute != null)
            {
                fluParameter.GetAttribute(VALUE_ATTRIBUTE).ChangeFromString(this, factoryValueAttribute.AsString());
                if (!UpdateToDevice(fluParameter))
                {
                    updatedToDevice = false;
                }
            }
            else
            {
                updatedToDevice = false;
            }
            return updatedToDevice;
        }

        /// <summary>
        /// Resolves the firmware-inconsistency attribute on the first call and returns its boolean
        /// on every call. The connect and gating checks reset it to false.
        /// </summary>
        private bool IsCommandDisconnectDueToFirmwareInconsistency()
        {
            if (this.isDisconnectDueToFirmwareInconsistencyAtt == null)
            {
                IAttribute attribute = ((DeviceBrick)this.systemDevice).ExtraDataParametersManager.GetElement(IS_DISCONNECT_DUE_TO_FIRMWARE_INCONSISTENCY_PATH) as IAttribute;
                if (attribute != null)
                {
                    this.isDisconnectDueToFirmwareInconsistencyAtt = attribute;
                }
            }
            return this.isDisconnectDueToFirmwareInconsistencyAtt.AsBoolean();
        }

        /// <summary>
        /// Connect check. It first sets both environment flags to false, whatever the mode, so a
        /// new session starts with the safety dialog not shown and no firmware-inconsistency
        /// marker.
        /// </summary>
        private ServiceResult ChecksDriveInDCBOrFLUStateWhileCommandActive(string serviceId, object[] serviceArgs)
        {
           
            IList<string> message = new List<string>();
            ServiceResult result = ServiceResult.ServicePossible;

                    SetInactivateSafetyDialogShownParam(false); // Intially this will be false when Connect operation is done
                    SetIsCommandDisconnectDueToFirmwareInconsistencyAttribute(false);
                    if (this.systemDevice.IsInSynchroMode)
        {
            // A running motor, a running autotune, forced local mode, or ADC/FLU set to continuous
            // each block the connect.
            if (motorRunning.AsBoolean() || autotuneRunning.AsBoolean() || localModeForced.AsBoolean() || IsADCFLUAssignedToContinious())
                {
                    result = ServiceResult.ServiceImpossible;
                }

                // Both branches show the same error panel, and at most one of them runs. This one
                // returns early when ADC/FLU is continuous, or when a blocked connect coincides
                // with DC injection.
                if (result != ServiceResult.ServicePossible && currentInjection.AsBoolean()||IsADCFLUAssignedToContinious())
                {
                    ((DeviceBrick)this.systemDevice).functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1016" });
                    return result;
                }

                if (result != ServiceResult.ServicePossible && safetyMsgs != null)
                {
                    ((DeviceBrick)this.systemDevice).functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1016" });
                }

            }
            else
            {
                result = ServiceResult.ServicePossible;
            }

            return result;
        }

        /// <summary>
        /// Shared gate for password, rights transfer, factory-settings, save/restore and
        /// configuration services. It clears both flags like the connect check, then in synchro
        /// mode blocks when the motor runs, DC injection or flux is active, autotune runs, or local
        /// mode is forced.
        /// </summary>
        private ServiceResult ChecksGatingOnStates(string serviceId, object[] serviceArgs)
        {

            ServiceResult result = ServiceResult.ServicePossible;

            SetInactivateSafetyDialogShownParam(false); // Intially this will be false when Connect operation is done
            SetIsCommandDisconnectDueToFirmwareInconsistencyAttribute(false);
            if (this.systemDevice.IsInSynchroMode)
            {
                if (motorRunning.AsBoolean() || currentInjection.AsBoolean() || autotuneRunning.AsBoolean() || localModeForced.AsBoolean()
                    || IsMotorInFlux())
                {
                    result = ServiceResult.ServiceImpossible;
                }

                // Each blocked case shows the same error panel id before ServiceImpossible is
                // returned.
                if (result != ServiceResult.ServicePossible && safetyMsgs != null)
                {
                    ((DeviceBrick)this.systemDevice).functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1016" });
                }
            }
            else
            {
                result = ServiceResult.ServicePossible;
            }

            return result;
        }
        /// <summary>
        /// Looks up the flag attribute on the first call and keeps it, then writes the given value
        /// with this instance as the change source.
        /// </summary>
        private void SetInactivateSafetyDialogShownParam(bool isDialogShown)
        {
            if (this.isCommandInactiveSafetyDoalogShownAtt == null)
            {
                IAttribute attribute = ((DeviceBrick)this.systemDevice).ExtraDataParametersManager.GetElement(IS_INACTIVATE_SAFETY_DIALOG_SHOWN) as IAttribute;
                if (attribute != null)
                {
                    this.isCommandInactiveSafetyDoalogShownAtt = attribute;
                }
            }
            this.isCommandInactiveSafetyDoalogShownAtt.ChangeFrom(this, isDialogShown);
        }

        /// <summary>
        /// Same caching pattern. The null-conditional call skips the write when no attribute was
        /// found.
        /// </summary>
        private void SetIsCommandDisconnectDueToFirmwareInconsistencyAttribute(bool isDueToFirmwareInconsistency)
        {
            if (this.isDisconnectDueToFirmwareInconsistencyAtt == null)
            {
                IAttribute attribute = ((DeviceBrick)this.systemDevice).ExtraDataParametersManager.GetElement(IS_DISCONNECT_DUE_TO_FIRMWARE_INCONSISTENCY_PATH) as IAttribute;
                if (attribute != null)
                {
                    this.isDisconnectDueToFirmwareInconsistencyAtt = attribute;
                }
            }

            this.isDisconnectDueToFirmwareInconsistencyAtt?.ChangeFrom(this, isDueToFirmwareInconsistency);
        }

        /// <summary>
        /// Checks the state of the autotune command autorization.
        /// </summary>
        /// <param name="serviceId">The service id.</param>
        /// <param name="serviceArgs">The service args.</param>
        /// <returns>Service result.</returns>
        private ServiceResult AutotuneAutorization(string serviceId, object[] serviceArgs)
        {
            // Unlike the other checks, this one refuses autotune outside synchro mode, and it does
            // so without showing a panel.
            ServiceResult result;
            if (this.systemDevice.IsInSynchroMode)
            {
                // Blocks when the drive is faulted, the control panel is inactive, the motor runs,
                // DC injection is active, autotune already runs, or HMIS reads FLU, NST or FST. A
                // blocked case shows a different error id from the gating checks.
                if (inFault.AsBoolean() || !this.isControlPanelActive.AsBoolean() || motorRunning.AsBoolean()
                || currentInjection.AsBoolean() || autotuneRunning.AsBoolean() || IsMotorInFlux() || IsMotorInNSTOrFST())
                {
                    result = ServiceResult.ServiceImpossible;
                }
                else
                {
                    result = ServiceResult.ServicePossible;
                }

                if (result != ServiceResult.ServicePossible)
                {
                                       
                    ((DeviceBrick)this.systemDevice).functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1015" });
                }
            }
            else
            {
                result = ServiceResult.ServiceImpossible;
            }
            return result;
        }

        /// <summary>
        /// Determines whether [is motor in FLU].
        /// </summary>
        /// <returns>true if the motor is fluxing; otherwise, false.</returns>
        private bool IsMotorInFlux()
        {
            // Shares the cached HMIS handle with IsMotorInNSTOrFST. Whichever runs first resolves
            // it.
            if (provider == null)
            {
                provider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);
            }

            if (provider != null && ramConf == null)
            {
                ramConf = provider.GetModel(DEVICE_PARAMETERS).GetConfiguration(RAM_CONFIGURATION);
            }

            if (hmisParameter == null)
            {
                hmisParameter = ramConf.GetParameter(HMIS_PARAMETER_NAME);
            }
            // Exact, case-sensitive comparison of the current HMIS string with FLU.
            return hmisParameter.GetAttribute(VALUE_ATTRIBUTE).AsString().Equals(FLU_PARAMETER_NAME) ;
        }
        /// <summary>
        /// Resolves the local-forcing attribute once and then reads its boolean on every call.
        /// </summary>
        private bool IsMotorInForceLocal()
        {
            if (this.stateLocalForcingActiveAtt == null)
            {
                IAttribute attribute = ((DeviceBrick)this.systemDevice).ExtraDataParametersManager.GetElement(STATE_LOCAL_FORCING_ACTIVE) as IAttribute;
                if (attribute != null)
                {
                    this.stateLocalForcingActiveAtt = attribute;
                }
            }
            return stateLocalForcingActiveAtt.AsBoolean();
        }

        /// <summary>
        /// Determines whether [is motor in FST].
        /// </summary>
        /// <returns>true if the motor is in NST or FST state; otherwise, false.</returns>
        private bool IsMotorInNSTOrFST()
        {
            if (provider == null)
            {
                provider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);
            }

            if (provider != null && ramConf == null)
            {
                ramConf = provider.GetModel(DEVICE_PARAMETERS).GetConfiguration(RAM_CONFIGURATION);
            }

            if (hmisParameter == null)
            {
                hmisParameter = ramConf.GetParameter(HMIS_PARAMETER_NAME);
            }
            // True only when HMIS equals FST or NST exactly. It reads the value attribute once for
            // each comparison.
            return hmisParameter.GetAttribute(VALUE_ATTRIBUTE).AsString().Equals(FST_PARAMETER_NAME) || hmisParameter.GetAttribute(VALUE_ATTRIBUTE).AsString().Equals(NST_PARAMETER_NAME);
        }

        /// <summary>
        /// Determines whether [is TCT set to level or PFO].
        /// </summary>
        /// <returns><c>true</c> if [is TCT set to level or PFO]; otherwise, <c>false</c>.</returns>
        private bool IsTCTSetToLevelOrPFO()
        {
            if (provider == null)
            {
                provider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);
            }

            if (provider != null && ramConf == null)
            {
                ramConf = provider.GetModel(DEVICE_PARAMETERS).GetConfiguration(RAM_CONFIGURATION);
            }

            if (tctParameter == null)
            {
                tctParameter = ramConf.GetParameter(TCT_PARAMETER_NAME);
            }
            // True when TCT equals LEL or PFO exactly. Any other brake mode sends the disconnect
            // check into its non-LEL/PFO branches.
            return tctParameter.GetAttribute(VALUE_ATTRIBUTE).AsString().Equals(TCT_VALUE_LEVEL) || tctParameter.GetAttribute(VALUE_ATTRIBUTE).AsString().Equals(TCT_VALUE_PFO);
        }

        /// <summary>
        /// Determines whether ADC or FLU is assigned to continuous.
        /// </summary>
        /// <returns>true if ADC or FLU is set to continuous; otherwise, false.</returns>
        private bool IsADCFLUAssignedToContinious()
        {
            if (provider == null)
            {
                provider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);
            }

            if (provider != null && ramConf == null)
            {
                ramConf = provider.GetModel(DEVICE_PARAMETERS).GetConfiguration(RAM_CONFIGURATION);
            }

            if (adcParameter == null)
            {
                adcParameter = ramConf.GetParameter(ADC_PARAMETER_NAME);

            }

            if (fluParameter == null)
            {
                fluParameter = ramConf.GetParameter(FLU_PARAMETER_NAME);

            }
            // Example: ADC = CT with FLU = NO returns true, and ADC = NO with FLU = FCT also
            // returns true. Both handles are resolved before the comparison whatever the first
            // result is.
            return adcParameter.GetAttribute(VALUE_ATTRIBUTE).AsString().Equals(ADC_CONTINIOUS) || fluParameter.GetAttribute(VALUE_ATTRIBUTE).AsString().Equals(FLU_CONTINIOUS);

               
        }

        /// <summary>
        /// Writes a parameter's factory value to the drive as one big-endian 16-bit word at the
        /// parameter's mbAddress. It returns the boolean that the communication service reports.
        /// </summary>
        private bool UpdateToDevice(IParameter parameter)
        {
            bool updatedToDeviceSuccess = false;

            // Parses the factory value as a ushort. Text that is not numeric, or a value outside
            // 0..65535, throws here before the lock is taken.
            ushort rawValue = ushort.Parse(parameter.GetAttribute(FACTORY_VALUE).AsObject().ToString());
            string writeActionId = "WriteParameter";
            // Example: 300 (0x012C) gives { 0x2C, 0x01 } on a little-endian host, and the reverse
            // makes it { 0x01, 0x2C }.
            byte[] valueArray = BitConverter.GetBytes(rawValue);
            Array.Reverse(valueArray);
            // Direct unboxing, so the attribute must hold a boxed ushort; any other type throws
            // before the lock.
            ushort mbAddress = (ushort)parameter.GetAttribute("mbAddress").AsObject();
            ((DeviceBrick)systemDevice).protocolsManager.LockProtocol();
            // The lock is taken just before the try, so every path through the exchange releases
            // it.
            try
            {
                // The address is widened to uint and passed with the value bytes, fixed byte
                // arguments and the write action id.
                object[] result = ((DeviceBrick)systemDevice).protocolsManager.ExecuteCommunicationService("IocWriteObject",
                    new object[] { (uint)mbAddress, (byte)1, valueArray, (byte)1, (byte)0, writeActionId });

                // A null or empty result leaves the method returning false. Otherwise the first
                // element is cast to bool and must be one.
                if (result != null && result.Length > 0)
                {
                    updatedToDeviceSuccess = (bool)result[0];
                }
            }
            finally
            {
                // Released even when the exchange throws, so the lock is not held for good.
                ((DeviceBrick)systemDevice).protocolsManager.ReleaseProtocolLock();
            }

          
            return updatedToDeviceSuccess;
        }

        /// <summary>
        /// Returns false for a null or empty path without querying the manager. Otherwise it
        /// returns the attribute's current boolean.
        /// </summary>
        public bool GetCommandState(string attributePath)
        {
            bool result = false;

            if (!string.IsNullOrEmpty(attributePath))
            {
                result = ((DeviceBrick)this.systemDevice).ExtraDataParametersManager.GetAttribute(attributePath).AsBoolean();
            }

            return result;
        }

        /// <summary>
        /// Returns true once the change is issued for a non-empty path, and false for a null or
        /// empty path. It does not report whether the new value took effect.
        /// </summary>
        private bool SetCommandState(string attributePath, bool value)
        {
            bool result = false;
            if (!string.IsNullOrEmpty(attributePath))
            {
                ((DeviceBrick)this.systemDevice).ExtraDataParametersManager.GetAttribute(attributePath).ChangeFrom(this, value);
                result = true;
            }
            return result;
        }
        #endregion Inherited Methods

        #region IAsynchronousServiceLauncher Members

        /// <summary>
        /// Required by the launcher interface. Disconnect passes this instance when it starts the
        /// asynchronous device service, and the completion result is not used.
        /// </summary>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, ArchitectureLayer.Services.IServiceOwner owner_m, object[] result)
        {
            // Nothing To do.
        }
        #endregion IAsynchronousServiceLauncher Members
    }
}
