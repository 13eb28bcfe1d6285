using ArchitectureLayer.Architecture;

namespace RENLAVO.ProtMgr.Communication
{
    /// <summary>
    /// A request a protocol registers under its id: it turns its arguments into a frame and the
    /// frame sent back into its results.
    /// </summary>
    public abstract class Request
    {
        #region Private Members

        /// <summary>
        /// Id under which the owner protocol registers the request.
        /// </summary>
        private readonly string id;

        #endregion

        #region Protected Members

        /// <summary>
        /// Protocol that owns the request.
        /// </summary>
        protected readonly Protocol requestOwner;

        /// <summary>
        /// Kernel of the architecture.
        /// </summary>
        protected readonly IKernel kernel;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Request"/> class.
        /// </summary>
        /// <param name="id">The request id.</param>
        /// <param name="owner">The owner protocol.</param>
        /// <param name="kernel">The kernel.</param>
        protected Request(string id, Protocol owner, IKernel kernel)
        {
            this.id = id;
            this.requestOwner = owner;
            this.kernel = kernel;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the request id.
        /// </summary>
        public string Id
        {
            get
            {
                return id;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Executes the request: the frame is encoded, carried down the sub protocols of the owner
        /// to the physical protocol, and its answer carried back up and decoded.
        /// </summary>
        /// <param name="arguments">The request arguments.</param>
        /// <returns>The decoded answer, null when nothing came back.</returns>
        public virtual object[] Execute(params object[] arguments)
        {
            byte[] frame = EncodeInNativeFormat(arguments);
            return DecodeFromNativeFormat(requestOwner.SendThroughSubProtocols(frame, this));
        }

        /// <summary>
        /// Encodes the arguments into a native frame.
        /// </summary>
        /// <param name="arguments">The request arguments.</param>
        /// <returns>The frame.</returns>
        public virtual byte[] EncodeInNativeFormat(params object[] arguments)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Decodes a native answer frame.
        /// </summary>
        /// <param name="response">The answer frame.</param>
        /// <returns>The results.</returns>
        public virtual object[] DecodeFromNativeFormat(byte[] response)
        {
            throw new System.NotSupportedException();
        }

        #endregion
    }
}
