/*
 * Runs an asynchronous loop service, "IocHeartBeat", that sends a HeartBeat transaction at each
 * step through an IOCTransactionWrapper with a 10 s answer wait. BeforeRun takes the destination
 * and source addresses from the start arguments given by OnConnected. When the wrapper returns
 * null (no answer, an error or the protocol in timeout), the loop stops itself.
 */
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using RENLAVO.SystemProtocol.Requests.Connection;

namespace RENLAVO.SystemProtocol.Requests
{
    class SendHeartbeat : AsynchronousServiceLoop
    {
        public const string SERVICE_ID = "IocHeartBeat";

        /// <summary>
        /// Answer wait for each heartbeat in milliseconds, passed to the wrapper in place of its
        /// 30000 default.
        /// </summary>
        const int TIME_OUT = 10000;

        readonly HeartBeat heartBeat;

        readonly SystemProtocol systemProtocol;
        byte destinationAdd;
        byte sourceAdd;

        IOCTransactionWrapper heartBeatTransaction;

        private delegate void HeartBeatDel();
        private bool firstTime = true;

        public SendHeartbeat(IKernel kernel, SystemProtocol serviceOwner, SendPolling pollingLoop)
            : base(SendHeartbeat.SERVICE_ID, serviceOwner)
        {
            this.systemProtocol = serviceOwner;
            heartBeat = new HeartBeat(kernel, serviceOwner);

            // The wrapper shares the polling loop with the other requests, so heartbeat answers
            // arrive the same way as theirs.
            heartBeatTransaction = new IOCTransactionWrapper(heartBeat, pollingLoop, heartBeat.Id, systemProtocol, kernel, TIME_OUT);
        }

        public override bool BeforeRun(params object[] arguments)
        {            
            // The arguments must be boxed bytes in this order; any other type makes the unboxing
            // throw InvalidCastException.
            destinationAdd = (byte)arguments[0];
            sourceAdd = (byte)arguments[1];            

            return true;
        }

        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            return new object[0];
        }

        protected override void DoOneStep()
        {
            if (firstTime)
            {
                firstTime = false;
            }

            // Arguments are destination, source, a fresh transaction id and the header version. A
            // transaction id is used up even when the wrapper sends nothing because of a timeout.
            if (heartBeatTransaction.Execute(destinationAdd, sourceAdd, systemProtocol.GetCurrentTransactionId(), systemProtocol.GetHeaderVersionSize()) == null)
            {
                Stop();
            }
        }
    }
}
