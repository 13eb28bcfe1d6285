/*
 * Drives the ATV Logic editor through its own controls. Each test starts a shipped architecture in
 * the loader, with this class as the loader's frame, shows the editor's view in a form, and then
 * raises the diagram's drag, mouse and toolbar handlers by reflection. The tests then check what
 * those events produced: the program held by the editor's kernel, the diagram's nodes, the drive's
 * device services and the loader's saved data. Dialogs opened along the way are named and answered
 * by a timer that runs while their modal loop pumps, so no dialog holds up a test. The loader, the
 * form and the log belong to one test instance and are released in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using AKLoaderTechnoLayer;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.HMI;
using ArchitectureLayer.Services;
using AtvLogicCompiler;
using AtvLogicComFmk;
using AtvLogicDataProject.FunctionBlocks;
using AtvLogicMain;
using AtvLogicMain.Catalog;
using AtvLogicSyncFusionHmi;
using GUILibraryInterfaces.DialogBox;
using RENLAVO.SysDev.Architecture;
using Syncfusion.Windows.Forms.Diagram;
using Syncfusion.Windows.Forms.Diagram.Controls;
using Xunit;
using Diagram = Syncfusion.Windows.Forms.Diagram.Controls.Diagram;

namespace Tests.AtvLogicEditor
{
    /// <summary>
    /// The ATV Logic editor's diagram (033) opened from the shipped ATH2xx architecture as the frame opens it (view
    /// ATVLogic): blocks dropped from its palette and linked with the mouse go through the editor's kernel (120), which
    /// compiles (020) and hands the program to the drive (108); its menu opens the editor's dialogs.
    /// </summary>
    [Collection("Gui")]
    public sealed partial class AtvLogicEditorTests : AKLoaderTL.IDemoFrame, IDisposable
    {
        /// <summary>
        /// One loader per test instance: Start runs an architecture in it and Dispose stops it.
        /// </summary>
        private readonly AKLoaderTL loader = new AKLoaderTL();
        private readonly List<string> log = new List<string>();
        /// <summary>
        /// The host form for the editor's view; it is also the main form that the dialog answerers
        /// skip when they look for an open dialog.
        /// </summary>
        private readonly Form form = new Form { Size = new Size(1100, 700) };
        /// <summary>
        /// Set by Start; the fields below are set only by OpenEditor, so a test that only calls
        /// Start leaves them null.
        /// </summary>
        private IKernel kernel;
        private AtvLogicComFmkManager manager;
        private PanelSyncFusion panel;
        private Diagram diagram;

        /// <summary>
        /// The editor's view on a project as the frame's saved data gives it (a project never saved has no version, which
        /// the editor refuses with a message).
        /// </summary>
        private void OpenEditor(string domainId = "ATH2xx", string saved = null)
        {
            // The order matters: start the architecture, find the editor's communication manager
            // by its element path under the domain, then create, dock and show the view; the panel
            // and diagram are read only once the form is shown and its messages have been pumped.
            kernel = Start(domainId, saved);
            manager = (AtvLogicComFmkManager)kernel.ElementsProvider.GetElement<AtvLogicComFmkBrick>(domainId + "#DEV#Drive#AtvLogicComFmkmodule.AtvLogicComFmkBrick").ComFmkManager;
            manager.AtvLogicKernel.DoLoad(manager.AtvLogicKernel.DoSave());
            GraphicalService view = kernel.ServicesManager.GetRegisterGraphicalService("ATVLogic");
            Assert.True(view.CreateScreen());
            Control screen = (Control)view.LastScreen;
            screen.Dock = DockStyle.Fill;
            form.Controls.Add(screen);
            ((UserScreen)view.LastScreen).Display(null, string.Empty);
            form.Show();
            // Lets the shown form handle its pending messages before the panel and its diagram are
            // read.
            Application.DoEvents();
            // The panel is taken to be the screen's first child control.
            panel = (PanelSyncFusion)screen.Controls[0];
            diagram = panel.CurrentDiagram;
        }

        private IKernel Start(string domainId, string saved = null)
        {
            // If the start fails, the messages gathered by LogMessage become the assert's message.
            Assert.True(loader.StartArchi(this, Tests.Start.StartTests.ShippedArchitecture(domainId), saved), string.Join(Environment.NewLine, log));
            // The loader's kernel is read by reflection from its private archiLayer field.
            return (IKernel)typeof(AKLoaderTL).GetField("archiLayer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loader);
        }

        private static void Raise(object control, string handler, EventArgs e)
        {
            // Looks the handler up by name among the non-public instance methods whose one
            // parameter has e's runtime type, then calls it as the control would for the real
            // event. A name that is not found makes GetMethod return null and the call throw. The
            // pumping afterwards lets messages posted by the handler run before the test checks
            // anything.
            control.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
            Application.DoEvents();
        }

        /// <summary>
        /// Drags the palette's XOR block onto the diagram at a point of the diagram control.
        /// </summary>
        private void DropXor(Point point)
        {
            // Single throws unless exactly one palette view named XOR is found in the panel.
            PaletteGroupView xor = panel.Controls.Find("XOR", true).OfType<PaletteGroupView>().Single();
            // The drop point is given in diagram coordinates and converted to screen coordinates,
            // which is what a DragEventArgs carries.
            Point screenPoint = diagram.PointToScreen(point);
            // The drag data wraps the XOR palette's nodes in a DataObject, with Copy as both the
            // allowed and the chosen effect.
            Raise(diagram, "OnDragDrop", new DragEventArgs(new DataObject(new DragDropData(xor.Palette.Nodes)), 0, screenPoint.X, screenPoint.Y, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        private static Point Centre(Node node)
        {
            // Centre of the node's absolute bounds, cut to whole pixels: bounds at X 10 with width
            // 25 give 10 + 12.5 = 22.5, so X 22.
            RectangleF bounds = node.AbsoluteBounds;
            return new Point((int)(bounds.X + bounds.Width / 2), (int)(bounds.Y + bounds.Height / 2));
        }

        /// <summary>
        /// Draws a link with the mouse from a block's output to another's first input.
        /// </summary>
        private void Link(AtvLogicCustomFB from, AtvLogicCustomFB to)
        {
            // Ports are hit at their centres: the first output of from and the first input of to.
            Point start = Centre(from.Outputs[0]);
            Point end = Centre(to.Inputs[0]);
            // A press, a move with the left button still down and a release make the connect
            // gesture; the move carries a click count of 0, as in a real drag.
            Raise(diagram, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, start.X, start.Y, 0));
            Raise(diagram, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, end.X, end.Y, 0));
            Raise(diagram, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, end.X, end.Y, 0));
        }

        private void Press(string button)
        {
            // Raises the toolbar's button-click handler for the button with that key, as a click
            // on it would.
            ToolBar toolBar = (ToolBar)panel.Controls.Find("AtvlogicToolBar", true)[0];
            Raise(toolBar, "OnButtonClick", new ToolBarButtonClickEventArgs(toolBar.Buttons[button]));
        }

        private AtvLogicCustomFB[] Blocks
        {
            // Blocks come in the diagram model's node order; PlaceTwoLinkedBlocks takes Blocks[0]
            // to be the first block dropped.
            get { return diagram.Model.Nodes.OfType<AtvLogicCustomFB>().ToArray(); }
        }

        private AtvLogicDataProject.Architecture.WorkspaceFbd Program
        {
            // The editor kernel's first workspace; the tests read blocks and links from it to
            // check what reached the kernel, apart from what the diagram shows.
            get { return ((AtvLogic)manager.AtvLogicKernel).Dataproject.Workspace[0]; }
        }

        /// <summary>
        /// Two XOR blocks dropped from the palette and linked from the first's output to the second's first input.
        /// </summary>
        private void PlaceTwoLinkedBlocks()
        {
            // The two drop points are 200 pixels apart on one row, so the second block does not
            // land on the first, which the editor would refuse.
            DropXor(new Point(300, 150));
            DropXor(new Point(500, 150));
            Link(Blocks[0], Blocks[1]);
        }

        [Fact]
        public void BlocksDroppedAndLinkedInTheDiagramGoThroughTheKernelAndAreUndone()
        {
            OpenEditor();
            PlaceTwoLinkedBlocks();

            // The kernel names the blocks in drop order: B00, then B01.
            Assert.Equal(new[] { "B00", "B01" }, Program.ListInternalFunctionBlock.Select(fb => fb.HmiParameters.Name));
            FBLink link = Assert.Single(Program.ListInternalLinks);
            // The link reads as origin block and port, then destination block and port: the first
            // block's output o1 to the second block's input i1.
            Assert.Equal("B00.o1>B01.i1", link.LinkParam.OriginFB + "." + link.LinkParam.OriginPort + ">" + link.LinkParam.DestinationFB + "." + link.LinkParam.DestinationPort);
            // The diagram shows the link as a single polyline connector.
            Assert.Single(diagram.Model.Nodes.OfType<PolyLineConnector>());

            // A block dropped onto another is refused.
            DropXor(Centre(Blocks[0]));
            // The refused drop leaves both the kernel's program and the diagram at two blocks.
            Assert.Equal(2, Program.ListInternalFunctionBlock.Count);
            Assert.Equal(2, Blocks.Length);

            // Undo steps back in reverse order: the first press removes the link from both program
            // and diagram, and the second removes the last block dropped.
            Press("btnCancel");
            Assert.Empty(Program.ListInternalLinks);
            Assert.Empty(diagram.Model.Nodes.OfType<PolyLineConnector>());
            Press("btnCancel");
            Assert.Equal("B00", Assert.Single(Program.ListInternalFunctionBlock).HmiParameters.Name);
            Assert.Equal("B00", Assert.Single(Blocks).Name);
        }

        [Fact]
        public void EditsPastTheUndoBufferKeepTheLatestOnesUndoable()
        {
            OpenEditor();
            AtvLogic logic = (AtvLogic)manager.AtvLogicKernel;
            // One edit more than the 50 steps the buffer holds.
            for (int width = 1001; width <= 1051; width++)
            {
                // Widths 1001 to 1051 make 51 size changes of workspace 0, one undo step each.
                logic.ChangeWorkspaceSize(new SizeF(width, 1000), 0);
            }

            ToolBar toolBar = (ToolBar)panel.Controls.Find("AtvlogicToolBar", true)[0];
            Assert.True(toolBar.Buttons["btnCancel"].Enabled);
            // Two undos from width 1051 give 1050 and then 1049; the cancel button stays enabled
            // because older steps are still held.
            Press("btnCancel");
            Press("btnCancel");
            Assert.Equal(1049, logic.Dataproject.GetActualSize(0).Width);
            Assert.True(toolBar.Buttons["btnCancel"].Enabled);
        }

        [Fact]
        public void DisablingTheDiagramClearsTheViewAndKeepsTheProgram()
        {
            OpenEditor();
            PlaceTwoLinkedBlocks();

            // The diagram loses its blocks, while the kernel's workspace keeps both blocks and
            // their link.
            panel.DisableDiagram();
            Assert.Empty(Blocks);
            Assert.Equal(new[] { "B00", "B01" }, Program.ListInternalFunctionBlock.Select(fb => fb.HmiParameters.Name));
            Assert.Single(Program.ListInternalLinks);
        }

        [Fact]
        public void ProgramOfTheDiagramCompilesForTheDriveAndIsSaved()
        {
            OpenEditor();
            PlaceTwoLinkedBlocks();

            List<string> opened = new List<string>();
            // The dialogs the check opens are named and answered while the toolbar press runs.
            using (new DialogAnswer(form, opened))
            {
                Press("btnCheckAppli");
            }

            // The check shows its report (the CompileReport dialog).
            Assert.Equal("CompileReport", Assert.Single(opened));
            // An empty error list means the two linked XOR blocks compiled.
            Assert.Empty(((AtvLogic)manager.AtvLogicKernel).Dataproject.Compilereportdata.ListError);
            IDeviceBrick device = kernel.ElementsProvider.GetElement<DeviceBrick>("ATH2xx#DEV#Drive#DeviceModule.DD.Device");
            // Each device service is initialised before it is executed; the download check's first
            // result is compared with a boxed true.
            Assert.True(device.InitSynchronousDeviceService("ATVLogicCanDownloadService"));
            Assert.Equal(true, device.ExecuteSynchronousDeviceService("ATVLogicCanDownloadService")[0]);
            Assert.True(device.InitSynchronousDeviceService("AtvLogicGetCurrentProgramService"));
            // The program image the drive holds is read back as bytes.
            byte[] image = (byte[])device.ExecuteSynchronousDeviceService("AtvLogicGetCurrentProgramService")[0];

            CatalogData catalog = new CatalogData();
            catalog.Init(manager.GetParametersManager());
            AtvLogicDecompiler decompiler = new AtvLogicDecompiler(catalog.FunctionBlockIDDictionary, catalog.FunctionBlockDictionnary, ((AtvLogic)manager.AtvLogicKernel).GenerateCompilationParameters());
            decompiler.Initialize();
            decompiler.LaunchDecompilation(image);
            Assert.Equal(new[] { "XOR", "XOR" }, decompiler.FBlistPre.Select(fb => fb.FunctionBlockParameter.Name));
            Assert.Single(decompiler.LinkslistPre);

            // The loader's saved XML holds the program as text in the ATVLogicValue attribute of
            // the first _ATVLogicData element, where the block names show up as the link's ends.
            XmlDocument saved = new XmlDocument();
            saved.LoadXml(loader.Save());
            string program = ((XmlElement)saved.GetElementsByTagName("_ATVLogicData")[0]).GetAttribute("ATVLogicValue");
            Assert.Contains("<OriginFB>B00</OriginFB>", program);
            Assert.Contains("<DestinationFB>B01</DestinationFB>", program);
        }

        [Fact]
        public void EditorMenuAndDiagramOpenTheConfigurePreferencesBlockAndVirtualPortDialogs()
        {
            OpenEditor();
            DropXor(new Point(300, 150));
            List<string> opened = new List<string>();
            using (new DialogAnswer(form, opened))
            {
                // The command ids run the configure and preferences functions; each opens a dialog
                // that the answerer names and closes with OK.
                Assert.True(manager.ExecuteCommandMenu("AtvLogicConfigureFunctionService"));
                // The preferences command has the id of the menu's preferences function.
                Assert.True(manager.ExecuteCommandMenu("AtvLogicPreferencesFunctionService"));
                // Double-clicking the block opens its configuration dialog; double-clicking the
                // node named I1 opens the virtual port dialog.
                Raise(diagram, "OnDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, Centre(Blocks[0]).X, Centre(Blocks[0]).Y, 0));
                Raise(diagram, "OnDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, Centre(diagram.Model.GetChildByName("I1")).X, Centre(diagram.Model.GetChildByName("I1")).Y, 0));
            }

            // Message boxes are left out, so only the four dialogs are compared, in the order they
            // opened.
            Assert.Equal(new[] { "AtvLogicConfigureDialogBox", "ConfUserPref", "ConfigureBlockBlankDialog/FunctionBlockXorDialog", "ConfVirtualPort" }, opened.Where(dialog => !dialog.StartsWith("MessageBox")));
        }

        /// <summary>
        /// ATV320 has no editor of its own: its ConfigureBlockBlank dialog opened as the editor opens it for a block (the
        /// block's type, the block and the ADL container addresses) shows the block's dialog; the analog and word output
        /// blocks' dialogs (029) show the block's ADL container and give it back.
        /// </summary>
        [Fact]
        public void ConfigureBlockBlankShowsTheAnalogAndWordOutputBlocksDialogs()
        {
            // Only the architecture is started and no editor view is opened, so manager, panel and
            // diagram stay unset in this test.
            kernel = Start("ATV320");
            DD.FM.Architecture.FunctionsManagerBrick functions = kernel.ElementsProvider.GetElements<DD.FM.Architecture.FunctionsManagerBrick>()[0];
            // The function blocks library is loaded from the test's base directory so its block
            // data types can be found by name.
            Assembly library = Assembly.LoadFrom(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ATH2xxAtvLogicFunctionBlocks.dll"));
            // The form is shown so the dialog answerer has a main form to skip and to post its
            // clicks through.
            form.Show();
            foreach (string blockType in new[] { "AtvLogicFunctionBlockReadAnaparam.FunctionBlockReadAnaparamData", "AtvLogicFunctionBlockWriteAnaparam.FunctionBlockWriteAnaparamData", "AtvLogicFunctionBlockAtvwordoutputs.FunctionBlockAtvwordoutputsData" })
            {
                // An ADL container parameter of type U16 with initial value 0x3; the test expects
                // that value unchanged after OK.
                InputOutputParameterInternal container = new InputOutputParameterInternal(InputOutputParameterInternal.InputOutputParameterInternalType.Parameters, "ADL_CONTAINER_ID", "U16", "0x3", string.Empty, 1);
                FunctionBlock block = new FunctionBlock(new Collection<InputOutputParameterInternal> { container }, new FBParam("BLOCK", 0x40, 1, string.Empty));
                List<string> opened = new List<string>();
                object[] result;
                using (new DialogAnswer(form, opened))
                {
                    // The dictionary maps the container name LA03 to an address; the dialog's
                    // combo shows LA03, and the same pair comes back in the answer.
                    result = functions.DisplayComplexDialogBox("ConfigureBlockBlank", library.GetType(blockType), block, new Dictionary<string, string> { { "LA03", "0x1234" } });
                }

                // The expected name is derived from the block type: FunctionBlockReadAnaparamData
                // becomes FunctionBlockReadAnaparamDialog after the Replace and taking the part
                // after the dot, followed by the combo's text LA03.
                Assert.Equal("ConfigureBlockBlankDialog/" + blockType.Replace("Data", "Dialog").Split('.')[1] + " LA03", Assert.Single(opened));
                // The answer is nested: the first result holds the dialog result and then an array
                // of the block, the same instance, and the address dictionary.
                object[] answer = (object[])result[0];
                Assert.Equal(DialogBoxResult.YesOrOK, answer[0]);
                Assert.Same(block, ((object[])answer[1])[0]);
                Assert.Equal("0x3", container.InitialValue);
                Assert.Equal("0x1234", ((Dictionary<string, string>)((object[])answer[1])[1])["LA03"]);
            }
        }

        /// <summary>
        /// Answers the dialogs opened meanwhile: names each (its panel, the panel's first child for a host dialog, the
        /// chosen ADL container) and presses its OK (a message box is closed).
        /// </summary>
        private sealed class DialogAnswer : IDisposable
        {
            /// <summary>
            /// A Windows Forms timer, so its ticks run on the UI thread while an open dialog's
            /// modal loop pumps messages.
            /// </summary>
            private readonly Timer timer = new Timer { Interval = 300 };

            public DialogAnswer(Form main, List<string> opened)
            {
                // Forms already answered are remembered, so a dialog that is still closing is not
                // named twice on a later tick.
                HashSet<Form> answered = new HashSet<Form>();
                timer.Tick += delegate
                {
                    // The newest open form other than the main one is taken as the dialog to
                    // answer.
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(open => open != main && !answered.Contains(open));
                    if (dialog == null)
                    {
                        return;
                    }
                    answered.Add(dialog);
                    // A form with no PSDialogBoxGeneric child is taken for a message box and is
                    // only closed.
                    PSDialogBoxGeneric box = dialog.Controls.OfType<PSDialogBoxGeneric>().FirstOrDefault();
                    if (box == null)
                    {
                        opened.Add("MessageBox");
                        // The close and the click are posted through the main form with
                        // BeginInvoke, so they run after this tick handler has returned rather
                        // than inside it.
                        main.BeginInvoke((MethodInvoker)dialog.Close);
                        return;
                    }
                    UserControl hosted = box.Controls.OfType<UserControl>().FirstOrDefault();
                    ComboBox container = box.Controls.Find("cbAdlContainer", true).OfType<ComboBox>().FirstOrDefault();
                    // The name is the box's type, then a slash and the type of the first hosted
                    // user control, then a space and the ADL container combo's text, each part
                    // only when present.
                    opened.Add(box.GetType().Name + (hosted != null ? "/" + hosted.GetType().Name : string.Empty) + (container != null ? " " + container.Text : string.Empty));
                    Button ok = (Button)box.Controls.Find("okButton", true)[0];
                    main.BeginInvoke((MethodInvoker)ok.PerformClick);
                };
                timer.Start();
            }

            public void Dispose()
            {
                // Disposing the timer stops further answers.
                timer.Dispose();
            }
        }

        public void Dispose()
        {
            // The form holding the editor's view is disposed before the architecture behind it is
            // stopped.
            form.Dispose();
            loader.StopArchi();
        }

        public void LogMessage(string messageGroup, string s)
        {
            // Appends under a lock, so messages from more than one thread cannot interleave in the
            // list.
            lock (log)
            {
                log.Add(messageGroup + ": " + s);
            }
        }

        public string ExecuteExternalService(string serviceId, string arguments)
        {
            // Every external service request gets a notSupported error answer.
            return "<Error type='notSupported'/>";
        }
    }
}
