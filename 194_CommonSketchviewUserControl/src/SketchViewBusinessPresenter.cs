namespace CommonSketchviewUserControl
{
    /// <summary>
    /// Business side of an ATV320 sketch view page, whose controls travel in SketchViewSetControlInfo: a control
    /// shows its parameter's displayed value (with its unit on a NumericWithConversion control), the value without
    /// unit, the unit, the long label, the list of an enumeration and whether it can be edited.
    /// </summary>
    public class SketchViewBusinessPresenter : SketchviewPageBusinessPresenter<SketchViewSetControlInfo>
    {
        protected override string IdOf(SketchViewSetControlInfo controlInfo)
        {
            return controlInfo.Id;
        }

        protected override string CodeOf(SketchViewSetControlInfo controlInfo)
        {
            return controlInfo.ParameterCode;
        }

        protected override string ValueOf(SketchViewSetControlInfo controlInfo)
        {
            return controlInfo.Value != null ? controlInfo.Value.ToString() : null;
        }

        protected override void Fill(SketchViewSetControlInfo controlInfo)
        {
            string code = controlInfo.ParameterCode;
            controlInfo.Value = ShownValue(controlInfo);
            controlInfo.RawValue = Parameters.GetDisplayedValue(code);
            controlInfo.Unit = Parameters.Text(code, "UnitLabel");
            string longLabel = Parameters.Text(code, "LongLabel");
            controlInfo.LongLabel = string.IsNullOrEmpty(longLabel) ? controlInfo.LongLabel : longLabel;
            controlInfo.EnumItems = Parameters.EnumItems(code) ?? controlInfo.EnumItems;
            controlInfo.ValueControlEnabled = controlInfo.ValueControlType != ValueControlType.ReadOnly && Parameters.IsEditable(code);
        }

        protected override string ShownValue(SketchViewSetControlInfo controlInfo)
        {
            string code = controlInfo.ParameterCode;
            return (controlInfo.ValueControlType == ValueControlType.NumericWithConversion ? Parameters.GetValueWithUnit(code) : Parameters.GetDisplayedValue(code)) ?? string.Empty;
        }
    }
}
