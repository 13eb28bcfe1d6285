using CommonSketchviewUserControl;

namespace ATV320SensorlessFlowHMI.SensorlessFlowEst
{
    /// <summary>
    /// Presenter of the sensorless flow page: shows the values its business presenter sends and follows the
    /// drive's connection (IsOnline), which the monitoring chart depends on.
    /// </summary>
    public class SensorlessFlowHmiPresenter : SketchViewHmiPresenter
    {
        private readonly SensorlessFlowHMIPanel panel;

        public SensorlessFlowHmiPresenter(string panelId, SensorlessFlowHMIPanel panel)
            : base(panelId, panel)
        {
            this.panel = panel;
        }

        protected override void OnEventInfo(string infoId, object value)
        {
            switch (infoId)
            {
                case "SetControlValue":
                    panel.SetControlValue(value as SketchViewSetControlInfo);
                    break;
                case "IsOnline":
                    panel.IsOnline = true.Equals(value);
                    if (panel.IsOnline)
                    {
                        panel.PopulateMonitoringChart();
                    }
                    else
                    {
                        panel.BeginInvoke(new System.Windows.Forms.MethodInvoker(panel.ClearMonitoringGraph));
                    }
                    break;
            }
        }
    }
}
