/*
 * Unlocks a password-protected device over a live connection. It connects, reads the protection
 * codes COD and COD2 and the KEY parameter through read-object communication services, and then,
 * depending on the requested action, either writes the KEY value back as the password or asks the
 * user for a password and writes that. The reads share the fields readPassword and keyValue and
 * record the codes they find in the application Settings. WritePasswordOnLine uses those Settings
 * to pick the register to write, and DoExecute copies them into the offline parameter model.
 * Register addresses are loaded from the parameter model at the start of each DoExecute call, and
 * the read and write helpers use those loaded addresses.
 */
using System;
using ArchitectureLayer.Services;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using KernelInterfaces.Architecture;
using GUILibraryInterfaces.DialogBox;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Mixed;
using KernelInterfaces;
using RENLAVO.SysDev.Architecture;
using DD.FM.Architecture;

namespace ATH2xxProtection
{
    /// <summary>
    /// Synchronous service whose entry point is DoExecute. The other members are helpers that rely
    /// on the register addresses and the connection set up there.
    /// </summary>
    [DefaultService(true)]
    class ATH2xxProtectionUnlock : SynchronousService
    {
        // **************************************************************************
        // ******************************** CONSTANTS *******************************
        // **************************************************************************

        #region Parameters Path Constants

        public const string _CODPath = @"MDL#DeviceParameters|CFG#RAM|PRM#COD|ATB#Value";
        /// <summary>
        /// Paths to the COD, COD2 and KEY values in the parameter model. After a device session,
        /// DoExecute writes the Settings copies of the codes into these attributes.
        /// </summary>
        public const string _COD2Path = @"MDL#DeviceParameters|CFG#RAM|PRM#COD2|ATB#Value";
        public const string _KEYPath = @"MDL#DeviceParameters|CFG#RAM|PRM#KEY|ATB#Value"; 
        /// <summary>
        /// The mbAddress attributes hold the device register numbers as strings. DoExecute parses
        /// them with ushort.Parse into the *ParameterAddress fields that every read and write uses.
        /// </summary>
        public const string _CODPathAdress = @"MDL#DeviceParameters|CFG#RAM|PRM#COD|ATB#mbAddress";
        public const string _COD2PathAdress = @"MDL#DeviceParameters|CFG#RAM|PRM#COD2|ATB#mbAddress";
        public const string _KEYPathAdress = @"MDL#DeviceParameters|CFG#RAM|PRM#KEY|ATB#mbAddress";
        public const string _ULRPathAdress = @"MDL#DeviceParameters|CFG#RAM|PRM#ULR|ATB#mbAddress";
        /// <summary>
        /// Boolean attribute set to true when the user continues with the KEY value but the device
        /// still reports a password above 1.
        /// </summary>
        public const string _ContinueInLockedModeAttrPath = "MDL#DeviceParameters|CFG#DeviceProtection|PRM#DeviceProtectionPrm|ATB#ContinueInLockedMode";

        #endregion

        // Communication Service Names and ActionIDs
        private const string _ReadObjectCommunicationServiceId = "IocReadObject";
        private const string _WriteObjectCommunicationServiceId = "IocWriteObject";
        private const string SERVICE_ID = "ATH2xxProtectionUnlock";

        // content of TRI frame
        private const byte _NbObject = 1;
        /// <summary>
        /// Every exchange moves one object of two bytes, which is the size that ConvertToInt and
        /// the two-byte write buffer assume.
        /// </summary>
        private const byte _TotalObjectsSize = 2;
        /// <summary>
        /// Destination and port are passed unchanged to every read and write service call.
        /// </summary>
        public const byte _DestinationAddress = 1;
        public const byte _PortId = 0;

        // Constants
        public const string _ErrorMsgCanNotReadToDevice = "{0}-{1} : can not read to the device";
        private const string _ErrorMsgCanNotConnectToDevice = "{0}-{1} : can not connect to the device";
        private const string _ErrorMsgCanNotWriteToDevice = "{0}-{1} : can not write to the device";
        private const string _ModuleNameProtectionsOnline = "ATH2xxProtections";

        #region fields

        private readonly DeviceBrick deviceBrick;
        private readonly DeviceBrick systemDevice;
        readonly IParametersManagerPort parameterManager;
        readonly IFunctionsProvider functionManager;
        /// <summary>
        /// True only between a successful IOCConnect and the finally block of DoExecute. It decides
        /// whether the protocol lock is released and the device disconnected.
        /// </summary>
        private bool connected;
        const string currentUCPath = @"MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentUC";
        protected IAttribute currentUCAttribute;

        /// <summary>
        /// Register addresses loaded by DoExecute. They keep their default of 0 until DoExecute has
        /// run.
        /// </summary>
        public uint _CODParameterAddress;

        public uint _COD2ParameterAddress;

        public uint _KEYParameterAddress;

        private const string ACTION_ID = "ProtectionUnlock";

        /// <summary>
        /// Target register of the last WritePasswordOnLine. It is chosen from Settings and keeps
        /// its previous value (0 at first) when neither COD nor COD2 is recorded.
        /// </summary>
        public uint _parameterAddress;

        public uint _ULRParameterAddress;

        /// <summary>
        /// Code found by the last ReadPassword: the nonzero COD, otherwise the nonzero COD2,
        /// otherwise 0. DoExecute keeps prompting while this equals 1, and reports unlocked after a
        /// prompt only when it is above 1.
        /// </summary>
        private ushort readPassword;
        /// <summary>
        /// Last positive KEY value read from the device. A failed read or a read of 0 leaves the
        /// earlier value in place.
        /// </summary>
        private ushort keyValue;

        private const string CONNECT_FROM_OFFLINE_PROJECT = "SoMove::Device::ConnectToDevice";
        private const string CONNECT_FROM_HOME_PAGE = "SoMove:\\Common\\CreateProjectOnlineAction";
        private const string LOAD_FROM_DEVICE = "SoMove::Device::LoadValuesFromDevice";
        private const string LOADFROM_DEVICE_FROM_HOMEPAGE = "SoMoveLite:\\LoadFromDeviceCreateProjectAction";
        private const string STORE_TO_DEVICE = "SoMove::Device::StoreValuesToDevice";
        private const string STORETODEVICE_FROM_HOMEPAGE = "SoMoveLite:\\StoreToDeviceFromProjectAction";

        /// <summary>
        /// Parameter-model attributes updated at the end of DoExecute from the Settings copies.
        /// They are fetched again on each call.
        /// </summary>
        public UInt16MixedAttribute parameterCODAttribute;
        public UInt16MixedAttribute parameterCOD2Attribute;

        public UInt16Attribute parameterKEYAttribute;
        
        /// <summary>
        /// Device transfer rights. For action 1 they are replaced by a fresh online read before ULR
        /// is tested.
        /// </summary>
        private TransferRights transferRights;

        private ATH2xxProtectionManager protectionManager;

        private enum CurrentAction : int
        {
            Upload = 1,
            Download = 2,
            Connect = 3,
            UnKnown = 4
        }

        /// <summary>
        /// Upload transfer right values. In action 3, the result of ReadUploadTransferRights is
        /// compared against ULR1.
        /// </summary>
        private enum ULRValue : int
        {
            ULR0 = 0,
            ULR1 = 1
        }

        private delegate int UnlockDel(string panelId);

        #endregion

        #region Unlock implementation

        /// <summary>
        /// Default constructor of the ATH2xx unlock class that initializes the device brick and connects it to the associated board
        /// </summary>
        /// <param name="serviceOwner">device owner</param>
        public ATH2xxProtectionUnlock(IDeviceBrick serviceOwner) :
            base(SERVICE_ID, serviceOwner)
        {
            // An owner that is not a DeviceBrick, or a root that is not a DeviceBrick, leaves
            // systemDevice and the managers null, and the current-use-case lookup below is then
            // skipped.
            DeviceBrick db = serviceOwner as DeviceBrick;
            if (null != db)
            {
                deviceBrick = db;
            }

            if (null != deviceBrick)
            {
                // Protocol and extra-data operations go through the root device of the hierarchy,
                // while parameters, functions and the protection manager come from the owning
                // device.
                DeviceBrick rootDevice = GetRootDevice(deviceBrick) as DeviceBrick;
                if (null != rootDevice)
                {
                    systemDevice = rootDevice;
                    functionManager = deviceBrick.functionManager;
                    parameterManager = deviceBrick.ParametersManager;
                    transferRights = new TransferRights();
                    protectionManager = new ATH2xxProtectionManager(deviceBrick);
                }
            }
            connected = false;
            if (null != systemDevice)
            {
                currentUCAttribute = (IAttribute)systemDevice.ExtraDataParametersManager.GetElement(currentUCPath);
            }
        }

        /// <summary>
        /// Gets the parent device for a device brick.
        /// </summary>
        /// <param name="_deviceBrick">The specified device.</param>
        /// <returns>The root device.</returns>
        protected IDeviceBrick GetRootDevice(DeviceBrick _deviceBrick)
        {
            // Climbs ParentDevice until a device has no parent or is its own parent, so a
            // self-referencing root ends the walk instead of looping. Example: a module under a
            // drive under a root returns the root, and a device with no parent returns itself.
            IDeviceBrick oRootDevice = _deviceBrick;
            // search the highest device brick in the hierarchy
            while ((oRootDevice.ParentDevice != null) &&
                (oRootDevice.ParentDevice != oRootDevice))
                oRootDevice = oRootDevice.ParentDevice;
            return oRootDevice;
        }

        /// <summary>
        /// Executes the unlock service.
        /// </summary>
        /// <param name="arguments">
        /// Unlock service is depending on CRC test and a required action. Need an integer
        /// value to execute CRC test and an integer value to determine required action.
        /// 1 : Read Only Mode.
        /// 2 : GUI Unlock only (no device access).
        /// 3 : Checks the CRC before doing required action.
        /// </param>
        /// <returns>
        /// First argument is a boolean (true : Passed, false : Failed),
        /// second argument is also a boolean (true : Read Only mode, false : Normal mode),
        /// third argument is a boolean (true : unlock canceled by the user).
        /// </returns>
        protected override object[] DoExecute(params object[] arguments)
        {
                // retryUnlock stays null unless ReadPassword succeeds, and null makes the final
                // unlocked test false. It is set to false before the prompt loop and to true at
                // the start of each pass.
                bool? retryUnlock = null;
                bool unlocked = false;
                bool readOnlyMode = false;
                bool isUnlockCanceled = false;
                string ihmPasswordValue = string.Empty;
                string resultPassword = null;
                int requiredAction = 0;

                DialogBoxResult? dialogResult = null;
                DialogBox.DialogBoxResult? messageBoxResult = null;
                // The register addresses are read again on every call. ushort.Parse throws
                // FormatException for an empty or non-numeric address, and this happens before any
                // connection is made.
                UInt16Attribute parameterCODAddressAttribute =
                (UInt16Attribute)parameterManager.GetAttribute(_CODPathAdress);
                UInt16Attribute parameterCOD2AddressAttribute =
                (UInt16Attribute)parameterManager.GetAttribute(_COD2PathAdress);
                UInt16Attribute parameterKEYAddressAttribute =
                (UInt16Attribute)parameterManager.GetAttribute(_KEYPathAdress);
                UInt16Attribute parameterULRAddressAttribute =
                (UInt16Attribute)parameterManager.GetAttribute(_ULRPathAdress);
                _CODParameterAddress = ushort.Parse(parameterCODAddressAttribute.AsString());
                _COD2ParameterAddress = ushort.Parse(parameterCOD2AddressAttribute.AsString());
                _KEYParameterAddress = ushort.Parse(parameterKEYAddressAttribute.AsString());
                _ULRParameterAddress = ushort.Parse(parameterULRAddressAttribute.AsString());

                // A missing or non-int first argument returns {false, false, false} without
                // connecting to the device.
                if ((null != arguments) && (arguments.Length > 0) && (arguments[0] is int))
                {
                    requiredAction = (int)arguments[0];
                }
                else
                {
                    return new object[] { unlocked, readOnlyMode, isUnlockCanceled };
                }
                 
                try
                {
                    // IOCConnect records success only in connected. When the connection fails, the
                    // error panel in the else branch is shown instead.
                    IOCConnect(); // Connect to device.
                    if (connected)
                    {
                        // The outer protocol lock is held for the whole session and released in
                        // finally. ReadPassword and WritePasswordOnLine each take and release
                        // their own lock inside it.
                        systemDevice.ProtocolsManager.LockProtocol();
                        // ReadPassword fills readPassword and the Settings copies. When it fails,
                        // no prompt is shown, retryUnlock stays null and the call does not report
                        // unlocked.
                        if (ReadPassword()) // Check if unlock code is valid password.
                        {
                            currentUCAttribute.AsString();

                            retryUnlock = false;
                            // A readPassword of 0 skips the loop and leaves retryUnlock false,
                            // which counts as unlocked. The check at the end of each pass stops
                            // the loop unless readPassword is still 1 and a retry is pending.
                            while (readPassword >= 1 &&
                                   dialogResult != DialogBoxResult.Cancel &&
                                   messageBoxResult != DialogBox.DialogBoxResult.CancelOrNo)
                            {
                                retryUnlock = true;
                                object[] inputResult = null;

                                switch (requiredAction)
                                {
                                    // For action 1, a device whose ULR transfer right is 0 is
                                    // unlocked without asking the user, by writing the KEY value
                                    // as the password. The inner break leaves only the switch, and
                                    // retryUnlock being false then ends the loop.
                                    case 1: // Read Only Mode
                                    case 2: // GUI Unlock only
                                        if (requiredAction == 1)
                                        {
                                            transferRights = protectionManager.ReadTransferRightsOnline();
                                            if (transferRights.ULR == 0)
                                            {
                                                // retryUnlock becomes false whether or not KEY could
                                                // be read, so this path ends the loop and the result
                                                // reports unlocked.
                                                if (ReadPasswordFromKeyParameter())
                                                {
                                                    WritePassword(keyValue.ToString());
                                                    retryUnlock = false;
                                                }
                                                else
                                                {
                                                    retryUnlock = false;
                                                }
                                                break;
                                            }
                                        }

                                        // Confirm new password.
                                        inputResult = functionManager.
                                         DisplayComplexDialogBox("EnterPasswordDialogBox", ihmPasswordValue, resultPassword);
                                        // The dialog receives the last error message and the last
                                        // typed password. The result array holds the chosen button
                                        // in entry 0 and the typed password in entry 1.
                                        dialogResult = (DialogBoxResult)inputResult[0];
                                        if (dialogResult == DialogBoxResult.Continue)
                                        {
                                            resultPassword = inputResult[1] as string;
                                            // A valid entry is written and the code is read again.
                                            // If the device still reports 1, the error text is set
                                            // so that the next prompt shows it. Example: typing
                                            // "1" fails IsValidPassword, so nothing is written and
                                            // the prompt repeats while readPassword is 1.
                                            if (IsValidPassword(resultPassword))
                                            {
                                                WritePassword(resultPassword);
                                                ReadPassword();
                                            }
                                            else
                                            {
                                                ihmPasswordValue = Properties.Resources.pswValueNotValidError;
                                            }
                                            if (readPassword == 1)
                                            {
                                                ihmPasswordValue = Properties.Resources.pswValueNotValidError;
                                            }
                                        }
                                        else if (dialogResult == DialogBoxResult.Cancel)
                                        {
                                            // Cancel also ends the loop through the while
                                            // condition, which tests dialogResult.
                                            isUnlockCanceled = true;
                                        }
                                        break;

                                    case 3:
                                        // Password commands when user is entering in COD mode i.e. CRC error. Password is used to correct CRC.
                                        bool allowUpdatePassword = false;

                                        // Non-expert users may update the password only when the
                                        // device's ULR right reads 1, while expert users always
                                        // may. A failed ULR read counts as 0.
                                        if (this.kernel.UserLevel != UserLevel.Expert)
                                        {
                                            allowUpdatePassword = ReadUploadTransferRights().Equals((int)ULRValue.ULR1);
                                        }
                                        else
                                        {
                                            allowUpdatePassword = true;
                                        }

                                        // Three outcomes are handled: Continue writes the KEY
                                        // value as the password, YesOrOK writes the typed
                                        // password, and CancelOrNo ends the session as cancelled.
                                        inputResult = functionManager.DisplayComplexDialogBox("EnterPasswordVariantDialogBox", ihmPasswordValue, resultPassword, allowUpdatePassword);
                                        messageBoxResult = (DialogBox.DialogBoxResult)inputResult[0];
                                        if (messageBoxResult == DialogBox.DialogBoxResult.Continue)
                                        {
                                            if (ReadPasswordFromKeyParameter())
                                            {
                                                WritePassword(keyValue.ToString());
                                                ReadPassword();
                                                // If the device still reports a password above 1
                                                // after the KEY write, the session goes on read-only
                                                // and the ContinueInLockedMode attribute is set to
                                                // true.
                                                if (readPassword > 1)
                                                {
                                                    readOnlyMode = true;
                                                    parameterManager.GetAttribute(_ContinueInLockedModeAttrPath).ChangeFrom(this, true);
                                                }

                                            }
                                            else
                                            {
                                                // A failed KEY read ends the loop with retryUnlock
                                                // false, which the final test reports as unlocked.
                                                retryUnlock = false;
                                            }
                                        }
                                        else if (messageBoxResult == DialogBox.DialogBoxResult.YesOrOK)
                                        {
                                            // Confirm new password.
                                            resultPassword = inputResult[1] as string;
                                            if (IsValidPassword(resultPassword))
                                            {
                                                // new password is correct
                                                WritePassword(resultPassword);
                                                ReadPassword();
                                            }
                                            else
                                            {
                                                ihmPasswordValue = Properties.Resources.pswValueNotValidError;
                                            }
                                            if (readPassword == 1)
                                            {
                                                ihmPasswordValue = Properties.Resources.pswValueNotValidError;
                                            }
                                        }
                                        else if (messageBoxResult == DialogBox.DialogBoxResult.CancelOrNo)
                                        {
                                            isUnlockCanceled = true;
                                        }
                                        break;

                                    // Any other action code sets readPassword to 0, so the loop
                                    // ends after this single pass.
                                    default:
                                        readPassword = 0;
                                        break;
                                }

                                // Example: with readPassword 5 and action 2, one prompt runs, and
                                // the loop repeats only if a read after a write returns 1.
                                if (readPassword != 1 || retryUnlock == false)
                                {
                                    break;
                                }
                            }
                        }

                        // Without device access the protection parameters are not updated.
                        if (requiredAction != 2)
                        {
                            // Copies the codes found by ReadPassword into the parameter model: the
                            // recorded KEY value goes into KEY and into whichever of COD or COD2
                            // was positive. When both recorded codes are 0, nothing is written.
                            // The Settings values are those stored by the last ReadPassword that
                            // reached a store, which can be an earlier call when this call's read
                            // stopped early.
                            if (Settings.Default.COD > 0)
                            {
                                parameterKEYAttribute =
                                  (UInt16Attribute)parameterManager.GetAttribute(_KEYPath);
                                parameterCODAttribute =
                                  (UInt16MixedAttribute)parameterManager?.GetAttribute(_CODPath);
                                if(parameterCODAttribute != null)
                                {
                                    parameterCODAttribute.ChangeFrom(this, Settings.Default.KEY);
                                }
                                parameterKEYAttribute.ChangeFrom(this, Settings.Default.KEY);
                            }
                            if (Settings.Default.COD2 > 0)
                            {
                                parameterKEYAttribute =
                                 (UInt16Attribute)parameterManager.GetAttribute(_KEYPath);
                                parameterKEYAttribute.ChangeFrom(this, Settings.Default.KEY);
                                parameterCOD2Attribute =
                                 (UInt16MixedAttribute)parameterManager?.GetAttribute(_COD2Path);
                                if (parameterCOD2Attribute != null) 
                                { 
                                 parameterCOD2Attribute.ChangeFrom(this, Settings.Default.KEY);
                                }
                            }
                        }
                    }
                    else
                    {
                         // Without a connection, an error panel is shown when a function manager
                         // exists, and all three results stay false.
                         if (functionManager != null)
                        {
                            functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", "Error1001");
                        }
                    }
                }

                finally
                {
                    // The outer lock is released and the device disconnected even when an
                    // exception leaves the session early. connected is reset so that a later call
                    // starts disconnected.
                    if (connected)
                    {
                        // Set connect result.
                        systemDevice.ProtocolsManager.ReleaseProtocolLock();
                        systemDevice.ProtocolsManager.Disconnect();
                        connected = false;
                    }
                }

                // The call reports unlocked when no retry was needed (retryUnlock false), or when
                // a prompt ran and the device ended with a password above 1. Examples:
                // readPassword 0 gives retryUnlock false, so unlocked is true. A failed
                // ReadPassword leaves null, so unlocked is false. Cancelling while readPassword is
                // 1 gives true with 1, so unlocked is false.
                if ((retryUnlock == true && readPassword > 1) || (retryUnlock == false))
                {
                    unlocked = true;
                }

                return new object[] { unlocked, readOnlyMode, isUnlockCanceled };
            }

            /// <summary>
            /// Saves the given value as old COD.
            /// </summary>
            /// <param name="CODValue">CODValue need to save into old COD.</param>
            private void SaveOldCOD(ushort CODValue)
        {
            ((UInt16Attribute)systemDevice.extraDataParametersManager.GetAttribute(
                "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#ProtectionStates|PRM#oldCOD|ATB#value")).ChangeFromString(this,
                CODValue.ToString());
        }

        /// <summary>
        /// Get Upload transfer right status.
        /// </summary>
        /// <returns>Transfer right is ULR0 or ULR1.</returns>
        private int ReadUploadTransferRights()
        {
            int tranferValue = 0;
            // Reads the ULR register as one two-byte object. A null, wrong-length or unsuccessful
            // response returns 0, the same as ULR0.
            object[] results = systemDevice.ProtocolsManager.ExecuteCommunicationService(
              _ReadObjectCommunicationServiceId,
              _ULRParameterAddress,
              _NbObject,
              _TotalObjectsSize,
              _DestinationAddress,
              _PortId,
              ACTION_ID);
            if (null != results && results.Length.Equals(2) && (bool)results[0])
            {
                byte[] Result = (byte[])results[1];
                tranferValue = ConvertToInt(Result);
            }
            return tranferValue;
        }


        /// <summary>
        /// Reads the password if exist, mainly for use when CRC error occurred, and then checks if password is valid.
        /// </summary>
        /// <returns>
        /// True : Password forced if exist and set to a valid value,
        /// otherwise false.
        /// </returns>
        private bool ReadPassword()
        {
            // Order matters: COD is read first, then KEY (to refresh keyValue), and COD2 only when
            // COD is not positive. The first positive code is stored in readPassword and in
            // Settings together with keyValue, and the other code is cleared. When neither code is
            // positive, everything is stored as 0.
            ushort Result = 0;
            ushort Result2 = 0;
            bool communicationResult =false;

            // When the lock cannot be taken, nothing is read and false is returned.
            if(systemDevice.protocolsManager.LockProtocol())
            {
                try {
                   // Checks is COD is set in device.
                   object[] inResult = systemDevice.ProtocolsManager.ExecuteCommunicationService(_ReadObjectCommunicationServiceId,
                      _CODParameterAddress,
                      _NbObject,
                      _TotalObjectsSize,
                      _DestinationAddress,
                      _PortId,
                      ACTION_ID);

                   // A failed KEY read returns false before COD is evaluated. readPassword and
                   // Settings then stay unchanged, even if the COD read succeeded.
                   communicationResult = ReadPasswordFromKeyParameter();

                   if(communicationResult)
                   {
                    // A failed COD read leaves Result at 0, so control falls through to COD2 and
                    // the return value depends on that second read.
                    if ((inResult == null) || (inResult.Length != 2) || ((bool)inResult[0] == false))
                    {
                        communicationResult = false;
                    }
                    else
                    {
                        communicationResult = true;
                        byte[] value = (byte[])inResult[1];
                        Result = (ushort)ConvertToInt(value);
                    }

                    // Example: COD returns bytes 0x00 0x2A, so Result is 42. readPassword becomes
                    // 42, Settings.COD becomes 42 and Settings.COD2 becomes 0, and true is
                    // returned.
                    if (Result > 0)
                    {
                        readPassword = Result;
                        Settings.Default.COD = Result;
                        Settings.Default.COD2 = 0;
                        Settings.Default.KEY = keyValue;
                        Settings.Default.Save();
                        return communicationResult;
                    }
                    else
                    {
                        inResult = systemDevice.ProtocolsManager.ExecuteCommunicationService(_ReadObjectCommunicationServiceId,
                     _COD2ParameterAddress,
                     _NbObject,
                     _TotalObjectsSize,
                     _DestinationAddress,
                     _PortId,
                     ACTION_ID);
                        
                        if ((inResult == null) ||(inResult.Length != 2) || ((bool)inResult[0] == false))
                        {
                            communicationResult = false;
                        }
                        else
                        {
                            communicationResult = true;
                            byte[] value = (byte[])inResult[1];
                            Result2 = (ushort)ConvertToInt(value);
                        }

                        if (Result2 > 0)
                        {
                            readPassword = Result2;
                            Settings.Default.COD2 = Result2;
                            Settings.Default.COD = 0;
                            Settings.Default.KEY = keyValue;
                            Settings.Default.Save();
                            return communicationResult;
                        }
                        else
                        {
                            Result2 = 0;
                            // Reached whenever neither code is positive, including after a failed
                            // COD2 read. The return value then reflects only the COD2 read.
                            if(Result == 0 && Result2 == 0)
                            {
                                readPassword = Result;
                                Settings.Default.COD = Result;
                                Settings.Default.COD2 = Result;
                                Settings.Default.KEY = Result;
                                Settings.Default.Save();
                                return communicationResult;
                            }
                        }

                    }
                   }
                   else
                   {
                    // KEY could not be read, so false is returned with no state stored.
                    return communicationResult;
                   }
                }
                finally
                {
                    // The inner lock is released even when a service call throws.
                    systemDevice.protocolsManager.ReleaseProtocolLock();
                }
            } 
            return communicationResult;
            
        }

        // This function is used only with default parameter value unlock, and will read the default parameter value to be final password.
        private bool ReadPasswordFromKeyParameter()
        {
            ushort Result = 0;
            bool communicationResult = false;
            // Same response shape as the other reads: entry 0 is a success flag and entry 1 holds
            // the two value bytes.
            object[] inResult = systemDevice.ProtocolsManager.ExecuteCommunicationService(_ReadObjectCommunicationServiceId,
                _KEYParameterAddress,
                _NbObject,
                _TotalObjectsSize,
                _DestinationAddress,
                _PortId,
                ACTION_ID);

            if ((inResult == null) || (inResult.Length != 2) || ((bool)inResult[0] == false))
            {
                // Set communication result.
                communicationResult = false;
            }
            else
            {
                // Set communication result.
                communicationResult = true;
                byte[] value = (byte[])inResult[1];
                Result = (ushort)ConvertToInt(value);
            }

            // keyValue changes only for a positive value. A KEY of 0 still returns true but keeps
            // the earlier keyValue (0 if none was read before).
            if (Result > 0)
            {
                keyValue = Result;
            }
            return communicationResult;
        }

        /// <summary>
        /// Write the password (for direct use from CPU card).
        /// </summary>
        /// <param name="password">Password that comes from end user</param>
        /// <returns>
        /// True : Password forced to a valid value and inserted in device.
        /// False : either password is not valid or there is a TRI frame response error.
        /// </returns>
        public bool WritePassword(string password)
        {
            bool result = false;
            // Invalid strings such as "1", "abc" or "12345" return false without touching the
            // device.
            if (IsValidPassword(password))
            {
                ushort password2 = System.Convert.ToUInt16(password);
                result = this.WritePasswordOnLine(password2);

            }
            return result;
        }

        /// <summary>
        /// Write the password (on line).
        /// </summary>
        /// <param name="Password">valid password to be written</param>
        /// <returns>
        /// True : Password set to a valid value and inserted in device.
        /// False : either password is not valid or there is a TRI frame response error.
        /// </returns>
        private bool WritePasswordOnLine(ushort Password)
        {
            bool result = false;
            // Example: 1234 is 0x04D2 and is sent as the bytes 0x04 then 0xD2, most significant
            // first, which matches the order ConvertToInt reads.
            byte mostSignificantByte = GetMostSignificantByte(Password);
            byte leastSignificantByte = GetLeastSignificantByte(Password);

            // The register is the one recorded by the last ReadPassword: COD if positive,
            // otherwise COD2. With neither recorded, the previous _parameterAddress is reused.
            if(Settings.Default.COD > 0)
            {
                _parameterAddress = _CODParameterAddress;
            }
            else if(Settings.Default.COD2 > 0)
            {
                _parameterAddress = _COD2ParameterAddress;
            }

            if (systemDevice.protocolsManager.LockProtocol()) {
                try
                {
                    object[] inResult = systemDevice.ProtocolsManager.ExecuteCommunicationService(_WriteObjectCommunicationServiceId,
                        _parameterAddress,
                        _NbObject,
                        new byte[2] { mostSignificantByte, leastSignificantByte },
                        _DestinationAddress,
                        _PortId,
                        ACTION_ID);

                    // Success requires a two-entry response whose first entry is true. Any other
                    // response, or failing to take the lock, returns false.
                    if (null != inResult)
                    {
                        if (inResult.Length == 2)
                        {
                            if ((bool)(inResult[0]))
                            {
                                result = (bool)(inResult[0]);
                            }
                        }
                    }
                }
                finally
                {
                    systemDevice.protocolsManager.ReleaseProtocolLock();
                }
            }

            return result;
        }

        /// <summary>
        /// Initiate the connection.
        /// </summary>
        /// <returns>Device Address of the communication board</returns>
        public byte IOCConnect()
        {
            // Connect is expected to return a success flag followed by the device address. A
            // missing, short or unsuccessful result returns 0 and leaves connected unchanged.
            byte returnedDeviceAddress = 0;
            // Connect to the device
            object[] connectResult = systemDevice.ProtocolsManager.Connect();
            if ((null != connectResult) && (connectResult.Length > 1))
            {
                if ((bool)(connectResult[0]))
                {
                    returnedDeviceAddress = (byte)connectResult[1];
                    connected = true;
                }
            }
            else
            {
                returnedDeviceAddress = 0;
            }
            return returnedDeviceAddress;
        }

        /// <summary>
        /// Convert Two byte password to int.
        /// </summary>
        /// <param name="inTwoBytePassword">Byte array.</param>
        /// <returns>Int value.</returns>
        public int ConvertToInt(byte[] inTwoBytePassword)
        {
            // Big-endian: entry 0 is the high byte. Example: {0x04, 0xD2} gives 4 * 256 + 210 =
            // 1234. An array shorter than two bytes throws IndexOutOfRangeException, and any extra
            // bytes are ignored.
            byte mostSignificantByte = inTwoBytePassword[0];
            int leastSignificantByte = inTwoBytePassword[1];

            return (mostSignificantByte << 8) + leastSignificantByte;
        }

        /// <summary>
        ///  Returns least significant byte from Integer .
        /// </summary>
        private byte GetLeastSignificantByte(ushort code)
        {
            // Example: 0x04D2 & 0xFF gives 0xD2.
            return (byte)(code &  0xFF);
        }

        /// <summary>
        ///  Returns most significant byte from Integer.
        /// </summary>
        private byte GetMostSignificantByte(ushort code)
        {
           // Shifting a ushort right by 8 leaves at most 8 bits, so the mask changes nothing.
           // Example: 0x04D2 gives 0x04.
           return (byte)((byte)(code >> 8) & 0xFF);
        }

        /// <summary>
        /// Check the validity of the password.
        /// </summary>
        /// <param name="password">password checked.</param>
        /// <returns>True or false.</returns>
        public static bool IsValidPassword(string password)
        {
            // Accepts only one to four ASCII digits with a value above 1, so the range is 2 to
            // 9999 and leading zeros are allowed. Examples: "0042" is valid, while "1", "12a" and
            // "" are not. This is stricter than ATH2xxProtectionUtilities.IsValidPassword, which
            // uses TryParse and also accepts forms such as "+12".
            bool result = true;
            if (string.IsNullOrEmpty(password) || password.Length > 4)
            {
                result = false;
            }
            else
            {
                foreach (char character in password)
                {
                    if ((character < '0' || character > '9') && result)
                    {
                        result = false;
                    }
                }
            }

            // Parse is reached only when every character is a digit, so it cannot fail here, and
            // four digits always fit in a ushort.
            if (result && ushort.Parse(password) <= 1)
            {
                result = false;
            }
            return result;
        }

        #endregion
    }
}
