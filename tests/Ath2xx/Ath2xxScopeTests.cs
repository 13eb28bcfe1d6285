/*
 * Tests of the ATH2xx scope path on the shipped domain. xUnit builds a new instance for each test,
 * so each test gets its own domain whose drive the constructor connects and marks synchronized.
 * Most tests take the scope model with the fast scope's first channel and first start condition
 * set to LCR, run the drive's scope services through init, execute and end, then check the drive
 * objects written or the trace read back. One test feeds a hand-built frame to the scope data
 * interpreter through reflection, and one checks the graph control on its own.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ATH2xxDriveV1DeviceServices.Scope;
using Oscilloscope.Graph.Components;
using Oscilloscope.Graph.Data;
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
        /// The field initializer runs before the constructor body, so the domain already exists
        /// when the constructor looks up its device bricks.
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
            // Connect returns an object array whose first element is the success flag. The scope
            // services below need a connected drive.
            Assert.True((bool)device.ProtocolsManager.Connect()[0]);
            system.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value").ChangeFromString(this, "YES");
        }

        /// <summary>
        /// Init has to succeed before execute runs, and End is called after execute. If execute
        /// throws, End is not reached and the exception fails the test. The result is whatever
        /// execute returned.
        /// </summary>
        private object[] Run(string serviceId, ScopeInterfaceAttributes scope)
        {
            Assert.True(device.InitSynchronousDeviceService(serviceId, scope));
            object[] result = device.ExecuteSynchronousDeviceService(serviceId, scope);
            device.EndSynchronousDeviceService(serviceId, scope);
            return result;
        }

        /// <summary>
        /// The shipped scope model with the fast scope's first channel and first start condition on the drive's LCR.
        /// </summary>
        private ScopeInterfaceAttributes FastScopeOnLcr(out ScopeSubConfigAttributes fastScope, out TriggerConditionAttributes start)
        {
            // The model is taken from the system device's extra data, not from the drive. The
            // channel and start condition both name the device Drive and the LCR path.
            ScopeInterfaceAttributes scope = new ScopeInterfaceAttributes(system.ExtraDataParametersManager.GetModel("Scope"));
            fastScope = scope.ScopeConfig.ScopeSubConfigDic["FastScope"];
            fastScope.ChannelsConfig.ChannelsArray[0].ParameterDeviceName.ChangeFromString(this, "Drive");
            fastScope.ChannelsConfig.ChannelsArray[0].ParameterPath.ChangeFromString(this, LcrPath);
            start = fastScope.TriggersConfig.TriggersSubConfigDic["Trigger"].ScopeTriggersArray[0].TriggerConditionsArray[0];
            start.ParameterDeviceName.ChangeFromString(this, "Drive");
            start.ParameterPath.ChangeFromString(this, LcrPath);
            start.SelectedAttr.Value = true;
            return scope;
        }

        [Fact]
        public void ChannelOnAParameterGivesTheDriveValuesOfThatParameterAsItsTrace()
        {
            ScopeSubConfigAttributes fastScope;
            TriggerConditionAttributes start;
            ScopeInterfaceAttributes scope = FastScopeOnLcr(out fastScope, out start);

            // Configure, then start, then get data: the trace can only be filled once acquisition
            // has started.
            Assert.Equal(new object[] { true, string.Empty }, Run("DeviceConfigureScope", scope));
            Assert.Equal(new object[] { true, string.Empty }, Run("DeviceStartAcquisition", scope));
            // The capture test finds the same 3204 in object 14006, where LCR is the second
            // capture entry.
            Assert.Equal(3204, ath2xx.Drive.Objects[14002]);
            Assert.Equal(new object[] { true, string.Empty }, Run("DeviceGetScopeData", scope));

            string trace = null;
            // Polls at most 100 times, 50 ms apart, so about five seconds in all, until Trace1
            // holds text.
            for (int wait = 0; wait < 100 && string.IsNullOrEmpty(trace); wait++)
            {
                System.Threading.Thread.Sleep(50);
                trace = scope.ScopeTraces.TracesDic["Trace1"].TraceAttr.AsString();
            }
            // Points are separated by §, so 4001 parts means 4001 points, starting at (0;42). The
            // final check requires every point, with the closing brace trimmed, to end in ;42).
            Assert.StartsWith("+{(0;42)§(", trace);
            Assert.Equal(4001, trace.Split('§').Length);
            Assert.DoesNotContain(trace.Split('§'), point => !point.TrimEnd('}').EndsWith(";42)"));

            Assert.Equal(new object[] { true, string.Empty }, Run("DeviceStopAcquisition", scope));
            // After the stop service, drive object 14000 is read back as 0.
            Assert.Equal(0, ath2xx.Drive.Objects[14000]);
        }

        [Fact]
        public void AFullSixteenBitMaskOfABinaryTriggerIsWrittenWhole()
        {
            ScopeSubConfigAttributes fastScope;
            TriggerConditionAttributes start;
            ScopeInterfaceAttributes scope = FastScopeOnLcr(out fastScope, out start);
            start.TypeAttr.ChangeFromString(this, "BinaryAnd");
            // 65535 has all sixteen bits set. The check is that object 14013 receives that value
            // unchanged.
            start.Value1Attr.ChangeFromString(this, "65535");

            Assert.Equal(new object[] { true, string.Empty }, Run("DeviceStartAcquisition", scope));
            Assert.Equal(65535, ath2xx.Drive.Objects[14013]);
        }

        [Fact]
        public void CapturedDataOfTheDriveListedAfterAnotherDevicesEntryIsItsOwnParameter()
        {
            ScopeSubConfigAttributes fastScope;
            TriggerConditionAttributes start;
            ScopeInterfaceAttributes scope = FastScopeOnLcr(out fastScope, out start);
            fastScope.CaptureDataEnabledAttr.Value = true;
            // The device name list and the path list are matched by position. Drive is the second
            // entry, so it pairs with the LCR path, not with RFR.
            fastScope.CaptureDataDeviceNamesAttr.ChangeFromString(this, "{Other§Drive}");
            fastScope.CaptureDataPathsAttr.ChangeFromString(this, "{MDL#DeviceParameters|CFG#RAM|PRM#RFR§" + LcrPath + "}");

            Assert.Equal(new object[] { true, string.Empty }, Run("DeviceStartAcquisition", scope));
            Assert.Equal(3204, ath2xx.Drive.Objects[14006]);
        }

        [Fact]
        public void UserDataOfAScopeFrameComeBeforeItsSamplesAfterTheirCountWord()
        {
            // The frame is a header, zero padding, a user data block, more padding, then 4000
            // two-byte samples of 7 each.
            List<byte> frame = new List<byte> { 1, 0x0F, 0xA0, 0x0C, 0x84, 0x0C, 0x84 };
            frame.AddRange(new byte[19]);
            frame.AddRange(new byte[] { 0x00, 0x01, 0x0C, 0x85, 0x0C, 0x85, 0x00, 0x2A });
            frame.AddRange(new byte[10]);
            for (int point = 0; point < 4000; point++)
            {
                frame.AddRange(new byte[] { 7, 0 });
            }
            // The interpreter type is looked up by name in the assembly that holds UserData,
            // created, and its Interprete(byte[]) method is called by reflection. That call must
            // return true.
            object interpreter = Activator.CreateInstance(typeof(UserData).Assembly.GetType("ATH2xxDriveV1DeviceServices.Scope.ScopeDataInterpreter"));

            Assert.True((bool)interpreter.GetType().GetMethod("Interprete", new[] { typeof(byte[]) }).Invoke(interpreter, new object[] { frame.ToArray() }));

            UserData userData = ((List<UserData>)interpreter.GetType().GetProperty("UserDatas").GetValue(interpreter))[0];
            Assert.Equal(new[] { 3205, 3205, 42 }, new[] { userData.LogicalAddress, userData.PhysicalAddress, userData.ParameterValue });
            // Index 3999 is the last of the 4000 samples, so the check also shows that the whole
            // sample block was read.
            Assert.Equal(7, ((List<Channel>)interpreter.GetType().GetProperty("Channels").GetValue(interpreter))[0].Points[3999]);
        }

        [Fact]
        public void GraphScrolledByTheUpdatedTraceKeepsThePointsOfAnotherChannelsTrace()
        {
            using (ScopeControl graph = new ScopeControl())
            {
                graph.AddChannel(new ChannelGraphInfo("Channel1", "LCR", "t", "A", Color.Red));
                graph.AddChannel(new ChannelGraphInfo("Channel2", "RFR", "t", "Hz", Color.Blue));
                graph.AddTrace(new TraceGraphInfo("Trace1", "Channel1", TraceAge.Age4), "Channel1");
                graph.AddTrace(new TraceGraphInfo("Trace2", "Channel2", TraceAge.Age4), "Channel2");
                graph.SetTraceSamplingWindow(4000, 100000);
                // Trace2 gets three points through UpdateTraceData before Trace1 is updated.
                graph.UpdateTraceData("Trace2", new Dictionary<double, double> { { 0, 1 }, { 1000, 1 }, { 2000, 1 } });

                // Trace1's newest point passes the window's end, so the graph scrolls and Trace1 drops points.
                graph.UpdateTrace("Trace1", new Dictionary<double, double> { { 0, 42 }, { 2500, 42 }, { 5000, 42 } });
                // Trace2 must still hold all three points after the scroll caused by Trace1.
                Assert.Equal(3, graph.Channels["Channel2"].Traces["Trace2"].Series.Points.Count);
            }
        }

        /// <summary>
        /// xUnit calls Dispose after each test, so each domain is released before the next test's
        /// constructor builds its own.
        /// </summary>
        public void Dispose()
        {
            ath2xx.Dispose();
        }
    }
}
