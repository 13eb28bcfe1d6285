/*
 * Drives the Operate tab of a started architecture through Windows Forms and checks that its rows
 * show the parameter model's values, follow changes made in the model and, on ATH2xx, write a
 * typed value back. Each kernel test starts an AKLoaderTL with a Frame that collects log lines,
 * reads the loader's private kernel by reflection, creates the Operate view's screen through its
 * graphical service, adds it to a form and polls for named row controls while pumping messages.
 * StopArchi runs in a finally block, so the architecture stops even when an assertion fails. The
 * last test checks the parameter choice dialog alone, without a kernel.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AKLoaderTechnoLayer;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.HMI;
using ArchitectureLayer.Services;
using ParametersManager.Valorizations;
using Xunit;

namespace Tests.OperateTabs
{
    [Collection("Gui")]
    public class OperateTests
    {
        /// <summary>
        /// Keeps every logged message so that a failed start can show the log in its assertion, and
        /// answers every external service with an empty string.
        /// </summary>
        private sealed class Frame : AKLoaderTL.IDemoFrame
        {
            public readonly System.Collections.Generic.List<string> Log = new System.Collections.Generic.List<string>();

            public void LogMessage(string messageGroup, string s)
            {
                lock (Log)
                {
                    Log.Add(messageGroup + ": " + s);
                }
            }

            public string ExecuteExternalService(string serviceId, string arguments)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Polls up to 200 times with 20 ms sleeps, about 4 seconds, searching the whole control
        /// tree of the screen by name. Application.DoEvents between tries lets pending messages
        /// run. It answers the first match cast to T, or null once the tries run out.
        /// </summary>
        private static T Wait<T>(Control screen, string name) where T : Control
        {
            for (int wait = 0; wait < 200; wait++)
            {
                Control[] found = screen.Controls.Find(name, true);
                if (found.Length > 0)
                {
                    return (T)found[0];
                }
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return null;
        }

        /// <summary>
        /// Starts the shipped architecture of the domain, shows its Operate tab in a form and waits for the setting
        /// control of ACC; then changes ACC in the model and answers the setting control's values before and after
        /// (on ATH2xx also the model's value after 50 and Enter are typed in the tile).
        /// </summary>
        private static string[] ShowOperateTabAndChangeAcc(string domain, out string monitoredRfr, bool rangeChanges = false)
        {
            AKLoaderTL loader = new AKLoaderTL();
            Frame frame = new Frame();
            // The loader's log, joined by line breaks, is the failure message, so a failed start
            // shows why it failed.
            Assert.True(loader.StartArchi(frame, Tests.Start.StartTests.ShippedArchitecture(domain), null), string.Join(Environment.NewLine, frame.Log));
            using (Form form = new Form())
            {
                try
                {
                    // The kernel is held in the loader's private archiLayer field, so reflection
                    // reads it to reach the services manager and the element paths.
                    IKernel kernel = (IKernel)typeof(AKLoaderTL).GetField("archiLayer", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(loader);
                    ParametersManager.Valorizations.Attributes.IAttribute accValue = ElementPath.GetAttribute(domain + "#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#ACC|ATB#Value", kernel);
                    // range stays null unless rangeChanges is set, and it is used only in the
                    // rangeChanges branch below.
                    ParametersManager.Valorizations.Attributes.BooleanAttribute range = null;
                    if (rangeChanges)
                    {
                        // ACC's range flag, which the setting row watches (the shipped model has none).
                        range = new ParametersManager.Valorizations.Attributes.BooleanAttribute(((ParametersManager.Valorizations.Parameters.IParameter)accValue.Parent).GetAttribute("editing").DataType, "RangeChanged", false, "False");
                        ((ParametersManager.Valorizations.Attributes.AttributeSet)accValue.Parent).AddAttribute(range);
                    }
                    // CreateScreen makes a new screen, which the service exposes as LastScreen; it
                    // is displayed and then added to a shown form before Wait looks for its rows.
                    GraphicalService view = kernel.ServicesManager.GetRegisterGraphicalService("DeviceView.TabsPanel.OperateView");
                    Assert.True(view.CreateScreen());
                    ((UserScreen)view.LastScreen).Display(null, string.Empty);
                    Control screen = (Control)view.LastScreen;
                    form.Controls.Add(screen);
                    form.Show();

                    Control rfr = Wait<Control>(screen, "Monitoring_RFR");
                    // The RFR row is read through a property that depends on its control type: an
                    // ATV71 parameterControl exposes ParamValueText, and any other row exposes
                    // Value.
                    monitoredRfr = (string)rfr.GetType().GetProperty(rfr is ATV71OperatePanel.parameterControl ? "ParamValueText" : "Value").GetValue(rfr, null);
                    Control acc = Wait<Control>(screen, domain == "ATV71" ? "SettingParam_ACC" : "Setting_ACC");
                    // The row's Value is read by reflection each time the lambda runs, so it gives
                    // the current value rather than a snapshot.
                    Func<string> value = () => Convert.ToString(acc.GetType().GetProperty("Value").GetValue(acc, null));
                    string before = value();
                    // ACC is changed in the model, not in the control, so the row can only show 45
                    // by following the model.
                    Assert.True(ElementPath.GetAttribute(domain + "#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#ACC|ATB#Value", kernel).ChangeFromString(null, "45"));
                    // Waits up to about 4 seconds for the row to show 45, pumping messages between
                    // tries; on a timeout the loop simply ends and the caller's assertion reports
                    // the value the row still shows.
                    for (int wait = 0; wait < 200 && value() != "45"; wait++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    string changed = value();
                    if (rangeChanges)
                    {
                        // The added flag changes but ACC's value does not, so there is no value to
                        // wait for; ten pumped rounds of 20 ms let the row react before the third
                        // value is read.
                        range.Value = true;
                        for (int wait = 0; wait < 10; wait++)
                        {
                            Application.DoEvents();
                            System.Threading.Thread.Sleep(20);
                        }
                        return new[] { before, changed, value() };
                    }
                    if (domain == "ATH2xx")
                    {
                        // Enter typed in the tile's editor writes the value into the model.
                        acc.GetType().GetProperty("Value").SetValue(acc, "50", null);
                        // OnValidated is non-public, so it is invoked by reflection with an Enter
                        // KeyEventArgs after Value is set to 50; the model's ACC is then read back
                        // as the third result.
                        acc.GetType().GetMethod("OnValidated", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(acc, new object[] { new KeyEventArgs(Keys.Enter) });
                        return new[] { before, changed, ElementPath.GetAttribute(domain + "#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#ACC|ATB#Value", kernel).AsString() };
                    }
                    return new[] { before, changed };
                }
                finally
                {
                    loader.StopArchi();
                }
            }
        }

        /// <summary>
        /// ACC's row starts at the model's 30 and shows 45 after the model change, while the RFR
        /// monitoring row shows 0 Hz.
        /// </summary>
        [Fact]
        public void Atv71OperateTabShowsTheModelsValuesAndFollowsAChangedSetting()
        {
            string rfr;
            Assert.Equal(new[] { "30", "45" }, ShowOperateTabAndChangeAcc("ATV71", out rfr));
            Assert.Equal("0 Hz", rfr);
        }

        /// <summary>A change of ACC's range flag leaves its setting showing ACC's value.</summary>
        [Fact]
        public void Atv71SettingKeepsShowingItsValueWhenItsRangeChanges()
        {
            string rfr;
            Assert.Equal(new[] { "30", "45", "45" }, ShowOperateTabAndChangeAcc("ATV71", out rfr, true));
        }

        /// <summary>
        /// A closed Operate tab leaves no handler of its presenter on its monitoring and setting rows' values; shown
        /// again, its setting follows the model again.
        /// </summary>
        [Fact]
        public void Atv71OperateTabClosedLetsGoOfItsRowsAndFollowsThemWhenShownAgain()
        {
            AKLoaderTL loader = new AKLoaderTL();
            Assert.True(loader.StartArchi(new Frame(), Tests.Start.StartTests.ShippedArchitecture("ATV71"), null));
            using (Form form = new Form())
            {
                try
                {
                    IKernel kernel = (IKernel)typeof(AKLoaderTL).GetField("archiLayer", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(loader);
                    string parameters = "ATV71#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#";
                    ParametersManager.Valorizations.Attributes.IAttribute acc = ElementPath.GetAttribute(parameters + "ACC|ATB#Value", kernel);
                    GraphicalService view = kernel.ServicesManager.GetRegisterGraphicalService("DeviceView.TabsPanel.OperateView");
                    // Two rounds open, check and close a fresh screen on the same service. The
                    // second value, 41, differs from the first, 40, so the second wait cannot pass
                    // on what the first round left behind.
                    foreach (string value in new[] { "40", "41" })
                    {
                        Assert.True(view.CreateScreen());
                        ((UserScreen)view.LastScreen).Display(null, string.Empty);
                        Control screen = (Control)view.LastScreen;
                        form.Controls.Add(screen);
                        form.Show();
                        Control row = Wait<Control>(screen, "SettingParam_ACC");
                        Assert.True(acc.ChangeFromString(null, value));
                        for (int wait = 0; wait < 200 && Convert.ToString(row.GetType().GetProperty("Value").GetValue(row, null)) != value; wait++)
                        {
                            Application.DoEvents();
                            System.Threading.Thread.Sleep(20);
                        }
                        Assert.Equal(value, Convert.ToString(row.GetType().GetProperty("Value").GetValue(row, null)));

                        // The screen is removed from the form and Releasing must answer true
                        // before the attributes' handlers are inspected.
                        form.Controls.Remove(screen);
                        Assert.True(((KernelInterfaces.Architecture.IScreen)screen).Releasing());
                        foreach (string rowValue in new[] { "ACC|ATB#Value", "RFR|ATB#Value" })
                        {
                            // ValueChanged is read as the non-public delegate field of the
                            // Attribute class, which gives the handlers subscribed to each of
                            // ACC's and RFR's Value attributes.
                            Delegate handlers = (Delegate)typeof(ParametersManager.Valorizations.Attributes.Attribute).GetField("ValueChanged", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(ElementPath.GetAttribute(parameters + rowValue, kernel));
                            // A null field means no subscribers and becomes an empty array; any
                            // remaining handler declared by ATV71OperateBusinessPresenter fails
                            // the test.
                            Assert.DoesNotContain(handlers == null ? new Delegate[0] : handlers.GetInvocationList(), h => h.Method.DeclaringType.Name == "ATV71OperateBusinessPresenter");
                        }
                    }
                }
                finally
                {
                    loader.StopArchi();
                }
            }
        }

        /// <summary>
        /// On ATH2xx the row shows 30 and follows the model to 45; after 50 and Enter in the tile,
        /// the model holds 50.
        /// </summary>
        [Fact]
        public void Ath2xxOperateTabShowsTheModelsValuesWithUnitsAndFollowsAndWritesASetting()
        {
            string rfr;
            Assert.Equal(new[] { "30", "45", "50" }, ShowOperateTabAndChangeAcc("ATH2xx", out rfr));
            Assert.Equal("0 Hz", rfr);
        }

        [Fact]
        public void Atv71ParameterChoiceTakesADoubleClickedParameterOnlyWhenItIsNotInUse()
        {
            using (Form form = new Form())
            {
                ATV71OperatePanel.ParamSelectParameterDialog dialog = new ATV71OperatePanel.ParamSelectParameterDialog();
                form.Controls.Add(dialog);
                form.Show();
                // ACC and DEC are the parameters to choose from, and ACC is the one already in
                // use.
                dialog.SetUserData(new System.Collections.Generic.List<string> { "ACC", "DEC" }, new System.Collections.Generic.List<string> { "ACC" });
                Syncfusion.Windows.Forms.Tools.TreeViewAdv tree = (Syncfusion.Windows.Forms.Tools.TreeViewAdv)dialog.Controls.Find("tVParameter", true)[0];
                System.Reflection.MethodInfo doubleClick = dialog.GetType().GetMethod("tVParameter_DoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                // The private double-click handler is called by reflection with the tree as
                // sender; before the test selects any node, it leaves Result[0] null.
                doubleClick.Invoke(dialog, new object[] { tree, EventArgs.Empty });
                Assert.Null(dialog.Result[0]);
                // Once the second node, DEC, is selected, the next double-click makes Result[0] an
                // object array whose first item is the list of chosen codes.
                tree.SelectedNode = tree.Nodes[1];
                doubleClick.Invoke(dialog, new object[] { tree, EventArgs.Empty });
                Assert.Equal(new[] { "DEC" }, ((System.Collections.Generic.List<string>)((object[])dialog.Result[0])[0]).ToArray());
            }
        }
    }
}
