/*
 * Requests the file list parameters with service 0xac code 4 and decodes the fixed six-byte reply
 * into five values. The request has only a one-byte zero payload and accepts exactly the three
 * arguments that MessagingRequest.Execute reads. A socket is opened for the action id before the
 * payload is built.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.SystemProtocol.Requests.Messaging
{
    class GetFileList : MessagingRequest
    {
        public const string REQUEST_ID = "GetFileList";
        public const int DEVICE_SERVICE_ID = 0xac;
        public const int DEVICE_SERVICE_CODE = 4;

        public GetFileList(IKernel kernel, Protocol owner, IOCTransactionWrapper messagingWrapper) :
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
            // Any other length fails with BAD_RESULT_SIZE, whatever the return code.
            if (messagingBytes.Length == 6)
            {
                byte returnCode = messagingBytes[1];
                // Only return code 0 yields objects: the code first, then bytes 2 to 5 in order as
                // maxNumberOfFiles, talonId, fileSystemId and controlByte.
                if (returnCode == 0)
                {
                    byte maxNumberOfFiles = messagingBytes[2];
                    byte talonId = messagingBytes[3];
                    byte fileSystemId = messagingBytes[4];
                    byte controlByte = messagingBytes[5];
                    object[] objects = new object[]{returnCode, maxNumberOfFiles, talonId, fileSystemId, controlByte};

                    retval.Objects = objects;
                    retval.Success = true;
                }
                else
                {
                    // With a nonzero code, Success stays false and Execute reports the code
                    // instead of the message.
                    retval.ErrorCode = returnCode;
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
            // Exactly three arguments are accepted; more or fewer fail.
            if (arguments.Length == 3)
            {
                retval.Success = true;
                retval.Datas = new byte[1];
            }
            return retval;
        }   
    }
}
