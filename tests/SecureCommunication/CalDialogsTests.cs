/*
 * Runs an upload on the ATH2xx architecture against a drive that demands a login. Meanwhile a
 * WinForms timer answers each dialog the connection raises. On each tick, User scans the open
 * forms. A login form gets admin and the next queued password. A new-password form gets a fixed
 * new password. Any form with a change or OK button is accepted. The test then checks the login
 * error texts seen, that the drive's password was changed, and that no user stays logged in after
 * the upload.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RENLAVO.SysDev.Architecture;
using Tests.OptionBoards;
using Xunit;

namespace Tests.SecureCommunication
{
    [Collection("Protocols")]
    public class CalDialogsTests
    {
        /// <summary>
        /// The user at the dialogs the connection opens: the login dialog gets admin and the next of the passwords
        /// (the error it shows is kept), the password dialog the new password; the default-password warning and the
        /// confirmation are accepted.
        /// </summary>
        private sealed class User
        {
            /// <summary>
            /// One entry is dequeued per login form, so more login forms than queued passwords
            /// would make Dequeue throw.
            /// </summary>
            public readonly Queue<string> Passwords = new Queue<string>();
            public readonly List<string> Errors = new List<string>();

            public void Answer(object sender, System.EventArgs e)
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (Find(form, "txtUserName") != null)
                    {
                        // The label is read before logging in. The first entry is therefore the
                        // label's empty initial text, and the second is the error left by the
                        // wrong password.
                        Errors.Add(Find(form, "lblInvalidUsernameOrPassword").Text);
                        Find(form, "txtUserName").Text = "admin";
                        Find(form, "txtPassword").Text = Passwords.Dequeue();
                        ((Button)Find(form, "btnLogin")).PerformClick();
                        // Only one form is answered per tick; the next form waits for the next
                        // tick.
                        return;
                    }
                    if (Find(form, "txtNewPassword") != null)
                    {
                        Find(form, "txtNewPassword").Text = "New#Pass9";
                        Find(form, "txtConfirmPassword").Text = "New#Pass9";
                    }
                    // A form with neither button is left alone, and the scan moves on to the next
                    // open form.
                    Control accept = Find(form, "btnChangePassword") ?? Find(form, "btnOK");
                    if (accept != null)
                    {
                        ((Button)accept).PerformClick();
                        return;
                    }
                }
            }

            private static Control Find(Form form, string name)
            {
                Control[] found = form.Controls.Find(name, true);
                return found.Length > 0 ? found[0] : null;
            }
        }

        [Fact]
        public void AtConnectionTheLoginDialogLogsInAndTheDefaultPasswordIsChangedThroughThePasswordDialog()
        {
            User user = new User();
            user.Passwords.Enqueue("wrong");
            user.Passwords.Enqueue("Start123");
            ShippedDomain ath2xx = new ShippedDomain("ATH2xx");
            ath2xx.Drive.SecurityUser = "admin";
            ath2xx.Drive.SecurityPassword = "Start123";
            ath2xx.Drive.SecurityLoginRequired = true;
            ath2xx.Drive.SecurityUserPolicy = new byte[] { 2, 0, 1, 1, 1, 8, 0, 1 };
            using (Timer timer = new Timer { Interval = 200 })
            using (ath2xx)
            {
                IDeviceBrick device = ath2xx.Kernel.ElementsProvider.GetElement<DeviceBrick>("ATH2xx#DEV#Drive#DeviceModule.DD.Device");
                timer.Tick += user.Answer;
                timer.Start();

                Assert.True(device.InitSynchronousDeviceService("UploadDevice"));
                Assert.Equal(new object[] { true }, device.ExecuteSynchronousDeviceService("UploadDevice"));
            }

            // Two login attempts were answered: the wrong password first, then Start123.
            Assert.Equal(new[] { "", "Invalid user name or password." }, user.Errors);
            Assert.Equal("New#Pass9", ath2xx.Drive.SecurityPassword);
            // After the upload the drive has no logged user left.
            Assert.Null(ath2xx.Drive.SecurityLoggedUser);
        }
    }
}
