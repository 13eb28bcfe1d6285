using System.Windows.Forms;
using ArchitectureLayer.Services;
using ParametersManager.Valorizations;
using Tests.OptionBoards;
using Xunit;

namespace Tests.Atv71
{
    [Collection("Gui")]
    public class Atv71DiagnosticsRunTests
    {
        private const string Synchronized = "ATV71#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

        private static T Find<T>(Form form, string name) where T : Control
        {
            Control[] found = form == null ? new Control[0] : form.Controls.Find(name, true);
            return found.Length > 0 ? (T)found[0] : null;
        }

        /// <summary>
        /// Online, the transistor test launched and confirmed on the safety warning writes its command to the drive's DIAC,
        /// waits for the test's end and reads the drive's result DIAG: the panel shows the test completed with each
        /// transistor passed, and Close is enabled again.
        /// </summary>
        [Fact]
        public void TransistorTestRunsInTheDriveToItsResult()
        {
            using (ShippedDomain atv71 = new ShippedDomain("ATV71"))
            {
                ElementPath.GetAttribute(Synchronized, atv71.Kernel).ChangeFromString(this, "YES");
                GraphicalService panel = atv71.Kernel.ServicesManager.GetRegisterGraphicalService("ATV71Diagnostics.DiagnosticsPanel");
                string status = null;
                string firstTransistor = null;
                int step = 0;
                int ticks = 0;
                Form diagnostics = null;
                using (Timer user = new Timer { Interval = 50 })
                {
                    // The user's steps on the dialogs' thread: the transistor test, Launch, OK on the warning, then the
                    // result once Close is enabled again.
                    user.Tick += (sender, e) =>
                    {
                        Form newest = Application.OpenForms.Count > 0 ? Application.OpenForms[Application.OpenForms.Count - 1] : null;
                        if (++ticks > 600)
                        {
                            user.Stop();
                            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                            {
                                Application.OpenForms[i].Close();
                            }
                        }
                        else if (step == 0 && Find<Button>(newest, "btnTranisitor") != null)
                        {
                            diagnostics = newest;
                            Find<Button>(diagnostics, "btnTranisitor").PerformClick();
                            step = 1;
                        }
                        else if (step == 1 && Find<Button>(diagnostics, "btnLaunch").Enabled)
                        {
                            step = 2;
                            diagnostics.BeginInvoke((MethodInvoker)(() => Find<Button>(diagnostics, "btnLaunch").PerformClick()));
                        }
                        else if (step == 2 && newest != diagnostics && Find<Button>(newest, "buttonOk") != null)
                        {
                            step = 3;
                            Find<Button>(newest, "buttonOk").PerformClick();
                        }
                        else if (step == 3 && newest == diagnostics && Find<Button>(diagnostics, "btnClose").Enabled)
                        {
                            user.Stop();
                            status = Find<Label>(diagnostics, "lblTestStatus").Text;
                            firstTransistor = Find<ListView>(diagnostics, "lstViewBits").Items[0].SubItems[1].Text;
                            Find<Button>(diagnostics, "btnClose").PerformClick();
                        }
                    };
                    user.Start();
                    Assert.True(panel.CreateScreen());
                }

                Assert.Equal("Completed", status);
                Assert.Equal("Pass", firstTransistor);
                // The drive's test ended (DIAC back at 0) with its result in DIAG.
                Assert.Equal(0, atv71.Drive.Registers[7140]);
                Assert.Equal(0xFFFF, atv71.Drive.Registers[7141]);
            }
        }
    }
}
