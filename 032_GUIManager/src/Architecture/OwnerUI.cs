/*
 * Pairs an architecture element with a UI owner id. Both are set once in the constructor, stored
 * in readonly fields and exposed through getters only.
 */
using ArchitectureLayer.Architecture;

namespace GUIManager.Architecture
{
	public class OwnerUI
	{
		readonly private IArchitectureElement owner;
		readonly private string uiOwnerId;
		
		public OwnerUI(IArchitectureElement owner,string uiOwnerId)
		{
			this.owner = owner;			
			this.uiOwnerId = uiOwnerId;
		}
		
		public string UIOwnerId
		{
			get
			{
				return this.uiOwnerId;
			}
		}
		
		public IArchitectureElement OwnerOfViews
		{
			get
			{
				return this.owner;
			}
		}
		
		
	}
}
