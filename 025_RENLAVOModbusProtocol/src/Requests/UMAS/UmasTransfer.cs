using System;
using ArchitectureLayer.Architecture;

namespace RENLAVO.ModbusProtocol.Requests.UMAS
{
    /// <summary>
    /// Base of the file transfers with the private function 0x5A: the file is sent or read in
    /// numbered blocks, each one private request. A block request is:
    /// 0x5A, key (2 bytes), the two transfer codes, the four file ids, block number (2 bytes),
    /// then the request's own bytes. The answer starts with 0x5A and 0xFE when accepted, or
    /// 0x5A and an error code.
    /// </summary>
    abstract class UmasTransfer : SimpleRequestFoMB
    {
        protected const byte REQUEST_NUMBER = 0x5A;
        protected const byte ACCEPTED = 0xFE;
        protected const int HEADER_SIZE = 11;

        protected UmasTransfer(string id, IKernel kernel, ModbusProtocol protocolOwner)
            : base(id, kernel, protocolOwner)
        { }

        /// <summary>
        /// Builds the header of a block request from the transfer arguments
        /// (connection id, key, two codes, four file ids).
        /// </summary>
        protected static byte[] BuildBlockRequest(object[] arguments, ushort blockNumber, int dataLength)
        {
            ushort key = Utilities.ConvertIntoUShort(arguments[1]);
            byte[] request = new byte[HEADER_SIZE + dataLength];
            request[0] = REQUEST_NUMBER;
            request[1] = Utilities.GetMostSignificantByte(key);
            request[2] = Utilities.GetLeastSignificantByte(key);
            for (int i = 0; i < 6; i++)
            {
                request[3 + i] = Utilities.ConvertIntoByte(arguments[2 + i]);
            }
            request[9] = Utilities.GetMostSignificantByte(blockNumber);
            request[10] = Utilities.GetLeastSignificantByte(blockNumber);
            return request;
        }

        /// <summary>
        /// Sends one block request and returns the private answer (null when none came).
        /// </summary>
        protected byte[] SendBlock(string connectionId, byte[] request, int timeOut)
        {
            if (requestOwner.SubProtocol != null)
            {
                byte[] frame = new byte[request.Length + 1];
                frame[0] = mbProtocol.GetMbAddress(connectionId);
                request.CopyTo(frame, 1);
                byte[] response = mbProtocol.SendThroughSubProtocols(frame, this);
                if (response == null || response.Length < 1)
                {
                    return null;
                }
                byte[] privateResponse = new byte[response.Length - 1];
                Array.Copy(response, 1, privateResponse, 0, privateResponse.Length);
                return privateResponse;
            }
            string ps3Response = mbProtocol.SendComRequestToTK(ModbusProtocol.EncodePrivateRequest(connectionId, request, timeOut));
            if (mbProtocol.ResponseIsError(ps3Response) || mbProtocol.IsModbusException(ps3Response))
            {
                return null;
            }
            return ModbusProtocol.DecodePrivateRequest(ps3Response);
        }

        /// <summary>
        /// Gives the error result of a refused block.
        /// </summary>
        protected object[] Refused(byte[] response)
        {
            if (response == null || response.Length < 2)
            {
                return new object[] { false, mbProtocol.ProtocolsManager.LastErrorCode };
            }
            return new object[] { false, response[1] };
        }

        // The transfer runs its blocks itself in Execute: no single frame encodes it.
        public override string EncodeInPS3Format(object[] arguments)
        {
            throw new NotSupportedException();
        }

        public override object[] DecodeFromPS3Format(string response)
        {
            throw new NotSupportedException();
        }

        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            throw new NotSupportedException();
        }

        public override object[] DecodeNativeFormat(byte[] response)
        {
            throw new NotSupportedException();
        }
    }
}
