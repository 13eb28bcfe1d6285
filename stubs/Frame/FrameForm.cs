// Stand-in for the host program (the frame): it starts an architecture folder through AKLoaderTL, lists and runs
// its services, shows a graphical service's screen and the log, and on close saves and stops the architecture.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AKLoaderTechnoLayer;
using ArchitectureLayer.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using RENLAVO.SysDev.Architecture;
using KernelInterfaces.Architecture;
using KernelInterfaces.Techno;

namespace Frame
{
    public class FrameForm : Form, AKLoaderTL.IDemoFrame
    {
        private readonly AKLoaderTL loader = new AKLoaderTL();
        private readonly string architectureFolder;
        private readonly string savedDataFile;
        private readonly ListBox graphicalServices = new ListBox();
        private readonly ListBox synchronousServices = new ListBox();
        private readonly ListBox asynchronousServices = new ListBox();
        private readonly TextBox arguments = new TextBox();
        private readonly TextBox result = new TextBox();
        private readonly ListBox log = new ListBox();
        private bool started;
        /// <summary>The system device whose communication the frame connected when it brought the device online.</summary>
        private IDeviceBrick onlineDevice;
        /// <summary>What the connection returned (a Modbus chain's connection id), handed back with the time-out to disconnect.</summary>
        private object[] connected;
        /// <summary>The wait time (ms) between the steps of the synchronized mode's loops, as the states loop fixes its own.</summary>
        private const int SynchroWaitTime = 500;
        /// <summary>Set when the architecture tells that an asynchronous service finished.</summary>
        private readonly System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);

        /// <summary>The device behind the host; its store is read from Drive.xml in the architecture folder when there is one.</summary>
        private readonly DriveStandIn.Drive drive = new DriveStandIn.Drive();

        public FrameForm(string architectureFolder, string savedDataFile)
        {
            this.architectureFolder = architectureFolder;
            this.savedDataFile = savedDataFile;
            if (File.Exists(Path.Combine(architectureFolder, "Drive.xml")))
            {
                drive.Load(Path.Combine(architectureFolder, "Drive.xml"));
            }
            Text = "Frame - " + architectureFolder;
            Size = new Size(1000, 700);

            TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 6 };
            for (int column = 0; column < 3; column++)
            {
                layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3f));
            }
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 40));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 60));

            layout.Controls.Add(new Label { Text = "Graphical services", AutoSize = true }, 0, 0);
            layout.Controls.Add(new Label { Text = "Synchronous services", AutoSize = true }, 1, 0);
            layout.Controls.Add(new Label { Text = "Asynchronous services", AutoSize = true }, 2, 0);
            foreach (ListBox list in new ListBox[] { graphicalServices, synchronousServices, asynchronousServices })
            {
                list.Dock = DockStyle.Fill;
                list.IntegralHeight = false;
            }
            layout.Controls.Add(graphicalServices, 0, 1);
            layout.Controls.Add(synchronousServices, 1, 1);
            layout.Controls.Add(asynchronousServices, 2, 1);

            Button showScreen = new Button { Text = "Show screen", AutoSize = true };
            showScreen.Click += delegate { ShowScreen((string)graphicalServices.SelectedItem); };
            Button runSynchronous = new Button { Text = "Run", AutoSize = true };
            runSynchronous.Click += delegate { RunService((string)synchronousServices.SelectedItem, arguments.Text, false); };
            Button runAsynchronous = new Button { Text = "Start", AutoSize = true };
            runAsynchronous.Click += delegate { RunService((string)asynchronousServices.SelectedItem, arguments.Text, true); };
            layout.Controls.Add(showScreen, 0, 2);
            layout.Controls.Add(runSynchronous, 1, 2);
            layout.Controls.Add(runAsynchronous, 2, 2);

            layout.Controls.Add(new Label { Text = "Arguments", AutoSize = true }, 0, 3);
            arguments.Dock = DockStyle.Fill;
            layout.Controls.Add(arguments, 1, 3);
            layout.SetColumnSpan(arguments, 2);

            layout.Controls.Add(new Label { Text = "Result", AutoSize = true }, 0, 4);
            result.Dock = DockStyle.Fill;
            result.ReadOnly = true;
            layout.Controls.Add(result, 1, 4);
            layout.SetColumnSpan(result, 2);

            log.Dock = DockStyle.Fill;
            log.IntegralHeight = false;
            layout.Controls.Add(log, 0, 5);
            layout.SetColumnSpan(log, 3);

            Controls.Add(layout);
        }

        /// <summary>
        /// Starts the architecture (from the saved data file when there is one) and lists its services.
        /// </summary>
        public bool StartArchitecture()
        {
            string savedData = null;
            if (savedDataFile != null && File.Exists(savedDataFile))
            {
                savedData = File.ReadAllText(savedDataFile);
            }
            started = loader.StartArchi(this, architectureFolder, savedData);
            LogMessage("Frame", "StartArchi returned " + started);
            if (started)
            {
                FillList(graphicalServices, "Graphical", loader.GetGraphicalServices());
                FillList(synchronousServices, "Synchronous", loader.GetSynchronousServices());
                FillList(asynchronousServices, "Asynchronous", loader.GetAsynchronousServices());
            }
            return started;
        }

        /// <summary>
        /// Brings the device online as a host does when the user goes online: the system device's communication
        /// (its protocol chain) is connected, the Environment's connection and synchronization states are set, the
        /// command of the device is granted to the user and the system device's loops of the synchronized mode are started.
        /// The techno layer gives a host no entry for it, so the frame reaches the kernel as the tests do.
        /// </summary>
        public void GoOnline()
        {
            IKernel kernel = (IKernel)typeof(AKLoaderTL).GetField("archiLayer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loader);
            string systemDevice = kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.";
            onlineDevice = kernel.ElementsProvider.GetElement<IDeviceBrick>(systemDevice + "DD.SystemDevice");
            // Connected with the user's connection information, as the program's services connect (a Modbus chain takes its address).
            connected = onlineDevice.ProtocolsManager.Connect(onlineDevice.ProtocolsManager.GetUserConnectionInfoAsObjects());
            string states = systemDevice + "CD.ExtraData.ParameterModel|MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#";
            ElementPath.GetAttribute(states + "ConnexionStatus|ATB#value", kernel).ChangeFromString(this, "ONLINE");
            ElementPath.GetAttribute(states + "Synchronized|ATB#value", kernel).ChangeFromString(this, "YES");
            LogMessage("Frame", "Online: connect returned " + (connected != null && connected.Length != 0 ? connected[0] : null));
            // What the host grants: the user may take the command of the device (the command panel's Connect).
            IAttribute activeCommandAllowed = ElementPath.GetAttribute(systemDevice + "CD.ExtraData.ParameterModel|MDL#Environment|CFG#ATVCommandState|PRM#State_ActiveCommandAllowed|ATB#command.state", kernel);
            if (activeCommandAllowed != null)
            {
                activeCommandAllowed.ChangeFromString(this, bool.TrueString);
            }
            // The system device's loops of the synchronized mode, started with the wait time between their steps
            // (the techno layer hands a service its arguments as a string, and the loops take an int).
            foreach (string loop in new string[] { "ParametersSynchro", "StatesSynchro" })
            {
                if (onlineDevice.AsynchronousServiceExists(loop))
                {
                    LogMessage("Frame", "Online: " + loop + " started " + onlineDevice.ExecuteAsynchronousDeviceService(loop, null, SynchroWaitTime));
                }
            }
        }

        private void FillList(ListBox list, string kind, List<string> services)
        {
            list.Items.Clear();
            services.Sort();
            foreach (string service in services)
            {
                list.Items.Add(service);
            }
            LogMessage("Services", kind + " services: " + string.Join(", ", services.ToArray()));
        }

        public void RunService(string serviceId, string serviceArguments, bool asynchronous)
        {
            if (!started || string.IsNullOrEmpty(serviceId))
            {
                return;
            }
            string serviceResult = asynchronous
                ? loader.ExecuteAsynchronousService(serviceId, serviceArguments)
                : loader.ExecuteInternalService(serviceId, serviceArguments);
            result.Text = serviceResult;
            LogMessage("Service", serviceId + "(" + serviceArguments + ") = " + serviceResult);
        }

        /// <summary>
        /// Prints the table a ...TableToPrint service gives for the arguments into a PDF file.
        /// </summary>
        public void PrintTable(string serviceId, string serviceArguments, string pdfFile)
        {
            if (!started)
            {
                return;
            }
            string table = loader.ExecuteInternalService(serviceId, serviceArguments);
            TablePrinter.Write(table, pdfFile);
            LogMessage("Print", serviceId + "(" + serviceArguments + ") printed into " + pdfFile);
        }

        /// <summary>
        /// Runs a service as listed (synchronous or asynchronous); an asynchronous one that started is waited for,
        /// up to a minute, until the architecture tells that it finished. The frame's window is not pumped meanwhile:
        /// under Mono, a dialog that the service shows on its own thread waits for X events of its windows (a tree
        /// that expands scrolls and waits for its exposure), which the frame's pump could take first. The wait goes on
        /// while a dialog of the service waits for the user (the login at connection): under Mono the frame stays
        /// disabled while that dialog is shown and ignores a close asked meanwhile (--close).
        /// </summary>
        public void RunServiceToEnd(string serviceId, string serviceArguments)
        {
            bool asynchronous = asynchronousServices.Items.Contains(serviceId);
            finished.Reset();
            RunService(serviceId, serviceArguments, asynchronous);
            if (asynchronous && result.Text == bool.TrueString)
            {
                while (!finished.WaitOne(TimeSpan.FromMinutes(1)) && DialogShown())
                {
                }
            }
        }

        private static bool DialogShown()
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form.Modal)
                {
                    return true;
                }
            }
            return false;
        }

        public void ShowScreen(string serviceId)
        {
            if (!started || string.IsNullOrEmpty(serviceId))
            {
                return;
            }
            IScreen screen = loader.GetGraphicalServiceScreen(serviceId);
            LogMessage("Screen", serviceId + (screen == null ? " gives no screen" : " gives a screen"));
            if (screen != null)
            {
                new ScreenWindow(serviceId, screen).Show(this);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (started)
            {
                // The project is saved with its screens still open (a screen's state may be part of it);
                // the screens are then released while the architecture still runs.
                string savedData = loader.Save();
                LogMessage("Frame", "Save returned " + (savedData ?? "").Length + " characters");
                if (savedDataFile != null && !string.IsNullOrEmpty(savedData))
                {
                    File.WriteAllText(savedDataFile, savedData);
                }
                foreach (Form screenWindow in OwnedForms)
                {
                    screenWindow.Close();
                }
                if (onlineDevice != null)
                {
                    onlineDevice.ProtocolsManager.Disconnect(connected[0], onlineDevice.ProtocolsManager.GetUserConnectionInfoAsObjects()[1]);
                }
                started = false;
            }
            // Also after a start that failed: it leaves the kernel created (its message executor's thread runs).
            LogMessage("Frame", "StopArchi returned " + loader.StopArchi());
            base.OnFormClosing(e);
        }

        #region AKLoaderTL.IDemoFrame

        public void LogMessage(string messageGroup, string s)
        {
            string line = "[" + messageGroup + "] " + s;
            if (messageGroup == "Service" && s.StartsWith("Asynchronous service "))
            {
                finished.Set();
            }
            Console.WriteLine(line);
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(new Action(() => ShowLogLine(line)));
            }
            else
            {
                ShowLogLine(line);
            }
        }

        /// <summary>
        /// The newest line comes first, so the log's view stays at its top and never scrolls: under Mono, a scroll
        /// waits for an X event that a dialog of the architecture, running its own message loop on a service
        /// thread (the login dialog at connection), can take first, and the frame would wait forever.
        /// </summary>
        private void ShowLogLine(string line)
        {
            log.Items.Insert(0, line);
        }

        /// <summary>
        /// The communication requests of the protocols go to the device behind the host: here the
        /// drive stand-in (stubs/Drive). This is the single place where the frame hands them on.
        /// They are logged on standard output only: a connection polls the drive many times a second,
        /// and under Mono appending that many lines to the window while a dialog runs its own message
        /// loop on a service thread can hang the X11 driver.
        /// </summary>
        public string ExecuteExternalService(string serviceId, string arguments)
        {
            Console.WriteLine("[ExternalService] " + serviceId + " : " + arguments);
            if (serviceId == RENLAVO.ProtMgr.Communication.PhysicalProtocol.COMMUNICATION_SERVICE_ID)
            {
                string answer = drive.Execute(arguments);
                Console.WriteLine("[ExternalService] answer : " + answer);
                return answer;
            }
            return "<Error type=\"notSupported\"/>";
        }

        #endregion
    }

    /// <summary>
    /// Window of the host that holds a screen of a graphical service.
    /// </summary>
    public class ScreenWindow : Form, IScreenContainer
    {
        private readonly IScreen screen;

        public ScreenWindow(string serviceId, IScreen screen)
        {
            this.screen = screen;
            Text = serviceId;
            Size = new Size(800, 600);
            Control control = screen as Control;
            if (control != null)
            {
                // The window takes the size the screen's panel is designed for.
                ClientSize = control.Size;
                control.Dock = DockStyle.Fill;
                Controls.Add(control);
            }
            screen.Display(this, string.Empty);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            screen.Releasing();
            base.OnFormClosing(e);
        }

        public void OnReadyToRelease()
        {
        }

        public bool RequestToReleaseScreen()
        {
            BeginInvoke(new Action(Close));
            return true;
        }
    }
}
