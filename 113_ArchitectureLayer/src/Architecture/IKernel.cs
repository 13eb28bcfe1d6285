using System.Collections.Generic;
using ArchitectureLayer.Architecture.ElementsProvider;
using ArchitectureLayer.Architecture.States;
using ArchitectureLayer.Informations;
using ArchitectureLayer.Services;
using CommonTools.IO;
using CyberSecurityCodeSignVerifier;
using KernelInterfaces.Architecture;

namespace ArchitectureLayer.Architecture
{
    /// <summary>
    /// IHM architecture kernel interface
    /// </summary>
    public interface IKernel
    {
        /// <summary>
        /// Gets the module manager
        /// </summary>
        IModulesManager ModulesManager
        {
            // Gives access to module loading and initialization dependencies.
            get;
        }

        /// <summary>
        /// Gets the public information manager instance
        /// </summary>
        IInformationsManager InformationsManager
        {
            get;
        }
        
        /// <summary>
        /// Gets the services manager instance
        /// </summary>
        IServicesManager ServicesManager
        {
            get;
        }

        /// <summary>
        /// Gets the states manager instance
        /// </summary>
        IStatesManager StatesManager
        {
            get;
        }

        /// <summary>
        /// Gets the filesmanager
        /// </summary>
        IFilesManager FilesManager
        {
            get;
        }

        /// <summary>
        /// Gets the message executor used for communications between libraries
        /// </summary>
        IMessageExecutor MessageExecutor
        {
            // Used for calls that cross library boundaries.
            get;
        }

        /// <summary>
        /// Gets the domain identifier
        /// </summary>
        string DomainId { get; }

        /// <summary>
        /// Gets the elements provider instancel
        /// </summary>
        ElementsProvider.ElementsProvider ElementsProvider { get; }

        /// <summary>
        /// Gets the absolute full path of a file using its relative path as defined in the Tribe configuration
        /// </summary>
        /// <param name="archiElement">Caller</param>
        /// <param name="dataRelativePath">Relative path inside the MSDV</param>
        /// <returns>The full absolute path</returns>
        string GetFullAbsoluteDataPath(IArchitectureElement archiElement, string dataRelativePath);
        
        /// <summary>
        /// Gets the absolute full path of a file using its relative path as defined in the Tribe configuration
        /// </summary>
        /// <param name="bitmapRelativePath">Relative path inside the MSDV</param>
        /// <returns>The full absolute path</returns>
        string GetFullAbsoluteBitmapsPath(string bitmapRelativePath);
        
        /// <summary>
        /// Gets the absolute full path of the bin folder using its relative path as defined in the Tribe configuration
        /// </summary>
        /// <param name="binRelativePath">Relative path inside the bin folder</param>
        /// <returns>The full absolute path</returns>
        string GetFullAbsoluteBinPath(string binRelativePath);

        /// <summary>
        /// Reads a property value from the Domain Tree
        /// </summary>
        /// <param name="relativePath">the relative path of the property in the Tree. The path must be separated with "."</param>
        /// <returns>The property value (empty string if the property doesn't exist)</returns>
        string ReadPS3DBValue(string relativePath);
        
        /// <summary>
        /// Reads a property value from the Root Tree
        /// </summary>
        /// <param name="path">the path of the property in the Tree. The path must be separated with "."</param>
        /// <returns>The property value (empty string if the property doesn't exist)</returns>
        string ReadPS3DBValueFromRoot(string path);
        
        /// <summary>
        /// Writes a property value in the Domain Tree
        /// </summary>
        /// <param name="relativePath">the relative path of the property in the Tree. The path must be separated with "."</param>
        /// <param name="propertyValue">The property value</param>
        /// <returns>True if the property is written correctly, else false</returns>
        bool WritePS3DBValue(string relativePath, string propertyValue);
        
        /// <summary>
        /// Gets the PS3 DB properties sub properties list
        /// </summary>
        /// <param name="propertyName">Property name</param>
        /// <returns>Property sub properties</returns>
        Dictionary<string, string> GetPS3DBSubProperties(string propertyName);

        /// <summary>
        /// Gets the PS3 DB properties sub properties list keys
        /// </summary>
        /// <param name="propertyName">Property name</param>
        /// <returns>Property sub properties</returns>
        List<string> GetPS3DBSubPropertiesKeys(string propertyName);

        /// <summary>
        /// Notify the architecture is updated
        /// </summary>
        void NotifyArchitectureUpdated();

        /// <summary>
        /// Gets system tag on board
        /// </summary>
        string SystemTag { get; }

        /// <summary>
        /// Gets the user's level
        /// </summary>
        UserLevel UserLevel { get; set; }

        /// <summary>
        /// Gets wether the moduleIds should be updated on the rootNode
        /// </summary>
        bool? ModuleIdUpdateRequired { get; }

        /// <summary>
        /// Gets cyber security sign verifier
        /// </summary>
        ICyberSecuritySignVerifier CyberSecuritySignVerifier { get; }
    }
}
