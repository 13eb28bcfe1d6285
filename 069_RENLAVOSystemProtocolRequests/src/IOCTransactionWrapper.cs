/*
 * Runs an IOCTransaction as a blocking request. It takes the protocol's single request slot, makes
 * itself the polling loop's current request and executes the embedded transaction. It then waits
 * until NotifyOnResponse or NotifyOnError signals an answer, and decodes that answer with the
 * embedded transaction. A null result means no usable answer, and while connected it puts the
 * protocol into timeout. A transaction with the id "disconnection" keeps its own result and can
 * still close the connection locally during timeout.
 */
using System;
using System.Threading;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.SystemProtocol.Requests
{
    class IOCTransactionWrapper : RENLAVO.ProtMgr.Communication.Request
    {
        /// <summary>
        /// Default wait for an answer, in milliseconds; the second constructor overrides it.
        /// </summary>
        const int TIME_OUT = 30000;
        /// <summary>
        /// Written by the thread that calls NotifyOnResponse or NotifyOnError, and read in Execute
        /// after the event is signalled.
        /// </summary>
        byte[] currentResponse;
        readonly ManualResetEvent responseReceived;
        readonly SendPolling pollingLoop;
        readonly IOCTransaction embeddedTransaction;
        readonly SystemProtocol systemProtocol;
        int responseTimeout = TIME_OUT;

        public IOCTransactionWrapper(IOCTransaction embeddedTransaction, SendPolling pollingLoop, string requestId, SystemProtocol owner, IKernel kernel)
            : base(requestId, owner, kernel)
        {
            this.pollingLoop = pollingLoop;

            this.embeddedTransaction = embeddedTransaction;
            currentResponse = null;
            responseReceived = new ManualResetEvent(false);
            this.systemProtocol = owner;
        }
                
        public IOCTransactionWrapper(IOCTransaction embeddedTransaction, SendPolling pollingLoop, string requestId, SystemProtocol owner, IKernel kernel, int responseTimeout)
            : this(embeddedTransaction, pollingLoop, requestId, owner, kernel)
        {
            this.responseTimeout = responseTimeout;
        }

        /// <summary>
        /// The wrapper does no coding of its own; the embedded transaction encodes and decodes.
        /// </summary>
        public override object[] DecodeFromNativeFormat(byte[] response)
        {
            throw new NotSupportedException();
        }

        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            throw new NotSupportedException();
        }

        public void NotifyOnResponse(byte[] response)
        {
            currentResponse = response;
            responseReceived.Set();
        }

        /// <summary>
        /// Releases the wait early with no frame, so Execute returns null instead of waiting out
        /// the full timeout.
        /// </summary>
        public void NotifyOnError()
        {
            currentResponse = null;
            responseReceived.Set();
        }

        public override object[] Execute(params object[] arguments)
        {
            object[] result = null;
            // While the protocol is in timeout, nothing is sent and the result stays null.
            if (!systemProtocol.IsOnTimeout())
            {
                bool responseArrived = false;
                try
                {
                    // Blocks until no other IOC request is running; the finally block gives the
                    // slot back even if Execute throws.
                    systemProtocol.StartIOCRequest();
                    if (systemProtocol.IsConnected()) // check connection
                    {
                        // Registered before sending, so this wrapper is already the current
                        // request when the answer comes.
                        pollingLoop.SetCurrentRequest(this);

                        result = embeddedTransaction.Execute(arguments);

                        // The wrapper waits only on a null or empty result. A non-empty result
                        // leaves responseArrived false, so the else branch below keeps it only for
                        // disconnection.
                        if (result == null || result.Length == 0)
                        {
                            responseArrived = responseReceived.WaitOne(responseTimeout, false);
                        }

                        if (responseArrived && currentResponse != null)
                        {
                            result = embeddedTransaction.DecodeFromNativeFormat(currentResponse);
                            currentResponse = null; // acknowledge it has been consumed
                        }
                        else
                        {
                            // A disconnection keeps whatever its Execute returned; every other
                            // request gets null after a timeout, an error or a non-empty result.
                            if (embeddedTransaction.Id != "disconnection")
                                result = null;
                        }
                    }
                }
                finally
                {
                    // Resetting the event stops a Set from this call from releasing the next
                    // Execute at once.
                    responseReceived.Reset();
                    systemProtocol.FinishIOCRequest();
                }
                // Only the first null result while connected sets timeout; after that, Execute
                // takes the else branch until OnConnected clears it.
                if (systemProtocol.IsConnected() && result == null && !systemProtocol.IsAlReadyInTimeOut())
                {
                    systemProtocol.OnTimeoutChange(true);
                }
            }
            else
            {                
                // In timeout, a disconnection sends nothing and only tears the connection down
                // locally.
                if (systemProtocol.IsConnected() && embeddedTransaction.Id == "disconnection")
                {
                    systemProtocol.OnDisconnected();
                }
            }
            // If CanConnect recorded a refused secure connection, a disconnection also resets the
            // secure state and the connection count.
            if ((systemProtocol.IsSecureConnectionFailed() && embeddedTransaction.Id == "disconnection"))
            {
                systemProtocol.OnSecureConnectFailed();
            }
            return result;
        }
    }
}
