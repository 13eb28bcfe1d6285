using System;

namespace HMIDeviceLibrary.Wizard
{
	/// <summary>
	/// WizardButtons
	/// </summary>
	[Flags]
	public enum WizardButtons : int
	{
		/// <summary>
		/// None
		/// </summary>
		None		= 0x0000,
		/// <summary>
		/// Back
		/// </summary>
		Back		= 0x0001,
		/// <summary>
		/// Next
		/// </summary>
		Next		= 0x0002,
		/// <summary>
		/// Finish
		/// </summary>
		Finish		= 0x0004,
		/// <summary>
		/// Advanced
		/// </summary>
		Advanced	= 0x0008,
		/// <summary>
		/// Ok
		/// </summary>
		Ok			= 0x0020,
		/// <summary>
		/// Cancel
		/// </summary>
		Cancel		= 0x0040
	}
}
