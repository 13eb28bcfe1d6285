using ATV71SketchviewCommon;
using CommonSketchviewUserControl;

namespace ATV71SketchviewHMI
{
    /// <summary>
    /// Business side of a sketchview wizard page, whose controls travel in SketchviewControlInfo: a control shows
    /// its parameter's displayed value with its unit (an enumeration its displayed value, among its list) and
    /// whether it can be edited.
    /// </summary>
    public class SketchviewBusinessPresenter : SketchviewPageBusinessPresenter<SketchviewControlInfo>
    {
        protected override string IdOf(SketchviewControlInfo controlInfo)
        {
            return controlInfo.Id;
        }

        protected override string CodeOf(SketchviewControlInfo controlInfo)
        {
            return controlInfo.ParameterCode;
        }

        protected override string ValueOf(SketchviewControlInfo controlInfo)
        {
            return controlInfo.Value != null ? controlInfo.Value.ToString() : null;
        }

        protected override void Fill(SketchviewControlInfo controlInfo)
        {
            controlInfo.Value = ShownValue(controlInfo);
            controlInfo.EnumItems = Parameters.EnumItems(controlInfo.ParameterCode) ?? controlInfo.EnumItems;
            controlInfo.ValueControlEnabled = Parameters.IsEditable(controlInfo.ParameterCode);
        }

        protected override string ShownValue(SketchviewControlInfo controlInfo)
        {
            return Parameters.GetValueWithUnit(controlInfo.ParameterCode) ?? string.Empty;
        }
    }
}
