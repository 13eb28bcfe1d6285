/*
 * Builds a write request for system service 0x07 carrying a 32-bit start address and binaryCount
 * 16-bit values, and decodes the reply into a 16-bit status. The transaction is seven header bytes
 * plus the data. It is passed to FILL_REQUEST together with the transaction id, header version
 * size and current address from SystemProtocol, and a socket opened for the packet id.
 */
using System;
using RENLAVO.ProtMgr.Communication;
using ArchitectureLayer.Architecture;


namespace RENLAVO.SystemProtocol.Requests.ReadWrite
{

    class WriteObject : IOCTransaction
    {

        private const string REQUEST_ID = "IocWriteObject";
        private const byte SERVICE_ID = 0x07;

        public WriteObject(IKernel kernel, SystemProtocol ownerProtocol) :
        base(REQUEST_ID, kernel, ownerProtocol) { }

        private byte[] From32ToBytes(UInt32 input)
        {
            byte[] output = { (byte)((input & 0xFF000000) >> 24), (byte)((input & 0x00FF0000) >> 16), (byte)((input & 0x0000FF00) >> 8), (byte)((input & 0x000000FF)) };
            return output;
        }


        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            UInt32 startAddress = (UInt32)arguments[0];
            Byte binaryCount = (Byte)arguments[1];
            // setDatas must hold at least binaryCount*2 bytes, since that many are copied from it.
            byte[] setDatas = (byte[])arguments[2];
            Byte destinationAdd = (Byte)arguments[3];
            Byte serviceCode = (Byte)arguments[4];
            string solePacketId = (string)arguments[5];


            byte transactionId = this.systemProtocol.GetCurrentTransactionId();
            byte versionSize = this.systemProtocol.GetHeaderVersionSize();
            int sizeTab = 0;

            if (setDatas != null)
            {
                sizeTab = setDatas.Length;
            }

            // The request is sized from setDatas while the transaction is sized from binaryCount,
            // so the two match only when setDatas.Length equals binaryCount*2. For example, a
            // count of 2 with four bytes gives a 19-byte request and an 11-byte transaction.
            byte[] request = new byte[15 + sizeTab];
            byte[] from32ToBytes = this.From32ToBytes(startAddress);
            byte[] transaction = new byte[7 + binaryCount * 2];
            
            // Bytes 0 and 2 are zero, byte 1 is the count, and bytes 3 to 6 are the address high
            // byte first.
            transaction[0] = 0;
            transaction[1] = binaryCount;
            transaction[2] = 0;
                
            transaction[3] = from32ToBytes[0];
            transaction[4] = from32ToBytes[1];
            transaction[5] = from32ToBytes[2];
            transaction[6] = from32ToBytes[3];

            Array.Copy(setDatas, 0, transaction, 7, binaryCount*2);

            byte socketId = this.systemProtocol.socketIdManagement.OpenSocket(solePacketId, true);
            
            FILL_REQUEST(request, destinationAdd, this.systemProtocol.currentAddress,
                SERVICE_ID, socketId, transactionId, versionSize,
                serviceCode, transaction);

            return request;
        }


        protected override int GetMinimumLengthResponse()
        {
            // Ten bytes is the shortest reply that contains the status at bytes 8 and 9.
            return 10;
        }

        protected override byte GetServiceId()
        {
            return SERVICE_ID;
        }

        protected override object[] DecodeResponse(byte[] response)
        {
            // The status is big-endian, so bytes 0x00, 0x05 give 5; the result is always flagged
            // true.
            int statusFlux = (response[8] << 8) | response[9];  // IOC STATUS
            return new object[] { true, (UInt16)statusFlux };
        }
    }
} // End RENLAVO.SystemProtocol.Requests.ReadWrite
