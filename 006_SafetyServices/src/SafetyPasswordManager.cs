/*
 * Reads the password status and writes a new password as single two-byte objects on the device,
 * always through the root device's protocols manager. The constructor finds the root by walking
 * ParentDevice links. Each read or write first takes the protocol lock, runs an IocReadObject or
 * IocWriteObject communication service and releases the lock in a finally block. When the lock
 * cannot be taken nothing is sent, and the method returns false.
 */
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using System;
using Props = SafetyServices.Properties;
using SafetyUtils;

namespace SafetyServices
{
    public class SafetyPasswordManager
    {
        private readonly DeviceBrick deviceBrick;
        private readonly IParametersManagerPort parameterManager;
        private readonly IProtocolsManagerPort protocolsManager;
        private readonly DeviceBrick systemBrick;

        /// <summary>
        /// Address read by ReadPasswordStatus.
        /// </summary>
        public uint _PWDSParameterAddress = 15342;
        /// <summary>
        /// Address written by the one-argument WritePasswordOnLine; the two-argument overload takes
        /// its address from the caller.
        /// </summary>
        public uint _SPWDParameterAddress = 15343;
        public const byte _DestinationAddress = 1;

        private const string _ReadObjectCommunicationServiceId = "IocReadObject";
        private const string _WriteObjectCommunicationServiceId = "IocWriteObject";

        private const string _ReadPassActionId = "ReadPasswordOnline";

        private const string _WritePassActionId = "WritePasswordOnline";
        private const byte _NbObject = 1;
        public const byte _PortId = 0;
        /// <summary>
        /// Size argument in read requests; writes send the two data bytes in this position instead.
        /// </summary>
        private const byte _TotalObjectsSize = 2;

        private delegate object[] IOCConnectDel(params object[] arguments);
        private delegate object[] IOCDisconnectDel();
        private delegate object[] IOCWriteObject(String serviceId, params object[] arguments);
        private delegate object[] IOCReadObject();
        

        public SafetyPasswordManager(DeviceBrick systemDevice)
        {
            this.deviceBrick = systemDevice;
            // If the root is not a DeviceBrick, the as-cast yields null and systemBrick stays
            // unset, yet every read and write goes through systemBrick.
            DeviceBrick tempBrick = GetRootDevice(this.deviceBrick) as DeviceBrick;
            if (tempBrick != null)
            {
                systemBrick = tempBrick;
            }
            this.parameterManager = systemDevice.ParametersManager;
            this.protocolsManager = systemDevice.ProtocolsManager;
        }
        /// <summary>
        /// Climbs until there is no parent or a device names itself as parent. For example, a
        /// device whose parent P has no parent returns P; the self-parent test keeps a root that
        /// points to itself from looping forever.
        /// </summary>
        protected static IDeviceBrick GetRootDevice(DeviceBrick deviceBrick_m)
        {
            IDeviceBrick rootDevice = deviceBrick_m;

            while ((rootDevice.ParentDevice != null) && (rootDevice.ParentDevice != rootDevice))
            {
                rootDevice = rootDevice.ParentDevice;
            }

            return rootDevice;
        }
        public bool ReadPasswordStatus()
        {
            bool result = false;
            ushort pwdsValue = 0;

            object[] readResultList = null;

            // If the lock is refused, readResultList stays null and the method returns false.
            if (systemBrick.ProtocolsManager.LockProtocol())
            {
                try
                {
                    // The argument order is fixed by the communication service: address, object
                    // count, size, count, port and action name.
                    readResultList = systemBrick.ProtocolsManager.ExecuteCommunicationService(_ReadObjectCommunicationServiceId,
                    new object[]{
                        _PWDSParameterAddress, // AA: CMI address
                        _NbObject, // BB: Number of Objects
                        _TotalObjectsSize, // CC: Total Object size
                        _NbObject, // DD: Number of IA Object size
                        _PortId, // EE: Port ID
                        _ReadPassActionId}); // Read password action ID
                }

                finally
                {
                    // Releasing the lock here frees it even when the communication service throws.
                    systemBrick.ProtocolsManager.ReleaseProtocolLock();
                }

            }
            // The value is taken from element 1 only when it is a byte array; any other reply
            // leaves pwdsValue at 0.
            if (readResultList != null && readResultList.Length != 0 && readResultList[1].GetType() == typeof(byte[]))
            {
                pwdsValue = (ushort)ByteConverter.ConvertToInt(((byte[])readResultList[1]));

                // Only 1 means a password is set; 0 and every other value give false.
                if (pwdsValue == 1)
                {
                    result = true;
                }
                else if (pwdsValue == 0)
                {
                    result = false;
                }
            }
            return result;

        }


        /// <summary>
        /// Sends the password to _SPWDParameterAddress and returns true only when the device
        /// confirms the write.
        /// </summary>
        public bool WritePasswordOnLine(ushort Password)
        {

            bool result = false;//whether the write has been Successful

            if (systemBrick.ProtocolsManager.LockProtocol())
            {
                try
                {
                    byte msbyte = ByteConverter.GetMostSignificantByte(Password);
                    byte lsbyte = ByteConverter.GetLeastSignificantByte(Password);

                    // Same argument order as the read, but the two-byte array carrying the value
                    // takes the place of the size.
                    object[] writeResultList = systemBrick.ProtocolsManager.ExecuteCommunicationService(_WriteObjectCommunicationServiceId,
                        new object[]{
                        _SPWDParameterAddress, // AA: CMI address
                        _NbObject, // BB: Number of Objects
                        new byte [2] {msbyte, lsbyte}, //CC: Total Object size
                        _NbObject, //DD: Number of IA Object size
                        _PortId, //EE Port ID
                        _WritePassActionId});//FF Action ID

                    // True needs a reply of exactly two elements with a true first element; a null
                    // reply, a reply of another length or a false first element all leave the
                    // result false.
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
        /// <summary>
        /// Identical to the overload above except that the target address comes from the caller.
        /// </summary>
        public bool WritePasswordOnLine(ushort Password, uint parameterAddress)
        {

            bool result = false;//whether the write has been Successful

            if (systemBrick.ProtocolsManager.LockProtocol())
            {
                try
                {
                    byte msbyte = ByteConverter.GetMostSignificantByte(Password);
                    byte lsbyte = ByteConverter.GetLeastSignificantByte(Password);

                    object[] writeResultList = systemBrick.ProtocolsManager.ExecuteCommunicationService(_WriteObjectCommunicationServiceId,
                        new object[]{
                        parameterAddress, // AA: CMI address
                        _NbObject, // BB: Number of Objects
                        new byte [2] {msbyte, lsbyte}, //CC: Total Object size
                        _NbObject, //DD: Number of IA Object size
                        _PortId, //EE Port ID
                        _WritePassActionId});//FF Action ID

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
