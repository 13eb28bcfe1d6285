/*
 * Runs the connection handshake. It waits for the protocol loops to end and drains pending frames
 * with Polling, then sends the address request through SendGetAddress and polls GetAddressResponse
 * until the device returns an address. On success it passes the server address, the assigned
 * address and CONNECTION_TIMEOUT to OnConnected. Each failed attempt calls OnConnectionFailed.
 * When the protocol says no connection is needed, the current system address is returned as
 * success.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.SystemProtocol.Requests.Connection
{
    class IOCConnectionWrapper: Request
    {
        private const string CONNECT_REQ = "ConnectRequest";
        public const int CONNECTION_TIMEOUT = 20000;
        SystemProtocol systemProtol;
        public IOCConnectionWrapper(SystemProtocol owner, IKernel kernel) : base(CONNECT_REQ, owner, kernel)
        {
            systemProtol = owner;
        }

        #region IRequest members
        public override object[] Execute(params object[] arguments)
        {
            object[] results = null;
            systemProtol.WaitForLoopsEnd();
            bool canConnect = systemProtol.CanConnect();
            bool connectRequestSent = false;
            byte systemAddress;
            bool connectSucceded = false;
            int maxConnectionTries = 0;
            if (canConnect)
            {
                int waitedTimeMs = 0;
                // Drains stale frames so that the address reply polled below belongs to this
                // request.
                FlushPendingResponse();
                SendGetAddress sendGetAddress = new SendGetAddress(systemProtol, kernel);
                GetAddressResponse getAddressResponse = new GetAddressResponse(kernel, systemProtol);
                bool continueReconnect;
                do
                {
                    // Counts attempts; the loop condition allows up to four, because after the
                    // fourth attempt maxConnectionTries is 4 and 4 <= 3 is false.
                    maxConnectionTries++;
                    waitedTimeMs = 0;
                    results = sendGetAddress.Execute(arguments);
                    connectRequestSent = sendGetAddress.RequestSent();
                    // RequestSent reads and clears the flag set during SendGetAddress decoding, so
                    // it reflects only this Execute call.
                    if (connectRequestSent)
                    {
                        // Polls up to 50 times with a 10 ms sleep before each poll, about 500 ms
                        // in all; waitedTimeMs counts polls, not milliseconds. If the send itself
                        // returned a non-empty result, the loop is skipped and that result is
                        // checked below.
                        while ((results == null || results.Length == 0) && waitedTimeMs < 50)
                        {
                            System.Threading.Thread.Sleep(10);
                            waitedTimeMs++;
                            results = getAddressResponse.Execute(null);
                        }
                        if (waitedTimeMs == 50)
                        {
                            results = new object[] { false, "Error: Connection time out." };
                            systemProtol.OnConnectionFailed();
                        }
                        else
                        {
                            // Expects the pair returned by GetAddressResponse: a true flag and the
                            // assigned address byte.
                            if (results != null && results.Length == 2 && (bool)results[0])
                            {
                                systemAddress = (byte)results[1];
                                systemProtol.OnConnected(ConnectionRequest.ADDRESS_SERVER_ADD, systemAddress, CONNECTION_TIMEOUT);
                                connectSucceded = true;
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(500);
                                results = new object[] { false, "Error: Connection time out." };
                                systemProtol.OnConnectionFailed();
                            }
                        }
                    }
                    else
                    {
                        results = new object[] { false, 0 };
                        systemProtol.OnConnectionFailed();
                    }
                    // Retrying stops on success, after four attempts, or, through the while
                    // condition, when the request was not sent.
                    continueReconnect = connectSucceded == false && maxConnectionTries <= 3;
                } while (continueReconnect && connectRequestSent);
                
            }
            else
            {
                systemAddress = systemProtol.GetCurrentSystemAddress();
                results = new object[] { true, systemAddress };
            }

            return results;            
        }
        #endregion

        private void FlushPendingResponse()
        {
            Polling pollCmd = new Polling(kernel, systemProtol);
            object[] results = null;
            // Polls at least twice, then keeps polling while the last poll returned a non-empty
            // result.
            for (int i = 0; i < 2 || (results != null && results.Length != 0); i++)
            {
                results = pollCmd.Execute();
            }
        }
    }
}
