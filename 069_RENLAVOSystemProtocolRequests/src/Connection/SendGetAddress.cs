/*
 * Sends the address request that opens a connection and records whether a response was decoded.
 * The flag is set on each DecodeFromNativeFormat call and cleared when RequestSent reads it, so a
 * caller checks it once, right after Execute.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.SystemProtocol;
using RENLAVO.SystemProtocol.Requests;

namespace RENLAVO.SystemProtocol.Requests.Connection
{
    class SendGetAddress : IOCTransaction
    {
        public const string SERVICE_ID = "IocConnect";
        private bool requestSent;

        public SendGetAddress(SystemProtocol owner, IKernel kernel) : base(SERVICE_ID, kernel, owner)
        {
            requestSent = false;
        }

        public bool RequestSent()
        {
            // This local copy shadows the field so the flag can be reset before its value is
            // returned.
            bool requestSent = this.requestSent;
            this.requestSent = false;
            return requestSent;
        }

        #region IIOCTransaction Members

        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            // The frame buffer is 20 bytes; the ten data bytes below follow the header that
            // FILL_CONNECTION_REQUEST writes.
            byte[] request = new byte[20];
            byte transId = systemProtocol.GetCurrentTransactionId();
            byte headerVersionSize = systemProtocol.GetHeaderVersionSize();
            byte[] data = new byte[10];
            data[0] = 0x01;
            data[1] = 0x43;
            data[2] = 0x21;
            data[3] = 0x00;
            data[4] = 0x04;
            data[5] = 0x01;
            data[6] = 0x4E;
            data[7] = 0x20;
            data[8] = 0x00;
            data[9] = 0x40;
            // The destination is the server address 0x00. The source is fixed at 0xFF rather than
            // systemProtocol.currentAddress, which GetAddressResponse sets only after this
            // exchange.
            ConnectionRequest.FILL_CONNECTION_REQUEST(request, ConnectionRequest.ADDRESS_SERVER_ADD, 
                0xFF, transId, headerVersionSize, data);
            return request;
        }

        protected override int GetMinimumLengthResponse()
        {
            return 10;
        }

        protected override byte GetServiceId()
        {
            return ConnectionRequest.SYSTEM_SERVICE_ID;
        }

        protected override object[] DecodeResponse(byte[] response)
        {
            // Returns the response sub code found at SUB_CODE_INDEX as the second result.
            return new object[] { true, response[ConnectionRequest.SUB_CODE_INDEX] };
        }

        public override object[] DecodeFromNativeFormat(byte[] response)
        {
            requestSent = true;
            // A null or empty response yields an empty array, which makes IOCConnectionWrapper
            // start polling GetAddressResponse.
            if (response != null && response.Length != 0)
                return base.DecodeFromNativeFormat(response);
            else
                return new object[0];
        }
        #endregion IIOCTransaction Members
    }
}
