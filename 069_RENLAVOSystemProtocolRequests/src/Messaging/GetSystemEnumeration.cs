/*
 * Enumerates the devices of the system with service 0xac code 6. The reply carries a device count
 * followed by one five-byte record per device. Each record is unpacked into a three-element array
 * of two bytes and a three-byte descriptor. The request itself is a one-byte zero payload, and a
 * socket is opened for the action id through socketIdManagement.
 */
using System;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.SystemProtocol.Requests.Messaging
{
    class GetSystemEnumeration : MessagingRequest
    {
        public const string REQUEST_ID = "GetSystemEnumeration";
        public const int DEVICE_SERVICE_ID = 0xac;
        public const int DEVICE_SERVICE_CODE = 6;

        public GetSystemEnumeration(IKernel kernel, Protocol owner, IOCTransactionWrapper messagingWrapper) :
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
            // Byte 1 is the return code and byte 2 is the device count.
            if (messagingBytes.Length > 2)
            {
                byte returnCode = messagingBytes[1];
                if (returnCode == 0)
                {
                    byte nbrOfDevices = messagingBytes[2]; //Nbr of device.
                    // The length must match the count exactly: two devices need 2*5+3 = 13 bytes.
                    // A count of zero with a three-byte reply gives objects holding only the
                    // return code. Any mismatch leaves BAD_RESULT_SIZE.
                    if (messagingBytes.Length == (5 * nbrOfDevices) + 3)
                    {
                        // Objects[0] is the return code, and Objects[1..n] are the device records.
                        object[] objects = new object[nbrOfDevices + 1];
                        objects[0] = returnCode;                        
                        byte offset = 3;
                        for (int i = 0; i < nbrOfDevices; i++)
                        {
                            // Device i starts at byte 3 + 5*i, so the second device starts at byte
                            // 8. Bytes +0 and +1 go into dev[0] and dev[1], and bytes +2 to +4 go
                            // into the descriptor array.
                            int textOffset = i * (5) + offset;                  
                            object[] dev = new object[3];
                            dev[0] = messagingBytes[textOffset + 0]; //File system Type application.
                            dev[1] = messagingBytes[textOffset + 1]; //Talon id.
                            byte[] descriptifBytes = new byte[3];
                            for(int j=0; j<3;j++)
                                descriptifBytes[j] = messagingBytes[textOffset + 2 + j];
                            dev[2] = descriptifBytes;
                            objects[i+1] = dev;
                        }
                        retval.Objects = objects;
                        retval.Success = true;
                    }
                }
                else
                {
                    // A nonzero code is handed to Execute as the error code whatever the reply
                    // length.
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
            // Only the three arguments that Execute reads are accepted.
            if (arguments.Length == 3)
            {
                retval.Success = true;
                retval.Datas = new byte[1];
            }
            return retval;
        }   
    }
}
