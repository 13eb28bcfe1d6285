using System;

namespace ArchitectureLayer.Architecture
{
    /// <summary>
    /// Architecture element owner interface
    /// </summary>
    public interface IArchitectureElementOwner
    {
        /// <summary>
        /// Architecture element id
        /// </summary>
        string Id
        {
            // Identifier of the owner itself.
            get;
        }

        /// <summary>
        /// Architecture element full id
        /// </summary>
        string FullId
        {
            get;
        }

        /// <summary>
        /// Register a consumed port
        /// </summary>
        /// <param name="architectureElementId">Architecture element id</param>
        /// <param name="consumedPortId">Consumed port id</param>
        /// <param name="consumedportType">Consumed port type</param>
        void RegisterConsumedPort(string architectureElementId, string consumedPortId, Type consumedportType);

        /// <summary>
        /// Register a provided port
        /// </summary>
        /// <param name="architectureElementId">Architecture element id</param>
        /// <param name="providedPortId">Provided port id</param>
        /// <param name="providedPort">Provided port port instance</param>
        void RegisterProvidedPort(string architectureElementId, string providedPortId, IFunctionalPort providedPort);

        /// <summary>
        /// Unregister consumed ports
        /// </summary>
        /// <param name="architectureElementId">Architecture element id</param>
        void UnregisterConsumedPorts(string architectureElementId);

        /// <summary>
        /// Unregister provided ports
        /// </summary>
        /// <param name="architectureElementId">Architecture element id</param>
        void UnregisterProvidedPorts(string architectureElementId);

        /// <summary>
        /// Gets the data folder relative path
        /// </summary>
        string DataFolderRelativePath
        {
            get;
        }

        /// <summary>
        /// Passes an error raised by an owned element on to the owner.
        /// </summary>
        void NotifyErrorMessage(ErrorMessage errorMessage);
    }
}
