/*
 * Sends the 0xac service code 3 request with a one-byte parameter and turns its two-byte reply
 * into either a success with the return code or an error code. The socket comes from
 * socketIdManagement.OpenSocket for the action id. The payload is built by GetApplicationDatas and
 * the reply is parsed by GetApplicationObjects, both driven by MessagingRequest.Execute.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.SystemProtocol.Requests.Messaging
{
    class CloseSystem : MessagingRequest
    {
        public const string REQUEST_ID = "CloseSystem";
        public const int DEVICE_SERVICE_ID = 0xac;
        public const int DEVICE_SERVICE_CODE = 3;

        public CloseSystem(IKernel kernel, Protocol owner, IOCTransactionWrapper messagingWrapper) :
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
            // Only a reply of exactly two bytes is accepted; byte 1 is the return code.
            if (messagingBytes.Length == 2)
            {
                byte returnCode = messagingBytes[1];
                object[] objects = new object[] { returnCode };

                if (returnCode != 0)
                {
                    // Setting ErrorCode makes MessagingRequest.Execute return this number rather
                    // than the text, because Execute checks ErrorCode against -1 before it looks
                    // at ErrorMessage. The messages below therefore stay on this object only.
                    retval.ErrorCode = returnCode;
                    string message = "";
                    // Code 1 and any code above 5 share the generic text.
                    switch (returnCode)
                    {
                        case 1: message = "An error as occurred."; break;
                        case 2: message = "The device is compatible but need a factory setting."; break;
                        case 3: message = "The size of the compatibility data is wrong."; break;
                        case 4: message = "The device is not compatible."; break;
                        case 5: message = "The configuration is aborted by the client."; break;
                        default: message = "An error as occurred."; break;
                    }
                    retval.ErrorMessage = message;
                }
                else
                {
                    retval.Success = true;
                    retval.Objects = objects;
                }
            }
            return retval;
        }

        public static ushort _GetWord(byte firstByte, byte secondByte)
        {
            // (0xAB, 0xCD) gives 0xABCD.
            return (ushort)((firstByte << 8) | secondByte);
        }

        protected override ApplicationDatas GetApplicationDatas(object[] arguments)
        {
            ApplicationDatas retval = new ApplicationDatas()
            {
                Success = false,
                ErrorMessage = ApplicationDatas.NOT_ENOUGH_ARGUMENTS
            };
            // Exactly four arguments are accepted. The fourth must be a boxed byte, since unboxing
            // a boxed int to byte fails.
            if (arguments.Length == 4)
            {
                //Open parameter.
                byte openCloseParameter = (byte)arguments[3];
                retval.Success = true;
                // The payload is a zero byte followed by the parameter; parameter 1 gives {0x00,
                // 0x01}.
                retval.Datas = new byte[] { 0x00, openCloseParameter };
            }
            return retval;
        }   
    }
}
