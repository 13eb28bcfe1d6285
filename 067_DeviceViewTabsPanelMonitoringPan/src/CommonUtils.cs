/*
 * Builds the label used as a monitored parameter's tooltip title: the parameter Id, then " > ",
 * then the displayed LongLabel, or the displayed ShortLabel when LongLabel is null or empty.
 */
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;

namespace DeviceView.TabsPanel.MonitoringPanel.SubPanels
{
    class CommonUtils
    {
        internal static string BuildParameterLabel(IParameter parameter)
        {
            string outcome = null;

            IExtendedAttribute attribute = parameter.GetAttribute("LongLabel");
            if (string.IsNullOrEmpty(attribute.AsDisplayedValue()))
            {
                attribute = parameter.GetAttribute("ShortLabel");
                outcome = attribute.AsDisplayedValue();
            }
            else
            {
                outcome = attribute.AsDisplayedValue();
            }

            // Example: Id "P7" with an empty LongLabel and ShortLabel "Freq" gives "P7 > Freq".
            return parameter.Id + " > " + outcome;
        }
    }
}
