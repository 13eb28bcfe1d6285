using System;
using System.Collections.Generic;
using System.Xml;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Architecture;

namespace RENLAVO.ProtMgr.Communication
{
    /// <summary>
    /// A protocol that reaches the device: at the bottom of a chain it hands its requests (XML) to
    /// the communication layer of the host through the kernel's external services; it also carries
    /// the frames of the parent protocols that registered an encapsulation with it.
    /// </summary>
    public abstract class PhysicalProtocol : Protocol
    {
        #region Constants

        /// <summary>
        /// External service that carries communication requests to the host.
        /// </summary>
        public const string COMMUNICATION_SERVICE_ID = "SendComRequest";

        /// <summary>
        /// Root element of an error answer of the host.
        /// </summary>
        private const string ERROR_ELEMENT_NAME = "Error";

        #endregion

        #region Private Members

        /// <summary>
        /// Encapsulations registered for the parent protocols, by parent protocol id.
        /// </summary>
        private readonly Dictionary<string, Encapsulation> encapsulations;

        /// <summary>
        /// Opened connections, by connection parameters.
        /// </summary>
        private readonly Dictionary<ConnectionParams, string> connections;

        /// <summary>
        /// Number of users of each opened connection, by connection id.
        /// </summary>
        private readonly Dictionary<string, int> connectionUsers = new Dictionary<string, int>();

        /// <summary>
        /// True while the default connection is opened.
        /// </summary>
        private bool defaultConnectionOpened;

        /// <summary>
        /// The delegates of one encapsulation.
        /// </summary>
        private class Encapsulation
        {
            public SendAndReceiveDelegate Send;
            public DecapsulateFrameDelegate Decapsulate;
            public EncapsulateFrameDelegate Encapsulate;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PhysicalProtocol"/> class.
        /// </summary>
        /// <param name="id">The protocol id.</param>
        /// <param name="kernel">The kernel.</param>
        /// <param name="protocolsManager">The protocols manager brick.</param>
        protected PhysicalProtocol(string id, IKernel kernel, ProtocolsManagerBrick protocolsManager)
            : base(id, kernel, protocolsManager)
        {
            encapsulations = new Dictionary<string, Encapsulation>(StringComparer.OrdinalIgnoreCase);
            connections = new Dictionary<ConnectionParams, string>();
        }

        #endregion

        #region Encapsulation

        /// <summary>
        /// Registers how the frames of a parent protocol are carried.
        /// </summary>
        /// <param name="parentProtocolId">The parent protocol id.</param>
        /// <param name="send">Sends an encapsulated frame.</param>
        /// <param name="decapsulate">Extracts the parent frame from an answer.</param>
        /// <param name="encapsulate">Wraps a parent frame.</param>
        protected void RegisterProtocolEncapsulation(string parentProtocolId, SendAndReceiveDelegate send,
                                                     DecapsulateFrameDelegate decapsulate, EncapsulateFrameDelegate encapsulate)
        {
            Encapsulation encapsulation = new Encapsulation();
            encapsulation.Send = send;
            encapsulation.Decapsulate = decapsulate;
            encapsulation.Encapsulate = encapsulate;
            encapsulations[parentProtocolId] = encapsulation;
        }

        /// <summary>
        /// Gets the encapsulation registered for the parent protocol.
        /// </summary>
        private Encapsulation GetParentEncapsulation()
        {
            Encapsulation encapsulation;
            if (parentProtocol == null || !encapsulations.TryGetValue(parentProtocol.Id, out encapsulation))
            {
                throw new NotSupportedException("Protocol '" + Id + "' cannot carry the frames of its parent protocol.");
            }
            return encapsulation;
        }

        /// <summary>
        /// Wraps a frame of the parent protocol.
        /// </summary>
        public override byte[] EncapsulateFrame(object[] connectionInfo, byte[] frameToEncapsulate, Request request)
        {
            return GetParentEncapsulation().Encapsulate(connectionInfo, frameToEncapsulate, request);
        }

        /// <summary>
        /// Extracts a frame of the parent protocol.
        /// </summary>
        public override byte[] DecapsulateFrame(byte[] frameToDecapsulate, Request request)
        {
            return GetParentEncapsulation().Decapsulate(frameToDecapsulate, request);
        }

        /// <summary>
        /// Sends a frame encapsulated for the parent protocol and returns the answer frame.
        /// </summary>
        /// <param name="encapsulatedFrame">The frame.</param>
        /// <returns>The answer frame, null when nothing came back.</returns>
        public byte[] SendEncapsulatedRequest(byte[] encapsulatedFrame)
        {
            return GetParentEncapsulation().Send(encapsulatedFrame);
        }

        #endregion

        #region Communication layer

        /// <summary>
        /// Hands a request (XML) to the communication layer of the host and returns its answer.
        /// </summary>
        /// <param name="request">The XML request.</param>
        /// <returns>The XML answer.</returns>
        public string SendComRequestToTK(string request)
        {
            return kernel.ServicesManager.ExecuteExternalService(COMMUNICATION_SERVICE_ID, request);
        }

        /// <summary>
        /// Tells whether an answer of the communication layer is an error (no answer, or an
        /// Error element); the error is kept as the protocols last error.
        /// </summary>
        /// <param name="response">The XML answer.</param>
        /// <returns>True for an error.</returns>
        public bool ResponseIsError(string response)
        {
            if (String.IsNullOrEmpty(response))
            {
                protocolsManager.LastErrorCode = "-1";
                protocolsManager.LastErrorDescription = "No answer from the communication layer.";
                return true;
            }
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(response);
            XmlElement root = document.DocumentElement;
            if (root.Name != ERROR_ELEMENT_NAME)
            {
                return false;
            }
            protocolsManager.LastError = root.GetAttribute("type");
            protocolsManager.LastErrorCode = root.HasAttribute("code") ? root.GetAttribute("code") : "-1";
            protocolsManager.LastErrorDescription = root.HasAttribute("message") ? root.GetAttribute("message") : root.GetAttribute("type");
            return true;
        }

        #endregion

        #region Connection

        /// <summary>
        /// Connects: an existing connection with the same parameters is shared.
        /// </summary>
        /// <param name="arguments">The connect request arguments.</param>
        /// <returns>The connect request results (the connection id first).</returns>
        public override object[] Connect(params object[] arguments)
        {
            ConnectionParams connectionParams = CreateConnectionParams(arguments);
            string connectionId;
            if (connections.TryGetValue(connectionParams, out connectionId))
            {
                connectionUsers[connectionId]++;
                return new object[] { connectionId };
            }
            object[] result = base.Connect(arguments);
            if (result != null && result.Length > 0 && !String.IsNullOrEmpty(result[0] as string))
            {
                connections[connectionParams] = (string)result[0];
                connectionUsers[(string)result[0]] = 1;
            }
            return result;
        }

        /// <summary>
        /// Disconnects a connection.
        /// </summary>
        /// <param name="arguments">The disconnect request arguments (the connection id first).</param>
        /// <returns>The disconnect request results.</returns>
        public override object[] Disconnect(params object[] arguments)
        {
            // A shared connection stays opened until its last user disconnects.
            string connectionId = GetConnectionIdFromDisconnect(arguments);
            int users;
            if (connectionId != null && connectionUsers.TryGetValue(connectionId, out users) && users > 1)
            {
                connectionUsers[connectionId] = users - 1;
                return new object[] { connectionId };
            }
            object[] result = base.Disconnect(arguments);
            RemoveConnection(GetConnectionIdFromDisconnect((result != null && result.Length > 0) ? result : arguments));
            return result;
        }

        /// <summary>
        /// Aborts a connection: the abort request is sent and no answer is awaited.
        /// </summary>
        /// <param name="arguments">The abort request arguments (the connection id first).</param>
        public override void Abort(params object[] arguments)
        {
            if (abortRequest is SimpleRequestForPhysical)
            {
                if (subProtocol != null)
                {
                    abortRequest.EncodeInNativeFormat(arguments);
                }
                else
                {
                    SendComRequestToTK(((SimpleRequestForPhysical)abortRequest).EncodeInPS3Format(arguments));
                }
            }
            RemoveConnection(GetConnectionIdFromAbort(arguments));
        }

        /// <summary>
        /// Forgets a connection.
        /// </summary>
        /// <param name="connectionId">The connection id.</param>
        private void RemoveConnection(string connectionId)
        {
            foreach (KeyValuePair<ConnectionParams, string> connection in connections)
            {
                if (connection.Value == connectionId)
                {
                    connections.Remove(connection.Key);
                    connectionUsers.Remove(connectionId);
                    break;
                }
            }
        }

        /// <summary>
        /// Opens the default connection the parent protocol's frames use.
        /// </summary>
        /// <returns>True when the connection is open.</returns>
        internal override bool OpenDefaultConnection()
        {
            if (!defaultConnectionOpened)
            {
                defaultConnectionOpened = ConnectDefault();
            }
            return defaultConnectionOpened;
        }

        /// <summary>
        /// Closes the default connection.
        /// </summary>
        public void CloseDefaultConnection()
        {
            if (defaultConnectionOpened)
            {
                DisconnectDefault();
                defaultConnectionOpened = false;
            }
        }

        /// <summary>
        /// Aborts the default connection.
        /// </summary>
        internal override void AbortDefaultConnection()
        {
            if (defaultConnectionOpened)
            {
                AbortDefault();
                defaultConnectionOpened = false;
            }
        }

        /// <summary>
        /// The parent protocol closed its connection: the default connection is closed.
        /// </summary>
        public override void NotifyParentConnectionClosed()
        {
            CloseDefaultConnection();
        }

        /// <summary>
        /// Opens the default connection.
        /// </summary>
        protected abstract bool ConnectDefault();

        /// <summary>
        /// Closes the default connection.
        /// </summary>
        protected abstract bool DisconnectDefault();

        /// <summary>
        /// Aborts the default connection.
        /// </summary>
        protected abstract void AbortDefault();

        /// <summary>
        /// Creates the connection parameters of connect request arguments.
        /// </summary>
        protected abstract ConnectionParams CreateConnectionParams(params object[] arguments);

        /// <summary>
        /// Gets the connection id of a disconnect request answer.
        /// </summary>
        protected abstract string GetConnectionIdFromDisconnect(params object[] arguments);

        /// <summary>
        /// Gets the connection id of abort request arguments.
        /// </summary>
        protected abstract string GetConnectionIdFromAbort(params object[] arguments);

        #endregion

        #region User connection information

        /// <summary>
        /// Sets the user connection information.
        /// </summary>
        public abstract bool SetUserConnectionInfo(XmlReader inputReader);

        /// <summary>
        /// Gets the user connection information (XML).
        /// </summary>
        public abstract string GetUserConnectionInfoAsXml();

        /// <summary>
        /// Gets the user connection information.
        /// </summary>
        public abstract object[] GetUserConnectionInfoAsObjects();

        #endregion
    }
}
