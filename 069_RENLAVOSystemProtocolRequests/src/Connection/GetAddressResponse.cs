/*
 * Reads the reply to the address request and records the address the device assigned.
 * DecodeFromNativeFormat is overridden, so the base decoding path is bypassed, and the encoded
 * request is empty. It returns null until a frame longer than SUB_CODE_INDEX arrives, which keeps
 * IOCConnectionWrapper polling.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.SystemProtocol.Requests;

namespace RENLAVO.SystemProtocol.Requests.Connection
{
    class GetAddressResponse : IOCTransaction
    {
        private const string GET_RESPONSE = "GET_ADDRESS_RESPONSE";
        private const string UNEXPECTED_SUB_CODE = "Error: connection response does not have the expected sub code.";
        public GetAddressResponse(IKernel kernel, SystemProtocol ownerProtocol) : base(GET_RESPONSE, kernel, ownerProtocol)
        {
        }
        #region IIOCTransaction Members
        protected override int GetMinimumLengthResponse()
        {
            return 13;
        }

        protected override byte GetServiceId()
        {
            return ConnectionRequest.SYSTEM_SERVICE_ID;
        }

        protected override object[] DecodeResponse(byte[] response)
        {
            return new object[0];
        }

        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            return new byte[0];
        }

        public override object[] DecodeFromNativeFormat(byte[] response)
        {
            object[] results = null;
            if (response != null)
            {
                if (response.Length > ConnectionRequest.SUB_CODE_INDEX)
                {
                    // Sub code 2 marks an address reply; any other value yields a failure pair
                    // carrying UNEXPECTED_SUB_CODE.
                    if (response[ConnectionRequest.SUB_CODE_INDEX] != 2)
                    {
                        results = new object[] { false, UNEXPECTED_SUB_CODE };
                    }
                    else
                    {
                        // The byte at index 9 becomes systemProtocol.currentAddress, which later
                        // requests such as Disconnection use as their source address. It is also
                        // returned as the second result.
                        systemProtocol.currentAddress = response[9];
                        results = new object[] { true, response[9] };
                    }
                }
            }
            return results;
        }

        #endregion
    }
}
