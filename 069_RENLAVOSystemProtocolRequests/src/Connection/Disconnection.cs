/*
 * Sends a disconnection request on the system service and reports whether the link was closed.
 * EncodeInNativeFormat asks the protocol whether a disconnect is possible and stores the answer in
 * canDisconnect. DecodeFromNativeFormat reads that flag, so encoding must run first. When no
 * disconnect is possible, encoding yields null and decoding reports success without reading any
 * response.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.SystemProtocol.Requests;

namespace RENLAVO.SystemProtocol.Requests.Connection
{
    class Disconnection : IOCTransaction
    {
        private const string DISCONNECT_REQUEST_ID = "disconnection";
        private const byte DISCONNECTION_REQ_SUB_CODE = 0x05;
        private const byte DISCONNECTION_RESP_SUB_CODE = 0x06;
        private const int CLOSE_SYSTEM_REQ_FRAME_SIZE = 10;
        private const int CLOSE_SYSTEM_RESP_FRAME_SIZE = 9;
        /// <summary>
        /// Set by each EncodeInNativeFormat call and read by the next DecodeFromNativeFormat call.
        /// </summary>
        private bool canDisconnect;

        public Disconnection(IKernel kernel, SystemProtocol ownerProtocol) : base(DISCONNECT_REQUEST_ID, kernel, ownerProtocol)
	    {
	    }

        #region IIOCTransaction Members

        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            byte[] request = null;
            canDisconnect = systemProtocol.CanDisconnect();
            if (canDisconnect)
            {
                // The buffer is CLOSE_SYSTEM_REQ_FRAME_SIZE minus one, that is 9 bytes, filled
                // with the header and the single sub code 0x05.
                request = new byte[CLOSE_SYSTEM_REQ_FRAME_SIZE - 1];
                ConnectionRequest.FILL_CONNECTION_REQUEST(request, ConnectionRequest.ADDRESS_SERVER_ADD, systemProtocol.currentAddress, systemProtocol.GetCurrentTransactionId(), systemProtocol.GetHeaderVersionSize(), DISCONNECTION_REQ_SUB_CODE);
            }
            return request;
        }

        protected override int GetMinimumLengthResponse()
        {
            // Nine bytes keep SUB_CODE_INDEX 8 inside the frame that DecodeResponse reads.
            return CLOSE_SYSTEM_RESP_FRAME_SIZE;
        }

        protected override byte GetServiceId()
        {
            return ConnectionRequest.SYSTEM_SERVICE_ID;
        }

        protected override object[] DecodeResponse(byte[] response)
        {
            object[] results = null;
            // A missing response is still treated as a completed disconnection.
            if (response == null)
            {
                results = new object[] { true, null };
            }
            else
            {
                if (response[ConnectionRequest.SUB_CODE_INDEX] == DISCONNECTION_RESP_SUB_CODE)
                {
                    results = new object[] { true, null };
                    systemProtocol.OnDisconnected();
                }
                else
                {
                    // The protocol is marked disconnected even when the sub code is wrong; only
                    // the returned flag and message tell the caller it failed.
                    systemProtocol.OnDisconnected();
                    results = new object[] { false, "Wrong sub code returned while disconnecting." };
                }
            }
            return results;
        }

        public override object[] DecodeFromNativeFormat(byte[] response)
        {
            object[] results;
            if (canDisconnect)
            {
                results = base.DecodeFromNativeFormat(response);
            }
            else
            {
                results = new object[] { true, null };
            }
            return results;
        }

        #endregion
    }
}
