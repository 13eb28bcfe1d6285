/*
 * Reads a list of bit addresses that need not be adjacent, with device service 0x09 code 1.
 * GetApplicationDatas packs the count and each 16-bit address. GetApplicationObjects unpacks a
 * reply made of a count, a 32-bit flag word and one 16-bit value per entry into {flag, value}
 * pairs. A socket is opened for the action id.
 */
using RENLAVO.ProtMgr.Communication;
using ArchitectureLayer;

namespace RENLAVO.SystemProtocol.Requests.Messaging
{
    class NonConsecutiveRead : MessagingRequest
    {
        public const string REQUEST_ID = "NonConsecutiveRead";
        public const int DEVICE_SERVICE_ID = 0x09;
        public const int DEVICE_SERVICE_CODE = 1;

        public NonConsecutiveRead(ArchitectureLayer.Architecture.IKernel kernel, Protocol ownerProtocol, IOCTransactionWrapper messagingWrapper) :
            base(kernel, REQUEST_ID, ownerProtocol, messagingWrapper, DEVICE_SERVICE_ID, DEVICE_SERVICE_CODE)
        {
        }

        protected override byte GetSocketId(string actionId)
        {
            return base.systemProtocol.socketIdManagement.OpenSocket(actionId, true);
        }

        protected override ApplicationDatas GetApplicationObjects(byte[] messagingBytes)
        {
            ApplicationDatas retval = new ApplicationDatas()
            {
                Success = false,
                ErrorMessage = ApplicationDatas.BAD_RESULT_SIZE
            };
            if (messagingBytes.Length > 0)
            {
                byte numberOfBit = messagingBytes[0];
                // The length must be count*2 + 5: one count byte, four flag bytes and two bytes
                // per entry, so three entries need 11 bytes. This check also guarantees that bytes
                // 1 to 4 exist.
                if(messagingBytes.Length == (numberOfBit*2)+5)
                {
                    object[] objects = new object[numberOfBit];
                    // byte : D31 D30 D29 D28 D27 D26 D25 D24
                    // byte : D23 D22 D21 D20 D19 D18 D17 D16
                    // byte : D15 D14 D13 D12 D11 D10 D9 D8
                    // byte : D7 D6 D5 D4 D3 D2 D1 D0
                    uint tempValues = (uint)((messagingBytes[1] << 24) | (messagingBytes[2] << 16) | (messagingBytes[3] << 8) | messagingBytes[4]);

                    //shift left tempvalue before start the loop
                    tempValues = (uint)(tempValues << (32 - numberOfBit));
                    // After the shift, the flag for the first entry sits in bit 31. With count 3
                    // and low bits 101, the word 5 becomes 0xA0000000, so the entries read true,
                    // false, true; entry i takes flag bit count-1-i.
                    int mbPos = 5;
                    int objPos = 0;
                    while (mbPos < messagingBytes.Length)
                    {
                        object[] obj = new object[2];
                        obj[0] = ((tempValues & 0x80000000) != 0);
                        //After reading D31, shift left the dworld, etc.
                        tempValues = (uint)(tempValues << 1);
                        // Each value is big-endian: bytes 0x01, 0x2C give 300.
                        obj[1] =(ushort)((messagingBytes[mbPos] << 8) | messagingBytes[mbPos+1]);
                            objects[objPos] = obj;
                        mbPos += 2;
                        objPos++;
                    }
                    retval.Success = true;
                    retval.Objects = objects;
                }
            }
            return retval;
        }

        protected override ApplicationDatas GetApplicationDatas(object[] arguments)
        {
            ApplicationDatas retval = new ApplicationDatas();
            // The fourth argument must be a ushort array; the argument count is not checked.
            ushort[] bitAdresses = (ushort[])arguments[3];
            // One count byte plus two bytes per address; the count is stored in a single byte.
            byte[] datas = new byte[(bitAdresses.Length * 2) + 1];
            datas[0] = (byte)bitAdresses.Length;
            uint i = 1;

            foreach (ushort value in bitAdresses)
            {           
                // High byte first: addresses {0x0102, 0x0A0B} give {2, 0x01, 0x02, 0x0A, 0x0B}.
                datas[i] = (byte)((value & 0xFF00) >> 8);
                datas[++i] = (byte)(value & 0xFF);
                i++;
            }
            retval.Datas = datas;
            retval.Success = true;
            return retval;
        }
    }
} // End of RENLAVO.SystemProtocol.Requests.Messaging
