using ParametersManager.Valorizations.Attributes;

namespace DeviceView.ControlPanel.Common
{
	/// <summary>
	/// A state attribute the command manager's loop reads, with the value it last read.
	/// </summary>
	public class MonitoredState
	{
		public string Id;
		public IAttribute attribute;
		public string value;

		public MonitoredState(string id, IAttribute attribute)
		{
			this.Id = id;
			this.attribute = attribute;
		}
	}

	/// <summary>
	/// A command attribute the command manager's loop reads, with the value it last read.
	/// </summary>
	public class MonitoredCommand
	{
		public string Id;
		public IAttribute attribute;
		public string value;

		public MonitoredCommand(string id, IAttribute attribute)
		{
			this.Id = id;
			this.attribute = attribute;
		}
	}
}
