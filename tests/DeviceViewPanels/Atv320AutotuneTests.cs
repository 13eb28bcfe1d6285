using System;
using RENLAVO.SysDev.Architecture;
using Tests.Devices;
using Tests.Ath2xx;
using Tests.OptionBoards;
using Xunit;

namespace Tests.DeviceViewPanels
{
    /// <summary>The autotune's danger warning, accepted.</summary>
    public class PressingAutotuneWarning : AutotuneDialogBoxes.AutotuneWarning
    {
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            OnlineArchitecture.Press(this, () => safetyPopupControl.buttonOk.PerformClick());
        }
    }

    /// <summary>The autotune's result, read and acknowledged; its message is kept.</summary>
    public class PressingResultDialogBox : AutotuneDialogBoxes.ResultDialogBox
    {
        public static string Message;

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            OnlineArchitecture.Press(this, () =>
            {
                Message = Controls.Find("resultLabel", true)[0].Text;
                acquitementButton.PerformClick();
            });
        }
    }

    [Collection("Protocols")]
    public class Atv320AutotuneTests
    {
        /// <summary>
        /// Online, the ATV320 autotune (ATV320's chain: the system protocol over Modbus) starts the drive's tune (TUN),
        /// polls its state (TUS) until the drive tells it done, and reports it in the result dialog.
        /// </summary>
        [Fact]
        public void TheAutotuneTheDriveFinishesIsReportedInTheResultDialog()
        {
            using (ShippedDomain archi = OnlineArchitecture.Start("ATV320", "AutotuneConfirmationID", "AutotuneDialogBoxes.AutotuneWarning",
                "AutotuneResultServiceId", "AutotuneDialogBoxes.ResultDialogBox"))
            {
                SystemDeviceBrick system = archi.SystemDevice();
                Assert.Equal(true, system.ProtocolsManager.Connect()[0]);
                PressingResultDialogBox.Message = null;
                Launcher launcher = new Launcher();

                Assert.True(archi.Device().ExecuteAsynchronousDeviceService("AutotuneLauncher", launcher));
                Assert.True(launcher.Finished.WaitOne(30000), string.Join(Environment.NewLine, archi.Log));

                Assert.Equal(1, archi.Drive.Registers[9608]);
                Assert.StartsWith("Autotune succeeded.", PressingResultDialogBox.Message);
                system.ProtocolsManager.Disconnect();
            }
        }
    }
}
