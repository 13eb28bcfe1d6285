namespace RENLAVO.ProtMgr.Architecture
{
    using System.Collections.Generic;
    using ArchitectureLayer.Architecture.Shared;
    using ArchitectureLayer.Architecture.Attributes;
    using ArchitectureLayer.Architecture;
    using RENLAVO.ProtMgr.Communication;

    /// <summary>
    /// interface of the ProtocolsManagerPort class.
    /// </summary>
    public interface IProtocolsManagerPort : IFunctionalPort
    {
        /// <summary>
        /// Executes the communication service.
        /// </summary>
        /// <param name="serviceId">Id of the service.</param>
        /// <param name="arguments">Arguments of the service.</param>
        /// <returns></returns>
        object[] ExecuteCommunicationService(string serviceId, params object[] arguments);

        /// <summary>
        /// Executes the physical request.
        /// </summary>
        /// <param name="serviceId">The service id.</param>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        object[] ExecutePhysicalRequest(string serviceId, params object[] arguments);

        /// <summary>
        /// Connects the specified arguments.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        object[] Connect(params object[] arguments);

        /// <summary>
        /// Connects the specified for physical request.
        /// </summary>
        /// <param name="isPhysicalRequest">if set to <c>true</c> [is physical request].</param>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        object[] Connect(bool isPhysicalRequest, params object[] arguments);


        /// <summary>
        /// Disconnects the specified arguments.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        object[] Disconnect(params object[] arguments);

        /// <summary>
        /// Disconnects the specified for physical request.
        /// </summary>
        /// <param name="isPhysicalRequest">if set to <c>true</c> [is physical request].</param>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        object[] Disconnect(bool isPhysicalRequest, params object[] arguments);

        /// <summary>
        /// abort all the pending operations for the working protocol instance.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        void Abort(params object[] arguments);

        /// <summary>
        /// Gets the physical protocols list.
        /// </summary>
        /// <returns>All physical protocols list that can be used.</returns>
        ICollection<string> GetPhysicalProtocolsList();

        /// <summary>
        /// Gets the working physical protocol.
        /// </summary>
        /// <returns>The name of the active physical protocol.</returns>
        string GetWorkingPhysicalProtocol();

        /// <summary>
        /// Sets the active physical protocol.
        /// </summary>
        /// <param name="protocolId">The name of the active physical protocol.</param>
        /// <returns>True if the physical protocol has been set. If an error exist, the method returns false.</returns>
        bool SetWorkingPhysicalProtocol(string protocolId);

        /// <summary>
        /// adds the specified protocols chains.
        /// </summary>
        /// <param name="xmlProtocolsChains">xml data describing protocols chains to add.</param>
        void AddProtocolChains(string xmlProtocolsChains);

        /// <summary>
        /// removes the specified protocols chains.
        /// </summary>
        /// <param name="xmlProtocolsChains">xml data describing protocols chains to remove.</param>
        void RemoveProtocolChains(string xmlProtocolsChains);

        /// <summary>
        /// Gets the active protocol.
        /// </summary>
        /// <returns>The name of the active protocol (physical + data).</returns>
        string GetActiveProtocol();

        /// <summary>
        /// tries to lock the active protocol.
        /// </summary>
        /// <returns>state of the locking request.</returns>
        bool LockProtocol();

        /// <summary>
        /// release the active protocol.
        /// not needed to verify if the protocol has been released because
        /// no internal protocol should still be locked after a release request.
        /// </summary>
        void ReleaseProtocolLock();

        /// <summary>
        /// request to release the active protocol.
        /// </summary>
        /// <returns>state of the request.</returns>
        bool RequestToReleaseProtocol();

        /// <summary>
        /// Gets the last error code.
        /// </summary>
        /// <returns>protocols last error code.</returns>
        string GetLastErrorCode();

        /// <summary>
        /// Gets the last error description.
        /// </summary>
        /// <returns>protocols last error description.</returns>
        string GetLastErrorDescription();

        /// <summary>
        /// sets the user structured connection information.
        /// </summary>
        /// <param name="connectionInfoBuffer">all the protocol manager connection information.</param>
        void SetUserConnectionInfo(string connectionInfoBuffer);

        /// <summary>
        /// Retrieves the user structured connection information (XML).
        /// </summary>
        /// <returns>all the protocol manager connection information.</returns>
        string GetUserConnectionInfoAsString();

        /// <summary>
        /// Retrieves the user connection information.
        /// </summary>
        /// <returns>
        /// all the working physical protocol manager connection information.
        /// </returns>
        object[] GetUserConnectionInfoAsObjects();

        /// <summary>
        /// Return the current time out status from the protocol manager
        /// </summary>
        /// <returns></returns>
        bool IsInTimeout();

        /// <summary>
        /// Sets the TimeOut state for the protocol manager
        /// </summary>
        /// <param name="timeOutState">The TimeOut state</param>
        void SetTimeoutFlag(bool timeOutState);
    }
}
