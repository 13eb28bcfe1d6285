using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ParametersManager.Valorizations;
using RENLAVO.SysDev.Architecture;
using Tests.OptionBoards;
using Xunit;

namespace Tests.OperateTabs
{
    /// <summary>
    /// A setting of the Operate tab validated (Enter) while the drive is online and synchronized: written into the drive
    /// through the device's WriteSynchronizedParameters.
    /// </summary>
    [Collection("Protocols")]
    public class OperateOnlineWritesTests
    {
        /// <summary>
        /// {0} is the domain id and {1} the parameter code; the path leads to the drive model's RAM
        /// value of that parameter.
        /// </summary>
        private const string Value = "{0}#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#{1}|ATB#Value";

        /// <summary>
        /// Online as the host brings the drive online (its system protocol connected, the system synchronized), shows
        /// the Operate tab and types the value in the setting's tile, then Enter.
        /// </summary>
        private static void ValidateSetting(ShippedDomain domain, string code, string value)
        {
            IDeviceBrick drive = domain.Kernel.ElementsProvider.GetElement<IDeviceBrick>(domain.Kernel.DomainId + "#DEV#Drive#DeviceModule.DD.Device");
            // The first element of Connect's answer must be true; the write through
            // WriteSynchronizedParameters needs a connected protocol.
            Assert.Equal(true, drive.ProtocolsManager.Connect()[0]);
            // Setting Synchronized to YES is what marks the drive online and synchronized, as the
            // host does.
            ElementPath.GetAttribute(domain.Kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value", domain.Kernel).ChangeFromString(null, "YES");
            using (Form form = new Form())
            {
                Control screen = new Tests.DeviceViewPanels.DeviceViewJobsTests().Show(domain, "DeviceView.TabsPanel.OperateView", form);
                Control tile = screen.Controls.Find("Setting_" + code, true).Single();
                // The tile's Value is set and its non-public OnValidated is invoked with Enter, as
                // typing and pressing Enter would do.
                tile.GetType().GetProperty("Value").SetValue(tile, value, null);
                tile.GetType().GetMethod("OnValidated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tile, new object[] { new KeyEventArgs(Keys.Enter) });
            }
        }

        [Fact]
        public void Ath2xxSettingValidatedOnlineIsWrittenIntoTheDriveWhoseUploadReadsItBack()
        {
            using (ShippedDomain ath2xx = new ShippedDomain("ATH2xx"))
            {
                ValidateSetting(ath2xx, "ACC", "45");
                Assert.Equal(45, ath2xx.Drive.Registers[9001]);

                // The model is changed to 30 first, so reading 45 back can come only from the
                // drive through the upload.
                ElementPath.GetAttribute(string.Format(Value, "ATH2xx", "ACC"), ath2xx.Kernel).ChangeFromString(null, "30");
                Assert.Equal("[True]", ath2xx.RunToEnd(ath2xx.Loader, "UploadSystem"));
                Assert.Equal("45", ElementPath.GetAttribute(string.Format(Value, "ATH2xx", "ACC"), ath2xx.Kernel).AsString());
            }
        }

        [Fact]
        public void Atv320SettingTheDriveDoesNotTakeIsReportedByTheErrorMessage()
        {
            using (ShippedDomain atv320 = new ShippedDomain("ATV320"))
            {
                string shown = null;
                // The refusal message is modal and blocks ValidateSetting. This Forms timer ticks
                // inside that modal loop, records the message's text and closes it.
                Timer answer = new Timer { Interval = 100 };
                answer.Tick += delegate
                {
                    Form message = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                    if (message != null)
                    {
                        shown = string.Join(" ", message.Controls.Find("errorMessageMain", true).Select(c => c.Text));
                        message.Close();
                    }
                };
                answer.Start();
                ValidateSetting(atv320, "LSP", "600");
                answer.Stop();

                // The register stays 0 because the drive did not take the value.
                Assert.Equal(0, atv320.Drive.Registers[3105]);
                Assert.Contains("did not take the value", shown);
            }
        }
    }
}
