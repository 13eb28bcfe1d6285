/*
 * Starts a shipped domain's architecture through AKLoaderTL with this class as the demo frame. It
 * reads the kernel from the loader's private archiLayer field by reflection, creates a registered
 * graphical service's screen, hosts it in a form and checks what it shows. Log collects the
 * frame's messages so a failed start reports them. xUnit builds a new instance for each test, so
 * each test calls Start itself, and Dispose stops that test's architecture.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AKLoaderTechnoLayer;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using ExtGUILibrary.Panels;
using RENLAVO.ParametersList.Panel;
using Xunit;

namespace Tests.DeviceViewPanels
{
    [Collection("Protocols")]
    public class DeviceViewTests : AKLoaderTL.IDemoFrame, IDisposable
    {
        /// <summary>
        /// One loader per test instance; Dispose stops whatever it started.
        /// </summary>
        private readonly AKLoaderTL loader = new AKLoaderTL();
        private IKernel kernel;
        /// <summary>
        /// Filled by LogMessage and joined into the failure message when StartArchi fails.
        /// </summary>
        private readonly List<string> log = new List<string>();

        /// <summary>
        /// The shipped architecture folder of a domain, started as the frame starts it.
        /// </summary>
        private void Start(string domainId)
        {
            // Asks the start tests for the folder of the domain as shipped.
            string folder = Tests.Start.StartTests.ShippedArchitecture(domainId);
            Assert.True(loader.StartArchi(this, folder, null), string.Join(Environment.NewLine, log));
            // The loader exposes no kernel, so it is read from the private field by name; if that
            // field were renamed, GetField would return null and this line would throw.
            kernel = (IKernel)typeof(AKLoaderTL).GetField("archiLayer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loader);
        }

        [Fact]
        public void ParametersListShowsTheDriveParametersOfTheSelectedNode()
        {
            Start("ATV320");
            // CreateScreen must succeed before LastScreen holds the new screen.
            GraphicalService view = kernel.ServicesManager.GetRegisterGraphicalService("DeviceView.TabsPanel.ParametersListView");
            Assert.True(view.CreateScreen());
            // The parameters list panel is the first child of the screen control.
            ParametersListPanel screen = (ParametersListPanel)((Control)view.LastScreen).Controls[0];
            Form form = new Form();
            form.Controls.Add((Control)view.LastScreen);
            form.Show();

            // Assert.Single both checks that there is exactly one tree and returns it.
            var tree = Assert.Single(screen.TreeViewList);
            // Selects the second node of the tree.
            tree.SelectNode(tree.NodeList[1]);

            // The node's panel must be a GridPanel; IsType returns it cast.
            GridPanel grid = Assert.IsType<GridPanel>(screen.CurrentSelectedPanel);
            // Row 0's mnemonic and row 2's long label must match the drive's parameters.
            Assert.Equal("CNF1", grid.Grid.Rows[0].Cells["Mnemo"].Value);
            Assert.Equal("GDL status", grid.Grid.Rows[2].Cells["LongLabel"].Value);
            form.Dispose();
        }

        [Fact]
        public void CommandPanelShowsTheZonesOfTheDrive()
        {
            Start("ATV320");
            GraphicalService view = kernel.ServicesManager.GetRegisterGraphicalService("DeviceView.CommandView");
            Assert.True(view.CreateScreen());
            Form form = new Form();
            form.Controls.Add((Control)view.LastScreen);
            // Display is called with a null argument and an empty string before the zones are
            // counted.
            form.Show();
            ((KernelInterfaces.Architecture.IScreen)view.LastScreen).Display(null, "");
            // Pumps messages so the controls that Display creates exist before they are counted.
            Application.DoEvents();
            Control panel = ((Control)view.LastScreen).Controls[0];
            // The drive's zones are the children of the panel's first child; six are expected.
            Assert.Equal(6, panel.Controls[0].Controls.Count);
            form.Dispose();
        }

        /// <summary>
        /// Each message is stored as "group: text".
        /// </summary>
        void AKLoaderTL.IDemoFrame.LogMessage(string messageGroup, string s)
        {
            log.Add(messageGroup + ": " + s);
        }

        string AKLoaderTL.IDemoFrame.ExecuteExternalService(string serviceId, string arguments)
        {
            // Every external service the architecture asks the frame for gets an empty answer.
            return string.Empty;
        }

        public void Dispose()
        {
            loader.StopArchi();
        }
    }
}
