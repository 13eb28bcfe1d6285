using Syncfusion.Windows.Forms.Tools;

namespace GUILibrary.Controls.Syncfusion
{
    /// <summary>
    /// Label painted with a gradient background (BackgroundColor) and a 3D border on chosen sides.
    /// </summary>
    public class PSGradientLabel : GradientLabel
    {
    }
}
