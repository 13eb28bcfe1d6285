using ArchitectureLayer.Architecture;
using System.Globalization;

namespace GUIManager.Architecture
{
	/// <summary>
	/// Port used to suspend, resume and change the culture of the user interface.
	/// </summary>
	public class GUICulturePort: FunctionalPort, IGUICulturePort
	{
		readonly GUIManagerBrick guiManagerBrick;
		
		public GUICulturePort(IArchitectureElement owner):
		base(owner)
		{
			// The owner must be a GUIManagerBrick; any other owner makes the constructor throw an
			// invalid cast.
			this.guiManagerBrick = (GUIManagerBrick)owner;
		}
		
		protected override void DoRelease()
		{
			
		}
		
		/// <summary>
		/// Every call is forwarded unchanged to the brick, which holds the state.
		/// </summary>
		public void SupendUI()
		{
			guiManagerBrick.SupendUI();
		}
		
		public void ResumeUI()
		{
			guiManagerBrick.ResumeUI();
		}
		
		public void ChangeUICulture(System.Globalization.CultureInfo newCulture)
		{
			guiManagerBrick.ChangeUICulture(newCulture);
		}
	}
}
