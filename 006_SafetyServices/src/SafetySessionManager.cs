/*
 * Reads and clears the safety session status object on the device through the root device's
 * protocols manager, using the same locked IocReadObject and IocWriteObject pattern as the
 * password manager. ReadParamValueOnline performs the raw read and returns 0 when nothing is read.
 * ReadSessionStatusOnline and CheckSessionOnceAgain turn that value into a bool.
 * CloseSessionStatus writes 0 to the session address.
 */
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using System;
using Props = SafetyServices.Properties;
using SafetyUtils;

namespace SafetyServices
{
    public class SafetySessionManager
    {
        private readonly DeviceBrick deviceBrick;
        private readonly IProtocolsManagerPort protocolsManager;
        private readonly DeviceBrick systemBrick;

        /// <summary>
        /// Session status address used by CheckSessionOnceAgain and CloseSessionStatus.
        /// </summary>
        public uint _SSSParameterAddress = 15341;
        public const byte _DestinationAddress = 1;

        private const string _ReadObjectCommunicationServiceId = "IocReadObject";
        private const string _WriteObjectCommunicationServiceId = "IocWriteObject";

        private const string _ReadPassActionId = "ReadSessionStatusOnline";

        private const string _WritePassActionId = "WriteSessionStatusOnline";
        private const byte _NbObject = 1;
        public const byte _PortId = 0;
        private const byte _TotalObjectsSize = 2;

        private delegate object[] IOCConnectDel(params object[] arguments);
        private delegate object[] IOCDisconnectDel();
        private delegate object[] IOCWriteObject(String serviceId, params object[] arguments);
        private delegate object[] IOCReadObject();


        public SafetySessionManager(DeviceBrick systemDevice)
        {
            this.deviceBrick = systemDevice;
            // A direct cast, so construction throws if the root device is not a DeviceBrick.
            systemBrick = (DeviceBrick)SafetyUtils.StatesManager.GetRootDevice(deviceBrick);
            this.protocolsManager = systemDevice.ProtocolsManager;
        }
        /// <summary>
        /// Reads the Session Status
        /// </summary>
        public bool ReadSessionStatusOnline(uint parameterAddress)
        {
            // Starts at true and only a value equal to SESSION_INVALID turns it false, so
            // SESSION_VALID and any unexpected value both read as an open session.
            bool sessionResult = true;
            ushort sessionValue;
            sessionValue = ReadParamValueOnline(parameterAddress);
            if(sessionValue == (int)SafetyUtils.Utils.SESSION_STATUS.SESSION_VALID)
            {
                sessionResult = true;
            }
            else if (sessionValue == (int)SafetyUtils.Utils.SESSION_STATUS.SESSION_INVALID)
            {
                sessionResult = false;
            }
            return sessionResult;

        }
        /// <summary>
        /// Returns the value read at the given address, or 0 when the lock is refused or the reply
        /// has no byte array in element 1.
        /// </summary>
        public ushort ReadParamValueOnline(uint parameterAddress)
        {
            ushort mCState = 0;

            object[] readResultList = null;

            // The lock is released in the finally block even if the communication service throws.
            if (systemBrick.ProtocolsManager.LockProtocol())
            {
                try
                {
                    readResultList = systemBrick.ProtocolsManager.ExecuteCommunicationService(_ReadObjectCommunicationServiceId,
                    new object[]{
                        parameterAddress, // AA: CMI address
                        _NbObject, // BB: Number of Objects
                        _TotalObjectsSize, // CC: Total Object size
                        _NbObject, // DD: Number of IA Object size
                        _PortId, // EE: Port ID
                        _ReadPassActionId}); // Read session status action ID
                }

                finally
                {
                    systemBrick.ProtocolsManager.ReleaseProtocolLock();
                }

            }
            if (readResultList != null && readResultList.Length != 0 && readResultList[1].GetType() == typeof(byte[]))
            {
                mCState = (ushort)ByteConverter.ConvertToInt(((byte[])readResultList[1]));

            }
            return mCState;
        }
        /// <summary>
        /// The same read as ReadSessionStatusOnline, at this instance's session address.
        /// </summary>
        public bool CheckSessionOnceAgain()
        {
            return ReadSessionStatusOnline(this._SSSParameterAddress);
        }

        /// <summary>
        /// Writes the value 0 to the session status address, not to a caller-chosen one, and
        /// returns true only on a confirmed write.
        /// </summary>
        public bool CloseSessionStatus()
        {

            bool result = false;//whether the write has been Successful

            if (systemBrick.ProtocolsManager.LockProtocol())
            {
                try
                {

                    //To always reset the value
                    ushort Password = 0;
                    byte msbyte = ByteConverter.GetMostSignificantByte(Password);
                    byte lsbyte = ByteConverter.GetLeastSignificantByte(Password);

                    object[] writeResultList = systemBrick.ProtocolsManager.ExecuteCommunicationService(_WriteObjectCommunicationServiceId,
                        new object[]{
                        _SSSParameterAddress, // AA: CMI address
                        _NbObject, // BB: Number of Objects
                        new byte [2] {msbyte, lsbyte}, //CC: Total Object size
                        _NbObject, //DD: Number of IA Object size
                        _PortId, //EE Port ID
                        _WritePassActionId});//FF Action ID

                    // True needs a reply of exactly two elements with a true first element;
                    // otherwise, or when the lock is refused, the result stays false.
                    if (writeResultList != null && writeResultList.Length == 2 && (bool)writeResultList[0])
                    {
                        result = (bool)writeResultList[0];
                    }

                }
                finally
                {
                    systemBrick.ProtocolsManager.ReleaseProtocolLock();
                }

            }
            return result;
        }
    }
}
