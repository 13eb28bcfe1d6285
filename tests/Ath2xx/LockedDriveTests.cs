using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ATH2xxDriveV1DeviceServices.Common.CompatibilityDialogBoxes;
using ATH2xxProtection.DialogBox;
using RENLAVO.SysDev.Architecture;
using Tests.OptionBoards;
using Xunit;

namespace Tests.Ath2xx
{
    /// <summary>The password dialog: each showing's message is kept and the next password of the list entered.</summary>
    public class PressingEnterPasswordDialogBox : EnterPasswordDialogBox
    {
        public static readonly Queue<string> Passwords = new Queue<string>();
        public static readonly List<string> Messages = new List<string>();

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Messages.Add(GetUserData()[0] as string);
            OnlineArchitecture.Press(this, () => { txtPassword.Text = Passwords.Dequeue(); CommandBar.buttonOK.PerformClick(); });
        }
    }

    /// <summary>The password dialog at connection: Continue in locked mode.</summary>
    public class PressingEnterPasswordVariantDialogBox : EnterPasswordVariantDialogBox
    {
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            OnlineArchitecture.Press(this, () => ((Button)Controls.Find("btnContinueInLockedMode", true)[0]).PerformClick());
        }
    }

    /// <summary>The compatibility warning, read and acknowledged; its messages are kept.</summary>
    public class PressingCompatConfirmDialogBox : CompatConfirmDialogBox
    {
        public static IList<string> Shown;

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Shown = GetUserData()[0] as IList<string>;
            OnlineArchitecture.Press(this, () => OnButtonClicked(this, (int)DialogBoxUtility.DialogBoxResult.OK));
        }
    }

    [Collection("Protocols")]
    public class LockedDriveTests
    {
        /// <summary>Loads the domain's store into the drive with these objects changed (address, value).</summary>
        private static void LoadStore(ShippedDomain archi, string domain, params int[] objects)
        {
            string store = File.ReadAllText(Path.Combine(Ath2xxTransferTests.RepositoryFolder(), "stubs", "Drive", "stores", domain + ".xml"));
            for (int i = 0; i < objects.Length; i += 2)
            {
                store = store.Replace("<Object address=\"" + objects[i] + "\" value=\"0\" />", "<Object address=\"" + objects[i] + "\" value=\"" + objects[i + 1] + "\" />");
            }
            string file = Path.GetTempFileName();
            File.WriteAllText(file, store);
            archi.Drive.Load(file);
            File.Delete(file);
        }

        /// <summary>
        /// A drive locked by the password 1234 (COD) that asks it for an upload (ULR1): the upload asks the
        /// password, the drive refuses 1111 and the password is asked again with the error, 1234 opens the drive
        /// and the configuration file is read into the model.
        /// </summary>
        [Theory]
        [InlineData("ATH2xx", "LSP", "150")]
        [InlineData("ATV320", "CGTY", "OEM")]
        public void TheUploadOfALockedDriveAsksThePasswordUntilTheDriveTakesIt(string domain, string parameter, string uploaded)
        {
            using (ShippedDomain archi = OnlineArchitecture.Start(domain, "EnterPasswordDialogBox", "ATH2xxProtection.DialogBox.EnterPasswordDialogBox"))
            {
                LoadStore(archi, domain, 11800, 1234, 11803, 1);
                PressingEnterPasswordDialogBox.Messages.Clear();
                PressingEnterPasswordDialogBox.Passwords.Clear();
                PressingEnterPasswordDialogBox.Passwords.Enqueue("1111");
                PressingEnterPasswordDialogBox.Passwords.Enqueue("1234");

                Assert.True("[True]" == archi.RunToEnd(archi.Loader, "UploadSystem"), string.Join(Environment.NewLine, archi.Log));

                Assert.Equal(new[] { string.Empty, "Value Not Valid" }, PressingEnterPasswordDialogBox.Messages);
                Assert.Equal(1234, archi.Drive.Objects[11800]);
                Assert.Equal(uploaded, archi.Device().ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#" + parameter + "|ATB#Value").AsString());
            }
        }

        /// <summary>
        /// A locked drive whose download asks the password with the right to go on in locked mode (DLR3): the
        /// user goes on in locked mode, the drive opens to its key and the download is done.
        /// </summary>
        [Fact]
        public void TheDownloadToALockedDriveGoesOnInLockedModeWithTheDrivesKey()
        {
            using (ShippedDomain archi = OnlineArchitecture.Start("ATH2xx", "EnterPasswordVariantDialogBox", "ATH2xxProtection.DialogBox.EnterPasswordVariantDialogBox"))
            {
                LoadStore(archi, "ATH2xx", 11800, 1234, 11802, 4321, 11804, 3);
                Thread user = new Thread(Ath2xxDownloadTests.AnswerYes);
                user.Start();

                string result = archi.RunToEnd(archi.Loader, "DownloadSystem");
                user.Join();

                Assert.True("[True]" == result, string.Join(Environment.NewLine, archi.Log));
                Assert.Equal(4321, archi.Drive.Objects[11800]);
                Assert.Equal("True", archi.Device().ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#DeviceProtection|PRM#DeviceProtectionPrm|ATB#ContinueInLockedMode").AsString());
            }
        }

        /// <summary>
        /// Online, a drive whose compatibility data (VGP, VFD) are newer than the configuration's: the states
        /// synchronisation shows the compatibility warning.
        /// </summary>
        [Fact]
        public void OnlineADriveOfOtherCompatibilityDataShowsTheCompatibilityWarning()
        {
            using (ShippedDomain archi = OnlineArchitecture.Start("ATH2xx", "CompatConfirmationId", "ATH2xxDriveV1DeviceServices.Common.CompatibilityDialogBoxes.CompatConfirmDialogBox"))
            {
                DeviceBrick device = archi.Device();
                archi.Drive.Objects[0] = 5;
                PressingCompatConfirmDialogBox.Shown = null;
                Assert.True((bool)device.ProtocolsManager.Connect()[0]);

                Assert.True(device.InitSynchronousDeviceService("StatesSynchro"));
                Assert.Equal(new object[] { true }, device.ExecuteSynchronousDeviceService("StatesSynchro"));

                Assert.NotNull(PressingCompatConfirmDialogBox.Shown);
                Assert.Contains("the drive firmware version", PressingCompatConfirmDialogBox.Shown[1]);
                device.ProtocolsManager.Disconnect((byte)0);
            }
        }

        /// <summary>
        /// Online, a drive whose VGP (5) is newer but whose VFD (4) is older than the configuration's (3, 6): each
        /// value is compared with its own, neither side is newer in both, so no compatibility warning is shown.
        /// </summary>
        [Fact]
        public void OnlineADriveNewerInOneCompatibilityValueOnlyGetsNoCompatibilityWarning()
        {
            using (ShippedDomain archi = OnlineArchitecture.Start("ATH2xx", "CompatConfirmationId", "ATH2xxDriveV1DeviceServices.Common.CompatibilityDialogBoxes.CompatConfirmDialogBox"))
            {
                DeviceBrick device = archi.Device();
                device.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#VGP|ATB#Value").ChangeFromString(this, "3");
                device.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#VFD|ATB#Value").ChangeFromString(this, "6");
                device.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#VFD|ATB#mbAddress").ChangeFromString(this, "1");
                archi.Drive.Objects[0] = 5;
                archi.Drive.Objects[1] = 4;
                PressingCompatConfirmDialogBox.Shown = null;
                Assert.True((bool)device.ProtocolsManager.Connect()[0]);

                Assert.True(device.InitSynchronousDeviceService("StatesSynchro"));
                Assert.Equal(new object[] { true }, device.ExecuteSynchronousDeviceService("StatesSynchro"));

                Assert.Null(PressingCompatConfirmDialogBox.Shown);
                device.ProtocolsManager.Disconnect((byte)0);
            }
        }
    }
}
