using System;
using System.IO;
using System.Linq;
using ATH2xxSystemServices.src.Loader;
using ATV320SystemServices.Loader;
using ParametersManager.Architecture;
using RENLAVO.SysDev.Architecture;
using Tests.Ath2xx;
using Tests.OptionBoards;
using Xunit;

namespace Tests.Devices
{
    /// <summary>The book or compact choice of the imported topology, confirmed as shown.</summary>
    public class PressingSetTopoBookOrCompact : SetTopoBookOrCompact
    {
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            OnlineArchitecture.Press(this, () => CommandBar.buttonOK.PerformClick());
        }
    }

    /// <summary>The question on a loader file of a newer drive version, answered Yes; what it shows is kept.</summary>
    public class PressingForwardCompatLoaderFileDialog : ForwardCompatLoaderFileDialog
    {
        public static string Shown;

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Shown = Controls.Find("lblMessage", true)[0].Text;
            OnlineArchitecture.Press(this, () => CommandBar.buttonYes.PerformClick());
        }
    }

    [Collection("Protocols")]
    public class LoaderImportTests
    {
        private const string Ram = "MDL#DeviceParameters|CFG#RAM|PRM#";

        /// <summary>A loader file whose compatibility data give the drive version (VGP, four hex digits) and zeros elsewhere.</summary>
        internal static string LoaderFileOfDriveVersion(string vgp)
        {
            string compatibilityData = string.Concat(Enumerable.Repeat("0000", 13)) + vgp + string.Concat(Enumerable.Repeat("0000", 6));
            return "<LoaderConfigFile version=\"1\"><CompatibilityData>" + compatibilityData + "</CompatibilityData></LoaderConfigFile>";
        }

        /// <summary>
        /// The ATH2xx loader data exported from a project with a switching input (CNF1) is imported back: the
        /// topology step runs, the drive's configuration file is restored and CONFMODE follows CNF1 (MULTI).
        /// </summary>
        [Fact]
        public void Ath2xxExportedLoaderDataImportsBackAndItsConfigurationModeFollows()
        {
            using (ShippedDomain ath2xx = OnlineArchitecture.Start("ATH2xx", "SetTopoBookOrCompact", "ATH2xxSystemServices.src.Loader.SetTopoBookOrCompact"))
            {
                IParametersManagerPort model = ath2xx.Device().ParametersManager;
                model.GetAttribute(Ram + "LSP|ATB#Value").ChangeFromString(this, "25");
                model.GetAttribute(Ram + "CNF1|ATB#Value").ChangeFromString(this, "LI1");
                object[] exported = ath2xx.SystemDevice().ExecuteSynchronousDeviceService("ExportLoaderData");
                Assert.True((bool)exported[0], string.Join(Environment.NewLine, ath2xx.Log));
                model.GetAttribute(Ram + "LSP|ATB#Value").ChangeFromString(this, "0");
                model.GetAttribute(Ram + "CNF1|ATB#Value").ChangeFromString(this, "NO");

                object[] imported = ath2xx.SystemDevice().ExecuteSynchronousDeviceService("ImportLoaderData", exported[1]);

                Assert.True((bool)imported[0], string.Join(Environment.NewLine, ath2xx.Log));
                Assert.Equal("25", model.GetAttribute(Ram + "LSP|ATB#Value").AsString());
                Assert.Equal("LI1", model.GetAttribute(Ram + "CNF1|ATB#Value").AsString());
                Assert.Equal("MULTI", model.GetAttribute("MDL#DeviceParameters|CFG#ConfModeInfo|PRM#CONFMODE|ATB#Value").AsString());
            }
        }

        /// <summary>
        /// An ATV320 loader file of a drive version (VGP 12) newer than the supported ones (9): the import asks
        /// whether to go on with the highest supported version; Yes imports the topology with VGP 9.
        /// </summary>
        [Fact]
        public void Atv320LoaderFileOfANewerDriveVersionIsImportedWithTheSupportedOneOnceTheUserAgrees()
        {
            using (ShippedDomain atv320 = OnlineArchitecture.Start("ATV320", "ForwardCompatLoaderFileId", "ATV320SystemServices.Loader.ForwardCompatLoaderFileDialog",
                "SetTopoBookOrCompact", "ATV320SystemServices.Loader.BookOrCompactSelectionDialog"))
            {
                PressingForwardCompatLoaderFileDialog.Shown = null;
                string loaderFile = LoaderImportTests.LoaderFileOfDriveVersion("000C");

                object[] imported = atv320.SystemDevice().ExecuteSynchronousDeviceService("ImportLoaderData", loaderFile);

                Assert.True((bool)imported[0], string.Join(Environment.NewLine, atv320.Log));
                Assert.Contains("(VGP 9)", PressingForwardCompatLoaderFileDialog.Shown);
                Assert.Equal("9", atv320.SystemDevice().ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_VGP").AsString());
            }
        }

        /// <summary>
        /// An ATV320 loader file of a drive version (VGP 8) older than the supported ones: it is imported without
        /// the question, and its topology keeps the drive's VGP 8.
        /// </summary>
        [Fact]
        public void Atv320LoaderFileOfAnOlderDriveVersionKeepsItsVersion()
        {
            using (ShippedDomain atv320 = OnlineArchitecture.Start("ATV320", "ForwardCompatLoaderFileId", "ATV320SystemServices.Loader.ForwardCompatLoaderFileDialog",
                "SetTopoBookOrCompact", "ATV320SystemServices.Loader.BookOrCompactSelectionDialog"))
            {
                PressingForwardCompatLoaderFileDialog.Shown = null;
                string loaderFile = LoaderImportTests.LoaderFileOfDriveVersion("0008");

                object[] imported = atv320.SystemDevice().ExecuteSynchronousDeviceService("ImportLoaderData", loaderFile);

                Assert.True((bool)imported[0], string.Join(Environment.NewLine, atv320.Log));
                Assert.Null(PressingForwardCompatLoaderFileDialog.Shown);
                Assert.Equal("8", atv320.SystemDevice().ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_VGP").AsString());
            }
        }

        /// <summary>
        /// An ATH2xx loader file whose matching references are IP5x drives: the reference shown first, confirmed
        /// as it is, gives the imported topology its IP version.
        /// </summary>
        [Fact]
        public void Ath2xxLoaderImportTakesTheIpVersionOfTheReferenceConfirmedAsShown()
        {
            using (ShippedDomain ath2xx = OnlineArchitecture.Start("ATH2xx", "SetTopoBookOrCompact", "ATH2xxSystemServices.src.Loader.SetTopoBookOrCompact"))
            {
                string references = ath2xx.Kernel.GetFullAbsoluteDataPath(null, "data\\TopologyFiles\\ReferenceFilterConfiguration.xml");
                File.WriteAllText(references, File.ReadAllText(references).Replace("<IP>IP2x</IP>", "<IP>IP5x</IP>"));

                object[] imported = ath2xx.SystemDevice().ExecuteSynchronousDeviceService("ImportLoaderData", LoaderImportTests.LoaderFileOfDriveVersion("0008"));

                Assert.True((bool)imported[0], string.Join(Environment.NewLine, ath2xx.Log));
                Assert.Equal("IP5x", ath2xx.SystemDevice().ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_IP Version").AsString());
            }
        }

        /// <summary>The same older loader file (VGP 8) on ATH2xx keeps its VGP 8 too.</summary>
        [Fact]
        public void Ath2xxLoaderFileOfAnOlderDriveVersionKeepsItsVersion()
        {
            using (ShippedDomain ath2xx = OnlineArchitecture.Start("ATH2xx", "SetTopoBookOrCompact", "ATH2xxSystemServices.src.Loader.SetTopoBookOrCompact"))
            {
                string loaderFile = LoaderImportTests.LoaderFileOfDriveVersion("0008");

                object[] imported = ath2xx.SystemDevice().ExecuteSynchronousDeviceService("ImportLoaderData", loaderFile);

                Assert.True((bool)imported[0], string.Join(Environment.NewLine, ath2xx.Log));
                Assert.Equal("8", ath2xx.SystemDevice().ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_VGP").AsString());
            }
        }
    }
}
