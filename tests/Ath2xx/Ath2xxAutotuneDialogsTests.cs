using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AKLoaderTechnoLayer;
using ArchitectureLayer.Architecture;
using RENLAVO.SysDev.Architecture;
using Tests.Start;
using Xunit;

namespace Tests.Ath2xx
{
    /// <summary>
    /// Shares the Protocols collection, so xUnit runs it one at a time with the other protocol
    /// tests instead of in parallel.
    /// </summary>
    [Collection("Protocols")]
    public class Ath2xxAutotuneDialogsTests
    {
        /// <summary>
        /// Online and synchronized, the autotune launched from the drive asks its confirmation, sends the start command
        /// (TUN), polls the drive's state (TUS) until it tells the autotune done, and reports it in the result dialog.
        /// </summary>
        [Fact]
        public void AnAutotuneTheDriveFinishesIsReportedInTheResultDialog()
        {
            StartTests.TestFrame frame = new StartTests.TestFrame { Drive = new DriveStandIn.Drive() };
            frame.Drive.Load(Path.Combine(StartTests.RepositoryFolder(), "stubs", "Drive", "stores", "ATH2xx.xml"));
            // Register 9608 starts at 0, so the final check that it reads 1 shows the run wrote
            // it; 9609 is preset to 4 before the launch.
            frame.Drive.Registers[9608] = 0;
            frame.Drive.Registers[9609] = 4;
            AKLoaderTL loader = new AKLoaderTL();
            Assert.True(loader.StartArchi(frame, StartTests.ShippedArchitecture("ATH2xx"), null));
            // The loader keeps its kernel in a private field read here by reflection; if the field
            // name did not match, GetField would give null and GetValue would throw.
            IKernel kernel = (IKernel)typeof(AKLoaderTL).GetField("archiLayer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loader);
            DeviceBrick system = kernel.ElementsProvider.GetElement<DeviceBrick>("ATH2xx#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice");
            string reported = null;
            try
            {
                Assert.Equal(true, system.ProtocolsManager.Connect()[0]);
                system.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value").ChangeFromString(this, "YES");

                Assert.Equal("True", loader.ExecuteAsynchronousService("ATH2xxAutotuneLauncher", ""));
                // Polls at most 100 times, 100 ms apart (about ten seconds), and stops as soon as
                // a result text has been captured.
                for (int wait = 0; wait < 100 && reported == null; wait++)
                {
                    // Takes an array snapshot because pressing OK closes forms, and OpenForms
                    // would change while being enumerated.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.IsHandleCreated && f.Visible).ToArray())
                    {
                        // The confirmation and the result close on OK; the wait box, which closes by itself, is left alone.
                        Control result = form.Controls.Find("resultLabel", true).FirstOrDefault();
                        Button ok = form.Controls.Find("buttonOk", true).Concat(form.Controls.Find("acquitementButton", true)).OfType<Button>().FirstOrDefault();
                        if (ok != null)
                        {
                            // The read and the click run on the form's UI thread through Invoke,
                            // since the test thread does not own these controls.
                            form.Invoke((MethodInvoker)(() =>
                            {
                                reported = result == null ? null : result.Text;
                                ok.PerformClick();
                            }));
                        }
                    }
                    Thread.Sleep(100);
                }

                Assert.StartsWith("Autotune succeeded.", reported);
                Assert.Equal(1, frame.Drive.Registers[9608]);
            }
            finally
            {
                system.ProtocolsManager.Disconnect();
                loader.StopArchi();
            }
        }
    }
}
