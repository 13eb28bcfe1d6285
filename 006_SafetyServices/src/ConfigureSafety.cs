/*
 * Runs the safety configuration workflow for a drive, with DoExecute as the entry point. DoExecute
 * takes a StatesManager as its first argument, builds a SafetyParametersManager and a wait-dialog
 * manager around it, and stores them in fields that ExecuteDefineSafetyPassword,
 * ExecuteEnterSafetyPassword and WriteParametersToDriveOnline read later, so those methods rely on
 * DoExecute having set them first. When offline, it only shows the configuration dialog. When
 * online, it checks drive state, then picks an enter-password or define-password loop from the
 * drive's password status. After a successful password step it reopens the configuration dialog,
 * checks the session and state again, and either writes the parameters under the protocol lock or
 * closes the session. Session state, the password and the last read safety states are kept in
 * Settings.Default, and later steps read them back from there.
 */
using System;
using System.Collections.Generic;
using DD.FM;
using RENLAVO.SysDev.Architecture;
using ArchitectureLayer.Services;
using ArchitectureLayer.Architecture.Attributes;
using ParametersManager.Valorizations.Attributes;
using SafetyUtils;
using SafetyServices.Properties;
using ATH2xxFunctionsTools;


namespace SafetyServices
{
    /// <summary>
    /// Safety services - safety password services
    /// </summary>
    [DefaultService(true)]  // Means that the service can run even without connection
    public class ConfigureSafety : SynchronousService
    {
        /// <summary>
        /// The service identifier
        /// </summary>
        private const string SERVICE_ID = "ConfigureSafety";

        /// <summary>
        /// Global references to the service owner
        /// </summary>
        DeviceBrick deviceBrick = null;

        /// <summary>
        /// SafetyPasswordManager instance object
        /// </summary>
        SafetyPasswordManager passwordManager = null;

        /// <summary>
        /// SafetySessionManager instance object
        /// </summary>
        SafetySessionManager sessionManager = null;

        /// <summary>
        /// Hold a reference to the system device
        /// </summary>
        public DeviceBrick SystemBrick { get; set; }

        /// <summary>
        /// Hold a reference to the safetystates
        /// </summary>
        StatesManager statesManager = null;

        /// <summary>
        /// Hold the result from enter password dialog
        /// </summary>
        object[] enterPasswordDialogResult;

        /// <summary>
        /// Hold the result from define password dialog
        /// </summary>
        object[] definePasswordDialogResult;
        /// <summary>
        /// Hold the result from password dialog
        /// </summary>
        object[] configureDialogResult;

        /// <summary>
        /// Whether session is open
        /// </summary>
        private bool isSessionOpen = false;

        /// <summary>
        /// SafetyParameter instance object
        /// </summary>
        SafetyParametersManager safetyParametersManager = null;

        /// <summary>
        /// Path string used to look up the firmware version attribute in the system brick's
        /// parameters manager each time DoExecute runs.
        /// </summary>
        private const string firmwareVersionPath = @"MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Firmware Version";
        /// <summary>
        /// Set only when that lookup finds an IAttribute. Otherwise it keeps whatever an earlier
        /// run stored.
        /// </summary>
        private IAttribute firmwareVersionAttribute;

        /// <summary>
        /// Constructor, call the parent constructor
        /// </summary>
        /// <param name="serviceOwner">A reference to the service owner</param>
        public ConfigureSafety(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {

            // Without an owner, or with an owner that is not a DeviceBrick, deviceBrick and both
            // managers stay null, and any later dialog or password call would dereference null.
            if (serviceOwner != null)
            {
                // The `as` cast yields null rather than throwing when the owner is some other
                // IDeviceBrick implementation.
                DeviceBrick brick = serviceOwner as DeviceBrick;
                if (brick != null)
                {
                    deviceBrick = brick;
                    // Both managers are built on the same brick, so password writes and session
                    // reads go through the same device.
                    passwordManager = new SafetyPasswordManager(brick);
                    sessionManager = new SafetySessionManager(brick);
                }
            }
        }

        /// <summary>
        /// Passed to every ReadSessionStatusOnline call in this class, so all session checks read
        /// the same drive parameter.
        /// </summary>
        uint _SSSParameterAddress = 0x3BED; // Address of Safety state parameter


        /// <summary>
        /// The service implementation method
        /// </summary>
        /// <param name="arguments">The input arguments</param>
        /// <returns>The output of the service</returns>
        protected override object[] DoExecute(params object[] arguments)
        {

            // The service always returns a one-element array holding a bool. It stays false unless
            // an online write succeeds.
            object[] returnValue = new object[1] { false };
            // Only WriteParametersToDriveOnline sets this to true. Every early return reports
            // false through it.
            bool writeStatus = false;

            // The caller must pass a StatesManager first. Any other type throws
            // InvalidCastException, and an empty array throws IndexOutOfRangeException.
            statesManager = (StatesManager)arguments[0];
            /* To update the Safety parameters */
            safetyParametersManager = new SafetyParametersManager(statesManager);
            // Created per run. It shows the wait dialog only around the online parameter write.
            PleaseDialogBoxManager pdManager = new PleaseDialogBoxManager(deviceBrick);


            /* pre-condition to configure safety function */

            IAttribute motorRunningAttribute = statesManager.ExtraDataParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#MotorRunning|ATB#value");

            // Each of these four state attributes may be null. The pre-check before the dialog
            // and the checks after the dialog both treat a null attribute as not set.
            IAttribute currentInjectionAttribute = statesManager.ExtraDataParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#CurrentInjection|ATB#value");

            // Together with the forced-local attribute below, this is checked only in the
            // pre-dialog test, not in the rechecks after the dialog.
            IAttribute localModeForcedAttribute = statesManager.ExtraDataParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#LocalModeForced|ATB#value");
            // The local variable's name mixes up which path it reads. The path ends in
            // PRM#ForcedLocal.
            IAttribute forcedLocalForcedAttribute = statesManager.ExtraDataParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#ForcedLocal|ATB#value");
            if (statesManager != null)
            {
                // The system brick comes from the states manager, and its parameters manager
                // supplies the firmware version element below.
                SystemBrick = statesManager.SystemDeviceBrick;
            }

            IAttribute firmwareElement;
            // GetElement may return something that is not an IAttribute. The `as` cast then gives
            // null, and the field is left unchanged.
            firmwareElement = SystemBrick.ParametersManager.GetElement(firmwareVersionPath) as IAttribute;
            if (firmwareElement != null)
            {
                firmwareVersionAttribute = firmwareElement;
            }

            // Offline, the configuration dialog opens with false as its third argument. No
            // password dialog, no session check and no write happen, and the service returns
            // false.
            if (!statesManager.ConnectionStatus)
            {
                configureDialogResult = deviceBrick.functionManager.DisplayComplexDialogBox("ConfigureSafetyDialogBox", new Object[3] { statesManager, safetyParametersManager, false });
                returnValue[0] = writeStatus;
                return returnValue;
            }
            else
            {
                // The idle check applies only while the SAFF flag reads false. When it reads true,
                // the STO, SS1 and SLS states are not inspected at all.
                if (safetyParametersManager.SAFF_DF604Prm_ValAttr.AsBoolean() == false)
                {
                    string stos = safetyParametersManager.STOSValAttr.AsString();
                    string slss = safetyParametersManager.SLSSValAttr.AsString();
                    string ss1s = safetyParametersManager.SS1SValAttr.AsString();
                    string idleValue = "IDLE";
                    string noValue = "NO";

                    // STO must be exactly "IDLE", and SS1 and SLS must each be "NO" or "IDLE",
                    // using ordinal, case-sensitive string comparison. For example, STO "IDLE",
                    // SS1 "NO", SLS "IDLE" passes. Any other STO value blocks regardless of the
                    // other two. STO "IDLE" with SS1 "idle" also blocks, because of the case.
                    if (stos != idleValue || ((ss1s != noValue && ss1s != idleValue) || (slss != noValue && slss != idleValue)))
                    {
                        // The warning comes first, then the configuration dialog opens with false,
                        // and nothing is written.
                        ShowSafetyCannotBeConfiguredMessage();
                        configureDialogResult = deviceBrick.functionManager.DisplayComplexDialogBox("ConfigureSafetyDialogBox", new Object[3] { statesManager, safetyParametersManager, false });
                        returnValue[0] = writeStatus;
                        return returnValue;
                    }
                }



                // Blocks configuration when any of the four device state flags reads true. This
                // first check includes the forced-local and local-mode flags.
                if ((motorRunningAttribute != null && motorRunningAttribute != null && motorRunningAttribute.AsBoolean()) ||
                                    (currentInjectionAttribute != null && currentInjectionAttribute != null && currentInjectionAttribute.AsBoolean()) ||
                                    (forcedLocalForcedAttribute != null && forcedLocalForcedAttribute != null && forcedLocalForcedAttribute.AsBoolean()) ||
                                    (localModeForcedAttribute != null && localModeForcedAttribute != null && localModeForcedAttribute.AsBoolean()))
                {
                    // One combined message covers all four causes, so the user is not told which
                    // flag blocked the run.
                    ShowSafetyCannotBeConfiguredDueToFBlockOrMotorRunning();
                    configureDialogResult = deviceBrick.functionManager.DisplayComplexDialogBox("ConfigureSafetyDialogBox", new Object[3] { statesManager, safetyParametersManager, false });
                    returnValue[0] = writeStatus;
                    return returnValue;
                }
            }

            // True leads to the enter-password loop, false to the define-password loop.
            bool passwordStatus = passwordManager.ReadPasswordStatus();
            bool writeFlag = true;
            bool passwordFlag = true;

            if (passwordStatus == true)
            {
                // ExecuteEnterSafetyPassword returns true only when the user confirmed but the
                // session did not open afterwards, so the password dialog repeats. It returns
                // false on cancel or on success.
                while (writeFlag)
                {
                    writeFlag = ExecuteEnterSafetyPassword();

                    // A false return with result code 1 means the password was accepted. A false
                    // return with any other code means the user cancelled, and the service returns
                    // false without opening the configuration dialog.
                    if (writeFlag == false && (int)enterPasswordDialogResult[0] == 1)
                    {
                        // After a valid password, the configuration dialog opens with true as its
                        // third argument, unlike the pre-check and offline paths.
                        configureDialogResult = deviceBrick.functionManager.DisplayComplexDialogBox("ConfigureSafetyDialogBox", new Object[3] { statesManager, safetyParametersManager, true });

                        /* Monitor whether the session is still open */
                        isSessionOpen = sessionManager.ReadSessionStatusOnline(_SSSParameterAddress);

                        // The session may have closed while the dialog was open. In that case
                        // nothing is written, the stored session state is marked invalid, and the
                        // service returns false.
                        if (!isSessionOpen)
                        {
                            // Persisting the invalid state means the next read of
                            // Settings.Default.SSS, including the SSS attribute update in
                            // UpdateCurrentInformation, sees a closed session.
                            Settings.Default.SSS = (int)SafetyUtils.Utils.SESSION_STATUS.SESSION_INVALID;
                            Settings.Default.Save();
                            /*Display the error message*/
                            ShowSessionClosedMessage(ResourceFile.SESSION_LOST_MESSAGE_ON_CONFIGURE);
                            returnValue[0] = false;
                            return returnValue;
                        }

                        // The same idle rule is checked again after the dialog, reading the
                        // attributes afresh. On failure, only the warning is shown and the dialog
                        // is not reopened.
                        if (safetyParametersManager.SAFF_DF604Prm_ValAttr.AsBoolean() == false)
                        {
                            string stos = safetyParametersManager.STOSValAttr.AsString();
                            string slss = safetyParametersManager.SLSSValAttr.AsString();
                            string ss1s = safetyParametersManager.SS1SValAttr.AsString();
                            string idleValue = "IDLE";
                            string noValue = "NO";

                            if (stos != idleValue || ((ss1s != noValue && ss1s != idleValue) || (slss != noValue && slss != idleValue)))
                            {
                                ShowSafetyCannotBeConfiguredMessage();
                                returnValue[0] = writeStatus;
                                return returnValue;
                            }
                        }


                        // Unlike the pre-check, only motor running and current injection are
                        // checked here. A null attribute counts as not set.
                        if ((motorRunningAttribute != null && motorRunningAttribute.AsBoolean()) || (currentInjectionAttribute != null && currentInjectionAttribute.AsBoolean()))
                        {
                            // Same combined message as the pre-check, but here only motor running
                            // or current injection can lead to it.
                            ShowSafetyCannotBeConfiguredDueToFBlockOrMotorRunning();
                            returnValue[0] = writeStatus;
                            return returnValue;
                        }

                        // Result code 1 means the user confirmed the configuration dialog. Any
                        // other code closes the session without writing parameters.
                        if ((int)configureDialogResult[0] == 1)
                        {
                            // Other code locking the same downloadStatus object cannot enter this
                            // section while the write and the attribute refresh run.
                            lock (safetyParametersManager.downloadStatus)
                            {
                                // The wait dialog is closed on both outcomes before the result
                                // message appears, so the two dialogs never overlap.
                                pdManager.LaunchWaitDialogBox();
                                writeStatus = WriteParametersToDriveOnline();
                                if (writeStatus)
                                {
                                    // The refresh happens only after a successful write, so the
                                    // stored attributes and settings reflect what was sent to the
                                    // drive.
                                    UpdateCurrentInformation(safetyParametersManager);
                                    pdManager.CloseWaitDialogBox();
                                    ShowSafetyConfiguredMessage();
                                }
                                else
                                {
                                    pdManager.CloseWaitDialogBox();
                                    // A false write result covers a refused protocol lock, a
                                    // failed write and any exception, and all of them show this
                                    // same message.
                                    ShowDataCorruptedMessage();
                                }
                            }
                        }
                        else
                        {
                            // When the dialog is not confirmed, the session is closed and an
                            // EEPROM save is still requested.
                            sessionManager.CloseSessionStatus();
                            safetyParametersManager.SaveToEEPROM();
                        }
                        // This stays false on the cancel path and holds the write result on the
                        // confirm path.
                        returnValue[0] = writeStatus;
                    }


                }
            }
            else
            {
                // Reached only when the password status read false, so the drive has no password
                // yet and one must be defined first.
                if (passwordStatus == false)
                {
                    while (passwordFlag)
                    {
                        // Same loop rule as the enter path: true means the session did not open
                        // after defining the password, and the dialog repeats.
                        passwordFlag = ExecuteDefineSafetyPassword();
                        if (passwordFlag == false && (int)definePasswordDialogResult[0] == 1)
                        {
                            // Only the define path sets the password status attribute to 1 before
                            // opening the configuration dialog.
                            UpdateSafetyParamsInParameterManagerBrick(statesManager);
                            configureDialogResult = deviceBrick.functionManager.DisplayComplexDialogBox("ConfigureSafetyDialogBox", new Object[3] { statesManager, safetyParametersManager, true });

                            /* Monitor whether the session is still open */
                            isSessionOpen = sessionManager.ReadSessionStatusOnline(_SSSParameterAddress);

                            // Handled the same way as on the enter path: session marked invalid in
                            // settings, message shown, false returned.
                            if (!isSessionOpen)
                            {
                                Settings.Default.SSS = (int)SafetyUtils.Utils.SESSION_STATUS.SESSION_INVALID;
                                Settings.Default.Save();
                                /*Display the error message*/
                                ShowSessionClosedMessage(ResourceFile.SESSION_LOST_MESSAGE_ON_CONFIGURE);
                                returnValue[0] = false;
                                return returnValue;
                            }
                            // Same idle rule as before, read after the configuration dialog
                            // closes.
                            if (safetyParametersManager.SAFF_DF604Prm_ValAttr.AsBoolean() == false)
                            {
                                string stos = safetyParametersManager.STOSValAttr.AsString();
                                string slss = safetyParametersManager.SLSSValAttr.AsString();
                                string ss1s = safetyParametersManager.SS1SValAttr.AsString();
                                string idleValue = "IDLE";
                                string noValue = "NO";

                                if (stos != idleValue || ((ss1s != noValue && ss1s != idleValue) || (slss != noValue && slss != idleValue)))
                                {
                                    ShowSafetyCannotBeConfiguredMessage();
                                    returnValue[0] = writeStatus;
                                    return returnValue;
                                }
                            }

                            // Only motor running and current injection are checked here, and a
                            // null attribute counts as not set.
                            if ((motorRunningAttribute != null && motorRunningAttribute.AsBoolean()) || (currentInjectionAttribute != null && currentInjectionAttribute.AsBoolean()))
                            {
                                ShowSafetyCannotBeConfiguredDueToFBlockOrMotorRunning();
                                returnValue[0] = writeStatus;
                                return returnValue;
                            }
                            // Result code 1 starts the locked online write. Any other code closes
                            // the session and requests an EEPROM save.
                            if ((int)configureDialogResult[0] == 1)
                            {
                                lock (safetyParametersManager.downloadStatus)
                                {
                                    pdManager.LaunchWaitDialogBox();
                                    writeStatus = WriteParametersToDriveOnline();
                                    if (writeStatus)
                                    {
                                        UpdateCurrentInformation(safetyParametersManager);
                                        pdManager.CloseWaitDialogBox();
                                        ShowSafetyConfiguredMessage();
                                    }
                                    else
                                    {
                                        pdManager.CloseWaitDialogBox();
                                        ShowDataCorruptedMessage();
                                    }
                                }
                            }
                            else
                            {
                                sessionManager.CloseSessionStatus();
                                safetyParametersManager.SaveToEEPROM();
                            }
                            returnValue[0] = writeStatus;
                        }
                    }
                }
            }
            // Reached after a cancelled password dialog or after a completed configuration pass.
            // In the cancel case the value is still false.
            return returnValue;
        }

        /// <summary>
        /// Reads the password status from the drive on each call rather than caching it.
        /// </summary>
        public bool IsSafetyPasswordSet()
        {
            return passwordManager.ReadPasswordStatus();
        }

        /// <summary>
        /// Marks the password as set in the states manager by changing its attribute to 1, with the
        /// states manager as the change source.
        /// </summary>
        private void UpdateSafetyParamsInParameterManagerBrick(StatesManager statesManager_m)
        {
            statesManager_m.passwordStatusAttr.ChangeFrom(statesManager_m, 1);
        }

        /// <summary>
        /// Method to set safety password on drive
        /// </summary>
        public bool ExecuteDefineSafetyPassword()
        {
            // True tells DoExecute's loop to show the define dialog again. False ends the loop,
            // either on success or on cancel.
            bool returnValue = true;
            ushort writtenPassword = 0;
            // Define the displayed dialog box
            definePasswordDialogResult = deviceBrick.functionManager.DisplayComplexDialogBox("DefineSafetyPasswordDialogBox", new Object[1] { statesManager });

            // Result code 1 means the user confirmed, and the second element then carries the
            // entered password.
            if ((int)definePasswordDialogResult[0] == 1)
            {
                // Convert.ToUInt16 parses the text as an unsigned 16-bit number. For example,
                // "1234" gives 1234, while "70000" throws OverflowException and "abc" throws
                // FormatException, and neither is caught here.
                writtenPassword = System.Convert.ToUInt16(definePasswordDialogResult[1].ToString());

                /* Store the new set password in the Drive */
                passwordManager.WritePasswordOnLine(writtenPassword);
                // This reads the safetyParametersManager field, so DoExecute must have created it
                // before this method is called.
                safetyParametersManager.SaveToEEPROM();

                // The session state after the write decides the outcome. A closed session is
                // handled as an invalid password, and an open one as success.
                isSessionOpen = sessionManager.ReadSessionStatusOnline(_SSSParameterAddress);

                if (!isSessionOpen)
                {
                    Settings.Default.SSS = (int)SafetyUtils.Utils.SESSION_STATUS.SESSION_INVALID;
                    Settings.Default.Save();
                    // The invalid-password panel appears, and the method returns true so the
                    // dialog is offered again.
                    ShowInvalidPasswordMessage();
                }
                else
                {
                    /* Update the settings with the written password value*/
                    Settings.Default.SSS = (int)SafetyUtils.Utils.SESSION_STATUS.SESSION_VALID;
                    // The password is kept in settings because WriteParametersToDriveOnline and
                    // UpdateCurrentInformation read it from there, not from the dialog.
                    Settings.Default.SPWD = writtenPassword;
                    Settings.Default.Save();

                    // Success ends the define loop. DoExecute then reads the dialog result again
                    // to tell this apart from a cancel.
                    returnValue = false;

                }
            }
            else
            {
                // Cancel also ends the loop, without writing anything to the drive or to the
                // settings.
                returnValue = false;
            }
            return returnValue;
        }


        /// <summary>
        /// Method to enter the safety password on drive
        /// </summary>
        public bool ExecuteEnterSafetyPassword()
        {
            // Same return rule as ExecuteDefineSafetyPassword: true repeats the dialog, false ends
            // it on success or cancel.
            bool returnValue = true;
            ushort writtenPassword = 0;
            // Define the displayed dialog box

            enterPasswordDialogResult = deviceBrick.functionManager.DisplayComplexDialogBox("EnterSafetyPasswordDialogBox", new Object[2] { statesManager, safetyParametersManager });
            // The enter dialog also receives the safety parameters manager, which the define
            // dialog does not.
            if ((int)enterPasswordDialogResult[0] == 1)
            {
                // Same parsing rule as the define path: input that is not numeric, or greater than
                // 65535, throws.
                writtenPassword = System.Convert.ToUInt16(enterPasswordDialogResult[1].ToString());

                /* Store the new set password in the Drive */
                passwordManager.WritePasswordOnLine(writtenPassword);
                safetyParametersManager.SaveToEEPROM();
                // As in the define path, an open session after writing the entered password counts
                // as acceptance.
                isSessionOpen = sessionManager.ReadSessionStatusOnline(_SSSParameterAddress);
                if (!isSessionOpen)
                {
                    Settings.Default.SSS = (int)SafetyUtils.Utils.SESSION_STATUS.SESSION_INVALID;
                    Settings.Default.Save();
                    // Shows the same invalid-password panel as the define path and keeps the loop
                    // going.
                    ShowInvalidPasswordMessage();
                }
                else
                {
                    /* Update the settings with the written password value*/
                    Settings.Default.SSS = (int)SafetyUtils.Utils.SESSION_STATUS.SESSION_VALID;
                    // The accepted password is stored for the parameter write that follows.
                    Settings.Default.SPWD = writtenPassword;
                    Settings.Default.Save();
                    returnValue = false;

                }
            }

            else
            {
                // Cancel ends the loop without touching settings or the drive.
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Method to write the safety parameters to the drive
        /// </summary>
        private bool WriteParametersToDriveOnline()
        {
            // Stays false if the protocol lock is refused, if the write reports failure, or if
            // anything throws.
            bool writeStatus = false;
            try
            {
                // If the lock is refused, no write and no EEPROM save happen, and the method
                // returns false.
                if (safetyParametersManager.LockProtocol())
                {
                    try
                    {
                        // The write uses the password stored in settings by the last successful
                        // password step.
                        writeStatus = safetyParametersManager.WriteSafetyParametersOnlineVersionBased(Settings.Default.SPWD);
                    }
                    finally
                    {
                        // The lock is released whether the write completes or throws.
                        safetyParametersManager.ReleaseProtocolLock();
                    }

                    // The EEPROM save follows the write whenever the lock was obtained, even if
                    // the write returned false.
                    safetyParametersManager.SaveToEEPROM();
                }

            }
            catch (Exception)
            {
                // Every exception is turned into a false result, which DoExecute reports with the
                // data-corrupted message.
                writeStatus = false;
            }
            return writeStatus;
        }
        /// <summary>
        /// Method to update the current information 
        /// </summary>
        public void UpdateCurrentInformation(SafetyParametersManager safetyParam)
        {
            // Write the meta data labels
            safetyParam.DateTimeAttr.ChangeFrom(this, safetyParam.DateTimeVal);
            // The metadata attributes take the values the safety parameters manager currently
            // holds, with this service as the change source.
            safetyParam.DeviceTypeAttr.ChangeFrom(this, safetyParam.DeviceTypeVal);
            safetyParam.DeviceReferenceAttr.ChangeFrom(this, safetyParam.DeviceReferenceVal);
            safetyParam.MachineNameAttr.ChangeFrom(this, safetyParam.MachineNameVal);
            safetyParam.DeviceSerialNumAttr.ChangeFrom(this, safetyParam.DeviceSerialNumVal);
            safetyParam.ComapanyNameAttr.ChangeFrom(this, safetyParam.ComapanyNameVal);
            safetyParam.EnduserNameAttr.ChangeFrom(this, safetyParam.EnduserNameVal);
            safetyParam.CommentsAttr.ChangeFrom(this, safetyParam.CommentsVal);

            // Update the SPWD value
            safetyParam.SPWDValAttr.ChangeFrom(this, Settings.Default.SPWD);

            // Write the protocol grammar
            safetyParam.SLSAValAttr.ChangeFrom(this, 0);
            // Each of these protocol attributes is first set to 0 here and then, further down, to
            // its value from the manager.
            safetyParam.SS1AValAttr.ChangeFrom(this, 0);
            safetyParam.STOAValAttr.ChangeFrom(this, 0);
            // The SMSA and GDLA attributes may be null, and they are reset only when both exist.
            if (safetyParam.SMSAValAttr!=null && safetyParam.GDLAValAttr!=null)
            {
            safetyParam.SMSAValAttr.ChangeFrom(this, 0);
            safetyParam.GDLAValAttr.ChangeFrom(this, 0);
            }
            // These writes replace the zeros set just above with the manager's values.
            safetyParam.SLSAValAttr.ChangeFrom(this, safetyParam.SLSAValue);
            safetyParam.SS1AValAttr.ChangeFrom(this, safetyParam.SS1AValue);
            safetyParam.STOAValAttr.ChangeFrom(this, safetyParam.STOAValue);
            // This guard checks only SMSA and GDLA, yet it also decides whether SMLS, SMLL, SMLH,
            // GLLD and GLSD are written.
            if (safetyParam.SMSAValAttr != null && safetyParam.GDLAValAttr != null)
            {
                safetyParam.SMSAValAttr.ChangeFrom(this, safetyParam.SMSAValue);
                safetyParam.SMLSValAttr.ChangeFrom(this, safetyParam.SMLSValue);
                safetyParam.SMLLValAttr.ChangeFrom(this, safetyParam.SMLLValue);
                safetyParam.SMLHValAttr.ChangeFrom(this, safetyParam.SMLHValue);
                safetyParam.GDLAValAttr.ChangeFrom(this, safetyParam.GDLAValue);
                safetyParam.GLLDValAttr.ChangeFrom(this, safetyParam.GLLDValue);
                safetyParam.GLSDValAttr.ChangeFrom(this, safetyParam.GLSDValue);
            }
            // The remaining timing and limit attributes are written without any null check.
            safetyParam.SLTValAttr.ChangeFrom(this, safetyParam.SLTValue);
            safetyParam.SLSPValAttr.ChangeFrom(this, safetyParam.SLSPValue);
            safetyParam.SLTTValAttr.ChangeFrom(this, safetyParam.SLTTValue);
            safetyParam.SLWTValAttr.ChangeFrom(this, safetyParam.SLWTValue);
            safetyParam.SSRTValAttr.ChangeFrom(this, safetyParam.SSRTValue);
            safetyParam.SSRUValAttr.ChangeFrom(this, safetyParam.SSRUValue);
            safetyParam.SSTTValAttr.ChangeFrom(this, safetyParam.SSTTValue);
            safetyParam.SSSLValAttr.ChangeFrom(this, safetyParam.SSSLValue);
            safetyParam.LIDTValAttr.ChangeFrom(this, safetyParam.LIDTValue);
            safetyParam.LIRTValAttr.ChangeFrom(this, safetyParam.LIRTValue);

            // A single buffer is reused for all four reads, so after the last read it holds the
            // SFTY value.
            ushort dataValue = 0;
            // Stays false when the protocol lock is refused, so the SFTY attribute is then left
            // unchanged.
            bool readSuccess = false;

            // The reads need the protocol lock. If it is refused, the STOS, SLSS and SS1S
            // attributes below get the values already stored in settings.
            if (safetyParam.LockProtocol())
            {
                try
                {
                // Each successful read is saved to settings at once. A failed read leaves the
                // earlier stored value in place.
                readSuccess = safetyParam.ReadSafetyParameter(safetyParam.STOSAddress, "ReadSTOS", ref dataValue);
                if (readSuccess)
                {
                    Settings.Default.STOS = dataValue;
                    Settings.Default.Save();
                }
                readSuccess = safetyParam.ReadSafetyParameter(safetyParam.SLSSAddress, "ReadSLSS", ref dataValue);
                if (readSuccess)
                {
                    Settings.Default.SLSS = dataValue;
                    Settings.Default.Save();
                }
                readSuccess = safetyParam.ReadSafetyParameter(safetyParam.SS1SAddress, "ReadSS1S", ref dataValue);
                if (readSuccess)
                {
                    Settings.Default.SS1S = dataValue;
                    Settings.Default.Save();
                }

                // The SFTY result is not saved to settings. Its success flag and value are used
                // only for the SFTY attribute below.
                readSuccess = safetyParam.ReadSafetyParameter(safetyParam.SFTYAddress, "ReadSFTY", ref dataValue);

                }
                finally
                {
                    // The lock is released even if a read throws.
                    safetyParam.ReleaseProtocolLock();
                }
            }

            // These three attributes always come from settings, whether or not the reads above
            // succeeded.
            safetyParam.STOSValAttr.ChangeFrom(this, Settings.Default.STOS);
            safetyParam.SLSSValAttr.ChangeFrom(this, Settings.Default.SLSS);
            safetyParam.SS1SValAttr.ChangeFrom(this, Settings.Default.SS1S);
            safetyParam.SCRCValAttr.ChangeFrom(this, safetyParam.SCRCValue);

            // Read safety status
            if (readSuccess)
            {
                // SFTY is updated only when its own read succeeded. Earlier reads do not affect
                // this, because readSuccess was overwritten by the SFTY read.
                safetyParam.SFTYValAttr.ChangeFrom(this, dataValue);
            }

            // Copies the session state last saved in settings, which is valid after a successful
            // password step.
            safetyParam.SSSValAttr.ChangeFrom(this, Settings.Default.SSS);
        }

        /// <summary>
        /// Shows a borderless error panel, with a fixed message key passed as its only argument.
        /// </summary>
        public void ShowInvalidPasswordMessage()
        {
            deviceBrick.functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new Object[1] { "Error1008" });
        }

        /// <summary>
        /// Shown when the STO, SS1 and SLS states are not idle. Like the other helpers below, it
        /// builds a warning box with only an OK button and one resource message.
        /// </summary>
        private void ShowSafetyCannotBeConfiguredMessage()
        {
            // A fresh configuration object is made for each box, so settings from one message
            // never carry over to the next.
            MsgConf msgConf = new MsgConf();

            msgConf.title = ResourceFile.CONFIGURE_NOT_ALLOWED;
            /*Display information*/
            msgConf.iconType = MsgIco.ICO_WARNING;
            /*Only OK button displayed*/
            msgConf.buttonsList = MsgStyle.MSG_OK;
            List<string> dialogMessages = new List<string>();

            dialogMessages.Add(ResourceFile.CANNOT_CONFIGURE_SAFETY);

            deviceBrick.functionManager.DisplayMessageDialogBox(msgConf, dialogMessages);
        }

        /// <summary>
        /// Builds the warning text for a running motor alone, using the same layout as the combined
        /// message.
        /// </summary>
        private void ShowSafetyCannotBeConfiguredDueToMotorRunningMessage()
        {
            MsgConf msgConf = new MsgConf();

            msgConf.title = ResourceFile.CONFIGURE_NOT_ALLOWED;
            /*Display information*/
            msgConf.iconType = MsgIco.ICO_WARNING;
            /*Only OK button displayed*/
            msgConf.buttonsList = MsgStyle.MSG_OK;
            List<string> dialogMessages = new List<string>();

            dialogMessages.Add(ResourceFile.CANNOT_CONFIGURE_SAFETY_SINCE_MOTOR_RUNNING);

            deviceBrick.functionManager.DisplayMessageDialogBox(msgConf, dialogMessages);
        }
        /// <summary>
        /// Builds the warning text for a running function block alone.
        /// </summary>
        private void ShowSafetyCannotBeConfiguredDueToFBlockRunningMessage()
        {
            MsgConf msgConf = new MsgConf();

            msgConf.title = ResourceFile.CONFIGURE_NOT_ALLOWED;
            /*Display information*/
            msgConf.iconType = MsgIco.ICO_WARNING;
            /*Only OK button displayed*/
            msgConf.buttonsList = MsgStyle.MSG_OK;
            List<string> dialogMessages = new List<string>();

            dialogMessages.Add(ResourceFile.CANNOT_CONFIGURE_SAFETY_SINCE_FBLOCK_RUNNING);

            deviceBrick.functionManager.DisplayMessageDialogBox(msgConf, dialogMessages);
        }
        /// <summary>
        /// Used by every state-flag check in DoExecute. One text covers both the motor and the
        /// function block.
        /// </summary>
        private void ShowSafetyCannotBeConfiguredDueToFBlockOrMotorRunning()
        {
            MsgConf msgConf = new MsgConf();

            msgConf.title = ResourceFile.CONFIGURE_NOT_ALLOWED;
            /*Display information*/
            msgConf.iconType = MsgIco.ICO_WARNING;
            /*Only OK button displayed*/
            msgConf.buttonsList = MsgStyle.MSG_OK;
            List<string> dialogMessages = new List<string>();

            dialogMessages.Add(ResourceFile.CANNOT_CONFIGURE_SAFETY_SINCE_FBLOCK_OR_MOTOR_RUNNING);

            deviceBrick.functionManager.DisplayMessageDialogBox(msgConf, dialogMessages);
        }
        /// <summary>
        /// Uses the error icon instead of the warning icon, with the connection-lost resource text.
        /// </summary>
        private void ShowConnectionLostMessage()
        {
            MsgConf msgConf = new MsgConf();

            msgConf.title = ResourceFile.CONFIGURE_NOT_ALLOWED;
            /*Display information*/
            msgConf.iconType = MsgIco.ICO_ERROR;
            /*Only OK button displayed*/
            msgConf.buttonsList = MsgStyle.MSG_OK;
            List<string> dialogMessages = new List<string>();

            dialogMessages.Add(ResourceFile.CONN_LOST_WHILE_CONFIGURE_SAFETY);

            deviceBrick.functionManager.DisplayMessageDialogBox(msgConf, dialogMessages);
        }


        /// <summary>
        /// Shown after a successful write and refresh. It uses the warning icon with the success
        /// text.
        /// </summary>
        private void ShowSafetyConfiguredMessage()
        {
            MsgConf msgConf = new MsgConf();

            msgConf.title = ResourceFile.CONFIGURE_SAFETY;
            /*Display information*/
            msgConf.iconType = MsgIco.ICO_WARNING;
            /*Only OK button displayed*/
            msgConf.buttonsList = MsgStyle.MSG_OK;
            List<string> dialogMessages = new List<string>();

            dialogMessages.Add(ResourceFile.SAFETY_FUNCTIONS_CONFIGURED);

            deviceBrick.functionManager.DisplayMessageDialogBox(msgConf, dialogMessages);
        }

        /// <summary>
        /// Shown on every failed write, including a refused protocol lock and a caught exception.
        /// </summary>
        private void ShowDataCorruptedMessage()
        {
            MsgConf msgConf = new MsgConf();

            msgConf.title = ResourceFile.SAFETY_ERR;
            /*Display information*/
            msgConf.iconType = MsgIco.ICO_ERROR;
            /*Only OK button displayed*/
            msgConf.buttonsList = MsgStyle.MSG_OK;
            List<string> dialogMessages = new List<string>();

            dialogMessages.Add(ResourceFile.DATACORRUPT_WHILE_CONFIGURE_SAFETY);

            deviceBrick.functionManager.DisplayMessageDialogBox(msgConf, dialogMessages);
        }

        /// <summary>
        /// Shows caller-supplied text under the fixed title "Info".
        /// </summary>
        private void ShowShortLabel(string shortLabelValue)
        {
            MsgConf msgConf = new MsgConf();

            msgConf.title = "Info";
            /*Only OK button displayed*/
            msgConf.buttonsList = MsgStyle.MSG_OK;
            /*Display information*/
            msgConf.iconType = MsgIco.ICO_WARNING;
            List<string> dialogMessages = new List<string>();
            dialogMessages.Add(shortLabelValue);
            deviceBrick.functionManager.DisplayMessageDialogBox(msgConf, dialogMessages);
        }

        /// <summary>
        /// Uses the safety error title and icon, with the text supplied by the caller, for example
        /// the session-lost message used in DoExecute.
        /// </summary>
        public void ShowSessionClosedMessage(string message)
        {
            MsgConf msgConf = new MsgConf();

            msgConf.title = ResourceFile.SAFETY_ERR;
            /*Display information*/
            msgConf.iconType = MsgIco.ICO_ERROR;
            /*Only OK button displayed*/
            msgConf.buttonsList = MsgStyle.MSG_OK;
            List<string> dialogMessages = new List<string>();

            dialogMessages.Add(message);

            deviceBrick.functionManager.DisplayMessageDialogBox(msgConf, dialogMessages);
        }
    }
}
