using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AKLoaderTechnoLayer;
using ArchitectureLayer.Architecture;
using ParametersManager.Architecture;
using SafetyUtils;
using Tests.Start;
using Xunit;

namespace Tests.Safety
{
    [Collection("Protocols")]
    public partial class OnlineSafetyTests : IDisposable
    {
        private const string States = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#";
        private readonly AKLoaderTL loader = new AKLoaderTL();
        private readonly StartTests.TestFrame frame = new StartTests.TestFrame { Drive = new DriveStandIn.Drive() };
        private readonly IKernel kernel;
        private readonly StatesManager states;
        private readonly List<string> shown = new List<string>();
        /// <summary>What the user types in the password boxes, by box, in the order the windows ask for it.</summary>
        private readonly Dictionary<string, Queue<string>> typed = new Dictionary<string, Queue<string>>();
        private readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sfty");

        /// <summary>
        /// The shipped ATV320 architecture with its drive online as the host brings it online (nothing in the program
        /// does): its system protocol (IOC over Modbus) connected, the connection and synchronization states set.
        /// </summary>
        public OnlineSafetyTests()
        {
            frame.Drive.Load(Path.Combine(StartTests.RepositoryFolder(), "stubs", "Drive", "stores", "ATV320.xml"));
            Assert.True(loader.StartArchi(frame, StartTests.ShippedArchitecture("ATV320"), null));
            kernel = (IKernel)typeof(AKLoaderTL).GetField("archiLayer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loader);
            states = new StatesManager(kernel);
            Assert.Equal(true, states.SystemDeviceBrick.ProtocolsManager.Connect()[0]);
            ParametersManagerBrick environment = kernel.ElementsProvider.GetElement<ParametersManagerBrick>("ATV320#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel");
            environment.parameterManagerPort.GetAttribute(States + "ConnexionStatus|ATB#value").ChangeFromString(this, "ONLINE");
            environment.parameterManagerPort.GetAttribute(States + "Synchronized|ATB#value").ChangeFromString(this, "YES");
        }

        /// <summary>
        /// Runs a service and answers each window it opens as the user does: the file dialog gets the file, the password
        /// box the password (the duplication password when copying to the drive), then OK.
        /// </summary>
        private object[] Run(string serviceId, params object[] arguments)
        {
            Timer answer = new Timer { Interval = 200 };
            answer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (form == null)
                {
                    return;
                }
                shown.Add(form.Text + ": " + string.Join(" ", Descendants(form).Where(c => !(c is Button) && c.Text.Length > 0).Select(c => c.Text)));
                foreach (Control name in form.Controls.Find("fileNameCombo", true))
                {
                    name.Text = file;
                }
                foreach (Control password in form.Controls.Find("txtEnterPassword", true).Where(c => c.Visible))
                {
                    password.Text = form.Text.Contains("PC to DEVICE") ? "49157" : "1234";
                }
                foreach (KeyValuePair<string, Queue<string>> field in typed)
                {
                    foreach (Control box in form.Controls.Find(field.Key, true).Where(c => c.Visible && field.Value.Count > 0))
                    {
                        box.Text = field.Value.Dequeue();
                    }
                }
                Button ok = Descendants(form).OfType<Button>().FirstOrDefault(b => b.Visible && (b.Name == "btnOk" || b.Name == "btnOK" || b.Name == "buttonOk" || b.Name == "okButton"))
                    ?? Descendants(form).OfType<Button>().FirstOrDefault(b => b.Visible);
                // Clicked once this tick has ended: a click that opens a message box (a confirmation) waits in it, and
                // under Mono the timer does not tick again while its tick runs.
                form.BeginInvoke((MethodInvoker)ok.PerformClick);
            };
            answer.Start();
            try
            {
                return kernel.ServicesManager.ExecuteInternalService(serviceId, arguments);
            }
            finally
            {
                answer.Stop();
            }
        }

        /// <summary>Clicks a button of the safety screen.</summary>
        private void Click(string button)
        {
            Run("SafetyServicesManager", states, new Button { Name = button });
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                {
                    yield return grandChild;
                }
            }
        }

        /// <summary>
        /// Copy from DEVICE to PC writes the drive's safety parameters into a clone file; after a safety value changed in
        /// the drive, Copy from PC to DEVICE with that file writes the clone's values back and marks the drive safe.
        /// </summary>
        [Fact]
        public void TheCloneFileOfTheDriveSafetyParametersIsTransferredBackToTheDrive()
        {
            Click("btnCreateConf");
            frame.Drive.Registers[15363] = 99;
            Click("btnDuplicate");

            Assert.True(File.Exists(file));
            Assert.Equal(150, frame.Drive.Registers[15363]);
            Assert.Equal("SAFE", states.safetyStatusAttr.AsString());
        }

        /// <summary>Copy from PC to DEVICE takes the drive's own safety password (1234), which the drive judges.</summary>
        [Fact]
        public void TheCloneFileIsTransferredBackWithTheDriveSafetyPassword()
        {
            Click("btnCreateConf");
            frame.Drive.Registers[15363] = 99;
            typed["txtEnterPassword"] = new Queue<string>(new[] { "1234", "1234", "1234", "1234" });
            Click("btnDuplicate");

            Assert.Equal(150, frame.Drive.Registers[15363]);
            Assert.Equal("SAFE", states.safetyStatusAttr.AsString());
        }

        [Fact]
        public void AFileThatIsNotACloneIsRefusedWithTheImportError()
        {
            File.WriteAllText(file, "SLSP : 15363 : 63");

            Click("btnDuplicate");

            Assert.Equal("Invalidfile: ", shown.Last());
            Assert.Equal(150, frame.Drive.Registers[15363]);
            Assert.Equal("NO", states.safetyStatusAttr.AsString());
        }

        /// <summary>
        /// In synchronized mode, with the brake mode at level and the drive not injecting, the disconnect command's check
        /// warns with the safety dialog, once per session (the services it gates start a new one).
        /// </summary>
        [Fact]
        public void TheDisconnectCheckWarnsOnceWithTheSafetyDialogWhenTheBrakeModeIsLevel()
        {
            kernel.ElementsProvider.GetElement<ParametersManagerBrick>("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel").parameterManagerPort.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#TCT|ATB#Value").ChangeFromString(this, "LEL");
            Run("CheckIsServiceAuthorized", "Configuration1Service", null);

            Run("CheckIsServiceAuthorized", "DisconnectCommandService", null);
            Run("CheckIsServiceAuthorized", "DisconnectCommandService", null);

            Assert.Contains("The drive will be disconnected.", shown.Single());
        }

        public void Dispose()
        {
            states.SystemDeviceBrick.ProtocolsManager.Disconnect();
            loader.StopArchi();
            File.Delete(file);
        }
    }
}
