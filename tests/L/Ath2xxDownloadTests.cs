using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AKLoaderTechnoLayer;
using ArchitectureLayer.Architecture;
using ParametersManager.Architecture;
using Xunit;

namespace Tests.L
{
    [Collection("Protocols")]
    public class Ath2xxDownloadTests : AKLoaderTL.IDemoFrame
    {
        private readonly DriveStandIn.Drive drive = new DriveStandIn.Drive();
        private readonly List<string> log = new List<string>();

        /// <summary>
        /// The shipped ATH2xx architecture downloads to the drive stand-in: the ATV Logic editor lets it through
        /// (no program), the drive's compatibility and safety state are checked, the user confirms the store in
        /// the drive's EEPROM, and the configuration file of the model is written into the drive.
        /// </summary>
        [Fact]
        public void DownloadSystemWritesTheConfigurationFileIntoTheDriveOnceTheUserConfirms()
        {
            string folder = Tests.B.StartTests.ShippedArchitecture("ATH2xx");
            drive.Load(Path.Combine(Ath2xxTransferTests.RepositoryFolder(), "stubs", "Drive", "stores", "ATH2xx.xml"));
            AKLoaderTL loader = new AKLoaderTL();
            Assert.True(loader.StartArchi(this, folder, null));
            try
            {
                IKernel kernel = (IKernel)typeof(AKLoaderTL).GetField("archiLayer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loader);
                kernel.ElementsProvider.GetElement<ParametersManagerBrick>("ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel").parameterManagerPort
                    .GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#LSP|ATB#Value").ChangeFromString(this, "25");
                Thread user = new Thread(AnswerYes);
                user.Start();

                Assert.Equal("True", loader.ExecuteAsynchronousService("DownloadSystem", ""));
                string finished = "Asynchronous service DownloadSystem finished with result : ";
                for (int wait = 0; wait < 600 && !Logged(finished); wait++)
                {
                    Thread.Sleep(50);
                }
                user.Join();

                Assert.True(Logged(finished + "[True]"), string.Join(Environment.NewLine, log));
                Assert.Equal(new byte[] { 25, 0 }, new ArraySegment<byte>(drive.Files["0.0.1.0"], 0, 2));
            }
            finally
            {
                loader.StopArchi();
            }
        }

        /// <summary>
        /// Stands in for the user: presses Yes in the first message box that shows within a minute.
        /// </summary>
        internal static void AnswerYes()
        {
            for (int wait = 0; wait < 600; wait++)
            {
                Form[] forms = new Form[Application.OpenForms.Count];
                ((System.Collections.ICollection)Application.OpenForms).CopyTo(forms, 0);
                foreach (Form form in forms)
                {
                    foreach (Control control in form.Controls)
                    {
                        Button button = control as Button;
                        if (button != null && button.Text == "Yes")
                        {
                            form.Invoke((MethodInvoker)button.PerformClick);
                            return;
                        }
                    }
                }
                Thread.Sleep(100);
            }
        }

        private bool Logged(string start)
        {
            lock (log)
            {
                return log.Exists(line => line.StartsWith(start));
            }
        }

        void AKLoaderTL.IDemoFrame.LogMessage(string messageGroup, string s)
        {
            lock (log)
            {
                log.Add(s);
            }
        }

        string AKLoaderTL.IDemoFrame.ExecuteExternalService(string serviceId, string arguments)
        {
            return drive.Execute(arguments);
        }
    }
}
