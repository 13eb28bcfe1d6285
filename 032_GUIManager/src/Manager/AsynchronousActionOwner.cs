namespace GUIManager.Manager
{
	/// <summary>
	/// The owner of an asynchronous action, told through NotifyAsynchronousIsFinished when it ends.
	/// </summary>
	public class AsynchronousActionOwner
	{
	}
}
