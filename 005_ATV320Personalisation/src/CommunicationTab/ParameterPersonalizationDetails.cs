namespace ATV320Personalisation.CommunicationTab
{
    using ParametersManager.Valorizations.Parameters;

    /// <summary>
    /// How the keypad shows the unit of a personalized parameter: the parameter's own unit, one of the standard
    /// units, or a text of the user's.
    /// </summary>
    public enum UnitType
    {
        Default,
        Standard,
        Customized
    }

    /// <summary>
    /// A parameter personalized for the keypad: its address, the label and unit shown, the scaling of its value
    /// (value x Multiplier / Divider + Offset) and whether the user validated it.
    /// </summary>
    public class ParameterPersonalizationDetails
    {
        public ParameterPersonalizationDetails()
        {
            Divider = 1;
            Multiplier = 1;
        }

        public uint ParamAddress { get; set; }

        public string ParamId { get; set; }

        public IParameter Parameter { get; set; }

        public string CustomizedPrmLabel { get; set; }

        public string CustomizedPrmUint { get; set; }

        public string UnitCfg { get; set; }

        public UnitType UnitType { get; set; }

        public ushort Divider { get; set; }

        public ushort Multiplier { get; set; }

        public double Offset { get; set; }

        public short OffsetRawValue { get; set; }

        public double ParameterCurrentValue { get; set; }

        public double ParamResultValue { get; set; }

        public bool IsValidated { get; set; }
    }
}
