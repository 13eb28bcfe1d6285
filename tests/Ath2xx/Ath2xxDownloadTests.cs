using System;
using System.Collections.Generic;
using ATH2xxDriveV1DeviceServices.Common;
using ParametersManager.Valorizations.Parameters;
using RENLAVO.SysDev.Architecture;
using System.Threading;
using System.Windows.Forms;
using ParametersManager.Architecture;
using Tests.OptionBoards;
using Xunit;

namespace Tests.Ath2xx
{
    [Collection("Protocols")]
    public class Ath2xxDownloadTests
    {
        /// <summary>
        /// The shipped ATH2xx architecture downloads to the drive stand-in: the ATV Logic editor lets it through
        /// (no program), the drive's compatibility and safety state are checked, the user confirms the store in
        /// the drive's EEPROM, and the configuration file of the model is written into the drive.
        /// </summary>
        [Fact]
        public void DownloadSystemWritesTheConfigurationFileIntoTheDriveOnceTheUserConfirms()
        {
            using (ShippedDomain ath2xx = new ShippedDomain("ATH2xx"))
            {
                ath2xx.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>("ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel").parameterManagerPort
                    .GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#LSP|ATB#Value").ChangeFromString(this, "25");
                Thread user = new Thread(AnswerYes);
                user.Start();

                string result = ath2xx.RunToEnd(ath2xx.Loader, "DownloadSystem");
                user.Join();

                Assert.True("[True]" == result, string.Join(Environment.NewLine, ath2xx.Log));
                Assert.Equal(new byte[] { 25, 0 }, new ArraySegment<byte>(ath2xx.Drive.Files["0.0.1.0"], 0, 2));
            }
        }

        /// <summary>
        /// The read of the drive's parameters (the download's safety state check) fails when it can't ask the drive:
        /// the host asked for the protocol to be released, so its lock is refused.
        /// </summary>
        [Fact]
        public void AReadOfDriveParametersWhoseProtocolLockIsRefusedFails()
        {
            using (ShippedDomain ath2xx = new ShippedDomain("ATH2xx"))
            {
                DeviceBrick device = ath2xx.Kernel.ElementsProvider.GetElement<DeviceBrick>("ATH2xx#DEV#Drive#DeviceModule.DD.Device");
                IParameter stos = device.ParametersManager.GetModel("DeviceParameters").GetConfiguration("RAM").GetParameter("STOS");
                Assert.True(device.ProtocolsManager.RequestToReleaseProtocol());

                Assert.Equal(new object[] { false }, new ParametersRead(device).Read(new List<IParameter> { stos }));
            }
        }

        /// <summary>
        /// A transfer service of the drive that only reads parameters, as the download reads its safety state.
        /// </summary>
        private class ParametersRead : TransferService
        {
            public ParametersRead(IDeviceBrick device) : base("ParametersRead", device)
            {
            }

            public object[] Read(IList<IParameter> parameters)
            {
                return ReadNonConsecutiveParameters(parameters, "SafetyStatusCheck");
            }

            protected override object[] DoExecute(params object[] arguments)
            {
                return null;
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
    }
}
