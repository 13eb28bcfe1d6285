using System.ComponentModel;

namespace HMIDeviceLibrary.TopologyPanel.TopologyControl
{
	/// <summary>
	/// Interface in order to link
	/// </summary>
	public interface ITopologyControl
	{
		/// <summary>
		/// Set on disable mode or not depending on the current Mode
		/// </summary>
		void SetTopologyMode(TopologyEditionMode edtionMode);

		/// <summary>
		/// Permet de désactiver les contrôles du panel topologie lors d'une modification
		/// </summary>
		void LinkTopologyInterface(bool link, TopologyHMIPanel topologyPanel);

		/// <summary>
		/// Delegate used to call CharacteriseDeviceCompleteness in HMIPanel.
		/// </summary>
		event TopologyControlAsChangedHandler topologyAsChangedHandler;

		/// <summary>
		/// Re Initialize, permet de mettre à jour le deviceCollection (Hardware Version)
		/// </summary>
		void ReInitialize();
	
		/// <summary>
		/// Method used to have all HardWareSettings
		/// </summary>
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("ToplogySettings")]
		DeviceSettingsCollection DeviceSettingsCollection
		{
			// With Content serialization the designer writes the collection's items through the
			// getter rather than assigning a new instance.
			get;
			set;
		}
	}
}
