using System.Collections;

namespace GUIDeviceLibrary.TopologyPanel.TopologyControl
{
    /// <summary>
    /// The hardware settings of the devices a topology control shows.
    /// </summary>
    public class DeviceSettingsCollection : CollectionBase
    {
    }
}
