using ParametersManager.Valorizations.Attributes;

namespace DeviceView.ControlPanel.Common
{
	/// <summary>
	/// Called once the monitored value of a state has changed; the new value is in the state.
	/// </summary>
	public delegate void ZoneStateValueChangedHandler(object sender);

	/// <summary>
	/// A state a zone watches: an attribute of the system device's extra data, read by the command
	/// manager's loop. The manager sets its value, then calls stateChanged.
	/// </summary>
	public class State
	{
		public string Id;
		public IAttribute attribute;
		public string Path;
		public string value;
		public ZoneStateValueChangedHandler stateChanged;

		public State(string id, IAttribute attribute, string path, string value)
		{
			this.Id = id;
			this.attribute = attribute;
			this.Path = path;
			this.value = value;
		}
	}
}
