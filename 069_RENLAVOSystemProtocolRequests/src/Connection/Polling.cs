/*
 * Reads whatever frame is pending without sending a request. Encoding yields an empty array, the
 * minimum length and service id are zero, and the decoded result is the pair 0 and the raw
 * response. IOCConnectionWrapper uses it to drain frames before connecting.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.SystemProtocol.Requests;

namespace RENLAVO.SystemProtocol.Requests.Connection
{
    class Polling : IOCTransaction
    {
        private const string SERVICE_ID = "ioc_polling";

        public Polling(IKernel kernel, SystemProtocol ownerProtocol) : base(SERVICE_ID, kernel, ownerProtocol)
        {
        }

        #region IIOCTransaction Members

        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            return new byte[0];
        }

        protected override int GetMinimumLengthResponse()
        {
            return 0;
        }

        protected override byte GetServiceId()
        {
            return 0;
        }

        protected override object[] DecodeResponse(byte[] response)
        {
            return new object[] { 0, response };
        }

        /// <summary>
        /// Returns null for every frame, so this class applies no content check of its own.
        /// </summary>
        protected override object[] CheckFrameConsistency(byte[] response)
        {
            return null;
        }
        #endregion
    }
}
