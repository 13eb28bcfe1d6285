namespace HMIDeviceLibrary.TopologyPanel.TopologyControl
{
	/// <summary>
	/// Fonction de callback appellée lorsqu'un paramètre du device principal change
	/// </summary>
	public delegate void MainDeviceParameterValueChangedHandler();

	/// <summary>
	/// Fonction de callback appellée lorsque le contrôle topologie a changé
	/// </summary>
	public delegate void TopologyControlAsChangedHandler(bool TopologyCanBeApplyed);
}
