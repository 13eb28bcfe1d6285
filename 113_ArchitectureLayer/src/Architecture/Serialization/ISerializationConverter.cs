using System.Xml;

namespace ArchitectureLayer.Architecture.Serialization
{
    /// <summary>
    /// Data converter interface
    /// </summary>
    public interface ISerializationConverter
    {
        /// <summary>
        /// Convert old data to new data
        /// </summary>
        /// <param name="sourceData">Source xml element</param>
        /// <param name="targetData">Target xml element</param>
        /// <returns>True if the data have been converted</returns>
        bool Convert(XmlElement sourceData, XmlElement targetData);

        /// <summary>
        /// Convert old data to new data
        /// </summary>
        /// <param name="sourceData">Source xml element</param>
        /// <param name="targetData">Target xml element</param>
        /// <param name="kernel">Kernel access if special actions are required (eg watchdog reinit)</param>
        /// <returns>True if the data have been converted</returns>
        bool Convert(XmlElement sourceData, XmlElement targetData, IKernel kernel);
    }
}
