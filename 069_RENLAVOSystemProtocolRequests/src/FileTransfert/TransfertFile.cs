using RENLAVO.SystemProtocol;
using ArchitectureLayer.Architecture;
namespace RENLAVO.SystemProtocol.Requests.FileTransfert  
{
    /// <summary>
    /// Base class for transfert file management.
    /// </summary>
    internal abstract class TransfertFile : RENLAVO.ProtMgr.Communication.Request
    {
        /// <summary>
        /// Unknwon error.
        /// </summary>
        public const string UNKNOWN_ERROR = "Unknwon error";
        protected readonly SendPolling pollingLoop;
        /// <summary>
        /// The system protocol.
        /// </summary>
        protected readonly SystemProtocol systemProtocol;
        #region begin transfert wrapper.
        IOCTransactionWrapper beginTranfertWrapper;

        #region transfert packet wrapper.
        /// <summary>
        /// The end transfert wrapper allowing to end the transfert
        /// of file with the external device.
        /// </summary>
        IOCTransactionWrapper endTranfertWrapper;
        #endregion transfert packet wrapper.
        /// <summary>
        /// The transfert packet wrapper allowing to transfert the packets
        /// of a file with the external device.
        /// </summary>
        IOCTransactionWrapper transfertPacketWrapper;
        #endregion begin transfert wrapper.

        /// <summary>
        /// Instantiates the begin tranfert transaction.
        /// </summary>
        /// <returns>The begin transfert transaction.</returns>
        protected abstract IOCTransaction InstantiateBeginTranfertTransaction();
        /// <summary>
        /// Instantiates the tranfert packet transaction.
        /// </summary>
        /// <returns>The transfert packet transaction.</returns>
        protected abstract IOCTransaction InstantiateTranfertPacketTransaction();
        /// <summary>
        /// Instantiates the end tranfert transaction.
        /// </summary>
        /// <returns>The end transfert transaction.</returns>
        protected abstract IOCTransaction InstantiateEndTranfertTransaction();
        /// <summary>
        /// Initializes a new instance of the <see cref="TransfertFile"/> class.
        /// </summary>
        /// <param name="requestId">The request Id.</param>
        /// <param name="ownerProtocol">The owner protocol.</param>
        /// <param name="kernel">The kernel.</param>
        /// <param name="pollingLoop">The polling loop.</param>
        protected TransfertFile(string requestId, SystemProtocol ownerProtocol, IKernel kernel, SendPolling pollingLoop)
            : base(requestId, ownerProtocol, kernel)
        {
            // Kept as the concrete protocol type so the wrappers can be handed the full
            // SystemProtocol rather than the base owner.
            systemProtocol = ownerProtocol;
            this.pollingLoop = pollingLoop;
        }

        /// <summary>
        /// Each call builds a new wrapper that shares this request's polling loop and uses the
        /// transaction's own Id as its request id.
        /// </summary>
        protected IOCTransactionWrapper GetIOCWrapper(IOCTransaction transaction)
        {
            return new IOCTransactionWrapper(transaction, pollingLoop, transaction.Id, systemProtocol, kernel);

        }
        /// <summary>
        /// Gets the begin transfert IOC wrapper.
        /// </summary>
        /// <returns>The begin transfert IOC wrapper.</returns>
        protected IOCTransactionWrapper GetBeginTransfertIOCWrapper()
        {
            // Wrappers are built lazily and then reused, so every Execute on the same instance
            // drives the same transaction objects.
            if (beginTranfertWrapper == null)
            {
                IOCTransaction transaction = InstantiateBeginTranfertTransaction();
                beginTranfertWrapper = GetIOCWrapper(transaction);
            }
            return beginTranfertWrapper;
        }
        /// <summary>
        /// Gets the transfert packet IOC wrapper.
        /// </summary>
        /// <returns>The transfert packet IOC wrapper.</returns>
        protected IOCTransactionWrapper GetTransfertPacketIOCWrapper()
        {
            // Created on first use only; later transfers on this instance reuse this wrapper and
            // its packet transaction.
            if (transfertPacketWrapper == null)
            {
                IOCTransaction transaction = InstantiateTranfertPacketTransaction();
                transfertPacketWrapper = GetIOCWrapper(transaction);
            }
            return transfertPacketWrapper;
        }
        /// <summary>
        /// Gets the end transfert IOC wrapper.
        /// </summary>
        /// <returns>The end transfert IOC wrapper.</returns>
        protected IOCTransactionWrapper GetEndTransfertIOCWrapper()
        {
            // Same lazy rule as the other two wrappers: the end transaction is instantiated at
            // most once per instance.
            if (endTranfertWrapper == null)
            {
                IOCTransaction transaction = InstantiateEndTranfertTransaction();
                endTranfertWrapper = GetIOCWrapper(transaction);
            }
            return endTranfertWrapper;
        }

    }
}
