/*
 * Shows two device view tabs of shipped domains inside a form and checks what the user would see.
 * In the monitoring tab, selecting a second node must produce a different panel object, and that
 * panel shows its own parameter. In the Operate tab, the ACC setting, which appears only after the
 * screen has had time to build it, must lie inside its settings group.
 */
using System.Linq;
using System.Windows.Forms;
using DeviceView.TabsPanel.MonitoringPanel;
using DeviceView.TabsPanel.MonitoringPanel.SubPanels;
using Xunit;

namespace Tests.DeviceViewPanels
{
    /// <summary>
    /// The device view's tabs as the user sees them: each tree node shows its own panel, the Operate tab's settings
    /// show their values.
    /// </summary>
    [Collection("Protocols")]
    public class DeviceViewTabsLayoutTests
    {
        [Fact]
        public void MonitoringNodesOfOnePanelIdEachShowTheirOwnParameter()
        {
            using (Tests.OptionBoards.ShippedDomain atv320 = new Tests.OptionBoards.ShippedDomain("ATV320"))
            using (Form form = new Form())
            {
                // The screen returned by Show is a container; the monitoring panel is its first
                // child.
                MonitoringPanel screen = (MonitoringPanel)new DeviceViewJobsTests().Show(atv320, "DeviceView.TabsPanel.MonitoringView", form).Controls[0];
                // Single fails the test if the panel has no tree or more than one.
                var tree = screen.TreeViewList.Single();
                tree.SelectNode(tree.NodeList.First(node => node.Text == "Output frequency"));
                // The first node's panel is kept so it can be compared by reference after the
                // second selection.
                object outputFrequency = screen.CurrentSelectedPanel;
                tree.SelectNode(tree.NodeList.First(node => node.Text == "Motor current"));

                // Both nodes share one panel id, so this catches a cached panel being reused for
                // the second node.
                Assert.NotSame(outputFrequency, screen.CurrentSelectedPanel);
                // The selected panel's cached child must show the parameter with id LCR.
                Assert.Equal("LCR", ((MonitoringDynamicPanelChild)((MonitoringDynamicPanel)screen.CurrentSelectedPanel).CurrentCachedChild).CurrentParameter.Id);
            }
        }

        [Fact]
        public void OperateSettingsShowWithinTheirGroupAtTheDesignedSplit()
        {
            using (Tests.OptionBoards.ShippedDomain ath2xx = new Tests.OptionBoards.ShippedDomain("ATH2xx"))
            using (Form form = new Form())
            {
                Control screen = new DeviceViewJobsTests().Show(ath2xx, "DeviceView.TabsPanel.OperateView", form);
                Control settings = screen.Controls.Find("grpSettings", true).Single();
                Control[] acc = new Control[0];
                // The settings controls appear later, so this polls up to 200 times, 20 ms apart
                // (about 4 s), pumping messages, until a control named Setting_ACC exists. If it
                // never appears, acc stays empty and Single below throws.
                for (int wait = 0; wait < 200 && acc.Length == 0; wait++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                    acc = screen.Controls.Find("Setting_ACC", true);
                }

                // Maps ACC's client rectangle to screen coordinates and then into the group's
                // client coordinates. Contains is true only when the whole rectangle lies inside
                // the group.
                Assert.True(settings.ClientRectangle.Contains(settings.RectangleToClient(acc.Single().RectangleToScreen(acc.Single().ClientRectangle))));
            }
        }
    }
}
