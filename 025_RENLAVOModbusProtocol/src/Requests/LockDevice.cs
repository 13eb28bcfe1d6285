/*
 * Builds the device-lock command as a private content block: 0x45, three zero bytes, sender id, a
 * flag byte, the configuration and a trailing zero. On the PS3 path, ModbusProtocol wraps the
 * block in XML. On the native path, the slave address is put in front to give a ten-byte frame.
 * Both decoders report success as { true, senderId }. Any other reply is reported as { false,
 * error byte }. The native offsets sit one byte later than the PS3 ones because of the address
 * prefix.
 */
using System;
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.ModbusProtocol.Requests
{
    class LockDevice : SimpleRequestFoMB
    {

        #region Constants

        private const string REQUEST_ID = "LOCK_DEVICE";
        /// <summary>
        /// Private-protocol request header, the same value ReadFamilyFunction uses for its reads.
        /// </summary>
        protected const byte REQUEST_NUMBER = 0x45;

        #endregion


        #region Attributs

        private string currentConnectionId;

        #endregion

        #region Constructor

        public LockDevice(IKernel kernel, ModbusProtocol protocolOwner)
            : base(REQUEST_ID, kernel, protocolOwner)
        { }

        #endregion

        #region SimpleRequestFoMB Members

        #region PS3

        public override string EncodeInPS3Format(object[] arguments)
        {
            // This local hides the field, so the PS3 path leaves the field unchanged.
            string currentConnectionId = (string)arguments[0];
            ushort senderId = Convert.ToUInt16(arguments[1]);
            // Convert.ToByte limits the configuration to 0–255; a larger value throws
            // OverflowException.
            ushort currentconfiguration = Convert.ToByte(arguments[2]);
            bool LockWritingCommand = (bool)arguments[3];
            bool lockWritingRef = (bool)arguments[4];
            bool lockWParams = (bool)arguments[5];
            bool lockRWParams = (bool)arguments[6];
            // Argument order is not sequential: index 8 is the consistency flag and index 7 is the
            // lock request. Index 9 is the timeout.
            bool disableParamConsistency = (bool)arguments[8];
            bool askLock = (bool)arguments[7];
            int timeOut = Convert.ToInt32(arguments[9]);

            byte[] privateContent = BuildPrivateContent(senderId, currentconfiguration, LockWritingCommand, lockWritingRef,
                lockWParams, lockRWParams, disableParamConsistency, askLock);

            return ModbusProtocol.EncodePrivateRequest(currentConnectionId, privateContent, timeOut);
        }

        private static byte[] BuildPrivateContent(ushort senderId, ushort currentconfiguration, bool LockWritingCommand,
            bool lockWritingRef, bool lockWParams, bool lockRWParams, bool disableParamConsistency, bool askLock)
        {
            // Flag bits: 0x01 write command, 0x02 write reference, 0x04 write params, 0x08
            // read/write params, 0x10 disable consistency, 0x40 ask lock. 0x20 is never set. For
            // example, write command plus write params gives 0x01|0x04|0x80 = 0x85.
            byte command = 0x00;
            if (LockWritingCommand)
                command |= 0x01;
            if (lockWritingRef)
                command |= 0x02;
            if (lockWParams)
                command |= 0x04;
            if (lockRWParams)
                command |= 0x08;
            if (disableParamConsistency)
                command |= 0x10;
            if(askLock)
                command |= 0x40;

            // Bit 0x80 is set on every command byte, whatever the flags.
            command |= 0x80;

            // Nine bytes: 0x45, three zeros, sender id MSB, sender id LSB, command, configuration,
            // 0x00.
            return new byte[] { REQUEST_NUMBER, 0x00, 0x00, 0x00,
                Utilities.GetMostSignificantByte(senderId), Utilities.GetLeastSignificantByte(senderId),
                command, Convert.ToByte(currentconfiguration), 0x00};
        }

        /// <summary>
        /// Returns null when the private block is missing, shorter than 2 bytes, or, on success,
        /// shorter than 6.
        /// </summary>
        public override object[] DecodeFromPS3Format(string response)
        {
            // On decode le format specifique
            byte[] result = ModbusProtocol.DecodePrivateRequest(response);

            //Gestion erreur
            if (result == null || result.Length < 2)
            {
                return null;
            }

            byte value = result[0];

            object[] output = new object[2];

            if (value == REQUEST_NUMBER)
            {
                // Sender id sits at bytes 4–5 of the private block, so at least 6 bytes are
                // required.
                if (result.Length < 6)
                {
                    return null;
                }
                output[0] = true;
                ushort senderId = (ushort)((result[4] << 8) | result[5]);
                output[1] = senderId;
            }
            else
            {
                // On a non-0x45 header, byte 1 of the block is returned as the error value.
                output[0] = false;
                output[1] = result[1];
            }
            return output;

        }

        #endregion

        #region Native

        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            currentConnectionId = Utilities.ConvertIntoString(arguments[0]);

            byte modBusAddress = mbProtocol.GetMbAddress(currentConnectionId);
            string strCurrentConnectionId = (string)arguments[0];
            ushort senderId = Convert.ToUInt16(arguments[1]);
            ushort currentconfiguration = Convert.ToByte(arguments[2]);
            bool LockWritingCommand = (bool)arguments[3];
            bool lockWritingRef = (bool)arguments[4];
            bool lockWParams = (bool)arguments[5];
            bool lockRWParams = (bool)arguments[6];
            bool disableParamConsistency = (bool)arguments[8];
            bool askLock = (bool)arguments[7];
            int timeOut = Convert.ToInt32(arguments[9]);

            byte[] privateContent = BuildPrivateContent(senderId, currentconfiguration, LockWritingCommand, lockWritingRef, 
                lockWParams, lockRWParams, disableParamConsistency, askLock);

            // One address byte followed by the nine-byte private content.
            byte[] request = new byte[10];
            request[0] = modBusAddress;
            privateContent.CopyTo(request, 1);
            return request;
        }

        public override object[] DecodeNativeFormat(byte[] response)
        {
            if (response == null || response.Length == 0)
            {
                return null;
            }

            // The base decoder only calls this with more than 2 bytes, so byte 1 (function) and
            // byte 2 exist.
            byte responseCode = response[1];
            object[] result = new object[2];

            if (responseCode == REQUEST_NUMBER)
            {
                // With the address prefix, the sender id moves to bytes 5–6, so 7 bytes are
                // needed.
                if (response.Length < 7)
                {
                    return null;
                }
                result[0] = true;
                ushort senderId = (ushort)((response[5] << 8) | response[6]);
                result[1] = senderId;
            }
            else
            {
                result[0] = false;
                result[1] = response[2];
            }

            return result;
        }

        #endregion
        
        #endregion
    }
}
