using System;

namespace HMIDeviceLibrary.TopologyPanel
{
	/// <summary>
	/// Description résumée de ITopologyPanel.
	/// </summary>
	public interface ITopologyPanel
	{
		/// <summary>
		/// Apply topology; false when it was not applied
		/// </summary>
		bool ApplyTopology(Object sender);

		/// <summary>
		/// Set or remove the style 'canceled' on bouton desabled or enabled
		/// </summary>
		void SetOKButtonState(bool state);

        /// <summary>
        /// Event launched when the topology changed
        /// </summary>
		event TopologyDataChangedDelegate TopologyDataChanged;
	}

	/// <summary>
	/// Fonction de callback appellée lorsque les données de la topologie sont changées
	/// </summary>
	public delegate void TopologyDataChangedDelegate(bool topologyCanBeApplyed);
}
