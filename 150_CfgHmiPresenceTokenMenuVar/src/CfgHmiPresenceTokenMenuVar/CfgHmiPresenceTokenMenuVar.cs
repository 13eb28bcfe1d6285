namespace CfgHmiPresenceTokenMenuVar
{
	/// <summary>
	/// byte position in file
	/// </summary>
	public enum CfgHmiPresenceTokenMenuVarBytePosition
	{
		/// <summary>
		/// Number of menus, then one presence bit per menu, most significant bit first.
		/// </summary>
		NbMenus = 0,
		MenusPresenceToken = 2
	}

	/// <summary>
	/// byte size in file
	/// </summary>
	public enum CfgHmiPresenceTokenMenuVarByteSize
	{
		NbMenus = 2,
		/// <summary>
		/// 157 menus, one bit each, rounded up to whole bytes.
		/// </summary>
		MenusPresenceToken = 20
	}
}
