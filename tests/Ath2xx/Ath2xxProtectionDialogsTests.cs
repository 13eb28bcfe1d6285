/*
 * Drives the ATH2xx password functions through their dialogs offline. Each service is launched
 * asynchronously. The test then polls the log for its finish line while answering every visible
 * form on that form's own thread. Answer tells from a form's text boxes whether it defines or
 * changes a password, ticks the store-always option and presses an enabled OK. The finally block
 * writes password 0 with level None so the password set here does not carry into other tests.
 */
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ATH2xxProtection;
using RENLAVO.SysDev.Architecture;
using Tests.OptionBoards;
using Xunit;

namespace Tests.Ath2xx
{
    [Collection("Protocols")]
    public class Ath2xxProtectionDialogsTests
    {
        /// <summary>
        /// The user at the protection dialogs, which run on the function's thread: 1234 is the new password in the
        /// password definition, then changed into 5678; the transfer rights store "always"; OK closes each dialog
        /// and each message.
        /// </summary>
        private static void Answer(Form form)
        {
            Control current = Find(form, "txtCurrentPassword");
            Control created = Find(form, "txtNewPassword");
            // Only an empty new-password box is filled, so a dialog that is polled again while
            // still open is not typed into twice.
            if (created != null && created.Text.Length == 0)
            {
                // A current-password box means the change dialog, which gets 1234 as the current
                // password and 5678 as the new one; without it, the definition dialog gets 1234.
                string password = current == null ? "1234" : "5678";
                if (current != null)
                {
                    current.Text = "1234";
                }
                created.Text = password;
                Find(form, "txtConfirmNewPassword").Text = password;
            }
            RadioButton always = Find(form, "rbtnStoreToDeviceFirst") as RadioButton;
            if (always != null)
            {
                always.Checked = true;
            }
            Button ok = FindOk(form);
            // OK is pressed only once it is enabled; a form that is not ready yet is tried again
            // on the next poll.
            if (ok != null && ok.Enabled)
            {
                ok.PerformClick();
            }
        }

        private static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true).FirstOrDefault();
        }

        private static Button FindOk(Control parent)
        {
            // A visible OK button among the direct children wins; otherwise it searches each child
            // container in turn and takes the first match.
            return parent.Controls.OfType<Button>().FirstOrDefault(button => button.Text == "OK" && button.Visible)
                ?? parent.Controls.Cast<Control>().Select(FindOk).FirstOrDefault(button => button != null);
        }

        /// <summary>Runs a function of the drive and answers its dialogs until it tells its result.</summary>
        private static string RunFunction(ShippedDomain archi, string serviceId)
        {
            Assert.Equal("True", archi.Loader.ExecuteAsynchronousService(serviceId, ""));
            // The finish line ends with the result, such as [True], which is what remains once
            // this prefix is cut off.
            string prefix = "Service: Asynchronous service " + serviceId + " finished with result : ";
            // Up to 300 polls 100 ms apart (about thirty seconds); null on timeout makes the
            // caller's Equal fail.
            for (int wait = 0; wait < 300; wait++)
            {
                // Searched under a lock on the log list itself, so writers that take the same lock
                // wait during the Find.
                lock (archi.Log)
                {
                    string line = archi.Log.Find(l => l.StartsWith(prefix));
                    if (line != null)
                    {
                        return line.Substring(prefix.Length);
                    }
                }
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (form.IsHandleCreated && form.Visible)
                    {
                        form.Invoke((MethodInvoker)(() => Answer(form)));
                    }
                }
                Thread.Sleep(100);
            }
            return null;
        }

        [Fact]
        public void OfflineThePasswordIsDefinedThenChangedAndTheTransferRightsSetThroughTheProtectionDialogs()
        {
            ShippedDomain ath2xx = new ShippedDomain("ATH2xx");
            DeviceBrick device = ath2xx.Kernel.ElementsProvider.GetElement<DeviceBrick>("ATH2xx#DEV#Drive#DeviceModule.DD.Device");
            ATH2xxProtectionManager protection = new ATH2xxProtectionManager(device);
            string level = "None";
            try
            {
                Assert.Equal("[True]", RunFunction(ath2xx, "CreatePasswordService"));
                Assert.Equal("[True]", RunFunction(ath2xx, "ChangePasswordService"));
                Assert.Equal("[True]", RunFunction(ath2xx, "TransferRightService"));

                // After the change, the stored password reads back as 5678 and the transfer rights
                // parameter DLR as DLR3.
                Assert.Equal(5678, protection.ReadPassword(ref level));
                Assert.Equal("DLR3", device.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#DLR|ATB#Value").AsString());
            }
            finally
            {
                protection.WritePassword("0", "None");
                ath2xx.Dispose();
            }
        }
    }
}
