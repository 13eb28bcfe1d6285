using Syncfusion.Windows.Forms;

namespace DeviceView.ControlPanel.Controls
{
	/// <summary>
	/// The rectangular button of the command panel's zones (connect, run, stop, forward, reverse,
	/// reset, autotune); its pressed and inactive looks come from its state.
	/// </summary>
	public class RectangularShadedButton : ButtonAdv
	{
	}
}
