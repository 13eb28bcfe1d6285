/*
 * Checks the device view's Identification tab on an online ATV320. The test chooses the second
 * reference in the topology step and presses OK, then waits for the tab's reference label to show
 * it. It then presses Edit topology, where PressingTopologyHMIPanel chooses the last reference and
 * presses OK by itself. The label must change to that reference, and the project text saved by the
 * loader must hold it in its compressed Topology model.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using CommonTools.IO;
using HMIDeviceLibrary.TopologyPanel;
using Tests.Ath2xx;
using Xunit;

namespace Tests.DeviceViewPanels
{
    /// <summary>
    /// The device view's Identification tab: the current topology's identification, and Edit topology, which opens
    /// the topology step as a dialog whose OK changes the current topology.
    /// </summary>
    [Collection("Protocols")]
    public class IdentificationTabTests
    {
        [Fact]
        public void IdentificationTabShowsTheChosenReferenceAndEditTopologyChangesIt()
        {
            // Besides the domain, the start gets the dialog's service id and panel type name as
            // one pair.
            using (Tests.OptionBoards.ShippedDomain atv320 = OnlineArchitecture.Start("ATV320", "CreateTopologyDialog", "HMIDeviceLibrary.TopologyPanel.TopologyHMIPanel"))
            using (Form form = new Form())
            {
                Control screen = new DeviceViewJobsTests().Show(atv320, "DeviceView", form);
                // The reference list is the only ComboBox directly inside the first child of
                // topologyControl.
                ComboBox reference = screen.Controls.Find("topologyControl", true).Single().Controls[0].Controls.OfType<ComboBox>().Single();
                // Index 1 is the second reference in the list.
                reference.SelectedIndex = 1;
                screen.Controls.Find("psButtonOK", true).OfType<Button>().Single().PerformClick();
                Label shown = (Label)screen.Controls.Find("psReference", true).Single();
                // WaitFor does not fail by itself; the assertion on the next line reports the
                // result.
                WaitFor(() => shown.Text == "ATV320U04N4B");
                Assert.Equal("ATV320U04N4B", shown.Text);

                Button edit = screen.Controls.Find("editTopologyButton", true).OfType<Button>().Single();
                Assert.True(edit.Visible && edit.Enabled);
                edit.PerformClick();
                // The dialog's choice of the last item is expected to be ATV320U04N4W.
                WaitFor(() => shown.Text == "ATV320U04N4W");

                Assert.Equal("ATV320U04N4W", shown.Text);
                // Waits up to 10 s for the dialog's ShowDialogBox to return.
                Assert.True(PressingTopologyHMIPanel.Closed.WaitOne(10000));
                // Captures the text after the element whose modelId is "Topology" up to the next
                // '<'. If nothing matches, Groups[1] is empty.
                string topology = Regex.Match(atv320.Loader.Save(), "modelId=\"Topology\">([^<]*)<").Groups[1].Value;
                // The captured text is compressed, so it is decompressed before the reference is
                // searched for.
                Assert.Contains("\"Drive_Reference\" value=\"ATV320U04N4W\"", FilesManager.Decompress(topology));
            }
        }

        /// <summary>
        /// Polls up to 500 times, 20 ms apart (about 10 s), pumping messages, and returns without
        /// saying whether the condition held.
        /// </summary>
        private static void WaitFor(System.Func<bool> condition)
        {
            for (int wait = 0; wait < 500 && !condition(); wait++)
            {
                Thread.Sleep(20);
                Application.DoEvents();
            }
        }
    }

    /// <summary>The topology step opened as a dialog: the user chooses the last reference and presses OK.</summary>
    public class PressingTopologyHMIPanel : TopologyHMIPanel
    {
        /// <summary>
        /// Static, so it is shared by every instance; as an AutoResetEvent it resets after one
        /// waiter is released.
        /// </summary>
        public static readonly AutoResetEvent Closed = new AutoResetEvent(false);

        public override void ShowDialogBox(IWin32Window owner)
        {
            // The press is set up before the base call, so the choice and OK are made while the
            // dialog is shown. Closed is signalled only once the base call has returned.
            OnlineArchitecture.Press(this, delegate
            {
                ComboBox reference = topologyControl.Controls[0].Controls.OfType<ComboBox>().Single();
                // Count - 1 selects the last reference in the list.
                reference.SelectedIndex = reference.Items.Count - 1;
                psButtonOK.PerformClick();
            });
            base.ShowDialogBox(owner);
            Closed.Set();
        }
    }
}
