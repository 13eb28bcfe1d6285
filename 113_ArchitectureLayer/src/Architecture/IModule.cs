using System.Xml;

namespace ArchitectureLayer.Architecture
{
    /// <summary>
    /// Module interface
    /// </summary>
    public interface IModule
    {
        /// <summary>
        /// Gets the module full identifier
        /// </summary>        
        string FullId
        {
            get;
        }

        /// <summary>
        /// Save module data to an xml element
        /// </summary>
        /// <param name="parentData">Parent data</param>
        void Save(XmlElement parentData);

        /// <summary>
        /// Load module data from an xml element
        /// </summary>
        /// <param name="elementData">Element data</param>
        void LoadData(XmlElement elementData);
    }
}
