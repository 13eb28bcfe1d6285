/*
 * Drives the ATV71 sketchview screens through WinForms. The hoisting test clicks a button on the
 * home screen and polls the wizard's value controls until they show the model's values. It then
 * sets and validates the rated current and waits for the rated power to move to its new value. The
 * PID test hosts the diagram dialog in a plain form and checks which group boxes each section
 * makes visible. Value controls are read and written by reflection through a property named Value,
 * so any control type that has one fits.
 */
using System;
using System.Windows.Forms;
using ParametersManager.Valorizations;
using Xunit;

namespace Tests.Atv71
{
    /// <summary>
    /// The ATV71 sketchview home screen (015) opened from the shipped architecture's catalog: its wizards' pages show
    /// the drive model's values and write the values validated on them; the PID page's diagram dialog highlights the
    /// section it is asked for.
    /// </summary>
    [Collection("Gui")]
    public class Atv71SketchviewTests
    {
        private const string Ram = "ATV71#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#{0}|ATB#Value";

        /// <summary>
        /// Polls up to 200 times, 20 ms apart, for about four seconds in all. It returns the first
        /// control of that name whose Value, converted to a string, equals the expected text. It
        /// returns null if that never happens, and the callers' NotNull asserts turn that into a
        /// failure.
        /// </summary>
        private static Control WaitFor(Control screen, string name, string value)
        {
            for (int wait = 0; wait < 200; wait++)
            {
                Control[] found = screen.Controls.Find(name, true);
                if (found.Length > 0 && value.Equals(Convert.ToString(found[0].GetType().GetProperty("Value").GetValue(found[0], null))))
                {
                    return found[0];
                }
                // Lets queued UI messages run so the wizard's controls can take their values while
                // this thread waits; sleeping alone would not pump them.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return null;
        }

        [Fact]
        public void HoistingWizardPageShowsTheMotorValuesOfTheModelAndWritesTheRatedCurrentAndTheWorkedOutPower()
        {
            Tests.Atv320.SketchViewTests.WithView("ATV71", "ATV71SketchviewHomeScreenView", (screen, kernel, loader) =>
            {
                ((Button)screen.Controls.Find("btnHoisting", true)[0]).PerformClick();

                Control uns = WaitFor(screen, "unsSketchviewUserControl", "400 V");
                Control ncr = WaitFor(screen, "ncrSketchviewUserControl", "15 A");
                Assert.NotNull(uns);
                Assert.NotNull(ncr);
                Assert.NotNull(WaitFor(screen, "fluSketchviewUserControl", "Not cont."));

                // A new rated current is written, and the rated power worked out from it with cos phi.
                ncr.GetType().GetProperty("Value").SetValue(ncr, "20", null);
                // Validation is raised by reflection with a Return key, as if the user pressed
                // Enter, and the test expects it to write NCR into the RAM configuration.
                ncr.GetType().GetMethod("OnValidated", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(ncr, new object[] { new KeyEventArgs(Keys.Return) });
                Assert.Equal("20", ElementPath.GetAttribute(string.Format(Ram, "NCR"), kernel).AsString());
                // Polls NPR until it leaves its former 7.5, for at most 100 rounds. The test pairs
                // 15 A with 7.5 and expects 20 A to give 10.0, checked to one decimal place.
                for (int wait = 0; wait < 100 && ElementPath.GetAttribute(string.Format(Ram, "NPR"), kernel).AsString() == "7.5"; wait++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                Assert.Equal(10.0, Convert.ToDouble(ElementPath.GetAttribute(string.Format(Ram, "NPR"), kernel).AsObject()), 1);
            });
        }

        [Fact]
        public void PidDiagramDialogHighlightsTheSectionItIsGiven()
        {
            using (Form form = new Form())
            {
                ATV71SketchviewHMI.PID.PIDDiagramDialog dialog = new ATV71SketchviewHMI.PID.PIDDiagramDialog();
                form.Controls.Add(dialog);
                // The form is shown first because a WinForms control on an unshown form always
                // reports Visible as false, which would hide the dialog's own choice.
                form.Show();
                dialog.SetUserData(ATV71SketchviewHMI.Shared.PID_DiagramSection.PIDOutput);
                Assert.True(dialog.Controls.Find("grpOutput", true)[0].Visible);
                Assert.True(dialog.Controls.Find("grpRamp", true)[0].Visible);
                Assert.False(dialog.Controls.Find("grpPredictive", true)[0].Visible);

                dialog.SetUserData(ATV71SketchviewHMI.Shared.PID_DiagramSection.Predictive);
                Assert.False(dialog.Controls.Find("grpOutput", true)[0].Visible);
                Assert.True(dialog.Controls.Find("grpPredictive", true)[0].Visible);
            }
        }
    }
}
