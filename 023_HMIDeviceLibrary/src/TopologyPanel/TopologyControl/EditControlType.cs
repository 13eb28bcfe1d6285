namespace HMIDeviceLibrary.TopologyPanel.TopologyControl
{
	/// <summary>
	/// Type de contrôle d'une génériqueUserControl.
	/// </summary>
	public enum EditControlType : int 
	{
		/// <summary>
		/// La valeur est modifiable via une listbox
		/// </summary>
		ComboBox = 0,
		/// <summary>
		/// La valeur est modifiable via une texteBox
		/// </summary>
		TextBox = 1,
		/// <summary>
		/// La valeur est modifiable via une checkbox
		/// </summary>
		CheckBox = 2,
		/// <summary>
		/// La valeur n'est pas modifiable car elle est attribuée par défaut
		/// </summary>
		Label = 3
	}

}
