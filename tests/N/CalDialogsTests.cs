using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AKLoaderTechnoLayer;
using ArchitectureLayer.Architecture;
using RENLAVO.SysDev.Architecture;
using Xunit;

namespace Tests.N
{
    [Collection("Protocols")]
    public class CalDialogsTests
    {
        private sealed class Frame : AKLoaderTL.IDemoFrame
        {
            public readonly DriveStandIn.Drive Drive = new DriveStandIn.Drive();

            public void LogMessage(string messageGroup, string s)
            {
            }

            public string ExecuteExternalService(string serviceId, string arguments)
            {
                return Drive.Execute(arguments);
            }
        }

        /// <summary>
        /// The user at the dialogs the connection opens: the login dialog gets admin and the next of the passwords
        /// (the error it shows is kept), the password dialog the new password; the default-password warning and the
        /// confirmation are accepted.
        /// </summary>
        private sealed class User
        {
            public readonly Queue<string> Passwords = new Queue<string>();
            public readonly List<string> Errors = new List<string>();

            public void Answer(object sender, System.EventArgs e)
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (Find(form, "txtUserName") != null)
                    {
                        Errors.Add(Find(form, "lblInvalidUsernameOrPassword").Text);
                        Find(form, "txtUserName").Text = "admin";
                        Find(form, "txtPassword").Text = Passwords.Dequeue();
                        ((Button)Find(form, "btnLogin")).PerformClick();
                        return;
                    }
                    if (Find(form, "txtNewPassword") != null)
                    {
                        Find(form, "txtNewPassword").Text = "New#Pass9";
                        Find(form, "txtConfirmPassword").Text = "New#Pass9";
                    }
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
            Frame frame = new Frame();
            frame.Drive.Load(Path.Combine(RepositoryFolder(), "stubs", "Drive", "stores", "ATH2xx.xml"));
            frame.Drive.SecurityUser = "admin";
            frame.Drive.SecurityPassword = "Start123";
            frame.Drive.SecurityLoginRequired = true;
            frame.Drive.SecurityUserPolicy = new byte[] { 2, 0, 1, 1, 1, 8, 0, 1 };
            User user = new User();
            user.Passwords.Enqueue("wrong");
            user.Passwords.Enqueue("Start123");
            AKLoaderTL loader = new AKLoaderTL();
            Assert.True(loader.StartArchi(frame, Tests.B.StartTests.ShippedArchitecture("ATH2xx"), null));
            using (Timer timer = new Timer { Interval = 200 })
            {
                try
                {
                    IKernel kernel = (IKernel)typeof(AKLoaderTL).GetField("archiLayer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loader);
                    IDeviceBrick device = kernel.ElementsProvider.GetElement<DeviceBrick>("ATH2xx#DEV#Drive#DeviceModule.DD.Device");
                    timer.Tick += user.Answer;
                    timer.Start();

                    Assert.True(device.InitSynchronousDeviceService("UploadDevice"));
                    Assert.Equal(new object[] { true }, device.ExecuteSynchronousDeviceService("UploadDevice"));
                }
                finally
                {
                    loader.StopArchi();
                }
            }

            Assert.Equal(new[] { "", "Invalid user name or password." }, user.Errors);
            Assert.Equal("New#Pass9", frame.Drive.SecurityPassword);
            Assert.Null(frame.Drive.SecurityLoggedUser);
        }

        private static string RepositoryFolder([CallerFilePath] string path = "")
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path), "..", ".."));
        }
    }
}
