/*
 * Runs a polling loop against one destination. Each step executes a Polling request and forwards
 * any good reply to the transaction registered through SetCurrentRequest. BeforeRun must store the
 * destination and source addresses before the steps start. A null polling result is treated as a
 * lost connection: the pending transaction gets an error, the protocol is told of the timeout and
 * the disconnection, and the loop stops.
 */
using RENLAVO.ProtMgr.Communication;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;



namespace RENLAVO.SystemProtocol.Requests
{
    class SendPolling : AsynchronousServiceLoop
    {
        public const string SERVICE_ID = "IocPolling";

        // Attributes.
        private IOCTransactionWrapper pendingTransaction;
        /// <summary>
        /// Created once in the constructor and reused for every step.
        /// </summary>
        private Requests.Connection.Polling polling = null;
        private SystemProtocol systemProtocol;
        private byte destinationAdd;
        private byte sourceAdd;

        public SendPolling(IKernel kernel, SystemProtocol serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            polling = new Requests.Connection.Polling(kernel, serviceOwner);
            systemProtocol = serviceOwner;
        }

        override public bool BeforeRun(params object[] arguments)
        {            
            // Both addresses must be boxed bytes.
            destinationAdd = (byte)arguments[0];
            sourceAdd = (byte)arguments[1];
            return true;
        }

        // AfterRun : aucun arguments en retour.
        override public object[] AfterRun(bool interupted, params object[] arguments)
        {
            return new object[0];
        }

        protected override void DoOneStep()
        {

            // The transaction id and header version size are read fresh from the protocol on each
            // step.
            object[] args = new object[4] {this.destinationAdd,this.sourceAdd,this.systemProtocol.GetCurrentTransactionId(),this.systemProtocol.GetHeaderVersionSize()};
            object[] retour = this.polling.Execute(args);
            if (retour!=null)
            {
                if (retour.Length > 0)
                {
                    // Only status 0, boxed as an int, forwards the reply. Other statuses and empty
                    // results do nothing for this step.
                    if ( ((int)retour[0]) == 0)
                    {
                        byte[] response = (byte[])retour[1];
                        if (this.pendingTransaction != null)
                        {
                            this.pendingTransaction.NotifyOnResponse(response);
                        }
                    }
                }
            } else
            {
                // With no pending transaction, only the protocol is notified before stopping.
                if (pendingTransaction != null)
                {
                    pendingTransaction.NotifyOnError();
                }
                this.systemProtocol.OnTimeoutChange(true);
                this.systemProtocol.OnDisconnected();
                Stop();

            }

        
        }


        private delegate object[] ExecuteRequest();

        public void SetCurrentRequest(IOCTransactionWrapper currentTransaction)
        {
            lock (this)
            {
                // Replaces the transaction that receives later poll replies; null stops
                // forwarding.
                this.pendingTransaction = currentTransaction;
            }
        }
    }
}
