/*
 * Opens a system upload with service 0xac code 2 and returns the device's file table. The request
 * carries one zero byte. The reply holds a return code, a file count and one five-byte record per
 * file, and each record is rebuilt as type, id and a three-byte descriptor.
 * MessagingRequest.Execute drives the flow and first gets a socket from
 * socketIdManagement.OpenSocket for the action id.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;



namespace RENLAVO.SystemProtocol.Requests.Messaging
{
    class OpenSystemUpload : MessagingRequest
    {
        public const string REQUEST_ID = "OpenSystemUpload";
        public const int DEVICE_SERVICE_ID = 0xac;
        public const int DEVICE_SERVICE_CODE = 2;

        public OpenSystemUpload(IKernel kernel, Protocol owner, IOCTransactionWrapper messagingWrapper) :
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
            // Byte 1 is the return code; replies of one byte or less fail with BAD_RESULT_SIZE.
            if (messagingBytes.Length > 1)
            {
                byte returnCode = messagingBytes[1]; //Error code.
                if (returnCode == 0)
                {
                    if (messagingBytes.Length > 2)
                    {
                        byte nbrOfFiles = messagingBytes[2]; //Nbr of files.
                        // The length must be exactly 5*count + 3, so one file needs eight bytes. A
                        // mismatch, or a zero code with a two-byte reply, leaves BAD_RESULT_SIZE.
                        if (messagingBytes.Length == (5 * nbrOfFiles) + 3)
                        {
                            //First object is return code.
                            //Second object is a descriptif table.
                            object[] objects = new object[1 + nbrOfFiles];
                            objects[0] = returnCode;
                            for (int i = 0; i < nbrOfFiles; i++)
                            {
                                // File i starts at byte 3 + 5*i and is stored in objects[i + 1],
                                // because objects[0] holds the return code.
                                int fileOffset = i * 5 + 3;
                                object[] file = new object[3];
                                file[0] = messagingBytes[fileOffset + 0]; //FileType
                                file[1] = messagingBytes[fileOffset + 1]; //FileId
                                byte[] descriptif = new byte[3];
                                for (int j = 0; j < 3; j++)
                                {
                                    descriptif[j] = messagingBytes[fileOffset + 2 + j];
                                }
                                file[2] = descriptif;

                                objects[i + 1] = file;
                            }
                            retval.Objects = objects;
                            retval.Success = true;
                        }
                    }
                }
                else
                {
                    // A nonzero code becomes the error code that Execute returns.
                    retval.ErrorCode = returnCode;
                }
            }
            return retval;
        }

        public static ushort _GetWord(byte firstByte, byte secondByte)
        {
            // (0x01, 0x00) gives 0x0100.
            return (ushort)((firstByte << 8) | secondByte);
        }

        protected override ApplicationDatas GetApplicationDatas(object[] arguments)
        {
            ApplicationDatas retval = new ApplicationDatas()
            {
                Success = false,
                ErrorMessage = ApplicationDatas.NOT_ENOUGH_ARGUMENTS
            };
            // Exactly the three arguments Execute reads are accepted; anything else fails with
            // NOT_ENOUGH_ARGUMENTS.
            if (arguments.Length == 3)
            {
                byte reqType = 0x00; //Description

                retval.Success = true;
                retval.Datas = new byte[] { reqType };
            }
            return retval;
        }   
    }
}
