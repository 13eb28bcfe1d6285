using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ATH2xxFactorySettings;
using ATH2xxParametersManager;
using ATH2xxSystemServices.Common;
using ATH2xxSystemServices.src.Common.AddressMismatchWarningDialogBox;
using DD.FM.Architecture;
using ParametersManager.Valorizations.Parameters;
using RENLAVO.SysDev.Architecture;
using SaveRestoreATH2xxConfigurationService.src;
using Tests.Devices;
using Tests.OptionBoards;
using Xunit;

namespace Tests.Ath2xx
{
    /// <summary>
    /// A shipped architecture (O's ShippedDomain) with some dialogs of its catalog (pairs of id and class) replaced by
    /// the tests' Pressing subclasses of their classes (the user's answer), and its functions run to their end.
    /// </summary>
    internal static class OnlineArchitecture
    {
        public static ShippedDomain Start(string domain, params string[] dialogs)
        {
            return Start(domain, folder => { }, dialogs);
        }

        /// <summary>The same, once the given preparation of the folder is done.</summary>
        public static ShippedDomain Start(string domain, Action<string> prepare, params string[] dialogs)
        {
            return new ShippedDomain(domain, folder =>
            {
                prepare(folder);
                string views = Path.Combine(folder, "data", "GUI", "Views.xml");
                string catalog = File.ReadAllText(views);
                for (int i = 0; i < dialogs.Length; i += 2)
                {
                    string pressing = "Pressing" + dialogs[i + 1].Substring(dialogs[i + 1].LastIndexOf('.') + 1);
                    Type pressingType = Array.Find(typeof(OnlineArchitecture).Assembly.GetTypes(), type => type.Name == pressing);
                    string panel = "<Panel id=\"" + dialogs[i] + "\" assembly=\"ArchitectureLayer.dll\" className=\"" + dialogs[i + 1] + "\"";
                    Assert.Contains(panel, catalog);
                    catalog = catalog.Replace(panel, "<Panel id=\"" + dialogs[i] + "\" assembly=\"Tests.dll\" className=\"" + pressingType.FullName + "\"");
                }
                catalog = catalog.Replace("assembly=\"ArchitectureLayer.dll\" className=\"ATH2xxFunctionsTools.src.PleaseWaitDialogBox\"",
                                          "assembly=\"Tests.dll\" className=\"Tests.Ath2xx.WindowlessPleaseWaitDialogBox\"");
                File.WriteAllText(views, catalog);
            });
        }

        public static DeviceBrick Device(this ShippedDomain archi)
        {
            return archi.Kernel.ElementsProvider.GetElement<DeviceBrick>(archi.Kernel.DomainId + "#DEV#Drive#DeviceModule.DD.Device");
        }

        public static SystemDeviceBrick SystemDevice(this ShippedDomain archi)
        {
            return archi.Kernel.ElementsProvider.GetElement<SystemDeviceBrick>(archi.Kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice");
        }

        /// <summary>Runs a function of the functions manager to its end; its result.</summary>
        public static object[] RunFunction(this ShippedDomain archi, string functionId)
        {
            Launcher launcher = new Launcher();
            Assert.True(archi.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(archi.Kernel.DomainId + "#FunctionModule#FunctionModule.DD.UserFunctions").ExecuteFunctionId(functionId, launcher));
            Assert.True(launcher.Finished.WaitOne(30000), string.Join(Environment.NewLine, archi.Log));
            return launcher.Result;
        }

        /// <summary>
        /// Does what the user does in a dialog once its window shows (a button of a window not shown yet ignores its
        /// click), by a timer of the dialog's own thread.
        /// </summary>
        public static void Press(Control dialog, MethodInvoker press)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form form = dialog.FindForm();
                if (form != null && form.Visible)
                {
                    timer.Stop();
                    press();
                }
            };
            timer.Start();
        }
    }

    /// <summary>
    /// The wait box, without its window: it waits for its close. Its window, painted by its own thread while the
    /// service's thread shows its result, sometimes hung in libgdiplus's drawing (Graphics.FromXDrawable) under
    /// Mono and Xvfb, and the result was then never pressed.
    /// </summary>
    public class WindowlessPleaseWaitDialogBox : ATH2xxFunctionsTools.src.PleaseWaitDialogBox
    {
        private readonly System.Threading.ManualResetEvent closed = new System.Threading.ManualResetEvent(false);

        public override void ShowDialogBox(IWin32Window owner)
        {
            closed.WaitOne();
        }

        protected override void CloseDialogBox()
        {
            base.CloseDialogBox();
            closed.Set();
        }
    }

    /// <summary>The factory settings' safety screen, accepted (its hot key).</summary>
    public class PressingWarningMessage : GUIDeviceLibrary.SafetyPopup.WarningMessage
    {
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            OnlineArchitecture.Press(this, () => { Result[0] = (int)SafetyParams.eSafetyRequestReply.ACCEPT; CloseDialogBox(); });
        }
    }

    /// <summary>The choice of the parameters the factory settings concern, confirmed as shown.</summary>
    public class PressingATH2xxFactorySettingsMainPanel : ATH2xxFactorySettingsMainPanel
    {
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            OnlineArchitecture.Press(this, () => CommandBar.buttonOK.PerformClick());
        }
    }

    /// <summary>The choice of the configuration the save goes to, confirmed as shown.</summary>
    public class PressingSaveFactorySettingsScreen : SaveFactorySettingsScreen
    {
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            OnlineArchitecture.Press(this, () => CommandBar.buttonOK.PerformClick());
        }
    }

    /// <summary>The result of the factory settings (or of the save), read and closed; its message is kept.</summary>
    public class PressingResultFromFactorySettingsScreen : ATV320FactorySettings.ResultFromFactorySettingsScreen
    {
        public static string Message;

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Message = GetUserData()[0] as string;
            OnlineArchitecture.Press(this, () => CommandBar.buttonOK.PerformClick());
        }
    }

    /// <summary>The address mismatch warning: the drive's address (COM) is chosen; the addresses shown are kept.</summary>
    public class PressingAddressMismatchWarningDialog : AddressMismatchWarningDialog
    {
        public static AddressMismatchInfo Shown;

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Shown = GetUserData()[0] as AddressMismatchInfo;
            OnlineArchitecture.Press(this, () => ((Button)Controls.Find("btnCOMConnect", true)[0]).PerformClick());
        }
    }

    /// <summary>The transfer interruption warning, accepted; whether it showed is kept.</summary>
    public class PressingTransferInterruptionDangerScreen : GUIDeviceLibrary.SafetyPopup.TransferInterruptionDangerScreen
    {
        public static bool Shown;

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Shown = true;
            OnlineArchitecture.Press(this, () => safetyPopupControl.buttonOk.PerformClick());
        }
    }

    [Collection("Protocols")]
    public class OnlineServicesTests
    {
        [Fact]
        public void ExecuteFactorySettingsRestoresTheDriveFactorySettings()
        {
            using (ShippedDomain archi = OnlineArchitecture.Start("ATH2xx", "SafetyScreenId", "GUIDeviceLibrary.SafetyPopup.WarningMessage",
                "ATH2xxFactorySettingsMainPanelId", "ATH2xxFactorySettings.ATH2xxFactorySettingsMainPanel",
                "ResultFromFactorySettingsId", "ATV320FactorySettings.ResultFromFactorySettingsScreen"))
            {
                archi.Drive.Objects[11800] = 5;
                Assert.True((bool)archi.Device().ProtocolsManager.Connect()[0]);

                Assert.Equal(new object[] { true }, archi.RunFunction("ExecuteATH2xxFactorySettingsService"));

                Assert.Equal(0, archi.Drive.Objects[11800]);
                Assert.Equal("1", archi.Device().ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#FRY|ATB#Value").AsString());
            }
        }

        [Fact]
        public void ExecuteFactorySettingsThatTheDriveRefusesFails()
        {
            using (ShippedDomain archi = OnlineArchitecture.Start("ATH2xx", "SafetyScreenId", "GUIDeviceLibrary.SafetyPopup.WarningMessage",
                "ATH2xxFactorySettingsMainPanelId", "ATH2xxFactorySettings.ATH2xxFactorySettingsMainPanel",
                "ErrorMessageDisplayPanel", "ATH2xxSpecificErrorMessageCollection.ATH2xxSpecificErrorMessageDisplay"))
            {
                // CGTY OEM: the factory settings come from the drive's customer zone, which was never saved.
                archi.Drive.Objects[8003] = CommunicationUtilities._OEMModeValue;
                archi.Drive.Objects[11800] = 5;
                Assert.True((bool)archi.Device().ProtocolsManager.Connect()[0]);

                Assert.Equal(new object[] { false }, archi.RunFunction("ExecuteATH2xxFactorySettingsService"));

                Assert.Equal(5, archi.Drive.Objects[11800]);
            }
        }

        [Fact]
        public void SaveConfigurationSavesTheDriveIntoItsCustomerZoneAndTheChosenConfiguration()
        {
            using (ShippedDomain archi = OnlineArchitecture.Start("ATH2xx", "SaveFactorySettingsId", "SaveRestoreATH2xxConfigurationService.src.SaveFactorySettingsScreen",
                "ResultFromFactorySettingsId", "ATV320FactorySettings.ResultFromFactorySettingsScreen"))
            {
                archi.Drive.Objects[11800] = 7;

                Assert.Equal(new object[] { true }, archi.RunFunction("SaveATH2xxConfigurationService"));

                Assert.Equal(7, archi.Drive.Configurations[CommunicationUtilities._CustomerConfiguration][11800]);
                Assert.Equal(7, archi.Drive.Configurations[CommunicationUtilities._Configuration1][11800]);
                Assert.Equal("Configuration Stored.", PressingResultFromFactorySettingsScreen.Message);
            }
        }

        [Fact]
        public void ControlParametersSetIntoTheModelAreGotBack()
        {
            using (ShippedDomain archi = OnlineArchitecture.Start("ATH2xx"))
            {
                DeviceBrick device = archi.Device();
                Assert.Equal(new object[] { string.Empty }, device.ExecuteSynchronousDeviceService("GetCurrentControlParameters"));
                device.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#O1CT|ATB#Value").ChangeFromString(this, "ETHIP");
                string controlParameters = "<CetControlParameters><ParameterGroup id='EthernetParameters' lockedForChanges='true'>" +
                    "<Parameter id='IPAddress' lockedForChanges='true' value='192.168.1.20'/><Parameter id='GatewayAddress' lockedForChanges='true' value='192.168.1.1'/>" +
                    "<Parameter id='Subnet' lockedForChanges='true' value='255.255.255.0'/><Parameter id='DHCPEnabled' lockedForChanges='true' value='false'/>" +
                    "<Parameter id='DeviceName' lockedForChanges='true' value='Pump3'/><Parameter id='AddressMode' lockedForChanges='true' value='fixed'/>" +
                    "<Parameter id='EtherNetMode' lockedForChanges='true' value='EtherNetIP'/></ParameterGroup></CetControlParameters>";

                Assert.Equal(new object[] { true }, device.ExecuteSynchronousDeviceService("SetCurrentControlParameters", controlParameters));

                Assert.Equal("20", device.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#IPC4|ATB#Value").AsString());
                Assert.Equal("EIP", device.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#ETHM|ATB#Value").AsString());
                string got = (string)device.ExecuteSynchronousDeviceService("GetCurrentControlParameters")[0];
                Assert.Contains("<Parameter id='IPAddress' lockedForChanges='true' value='192.168.1.20'/>", got);
                Assert.Contains("value='Pump3'", got);

                // A card setting changed in the model since the set is got back with the lock the set gave it.
                device.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#IPC4|ATB#Value").ChangeFromString(this, "30");
                got = (string)device.ExecuteSynchronousDeviceService("GetCurrentControlParameters")[0];
                Assert.Contains("<Parameter id='IPAddress' lockedForChanges='true' value='192.168.1.30'/>", got);
            }
        }

        [Fact]
        public void ASynchronizedReadOfDriveParametersSucceedsWithTheirValues()
        {
            using (ShippedDomain archi = OnlineArchitecture.Start("ATH2xx"))
            {
                DeviceBrick device = archi.Device();
                Assert.True((bool)device.ProtocolsManager.Connect()[0]);
                archi.SystemDevice().ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value").ChangeFromString(this, "YES");
                archi.Drive.Registers[9001] = 55;
                IParameter acc = device.ParametersManager.GetModel("DeviceParameters").GetConfiguration("RAM").GetParameter("ACC");

                Assert.Equal(new object[] { true }, device.ExecuteSynchronousDeviceService("ReadSynchronizedParameter", new List<IParameter> { acc }));

                Assert.Equal("55", acc.GetAttribute("Value").AsString());
                device.ProtocolsManager.Disconnect((byte)0);
            }
        }

        [Fact]
        public void AUserControlParameterWithoutItsOwnLockIsWrittenAndReportedUnlocked()
        {
            using (ShippedDomain archi = OnlineArchitecture.Start("ATH2xx"))
            {
                DeviceBrick device = archi.Device();
                device.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#O1CT|ATB#Value").ChangeFromString(this, "ETHIP");
                string controlParameters = "<CetControlParameters><ParameterGroup id='ParameterList' lockedForChanges='false'>" +
                    "<Parameter id='ACC' value='40'/></ParameterGroup></CetControlParameters>";

                Assert.Equal(new object[] { true }, device.ExecuteSynchronousDeviceService("SetCurrentControlParameters", controlParameters));

                Assert.Equal("40", device.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#ACC|ATB#Value").AsString());
                Assert.Contains("<Parameter id= 'ACC' value= '40' lastError= '' lastErrorMessage= '' lockedForChanges = 'false'/>",
                    archi.SystemDevice().ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#UserControlParameters").AsString());
            }
        }

        [Fact]
        public void StatesSynchronisationShowsTheDriveStatusAndTheCommandTaken()
        {
            using (ShippedDomain archi = OnlineArchitecture.Start("ATH2xx"))
            {
                DeviceBrick device = archi.Device();
                Assert.True((bool)device.ProtocolsManager.Connect()[0]);
                Assert.Equal(new object[] { true }, archi.Kernel.ServicesManager.ExecuteInternalService("ConnectCommandService"));

                Assert.True(device.InitSynchronousDeviceService("StatesSynchro"));
                Assert.Equal(new object[] { true }, device.ExecuteSynchronousDeviceService("StatesSynchro"));

                Assert.NotEqual(0, archi.Drive.CommandLockId);
                Assert.True(archi.SystemDevice().ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#HighPowerSupply|ATB#value").AsBoolean());
                Assert.True(archi.SystemDevice().ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#DeviceControledByPS3|ATB#value").AsBoolean());
                device.ProtocolsManager.Disconnect((byte)0);
            }
        }

        [Fact]
        public void ABasicUploadWithAProfinetBoardFailsWhenADriveFileIsMissing()
        {
            // The board's monitoring group (RFR here) is read after the files; the drive holds neither file of the
            // basic upload (0.0.10.0, 0.0.18.0).
            using (ShippedDomain archi = OnlineArchitecture.Start("ATH2xx", folder =>
                {
                    string model = Path.Combine(folder, "data", "Drive", "DeviceParameters.xml");
                    File.WriteAllText(model, File.ReadAllText(model).Replace("<Group id=\"SLOTParameters\">",
                        "<Group id=\"ProfinetMonitoringParameters\"><ParameterRef id=\"RFR\" path=\"CFG#RAM|PRM#RFR\"/></Group><Group id=\"SLOTParameters\">"));
                }, "TransferInterruptionDangerScreen", "GUIDeviceLibrary.SafetyPopup.TransferInterruptionDangerScreen"))
            {
                DeviceBrick device = archi.Device();
                archi.SystemDevice().ParametersManager.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#ATH2xxOB_Temp|PRM#ATH2xxOB_Identification|ATB#ATH2xxOB_Name").ChangeFromString(this, "PROFINET - VW3A3627");
                PressingTransferInterruptionDangerScreen.Shown = false;

                Assert.True(device.InitSynchronousDeviceService("UploadBasicDevice"));
                Assert.Equal(new object[] { false }, device.ExecuteSynchronousDeviceService("UploadBasicDevice"));

                Assert.True(PressingTransferInterruptionDangerScreen.Shown);
                Assert.Equal("500", device.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#RFR|ATB#Value").AsString());
            }
        }

        [Fact]
        public void ABasicUploadThatThrowsStillGivesBackTheConfigurationUpdates()
        {
            // A PROFINET board whose monitoring group the shipped model lacks: its lookup throws during the upload.
            using (ShippedDomain archi = OnlineArchitecture.Start("ATH2xx"))
            {
                DeviceBrick device = archi.Device();
                archi.SystemDevice().ParametersManager.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#ATH2xxOB_Temp|PRM#ATH2xxOB_Identification|ATB#ATH2xxOB_Name").ChangeFromString(this, "PROFINET - VW3A3627");

                Assert.True(device.InitSynchronousDeviceService("UploadBasicDevice"));
                Assert.Null(device.ExecuteSynchronousDeviceService("UploadBasicDevice"));

                device.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#CNFS|ATB#Value").ChangeFromString(this, "2");
                Assert.Equal("Cfg2User", ((IATH2xxParametersManagerPort)device.ParametersManager).GetActiveConfID());
            }
        }

        [Fact]
        public void AConnectionToADriveAtAnotherAddressAsksWhichAddressTheDeviceKeeps()
        {
            using (ShippedDomain archi = OnlineArchitecture.Start("ATH2xx", "AddressMismatchWarningDialog", "ATH2xxSystemServices.src.Common.AddressMismatchWarningDialogBox.AddressMismatchWarningDialog"))
            {
                DeviceBrick device = archi.Device();
                device.ProtocolsManager.SetUserConnectionInfo("<MBAddress protocolId=\"59629a40-285f-11db-a98b-0800200c9a66\" address=\"5\"/>");
                PressingAddressMismatchWarningDialog.Shown = null;

                Assert.True(device.InitSynchronousDeviceService("UploadDevice"));
                Assert.Equal(new object[] { true }, device.ExecuteSynchronousDeviceService("UploadDevice"));

                Assert.Equal("1", PressingAddressMismatchWarningDialog.Shown.ComAddress);
                Assert.Equal("5", PressingAddressMismatchWarningDialog.Shown.DtmAddress);
                Assert.Equal((byte)1, device.ProtocolsManager.GetUserConnectionInfoAsObjects()[0]);
            }
        }
    }
}
