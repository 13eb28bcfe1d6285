/*
 * Forwards property updates to the base monitoring panel on the UI thread, but ignores requests to
 * show the dynamic panel while no model id value is set.
 */
using System.Windows.Forms;

namespace DeviceView.TabsPanel.MonitoringPanel.SubPanels
{
	public class ATV320DriveV1MonitoringPanel : MonitoringDynamicPanel
	{
		private const string DATA_SOURCE_PMPORT_MODELID = "DATA_SOURCE_PMPORT_MODELID";
		private const string SHOW_DYNAMIC_PANEL = "SHOW_DYNAMIC_PANEL";

		public ATV320DriveV1MonitoringPanel()
		{
			
		}

		public override void SetPropertyValue(string propertyName,object propertyValue)
		{
		    if (InvokeRequired)
		    {
		    	// Re-enters this method on the control's thread and blocks until it finishes.
		    	Invoke((MethodInvoker) (() =>
		        {
		        	SetPropertyValue(propertyName,propertyValue);
		        	return;
		        }));
		       return;
		    }
		    // A true show request is dropped here rather than stored.
		    if (
		    	propertyName == SHOW_DYNAMIC_PANEL
		    	&& (bool) propertyValue == true
		    	&& GetPropertyValue(DATA_SOURCE_PMPORT_MODELID) == null
		    )
		    {
		    	return;
		    }
			base.SetPropertyValue(propertyName,propertyValue);
		}
	}
	
}
