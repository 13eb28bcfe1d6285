/*
 * Drives the device view's screens in a real WinForms form against a ShippedDomain kernel, then
 * checks both the controls and the model attributes read back through ElementPath. Each test
 * builds its domain and form in using blocks and calls Show to create and display a view, with
 * this class as the IScreenContainer. It then works the controls (combo box, OK and Cancel, grid
 * edits, mouse clicks) and pumps the message loop with Application.DoEvents so queued UI work has
 * run before asserting. Asynchronous results are awaited with bounded Sleep and DoEvents polling
 * loops, and releaseRequested is the one state the container callbacks share with the tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ArchitectureLayer.Services;
using DeviceView.TabsPanel.MonitoringPanel;
using DeviceView.TabsPanel.MonitoringPanel.SubPanels;
using ExtGUILibrary.Panels;
using GUILibrary.Controls.Monitoring;
using KernelInterfaces.Architecture;
using KernelInterfaces.Techno;
using ParametersManager.Valorizations;
using RENLAVO.ParametersList.Panel;
using RENLAVO.SysDev.Architecture;
using UIMessagesLibrary.UISpecificMessages;
using Xunit;

namespace Tests.DeviceViewPanels
{
    /// <summary>
    /// The device view's jobs on the shipped architectures, with the drive stand-in behind the frame: the view
    /// and its topology step, the parameter list, the monitoring and Operate tabs.
    /// </summary>
    [Collection("Protocols")]
    public class DeviceViewJobsTests : IScreenContainer
    {
        /// <summary>
        /// Composite format for a drive parameter's Value attribute in the RAM configuration, where
        /// {0} is the domain id and {1} the parameter code; for example, Format(Drive, "ATV71",
        /// "ACC") gives the path read back after the grid edits.
        /// </summary>
        private const string Drive = "{0}#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#{1}|ATB#Value";
        /// <summary>
        /// Format for the system device's Synchronized applicative state, with {0} taking the
        /// domain id. The online tests write YES to it before showing a view whose edits are then
        /// expected to reach the drive.
        /// </summary>
        private const string Synchronized = "{0}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

        /// <summary>
        /// Set only by RequestToReleaseScreen. xUnit creates a fresh instance for each test, so the
        /// flag starts false in every test and records only whether that test's screen asked to be
        /// released.
        /// </summary>
        private bool releaseRequested;

        /// <summary>A view's screen in a shown form, displayed with this test as its container.</summary>
        internal Control Show(Tests.OptionBoards.ShippedDomain domain, string viewId, Form form)
        {
            // CreateScreen must succeed before LastScreen holds the control to host.
            GraphicalService view = domain.Kernel.ServicesManager.GetRegisterGraphicalService(viewId);
            Assert.True(view.CreateScreen());
            Control screen = (Control)view.LastScreen;
            // The form is sized to the screen before docking, so Fill then matches the screen's
            // own size rather than the form's default client area.
            form.ClientSize = screen.Size;
            screen.Dock = DockStyle.Fill;
            form.Controls.Add(screen);
            // Showing the form first creates the control handles before Display runs. Passing this
            // as the container routes release requests to this class's IScreenContainer methods.
            form.Show();
            ((IScreen)screen).Display(this, "");
            // Runs pending messages so that any work the screen queued while displaying has
            // completed before the caller asserts.
            Application.DoEvents();
            return screen;
        }

        /// <summary>
        /// Searches the whole subtree by control name. Single throws if the name is absent or
        /// appears twice, so a renamed or duplicated control fails at the lookup.
        /// </summary>
        private static T Find<T>(Control control, string name) where T : Control
        {
            return (T)control.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Flattens the control tree depth-first, each child followed by its own descendants,
        /// without including the control passed in. It is used where a control has no name to find
        /// it by, such as the one ComboBox under topologyControl.
        /// </summary>
        private static IEnumerable<Control> All(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));
        }

        /// <summary>
        /// The view starts on its topology step, with the main layout hidden and OK disabled.
        /// Picking index 1 (ATV71HU15N4 in the listed order) and clicking OK must show the five
        /// tabs and write that reference into the system's Topology model, without any release
        /// request.
        /// </summary>
        [Fact]
        public void DeviceViewOpensOnItsTopologyStepWhoseOKRevealsTheViewWithTheChosenTopology()
        {
            using (Tests.OptionBoards.ShippedDomain atv71 = new Tests.OptionBoards.ShippedDomain("ATV71"))
            using (Form form = new Form())
            {
                Control screen = Show(atv71, "DeviceView", form);
                Button ok = Find<Button>(screen, "psButtonOK");
                ComboBox reference = All(Find<Control>(screen, "topologyControl")).OfType<ComboBox>().Single();
                Assert.False(Find<Control>(screen, "mainTableLayoutPanel").Visible);
                Assert.Equal(new object[] { "ATV71H075M3", "ATV71HU15N4", "ATV71HU22N4" }, reference.Items.Cast<object>());
                Assert.False(ok.Enabled);

                reference.SelectedIndex = 1;
                // DoEvents after the click lets the view leave the topology step before the
                // visibility checks run.
                ok.PerformClick();
                Application.DoEvents();

                Assert.True(Find<Control>(screen, "mainTableLayoutPanel").Visible);
                Assert.True(Find<Control>(screen, "DeviceView_IdentificationPanel").Visible);
                Assert.Equal(new[] { "Identification", "Parameters list", "Monitoring", "Operate", "Fault" }, Find<TabControl>(screen, "tabControl").TabPages.Cast<TabPage>().Select(page => page.Text));
                Assert.True(Find<Control>(screen, "CommandPanel").Visible);
                Assert.Equal("ATV71HU15N4", ElementPath.GetAttribute("ATV71#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Reference", atv71.Kernel).AsString());
                Assert.False(releaseRequested);
            }
        }

        [Fact]
        public void TopologyStepStaysOnOKWhenTheTopologyFailsToApply()
        {
            // The folder callback rewrites Views.xml so the topology panel uses
            // FailingTopologyBusinessPresenter from this assembly. Because that presenter answers
            // every action with Success = false, OK must leave the topology step showing and the
            // main layout hidden.
            using (Tests.OptionBoards.ShippedDomain atv71 = new Tests.OptionBoards.ShippedDomain("ATV71", folder =>
            {
                string views = System.IO.Path.Combine(folder, "data", "GUI", "Views.xml");
                // Replace acts only on this exact attribute text, including its spacing and
                // attribute order.
                System.IO.File.WriteAllText(views, System.IO.File.ReadAllText(views).Replace("presenterAssemblyName=\"ArchitectureLayer.dll\" presenterClassName=\"GUIDeviceLibrary.TopologyPanel.TopologyBusinessPresenter\"",
                    "presenterAssemblyName=\"Tests.dll\" presenterClassName=\"" + typeof(FailingTopologyBusinessPresenter).FullName + "\""));
            }))
            using (Form form = new Form())
            {
                Control screen = Show(atv71, "DeviceView", form);
                All(Find<Control>(screen, "topologyControl")).OfType<ComboBox>().Single().SelectedIndex = 1;

                Find<Button>(screen, "psButtonOK").PerformClick();
                Application.DoEvents();

                Assert.True(Find<Control>(screen, "topologyControl").Visible);
                Assert.False(Find<Control>(screen, "mainTableLayoutPanel").Visible);
            }
        }

        [Fact]
        public void CancelInTheTopologyStepUnloadsTheDeviceView()
        {
            // Cancel on the topology step must reach RequestToReleaseScreen. The flag is checked
            // straight after PerformClick, so the request is expected within the click itself, and
            // the main layout must never have been shown.
            using (Tests.OptionBoards.ShippedDomain ath2xx = new Tests.OptionBoards.ShippedDomain("ATH2xx"))
            using (Form form = new Form())
            {
                Control screen = Show(ath2xx, "DeviceView", form);

                Find<Button>(screen, "psButtonCancel").PerformClick();

                Assert.True(releaseRequested);
                Assert.False(Find<Control>(screen, "mainTableLayoutPanel").Visible);
            }
        }

        [Fact]
        public void ParametersListEditWritesTheModelAndRefusesAValueOutOfRange()
        {
            // The first row of All parameters is expected to be ACC with value 30. Its Value cell
            // then gets two edits: 45 is accepted and 10000 must be refused, so both the model and
            // the cell still read 45 at the end.
            using (Tests.OptionBoards.ShippedDomain atv71 = new Tests.OptionBoards.ShippedDomain("ATV71"))
            using (Form form = new Form())
            {
                // The view's screen holds the ParametersListPanel as its first child control.
                ParametersListPanel screen = (ParametersListPanel)Show(atv71, "DeviceView.TabsPanel.ParametersListView", form).Controls[0];
                var tree = screen.TreeViewList.Single();
                // Selecting the All parameters node makes CurrentSelectedPanel the GridPanel whose
                // grid lists the parameters.
                tree.SelectNode(tree.NodeList.First(node => node.Text == "All parameters"));
                DataGridView grid = ((GridPanel)screen.CurrentSelectedPanel).Grid;
                Assert.Equal(new object[] { "ACC", "Acceleration", "30" }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(cell => cell.Value));

                foreach (string entered in new[] { "45", "10000" })
                {
                    // Each pass re-selects the cell and runs a full BeginEdit and EndEdit cycle,
                    // so the second value is validated on its own just like the first.
                    grid.CurrentCell = grid.Rows[0].Cells["Value"];
                    grid.BeginEdit(false);
                    grid.EditingControl.Text = entered;
                    grid.EndEdit();
                }

                Assert.Equal("45", ElementPath.GetAttribute(string.Format(Drive, "ATV71", "ACC"), atv71.Kernel).AsString());
                Assert.Equal("45", grid.Rows[0].Cells["Value"].Value);
            }
        }

        /// <summary>Online as the frame brings the drive online; the drive takes the first value and refuses the second.</summary>
        [Theory]
        [InlineData("ATV320", "LSP", 3105, "12", "600")]
        [InlineData("ATV71", "ACC", 9001, "45", "4000")]
        public void ParametersListEditWhileSynchronizedGoesIntoTheDriveWhoseRefusalIsReportedByTheErrorMessage(string domainId, string code, int address, string taken, string refused)
        {
            // The system's protocols are connected with the user connection info and Synchronized
            // is set to YES before the view is shown. The accepted value must land in
            // domain.Drive's register at the given address (12 at 3105 for LSP on ATV320), and the
            // refused value must raise a message containing "did not take the value".
            using (Tests.OptionBoards.ShippedDomain domain = new Tests.OptionBoards.ShippedDomain(domainId))
            using (Form form = new Form())
            using (System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                IDeviceBrick system = domain.Kernel.ElementsProvider.GetElement<IDeviceBrick>(domainId + "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice");
                Assert.NotEmpty(system.ProtocolsManager.Connect(system.ProtocolsManager.GetUserConnectionInfoAsObjects()));
                ElementPath.GetAttribute(string.Format(Synchronized, domainId), domain.Kernel).ChangeFromString(this, "YES");
                ParametersListPanel screen = (ParametersListPanel)Show(domain, "DeviceView.TabsPanel.ParametersListView", form).Controls[0];
                var tree = screen.TreeViewList.Single();
                tree.SelectNode(tree.NodeList.First(node => node.Text == "All parameters"));
                DataGridView grid = ((GridPanel)screen.CurrentSelectedPanel).Grid;
                string shown = null;
                answer.Tick += delegate
                {
                    // The latest visible modal form is taken as the error message. When none is
                    // open, the tick does nothing.
                    Form message = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                    if (message != null)
                    {
                        // Joins the text of each errorMessageMain control found. If no dialog ever
                        // appears, shown stays null and the final Contains assertion fails.
                        shown = string.Join(" ", message.Controls.Find("errorMessageMain", true).Select(c => c.Text));
                        message.Close();
                    }
                };
                answer.Start();

                foreach (string entered in new[] { taken, refused })
                {
                    // The row is located by the code in its first cell, so one loop serves both
                    // LSP on ATV320 and ACC on ATV71.
                    grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(row => (string)row.Cells[0].Value == code).Cells["Value"];
                    grid.BeginEdit(false);
                    grid.EditingControl.Text = entered;
                    grid.EndEdit();
                }

                // The register is compared with the parsed text; for example, "45" must equal
                // register 9001 for ATV71.
                Assert.Equal(int.Parse(taken), domain.Drive.Registers[(ushort)address]);
                Assert.Contains("did not take the value", shown);
            }
        }

        /// <summary>ATV71's parameters loop reads the list's LCR; the shown list repaints with the value it brings.</summary>
        [Fact]
        public void ParametersListRepaintsWithTheValueTheParametersLoopReadsFromTheDrive()
        {
            // Paint calls are counted only after a first DoEvents, so the list's initial paint is
            // excluded. Register 3204 is then set to 4321 and ParametersSynchro is started; the
            // poll waits up to 100 × 100 ms until the grid has repainted and LCR reads 4321 in the
            // model.
            using (Tests.OptionBoards.ShippedDomain domain = new Tests.OptionBoards.ShippedDomain("ATV71"))
            using (Form form = new Form())
            {
                IDeviceBrick system = domain.Kernel.ElementsProvider.GetElement<IDeviceBrick>("ATV71#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice");
                ParametersListPanel screen = (ParametersListPanel)Show(domain, "DeviceView.TabsPanel.ParametersListView", form).Controls[0];
                var tree = screen.TreeViewList.Single();
                tree.SelectNode(tree.NodeList.First(node => node.Text == "All parameters"));
                DataGridView grid = ((GridPanel)screen.CurrentSelectedPanel).Grid;
                int paints = 0;
                grid.Paint += delegate { paints++; };
                Application.DoEvents();
                paints = 0;
                // Written straight into domain.Drive's registers rather than the model, so the
                // value can reach the LCR attribute only through the parameters loop started next.
                domain.Drive.Registers[3204] = 4321;

                Assert.True(system.ExecuteAsynchronousDeviceService("ParametersSynchro", null, 100));
                // The loop stops early only when both hold: at least one repaint and the new LCR
                // value. After about ten seconds it gives up, and the two assertions below show
                // which condition was not met.
                for (int wait = 0; wait < 100 && (paints == 0 || ElementPath.GetAttribute(string.Format(Drive, "ATV71", "LCR"), domain.Kernel).AsString() != "4321"); wait++)
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                }

                Assert.Equal("4321", ElementPath.GetAttribute(string.Format(Drive, "ATV71", "LCR"), domain.Kernel).AsString());
                Assert.NotEqual(0, paints);
            }
        }

        [Fact]
        public void MonitoringShowsTheDriveValueOfTheSelectedNodeWhileOperateMonitoringServiceRuns()
        {
            // The drive's protocol is connected and the system marked synchronized, then the
            // Output frequency node is selected and its dynamic panel clicked. The panel's digital
            // display starts at 0, must reach 500 within about five seconds while
            // OperateMonitoringServiceManager runs, and LCR must read 12 in the model.
            using (Tests.OptionBoards.ShippedDomain atv320 = new Tests.OptionBoards.ShippedDomain("ATV320"))
            using (Form form = new Form())
            {
                IDeviceBrick drive = atv320.Kernel.ElementsProvider.GetElement<IDeviceBrick>("ATV320#DEV#Drive#DeviceModule.DD.Device");
                // Online as the host brings the drive online: its system protocol connected, the system synchronized.
                Assert.Equal(true, drive.ProtocolsManager.Connect()[0]);
                ElementPath.GetAttribute(string.Format(Synchronized, "ATV320"), atv320.Kernel).ChangeFromString(this, "YES");
                MonitoringPanel screen = (MonitoringPanel)Show(atv320, "DeviceView.TabsPanel.MonitoringView", form).Controls[0];
                var tree = screen.TreeViewList.Single();
                tree.SelectNode(tree.NodeList.First(node => node.Text == "Output frequency"));
                MonitoringDynamicPanel panel = (MonitoringDynamicPanel)screen.CurrentSelectedPanel;
                // OnMouseClick is protected on Control, so it is invoked by reflection to give the
                // panel a left click at (10, 10). After that click the panel must hold exactly one
                // PSDigitalDisplay.
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0) });
                PSDigitalDisplay display = All(panel).OfType<PSDigitalDisplay>().Single();
                Assert.Equal("0", display.Value);

                Assert.Equal(true, drive.ExecuteSynchronousDeviceService("OperateMonitoringServiceManager", new object[0])[0]);
                for (int wait = 0; wait < 50 && display.Value == "0"; wait++)
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                }
                // The service is ended after the poll whether or not the display changed, and the
                // assertions come after that.
                drive.EndSynchronousDeviceService("OperateMonitoringServiceManager", new object[0]);

                Assert.Equal("500", display.Value);
                Assert.Equal("12", ElementPath.GetAttribute(string.Format(Drive, "ATV320", "LCR"), atv320.Kernel).AsString());
            }
        }

        [Fact]
        public void Atv320OperateTabShowsTheModelValuesOfItsTilesAndTheirChanges()
        {
            // Operate tiles show model values with their unit. Some tile must read 0 Hz at first,
            // and after RFR is set to 350 in the model some tile must read 350 Hz within about one
            // second (20 × 50 ms).
            using (Tests.OptionBoards.ShippedDomain atv320 = new Tests.OptionBoards.ShippedDomain("ATV320"))
            using (Form form = new Form())
            {
                Control screen = Show(atv320, "DeviceView.TabsPanel.OperateView", form);
                Assert.Contains("0 Hz", All(screen).OfType<Operate.HMIControls.MonitoringParameterControl>().Select(tile => tile.Value));

                ElementPath.GetAttribute(string.Format(Drive, "ATV320", "RFR"), atv320.Kernel).ChangeFromString(this, "350");
                for (int wait = 0; wait < 20 && !All(screen).OfType<Operate.HMIControls.MonitoringParameterControl>().Any(tile => tile.Value == "350 Hz"); wait++)
                {
                    Thread.Sleep(50);
                    Application.DoEvents();
                }

                Assert.Contains("350 Hz", All(screen).OfType<Operate.HMIControls.MonitoringParameterControl>().Select(tile => tile.Value));
            }
        }

        /// <summary>
        /// No test observes this callback, so it does nothing.
        /// </summary>
        void IScreenContainer.OnReadyToRelease()
        {
        }

        /// <summary>
        /// Records the request and grants it by returning true. The Cancel test asserts this flag,
        /// and the topology OK test asserts that it stays false.
        /// </summary>
        bool IScreenContainer.RequestToReleaseScreen()
        {
            releaseRequested = true;
            return true;
        }
    }

    /// <summary>The topology step's presenter, whose system device fails to apply the edited topology.</summary>
    public class FailingTopologyBusinessPresenter : GUIDeviceLibrary.TopologyPanel.TopologyBusinessPresenter
    {
        /// <summary>
        /// Any PerformActionRqst gets a failed PerformActionRsp carrying the same ActionId and this
        /// presenter's panelId. Every other request goes to the base presenter, so the panel still
        /// loads and lists its topology choices.
        /// </summary>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            PerformActionRqst performAction = request as PerformActionRqst;
            return performAction != null ? new PerformActionRsp(panelId) { ActionId = performAction.ActionId, Success = false } : base.TreatCurrentRequest(request);
        }
    }
}
