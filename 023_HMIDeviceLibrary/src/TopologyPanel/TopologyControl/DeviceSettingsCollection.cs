using System.Collections;

namespace HMIDeviceLibrary.TopologyPanel.TopologyControl
{
	/// <summary>
	/// The hardware settings of the devices a topology control shows.
	/// </summary>
	public class DeviceSettingsCollection : CollectionBase
	{
	}
}
