using System;
using ArchitectureLayer.Architecture;

namespace RENLAVO.ModbusProtocol.Requests.UMAS
{
    /// <summary>
    /// Writes a file into the device. Arguments: connection id, key, two transfer codes, four
    /// file ids, block size, file bytes, timeout. A block request carries a last-block flag, the
    /// data length and the data; the answer is 0x5A, 0xFE. Result: {true} or {false, error code}.
    /// </summary>
    class UmasDownload : UmasTransfer
    {
        private const string REQUEST_ID = "UmasDownload";

        public UmasDownload(IKernel kernel, ModbusProtocol protocolOwner)
            : base(REQUEST_ID, kernel, protocolOwner)
        { }

        public override object[] Execute(params object[] arguments)
        {
            string connectionId = Utilities.ConvertIntoString(arguments[0]);
            int blockSize = Math.Min((int)Utilities.ConvertIntoUShort(arguments[8]), 200);
            byte[] file = (byte[])arguments[9];
            int timeOut = Utilities.ConvertIntoInt(arguments[10]);
            int position = 0;
            ushort blockNumber = 0;
            do
            {
                int length = Math.Min(blockSize, file.Length - position);
                byte[] request = BuildBlockRequest(arguments, blockNumber, 2 + length);
                request[HEADER_SIZE] = (byte)((position + length == file.Length) ? 1 : 0);
                request[HEADER_SIZE + 1] = (byte)length;
                Array.Copy(file, position, request, HEADER_SIZE + 2, length);
                byte[] response = SendBlock(connectionId, request, timeOut);
                if (response == null || response.Length < 2 || response[1] != ACCEPTED)
                {
                    return Refused(response);
                }
                position += length;
                blockNumber++;
            }
            while (position < file.Length);
            return new object[] { true };
        }
    }
}
