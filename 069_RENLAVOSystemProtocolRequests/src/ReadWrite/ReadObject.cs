/*
 * Builds a read request for system service 0x06 from a 32-bit start address, a count and an
 * operation id, and extracts the returned data block. Encoding opens a socket for the packet id
 * and packs a seven-byte transaction with the address in big-endian order. FILL_REQUEST then
 * writes it into a 15-byte request, along with the transaction id, header version size and current
 * address taken from SystemProtocol. Decoding reads the announced length from byte 6.
 */
using System;
using RENLAVO.ProtMgr.Communication;
using ArchitectureLayer.Architecture;

namespace RENLAVO.SystemProtocol.Requests.ReadWrite
{
        
    class ReadObject : IOCTransaction
    {

        
        private const string REQUEST_ID = "IocReadObject";
        private const byte SERVICE_ID = 0x06;
        private const int MINIMUM_RESPONSE_LENGHT = 8;

            public ReadObject(IKernel kernel, SystemProtocol ownerProtocol) :
            base(REQUEST_ID, kernel, ownerProtocol) { }
            

            private byte[] From32ToBytes(UInt32 input)
            {
                // Big-endian split: 0x12345678 gives {0x12, 0x34, 0x56, 0x78}.
                byte[] output = { (byte)((input & 0xFF000000) >> 24), (byte)((input & 0x00FF0000) >> 16), (byte)((input & 0x0000FF00) >> 8), (byte)((input & 0x000000FF)) };
                return output;
            }


            public override byte[] EncodeInNativeFormat(params object[] arguments)
            {
                ///* input parameters */
                UInt32 startAddress = (UInt32)arguments[0];
                // The arguments must be, in order, a UInt32, four Bytes and a string, each boxed
                // with that exact type.
                Byte binaryCount = (Byte)arguments[1];
                Byte operationId = (Byte)arguments[2];
                Byte destinationAdd = (Byte)arguments[3];
                Byte serviceCode = (Byte)arguments[4];
                string solePacketId = (string)arguments[5];

                byte transactionId = this.systemProtocol.GetCurrentTransactionId();
                byte versionSize = this.systemProtocol.GetHeaderVersionSize();

                // Fifteen bytes: the seven-byte transaction plus eight more.
                byte[] request = new byte[15];
                byte socketId;

                /* Message specific input requests bytes */
                socketId = this.systemProtocol.socketIdManagement.OpenSocket(solePacketId, true);
                byte[] from32ToBytes = this.From32ToBytes(startAddress);
                // Transaction layout: 0, count, operation id, then the address high byte first.
                byte[] transaction = { 0x00, binaryCount, operationId, from32ToBytes[0], from32ToBytes[1], from32ToBytes[2], from32ToBytes[3] };
                /* Full IOC Specific Concatenation : Pre-Header, Header &  Request-Message Specific */
                FILL_REQUEST(request, destinationAdd, this.systemProtocol.currentAddress,
                    SERVICE_ID, socketId, transactionId, versionSize,
                    serviceCode, transaction);

           
                return request;
	
            }

            protected override int GetMinimumLengthResponse()
            {
                return MINIMUM_RESPONSE_LENGHT;
            }

            protected override byte GetServiceId()
            {
                return SERVICE_ID;
            }

            protected override object[] DecodeResponse(byte[] response)
            {
                // Byte 6 minus 8 gives the payload length. With byte 6 = 12 and a 12-byte
                // response, four bytes are copied from offset 8.
                int dataLength = response[6] - MINIMUM_RESPONSE_LENGHT; // Amount of useful data to read

                // If more bytes are announced than follow offset 8, the result is {false, null}.
                if (dataLength > response.Length - MINIMUM_RESPONSE_LENGHT)
                {
                    return new object[] { false, null };
                }

                byte[] datas = null;

                // A length of zero or less returns {true, null} rather than an empty array.
                if (dataLength > 0)
                {
                    datas = new byte[dataLength];
                    Array.Copy(response, MINIMUM_RESPONSE_LENGHT, datas, 0, dataLength);
                }

                return new object[] { true, datas };
            }
    }
}
