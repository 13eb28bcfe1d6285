using ParametersManager.Valorizations.Attributes;

namespace DeviceView.ControlPanel.Common
{
	/// <summary>
	/// Called with the result of the command's service once the command has been run.
	/// </summary>
	public delegate void ZoneCommandValueChangedHandler(object sender, object[] result);

	/// <summary>
	/// A command a zone writes: an attribute of the system device's extra data. When the command
	/// manager's loop reads it set, the manager runs the service ServiceId, then calls commandChanged.
	/// </summary>
	public class Command
	{
		public string Id;
		public IAttribute attribute;
		public string Path;
		public string ServiceId;
		public ZoneCommandValueChangedHandler commandChanged;

		public Command(string id, IAttribute attribute, string path, string serviceId)
		{
			this.Id = id;
			this.attribute = attribute;
			this.Path = path;
			this.ServiceId = serviceId;
		}
	}
}
