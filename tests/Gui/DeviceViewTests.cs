/*
 * Exercises GUI services on a test kernel. It covers a standard dialog subclass that answers
 * itself, a host panel whose referenced-panel container is filled from the catalog, and the
 * functions manager handed to panels. It also covers a monitoring child that shows a parameter in
 * a chosen widget and follows its later changes. Each test builds its own GuiKernel and disposes
 * of it at the end.
 */
using System;
using System.Windows.Forms;
using ArchitectureLayer.Services;
using DD.FM.Architecture;
using DeviceView.TabsPanel.MonitoringPanel.SubPanels;
using GUILibrary.Controls.Monitoring;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.DialogBox;
using GUILibraryInterfaces.FunctionalPanel;
using KernelInterfaces.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Parameters;
using Xunit;

namespace Tests.Gui
{
    /// <summary>
    /// A standard dialog of style Yes: on showing, it notes whether OK shows and presses Yes (then closes,
    /// so that a hidden Yes ends the test too).
    /// </summary>
    public class YesDialog : PSDialogBoxStandard
    {
        /// <summary>
        /// Set when the dialog shows and read by the test afterwards; it is static and shared by
        /// every instance, so tests reading it must not run in parallel.
        /// </summary>
        public static bool OkShown;

        public YesDialog()
        {
            DialogBoxStyle = DialogBoxStyle.Yes;
        }

        /// <summary>
        /// Writes Yes into the first result slot and accepts. The test presets that slot to
        /// CancelOrNo, so reading Yes back shows this path ran.
        /// </summary>
        protected override bool ValidateDialog()
        {
            Result[0] = DialogBoxResult.Yes;
            return true;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Queued on the message loop, so the buttons are read and pressed only after handle
            // creation has finished.
            BeginInvoke((MethodInvoker)(() =>
            {
                // Read before Yes is pressed, while the command bar still shows the buttons of
                // this style.
                OkShown = CommandBar.buttonOK.Visible;
                CommandBar.buttonYes.PerformClick();
                CloseDialogBox();
            }));
        }
    }

    /// <summary>
    /// A view's panel that references the catalog's bound panel.
    /// </summary>
    public class HostPanel : FunctionalPanel
    {
        public readonly ReferencedPanelContainer Container = new ReferencedPanelContainer();

        public HostPanel()
        {
            // Names the catalog panel the container should load; the test expects a TestPanel
            // there.
            Container.PSReferencedPanelId.identifierPanel = "BoundPanel";
            Controls.Add(Container);
        }
    }

    [Collection("Gui")]
    public class DeviceViewTests
    {
        [Fact]
        public void StandardDialogShowsTheButtonsOfItsStyleAndAnswersYes()
        {
            using (GuiKernel gui = new GuiKernel())
            {
                // Presets CancelOrNo, so that a Yes result can only come from the dialog itself.
                gui.GuiManager.guiManagerPort.SetUserDataToDialogBox("YesDialog", new object[] { DialogBoxResult.CancelOrNo });
                Assert.True(((IInternalServicesProvider)gui.Kernel.ServicesManager).GetGraphicalServiceScreen("YesDialog"));
                Assert.Equal(DialogBoxResult.Yes, gui.GuiManager.guiManagerPort.GetDialogBoxResult("YesDialog")[0]);
                // A dialog of style Yes shows no OK button.
                Assert.False(YesDialog.OkShown);
            }
        }

        [Fact]
        public void ReferencedPanelOfAViewComesFromTheCatalogWithItsBoundValue()
        {
            using (GuiKernel gui = new GuiKernel())
            {
                GraphicalService view = gui.Kernel.ServicesManager.GetRegisterGraphicalService("HostView");
                Assert.True(view.CreateScreen());
                // The view's screen holds the HostPanel as its first control.
                HostPanel host = (HostPanel)((Control)view.LastScreen).Controls[0];
                // The referenced panel arrives already bound, showing the same starting value 30
                // that the ACC parameter has in the monitoring test.
                Assert.Equal("30", ((TestPanel)host.Container.ReferencedPanel).AccBox.Text);
            }
        }

        [Fact]
        public void PanelsGetTheFunctionsManager()
        {
            using (GuiKernel gui = new GuiKernel())
            {
                GraphicalService view = gui.Kernel.ServicesManager.GetRegisterGraphicalService("HostView");
                Assert.True(view.CreateScreen());
                HostPanel host = (HostPanel)((Control)view.LastScreen).Controls[0];
                FunctionsManagerBrick functionsManager = gui.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>("GUITest#GUIModule#GUIModule.DD.UserFunctions");
                // Checks for the same instance, not an equal copy, of the functions provider under
                // the FUNCTIONS_MANAGER property.
                Assert.Same(functionsManager.functionsProvider, host.GetPropertyValue("FUNCTIONS_MANAGER"));
            }
        }

        [Fact]
        public void MonitoringChildShowsItsParameterInTheChosenWidget()
        {
            using (GuiKernel gui = new GuiKernel())
            {
                IParameter acc = (IParameter)ElementPath.GetElement(GuiKernel.PMId + "|MDL#TestParameters|CFG#RAM|PRM#ACC", gui.Kernel);
                WidgetDescription display = new WidgetDescription { Id = "Display", Label = "Digital display", WidgetType = typeof(GeneratedPanels.DigitalDisplay) };
                // Binds the widget's PSValue property to the parameter's Value attribute, which
                // the asserts below read as 30 and then 55.
                display.MappingList.Add(new WidgetMapping { PropertyName = "PSValue", Attribute = "Value" });
                using (MonitoringDynamicPanelChild child = new MonitoringDynamicPanelChild(acc, new[] { display }, gui.Kernel))
                {
                    // The widget is looked up by control name, searching all nested controls of
                    // the child.
                    PSDigitalDisplay widget = (PSDigitalDisplay)child.Controls.Find("psDigitalDisplay1", true)[0];
                    Assert.Equal("30", widget.Value);
                    // Changing the attribute after the child exists checks that the widget follows
                    // later changes, not only the value it started with.
                    Assert.True(gui.Attribute(GuiKernel.AccValue).ChangeFromString(this, "55"));
                    Assert.Equal("55", widget.Value);
                }
            }
        }
    }
}
