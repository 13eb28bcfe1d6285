/*
 * Shows a PID regulator diagram image with eleven bordered overlay panels on top of it, and makes
 * visible only the overlay panels for one chosen section. SetUserData reads that section from its
 * first argument and passes it to HighlightDiagram. HighlightDiagram hides every overlay and then
 * shows the matching ones.
 */
using ATV71SketchviewHMI.Shared;
using GUILibraryInterfaces.DialogBox;

namespace ATV71SketchviewHMI.PID
{
    public partial class PIDDiagramDialog : PSDialogBoxGeneric
    {
        public PIDDiagramDialog()
        {
            InitializeComponent();
        }

        public override void SetUserData(params object[] userData)
        {
            if (userData != null && userData.Length > 0)
            {
                // The first element must be a boxed PID_DiagramSection, or the cast throws; any
                // further elements are ignored here.
                var diagram = (PID_DiagramSection)userData[0];
                HighlightDiagram(diagram);
            }
            // The base class receives the whole array even when it is null or empty, in which case
            // no highlighting happens.
            base.SetUserData(userData);
        }

        /// <summary>
        /// Highlighs the PID diagram as per the selected diagram type.
        /// </summary>
        /// <param name="diagram">The diagram type.</param>
        internal void HighlightDiagram(PID_DiagramSection diagram)
        {
            // Hiding everything first means a second call with another section does not leave the
            // earlier section's panels shown.
            ClearBorders();
            // A section value with no case below leaves every overlay hidden.
            switch (diagram)
            {
                case PID_DiagramSection.Feedback:
                    grpFeedback.Visible = true;
                    break;
                case PID_DiagramSection.Scaling:
                    grpScaling.Visible = true;
                    break;
                case PID_DiagramSection.Reference:
                    grpReference.Visible = true;
                    break;
                case PID_DiagramSection.ErrorInversion:
                    grpErrorInversion.Visible = true;
                    break;
                case PID_DiagramSection.WakeUp:
                    grpWakeup.Visible = true;
                    break;
                case PID_DiagramSection.Gain:
                    grpGain.Visible = true;
                    break;
                // This section is the only one that shows two panels, the output and the ramp.
                case PID_DiagramSection.PIDOutput:
                    grpOutput.Visible = true;
                    grpRamp.Visible = true;
                    break;
                case PID_DiagramSection.Predictive:
                    grpPredictive.Visible = true;
                    break;
                case PID_DiagramSection.PresetManual:
                    grpPresetManual.Visible = true;
                    break;
                case PID_DiagramSection.AutoManual:
                    grpAutoManual.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Every overlay panel must be listed here, or one shown by an earlier call stays visible.
        /// </summary>
        private void ClearBorders()
        {
            grpFeedback.Visible = false;
            grpScaling.Visible = false;
            grpReference.Visible = false;
            grpErrorInversion.Visible = false;
            grpWakeup.Visible = false;
            grpGain.Visible = false;
            grpOutput.Visible = false;
            grpPredictive.Visible = false;
            grpPresetManual.Visible = false;
            grpAutoManual.Visible = false;
            grpRamp.Visible = false;
        }
    }
}
