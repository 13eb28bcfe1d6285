/*
 * Asks the device for its compatibility data with service 0xac code 7 and returns the return code
 * plus the data block. The request carries a single zero byte. The reply is parsed as in
 * CheckDeviceCompatibility: byte 1 is the return code, byte 2 the block length, and the block
 * starts at byte 3. A socket is obtained for the action id from socketIdManagement.OpenSocket.
 */
using System;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.SystemProtocol.Requests.Messaging
{
    class GetDeviceCompatibility : MessagingRequest
    {
        public const string REQUEST_ID = "GetDeviceCompatibility";
        public const int DEVICE_SERVICE_ID = 0xac;
        public const int DEVICE_SERVICE_CODE = 7;

        public GetDeviceCompatibility(IKernel kernel, Protocol owner, IOCTransactionWrapper messagingWrapper) :
            base (kernel, REQUEST_ID, owner, messagingWrapper, DEVICE_SERVICE_ID, DEVICE_SERVICE_CODE) {}

        protected override byte GetSocketId(string actionId)
        {
            return systemProtocol.socketIdManagement.OpenSocket(actionId, true);
        }

        protected override ApplicationDatas GetApplicationObjects(byte[] messagingBytes)
        {
            ApplicationDatas retval = new ApplicationDatas()
            {
                Success = false,
                ErrorMessage = ApplicationDatas.BAD_RESULT_SIZE
            };
            byte returnCode = 1; //Error by default.
            // Replies of two bytes or fewer fail with BAD_RESULT_SIZE. A three-byte reply succeeds
            // with a null block.
            if (messagingBytes.Length > 2)
            {
                returnCode = messagingBytes[1];

                if (messagingBytes.Length > 3)
                {
                    // The announced length must fit in the bytes after offset 3. For example, byte
                    // 2 = 4 on a six-byte reply fails because only three bytes follow.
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
                    retval.Success = true;
                    retval.Objects = new object[] { returnCode, null };
                }
            }
            return retval;
        }

        public static ushort _GetWord(byte firstByte, byte secondByte)
        {
            return (ushort)((firstByte << 8) | secondByte);
        }

        protected override ApplicationDatas GetApplicationDatas(object[] arguments)
        {
            ApplicationDatas retval = new ApplicationDatas()
            {
                Success = false,
                ErrorMessage = ApplicationDatas.NOT_ENOUGH_ARGUMENTS
            };
            // Only destination, source and action id are expected; a fourth argument makes the
            // request fail with NOT_ENOUGH_ARGUMENTS.
            if (arguments.Length == 3)
            {
                retval.Success = true;
                // The payload is one byte holding zero.
                retval.Datas = new byte[1];
            }
            return retval;
        }   
    }
}
