using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ArchitectureLayer.Architecture;
using ATV71Personalisation;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using Tests.Ath2xx;
using Tests.OptionBoards;
using Xunit;

namespace Tests.Atv71
{
    /// <summary>
    /// Stands in for the user in the ATV71 personalisation dialog: notes what its trees and grids show, hides the
    /// drive state (HMIS) in the Visibility tab, protects the hidden parameters on the keypad and presses OK.
    /// </summary>
    public class PressingATV71PersonalisationScreen : ATV71PersonalisationScreen
    {
        public static readonly List<string> Seen = new List<string>();

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            OnlineArchitecture.Press(this, () =>
            {
                TreeNode root = ((TreeView)Controls.Find("m_treeHMIVisibility", true)[0]).Nodes[0];
                Seen.Add(root.Text);
                Seen.Add(root.Nodes[0].Nodes[2].Text);
                Seen.Add((string)((DataGridView)Controls.Find("m_dataGridViewMyMenuConf0", true)[0]).Rows[0].Cells[0].Value);

                ((TabControl)Controls.Find("m_tabPersonalisation", true)[0]).SelectedIndex = 1;
                ((TreeView)Controls.Find("m_treeHMIVisibility", true)[0]).SelectedNode = root.Nodes[0].Nodes[2];
                ((Button)Controls.Find("m_btnHide", true)[0]).PerformClick();
                Seen.Add(((TreeNode)((ListBox)Controls.Find("m_listVisible", true)[0]).Items[0]).Text);
                typeof(CheckBox).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Controls.Find("TerminalCheckBox", true)[0], new object[] { EventArgs.Empty });
                CommandBar.buttonOK.PerformClick();
            });
        }
    }

    /// <summary>
    /// The ATV71 keypad personalisation dialog (046), opened by its drive function as the frame runs it: its trees and
    /// grids show the drive model's menus and My Menu, OK writes the user's changes into the model and the saved data;
    /// an emptied short label gives way to the parameter's own.
    /// </summary>
    [Collection("Protocols")]
    public class Atv71PersonalisationTests
    {
        private const string Hmi = "ATV71#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#{0}|PRM#{1}|ATB#{2}";

        private static IAttribute Attribute(IKernel kernel, string configuration, string parameter, string attribute)
        {
            return ElementPath.GetAttribute(string.Format(Hmi, configuration, parameter, attribute), kernel);
        }

        [Fact]
        public void PersonalisationFunctionShowsTheModelsMenusAndOkSavesAHiddenParameterAndTheProtectedChannel()
        {
            using (ShippedDomain atv71 = OnlineArchitecture.Start("ATV71", "ATV71PersonalisationId", "ATV71Personalisation.ATV71PersonalisationScreen"))
            {
                PressingATV71PersonalisationScreen.Seen.Clear();
                Assert.True(Attribute(atv71.Kernel, "HMI_Conf0", "ACC", "MyMenu").ChangeFromString(this, "0"));

                Assert.True("[True]" == atv71.RunToEnd(atv71.Loader, "PersonalisationServiceId"), string.Join(Environment.NewLine, atv71.Log));
                Assert.Equal(new[] { "Drive menu", "HMIS (Drive state)", "ACC (Acceleration)", "HMIS (Drive state)" }, PressingATV71PersonalisationScreen.Seen);
                Assert.True(Attribute(atv71.Kernel, "HMI", "HMIS", "Hidden").AsBoolean());
                string saved = Tests.OptionBoards.OptionBoardPanelsTests.SavedModel(atv71.Loader.Save(), "DEV#Drive");
                Assert.Contains("<Par setId=\"HMIS\"><Att valueId=\"Hidden\" value=\"True\" />", saved);
                Assert.Contains("<Config setId=\"HMI_Conf0\"><Par setId=\"ACC\"><Att valueId=\"MyMenu\" value=\"0\" />", saved);
                Assert.Contains("<Par setId=\"PCD\"><Att valueId=\"Value\" value=\"2\" />", saved);
            }
        }

        [Fact]
        public void AnEmptiedShortLabelGivesWayToTheParametersOwnLabel()
        {
            using (ShippedDomain atv71 = new ShippedDomain("ATV71"))
            {
                IKernel kernel = atv71.Kernel;
                Assert.True(Attribute(kernel, "HMI", "ACC", "PersonalizedRank").ChangeFromString(this, "0"));
                Assert.True(Attribute(kernel, "HMI", "ACC", "CustomizedPrmLabel").ChangeFromString(this, "ACCEL"));
                using (ATV71PersonalisationScreen screen = new ATV71PersonalisationScreen())
                {
                    screen.SetKernel(kernel);
                    screen.BuildLayout(null);
                    // The dialog is not shown (Mono's grid would select a row before it has its values): the tab's
                    // Selected event is raised by hand.
                    TabControl tabs = (TabControl)screen.Controls.Find("m_tabPersonalisation", true)[0];
                    tabs.SelectedIndex = 2;
                    typeof(ATV71PersonalisationScreen).GetMethod("OnTabPersonalisationSelected", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { tabs, null });
                    DataGridView personalized = (DataGridView)screen.Controls.Find("m_dataGridViewParameters", true)[0];
                    TextBox label = (TextBox)screen.Controls.Find("txtShortLabelParameter", true)[0];
                    Assert.Equal("ACC (Acceleration)", personalized.Rows[0].Cells[0].Value);
                    Assert.Equal("ACCEL", label.Text);

                    label.Text = string.Empty;
                    typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(label, new object[] { EventArgs.Empty });
                    personalized.ClearSelection();
                    personalized.Rows[0].Selected = true;
                    Assert.Equal("Acceleration", label.Text);
                }
            }
        }
    }
}
