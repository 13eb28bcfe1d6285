using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AKLoaderTechnoLayer;
using ArchitectureLayer.Architecture;
using ParametersManager.Valorizations;
using Xunit;

namespace Tests.OptionBoards
{
    /// <summary>
    /// A shipped architecture folder (architectures/DOMAIN with the protocol plug-ins), started through
    /// AKLoaderTL as the frame starts it (once the given preparation of the folder is done); communication requests
    /// go to the drive stand-in.
    /// </summary>
    internal sealed class ShippedDomain : Tests.Start.StartTests.TestFrame, IDisposable
    {
        public readonly AKLoaderTL Loader = new AKLoaderTL();

        /// <summary>
        /// This overload starts the folder without any preparation.
        /// </summary>
        public ShippedDomain(string domain) : this(domain, folder => { })
        {
        }

        public ShippedDomain(string domain, Action<string> prepare)
        {
            string repository = RepositoryFolder();
            string folder = Tests.Start.StartTests.ShippedArchitecture(domain);
            // The preparation runs before StartArchi, so changes to the folder are read at start.
            prepare(folder);
            Drive = new DriveStandIn.Drive();
            Drive.Load(Path.Combine(repository, "stubs", "Drive", "stores", domain + ".xml"));
            Assert.True(Loader.StartArchi(this, folder, null), string.Join(Environment.NewLine, Log));
        }

        public IKernel Kernel
        {
            // Read from AKLoaderTL's private archiLayer field on each access; renaming that field
            // breaks every test here.
            get { return (IKernel)typeof(AKLoaderTL).GetField("archiLayer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Loader); }
        }

        /// <summary>
        /// CallerFilePath is filled in at compile time with this file's path; two levels up from
        /// tests/OptionBoards is the repository root, so the source tree must be present when the
        /// tests run.
        /// </summary>
        private static string RepositoryFolder([CallerFilePath] string path = "")
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path), "..", ".."));
        }

        public void Dispose()
        {
            // Stops the architecture; the next test of the collection starts its own.
            Loader.StopArchi();
        }
    }

    [Collection("Protocols")]
    public class OptionBoardsTests
    {
        private const string IoScannerOn = "ATV71#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#Ethernet|PRM#IOSACT|ATB#Value";

        [Fact]
        public void EthernetDownloadSwitchesTheIOScannerOffAndBackOn()
        {
            using (ShippedDomain atv71 = new ShippedDomain("ATV71"))
            {
                // The scanner register is given a value other than 0 and 1, so that both values
                // after the download show the download wrote them.
                atv71.Drive.Registers[64200] = 7;

                object[] result = atv71.Kernel.ServicesManager.ExecuteInternalService("DownloadDevice", new object[0]);

                Assert.Equal(true, result[0]);
                // With IOSACT on, the download leaves the register at 1 and IOSACT at "1": the
                // scanner was switched off and back on.
                Assert.Equal(1, atv71.Drive.Registers[64200]);
                Assert.Equal("1", ElementPath.GetAttribute(IoScannerOn, atv71.Kernel).AsString());
            }
        }

        [Fact]
        public void EthernetDownloadLeavesAScannerThatWasOffOff()
        {
            using (ShippedDomain atv71 = new ShippedDomain("ATV71"))
            {
                // IOSACT is turned off in the model, so the download must leave the register at 0.
                ElementPath.GetAttribute(IoScannerOn, atv71.Kernel).ChangeFrom(this, false);
                atv71.Drive.Registers[64200] = 7;

                atv71.Kernel.ServicesManager.ExecuteInternalService("DownloadDevice", new object[0]);

                Assert.Equal(0, atv71.Drive.Registers[64200]);
            }
        }

        [Fact]
        public void BacnetPanelShowsTheDriveTimersOfItsOwnerDevice()
        {
            using (ShippedDomain ath2xx = new ShippedDomain("ATH2xx"))
            {
                ElementPath.GetAttribute("ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#BAIU|ATB#Value", ath2xx.Kernel).ChangeFromString(this, "12");
                ATH2xxDtmOBBacnetPanel.ATH2xxDtmOBBacnetSettingPanel panel = new ATH2xxDtmOBBacnetPanel.ATH2xxDtmOBBacnetSettingPanel();
                // The kernel and the owner are given before BuildLayout, which reads the shown
                // values from the owner's drive.
                panel.SetKernel(ath2xx.Kernel);
                panel.SetPropertyValue("UI_OWNER_ID_NAME_PROPERTY", "DEV#Drive$DEV#ATH2xxOB");

                panel.BuildLayout(string.Empty);

                NumericUpDown baiu = (NumericUpDown)panel.Controls.Find("baiuNumericUpDown", true)[0];
                Assert.Equal(12m, baiu.Value);
            }
        }

        [Fact]
        public void PumpCardPidPanelShowsItsSettingsScaledByTheirStep()
        {
            using (ShippedDomain atv71 = new ShippedDomain("ATV71"))
            {
                ElementPath.GetAttribute("ATV71#DEV#Drive$DEV#ATV71OB#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#PID_2|ATB#Value", atv71.Kernel).ChangeFromString(this, "25");
                RalriZo.RsxOBPump2PID panel = new RalriZo.RsxOBPump2PID();
                panel.SetKernel(atv71.Kernel);
                panel.SetPropertyValue("UI_OWNER_ID_NAME_PROPERTY", "DEV#Drive$DEV#ATV71OB");

                panel.BuildLayout(string.Empty);

                NumericUpDown referenceMax = (NumericUpDown)panel.Controls.Find("nudPIDRefMax", true)[0];
                // PID_2 is scaled by its step of 0.1: 25 in the model shows as 2.5.
                Assert.Equal(2.5m, referenceMax.Value);
            }
        }
    }
}
