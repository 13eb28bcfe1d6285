using RENLAVO.SysDev.SystemTools;

namespace RENLAVO.SysDev.Architecture
{
    /// <summary>
    /// The root device of a domain (the system device).
    /// </summary>
    public interface ISystemDevice : IDeviceBrick
    {
        /// <summary>
        /// True while the system is synchronized with the physical devices.
        /// </summary>
        bool IsInSynchroMode { get; }

        /// <summary>
        /// The factory settings hierarchy of the system; its devices are added to the collector.
        /// </summary>
        string GetFactorySettings(HierarchyDataProvidersCollectorDefault hierarchyDataProvidersCollector);

        /// <summary>
        /// Runs the groups selected in the factory settings hierarchy.
        /// </summary>
        void ApplyFactorySettings(string factorySettingsXml);
    }
}
