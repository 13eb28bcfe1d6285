/*
 * Registers a panel id for display; one overload also outputs a size.
 */
using System.Drawing;
namespace GUIManager.Services
{
	public interface IGUIProvider
	{
		bool RegisterViewToDisplay(string panelId);
		
		bool RegisterViewToDisplay(string panelId, out Size controlSize);
	}
}
