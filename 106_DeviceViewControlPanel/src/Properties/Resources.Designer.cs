namespace DeviceView.ControlPanel.Properties
{
	using System.Drawing;
	using System.Resources;

	/// <summary>
	/// The command panel's images.
	/// </summary>
	internal class Resources
	{
		private static ResourceManager resourceMan;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("DeviceView.ControlPanel.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static Bitmap GreenLight
		{
			get { return (Bitmap)ResourceManager.GetObject("GreenLight"); }
		}

		internal static Bitmap OrangeLight
		{
			get { return (Bitmap)ResourceManager.GetObject("OrangeLight"); }
		}

		internal static Bitmap Stop
		{
			get { return (Bitmap)ResourceManager.GetObject("Stop"); }
		}
	}
}
