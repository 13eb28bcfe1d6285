using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Architecture;

namespace RENLAVO.ProtMgr.Communication
{
    /// <summary>
    /// A protocol of the protocols manager. Protocols are linked in chains: requests enter at the
    /// top protocol, and each protocol's frames are carried by its sub protocol down to the
    /// physical protocol at the bottom.
    /// </summary>
    public abstract class Protocol
    {
        #region Private Members

        /// <summary>
        /// Protocol id.
        /// </summary>
        private readonly string id;

        /// <summary>
        /// Registered requests, by id.
        /// </summary>
        private readonly Dictionary<string, Request> requests;

        #endregion

        #region Protected Members

        /// <summary>
        /// Kernel of the architecture.
        /// </summary>
        protected readonly IKernel kernel;

        /// <summary>
        /// The protocols manager brick that loaded the protocol.
        /// </summary>
        protected readonly ProtocolsManagerBrick protocolsManager;

        /// <summary>
        /// Protocol carrying this protocol's frames (null at the bottom of the chain).
        /// </summary>
        protected Protocol subProtocol;

        /// <summary>
        /// Protocol whose frames this protocol carries (null at the top of the chain).
        /// </summary>
        protected Protocol parentProtocol;

        /// <summary>
        /// Special requests.
        /// </summary>
        protected Request connectRequest;
        protected Request disconnectRequest;
        protected Request abortRequest;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Protocol"/> class.
        /// </summary>
        /// <param name="id">The protocol id.</param>
        /// <param name="kernel">The kernel.</param>
        /// <param name="protocolsManager">The protocols manager brick.</param>
        protected Protocol(string id, IKernel kernel, ProtocolsManagerBrick protocolsManager)
        {
            this.id = id;
            this.kernel = kernel;
            this.protocolsManager = protocolsManager;
            requests = new Dictionary<string, Request>();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the protocol id.
        /// </summary>
        public string Id
        {
            get
            {
                return id;
            }
        }

        /// <summary>
        /// Gets the protocols manager brick.
        /// </summary>
        public ProtocolsManagerBrick ProtocolsManager
        {
            get
            {
                return protocolsManager;
            }
        }

        /// <summary>
        /// Gets the sub protocol.
        /// </summary>
        public Protocol SubProtocol
        {
            get
            {
                return subProtocol;
            }
        }

        /// <summary>
        /// Gets the parent protocol.
        /// </summary>
        public Protocol ParentProtocol
        {
            get
            {
                return parentProtocol;
            }
        }

        #endregion

        #region Requests registration

        /// <summary>
        /// Registers a request under its id.
        /// </summary>
        /// <param name="request">The request.</param>
        protected void RegisterRequest(Request request)
        {
            requests[request.Id] = request;
        }

        /// <summary>
        /// Registers the connect request.
        /// </summary>
        /// <param name="request">The request.</param>
        protected void RegisterConnectRequest(Request request)
        {
            connectRequest = request;
        }

        /// <summary>
        /// Registers the disconnect request.
        /// </summary>
        /// <param name="request">The request.</param>
        protected void RegisterDisconnectRequest(Request request)
        {
            disconnectRequest = request;
        }

        /// <summary>
        /// Registers the abort request.
        /// </summary>
        /// <param name="request">The request.</param>
        protected void RegisterAbortRequest(Request request)
        {
            abortRequest = request;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Links the protocol in a chain.
        /// </summary>
        /// <param name="parent">The parent protocol.</param>
        /// <param name="sub">The sub protocol.</param>
        internal void Link(Protocol parent, Protocol sub)
        {
            parentProtocol = parent;
            subProtocol = sub;
        }

        /// <summary>
        /// Gets the last sub protocol of the chain (this one when it has none).
        /// </summary>
        /// <returns>The bottom protocol.</returns>
        public Protocol GetLastSubProtocol()
        {
            Protocol protocol = this;
            while (protocol.subProtocol != null)
            {
                protocol = protocol.subProtocol;
            }
            return protocol;
        }

        /// <summary>
        /// Executes a communication request. A request this protocol does not hold is handed to
        /// its sub protocol; a request arriving while the protocol accepts none is refused (null).
        /// </summary>
        /// <param name="requestId">The request id.</param>
        /// <param name="arguments">The arguments.</param>
        /// <returns>The request results.</returns>
        public virtual object[] ExecuteCommunicationRequest(string requestId, params object[] arguments)
        {
            Request request;
            if (!requests.TryGetValue(requestId, out request))
            {
                if (subProtocol != null)
                {
                    return subProtocol.ExecuteCommunicationRequest(requestId, arguments);
                }
                protocolsManager.LastErrorCode = "-1";
                protocolsManager.LastErrorDescription = "Unknown request '" + requestId + "'.";
                return null;
            }
            if (!CanAcceptRequest())
            {
                protocolsManager.LastErrorCode = "-1";
                protocolsManager.LastErrorDescription = "Protocol '" + id + "' is not connected.";
                return null;
            }
            return request.Execute(arguments);
        }

        /// <summary>
        /// Connects: the sub protocols open their default connection first.
        /// </summary>
        /// <param name="arguments">The connect request arguments.</param>
        /// <returns>The connect request results.</returns>
        public virtual object[] Connect(params object[] arguments)
        {
            if (subProtocol != null && !subProtocol.OpenDefaultConnection())
            {
                return null;
            }
            return connectRequest.Execute(arguments);
        }

        /// <summary>
        /// Disconnects.
        /// </summary>
        /// <param name="arguments">The disconnect request arguments.</param>
        /// <returns>The disconnect request results.</returns>
        public virtual object[] Disconnect(params object[] arguments)
        {
            return disconnectRequest.Execute(arguments);
        }

        /// <summary>
        /// Aborts the pending operations.
        /// </summary>
        /// <param name="arguments">The abort request arguments.</param>
        public virtual void Abort(params object[] arguments)
        {
            if (abortRequest != null)
            {
                abortRequest.Execute(arguments);
            }
            if (subProtocol != null)
            {
                subProtocol.AbortDefaultConnection();
            }
        }

        /// <summary>
        /// Opens the connection this protocol uses to carry its parent's frames.
        /// </summary>
        /// <returns>True when the connection is open.</returns>
        internal virtual bool OpenDefaultConnection()
        {
            return true;
        }

        /// <summary>
        /// Aborts the connection this protocol uses to carry its parent's frames.
        /// </summary>
        internal virtual void AbortDefaultConnection()
        {
        }

        /// <summary>
        /// Called by the parent protocol when its connection is closed.
        /// </summary>
        public virtual void NotifyParentConnectionClosed()
        {
        }

        /// <summary>
        /// Carries a frame of this protocol down the sub protocols and returns the answer frame
        /// carried back up.
        /// </summary>
        /// <param name="frame">The frame.</param>
        /// <param name="request">The request sending it.</param>
        /// <returns>The answer frame, null when nothing came back.</returns>
        public byte[] SendThroughSubProtocols(byte[] frame, Request request)
        {
            if (frame == null)
            {
                return null;
            }
            object[] connectionInfo = null;
            Protocol protocol = this;
            while (protocol.subProtocol != null)
            {
                frame = protocol.subProtocol.EncapsulateFrame(connectionInfo, frame, request);
                protocol = protocol.subProtocol;
                if (protocol is PhysicalProtocol)
                {
                    connectionInfo = ((PhysicalProtocol)protocol).GetUserConnectionInfoAsObjects();
                }
            }
            if (protocol == this)
            {
                return null;
            }
            byte[] response = ((PhysicalProtocol)protocol).SendEncapsulatedRequest(frame);
            while (response != null && protocol != this)
            {
                response = protocol.DecapsulateFrame(response, request);
                protocol = protocol.parentProtocol;
            }
            return response;
        }

        /// <summary>
        /// Tells whether the protocol accepts requests.
        /// </summary>
        /// <returns>True when requests are accepted.</returns>
        protected abstract bool CanAcceptRequest();

        /// <summary>
        /// Wraps a frame of the parent protocol.
        /// </summary>
        public abstract byte[] EncapsulateFrame(object[] connectionInfo, byte[] frameToEncapsulate, Request request);

        /// <summary>
        /// Extracts a frame of the parent protocol.
        /// </summary>
        public abstract byte[] DecapsulateFrame(byte[] frameToDecapsulate, Request request);

        /// <summary>
        /// Gets the data the protocol saves.
        /// </summary>
        public abstract string GetDataToSave();

        /// <summary>
        /// Loads the data the protocol saved.
        /// </summary>
        public abstract void LoadSavedData(string dataToLoad);

        #endregion
    }
}
