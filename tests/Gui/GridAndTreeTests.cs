using System.Collections.Generic;
using System.Windows.Forms;
using ExtGUILibrary.Controls.Syncfusion.ExtPSTreeView;
using ExtGUILibrary.Panels;
using GUILibraryInterfaces.BaseClassContainer;
using ParametersManager.Architecture;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

namespace Tests.Gui
{
    /// <summary>
    /// The tree matches panelId against a group's PanelId attribute ("P1" in the model).
    /// </summary>
    public class NodePanel : PanelContainer
    {
        public NodePanel(string id)
        {
            panelId = id;
        }
    }

    public class FaultScreen : TreeViewScreenPanel
    {
        public FaultScreen()
        {
            // Only groups under the "Fault." prefix feed the tree. Fault.TVFault.Ramps, labelled
            // "Ramps" with PanelId "P1", becomes its one node.
            RootConfigName = "Fault.";
            treeViewTabsControl.Dock = DockStyle.Fill;
            Controls.Add(treeViewTabsControl);
        }
    }

    [Collection("Gui")]
    public class GridAndTreeTests
    {
        /// <summary>
        /// Grid columns come from the "Columns" configuration: its "Value" parameter's Label "Ramp"
        /// is the header. The "Ramps" group gives the rows ACC (30) and DEC (40).
        /// </summary>
        private const string Model =
            "<Model id=\"ScreenTest\" isPersistent=\"false\"><Attributes>" +
            "<Attribute id=\"Value\" dataTypeId=\"UInt16\" defaultValue=\"0\"/><Attribute id=\"Label\" dataTypeId=\"String\"/>" +
            "<Attribute id=\"PanelId\" dataTypeId=\"String\"/></Attributes><Parameters>" +
            "<Parameter id=\"ACC\"><AttributeReference id=\"Value\" defaultValue=\"30\"/></Parameter>" +
            "<Parameter id=\"DEC\"><AttributeReference id=\"Value\" defaultValue=\"40\"/></Parameter>" +
            "<Parameter id=\"Value\"><AttributeReference id=\"Label\" defaultValue=\"Ramp\"/></Parameter></Parameters><Configurations>" +
            "<Configuration id=\"RAM\"><ParameterReference id=\"ACC\"/><ParameterReference id=\"DEC\"/></Configuration>" +
            "<Configuration id=\"Columns\"><ParameterReference id=\"Value\"/></Configuration></Configurations><Groups>" +
            "<Group id=\"Ramps\"><ParameterRef id=\"ACC\" path=\"CFG#RAM|PRM#ACC\"/><ParameterRef id=\"DEC\" path=\"CFG#RAM|PRM#DEC\"/></Group>" +
            "<Group id=\"Fault.TVFault.Ramps\"><AttributeReference id=\"Label\" defaultValue=\"Ramps\"/><AttributeReference id=\"PanelId\" defaultValue=\"P1\"/></Group>" +
            "<Group id=\"Fault.TVFault\"><SubGroup id=\"Fault.TVFault.Ramps\"/></Group>" +
            "<Group id=\"Fault\"><SubGroup id=\"Fault.TVFault\"/></Group></Groups></Model>";

        private static IParametersManagerPort LoadPort(GuiKernel kernel)
        {
            IParametersManagerPort port = kernel.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>(GuiKernel.PMId).parameterManagerPort;
            // Each call loads the model again into the given kernel's parameters manager.
            port.LoadModelFromResource(Model, null);
            return port;
        }

        [Fact]
        public void GridPanelShowsTheParametersOfItsDataSet()
        {
            using (GuiKernel kernel = new GuiKernel())
            using (GridPanel panel = new GridPanel())
            {
                IParametersManagerPort port = LoadPort(kernel);
                // The grid configuration is set before the data source and data set, which fill
                // the rows.
                panel.Grid.SetConfigurationPM(port, "ScreenTest");
                panel.UpdatePropertyValue("DATA_SOURCE_PMPORT_MODELID", new KeyValuePair<IParametersManagerPort, string>(port, "ScreenTest"));
                panel.UpdatePropertyValue("DATA_SOURCE_DATASET", "Ramps");

                Assert.Equal("Ramp", panel.Grid.Columns[0].HeaderText);
                Assert.Equal(new object[] { "30", "40" }, new object[] { panel.Grid.Rows[0].Cells[0].Value, panel.Grid.Rows[1].Cells[0].Value });
                string groupPath = port.GetModel("ScreenTest").GetGroup("Ramps").Path;
                // In the table identity, row 3 is the second data row (DEC) and row 1 holds no
                // parameter cell. The row id is the group path plus the parameter, e.g. "<group
                // path>|PRM#DEC".
                Assert.Equal(groupPath + "|PRM#DEC", panel.Grid.GetCell(new GridTableCellStyleInfoIdentity(3, 1)).RowId);
                Assert.Null(panel.Grid.GetCell(new GridTableCellStyleInfoIdentity(1, 1)));

                // Filtering column "Value" on "40" hides ACC (30) and keeps DEC (40).
                panel.Grid.SetColumnFilters(new Dictionary<string, string> { { "Value", "40" } });
                Assert.False(panel.Grid.Rows[0].Visible);
                Assert.True(panel.Grid.Rows[1].Visible);
            }
        }

        [Fact]
        public void TreeViewScreenPanelSelectsTheNodeOfARegisteredPanel()
        {
            using (GuiKernel kernel = new GuiKernel())
            using (Form form = new Form())
            {
                FaultScreen screen = new FaultScreen { Dock = DockStyle.Fill };
                form.Controls.Add(screen);
                // The form is shown so the tree controls have handles before a client registers
                // and a node is selected.
                form.Show();
                NodePanel panel = new NodePanel("P1");
                IPanelContainer selected = null;
                // The handler is attached before registering, so that selections are seen.
                screen.OnNodeSelected += (treeView, node, nodePanel) => selected = nodePanel;
                // Arguments are owner key, parameters manager port, and the panels to match
                // against group PanelIds. Unregistering uses the same owner key.
                screen.SetPropertyValue("REGISTER_CLIENT", new object[] { "Owner", LoadPort(kernel), new List<IPanelContainer> { panel } });

                ExtPSTreeView tree = Assert.Single(screen.TreeViewList);
                TreeNodeAdv ramps = Assert.Single(tree.NodeList);
                Assert.Equal("Ramps", ramps.Text);
                tree.SelectNode(ramps);
                Assert.Same(panel, selected);
                Assert.Same(panel, screen.CurrentSelectedPanel);

                screen.SetPropertyValue("UNREGISTER_CLIENT", new object[] { "Owner" });
                Assert.Empty(screen.TreeViewList);
                Assert.Null(screen.CurrentSelectedPanel);
            }
        }
    }
}
