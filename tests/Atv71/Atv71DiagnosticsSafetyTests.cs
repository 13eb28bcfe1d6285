/*
 * Drives the ATV71 diagnostics dialog through a transistor test twice: once cancelled at the
 * safety warning and once confirmed. A WinForms timer plays the user on the UI thread while
 * CreateScreen keeps the dialog open. Its tick handler is a step machine over the newest open
 * form. The captured label texts and drive register are asserted after the dialogs close.
 */
using System.Windows.Forms;
using ArchitectureLayer.Services;
using ParametersManager.Valorizations;
using Tests.OptionBoards;
using Xunit;

namespace Tests.Atv71
{
    [Collection("Gui")]
    public class Atv71DiagnosticsSafetyTests
    {
        /// <summary>
        /// This points to the environment's Synchronized flag. Setting it to YES makes the panel
        /// behave as online.
        /// </summary>
        private const string Synchronized = "ATV71#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Returns null both when there is no form and when no control of that name exists, so
            // the tick can probe forms that are still opening.
            Control[] found = form == null ? new Control[0] : form.Controls.Find(name, true);
            return found.Length > 0 ? (T)found[0] : null;
        }

        /// <summary>
        /// Launch in the diagnostics shows the safety warning (SafetyWarningDialogId) with OK and Cancel: Cancel starts
        /// nothing, OK starts the test.
        /// </summary>
        [Fact]
        public void LaunchAsksTheSafetyWarningWhoseCancelStartsNothingAndOkStartsTheTest()
        {
            using (ShippedDomain atv71 = new ShippedDomain("ATV71"))
            {
                // Online as the host brings it (the Launch button is enabled only while synchronized).
                ElementPath.GetAttribute(Synchronized, atv71.Kernel).ChangeFromString(this, "YES");
                GraphicalService panel = atv71.Kernel.ServicesManager.GetRegisterGraphicalService("ATV71Diagnostics.DiagnosticsPanel");
                // These start as null, false or -1, so a step that is never reached fails its
                // assert instead of passing by default.
                string hazard = null;
                bool cancelShown = false;
                string afterCancel = null;
                int driveResultAfterCancel = -1;
                string afterOk = null;
                // The steps are: 0 opens the transistor test, 1 launches, 2 cancels the warning, 3
                // records the status and launches again, 4 confirms with OK, and 5 reads the final
                // status.
                int step = 0;
                int ticks = 0;
                Form diagnostics = null;
                using (Timer user = new Timer { Interval = 50 })
                {
                    // Runs the user's steps on the dialogs' thread: the safety warning is the newest open form.
                    user.Tick += (sender, e) =>
                    {
                        // The most recently opened form is taken to be the warning while one is
                        // up, and the diagnostics dialog otherwise.
                        Form newest = Application.OpenForms.Count > 0 ? Application.OpenForms[Application.OpenForms.Count - 1] : null;
                        // This is chosen before the step advances. Step 2 answers Cancel and every
                        // other step answers OK.
                        Button answer = Find<Button>(newest, step == 2 ? "buttonCancel" : "buttonOk");
                        // 600 ticks × 50 ms gives the 30 s limit.
                        if (++ticks > 600)
                        {
                            // Gives up after 30 s: the windows close (a step not reached fails the asserts).
                            user.Stop();
                            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                            {
                                Application.OpenForms[i].Close();
                            }
                        }
                        else if (step == 0 && Find<Button>(newest, "btnTranisitor") != null)
                        {
                            // The diagnostics form is kept so that later steps can tell it apart
                            // from the warning.
                            diagnostics = newest;
                            Find<Button>(diagnostics, "btnTranisitor").PerformClick();
                            step = 1;
                        }
                        else if ((step == 1 || step == 3) && Find<Button>(diagnostics, "btnLaunch").Enabled)
                        {
                            // Read only on the second launch, after the cancel. The status and
                            // register 7141 (DIAG) show whether the cancelled run did anything.
                            afterCancel = step == 3 ? Find<Label>(diagnostics, "lblTestStatus").Text : null;
                            driveResultAfterCancel = step == 3 ? atv71.Drive.Registers[7141] : -1;
                            step++;
                            // The click is posted rather than made here, so the modal warning it
                            // opens runs after this tick returns and not inside it.
                            diagnostics.BeginInvoke((MethodInvoker)(() => Find<Button>(diagnostics, "btnLaunch").PerformClick()));
                        }
                        else if ((step == 2 || step == 4) && newest != diagnostics && answer != null && answer.Visible)
                        {
                            // The ?? keeps the hazard text from the first warning, and the ||
                            // remembers that Cancel was shown.
                            hazard = hazard ?? Find<Label>(newest, "labelHazard").Text;
                            cancelShown = cancelShown || Find<Button>(newest, "buttonCancel").Visible;
                            step++;
                            answer.PerformClick();
                        }
                        else if (step == 5 && newest == diagnostics && Find<Button>(diagnostics, "btnClose").Enabled)
                        {
                            user.Stop();
                            afterOk = Find<Label>(diagnostics, "lblTestStatus").Text;
                            Find<Button>(diagnostics, "btnClose").PerformClick();
                        }
                    };
                    user.Start();
                    // CreateScreen returns only after the ticks have closed the dialogs, so the
                    // timer has to be started first.
                    Assert.True(panel.CreateScreen());
                }

                Assert.Equal("T-PEC-DANGER001A. 8.1.", hazard);
                Assert.True(cancelShown);
                Assert.Equal("NotLaunched", afterCancel);
                // Cancel sent no test to the drive (a test's command gives its result in DIAG).
                Assert.Equal(0, driveResultAfterCancel);
                // Any status other than NotLaunched shows that OK started the test.
                Assert.NotEqual("NotLaunched", afterOk);
            }
        }
    }
}
