/*
 * Builds a 9-byte keep-alive frame on the system service with sub code 0x03 from header values
 * supplied by the caller. The response content is ignored and decodes to an empty array.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.SystemProtocol.Requests;

namespace RENLAVO.SystemProtocol.Requests.Connection
{
    class HeartBeat : IOCTransaction
    {
        private const string SERVICE_ID = "ioc_heartbeat";
        private const byte SYSTEM_SERVICE_ID = 0x3F;
        private const byte HEART_BEAT_SUB_CODE = 0x03;

        public HeartBeat(IKernel kernel, SystemProtocol ownerProtocol) : base(SERVICE_ID, kernel, ownerProtocol)
        {
        }

        #region IIOCTransaction Members

        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            byte[] request = new byte[9];
            // Arguments are positional and each must be a boxed byte: destination, source,
            // transaction id and header version. Any other boxed type makes the unboxing cast
            // throw.
            byte destinationAdd = (byte)arguments[0];
            byte sourceAdd = (byte)arguments[1];
            byte transactionId = (byte)arguments[2];
            byte headerVersion = (byte)arguments[3];
            ConnectionRequest.FILL_CONNECTION_REQUEST(request, destinationAdd, sourceAdd, transactionId, headerVersion, HEART_BEAT_SUB_CODE);
            return request;
        }

        protected override int GetMinimumLengthResponse()
        {
            return 9;
        }

        protected override byte GetServiceId()
        {
            // This local constant has the same 0x3F value as ConnectionRequest.SYSTEM_SERVICE_ID.
            return SYSTEM_SERVICE_ID;
        }

        protected override object[] DecodeResponse(byte[] response)
        {
            return new object[0];
        }
        #endregion
    }
}
