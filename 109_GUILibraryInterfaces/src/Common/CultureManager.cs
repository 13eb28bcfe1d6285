using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace GUILibraryInterfaces.Common
{
    /// <summary>
    /// Applies the localized resources of a form or panel type to a control and its named children,
    /// so that a culture change redraws the texts without rebuilding the control.
    /// </summary>
    public static class CultureManager
    {
        public static void ApplyResources(Type type, Control control, CultureInfo culture)
        {
            ComponentResourceManager resources = new ComponentResourceManager(type);
            resources.ApplyResources(control, "$this", culture);
            ApplyResourcesToChildren(resources, control, culture);
        }

        private static void ApplyResourcesToChildren(ComponentResourceManager resources, Control control, CultureInfo culture)
        {
            foreach (Control child in control.Controls)
            {
                if (!string.IsNullOrEmpty(child.Name))
                {
                    resources.ApplyResources(child, child.Name, culture);
                }
                ApplyResourcesToChildren(resources, child, culture);
            }
        }
    }
}
