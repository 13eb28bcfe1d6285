/*
 * Starts the shipped ATV320 architecture through the loader, with the test class acting as the
 * frame that receives log messages and external service calls. The constructor reads the kernel
 * out of the loader's private field, and each test reaches bricks from it by element path. Each
 * test changes a parameter attribute from a string, then checks what a GUI presenter or a
 * StatesManager reports. xUnit builds a new instance per test, so every test starts the
 * architecture afresh, and Dispose stops it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using AKLoaderTechnoLayer;
using ArchitectureLayer.Architecture;
using GUILibraryInterfaces.DataObjects.FlatGridModel;
using GUIManager.Architecture;
using ParametersManager.Architecture;
using SafetyUtils;
using UIMessagesLibrary.UISpecificMessages;
using Xunit;

namespace Tests.Safety
{
    [Collection("Protocols")]
    public class SafetyTests : AKLoaderTL.IDemoFrame, IDisposable
    {
        /// <summary>
        /// Element path of the drive's parameter model, used by the Device property.
        /// </summary>
        private const string DevicePM = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel";
        private readonly AKLoaderTL loader = new AKLoaderTL();
        private readonly IKernel kernel;
        /// <summary>
        /// Filled by LogMessage; used only to build the failure message when the architecture does
        /// not start.
        /// </summary>
        private readonly List<string> log = new List<string>();

        /// <summary>
        /// The shipped ATV320 architecture folder, started as the frame starts it.
        /// </summary>
        public SafetyTests()
        {
            string folder = Tests.Start.StartTests.ShippedArchitecture("ATV320");
            // If StartArchi returns false, the assertion message lists every logged message, one
            // per line.
            Assert.True(loader.StartArchi(this, folder, null), string.Join(Environment.NewLine, log));
            // If the non-public field "archiLayer" is renamed, GetField returns null and this line
            // throws a NullReferenceException.
            kernel = (IKernel)typeof(AKLoaderTL).GetField("archiLayer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loader);
        }

        /// <summary>
        /// Looked up again on each access, not cached.
        /// </summary>
        private ParametersManagerBrick Device
        {
            get { return kernel.ElementsProvider.GetElement<ParametersManagerBrick>(DevicePM); }
        }

        [Fact]
        public void RegisterGridShowsTheSafetyRegisterValueAsItsBits()
        {
            Device.parameterManagerPort.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#SFFE|ATB#Value").ChangeFromString(this, "5");
            GUIManagerBrick guiManager = kernel.ElementsProvider.GetElement<GUIManagerBrick>("ATV320#GUIModule#GUIModule.CD.GUIManager");

            Assert.True(guiManager.LoadGraphicalScreen("SafetyRegisterParameterGridPanel"));
            GUILibraryInterfaces.UIPresenter.IBusinessPresenter presenter = guiManager.GetPanelData("SafetyRegisterParameterGridPanel").Presenter;
            Assert.True(presenter.InitializePresenter("SafetyRegisterParameterGridPanel"));
            GetFlatGridSettingsResponse response = (GetFlatGridSettingsResponse)presenter.TreatCurrentRequest(new GetFlatGridSettingsRequest("SafetyRegisterParameterGridPanel"));

            // Takes the first row, so the grid must list SFFE first.
            DataRow row = ((FlatGridSetting)response.FlatGridSettings).GridData.Rows[0];
            // The value 5 set above is binary 101, shown as sixteen bits in groups of four:
            // 0000.0000.0000.0101.
            Assert.Equal(new object[] { "SFFE", "Safety function error register", "0000.0000.0000.0101" }, row.ItemArray);
        }

        [Fact]
        public void SafetyMonitoringPanelTellsThatTheUserIsAnObserver()
        {
            ParametersManagerBrick extraData = kernel.ElementsProvider.GetElement<ParametersManagerBrick>("ATV320#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel");
            // The user level is set before the panel loads, so the presenter already sees
            // "observer" when it is initialized.
            extraData.parameterManagerPort.GetAttribute("MDL#Environment|CFG#ProjectInformation|PRM#UserInformation|ATB#UserLevel").ChangeFromString(this, "observer");
            GUIManagerBrick guiManager = kernel.ElementsProvider.GetElement<GUIManagerBrick>("ATV320#GUIModule#GUIModule.CD.GUIManager");

            Assert.True(guiManager.LoadGraphicalScreen("ExtSafetyMonitoringHMIPanel"));
            GUILibraryInterfaces.UIPresenter.IBusinessPresenter presenter = guiManager.GetPanelData("ExtSafetyMonitoringHMIPanel").Presenter;
            Assert.True(presenter.InitializePresenter("ExtSafetyMonitoringHMIPanel"));
            // InfoId picks the answer. The cast throws if the presenter returns another response
            // type.
            GetInfoRsp response = (GetInfoRsp)presenter.TreatCurrentRequest(new GetInfoRqst("ExtSafetyMonitoringHMIPanel") { InfoId = "UserIsObserver" });

            Assert.NotNull(response);
            Assert.Equal(true, response.Value);
        }

        [Fact]
        public void StatesManagerReportsTheSafetyPasswordOnceTheDriveHasOne()
        {
            StatesManager states = new StatesManager(kernel);
            List<bool> reported = new List<bool>();
            // The handler is subscribed before the change so that the event it raises is recorded,
            // and each event adds one entry.
            states.SafetyPasswordSateChange += (sender, e) => reported.Add(e.IsPasswordSet);

            Device.parameterManagerPort.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#PWDS|ATB#Value").ChangeFromString(this, "1");

            // Exactly one event carrying true must arrive. A missing or repeated event fails the
            // test.
            Assert.Equal(new[] { true }, reported);
            Assert.True(states.SafetyPasswordStatus);
        }

        void AKLoaderTL.IDemoFrame.LogMessage(string messageGroup, string s)
        {
            // Each entry is prefixed with its message group.
            log.Add(messageGroup + ": " + s);
        }

        string AKLoaderTL.IDemoFrame.ExecuteExternalService(string serviceId, string arguments)
        {
            // Returns an empty string for every service id.
            return string.Empty;
        }

        public void Dispose()
        {
            // Runs after each test, since each test has its own instance.
            loader.StopArchi();
        }
    }
}
