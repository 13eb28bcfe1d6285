using System.Collections.Generic;
using RENLAVO.SysDev.Architecture;

namespace RENLAVO.SysDev.SystemTools
{
    /// <summary>
    /// Collects the devices that give their groups to a group hierarchy (factory settings), by
    /// the id the hierarchy names them with.
    /// </summary>
    public class HierarchyDataProvidersCollectorDefault
    {
        private readonly Dictionary<string, IDeviceBrick> deviceDataProviders = new Dictionary<string, IDeviceBrick>();

        public void AddDeviceDataProvider(string deviceId, IDeviceBrick device)
        {
            deviceDataProviders[deviceId] = device;
        }

        public void Reset()
        {
            deviceDataProviders.Clear();
        }

        public void ReleaseDeviceDataProviders()
        {
            deviceDataProviders.Clear();
        }
    }
}
