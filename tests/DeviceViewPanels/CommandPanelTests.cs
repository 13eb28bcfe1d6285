using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DeviceView.ControlPanel.ATVZones;
using ParametersManager.Valorizations;
using RENLAVO.SysDev.Architecture;
using Tests.Ath2xx;
using Tests.OptionBoards;
using Xunit;

namespace Tests.DeviceViewPanels
{
    /// <summary>
    /// The command panel online, with the drive stand-in behind the frame: the host's connect step as the frame's
    /// --online does it (the system's communication connected, the system synchronized, the command granted, the
    /// synchronized mode's states loop started through the techno layer), then the panel's zones as the user presses them.
    /// </summary>
    [Collection("Protocols")]
    public class CommandPanelTests
    {
        private const string Environment = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#Environment|";

        private static void GoOnline(ShippedDomain archi)
        {
            IDeviceBrick system = archi.SystemDevice();
            Assert.Equal(true, system.ProtocolsManager.Connect(system.ProtocolsManager.GetUserConnectionInfoAsObjects())[0]);
            string environment = archi.Kernel.DomainId + Environment;
            ElementPath.GetAttribute(environment + "CFG#States|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value", archi.Kernel).ChangeFromString(archi, "ONLINE");
            ElementPath.GetAttribute(environment + "CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value", archi.Kernel).ChangeFromString(archi, "YES");
            ElementPath.GetAttribute(environment + "CFG#ATVCommandState|PRM#State_ActiveCommandAllowed|ATB#command.state", archi.Kernel).ChangeFromString(archi, "True");
            Assert.Equal("True", archi.Loader.ExecuteAsynchronousService("StatesSynchro", string.Empty));
        }

        /// <summary>The Activate zone of the command view, shown in the form, once its Connect is enabled.</summary>
        private static Button ShowConnect(ShippedDomain archi, Form form)
        {
            Control screen = new DeviceViewJobsTests().Show(archi, "DeviceView.CommandView", form);
            ATVActivateZone zone = All(screen).OfType<ATVActivateZone>().Single();
            Button connect = (Button)zone.Controls.Find("connectButton", true).Single();
            Assert.True(WaitFor(() => zone.Enabled && connect.Enabled), string.Join(System.Environment.NewLine, archi.Log));
            return connect;
        }

        private static IEnumerable<Control> All(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));
        }

        private static bool WaitFor(Func<bool> condition)
        {
            for (int wait = 0; wait < 100 && !condition(); wait++)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }
            return condition();
        }

        /// <summary>A zone given its kernel as a property looks its states up in that kernel's extra data.</summary>
        [Fact]
        public void ZoneGivenItsKernelAsAPropertyRegistersItsStates()
        {
            using (ShippedDomain atv320 = new ShippedDomain("ATV320"))
            using (ATVRunZone zone = new ATVRunZone())
            {
                zone.SetPropertyValue("KERNEL", atv320.Kernel);

                Assert.Contains(zone.RegisterStates(), state => state != null);
            }
        }

        [Fact]
        public void ConnectAsksTheDangerScreenWhoseOKTakesTheCommandOfTheDriveAndCancelNothing()
        {
            using (ShippedDomain atv320 = OnlineArchitecture.Start("ATV320", "DeviceView.CommandPanel.FirstActivationDangerScreen", "GUIDeviceLibrary.SafetyPopup.FirstActivationDangerScreen"))
            using (Form form = new Form())
            {
                GoOnline(atv320);
                Button connect = ShowConnect(atv320, form);

                PressingFirstActivationDangerScreen.Answers.Enqueue(false);
                connect.PerformClick();
                Assert.True(WaitFor(() => connect.Enabled));
                Thread.Sleep(1000);
                Application.DoEvents();
                Assert.Equal(0, atv320.Drive.CommandLockId);

                PressingFirstActivationDangerScreen.Answers.Enqueue(true);
                connect.PerformClick();

                Assert.True(WaitFor(() => atv320.Drive.CommandLockId != 0), string.Join(System.Environment.NewLine, atv320.Log));
                // The panel's loop takes the state from the connect's result, after the drive gave its lock.
                Assert.True(WaitFor(() => ElementPath.GetAttribute("ATV320" + Environment + "CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state", atv320.Kernel).AsString() == "True"));
                Assert.Empty(PressingFirstActivationDangerScreen.Answers);
            }
        }

        [Fact]
        public void ForcedLocalModeShowsItsWarningAndDisablesThePanelWhoseLoopGoesOn()
        {
            using (ShippedDomain ath2xx = OnlineArchitecture.Start("ATH2xx", "DeviceView.CommandPanel.FirstActivationDangerScreen", "GUIDeviceLibrary.SafetyPopup.FirstActivationDangerScreen",
                "DeviceView.CommandPanel.LocalForcingWarningScreen", "GUIDeviceLibrary.SafetyPopup.LocalForcingWarningScreen"))
            using (Form form = new Form())
            {
                GoOnline(ath2xx);
                Button connect = ShowConnect(ath2xx, form);
                PressingFirstActivationDangerScreen.Answers.Enqueue(true);
                connect.PerformClick();
                Assert.True(WaitFor(() => ath2xx.Drive.CommandLockId != 0), string.Join(System.Environment.NewLine, ath2xx.Log));
                PressingLocalForcingWarningScreen.Shown = 0;

                ath2xx.Drive.LocalForced = true;

                Assert.True(WaitFor(() => PressingLocalForcingWarningScreen.Shown == 1), string.Join(System.Environment.NewLine, ath2xx.Log));
                // The command manager's loop goes on after the warning: the zones it reset give the command back.
                Assert.True(WaitFor(() => ath2xx.Drive.CommandLockId == 0), string.Join(System.Environment.NewLine, ath2xx.Log));
                Assert.False(All(form).OfType<DeviceView.ControlPanel.Architecture.CommandPanel>().Single().Enabled);
            }
        }
    }

    /// <summary>The command panel's danger screen before its first Connect, answered with the next of its answers (true: OK).</summary>
    public class PressingFirstActivationDangerScreen : GUIDeviceLibrary.SafetyPopup.FirstActivationDangerScreen
    {
        public static readonly Queue<bool> Answers = new Queue<bool>();

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            bool ok = Answers.Dequeue();
            OnlineArchitecture.Press(this, () => (ok ? safetyPopupControl.buttonOk : safetyPopupControl.buttonCancel).PerformClick());
        }
    }

    /// <summary>The command panel's warning of the drive's forced local mode, acknowledged; counts its showings.</summary>
    public class PressingLocalForcingWarningScreen : GUIDeviceLibrary.SafetyPopup.LocalForcingWarningScreen
    {
        public static int Shown;

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            OnlineArchitecture.Press(this, () => { Shown++; safetyPopupControl.buttonOk.PerformClick(); });
        }
    }
}
