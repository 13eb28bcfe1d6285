/*
 * Checks the ATV Logic editor beyond its own drive: opening it on ATV320 and reaching its program
 * through the drive's services, and the Run button writing FBCD. It also checks the register block
 * dialog's layout inside ConfigureBlockBlank. The tests share the kernel, form and Program members
 * and the OpenEditor, PlaceTwoLinkedBlocks, Press and Start helpers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AtvLogicDataProject.FunctionBlocks;
using GUILibraryInterfaces.DialogBox;
using ParametersManager.Architecture;
using RENLAVO.SysDev.Architecture;
using Xunit;

namespace Tests.AtvLogicEditor
{
    /// <summary>
    /// The editor on ATV320, whose model holds ATVLogic (its bricks and services are named in the kernel's domain), the
    /// editor's Run button, which writes the start label of the model's FBCD type into FBCD, and a register block's dialog
    /// in the ConfigureBlockBlank dialog (which is resized only for the generic blocks' dialogs).
    /// </summary>
    public sealed partial class AtvLogicEditorTests
    {
        [Fact]
        public void EditorOpensFromTheAtv320ViewAndItsDriveServicesReachItsProgram()
        {
            OpenEditor("ATV320");
            PlaceTwoLinkedBlocks();

            Assert.Equal(new[] { "B00", "B01" }, Program.ListInternalFunctionBlock.Select(fb => fb.HmiParameters.Name));
            Assert.Single(Program.ListInternalLinks);
            IDeviceBrick device = kernel.ElementsProvider.GetElement<DeviceBrick>("ATV320#DEV#Drive#DeviceModule.DD.Device");
            Assert.True(device.InitSynchronousDeviceService("AtvLogicCheckIfProgramExistsService"));
            Assert.Equal(true, device.ExecuteSynchronousDeviceService("AtvLogicCheckIfProgramExistsService")[0]);
        }

        [Fact]
        public void RunButtonWritesTheStartLabelIntoFbcd()
        {
            OpenEditor();
            ParametersManagerBrick model = kernel.ElementsProvider.GetElement<ParametersManagerBrick>("ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel");

            Press("btnRun");

            Assert.Equal("STRT", model.parameterManagerPort.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#FBCD|ATB#Value").AsString());
        }
    
        [Fact]
        public void RegisterBlockDialogShowsWholeAboveTheButtonsOfConfigureBlockBlank()
        {
            kernel = Start("ATH2xx");
            DD.FM.Architecture.FunctionsManagerBrick functions = kernel.ElementsProvider.GetElements<DD.FM.Architecture.FunctionsManagerBrick>()[0];
            Type blockType = Assembly.LoadFrom(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ATH2xxAtvLogicFunctionBlocks.dll")).GetType("AtvLogicFunctionBlockWriteRegparam.FunctionBlockWriteRegparamData");
            InputOutputParameterInternal container = new InputOutputParameterInternal(InputOutputParameterInternal.InputOutputParameterInternalType.Parameters, "ADL_CONTAINER_ID", "U16", "0x1", string.Empty, 1);
            FunctionBlock block = new FunctionBlock(new Collection<InputOutputParameterInternal> { container }, new FBParam("BLOCK", 0x40, 1, string.Empty));
            form.Show();
            Rectangle above = Rectangle.Empty;
            Rectangle[] shown = null;
            // DisplayComplexDialogBox blocks in a modal loop, so a WinForms timer ticking on the
            // same UI thread is how the open dialog gets inspected. Every 300 ms it looks for a
            // PSDialogBoxStandard on any open form other than the test's own.
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += delegate
            {
                PSDialogBoxStandard box = Application.OpenForms.Cast<Form>().Where(open => open != form).SelectMany(open => open.Controls.OfType<PSDialogBoxStandard>()).FirstOrDefault();
                if (box != null)
                {
                    timer.Stop();
                    // The area the controls must fit in runs from the box's top-left corner down
                    // to the top of the command bar: client height minus the bar's height.
                    above = new Rectangle(0, 0, box.ClientSize.Width, box.ClientSize.Height - box.CommandBar.Height);
                    // Each control's client rectangle is mapped to the screen and back into the
                    // box's client coordinates, so nested controls are compared on the box's own
                    // axes.
                    shown = new[] { "cbAdlContainer", "dataGridView" }.Select(name => box.Controls.Find(name, true)[0]).Select(control => box.RectangleToClient(control.RectangleToScreen(control.ClientRectangle))).ToArray();
                    // OK is clicked through BeginInvoke so the click runs after this Tick handler
                    // returns; that closes the modal dialog and lets DisplayComplexDialogBox
                    // return.
                    form.BeginInvoke((MethodInvoker)((Button)box.Controls.Find("okButton", true)[0]).PerformClick);
                }
            };
            timer.Start();
            functions.DisplayComplexDialogBox("ConfigureBlockBlank", blockType, block, new Dictionary<string, string>());
            // The timer is disposed only after the dialog call returns, because its Tick is what
            // ends that call.
            timer.Dispose();

            // If no tick found the box, shown stays null and these asserts fail. Otherwise each
            // control must lie wholly above the buttons, and the two must not overlap.
            Assert.All(shown, control => Assert.True(above.Contains(control), control + " in " + above));
            Assert.False(shown[0].IntersectsWith(shown[1]));
        }
    }
}
