using CommonSketchviewUserControl;

namespace ATV320SolarAntiJamHMI.AntiJam
{
    /// <summary>
    /// Presenter of the anti-jam page: shows the values its business presenter sends.
    /// </summary>
    public class AntiJamHmiPresenter : SketchViewHmiPresenter
    {
        private readonly AntiJamHMIPanel panel;

        public AntiJamHmiPresenter(string panelId, AntiJamHMIPanel panel)
            : base(panelId, panel)
        {
            this.panel = panel;
        }

        protected override void OnEventInfo(string infoId, object value)
        {
            if (infoId == "SetControlValue")
            {
                panel.SetControlValue(value as SketchViewSetControlInfo);
            }
        }
    }
}
