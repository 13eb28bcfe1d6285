using System;
using System.Collections.Generic;
using System.Xml;
using ArchitectureLayer.Architecture.ElementsProvider;
using ArchitectureLayer.Services;

namespace ArchitectureLayer.Architecture
{
    /// <summary>
    /// IHM architecture element interface
    /// </summary>
    public interface IArchitectureElement:IServiceOwner, IAccessible
    {
        /// <summary>
        /// Id of the architecture element
        /// </summary>
        string Id
        {
            // Short identifier, local to the owner.
            get;
        }

        /// <summary>
        /// Full Id of the architecture element
        /// </summary>
        string FullId
        {
            // Identifier qualified by the owner chain.
            get;
        }

        /// <summary>
        /// Architecture element owner interface
        /// </summary>
        IArchitectureElementOwner ArchitectureOwner
        {
            get;
        }

        /// <summary>
        /// Gets the data folder relative path
        /// </summary>
        string DataFolderRelativePath
        {
            // Relative path; IKernel.GetFullAbsoluteDataPath turns it into an absolute path.
            get;
        }

        #region architecture element management function
        /// <summary>
        /// Load an architecture element
        /// </summary>
        /// <param name="architectureElementOwner">Architecture element owner</param>
        /// <param name="kernelInstance">Architecture layer kernel instance</param>
        /// <param name="architectureElementId">Architecture element id</param>
        /// <param name="architectureElementConfiguration">Architecture element configuration</param>
        /// <param name="dtFolderRelativePath">Dt folder relative path</param>
        void Load(IArchitectureElementOwner architectureElementOwner, IKernel kernelInstance, string architectureElementId, XmlDocument architectureElementConfiguration, string dtFolderRelativePath);

        /// <summary>
        /// BeforeRelease
        /// </summary>
        void BeforeRelease();

        /// <summary>
        /// Initialize function
        /// </summary>
        void Initialize();

        /// <summary>
        /// PostInitialize function
        /// </summary>
        void PostInitialize();

        /// <summary>
        /// Load internal data
        /// </summary>
        /// <param name="elementData">Element data</param>
        void LoadData(XmlElement elementData);

        /// <summary>
        /// PostLoadData
        /// </summary>
        void PostLoadData();

        /// <summary>
        /// Load data into its element context
        /// Same as LoadData by is called before Initialize
        /// </summary>
        /// <param name="elementContext">Element context</param>
        void LoadContext(XmlElement elementContext);

        /// <summary>
        /// Register an element
        /// </summary>
        /// <param name="elementContext">Element context</param>
        void RegisterElement(XmlNode elementContext);

        /// <summary>
        /// PrepareToInitialize
        /// </summary>
        void PrepareToInitialize();
        
        /// <summary>
        /// PrepareToRelease
        /// </summary>
        void PrepareToRelease();

        /// <summary>
        /// Save internal data
        /// </summary>
        /// <param name="parentData">El parent data</param>
        void Save(XmlElement parentData);

        /// <summary>
        /// Set the consumed port with a functional port
        /// </summary>
        /// <param name="consumedPortId">Consumed port id</param>
        /// <param name="functionalPort">Functional port instance</param>
        void SetConsumedPort(string consumedPortId, IFunctionalPort functionalPort);

        /// <summary>
        /// Start element
        /// </summary>
        void Start();

        /// <summary>
        /// Stop element
        /// </summary>
        void Stop();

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
        #endregion

        #region architecture element version management function
        /// <summary>
        /// Element version
        /// </summary>
        Version ElementVersion { get; }

        /// <summary>
        /// Gets data compatibility version
        /// </summary>
        Version DataCompatibilityVersion { get; }

        /// <summary>
        /// Detect if the data are compatible with the current version
        /// </summary>
        /// <param name="dataToCheck">Los data checked</param>
        /// <returns>True if data are compatible</returns>
        bool CheckDataCompatibility(XmlElement dataToCheck);
        #endregion
    }
}
