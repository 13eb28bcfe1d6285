/*
 * Mutable value type pairing a service id with its string arguments.
 */
namespace GUIManager.Manager
{
	public struct ServiceInfo
	{
		public string serviceId;
		public string[] arguments;
	}
}
