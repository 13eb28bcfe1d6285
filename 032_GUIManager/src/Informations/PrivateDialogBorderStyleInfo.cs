using ArchitectureLayer.Architecture;
using ArchitectureLayer.Informations;

namespace GUIManager.Informations
{
	/// <summary>
	/// Private information of the GUI manager giving the border style of its dialog boxes.
	/// </summary>
	public class PrivateDialogBorderStyleInfo : Information
	{
		public const string ID = "PrivateDialogBorderStyle";

		public PrivateDialogBorderStyleInfo(IArchitectureElement owner)
			: base(ID, owner, InformationVisibility.Private)
		{
		}
	}
}
