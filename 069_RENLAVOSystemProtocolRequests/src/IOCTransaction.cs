/*
 * Sends and checks requests that share a fixed 8-byte frame header, leaving the body to
 * subclasses. A subclass supplies the minimum response length, its service id and the decoding of
 * the answer. DecodeFromNativeFormat checks the length and the echoed service byte before handing
 * the frame to DecodeResponse. FILL_REQUEST writes the header and body into a caller-supplied
 * buffer. Execute holds a lock on the request owner while the base request runs.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.SystemProtocol.Requests
{
    abstract class IOCTransaction : SimpleRequestForLogical
    {
        protected SystemProtocol systemProtocol;

        public const int COMMON_SIZE = 8;
        public const int SERVICE_ID_INDEX = 2;
        /// <summary>
        /// The answer's service byte must equal the request's service id with this bit set; for
        /// example, id 0x21 expects 0xA1.
        /// </summary>
        public const int RA_BITS_MASK = 0x80;
        /// <summary>
        /// FILL_REQUEST stores the total frame length at this position.
        /// </summary>
        public const int FRAME_SIZE_INDEX = 6;
        public const string WRONG_SIZE_ERROR = "Error: connection response is not of the correct size.";
        public const string UNEXPECTED_SERVICE_RESPONSE = "Error: unexpected response.";

        protected IOCTransaction(string id, IKernel kernel, SystemProtocol ownerProtocol)
            : base(id, kernel, ownerProtocol)
        {
            systemProtocol = ownerProtocol;
        }

        /// <summary>
        /// Returns null when the frame passes, and {false, message} otherwise;
        /// DecodeFromNativeFormat decodes only on null. The index-2 read is in range only if the
        /// minimum length is at least 3.
        /// </summary>
        protected virtual object[] CheckFrameConsistency(byte[] response)
        {
            object[] result = null;
            int initialLength = GetMinimumLengthResponse();
            byte serviceId = GetServiceId();

            if (response.Length < initialLength)
            {
                result = new object[] { false, WRONG_SIZE_ERROR };
            }
            else if (response[SERVICE_ID_INDEX] != (serviceId | RA_BITS_MASK))
            {
                result = new object[] { false, UNEXPECTED_SERVICE_RESPONSE };
            }
            return result;
        }

        protected abstract int GetMinimumLengthResponse();
        protected abstract byte GetServiceId();

        public static void FILL_REQUEST
        (
            byte[] requestToFill,
            byte destinationAdd,
            byte sourceAdd,
            byte systemServiceId,
            byte socketId,
            byte transactionId,
            byte headerVersion,
            byte portId,
            params byte[] data
        )
        {
            // The total is the header plus the body, so 4 data bytes give 12. The buffer must hold
            // at least that many bytes.
            int initialLength = COMMON_SIZE;
            if (data != null)
            {
                initialLength += data.Length;
            }

            requestToFill[0] = destinationAdd;
            requestToFill[1] = sourceAdd;
            requestToFill[2] = systemServiceId;
            requestToFill[3] = socketId;
            requestToFill[4] = transactionId;
            requestToFill[5] = headerVersion;
            // The cast keeps only the low 8 bits, so a total of 260 is stored as 4.
            requestToFill[6] = (byte)initialLength;
            requestToFill[7] = portId;
            if (data != null)
            {
                data.CopyTo(requestToFill, COMMON_SIZE);
            }
        }

        public override object[] DecodeFromNativeFormat(byte[] response)
        {
            // A null or empty response yields an empty array, not null, and no checks or decoding
            // run.
            object[] result = new object[0];
            if (response != null && response.Length != 0)
            {
                result = CheckFrameConsistency(response);
                if (result == null)
                {
                    result = DecodeResponse(response);
                }
            }

            return result;
        }

        protected abstract object[] DecodeResponse(byte[] response);

        public sealed override object[] Execute(params object[] arguments)
        {
            object[] result = null;
            // Transactions that share this owner cannot run Execute at the same time.
            lock (requestOwner)
            {
                result = base.Execute(arguments);
            }
            return result;
        }
    }
}
