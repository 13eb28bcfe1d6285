
/*
 * Builds the header of system-service connection frames by passing the fixed service id 0x3F and
 * the other constant header fields to IOCTransaction.FILL_REQUEST. SUB_CODE_INDEX is where the
 * connection decoders read the response sub code.
 */
namespace RENLAVO.SystemProtocol.Requests.Connection
{
    static class ConnectionRequest
    {
        public const int SUB_CODE_INDEX = 8;
        public const byte ADDRESS_SERVER_ADD = 0x00;
        public const byte SYSTEM_SERVICE_ID = 0x3F;

        public static void FILL_CONNECTION_REQUEST(byte[] requestToFill, byte destinationAdd, byte sourceAdd, byte transactionId, byte headerVersion, params byte[] data)
        {
            IOCTransaction.FILL_REQUEST(requestToFill, destinationAdd, sourceAdd, SYSTEM_SERVICE_ID, 0xC0, transactionId, headerVersion, 0x00, data);
        }
    }
}
