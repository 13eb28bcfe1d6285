/*
 * Runs the ATV Logic editor's menu commands as functions of the functions manager, answering the
 * dialogs they open as a user would. RunFunction starts a function with a launcher and pumps the
 * editor's window until the launcher signals its end or a minute passes. Meanwhile a Replies timer
 * takes the newest visible dialog and hands it to the first pending reply made for its type.
 * Reply, Password and FileReply build those replies, each filling the dialog's fields and pressing
 * OK. The tests then check the editor's project, its saved data, the drive's services or the view,
 * all on the editor opened by OpenEditor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AtvLogicMain;
using AtvLogicMain.Hmi.Config;
using DD.FM.Architecture;
using GUILibrary.Dialogs;
using GUILibraryInterfaces.DialogBox;
using RENLAVO.SysDev.Architecture;
using Tests.Devices;
using Xunit;

namespace Tests.AtvLogicEditor
{
    /// <summary>
    /// The editor's menu commands run as the host runs them, as functions of the functions manager (119's form), with
    /// their dialogs answered as the user answers them; the program password asked by the editor's dialogs.
    /// </summary>
    public sealed partial class AtvLogicEditorTests
    {
        private AtvLogic Editor
        {
            // The editor kernel cast to AtvLogic; it can only be read after OpenEditor has set
            // manager.
            get { return (AtvLogic)manager.AtvLogicKernel; }
        }

        /// <summary>
        /// Runs a function to its end while the editor's window pumps; meanwhile each dialog that opens is answered on
        /// its own thread by the next reply for its type (message boxes are closed).
        /// </summary>
        private object[] RunFunction(string functionId, params KeyValuePair<Type, Action<PSDialogBoxGeneric>>[] replies)
        {
            // The launcher receives the function's end and its result.
            Launcher launcher = new Launcher();
            using (new Replies(form, replies))
            {
                // The function is looked up through the domain's UserFunctions element and
                // started; the assert fails if it does not start.
                Assert.True(kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(kernel.DomainId + "#FunctionModule#FunctionModule.DD.UserFunctions").ExecuteFunctionId(functionId, launcher));
                DateTime end = DateTime.Now.AddMinutes(1);
                // Pumps the window in waits of up to 20 ms until the launcher's Finished handle is
                // set or the minute is up; after a timeout the launcher's result is returned as it
                // stands.
                while (!launcher.Finished.WaitOne(20) && DateTime.Now < end)
                {
                    Application.DoEvents();
                }
            }

            return launcher.Result;
        }

        private static KeyValuePair<Type, Action<PSDialogBoxGeneric>> Reply<T>(Action<T> answer) where T : PSDialogBoxGeneric
        {
            // Wraps a typed answer so that one list can hold replies for different dialog types.
            // The key is matched with IsInstanceOfType, so a reply for PSDialogBoxStandard also
            // takes any dialog derived from it.
            return new KeyValuePair<Type, Action<PSDialogBoxGeneric>>(typeof(T), box => answer((T)box));
        }

        private static void Ok(PSDialogBoxStandard box)
        {
            box.CommandBar.buttonOK.PerformClick();
        }

        private static T Find<T>(Control box, string name) where T : Control
        {
            return (T)box.Controls.Find(name, true)[0];
        }

        private static KeyValuePair<Type, Action<PSDialogBoxGeneric>> Password(string password, string confirmation = null)
        {
            // Without a confirmation the reply answers the dialog that asks for the password; with
            // one it answers the dialog that sets it and fills both boxes, so a mismatched pair
            // such as 1234 and 4321 can be tried.
            return confirmation == null
                ? Reply<AtvLogicPasswordDialogBox>(box => { Find<TextBox>(box, "passwordTextBox").Text = password; Ok(box); })
                : Reply<ConfigurePasswordDialogBox>(box => { Find<TextBox>(box, "passwordTextBox").Text = password; Find<TextBox>(box, "confirmTextBox").Text = confirmation; Ok(box); });
        }

        private static KeyValuePair<Type, Action<PSDialogBoxGeneric>> FileReply(string path)
        {
            return Reply<PSFileDialog>(box =>
            {
                // The path is typed into the file name box and the filter combo's second entry is
                // chosen before OK.
                Find<ComboBox>(box, "fileNameCombo").Text = path;
                Find<ComboBox>(box, "filterCombo").SelectedIndex = 1;
                Find<Button>(box, "OkButton").PerformClick();
            });
        }

        [Fact]
        public void ConfigureFunctionKeepsTheApplicationDataChangedInItsDialog()
        {
            OpenEditor();

            // The PSDialogBoxStandard reply answers the configure dialog, setting its author box
            // before OK; the function reports true.
            Assert.Equal(new object[] { true }, RunFunction("AtvLogicConfigureFunctionService",
                Reply<PSDialogBoxStandard>(box => { Find<TextBox>(box, "authorTextBox").Text = "Jane"; Ok(box); })));

            Assert.Equal("Jane", Editor.Dataproject.Confappli.Author);
            XmlDocument saved = new XmlDocument();
            saved.LoadXml(loader.Save());
            // The changed author is kept both in the project and in the loader's saved program
            // text.
            Assert.Contains("<Author>Jane</Author>", ((XmlElement)saved.GetElementsByTagName("_ATVLogicData")[0]).GetAttribute("ATVLogicValue"));
        }

        [Fact]
        public void PreferencesFunctionKeepsTheMonitoringRefreshChangedInItsDialog()
        {
            OpenEditor();

            // The preferences dialog turns automatic refresh on, with an interval of 5, before OK.
            Assert.Equal(new object[] { true }, RunFunction("AtvLogicPreferencesFunctionService", Reply<ConfUserPref>(box =>
            {
                Find<CheckBox>(box, "chkAutoRefresh").Checked = true;
                Find<NumericUpDown>(box, "numRefreshInterval").Value = 5;
                Ok(box);
            })));

            // The settings are read back from the ATVLogic model's AtvLogicSettings configuration;
            // the interval comes back as the string 5.
            var settings = manager.GetParametersManager().GetModel("ATVLogic").GetConfiguration("AtvLogicSettings");
            Assert.Equal("5", settings.GetAttribute("MonitoringRefreshInterval").AsString());
            Assert.True(settings.GetAttribute("MonitoringRefreshEnabled").AsBoolean());
        }

        /// <summary>
        /// Export compiles the program and writes it (with its binary) into the file chosen; once the project is emptied,
        /// Import reads the file back.
        /// </summary>
        [Fact]
        public void ExportedProgramIsImportedBackIntoAnEmptyProject()
        {
            OpenEditor();
            PlaceTwoLinkedBlocks();
            // A fresh temporary file name, so runs never share a file.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".atvLogic");

            Assert.Equal(new object[] { true }, RunFunction("AtvLogicExportFunctionService", FileReply(file)));
            // The file holds an UploadedData element, written along with the program.
            Assert.Contains("<UploadedData>", File.ReadAllText(file));
            IDeviceBrick device = kernel.ElementsProvider.GetElement<DeviceBrick>("ATH2xx#DEV#Drive#DeviceModule.DD.Device");
            // Removing the drive's program empties the editor's workspace, giving the empty
            // project that the import fills.
            Assert.True(device.InitSynchronousDeviceService("AtvLogicRemoveAll"));
            device.ExecuteSynchronousDeviceService("AtvLogicRemoveAll");
            Assert.Empty(Program.ListInternalFunctionBlock);

            Assert.Equal(new object[] { true }, RunFunction("AtvLogicImportFunctionService", FileReply(file)));

            // The import brings back both named blocks, their link and both diagram blocks.
            Assert.Equal(new[] { "B00", "B01" }, Program.ListInternalFunctionBlock.Select(fb => fb.HmiParameters.Name));
            Assert.Single(Program.ListInternalLinks);
            Assert.Equal(2, Blocks.Length);
        }

        /// <summary>
        /// The password is set once typed twice alike; the project saved with it asks it when it is opened again, and
        /// opens its program once the right one is typed after a wrong one.
        /// </summary>
        [Fact]
        public void PasswordSetOnTheProgramIsAskedWhenItsSavedProjectIsOpenedAgain()
        {
            OpenEditor();
            PlaceTwoLinkedBlocks();
            // Replies of one type are used in the order given: the first pair differs, the second
            // matches, and the password ends up set to 1234.
            Assert.Equal(new object[] { true }, RunFunction("AtvLogicPassWordFunctionService", Password("1234", "4321"), Password("1234", "1234")));
            Assert.Equal("1234", Editor.Dataproject.Password);
            // The project is saved with its password, then the view is removed and the
            // architecture stopped, so OpenEditor can start again from that saved data.
            string saved = loader.Save();
            form.Controls.Clear();
            loader.StopArchi();

            List<string> errors = new List<string>();
            // While the project reopens, the first password dialog gets the wrong 1 and its error
            // label is read after OK; the next dialog gets 1234.
            using (new Replies(form, Reply<AtvLogicPasswordDialogBox>(box => { Find<TextBox>(box, "passwordTextBox").Text = "1"; Ok(box); errors.Add(Find<Label>(box, "errorLabel").Text); }), Password("1234")))
            {
                OpenEditor("ATH2xx", saved);
            }

            // One wrong try leaves one error message, and the program then opens with both blocks.
            Assert.Equal(new[] { "Incorrect password." }, errors);
            Assert.Equal(new[] { "B00", "B01" }, Program.ListInternalFunctionBlock.Select(fb => fb.HmiParameters.Name));
            Assert.Equal(2, Blocks.Length);
        }

        /// <summary>
        /// A program that an upload brings with a password is asked for it before its blocks are shown.
        /// </summary>
        [Fact]
        public void PasswordOfAnUploadedProgramIsAskedBeforeItsBlocksAreShown()
        {
            OpenEditor();
            PlaceTwoLinkedBlocks();
            // Sets the password 77, then reads the drive's program image, removes the program and
            // writes the image back, as an upload would.
            RunFunction("AtvLogicPassWordFunctionService", Password("77", "77"));
            IDeviceBrick device = kernel.ElementsProvider.GetElement<DeviceBrick>("ATH2xx#DEV#Drive#DeviceModule.DD.Device");
            Assert.True(device.InitSynchronousDeviceService("AtvLogicGetCurrentProgramService"));
            byte[] image = (byte[])device.ExecuteSynchronousDeviceService("AtvLogicGetCurrentProgramService")[0];
            Assert.True(device.InitSynchronousDeviceService("AtvLogicRemoveAll"));
            device.ExecuteSynchronousDeviceService("AtvLogicRemoveAll");

            Assert.True(device.InitSynchronousDeviceService("AtvLogicSetCurrentProgramService"));
            device.ExecuteSynchronousDeviceService("AtvLogicSetCurrentProgramService", image);
            Assert.True(device.InitSynchronousDeviceService("AtvLogicAfterUploadService"));
            // The after-upload service asks for the password before the program's blocks are
            // loaded; the reply types 77.
            using (new Replies(form, Password("77")))
            {
                Assert.Equal(true, device.ExecuteSynchronousDeviceService("AtvLogicAfterUploadService")[0]);
            }

            Assert.Equal("77", Editor.Dataproject.Password);
            Assert.Equal(new[] { "XOR", "XOR" }, Program.ListInternalFunctionBlock.Select(fb => fb.FunctionBlockParameter.Name));
        }

        /// <summary>
        /// The execution order view shows the blocks in their order, where the user moves one up; Reset sorts them back by
        /// name, as the view shows again.
        /// </summary>
        [Fact]
        public void ExecutionOrderChangedInItsViewIsResetByName()
        {
            OpenEditor();
            PlaceTwoLinkedBlocks();
            // The execution order list sits in the editor's panel; the test reads the blocks at
            // indexes 1 and 2.
            ListBox order = Find<ListBox>(panel, "EO_listBox");

            Assert.Equal(new object[] { true }, RunFunction("AtvLogicSetViewExecutionOrderFunctionService"));
            // Index 2 holds B01; the plus button moves it up ahead of B00 and OK applies the
            // order, which the kernel then gives as B01, B00.
            order.SelectedIndex = 2;
            Raise(Find<Button>(panel, "EO_button_plus"), "OnClick", EventArgs.Empty);
            Raise(Find<Button>(panel, "EO_button_ok"), "OnClick", EventArgs.Empty);
            Assert.Equal(new[] { "B01", "B00" }, Editor.GetExecutionOrder()[0]);

            // Reset sorts the blocks back by name, and opening the view again shows that order.
            Assert.Equal(new object[] { true }, RunFunction("AtvLogicResetExecutionOrderFunctionService"));
            Assert.Equal(new[] { "B00", "B01" }, Editor.GetExecutionOrder()[0]);
            RunFunction("AtvLogicSetViewExecutionOrderFunctionService");
            Assert.Equal(new[] { "B00", "B01" }, order.Items.Cast<string>().Skip(1).Take(2));
        }

        /// <summary>
        /// A file that holds no program is refused on import, and the project open before it stays.
        /// </summary>
        [Fact]
        public void ImportOfAFileThatHoldsNoProgramKeepsTheOpenProject()
        {
            OpenEditor();
            PlaceTwoLinkedBlocks();
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".atvLogic");
            // The file holds plain text with no program in it.
            File.WriteAllText(file, "no program");

            // The import function still reports true, while the open project's blocks and link
            // stay as they were.
            Assert.Equal(new object[] { true }, RunFunction("AtvLogicImportFunctionService", FileReply(file)));

            Assert.Equal(new[] { "B00", "B01" }, Program.ListInternalFunctionBlock.Select(fb => fb.HmiParameters.Name));
            Assert.Single(Program.ListInternalLinks);
            Assert.Equal(2, Blocks.Length);
        }

        /// <summary>
        /// Answers the dialogs opened meanwhile, each on its own thread: a dialog box by the next reply for its type, a
        /// message box by closing it.
        /// </summary>
        private sealed class Replies : IDisposable
        {
            /// <summary>
            /// A Windows Forms timer, so its ticks run on the thread that created it while that
            /// thread pumps, in RunFunction or in a modal loop.
            /// </summary>
            private readonly Timer timer = new Timer { Interval = 200 };
            /// <summary>
            /// Set while a posted answer is queued or running, so no second answer is posted before
            /// the first has acted.
            /// </summary>
            private bool replying;

            public Replies(Form main, params KeyValuePair<Type, Action<PSDialogBoxGeneric>>[] replies)
            {
                // A copy of the replies, used up one per matched dialog.
                List<KeyValuePair<Type, Action<PSDialogBoxGeneric>>> pending = replies.ToList();
                timer.Tick += delegate
                {
                    // The newest visible form other than the main one is the dialog to answer.
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(open => open != main && open.Visible);
                    PSDialogBoxGeneric box = dialog == null ? null : dialog.Controls.OfType<PSDialogBoxGeneric>().FirstOrDefault();
                    // A visible form with no PSDialogBoxGeneric is taken for a message box and is
                    // closed on its own thread.
                    if (dialog != null && box == null)
                    {
                        dialog.BeginInvoke((MethodInvoker)dialog.Close);
                        return;
                    }
                    // With no dialog, box is null and no reply matches. Otherwise the first
                    // pending reply of a matching type is chosen, so replies of one type are used
                    // in the order given.
                    int next = pending.FindIndex(reply => box != null && reply.Key.IsInstanceOfType(box));
                    if (next < 0 || replying)
                    {
                        return;
                    }
                    Action<PSDialogBoxGeneric> answer = pending[next].Value;
                    // The reply is removed before it is posted, so it answers only one dialog.
                    pending.RemoveAt(next);
                    replying = true;
                    // The answer runs on the thread that owns the dialog's handle; the finally
                    // block clears the flag even if the answer throws.
                    dialog.BeginInvoke((MethodInvoker)delegate
                    {
                        try
                        {
                            answer(box);
                        }
                        finally
                        {
                            replying = false;
                        }
                    });
                };
                timer.Start();
            }

            public void Dispose()
            {
                // Disposing stops the timer; any replies not yet used are dropped.
                timer.Dispose();
            }
        }
    }
}
