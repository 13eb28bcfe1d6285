using ATV71SketchviewCommon;
using CommonSketchviewUserControl;

namespace ATV71SketchviewHMI
{
    /// <summary>
    /// Presenter of a sketchview wizard page: shows the values its business presenter sends.
    /// </summary>
    public class SketchviewHMIPresenter : SketchViewHmiPresenter
    {
        private readonly Sketchview page;

        public SketchviewHMIPresenter(string panelId, Sketchview page)
            : base(panelId, page)
        {
            this.page = page;
        }

        protected override void OnEventInfo(string infoId, object value)
        {
            if (infoId == MessageIds.Event.SetControlValue)
            {
                page.SetControlValue(value as SketchviewControlInfo);
            }
        }
    }
}
