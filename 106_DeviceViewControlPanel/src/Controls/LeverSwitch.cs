using System.Windows.Forms;

namespace DeviceView.ControlPanel.Controls
{
	/// <summary>
	/// A two-position lever: a click moves it to the other position before Click is raised, so
	/// Checked gives the position asked for.
	/// </summary>
	public class LeverSwitch : CheckBox
	{
		public LeverSwitch()
		{
			this.Appearance = Appearance.Button;
		}
	}
}
