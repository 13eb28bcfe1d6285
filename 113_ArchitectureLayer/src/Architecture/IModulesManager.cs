using System.Collections.Generic;
using System.Xml;

namespace ArchitectureLayer.Architecture
{
    /// <summary>
    /// Modules manager interface
    /// </summary>
    public interface IModulesManager
    {
        /// <summary>
        /// Register an initialization dependencies
        /// </summary>
        /// <param name="architectureElement">Architecture element that has initialization dependencies</param>
        /// <param name="requiredInitializedElements">List of required initialized elements</param>
        void RegisterInitializationDependencies(IArchitectureElement architectureElement, List<IArchitectureElement> requiredInitializedElements);

        /// <summary>
        /// Update all required dynamic modules
        /// </summary>
        /// <param name="modulesToUnload">Module ids to unlaod</param>
        /// <param name="modulesToLoad">Module ids to load</param>
        /// <param name="modulesContext">Modules context</param>
        /// <returns>True if an update has occurred</returns>
        bool UpdateDynamicModules(List<string> modulesToUnload, string modulesToLoad, string modulesContext);

        /// <summary>
        /// Post initialize dynamic modules
        /// </summary>
        void PostInitializeDynamicModules();

        /// <summary>
        /// Unregister an architecture element
        /// </summary>
        /// <param name="architectureElement">Architecture element</param>
        void UnregisterInitializationDependencies(IArchitectureElement architectureElement);
        
        /// <summary>
        /// Notify domain informations list changed
        /// </summary>
        /// <param name="domainId">Domain id</param>
        /// <param name="addedInformations">Added informations list</param>
        /// <param name="removedInformations">Removed informations list</param>
        void NotifyDomainInformationsListChanged(string domainId, List<string> addedInformations, List<string> removedInformations);

        /// <summary>
        /// Notify domain added
        /// </summary>
        /// <param name="addedRemoteDomainId">Added remote domain id</param>
        /// <param name="addedRemoteDomainInformationsList">Added domain informations list</param>
        void NotifyDomainAdded(string addedRemoteDomainId, List<string> addedRemoteDomainInformationsList);

        /// <summary>
        /// Notify domain removed
        /// </summary>
        /// <param name="removedRemoteDomainId">Removed remote domain id</param>
        void NotifyDomainRemoved(string removedRemoteDomainId);

        /// <summary>
        /// Save modules data
        /// <returns>Xml document containing the modulesData</returns>
        /// </summary>
        XmlDocument SaveModulesData();

        /// <summary>
        /// Load modules data from xml
        /// </summary>
        /// <returns>True if there is still some data to conpute (need to unlock certain modules which are secure locked)</returns>
        bool LoadModulesData(XmlDocument modulesData);
    }
}
