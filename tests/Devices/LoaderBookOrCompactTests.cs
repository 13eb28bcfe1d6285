using System;
using System.Windows.Forms;
using ATV320SystemServices.Loader;
using Tests.Ath2xx;
using Tests.OptionBoards;
using Xunit;

namespace Tests.Devices
{
    /// <summary>The ATV320 book or compact question of a loader import, answered Compact and OK.</summary>
    public class PressingBookOrCompactSelectionDialog : BookOrCompactSelectionDialog
    {
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            OnlineArchitecture.Press(this, () =>
            {
                ((RadioButton)Controls.Find("rdAtv320Compact", true)[0]).Checked = true;
                CommandBar.buttonOK.PerformClick();
            });
        }
    }

    [Collection("Protocols")]
    public class LoaderBookOrCompactTests
    {
        /// <summary>
        /// An ATV320 loader file of a supported drive version (VGP 9): the import asks whether the drive is a book or a
        /// compact one (SetTopoBookOrCompact); Compact gives the imported topology the compact gate type (PWT 2) and
        /// product code (PRT 253).
        /// </summary>
        [Fact]
        public void Atv320LoaderImportAsksBookOrCompactAndTakesTheChoice()
        {
            using (ShippedDomain atv320 = OnlineArchitecture.Start("ATV320", "SetTopoBookOrCompact", "ATV320SystemServices.Loader.BookOrCompactSelectionDialog"))
            {
                string loaderFile = LoaderImportTests.LoaderFileOfDriveVersion("0009");

                object[] imported = atv320.SystemDevice().ExecuteSynchronousDeviceService("ImportLoaderData", loaderFile);

                Assert.True((bool)imported[0], string.Join(Environment.NewLine, atv320.Log));
                string identification = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_";
                Assert.Equal("2", atv320.SystemDevice().ParametersManager.GetAttribute(identification + "PWT").AsString());
                Assert.Equal("253", atv320.SystemDevice().ParametersManager.GetAttribute(identification + "PRT").AsString());
            }
        }
    }
}
