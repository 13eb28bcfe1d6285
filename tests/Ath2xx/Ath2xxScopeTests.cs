using System;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Scope.ScopeInterface;
using Tests.OptionBoards;
using Xunit;

namespace Tests.Ath2xx
{
    [Collection("Protocols")]
    public class Ath2xxScopeTests : IDisposable
    {
        private const string LcrPath = "MDL#DeviceParameters|CFG#RAM|PRM#LCR";
        /// <summary>
        /// Each test gets its own instance, so the constructor connects and synchronizes a fresh
        /// architecture every time.
        /// </summary>
        private readonly ShippedDomain ath2xx = new ShippedDomain("ATH2xx");
        private readonly DeviceBrick device;
        private readonly SystemDeviceBrick system;

        /// <summary>
        /// The shipped ATH2xx architecture folder, started as the frame starts it, its drive the stand-in with its
        /// shipped store, connected and synchronised.
        /// </summary>
        public Ath2xxScopeTests()
        {
            device = ath2xx.Kernel.ElementsProvider.GetElement<DeviceBrick>("ATH2xx#DEV#Drive#DeviceModule.DD.Device");
            system = ath2xx.Kernel.ElementsProvider.GetElement<SystemDeviceBrick>("ATH2xx#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice");
            // Scope services need the drive connected and the architecture marked synchronized
            // first.
            Assert.True((bool)device.ProtocolsManager.Connect()[0]);
            system.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value").ChangeFromString(this, "YES");
        }

        /// <summary>
        /// Every scope service goes through Init, Execute and End, in that order.
        /// </summary>
        private object[] Run(string serviceId, ScopeInterfaceAttributes scope)
        {
            Assert.True(device.InitSynchronousDeviceService(serviceId, scope));
            object[] result = device.ExecuteSynchronousDeviceService(serviceId, scope);
            device.EndSynchronousDeviceService(serviceId, scope);
            return result;
        }

        [Fact]
        public void ChannelOnAParameterGivesTheDriveValuesOfThatParameterAsItsTrace()
        {
            ScopeInterfaceAttributes scope = new ScopeInterfaceAttributes(system.ExtraDataParametersManager.GetModel("Scope"));
            ScopeSubConfigAttributes fastScope = scope.ScopeConfig.ScopeSubConfigDic["FastScope"];
            fastScope.ChannelsConfig.ChannelsArray[0].ParameterDeviceName.ChangeFromString(this, "Drive");
            fastScope.ChannelsConfig.ChannelsArray[0].ParameterPath.ChangeFromString(this, LcrPath);
            TriggerConditionAttributes start = fastScope.TriggersConfig.TriggersSubConfigDic["Trigger"].ScopeTriggersArray[0].TriggerConditionsArray[0];
            start.ParameterDeviceName.ChangeFromString(this, "Drive");
            start.ParameterPath.ChangeFromString(this, LcrPath);
            start.SelectedAttr.Value = true;

            // The acquisition starts only after its configuration has been sent.
            Assert.Equal(new object[] { true, string.Empty }, Run("DeviceConfigureScope", scope));
            Assert.Equal(new object[] { true, string.Empty }, Run("DeviceStartAcquisition", scope));
            Assert.Equal(3204, ath2xx.Drive.Objects[14002]);
            Assert.Equal(new object[] { true, string.Empty }, Run("DeviceGetScopeData", scope));

            string trace = null;
            // The trace is filled asynchronously, so this polls up to 100 × 50 ms, about 5 s.
            for (int wait = 0; wait < 100 && string.IsNullOrEmpty(trace); wait++)
            {
                System.Threading.Thread.Sleep(50);
                trace = scope.ScopeTraces.TracesDic["Trace1"].TraceAttr.AsString();
            }
            // The trace is "+{" followed by points "(x;y)" separated by §. The first point is
            // (0;42).
            Assert.StartsWith("+{(0;42)§(", trace);
            // 4001 pieces after splitting on § means 4001 points.
            Assert.Equal(4001, trace.Split('§').Length);
            // Every point, the last with its closing brace trimmed, must end in ";42)".
            Assert.DoesNotContain(trace.Split('§'), point => !point.TrimEnd('}').EndsWith(";42)"));

            Assert.Equal(new object[] { true, string.Empty }, Run("DeviceStopAcquisition", scope));
            // Stopping the acquisition sets object 14000 back to 0.
            Assert.Equal(0, ath2xx.Drive.Objects[14000]);
        }

        [Fact]
        public void CapturedDataOfTheDriveListedAfterAnotherDevicesEntryIsItsOwnParameter()
        {
            ScopeInterfaceAttributes scope = new ScopeInterfaceAttributes(system.ExtraDataParametersManager.GetModel("Scope"));
            ScopeSubConfigAttributes fastScope = scope.ScopeConfig.ScopeSubConfigDic["FastScope"];
            fastScope.ChannelsConfig.ChannelsArray[0].ParameterDeviceName.ChangeFromString(this, "Drive");
            fastScope.ChannelsConfig.ChannelsArray[0].ParameterPath.ChangeFromString(this, LcrPath);
            TriggerConditionAttributes start = fastScope.TriggersConfig.TriggersSubConfigDic["Trigger"].ScopeTriggersArray[0].TriggerConditionsArray[0];
            start.ParameterDeviceName.ChangeFromString(this, "Drive");
            start.ParameterPath.ChangeFromString(this, LcrPath);
            start.SelectedAttr.Value = true;
            fastScope.CaptureDataEnabledAttr.Value = true;
            // Device names and paths pair up by position: Other with RFR, then Drive with LCR.
            fastScope.CaptureDataDeviceNamesAttr.ChangeFromString(this, "{Other§Drive}");
            fastScope.CaptureDataPathsAttr.ChangeFromString(this, "{MDL#DeviceParameters|CFG#RAM|PRM#RFR§" + LcrPath + "}");

            Assert.Equal(new object[] { true, string.Empty }, Run("DeviceStartAcquisition", scope));
            // The drive's entry comes second, yet its object 14006 must receive the same value
            // that object 14002 gets for the LCR channel, not one from Other's RFR entry.
            Assert.Equal(3204, ath2xx.Drive.Objects[14006]);
        }

        public void Dispose()
        {
            ath2xx.Dispose();
        }
    }
}
