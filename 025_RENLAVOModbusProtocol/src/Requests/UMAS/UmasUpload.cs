using System.IO;
using ArchitectureLayer.Architecture;

namespace RENLAVO.ModbusProtocol.Requests.UMAS
{
    /// <summary>
    /// Reads a file of the device. Arguments: connection id, key, two transfer codes, four file
    /// ids, block size, timeout. A block answer is 0x5A, 0xFE, more-follows flag, data length,
    /// data. Result: {true, file bytes} or {false, error code}.
    /// </summary>
    class UmasUpload : UmasTransfer
    {
        private const string REQUEST_ID = "UmasUpload";

        public UmasUpload(IKernel kernel, ModbusProtocol protocolOwner)
            : base(REQUEST_ID, kernel, protocolOwner)
        { }

        public override object[] Execute(params object[] arguments)
        {
            string connectionId = Utilities.ConvertIntoString(arguments[0]);
            ushort blockSize = Utilities.ConvertIntoUShort(arguments[8]);
            int timeOut = Utilities.ConvertIntoInt(arguments[9]);
            MemoryStream file = new MemoryStream();
            ushort blockNumber = 0;
            bool moreFollows = true;
            while (moreFollows)
            {
                byte[] request = BuildBlockRequest(arguments, blockNumber, 2);
                request[HEADER_SIZE] = Utilities.GetMostSignificantByte(blockSize);
                request[HEADER_SIZE + 1] = Utilities.GetLeastSignificantByte(blockSize);
                byte[] response = SendBlock(connectionId, request, timeOut);
                if (response == null || response.Length < 4 || response[1] != ACCEPTED || response.Length < 4 + response[3])
                {
                    return Refused(response);
                }
                file.Write(response, 4, response[3]);
                moreFollows = response[2] != 0;
                blockNumber++;
            }
            return new object[] { true, file.ToArray() };
        }
    }
}
