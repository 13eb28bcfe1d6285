/*
 * Runs the GUI manager on a kernel built from test configuration files and checks views,
 * presenters, dialogs, the file dialog and data links end to end. GuiKernel copies the kernel
 * files next to the test assembly, registers the application paths and initializes the kernel,
 * acting as techno layer and remote information provider. It releases the kernel on Dispose, so
 * each test wraps its work in a using block. TestDialog takes the button it presses from a static
 * field the test sets before opening it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using CommonTools.Application;
using CommonTools.IO;
using GUILibrary.Controls.WindowsForms;
using GUILibraryInterfaces.DialogBox;
using GUILibraryInterfaces.FunctionalPanel;
using GUILibraryInterfaces.UIPresenter;
using GUIManager.Architecture;
using KernelInterfaces.Architecture;
using KernelInterfaces.Techno;
using ParametersManager.Valorizations.Attributes;
using UIMessagesLibrary.UISpecificMessages;
using Xunit;

namespace Tests.Gui
{
    /// <summary>
    /// Starts the kernel on the test architecture of the GUI tests: a parameters manager brick and the GUI
    /// manager brick with its views catalog (GUI/Views.xml). Screens need a display (run under xvfb-run).
    /// </summary>
    public sealed class GuiKernel : ITechnoLayer, IRemoteInformationProvider, IDisposable
    {
        /// <summary>
        /// Domain, module and brick id of the parameter model. AccValue appends the path to the
        /// Value attribute of ACC in the RAM configuration, which the tests expect to start at 30.
        /// </summary>
        public const string PMId = "GUITest#GUIModule#GUIModule.CD.ParameterModel";
        public const string AccValue = PMId + "|MDL#TestParameters|CFG#RAM|PRM#ACC|ATB#Value";

        public GuiKernel()
        {
            // The catalog's panels and presenters are loaded from the bin folder by path; the bin folder is
            // where this assembly was loaded from (the runner's shadow copy), the kernel files beside it.
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string bin = Path.GetDirectoryName(typeof(GuiKernel).Assembly.Location);
            foreach (string file in new string[] { "kernel.config", "kernel.context" })
            {
                // Overwriting lets each new GuiKernel replace the files an earlier test left in
                // the bin folder.
                File.Copy(Path.Combine(folder, "data", "Gui", "Archi", file), Path.Combine(bin, file), true);
            }
            ApplicationInformation.SetAppInfomation("Zallanex Electric", "GUITest", "Bin", bin);
            ApplicationInformation.SetAppInfomation("Zallanex Electric", "GUITest", "Data", folder);
            Kernel = new ArchitectureLayer.Architecture.Kernel();
            // This object is passed twice, as techno layer and as information provider. The assert
            // stops the test at once if the kernel fails to start, before any brick is looked up.
            Assert.True(((IArchiLayer)Kernel).Initialize(this, this, "GUITest", new FilesManager("GUITest", new string[0])));
            // The GUI manager brick is fetched by its full id in the GUITest domain. The dialog
            // and panel-status tests go through it.
            GuiManager = Kernel.ElementsProvider.GetElement<GUIManagerBrick>("GUITest#GUIModule#GUIModule.CD.GUIManager");
        }

        public IKernel Kernel { get; private set; }

        public GUIManagerBrick GuiManager { get; private set; }

        public IAttribute Attribute(string path)
        {
            // Resolves a full element path, such as AccValue, against this kernel.
            return ParametersManager.Valorizations.ElementPath.GetAttribute(path, Kernel);
        }

        /// <summary>
        /// Each test creates the kernel in a using block, so PrepareToRelease runs even when an
        /// assertion fails.
        /// </summary>
        public void Dispose()
        {
            ((IArchiLayer)Kernel).PrepareToRelease();
        }

        /// <summary>
        /// The remaining members satisfy the two interfaces with no-op answers: null strings, false
        /// for subscriptions, and the fixed id GUITest.
        /// </summary>
        public string ExecuteExternalService(string serviceId, string arguments) { return null; }
        public void OnEvent(string eventId, string eventsArgs) { }
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, object serviceOwner, object[] result) { }
        public string GetRemoteInformation(string domainId, string infoId) { return null; }
        public string GetRemoteInformationList(string domainId) { return null; }
        public void NotifyInformationChanged(string infoId, string newValue) { }
        public void NotifyInformationListChanged(string newValue) { }
        public bool SubscribeToRemoteInformationChange(string domainId, string infoId) { return false; }
        public bool UnsubscribeToRemoteInformationChange(string domainId, string infoId) { return false; }
        public string GetDtmID() { return "GUITest"; }
    }

    /// <summary>
    /// The view's panel: shows the value linked to one of its controls.
    /// </summary>
    public class TestPanel : FunctionalPanel
    {
        public readonly TextBox ValueBox = new TextBox();
        public readonly PSTextBox AccBox = new PSTextBox();

        public TestPanel()
        {
            // The bound-view test expects this path, with its domain part taken from the running
            // domain, to reach the same attribute as GuiKernel.AccValue. That is why the widget
            // shows 30.
            AccBox.PSText.AttributeName = "{domainId}#GUIModule#GUIModule.CD.ParameterModel|MDL#TestParameters|CFG#RAM|PRM#ACC|ATB#Value";
            Controls.Add(ValueBox);
            Controls.Add(AccBox);
        }

        public void Link(string attributePath)
        {
            // Registers the link through the panel's Linker. The link test calls SetKernel before
            // this and then finds the control already filled with the current value.
            Linker.RegisterLink(ValueBox, attributePath);
        }

        public void WriteValue(ushort value)
        {
            // Writes through the link to the model. The link test then reads 120 back from the
            // attribute itself.
            Linker.ChangeModelData(ValueBox, value);
        }

        /// <summary>
        /// objectId is the control given to RegisterLink, so a changed attribute lands in that
        /// control's text, as 55 does in the link test.
        /// </summary>
        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            ((Control)objectId).Text = Convert.ToString(newValue);
        }
    }

    public class TestPresenter : FunctionalBusinessPresenter
    {
        public override bool InitializePresenter(string panelId)
        {
            // panelId is kept so that each answer names the panel it comes from.
            this.panelId = panelId;
            return true;
        }

        public override bool ReleasePresenter()
        {
            return true;
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            // The cast assumes each request routed here is a GetInfoRqst; any other request type
            // throws InvalidCastException.
            GetInfoRqst getInfo = (GetInfoRqst)request;
            GetInfoRsp response = new GetInfoRsp(panelId);
            response.InfoId = getInfo.InfoId;
            // Echoes the request: InfoId Status for panel TestPanel gives "Status of TestPanel",
            // as the view test asserts.
            response.Value = getInfo.InfoId + " of " + panelId;
            return response;
        }
    }

    /// <summary>
    /// Its OK answers the user data it was given; on showing, it presses the button named by Press.
    /// </summary>
    public class TestDialog : PSDialogBoxStandard
    {
        /// <summary>
        /// Static so that the test can choose the button before the dialog is created by id. It is
        /// a Controls.Find name, such as okButton or cancelButton.
        /// </summary>
        public static string Press;

        protected override bool ValidateDialog()
        {
            // The theory expects OK to pass through here, setting YesOrOK and prefixing the first
            // user data item, so "data" becomes "accepted data". The cancel case gets the data
            // back unchanged.
            Result[0] = DialogBoxResult.YesOrOK;
            Result[1] = "accepted " + GetUserData()[0];
            return true;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // BeginInvoke defers the click until the message loop runs, after creation has
            // finished. Controls.Find yields an empty array, and the indexing throws, if Press
            // names no control.
            BeginInvoke((MethodInvoker)(() => ((Button)Controls.Find(Press, true)[0]).PerformClick()));
        }
    }

    /// <summary>
    /// Takes Enter as the keyboard gives it.
    /// </summary>
    public class EnterFileDialog : GUILibrary.Dialogs.PSFileDialog
    {
        public void PressEnter()
        {
            // Builds a WM_KEYDOWN (0x100) message for the Return key with no window handle and
            // feeds it to ProcessCmdKey, as a real key press would reach the dialog.
            Message key = Message.Create(IntPtr.Zero, 0x100, (IntPtr)Keys.Return, IntPtr.Zero);
            ProcessCmdKey(ref key, Keys.Return);
        }
    }

    [Collection("Gui")]
    public class GuiTests
    {
        [Fact]
        public void ViewOpensThroughItsGraphicalServiceAndItsPresenterAnswers()
        {
            using (GuiKernel gui = new GuiKernel())
            {
                GraphicalService view = gui.Kernel.ServicesManager.GetRegisterGraphicalService("TestView");
                Assert.True(view.CreateScreen());
                Control screen = (Control)view.LastScreen;
                Assert.Equal("TestPanel", screen.Controls[0].GetType().Name);

                IAKUIMessaging messaging = ((IArchiLayer)gui.Kernel).GetUIMessengerProvider();
                GetInfoRqst request = new GetInfoRqst("TestPanel");
                request.InfoId = "Status";
                // Begin and End are paired in one expression, so the test waits for the
                // presenter's answer before reading it.
                UiResponseMessage[] responses = messaging.EndSendMessages(messaging.BeginSendMessages(new UiRequestMessage[] { request }, null, null));
                Assert.Equal("Status of TestPanel", ((GetInfoRsp)responses[0]).Value);
            }
        }

        [Fact]
        public void BoundWidgetOfAViewShowsAndWritesItsAttribute()
        {
            using (GuiKernel gui = new GuiKernel())
            {
                GraphicalService view = gui.Kernel.ServicesManager.GetRegisterGraphicalService("BoundView");
                Assert.True(view.CreateScreen());
                TestPanel panel = (TestPanel)((Control)view.LastScreen).Controls[0];
                // 30 is the starting ACC value, read through the widget's binding.
                Assert.Equal("30", panel.AccBox.Text);
                panel.AccBox.Text = "77";
                // After setting Text, the test calls NotifyOnTextChanged to push 77 into the
                // attribute.
                panel.AccBox.NotifyOnTextChanged();
                Assert.Equal("77", gui.Attribute(GuiKernel.AccValue).AsString());
            }
        }

        [Theory]
        [InlineData("okButton", DialogBoxResult.YesOrOK, "accepted data")]
        [InlineData("cancelButton", DialogBoxResult.CancelOrNo, "data")]
        public void DialogOpenedByIdClosesWithItsResult(string button, DialogBoxResult answer, string second)
        {
            using (GuiKernel gui = new GuiKernel())
            {
                TestDialog.Press = button;
                // User data is set before the screen is created so that ValidateDialog can read it
                // when OK is pressed.
                gui.GuiManager.guiManagerPort.SetUserDataToDialogBox("TestDialog", new object[] { "data" });
                // The result is read right after this call, so the test relies on the call
                // returning only once the dialog has closed through the click TestDialog
                // schedules.
                Assert.True(((IInternalServicesProvider)gui.Kernel.ServicesManager).GetGraphicalServiceScreen("TestDialog"));
                object[] result = gui.GuiManager.guiManagerPort.GetDialogBoxResult("TestDialog");
                Assert.Equal(answer, result[0]);
                Assert.Equal(second, result[1]);
            }
        }

        [Fact]
        public void HelpContextOfAPanelNotLoadedIsEmpty()
        {
            using (GuiKernel gui = new GuiKernel())
            {
                // An id of a panel not loaded yields an empty help context rather than null or an
                // exception.
                Assert.Equal("", gui.GuiManager.GetHelpContextByPanelId("NoSuchPanel"));
            }
        }

        [Fact]
        public void CanBeClosedStatusOfAPanelNotYetShownIsKept()
        {
            using (GuiKernel gui = new GuiKernel())
            {
                // The status is stored for a panel id with no screen yet and read back unchanged.
                gui.GuiManager.ChangeCanBeClosedStatus("TestDialog", true);
                Assert.True(gui.GuiManager.GetCanBeClosedStatus("TestDialog"));
            }
        }

        [Fact]
        public void WarningBeforeClosingStatusOfAPanelNotYetShownIsKept()
        {
            using (GuiKernel gui = new GuiKernel())
            {
                gui.GuiManager.ChangeDisplayWarningBeforeClosingStatus("TestDialog", true);
                Assert.True(gui.GuiManager.GetDisplayWarningBeforeClosingStatus("TestDialog"));
            }
        }

        [Fact]
        public void FileDialogTakesEnterAgainOnceEnterOpenedTheSelectedFolder()
        {
            // A GUID-named folder gives each run a fresh directory whose only entry is sub.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            using (EnterFileDialog dialog = new EnterFileDialog())
            {
                dialog.SetUserData(new FileDialogSettings("SaveFileDialog", folder, "", "All Files (*.*)|*.*", false));
                dialog.BuildLayout(null);
                dialog.CreateControl();
                ListView files = (ListView)dialog.Controls.Find("shellView", true)[0].Controls[0];
                // sub is the folder's only entry, so it sits at index 0.
                files.Items[0].Selected = true;
                Assert.Single(files.SelectedItems);
                // With a folder selected, Enter opens it instead of closing the dialog. The second
                // Enter, with a file name set, must then close with OK.
                dialog.PressEnter();
                Assert.Equal(Path.Combine(folder, "sub"), dialog.CurrentFolder.FileSystemPath);

                dialog.InitialFileName = Path.Combine(folder, "sub", "report.txt");
                dialog.PressEnter();
                Assert.Equal(DialogBoxResult.OK, dialog.Result[0]);
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void FileDialogAsksAgainToReplaceAFileOnceTheUserAnsweredNo()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "report.txt"), "");
            using (EnterFileDialog dialog = new EnterFileDialog())
            using (Timer answer = new Timer { Interval = 100 })
            {
                // Answers to the overwrite prompts, in order. Every 100 ms the timer clicks the
                // button whose text matches the next answer on the topmost visible modal form.
                Queue<string> answers = new Queue<string>(new[] { "No", "Yes" });
                answer.Tick += delegate
                {
                    // The last visible modal form is taken as the prompt. Null means none is open
                    // yet, and the tick simply waits for the next one.
                    Form message = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Visible && form.Modal);
                    if (message != null)
                    {
                        string text = answers.Dequeue();
                        message.Controls.OfType<Button>().Single(button => button.Text == text).PerformClick();
                    }
                };
                answer.Start();
                dialog.SetUserData(new FileDialogSettings("SaveFileDialog", folder, "", "Text Files (*.txt)|*.txt", false));
                dialog.BuildLayout(null);
                dialog.CreateControl();
                dialog.InitialFileName = "report.txt";
                dialog.PressEnter();
                // Answering No keeps the existing report.txt and leaves the dialog with Cancel.
                Assert.Equal(DialogBoxResult.Cancel, dialog.Result[0]);

                dialog.PressEnter();
                // An empty queue shows that the second Enter asked again and got Yes, which closes
                // the dialog with OK.
                Assert.Empty(answers);
                Assert.Equal(DialogBoxResult.OK, dialog.Result[0]);
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void LinkerWritesTheControlValueAndShowsTheAttributeValue()
        {
            using (GuiKernel gui = new GuiKernel())
            using (TestPanel panel = new TestPanel())
            {
                // The panel is built outside the views catalog, so the kernel is handed to it
                // directly before linking.
                panel.SetKernel(gui.Kernel);
                panel.Link(GuiKernel.AccValue);
                Assert.Equal("30", panel.ValueBox.Text);
                panel.WriteValue(120);
                Assert.Equal("120", gui.Attribute(GuiKernel.AccValue).AsString());
                // A change made from outside the panel reaches the linked control through
                // NotificationLinkedDataHasChanged.
                Assert.True(gui.Attribute(GuiKernel.AccValue).ChangeFromString(this, "55"));
                Assert.Equal("55", panel.ValueBox.Text);
            }
        }
    }
}
