namespace ATV71Personalisation
{
    /// <summary>
    /// A parameter personalized for the ATV71 keypad, as the ATV320's are, with the drive's internal value of the
    /// parameter as an integer.
    /// </summary>
    public class ParameterPersonalizationDetails : ATV320Personalisation.CommunicationTab.ParameterPersonalizationDetails
    {
        public new int ParameterCurrentValue { get; set; }
    }
}
