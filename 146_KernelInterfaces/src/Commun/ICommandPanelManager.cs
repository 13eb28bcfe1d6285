namespace KernelInterfaces.Commun
{
	/// <summary>
	/// The manager of a device view's command panel: it watches the states and commands its zones
	/// register and runs the commands' services.
	/// </summary>
	public interface ICommandPanelManager
	{
	}
}
