/*
 * Callback signature that passes the action owner and the result array.
 */
namespace GUIManager.Manager
{
	public delegate void NotifyAsynchronousIsFinished(AsynchronousActionOwner asynchronousActionOwner, object[] result);
}
