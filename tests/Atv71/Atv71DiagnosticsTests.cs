using System.Windows.Forms;
using ArchitectureLayer.Services;
using ATV71Diagnostics.HMI.TestControls;
using Tests.OptionBoards;
using Xunit;

namespace Tests.Atv71
{
    [Collection("Gui")]
    public class Atv71DiagnosticsTests
    {
        /// <summary>
        /// The diagnostics panel opens by its id on the shipped ATV71 architecture; its presenter initializes from the
        /// model: on the 0.75 kW drive (NCV) the thyristor test's conditions are not met, and offline nothing launches.
        /// </summary>
        [Fact]
        public void DiagnosticsPanelOpensWithTheThyristorTestsConditionsNotMetOnASmallDrive()
        {
            using (ShippedDomain atv71 = new ShippedDomain("ATV71"))
            {
                GraphicalService panel = atv71.Kernel.ServicesManager.GetRegisterGraphicalService("ATV71Diagnostics.DiagnosticsPanel");
                string state = null;
                bool warning = false;
                bool launch = true;
                int ticks = 0;
                using (Timer user = new Timer { Interval = 50 })
                {
                    // Reads the open dialog once its presenter has given the thyristor test's state (or after 10 s), then
                    // closes it.
                    user.Tick += (sender, e) =>
                    {
                        Form dialog = Application.OpenForms.Count > 0 ? Application.OpenForms[Application.OpenForms.Count - 1] : null;
                        Control[] label = dialog != null ? dialog.Controls.Find("lblTestStatus", true) : new Control[0];
                        if (label.Length > 0 && (label[0].Text.Length > 0 || ++ticks > 200))
                        {
                            user.Stop();
                            state = label[0].Text;
                            warning = dialog.Controls.Find("lblThyristorTestCannotLaunchedWarning", true)[0].Visible;
                            launch = dialog.Controls.Find("btnLaunch", true)[0].Enabled;
                            ((Button)dialog.Controls.Find("btnClose", true)[0]).PerformClick();
                        }
                    };
                    user.Start();
                    // A dialog box's screen shows modal as it is created.
                    Assert.True(panel.CreateScreen());
                }

                Assert.Equal("ConditionsNotMet", state);
                Assert.True(warning);
                Assert.False(launch);
            }
        }

        /// <summary>
        /// The test panels draw their result caption ("Bus voltage test result" ...) in an opaque colour, so that it shows.
        /// </summary>
        [Fact]
        public void TestPanelsShowTheirResultCaption()
        {
            foreach (Control panel in new Control[] { new Diagnostic_BusVoltage(null), new Diagnostic_CurrentRating(null), new Diagnostic_IOTest(null), new Diagnostic_LICTest(null), new Diagnostic_Thyristor(null) })
            {
                using (panel)
                {
                    Assert.Equal(255, panel.Controls.Find("lblResult", true)[0].ForeColor.A);
                }
            }
        }
    }
}
