/*
 * Opens a system download with service 0xac code 1. The request lists the files to send, five
 * bytes each, and the reply returns a file table in the same five-byte format. GetApplicationDatas
 * takes the file count from the last argument and the entries from the arguments after the first
 * three, and it fails the whole request if any entry is malformed. GetApplicationObjects rebuilds
 * the table as one three-element array per file after the return code. A socket is opened for the
 * action id before either runs.
 */
using System;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.SystemProtocol.Requests.Messaging
{
    class OpenSystemDownload : MessagingRequest
    {
        public const string REQUEST_ID = "OpenSystemDownload";
        public const int DEVICE_SERVICE_ID = 0xac;
        public const int DEVICE_SERVICE_CODE = 1;

        public OpenSystemDownload(IKernel kernel, Protocol owner, IOCTransactionWrapper messagingWrapper) :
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
            // Byte 1 is the return code; an empty or one-byte reply fails with BAD_RESULT_SIZE.
            if (messagingBytes.Length > 1)
            {                
                byte returnCode = messagingBytes[1]; //Error code.
                if (returnCode == 0)
                {
                    // A zero return code with nothing after it leaves BAD_RESULT_SIZE.
                    if (messagingBytes.Length > 2)
                    {
                        byte nbrOfFiles = messagingBytes[2]; //Nbr of files.
                        // The length must equal 5*count + 3, so two files need 13 bytes. A count
                        // of 0 with a three-byte reply succeeds with only the return code.
                        if (messagingBytes.Length == (5 * nbrOfFiles) + 3)
                        {
                            //First object is return code.
                            //Second object is a descriptif table.
                            object[] objects = new object[1 + nbrOfFiles];
                            objects[0] = returnCode;

                            for (int i = 0; i < nbrOfFiles; i++)
                            {
                                // File i begins at byte 3 + 5*i: type, id, then three descriptor
                                // bytes.
                                int fileOffset = i * 5 + 3;
                                object[] file = new object[3];
                                byte[] descriptif = new byte[3];
                                file[0] = messagingBytes[fileOffset + 0]; //FileType
                                file[1] = messagingBytes[fileOffset + 1]; //FileId
                                for (int j = 0; j < 3; j++)
                                {
                                    descriptif[j] = messagingBytes[fileOffset + j + 2];
                                }
                                file[2] = descriptif;
                                objects[i + 1] = file;
                            }
                            retval.Objects = objects;
                            retval.Success = true;
                        }

                        // Success is set only when the length check passed and Objects was filled.
                        retval.Success = retval.Objects != null;
                    }
                }
                else
                {
                    // With a nonzero return code, Execute reports this number.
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
            // At least four arguments are needed: the three Execute reads plus the file entries.
            // Fewer leaves NOT_ENOUGH_ARGUMENTS.
            if (arguments.Length > 3)
            {
                object[] lastArg = (object[])arguments[arguments.Length-1];
                // The file count is index 1 of the last argument, which must be an object array
                // holding a boxed byte there.
                byte length = (byte)lastArg[1];
                ushort appendLength = (ushort)((uint)length*5);
                // The payload is {0, count} followed by five bytes per file, so two files give 12
                // bytes.
                byte[] datas = new byte[2 + appendLength];
                datas[0] = 0;
                datas[1] = length;
                int offset = 2;

                // Stays true while every entry is well formed; any bad entry clears it and stops
                // the loop.
                bool incorrectFileInformations = true;
                for (int i = 0; i < length; i++)
                {
                    // Entries are read from arguments[3] onward, one per counted file. Each must
                    // be an object array of a type byte, an id byte and a three-byte descriptor.
                    object[] file = (object[])arguments[i + 3];
                    if (file.Length == 3)
                    {
                        byte[] descriptif = (byte[])file[2];
                        if (descriptif.Length == 3)
                        {
                            datas[offset + 0] = (byte)file[0];
                            datas[offset + 1] = (byte)file[1];
                            Array.Copy(descriptif, 0, datas, offset + 2, descriptif.Length);
                            offset += 5;
                        }
                        else
                        {
                            incorrectFileInformations = false;
                            break;
                        }
                    }
                    else
                    {
                        incorrectFileInformations = false;
                        break;
                    }
                }

                // Only a fully built payload is returned. Otherwise the result keeps Success false
                // and NOT_ENOUGH_ARGUMENTS.
                if (incorrectFileInformations)
                {
                    retval.Success = true;
                    retval.Datas = datas;
                }
            }
            return retval;
        }

        public static byte GetLeastSignificantByte(ushort code)
        {
            return (byte)(code & 0xFF);
        }

        public static byte GetMostSignificantByte(ushort code)
        {
            // Upper byte of a word: 0x0A0B gives 0x0A.
            return (byte)(((byte)(code >> 8)) & 0xFF);
        }
    }
}
