/*
 * Builds the request and parses the reply for the device compatibility check, service 0xac code 5,
 * as a MessagingRequest. Execute in the base class asks GetApplicationDatas for the outgoing
 * payload, sends it through the messaging wrapper, and hands the returned bytes to
 * GetApplicationObjects. No socket is opened for this request; socket id 0 is used. The word and
 * byte helpers are static and touch no state.
 */
using System;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.SystemProtocol.Requests.Messaging
{
    class CheckDeviceCompatibility : MessagingRequest
    {
        public const string REQUEST_ID = "CheckDeviceCompatibility";
        public const int DEVICE_SERVICE_ID = 0xac;
        public const int DEVICE_SERVICE_CODE = 5;

        public CheckDeviceCompatibility(IKernel kernel, Protocol owner, IOCTransactionWrapper messagingWrapper) :
            base (kernel, REQUEST_ID, owner, messagingWrapper, DEVICE_SERVICE_ID, DEVICE_SERVICE_CODE) {}

        protected override byte GetSocketId(string actionId)
        {
            // Always socket 0: the action id is ignored and socketIdManagement is not consulted.
            return 0;
        }

        protected override ApplicationDatas GetApplicationObjects(byte[] messagingBytes)
        {
            ApplicationDatas retval = new ApplicationDatas()
            {
                Success = false,
                ErrorMessage = ApplicationDatas.BAD_RESULT_SIZE
            };
            // At least three bytes are needed: byte 1 is the return code and byte 2 the length of
            // the compatibility data. A nonzero return code still counts as success here, and the
            // caller gets it in Objects[0].
            if (messagingBytes.Length > 2)
            {
                byte returnCode = messagingBytes[1];

                if (messagingBytes.Length > 3)
                {
                    // Byte 2 may be smaller than what follows, and extra trailing bytes are then
                    // ignored. For example, {x, 0, 2, a, b, c} gives compatData {a, b}. If fewer
                    // bytes follow than byte 2 announces, Success stays false with
                    // BAD_RESULT_SIZE.
                    if (messagingBytes.Length - 3 >= messagingBytes[2])
                    {
                        byte[] compatData = new byte[messagingBytes[2]];
                        Array.Copy(messagingBytes, 3, compatData, 0, compatData.Length);
                        retval.Success = true;
                        retval.Objects = new object[] { returnCode, compatData };
                    }
                }
                else
                {
                    // A reply of exactly three bytes carries no data block, so the second object
                    // is null.
                    retval.Success = true;
                    retval.Objects = new object[] { returnCode, null };
                }
            }
            return retval;
        }

        public static ushort _GetWord(byte firstByte, byte secondByte)
        {
            // Big-endian join: (0x12, 0x34) gives 0x1234.
            return (ushort)((firstByte << 8) | secondByte);
        }

        protected override ApplicationDatas GetApplicationDatas(object[] arguments)
        {
            ApplicationDatas retval = new ApplicationDatas()
            {
                Success = false,
                ErrorMessage = ApplicationDatas.NOT_ENOUGH_ARGUMENTS
            };
            // Exactly four arguments are accepted: destination, source and action id, which
            // Execute reads, then the compatibility bytes.
            if (arguments.Length == 4)
            {
                //Compatibility data.
                byte[] compatData = (byte[])arguments[3];
                // The length goes into a single byte of the payload, which is laid out as {0,
                // length, data...}. Three data bytes give a five-byte payload.
                byte length = (byte)compatData.Length;
                byte[] datas = new byte[2 + length];
                datas[0] = 0;
                datas[1] = length;
                Array.Copy(compatData, 0, datas, 2, compatData.Length);
                retval.Success = true;
                retval.Datas = datas;
            }
            return retval;
        }

        public static byte GetLeastSignificantByte(ushort code)
        {
            return (byte)(code & 0xFF);
        }

        public static byte GetMostSignificantByte(ushort code)
        {
            // 0x1234 gives 0x12, while GetLeastSignificantByte gives 0x34.
            return (byte)(((byte)(code >> 8)) & 0xFF);
        }
    }
}
