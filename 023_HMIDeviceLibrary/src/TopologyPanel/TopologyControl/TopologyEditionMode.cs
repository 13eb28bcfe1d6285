namespace HMIDeviceLibrary.TopologyPanel.TopologyControl
{
	/// <summary>
	/// Mode d'édition de la topologie.
	/// </summary>
	public enum TopologyEditionMode : int
	{
		/// <summary>
		/// Création
		/// </summary>
		Creation = 0,
		/// <summary>
		/// Modification
		/// </summary>
		Modification = 1
	}
}
