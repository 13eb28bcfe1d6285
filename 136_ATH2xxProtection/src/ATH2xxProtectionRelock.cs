/*
 * Relocks the device by writing the password value 1 into its protection object and then writing a
 * fixed two-byte value to the CMI object. The constructor resolves the owning device, its root
 * device and the parameter manager, and reads the COD, COD2 and CMI object addresses once.
 * DoExecute calls WritePassword, which validates the value and hands it to WritePasswordOnLine.
 * WritePasswordOnLine holds the root device's protocol lock for all writes and picks the COD or
 * COD2 address from the current protection level. The addresses and the protection level are
 * fields shared between the constructor and the write path.
 */
#region Using directives

using System;
using System.Windows.Forms;

using ArchitectureLayer.Services;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ParametersManager;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Attributes.Mixed;
using RENLAVO.SysDev.Architecture;
using GUILibraryInterfaces;
using DD.FM;
#endregion

namespace ATH2xxProtection
{
    [DefaultService(true)]
    class ATH2xxProtectionRelock : SynchronousService
    {
        /// <summary>
        /// These paths point at the live values, read by ApplicationProtection, whereas the relock
        /// writes use the numeric addresses read from the mbAddress paths below.
        /// </summary>
        public const string _CODPath = "MDL#DeviceParameters|CFG#RAM|PRM#COD|ATB#Value";
        public const string _COD2Path = "MDL#DeviceParameters|CFG#RAM|PRM#COD2|ATB#Value";
        public const string _KEYPath = "MDL#DeviceParameters|CFG#RAM|PRM#KEY|ATB#Value";
        public const string _CODPathAdress = "MDL#DeviceParameters|CFG#RAM|PRM#COD|ATB#mbAddress";
        public const string _COD2PathAdress = "MDL#DeviceParameters|CFG#RAM|PRM#COD2|ATB#mbAddress";
        public const string _KEYPathAdress = "MDL#DeviceParameters|CFG#RAM|PRM#KEY|ATB#mbAddress";
        public const string _CMIPathAdress = "MDL#DeviceParameters|CFG#RAM|PRM#CMI|ATB#mbAddress";
        /// <summary>
        /// The string value of this attribute decides whether the password goes to the COD address
        /// or the COD2 address.
        /// </summary>
        public const string _ProtectionLevelPath = "MDL#DeviceParameters|CFG#DeviceProtection|PRM#DeviceProtectionPrm|ATB#Value";
        public const string _ContinueInLockedModeAttrPath = "MDL#DeviceParameters|CFG#DeviceProtection|PRM#DeviceProtectionPrm|ATB#ContinueInLockedMode";
        public const string _ErrorMsgCanNotReadToDevice = "{0}-{1} : can not read to the device";

        private readonly DeviceBrick deviceBrick = null;
        private readonly IParametersManagerPort parameterManager = null;
        private readonly DeviceBrick systemDevice = null;
        private const string _WriteObjectCommunicationServiceId = "IocWriteObject";
        private const string ACTION_ID = "ProtectionRelock";
        /// <summary>
        /// Destination, object count and port are passed unchanged with every write request.
        /// </summary>
        public const byte _DestinationAddress = 1;
        private const byte _NbObject = 1;
        public const byte _PortId = 0;
        /// <summary>
        /// The addresses stay 0 when the constructor cannot reach a parameter manager, so later
        /// writes would target address 0.
        /// </summary>
        public UInt32 _CODParameterAddress = 0;
        public UInt32 _COD2ParameterAddress = 0;
        public UInt32 _CMIParameterAddress = 0;
        /// <summary>
        /// This is a cached copy of the protection level, taken at construction and refreshed
        /// before each write.
        /// </summary>
        private string protectionLevel = null;
        public UInt32 _parameterAddress = 0;
        public UInt16MixedAttribute parameterCODAttribute = null;
        public UInt16MixedAttribute parameterCOD2Attribute = null;
        private IAttribute parameterProtectionLevel = null;
      
        private const string _ErrorMsgCanNotConnectToDevice = "{0}-{1} : can not connect to the device";
        private const string _ModuleNameProtectionsOnline = "ATH2xxProtections";
        private const string SERVICE_ID = "ATH2xxProtectionRelock";
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the ATH2xxProtectionRelock class.
        /// </summary>
        public ATH2xxProtectionRelock(IDeviceBrick serviceOwner) : base(SERVICE_ID, serviceOwner)
        {
            // Gets the deviceBrick.
            {
                // If the owner is not a DeviceBrick, deviceBrick, systemDevice and
                // parameterManager all stay null, and the write path, which dereferences
                // systemDevice, cannot run.
                DeviceBrick dBrick = serviceOwner as DeviceBrick;

                if (dBrick != null)
                {
                    deviceBrick = dBrick;
                }
            }

            if (deviceBrick != null)
            {
                // Extracts the root device.
                DeviceBrick rootDevice = GetRootDevice(deviceBrick) as DeviceBrick;

                if (rootDevice != null)
                {

                    systemDevice = rootDevice;
                    // The parameter manager comes from the owning device, while all protocol
                    // traffic later goes through the root device.
                    parameterManager = deviceBrick.ParametersManager;

                }
            }
            #region Get parameters address
            if (parameterManager != null)
            {
                // Gets the address attributes.
                UInt16Attribute parameterCOD = (UInt16Attribute)parameterManager.GetAttribute(_CODPathAdress);
                UInt16Attribute parameterCOD2 = (UInt16Attribute)parameterManager.GetAttribute(_COD2PathAdress);
                UInt16Attribute parameterCMI = (UInt16Attribute)parameterManager.GetAttribute(_CMIPathAdress);
                parameterProtectionLevel = parameterManager.GetAttribute(_ProtectionLevelPath);

                // UInt16.Parse throws for text that is not a number from 0 to 65535, and a missing
                // attribute makes AsString throw, so either case makes the constructor fail.
                _CODParameterAddress = UInt16.Parse(parameterCOD.AsString());
                _COD2ParameterAddress = UInt16.Parse(parameterCOD2.AsString());
                _CMIParameterAddress = UInt16.Parse(parameterCMI.AsString());

            }
            #endregion
            
            if (parameterProtectionLevel != null)
            {
                  protectionLevel =  parameterProtectionLevel.AsString();   
            }

        }

  #endregion

        /// <summary>
        /// The walk climbs ParentDevice links until there is no parent or a device is its own
        /// parent. For example, A→B→C with C.ParentDevice null returns C, and a device with no
        /// parent returns itself.
        /// </summary>
        protected IDeviceBrick GetRootDevice(DeviceBrick _deviceBrick)
        {
            IDeviceBrick result = _deviceBrick;

            while ((result.ParentDevice != null) && !object.ReferenceEquals(result.ParentDevice, result))
            {

                result = result.ParentDevice;

            }

            return result;
        }

        /// <summary>
        /// Reads the stored oldCOD state from the root device's extra-data parameters, and a
        /// missing attribute throws when Value is read.
        /// </summary>
        private UInt16 RetrieveOldCOD()
        {
            String parameter = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#ProtectionStates|PRM#oldCOD|ATB#value";
            UInt16Attribute parameterOldCODAttribute = (UInt16Attribute)systemDevice.extraDataParametersManager.GetAttribute(parameter);
            return parameterOldCODAttribute.Value;
        }
        /// <summary>
        /// Takes the first nonzero value of COD then COD2 as the current code, does the same with
        /// the saved settings to get the previous code, and combines them in ComputeCODValue. For
        /// example, COD=0, COD2=42 and settings COD=5 give current 42 and before 5, and the result
        /// is 42.
        /// </summary>
        private UInt16 ApplicationProtection()
        {
            UInt16 currentCod1Value = 0;
            parameterCODAttribute = (UInt16MixedAttribute)parameterManager.GetAttribute(_CODPath);
            parameterCOD2Attribute = (UInt16MixedAttribute)parameterManager.GetAttribute(_COD2Path);
            UInt16 currentCOD = (UInt16)parameterCODAttribute.AsObject();
            UInt16 currentCOD2 = (UInt16)parameterCOD2Attribute.AsObject();

            if (currentCOD > 0)
            {
                currentCod1Value = currentCOD;
                _parameterAddress = _CODParameterAddress;

            }
            else if (currentCOD2 > 0)
            {
                currentCod1Value = currentCOD2;
                _parameterAddress = _CODParameterAddress;
            }
            else if (currentCOD == 0 && currentCOD2 == 0)
            {
                currentCod1Value = currentCOD;
            }
            UInt16 beforeCOD = 0;
            if (Settings.Default.COD != 0)
            {
                beforeCOD = Settings.Default.COD;
            }
            else if (Settings.Default.COD2 != 0)
            {
                beforeCOD = Settings.Default.COD2;
            }
            else if (Settings.Default.COD == 0 && Settings.Default.COD2 == 0)
            {
                beforeCOD = Settings.Default.COD;
            }


            return ComputeCODValue(currentCod1Value, beforeCOD);
        }

        /// <summary>
        /// Starts at 1, and each later matching condition overrides the earlier ones. Previous 0 or
        /// 1 with current above 1 gives 1. Previous 1 with current 0 gives 0. Previous above 1
        /// gives the current code when it is above 1, or 0 when it is 0. Every other pair, such as
        /// current 1 or both 0, keeps 1.
        /// </summary>
        private UInt16 ComputeCODValue(UInt16 currentCOD, UInt16 beforeCOD)
        {
            UInt16 returnCOD = 1;
            if (beforeCOD == 0 && currentCOD > 1)
            {
                returnCOD = 1;
            }
            if (beforeCOD == 1 && currentCOD > 1)
            {
                returnCOD =  1;
            }
            if (beforeCOD == 1 && currentCOD == 0)
            {
                returnCOD =  0;
            }
            if (beforeCOD > 1 && currentCOD > 1)
            {
                returnCOD =  currentCOD;
            }
            if (beforeCOD > 1 && currentCOD > 1)
            {
                returnCOD =  currentCOD;
            }
            if (beforeCOD > 1 && currentCOD == 0)
            {
                returnCOD =  0;
            }
            return returnCOD;
        }
        /// <summary>
        /// An invalid password throws ArgumentOutOfRangeException instead of returning false. A
        /// false return therefore means the lock was not obtained or the write was not confirmed.
        /// </summary>
        public bool WritePassword(UInt16 password)
        {

            bool result = false;
            if (IsValidPassword(password))
            {

                result = WritePasswordOnLine(password);

            }
            else
            {
                // The error message is handled by the caller.
                throw new ArgumentOutOfRangeException("password");
            }

            return result;
        }

        private bool WritePasswordOnLine(UInt16 password)
        {
            bool result = false;
            // When the lock is not granted nothing is sent and the method returns false.
            if (systemDevice.ProtocolsManager.LockProtocol())
            {
                try
                {
                    UInt16 value = password;
                    // The value is sent big-endian. For example, 9999 = 0x270F becomes {0x27,
                    // 0x0F}, and the relock password 1 becomes {0x00, 0x01}.
                    byte MSB = GetMostSignificantByte(value);
                    byte LSB = GetLeastSignificantByte(value);

                    Byte[] COD = new Byte[2];
                    COD[0] = MSB;
                    COD[1] = LSB;

                    object[] return_ = null;
                    if (parameterProtectionLevel != null)
                    {
                        protectionLevel = parameterProtectionLevel.AsString();
                    }
                   // Only the exact string "Level1" selects the COD address. Any other level,
                   // including null, selects COD2.
                   if (protectionLevel == "Level1")
                    {
                        return_ = systemDevice.ProtocolsManager.ExecuteCommunicationService(
                                                                _WriteObjectCommunicationServiceId,
                                                                new object[] { _CODParameterAddress, _NbObject, COD, _DestinationAddress, _PortId, ACTION_ID });

                        // Success is taken from the first element of a two-element reply, and any
                        // other reply shape leaves the result false.
                        if (return_ != null && return_.Length == 2)
                        {
                            result = (bool)return_[0];
                        }
                    }
                    else
                    {
                        return_ = systemDevice.ProtocolsManager.ExecuteCommunicationService(
                                                                _WriteObjectCommunicationServiceId,
                                                                new object[] { _COD2ParameterAddress, _NbObject, COD, _DestinationAddress, _PortId, ACTION_ID });
                        if (return_ != null && return_.Length == 2)
                        {
                            result = (bool)return_[0];
                        }

                    }
                    // The CMI write happens whatever the password write returned, and its reply is
                    // ignored, so the result reflects only the password write.
                    Byte[] CMI = new Byte[2];
                    CMI[0] = 0x00;
                    CMI[1] = 0x02;
                    systemDevice.ProtocolsManager.ExecuteCommunicationService(
                            _WriteObjectCommunicationServiceId,
                            new object[] { _CMIParameterAddress, _NbObject, CMI, _DestinationAddress, _PortId, ACTION_ID });

                }
                finally
                {
                    // The lock is released here even when a write throws or the reply cast fails,
                    // so other users of the protocol are not blocked.
                    systemDevice.ProtocolsManager.ReleaseProtocolLock();
                }

            }
            return result;
        }
        public static bool IsValidPassword(UInt16 password)
        {
            // Accepts 0 through 9999, so 9999 passes and 10000 is rejected.
            if (password < 10000)
            {
                return true;
            }
            else { return false; }
        }

        private byte GetLeastSignificantByte(UInt16 code)
        {
            return (byte)(code & 0xff);
        }

        private byte GetMostSignificantByte(UInt16 code)
        {
            // Shifting right by 8 leaves the high byte, so 0x270F gives 0x27.
            return (byte)((byte)(code >> 8) & 0xff); ;
        }

        /// <summary>
        /// Implementation of the method providing the service.
        /// </summary>
        /// <param name="arguments">The arguments for the service.</param>
        /// <returns>An array holding the success of the write.</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
              bool result = true;
                try
                {
                    // Any exception, including the range check, turns into false, so the caller
                    // always receives a one-element array holding a bool.
                    result = WritePassword(1);// the relock service always sets the password to 1
                }
                catch (Exception)
                {
                    result = false; ;
                }
            

            return new object[] { result };
        }
    }
}
