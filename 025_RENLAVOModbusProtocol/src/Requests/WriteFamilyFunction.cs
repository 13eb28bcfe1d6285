using ArchitectureLayer.Architecture;

namespace RENLAVO.ModbusProtocol.Requests
{
    /// <summary>
    /// Writes consecutive parameters of a family or a function with the private function 0x45;
    /// the object address is built as for the reads, and sub-index 1 marks the write.
    /// </summary>
    abstract class WriteFamilyFunction : SimpleRequestFoMB
    {
        protected const byte REQUEST_NUMBER = 0x45;

        private const byte WRITE_SUB_INDEX = 0x01;

        protected WriteFamilyFunction(string id, IKernel kernel, ModbusProtocol protocolOwner)
            : base(id, kernel, protocolOwner)
        { }

        protected abstract FamilyFunction GetRequestType();

        public override string EncodeInPS3Format(object[] arguments)
        {
            string currentConnectionId = Utilities.ConvertIntoString(arguments[0]);
            byte[] privateContent = WriteFamilyFunctionEncoding(arguments);
            int timeOut = Utilities.ConvertIntoInt(arguments[5]);

            return ModbusProtocol.EncodePrivateRequest(currentConnectionId, privateContent, timeOut);
        }

        public override object[] DecodeFromPS3Format(string response)
        {
            return WriteFamilyFunctionDecoding(ModbusProtocol.DecodePrivateRequest(response));
        }

        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            byte[] privateContent = WriteFamilyFunctionEncoding(arguments);
            byte[] request = new byte[privateContent.Length + 1];
            request[0] = mbProtocol.GetMbAddress(Utilities.ConvertIntoString(arguments[0]));
            privateContent.CopyTo(request, 1);
            return request;
        }

        public override object[] DecodeNativeFormat(byte[] response)
        {
            byte[] privateResponse = new byte[response.Length - 1];
            System.Array.Copy(response, 1, privateResponse, 0, privateResponse.Length);
            return WriteFamilyFunctionDecoding(privateResponse);
        }

        #region Methods for Private Protocol

        private byte[] WriteFamilyFunctionEncoding(object[] arguments)
        {
            ushort senderIdentifier = Utilities.ConvertIntoUShort(arguments[1]);
            ushort identifier = Utilities.ConvertIntoUShort(arguments[2]);
            ushort startParameter = Utilities.ConvertIntoUShort(arguments[3]);
            ushort[] values = (ushort[])arguments[4];

            ushort objectAddress = (ushort)((GetRequestType() == FamilyFunction.Family ? 1 : 2) | (identifier << 6));

            byte[] request = new byte[9 + 2 * values.Length];
            request[0] = REQUEST_NUMBER;
            request[1] = Utilities.GetMostSignificantByte(objectAddress);
            request[2] = Utilities.GetLeastSignificantByte(objectAddress);
            request[3] = WRITE_SUB_INDEX;
            request[4] = Utilities.GetMostSignificantByte(senderIdentifier);
            request[5] = Utilities.GetLeastSignificantByte(senderIdentifier);
            request[6] = Utilities.GetMostSignificantByte(startParameter);
            request[7] = Utilities.GetLeastSignificantByte(startParameter);
            request[8] = (byte)values.Length;
            for (int i = 0; i < values.Length; i++)
            {
                request[9 + 2 * i] = Utilities.GetMostSignificantByte(values[i]);
                request[10 + 2 * i] = Utilities.GetLeastSignificantByte(values[i]);
            }
            return request;
        }

        private object[] WriteFamilyFunctionDecoding(byte[] valuesResult)
        {
            if (valuesResult == null || valuesResult.Length < 2)
            {
                return null;
            }
            if (valuesResult[0] == REQUEST_NUMBER)
            {
                if (valuesResult.Length < 6)
                {
                    return null;
                }
                return new object[] { true, (ushort)((valuesResult[4] << 8) | valuesResult[5]) };
            }
            return new object[] { false, valuesResult[1] };
        }

        #endregion
    }
}
