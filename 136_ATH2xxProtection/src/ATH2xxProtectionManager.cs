/*
 * Reads and writes a drive's protection passwords, transfer rights and safety state, either on the
 * drive itself or in the local parameter model, depending on whether the environment's
 * Synchronized state reads YES. The constructor looks up the model attributes and each drive
 * parameter's object address once. Online methods lock the protocol, run the read or write object
 * service on those addresses with two-byte big-endian values, and release the lock in a finally
 * block. Offline methods change the model attributes directly. Password writes also save COD, COD2
 * and KEY in user settings, which UpdateLevelAttribute and UpdateLockingStatus later read to set
 * the protection level and the data set state.
 */
using System;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes.Mixed;
using ParametersManager.Valorizations.Attributes.Enum;
using ATH2xxProtection;
using RENLAVO.SysDev.Device;

namespace ATH2xxProtection
{
    public class ATH2xxProtectionManager
    {
        /// <summary>
        /// Level names set in the constructor to Level1, Level2 and None. The protectionLevel
        /// arguments are compared with them using ordinal, case-sensitive Equals, so any other text
        /// matches no branch.
        /// </summary>
        private readonly string Level1;
        private readonly string Level2;
        private readonly string LevelNone;
        /// <summary>
        /// IsConnected compares the attribute at the path below with this id; the path is looked up
        /// on the root device's extra data parameters manager.
        /// </summary>
        protected const string synchronizedAttributeEnumYesId = "YES";
        protected const string synchronizedAttributeParametersManagerPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string CONNECT_FROM_OFFLINE_PROJECT = "SoMove::Device::ConnectToDevice";
        private const string CONNECT_FROM_HOME_PAGE = @"SoMove:\Common\CreateProjectOnlineAction";
        /// <summary>
        /// Use case ids matched with EndsWith by ReadTransferRights(string), so a longer id that
        /// ends with one of them also matches.
        /// </summary>
        private const string LOAD_FROM_DEVICE = @"SoMove::Device::LoadValuesFromDevice";
        private const string LOADFROM_DEVICE_FROM_HOMEPAGE = @"SoMoveLite:\LoadFromDeviceCreateProjectAction";
        private const string STORE_TO_DEVICE = @"SoMove::Device::StoreValuesToDevice";
        
        public const ushort STANDARD_PROTECTION_PASSWORD = 6969;
        public const ushort ADMIN_PROTECTION_PASSWORD = 2663;
        private readonly IParametersManagerPort parameterManager;
        private readonly IProtocolsManagerPort protocolsManager;
        private readonly DeviceBrick systemBrick;
        /// <summary>
        /// Receives Level1 or Level2 from UpdateLevelAttribute; it may be null, and that method
        /// then does nothing.
        /// </summary>
        private IAttribute levelAttributeValue;
        private delegate object[] IOCWriteObject(string serviceId, params object[] arguments);
        private delegate object[] IOCReadObject();
        private delegate object[] IOCDisconnectDel();
        private delegate object[] IOCConnectDel(params object[] arguments);
        /// <summary>
        /// First argument of ExecuteCommunicationService in each online read and write below.
        /// </summary>
        private const string readObjectCommunicationServiceId = "IocReadObject";
        private const string writeObjectCommunicationServiceId = "IocWriteObject";
        /// <summary>
        /// Object addresses of the drive parameters, taken in the constructor from each parameter's
        /// mbAddress attribute; 0 when the model has no such attribute.
        /// </summary>
        public UInt32 _CODParameterAddress;
        public UInt32 _COD2ParameterAddress;
        public UInt32 _KEYParameterAddress;
        public UInt32 _ULRParameterAddress;
        public UInt32 _DLRParameterAddress;
        public UInt32 _SFTYParameterAddress;
        public UInt32 _CMIParameterAddress;


        /// <summary>
        /// Arguments shared by each service call: one object, device address 1, port 0, and a read
        /// size of two bytes, which matches the two-byte values read and written here.
        /// </summary>
        public const byte destinationAddress = 0x01;
        private const byte nbObject = 0x01;
        public const byte portId = 0x00;
        private const byte totalObjectsSize = 0x02;
        /// <summary>
        /// Action ids passed last to each service call; the ULR, DLR and SFTY reads also pass the
        /// password read id.
        /// </summary>
        private const string readPassActionId = "ReadPasswordOnline";
        private const string writePassActionId = "WritePasswordOnline";
        private ParametersManager.Valorizations.Attributes.IAttribute synchronizedAttribute;
        /// <summary>
        /// Model attributes for the codes and rights. The as casts in the constructor leave a field
        /// null when its attribute is missing or has another type.
        /// </summary>
        private UInt16MixedAttribute parameterCODAttribute;
        private UInt16MixedAttribute parameterCOD2Attribute;
        private UInt16Attribute parameterKEYAttribute;
        private Int16EnumAttribute parameterDLRAttribute;
        private Int16EnumAttribute parameterULRAttribute;
        private IAttribute safetyStateAttribute;
        /// <summary>
        /// Values UpdateLockingStatus writes into the data set state: 1 when the saved KEY is 0,
        /// and 2 when KEY is nonzero. The device pair has the same values.
        /// </summary>
        private const ushort DATA_SET = 1;
        private const ushort DATA_SET_LOCKED = 2;
        private const ushort DEVICE = 1;
        private const ushort DEVICE_LOCKED = 2;
        /// <summary>
        /// After the constructor both fields hold the same DataSetState attribute, so a change
        /// through either one changes the same value. Both stay null when the root device has no
        /// extra data parameters manager.
        /// </summary>
        private IAttribute dataSourceDatatSet;
        private IAttribute dataSourceDevice;
        private const string errorMsgCanNotConnectToDevice = "{0}-{1} : can not connect to the device";
        private const string errorMsgCanNotWriteToDevice = "{0}-{1} : can not write to the device";
        private const string moduleNameProtectionsOnline = "ATH2xxProtections";
        /// <summary>
        /// Stored by ReadTransferRightsOnline in place of a value when the ULR or DLR read fails.
        /// </summary>
        private const short ulrReadFailedValue = 2;
        private const short dlrReadFailedValue = 4;

        /// <summary>
        /// Climbs ParentDevice links until it reaches a device that has no parent or is its own
        /// parent, then returns that device. A device without a parent is returned as is.
        /// </summary>
        protected static IDeviceBrick GetRootDevice(DeviceBrick deviceBrick_m)
        {
            IDeviceBrick parentDevice = deviceBrick_m;
            while (parentDevice.ParentDevice != null && parentDevice.ParentDevice != parentDevice)
            {
                parentDevice = parentDevice.ParentDevice;
            }

            return parentDevice;
        }
        /// <summary>
        /// {0} is the parameter id and {1} the attribute; for example, COD and mbAddress give
        /// MDL#DeviceParameters|CFG#RAM|PRM#COD|ATB#mbAddress.
        /// </summary>
        private const string devicePathFormat = "MDL#DeviceParameters|CFG#RAM|PRM#{0}|ATB#{1}";
        private const string protectionLevelPath = "MDL#DeviceParameters|CFG#DeviceProtection|PRM#DeviceProtectionPrm|ATB#Value";
        private const string dataSetStatePath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#DeviceConfigurationStatus|ATB#DataSetState.Value";

        /// <summary>
        /// Takes the drive's parameters (the protection codes, the transfer rights and their object
        /// addresses) and the root device's environment states.
        /// </summary>
        public ATH2xxProtectionManager(DeviceBrick deviceBrick)
        {
            Level1 = "Level1";
            Level2 = "Level2";
            LevelNone = "None";
            systemBrick = deviceBrick;
            parameterManager = deviceBrick.ParametersManager;
            protocolsManager = deviceBrick.ProtocolsManager;

            // Each as cast yields null rather than throwing when the attribute is absent or has a
            // different type.
            parameterCODAttribute = parameterManager.GetAttribute(string.Format(devicePathFormat, "COD", "Value")) as UInt16MixedAttribute;
            parameterCOD2Attribute = parameterManager.GetAttribute(string.Format(devicePathFormat, "COD2", "Value")) as UInt16MixedAttribute;
            parameterKEYAttribute = parameterManager.GetAttribute(string.Format(devicePathFormat, "KEY", "Value")) as UInt16Attribute;
            parameterDLRAttribute = parameterManager.GetAttribute(string.Format(devicePathFormat, "DLR", "Value")) as Int16EnumAttribute;
            parameterULRAttribute = parameterManager.GetAttribute(string.Format(devicePathFormat, "ULR", "Value")) as Int16EnumAttribute;
            levelAttributeValue = parameterManager.GetAttribute(protectionLevelPath);

            // Addresses are read once here, and all later online calls reuse them, so a model
            // change after construction is not seen.
            _CODParameterAddress = GetAddress("COD");
            _COD2ParameterAddress = GetAddress("COD2");
            _KEYParameterAddress = GetAddress("KEY");
            _ULRParameterAddress = GetAddress("ULR");
            _DLRParameterAddress = GetAddress("DLR");
            _SFTYParameterAddress = GetAddress("SFTY");
            _CMIParameterAddress = GetAddress("CMI");

            // Environment states live on the root device, so a child brick uses its top ancestor's
            // extra data. When that is null, the synchronized and data set fields stay null.
            IParametersManagerPort environment = GetRootDevice(deviceBrick).ExtraDataParametersManager;
            if (environment != null)
            {
                synchronizedAttribute = environment.GetAttribute(synchronizedAttributeParametersManagerPath);
                dataSourceDatatSet = environment.GetAttribute(dataSetStatePath);
                dataSourceDevice = dataSourceDatatSet;
            }
        }

        /// <summary>
        /// The object address of a drive parameter (its mbAddress), 0 when the model gives none.
        /// </summary>
        private UInt32 GetAddress(string parameterId)
        {
            IAttribute address = parameterManager.GetAttribute(string.Format(devicePathFormat, parameterId, "mbAddress"));
            // Parses the mbAddress text as a decimal UInt32, so "12" gives 12. Text that is not a
            // number, or is above UInt32.MaxValue, makes UInt32.Parse throw out of the
            // constructor.
            return address != null ? UInt32.Parse(address.AsString()) : 0;
        }

        #region IsConnected

        /// <summary>
        /// Determine if current protection is connected
        /// </summary>
        /// <returns>return true if protection is connected, false if not</returns>

        public bool IsConnected()
        {
            // Connected means the Synchronized attribute's text equals YES, compared ordinally.
            // WritePassword, ReadPassword, ReadTransferRights(), WriteTransferRights and
            // UpdateLockingStatus all use this to choose the drive or the model.
            return synchronizedAttribute.AsString().Equals(synchronizedAttributeEnumYesId);
        }
        #endregion

        #region public method
        #region Usecases
        #region Writing Password
        /// <summary>
        /// Accepts text that passes IsValidPassword or is exactly "0", and throws ArgumentException
        /// otherwise. When connected it writes to the drive first. In both cases it then updates
        /// the model and the saved settings, so the local copy changes even if the drive write
        /// fails. It returns the drive result when connected and true when disconnected.
        /// </summary>
        public bool WritePassword(string password, string protectionLevel)
        {
            bool returnValue = false;
            ushort passwordAsUshort;
            if (ATH2xxProtectionUtilities.IsValidPassword(password) || password == "0")
            {
                passwordAsUshort = Convert.ToUInt16(password);
                if (IsConnected())
                {
                    returnValue = WritePasswordOnLine(passwordAsUshort, protectionLevel);
                }
                else
                {
                    returnValue = true; //By default if disconnected WritePasswordInDrive returns true as there is not any write operation from ATV on drive
                }
                // Runs after the drive write on both branches, so the model and the settings
                // follow the requested level whatever the online result was.
                WritePasswordOffline(passwordAsUshort, protectionLevel);
            }
            else
            {
                throw new ArgumentException("Invalid password", "password");
            }

            return returnValue;
        }

        /// <summary>
        /// Level1 targets COD and Level2 targets COD2. None writes the same value to both. Any
        /// other level string leaves the address at 0 and writes there. After the code write, the
        /// value 2 goes to CMI under the same lock. Returns false when the lock is not obtained.
        /// </summary>
        private bool WritePasswordOnLine(ushort Password, string protectionLevel)
        {
            object[] returnObjects = null;
            bool isNone = false;
            UInt32 codeParameterAddress = 0;
            if (protectionLevel.Equals(this.Level1))
            {
                codeParameterAddress = _CODParameterAddress;
            }
            else if (protectionLevel.Equals(this.Level2))
            {
                codeParameterAddress = _COD2ParameterAddress;
            }
            else if (protectionLevel.Equals(this.LevelNone))
            {
                isNone = true;
            }

            bool result = false;

            if (systemBrick.ProtocolsManager.LockProtocol())
            {
                try
                {
                    // Big-endian split, high byte first: 1234 (0x04D2) is sent as 0x04, 0xD2.
                    byte mostPasswordByte = GetMostSignificantByte(Password);
                    byte leastPasswordByte = GetLeastSignificantByte(Password);

                    if (isNone)
                    {
                        // For None, the second call overwrites returnObjects, so the result
                        // reflects only the COD2 write.
                        returnObjects = systemBrick.ProtocolsManager.ExecuteCommunicationService(writeObjectCommunicationServiceId, _CODParameterAddress, nbObject, new byte[] { mostPasswordByte, leastPasswordByte }, destinationAddress, portId, writePassActionId);
                        returnObjects = systemBrick.ProtocolsManager.ExecuteCommunicationService(writeObjectCommunicationServiceId, _COD2ParameterAddress, nbObject, new byte[] { mostPasswordByte, leastPasswordByte }, destinationAddress, portId, writePassActionId);
                    }
                    else
                    {
                        returnObjects = systemBrick.ProtocolsManager.ExecuteCommunicationService(writeObjectCommunicationServiceId, codeParameterAddress, nbObject, new byte[] { mostPasswordByte, leastPasswordByte }, destinationAddress, portId, writePassActionId);
                    }
                    // Writes bytes 00 02 to the CMI address after the code write. Its reply is not
                    // kept and does not affect the result.
                    var valToWrite = new byte[2] { 0x00, 0x02 };
                    systemBrick.ProtocolsManager.ExecuteCommunicationService(writeObjectCommunicationServiceId, _CMIParameterAddress, nbObject, valToWrite, destinationAddress, portId, writePassActionId);
                }
                finally
                {
                    // The lock is released in finally, so an exception from a service call still
                    // frees the protocol for the next caller.
                    systemBrick.ProtocolsManager.ReleaseProtocolLock();
                }
            }

            // The write counts as done only when the reply has exactly two elements and the first
            // is true. The cast throws if that element is not a bool.
            if (returnObjects != null && returnObjects.Length == 2)
            {
                if ((bool)returnObjects[0])
                {
                    result = (bool)returnObjects[0];
                }
            }

            return result;
        }

        /// <summary>
        /// Level1 sets COD and KEY, Level2 sets COD2 and KEY, and None sets all three. Codes that
        /// are not named keep their earlier values, and an unknown level changes nothing. Save
        /// persists the settings that UpdateLevelAttribute and UpdateLockingStatus read later.
        /// </summary>
        private void WritePasswordOffline(ushort password, string protectionLevel)
        {
            if (protectionLevel.Equals(this.Level1))
            {
                parameterCODAttribute.ChangeFromString(this, password.ToString());
                parameterKEYAttribute.ChangeFromString(this, password.ToString());
                Settings.Default.KEY = password;
                Settings.Default.COD = password;
                Settings.Default.Save();
            }
            else if (protectionLevel.Equals(this.Level2))
            {
                parameterCOD2Attribute.ChangeFromString(this, password.ToString());
                parameterKEYAttribute.ChangeFromString(this, password.ToString());
                Settings.Default.KEY = password;
                Settings.Default.COD2 = password;
                Settings.Default.Save();
            }
            else if (protectionLevel.Equals(this.LevelNone))
            {
                parameterCODAttribute.ChangeFromString(this, password.ToString());
                parameterCOD2Attribute.ChangeFromString(this, password.ToString());
                parameterKEYAttribute.ChangeFromString(this, password.ToString());
                Settings.Default.KEY = password;
                Settings.Default.COD = password;
                Settings.Default.COD2 = password;
                Settings.Default.Save();
            }


        }

        /// <summary>
        /// Chooses the level from the saved settings, not from the drive. It picks Level2 when COD2
        /// is nonzero or equals KEY, and Level1 otherwise. KEY 5 with COD2 0 gives Level1, while
        /// KEY 0 with COD2 0 gives Level2 because the two values are equal. It never writes None.
        /// </summary>
        public void UpdateLevelAttribute()
        {
            if (levelAttributeValue != null)
            {
                if (Settings.Default.KEY == Settings.Default.COD2 || Settings.Default.COD2 > 0)
                {
                    levelAttributeValue.ChangeFromString(this, Level2);
                }
                else
                {
                    levelAttributeValue.ChangeFromString(this, Level1);
                }
            }
        }

        /// <summary>
        /// Copies the saved KEY into the model, then writes the data set state: 2 (locked) when KEY
        /// is nonzero and 1 when KEY is 0. When connected, the same value is also written through
        /// dataSourceDevice, which is the same attribute.
        /// </summary>
        public void UpdateLockingStatus()
        {
            ushort keyvalue = Settings.Default.KEY;
            bool lockingStatus = false;
            parameterKEYAttribute.ChangeFrom(this, Settings.Default.KEY);
            if (keyvalue != 0)
            {
                lockingStatus = true;
            }
            if (IsConnected())
            {
                if (lockingStatus)
                {
                    this.dataSourceDevice.ChangeFrom(this, DEVICE_LOCKED);
                    this.dataSourceDatatSet.ChangeFrom(this, DATA_SET_LOCKED);
                }
                else
                {
                    this.dataSourceDevice.ChangeFrom(this, DEVICE);
                    this.dataSourceDatatSet.ChangeFrom(this, DATA_SET);
                }
            }
            else
            {
                if (lockingStatus)
                {
                    dataSourceDatatSet.ChangeFrom(this, DATA_SET_LOCKED);
                }
                else
                {
                    dataSourceDatatSet.ChangeFrom(this, DATA_SET);
                }
            }
        }

        /// <summary>
        /// Reads from the drive when connected and from the model otherwise. protectionLevel is
        /// passed by ref so the chosen path can report the level along with the password.
        /// </summary>
        public ushort ReadPassword(ref string protectionLevel)
        {

            ushort returnPassword;
            if (IsConnected())
            {
                returnPassword = ReadPasswordOnline(ref protectionLevel);
            }
            else
            {
                returnPassword = ReadPasswordOffline(ref protectionLevel);
            }
            return returnPassword;
        }

        /// <summary>
        /// Returns the model's KEY value, not COD or COD2. The level is Level1 when COD is nonzero,
        /// or Level2 when only COD2 is nonzero. With both codes 0, it returns KEY and leaves
        /// protectionLevel as passed. For example, COD 0, COD2 7 and KEY 7 give 7 with Level2.
        /// </summary>
        private ushort ReadPasswordOffline(ref string protectionLevel)
        {
            ushort returnPassword = 0;
            ushort password1 = (ushort)parameterCODAttribute.AsObject();
            ushort password2 = (ushort)parameterCOD2Attribute.AsObject();
            ushort codeLocked = (ushort)parameterKEYAttribute.AsObject();

            if (password1 > 0)
            {
                returnPassword = codeLocked;
                protectionLevel = Level1;
            }
            else if (password2 > 0)
            {
                returnPassword = codeLocked;
                protectionLevel = Level2;
            }
            else if (codeLocked > 0)
            {
                returnPassword = codeLocked;
            }

            return returnPassword;
        }

        /// <summary>
        /// Reads COD and then COD2 under one lock. A successful read sets protectionLevel even when
        /// the value is 0, so two successful reads of 0 give 0 with Level2. After both reads a
        /// nonzero COD takes priority: COD 5 and COD2 9 give 5 with Level1. Without the lock
        /// nothing is read, 0 is returned and protectionLevel is unchanged.
        /// </summary>
        private ushort ReadPasswordOnline(ref string protectionLevel)
        {
            ushort returnPassword = 0;
            ushort passwordLevel1 = 0;
            ushort passwordLevel2 = 0;

            byte[] data;
            if (systemBrick.ProtocolsManager.LockProtocol())
            {

                try
                {
                    object[] returnObjects;
                    returnObjects = systemBrick.ProtocolsManager.ExecuteCommunicationService(readObjectCommunicationServiceId, _CODParameterAddress, nbObject, totalObjectsSize, destinationAddress, portId, readPassActionId);
                    // A reply is used only when it is non-empty and its first element is true;
                    // element 1 then holds the value's bytes.
                    if (returnObjects != null && returnObjects.Length != 0 && (bool)returnObjects[0])
                    {
                        data = (byte[])returnObjects[1];
                        returnPassword = (ushort)ConvertToInt(data);
                        protectionLevel = Level1;
                        passwordLevel1 = returnPassword;
                    }
                    else
                    {
                        returnPassword = 0;
                    }

                    returnObjects = systemBrick.ProtocolsManager.ExecuteCommunicationService(readObjectCommunicationServiceId, _COD2ParameterAddress, nbObject, totalObjectsSize, destinationAddress, portId, readPassActionId);
                    if (returnObjects != null && returnObjects.Length != 0 && (bool)returnObjects[0])
                    {
                        data = (byte[])returnObjects[1];
                        returnPassword = (ushort)ConvertToInt(data);
                        protectionLevel = Level2;
                        passwordLevel2 = returnPassword;
                    }
                    else
                    {
                        returnPassword = 0;
                    }
                }
                finally
                {
                    systemBrick.ProtocolsManager.ReleaseProtocolLock();
                }
            }

            if (passwordLevel1 != 0)
            {
                returnPassword = passwordLevel1;
                protectionLevel = Level1;
            }
            else if (passwordLevel2 != 0)
            {
                returnPassword = passwordLevel2;
                protectionLevel = Level2;
            }
            return returnPassword;
        }

        /// <summary>
        /// Low byte of the code: 0x04D2 gives 0xD2.
        /// </summary>
        private static byte GetLeastSignificantByte(UInt16 code)
        {
            return (byte)(code & 0xFF);
        }

        /// <summary>
        /// High byte of the code: 0x04D2 gives 0x04.
        /// </summary>
        private static byte GetMostSignificantByte(UInt16 code)
        {
            return (byte)((byte)(code >> 8) & 0xFF);
        }

        #endregion
      
        #region Convert int to array 

        /// <summary>
        /// Reverses the byte split, with the first byte high: {0x04, 0xD2} gives 1234. The array
        /// needs at least two bytes, or an IndexOutOfRangeException is thrown; extra bytes are
        /// ignored. Callers cast the int to ushort or short, so 0xFFFF becomes 65535 or -1.
        /// </summary>
        public int ConvertToInt(byte[] inTwoBytePassword)
        {
            byte mostSignificantByte = inTwoBytePassword[0];
            int leastSignificantByte = inTwoBytePassword[1];

            return (mostSignificantByte << 8) + leastSignificantByte;

        }

        #endregion
        #endregion

        #endregion

        #region Transferring rights

        /// <summary>
        /// Uses the same drive-or-model choice as ReadPassword: drive values when connected, model
        /// values otherwise.
        /// </summary>
        public TransferRights ReadTransferRights()
        {
            TransferRights readTransferRights;
            if (IsConnected())
            {
                readTransferRights = ReadTransferRightsOnline();
            }
            else
            {
                readTransferRights = ReadTransferRightsOffline();
            }

            return readTransferRights;
        }

        /// <summary>
        /// Reads the drive only when the use case ends with one of the two load-from-device ids,
        /// without checking IsConnected. Any other use case returns null, so callers get no rights
        /// object.
        /// </summary>
        public TransferRights ReadTransferRights(string usecase)
        {
            TransferRights readTransferRights = null;

            if(usecase.EndsWith(LOAD_FROM_DEVICE) || usecase.EndsWith(LOADFROM_DEVICE_FROM_HOMEPAGE))
            {
                readTransferRights = ReadTransferRightsOnline();
            }

            return readTransferRights;
        }

        /// <summary>
        /// Reads SFTY from the drive without checking IsConnected. Returns true only when the value
        /// is exactly 1. A failed read, a missing lock, 0 or any other value all give false.
        /// </summary>
        public bool ReadSafetyStatusInDrive()
        {
            bool status = false;

            ushort safetyState = 0;

            if (systemBrick.ProtocolsManager.LockProtocol())
            {
                try
                {
                    object[] returnObjects = systemBrick.ProtocolsManager.ExecuteCommunicationService(readObjectCommunicationServiceId, _SFTYParameterAddress, nbObject, totalObjectsSize, destinationAddress, portId, readPassActionId);
                    if (returnObjects != null && returnObjects.Length != 0 && (bool)returnObjects[0])
                    {
                        byte[] data = (byte[])returnObjects[1];
                        safetyState = (ushort)ConvertToInt(data);
                    }
                    else
                    {
                        safetyState = 0;
                    }
                }
                finally
                {
                    systemBrick.ProtocolsManager.ReleaseProtocolLock();
                }
            }

            if (safetyState == 0)
            {
                status = false;
            }
            else if (safetyState == 1)
            {
                status = true;
            }

            return status;
        }

        /// <summary>
        /// Reads ULR and then DLR under one lock. A failed read stores the fallback 2 for ULR or 4
        /// for DLR instead of throwing. If the lock is not obtained, both fields stay 0. The int
        /// from ConvertToInt is cast to short, so 0xFFFF reads as -1.
        /// </summary>
        public TransferRights ReadTransferRightsOnline()
        {
            TransferRights transferRights = new TransferRights();
            short readULR = 0;
            short readDLR = 0;

            if (systemBrick.ProtocolsManager.LockProtocol())
            {
                try
                {
                    object[] returnObjects = systemBrick.ProtocolsManager.ExecuteCommunicationService(readObjectCommunicationServiceId, _ULRParameterAddress, nbObject, totalObjectsSize, destinationAddress, portId, readPassActionId);
                    if (returnObjects != null && returnObjects.Length != 0 && (bool)returnObjects[0])
                    {
                        byte[] data = (byte[])returnObjects[1];
                        readULR = (short)ConvertToInt(data);
                    }
                    else
                    {
                        readULR = ulrReadFailedValue;
                    }
                    returnObjects = systemBrick.ProtocolsManager.ExecuteCommunicationService(readObjectCommunicationServiceId, _DLRParameterAddress, nbObject, totalObjectsSize, destinationAddress, portId, readPassActionId);
                    if (returnObjects != null && returnObjects.Length != 0 && (bool)returnObjects[0])
                    {
                        byte[] data = (byte[])returnObjects[1];
                        readDLR = (short)ConvertToInt(data);
                    }
                    else
                    {
                        readDLR = dlrReadFailedValue;
                    }
                }
                finally
                {
                    systemBrick.ProtocolsManager.ReleaseProtocolLock();
                }
            }
            transferRights.DLR = readDLR;
            transferRights.ULR = readULR;
            return transferRights;
        }

        /// <summary>
        /// Unboxes the model values directly, so AsObject must return a boxed short for each
        /// attribute.
        /// </summary>
        private TransferRights ReadTransferRightsOffline()
        {
            return new TransferRights {DLR = (short)parameterDLRAttribute.AsObject(),ULR = (short)parameterULRAttribute.AsObject()};
        }

        /// <summary>
        /// When connected, it writes the drive and then the model, and returns the model write's
        /// result rather than the drive's. When disconnected, only the model changes.
        /// </summary>
        public bool WriteTransferRights(TransferRights transferRights)
        {
            bool returnResult;
            if (IsConnected())
            {
                returnResult = WriteTransferRightsOnline(transferRights);
                returnResult = WriteTransferRightsOffline(transferRights);
            }
            else
            {
                returnResult = WriteTransferRightsOffline(transferRights);
            }
            return returnResult;
        }

        /// <summary>
        /// DLR is written first and its result is discarded; the method returns the result of the
        /// ULR ChangeFrom.
        /// </summary>
        private bool WriteTransferRightsOffline(TransferRights transferRights)
        {
            parameterDLRAttribute.ChangeFrom(this, transferRights.DLR); 
            return parameterULRAttribute.ChangeFrom(this, transferRights.ULR);
        }

        /// <summary>
        /// Writes ULR, then DLR, then 2 to CMI, all under one lock. The result comes from the DLR
        /// reply alone and is true only for a two-element reply starting with true. Negative rights
        /// go through the ushort cast as two's complement, so -1 is sent as FF FF.
        /// </summary>
        private bool WriteTransferRightsOnline(TransferRights transferRights)
        {
            bool result = false;

            if (systemBrick.ProtocolsManager.LockProtocol())
            {
                object[] returnObjects = null;
                try
                {
                    byte mostPasswordByte = GetMostSignificantByte((ushort)transferRights.ULR);
                    byte leastPasswordByte = GetLeastSignificantByte((ushort)transferRights.ULR);
                    returnObjects = systemBrick.ProtocolsManager.ExecuteCommunicationService(
                    writeObjectCommunicationServiceId, _ULRParameterAddress, nbObject,
                    new byte[] { mostPasswordByte, leastPasswordByte }, destinationAddress, portId, writePassActionId);
                    mostPasswordByte = GetMostSignificantByte((ushort)transferRights.DLR);
                    leastPasswordByte = GetLeastSignificantByte((ushort)transferRights.DLR);

                    returnObjects = systemBrick.ProtocolsManager.ExecuteCommunicationService(
                        writeObjectCommunicationServiceId, _DLRParameterAddress, nbObject,
                        new byte[] { mostPasswordByte, leastPasswordByte }, destinationAddress, portId, writePassActionId);

                    var valToWrite = new byte[2] { 0x00, 0x02 };
                    systemBrick.ProtocolsManager.ExecuteCommunicationService(writeObjectCommunicationServiceId, _CMIParameterAddress, nbObject, valToWrite, destinationAddress, portId, writePassActionId);
                }
                finally
                {
                    systemBrick.ProtocolsManager.ReleaseProtocolLock();
                }

                if (returnObjects != null && returnObjects.Length == 2)
                {
                    if ((bool)returnObjects[0])
                    {
                        result = (bool)returnObjects[0];
                    }
                }
            }

            return result;
        }
        #endregion
    }
}
