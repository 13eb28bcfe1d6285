using System.Linq;
using System.Windows.Forms;
using KernelInterfaces.Architecture;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

namespace Tests.OptionBoards
{
    [Collection("Protocols")]
    public class Atv71ScannerParameterChoiceTests
    {
        /// <summary>
        /// A channel's Add button of the ATV71 Ethernet board's I/O scanning asks the parameter choice
        /// (ParamSelectParameterDialog) with the channel's list: the parameter chosen goes into the channel and the saved file.
        /// </summary>
        [Fact]
        public void TheParameterChosenForAChannelIsInTheChannelAndInTheSavedFile()
        {
            using (ShippedDomain atv71 = new ShippedDomain("ATV71"))
            using (Form form = new Form())
            {
                IScreen screen = atv71.Loader.GetGraphicalServiceScreen("RsxOBEthernetInOutScanView");
                form.Controls.Add((Control)screen);
                screen.Display(null, string.Empty);
                form.Show();
                Application.DoEvents();
                Control panel = ((Control)screen).Controls[0];
                string[] offered = null;
                // Clicking Add opens the dialog modally and blocks the click. The timer ticks
                // inside the dialog's loop and acts as the user.
                using (Timer user = new Timer { Interval = 50 })
                {
                    // The user picks RFR in the dialog once it shows, and adds it.
                    user.Tick += (sender, e) =>
                    {
                        // The last open form can still be the test's own form; ticks do nothing
                        // until a visible form holds the treeView.
                        Form dialog = Application.OpenForms[Application.OpenForms.Count - 1];
                        Control[] tree = dialog.Controls.Find("treeView", true);
                        if (tree.Length > 0 && dialog.Visible)
                        {
                            // Stopped first so that no later tick acts again once btnAdd closes
                            // the dialog.
                            user.Stop();
                            TreeViewAdv parameters = (TreeViewAdv)tree[0];
                            offered = parameters.Nodes.Cast<TreeNodeAdv>().Select(node => node.Text).ToArray();
                            // First throws when no offered node starts with RFR.
                            parameters.SelectedNode = parameters.Nodes.Cast<TreeNodeAdv>().First(node => node.Text.StartsWith("RFR"));
                            ((Button)dialog.Controls.Find("btnAdd", true)[0]).PerformClick();
                        }
                    };
                    user.Start();
                    panel.Controls.Find("IOAI2", true)[0].Controls.OfType<Button>().First(button => button.Text == "Add").PerformClick();
                }

                // offered stays null if the dialog never showed, and the assert then fails.
                Assert.Contains("RFR : Output frequency : 3202", offered);
                Assert.Equal(new[] { "RFR", "3202", "Output frequency" },
                    new[] { "tbIOAI2Code", "tbIOAI2Address", "tbIOAI2Param" }.Select(name => panel.Controls.Find(name, true)[0].Text.Trim()).ToArray());
                // The saved data holds changed values only, so IOAI2 can appear there only through
                // the choice.
                Assert.Contains("<Par setId=\"IOAI2\"><Att valueId=\"Value\" value=\"RFR\" />", OptionBoardPanelsTests.SavedModel(atv71.Loader.Save(), "DEV#Drive$DEV#ATV71OB"));
            }
        }
    }
}
