namespace RENLAVO.ProtMgr.Architecture
{
    using System.Collections.Generic;
    using ArchitectureLayer.Architecture.Shared;
    using ArchitectureLayer.Architecture.Attributes;
    using ArchitectureLayer.Architecture;
    using RENLAVO.ProtMgr.Communication;

    /// <summary>
    /// ProtocolsManager fonctionnal port.
    /// </summary>
    public class ProtocolsManagerPort : FunctionalPort, IProtocolsManagerPort
    {
        #region Private Members

        /// <summary>
        /// protocols manager brick owner of the port.
        /// </summary>
        private readonly ProtocolsManagerBrick protocolsManagerBrickOwner;

        #endregion

        #region Constructor / Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ProtocolsManagerPort"/> class.
        /// </summary>
        /// <param name="portOwner">The port owner.</param>
        public ProtocolsManagerPort(ProtocolsManagerBrick portOwner) : base(portOwner)
        {
            // Every call on this port is forwarded to this brick; the port keeps no state of its
            // own.
            protocolsManagerBrickOwner = portOwner;
        }
        #endregion
        #region Method
        /// <summary>
        /// Performs port specific release operations.
        /// </summary>
        protected override void DoRelease()
        {
        }

        /// <summary>
        /// See IProtocolsManagerPort design for more details.
        /// </summary>
        /// <param name="serviceId"><see cref="IProtocolsManagerPort.ExecuteCommunicationService"/>.</param>
        /// <param name="arguments"><see cref="IProtocolsManagerPort.ExecuteCommunicationService"/>.</param>
        /// <returns><see cref="IProtocolsManagerPort.ExecuteCommunicationService"/>.</returns>
        public object[] ExecuteCommunicationService(string serviceId, params object[] arguments)
        {
            // Goes through the brick's lock scheme, so it returns null while a release request is
            // pending or no protocol is active.
            return protocolsManagerBrickOwner.ExecuteCommunicationService(serviceId, arguments);
        }

        /// <summary>
        /// See IProtocolsManagerPort design for more details.
        /// </summary>
        /// <param name="serviceId">The service id.</param>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        public object[] ExecutePhysicalRequest(string serviceId, params object[] arguments)
        {
            // Sends straight to the working physical protocol, bypassing the lock taken for
            // communication services.
            return protocolsManagerBrickOwner.ExecutePhysicalRequest(serviceId, arguments);
        }

        /// <summary>
        /// See IProtocolsManagerPort design for more details.
        /// </summary>
        /// <returns><see cref="IProtocolsManagerPort.GetActiveProtocol"/>.</returns>
        public string GetActiveProtocol()
        {
            return protocolsManagerBrickOwner.GetActiveProtocol();
        }

        /// <summary>
        /// See IProtocolsManagerPort design for more details.
        /// </summary>
        /// <returns><see cref="IProtocolsManagerPort.GetWorkingPhysicalProtocol"/>.</returns>
        public string GetWorkingPhysicalProtocol()
        {
            return protocolsManagerBrickOwner.GetWorkingPhysicalProtocol();
        }

        /// <summary>
        /// See IProtocolsManagerPort design for more details.
        /// </summary>
        /// <param name="xmlProtocolsChains">The protocols chains <see cref="IProtocolsManagerPort.AddProtocolChains"/>.</param>
        public void AddProtocolChains(string xmlProtocolsChains)
        {
            // Chains added here become selectable through SetWorkingPhysicalProtocol by their
            // physical protocol id.
            protocolsManagerBrickOwner.AddProtocolChains(xmlProtocolsChains);
        }

        /// <summary>
        /// See IProtocolsManagerPort design for more details.
        /// </summary>
        /// <param name="xmlProtocolsChains">The protocols chains <see cref="IProtocolsManagerPort.RemoveProtocolChains"/>.</param>
        public void RemoveProtocolChains(string xmlProtocolsChains)
        {
            // Removing a chain does not change the currently selected working protocol.
            protocolsManagerBrickOwner.RemoveProtocolChains(xmlProtocolsChains);
        }

        /// <summary>
        /// See IProtocolsManagerPort design for more details.
        /// </summary>
        /// <param name="protocolId">The name of the active physical protocol <see cref="IProtocolsManagerPort.SetWorkingPhysicalProtocol"/>.</param>
        /// <returns><see cref="IProtocolsManagerPort.SetWorkingPhysicalProtocol"/>.</returns>
        public bool SetWorkingPhysicalProtocol(string protocolId)
        {
            // Selecting a protocol also clears any pending release request in the brick.
            return protocolsManagerBrickOwner.SetWorkingPhysicalProtocol(protocolId);
        }

        /// <summary>
        /// See IProtocolsManagerPort design for more details.
        /// </summary>
        /// <returns><see cref="IProtocolsManagerPort.LockProtocol"/>.</returns>
        public bool LockProtocol()
        {
            // Each successful LockProtocol must be paired with one ReleaseProtocolLock, or
            // RequestToReleaseProtocol keeps returning false.
            return protocolsManagerBrickOwner.LockProtocol();
        }

        /// <summary>
        /// See IProtocolsManagerPort design for more details.
        /// </summary>
        public void ReleaseProtocolLock()
        {
            protocolsManagerBrickOwner.ReleaseProtocolLock();
        }

        /// <summary>
        /// See IProtocolsManagerPort design for more details.
        /// </summary>
        /// <returns><see cref="IProtocolsManagerPort.RequestToReleaseProtocol"/>.</returns>
        public bool RequestToReleaseProtocol()
        {
            // Succeeds only when no lock is held; afterwards LockProtocol refuses until a protocol
            // is selected again.
            return protocolsManagerBrickOwner.RequestToReleaseProtocol();
        }

        /// <summary>
        /// Gets the last error code.
        /// </summary>
        /// <returns>
        /// protocols last error code
        /// </returns>
        public string GetLastErrorCode()
        {
            return protocolsManagerBrickOwner.GetLastErrorCode();
        }

        /// <summary>
        /// Gets the last error.
        /// </summary>
        /// <returns></returns>
        public string GetLastError()
        {
            return protocolsManagerBrickOwner.GetLastError();
        }

        /// <summary>
        /// Gets the last error description.
        /// </summary>
        /// <returns>protocols last error description</returns>
        public string GetLastErrorDescription()
        {
            return protocolsManagerBrickOwner.GetLastErrorDescription();
        }

        /// <summary>
        /// Connect the protocol using the specified arguments.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        public object[] Connect(params object[] arguments)
        {
            return protocolsManagerBrickOwner.Connect(arguments);
        }

        /// <summary>
        /// Connects the specified for physical request.
        /// </summary>
        /// <param name="isPhysicalRequest">if set to <c>true</c> [is physical request].</param>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        public object[] Connect(bool isPhysicalRequest, params object[] arguments)
        {
            // When isPhysicalRequest is true, only the last sub protocol of the active chain is
            // connected.
            return protocolsManagerBrickOwner.Connect(isPhysicalRequest, arguments);
        }

        /// <summary>
        /// Disconnect the protocol using the specified disconnection arguments.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        public object[] Disconnect(params object[] arguments)
        {
            return protocolsManagerBrickOwner.Disconnect(arguments);
        }

        /// <summary>
        /// Disconnects the specified physical request.
        /// </summary>
        /// <param name="isPhysicalRequest">if set to <c>true</c> [is physical request].</param>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        public object[] Disconnect(bool isPhysicalRequest, params object[] arguments)
        {
            // When isPhysicalRequest is true, only the last sub protocol of the active chain is
            // disconnected.
            return protocolsManagerBrickOwner.Disconnect(isPhysicalRequest, arguments);
        }

        /// <summary>
        /// abort all the pending operations for the working protocol instance.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        public void Abort(params object[] arguments)
        {
            protocolsManagerBrickOwner.Abort(arguments);
        }

        /// <summary>
        /// Gets the physical protocols list.
        /// </summary>
        /// <returns>
        /// All physical protocols list that can be used.
        /// </returns>
        public ICollection<string> GetPhysicalProtocolsList()
        {
            return protocolsManagerBrickOwner.GetPhysicalProtocolsList();
        }

        /// <summary>
        /// sets the user structured connection information.
        /// </summary>
        /// <param name="connectionInfoBuffer">all the protocol manager connection information.</param>
        public void SetUserConnectionInfo(string connectionInfoBuffer)
        {
            protocolsManagerBrickOwner.SetUserConnectionInfo(connectionInfoBuffer);
        }

        /// <summary>
        /// Retrieves the user structured connection information (XML).
        /// </summary>
        /// <returns>
        /// all the protocol manager connection information.
        /// </returns>
        public string GetUserConnectionInfoAsString()
        {
            return protocolsManagerBrickOwner.GetUserConnectionInfoAsString();
        }

        /// <summary>
        /// Retrieves the user connection information.
        /// </summary>
        /// <returns>
        /// all the working physical protocol manager connection information.
        /// </returns>
        public object[] GetUserConnectionInfoAsObjects()
        {
            return protocolsManagerBrickOwner.GetUserConnectionInfoAsObjects();
        }

        /// <summary>
        /// Return the current time out status from the protocol manager
        /// </summary>
        /// <returns></returns>
        public bool IsInTimeout()
        {
            return protocolsManagerBrickOwner.IsInTimeout;
        }

        /// <summary>
        /// Sets the TimeOut state for the protocol manager
        /// </summary>
        /// <param name="timeOutState">The TimeOut state</param>
        public void SetTimeoutFlag(bool timeOutState)
        {
            // While set, every Connect call returns null without reaching a protocol; Disconnect
            // and Abort still run.
            protocolsManagerBrickOwner.IsInTimeout = timeOutState;
        }
        #endregion
    }
}
