/*
 * Business event messages arrive as an array batch, either through the plain overload or through
 * the overload with an asynchronous-call flag.
 */
using ArchitectureLayer.Architecture;
using KernelInterfaces.Techno;
namespace GUIManager.Manager
{
	/// <summary>
	/// Same array signature as the handlers below.
	/// </summary>
	public delegate void DtmEventOccuredEventHandler(UiEventMessage[] eventMessages);
	
	public interface IGUIEventManager
	{
		void OnBusinessEventOccured(UiEventMessage[] eventMessages);
		
		void OnBusinessEventOccured(UiEventMessage[] eventMessages,bool asynchronousCall);
	}
}
