/*
 * Checks two ATV71 behaviours on small architectures built from XML strings. The first is the
 * device brick refusing functions while a conflicting one runs. The second is the system device's
 * drive presence check, which ends only once a different product reference answers.
 * HoldingFunction keeps a function busy by blocking on a shared static event, so the test decides
 * when it ends. The presence test changes the drive's product reference mid-run and reads the
 * launcher's result.
 */
using System.Threading;
using ArchitectureLayer.Architecture;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using Tests.Devices;
using Tests.Communication;
using Xunit;

namespace Tests.Atv71
{
    /// <summary>
    /// A function that runs until it is released.
    /// </summary>
    public class HoldingFunction : FunctionService
    {
        /// <summary>
        /// Static and shared by every instance, so a test must Reset it before starting the
        /// function; otherwise a Set left from an earlier run would let ExecuteFunction return at
        /// once.
        /// </summary>
        public static readonly ManualResetEvent Release = new ManualResetEvent(false);

        public HoldingFunction(IArchitectureElement owner)
            : base("Functions", "HoldingFunction", owner)
        {
        }

        protected override bool ExecuteFunction()
        {
            // Blocks the function's thread until Release is set and returns true, or returns false
            // after 10 seconds; the function stays running for the whole wait.
            return Release.WaitOne(10000);
        }
    }

    [Collection("Architecture")]
    public class Atv71Tests
    {
        /// <summary>
        /// A drive module whose ATV71 device brick hangs under the system device brick; the first
        /// test checks this brick's exclusion rules.
        /// </summary>
        private const string DriveModule =
            "<Module id='DEV#Drive'><Brick id='DeviceModule.DD.Device' type='ATV71Dtm.Drive.Common.Bricks.Device.ATV71DeviceBrick'>" +
            "<Configuration><Device deviceId='Drive'/></Configuration>" +
            "<Connect consumedPort='ParentDevice' element='SystemDeviceModule#SystemDeviceModule.DD.SystemDevice' providedPort='SystemDevice'/>" +
            "</Brick></Module>";

        /// <summary>
        /// Registers the factory settings id as HoldingFunction so it can be held running, and
        /// Autotune as a counting function, both owned by the system device.
        /// </summary>
        private const string FunctionModule =
            "<Module id='FunctionModule'><Brick id='FunctionModule.DD.UserFunctions' type='DD.FM.Architecture.FunctionsManagerBrick'>" +
            "<Configuration><Functions>" +
            "<Function id='ATV71FactorySettingsFunction' class='Tests.Atv71.HoldingFunction, Tests' owner='" + Architecture.SystemDeviceId + "'/>" +
            "<Function id='Autotune' class='Tests.Devices.CountingFunction, Tests' owner='" + Architecture.SystemDeviceId + "'/>" +
            "</Functions></Configuration></Brick></Module>";

        /// <summary>
        /// The ATV71 system device (its Modbus connect services) reaching the drive stand-in, with the
        /// topology model it reads (data/Atv71) in the system device module.
        /// </summary>
        private const string SystemDevice =
            "<Brick id='SystemDevice' type='RENLAVO.SysDev.Architecture.SystemDeviceBrick'>" +
            "<Configuration><Device deviceId='System'><Services namespace='ATV71ModbusSystemServices.Connect'/></Device></Configuration>" +
            "<Connect consumedPort='ProtocolsManager' element='DEV#Drive#ProtocolsManager' providedPort='ProtocolsManager'/></Brick>" +
            "</Module><Module id='SystemDeviceModule' dataFolder='../Atv71'>" +
            "<Brick id='SystemDeviceModule.CD.ParameterModel' type='ParametersManager.Architecture.ParametersManagerBrick'>" +
            "<Configuration><ParametersManager><Model file='Topology.xml'/></ParametersManager></Configuration></Brick>";

        [Fact]
        public void Atv71DeviceBrickDisablesTheFunctionsExcludedByARunningFunction()
        {
            using (Architecture architecture = new Architecture(DriveModule + FunctionModule))
            {
                FunctionsManagerBrick functions = architecture.Get<FunctionsManagerBrick>(Architecture.FunctionsManagerId);
                Launcher factorySettings = new Launcher();
                Launcher autotune = new Launcher();
                HoldingFunction.Release.Reset();

                // The first factory settings run starts and stays held; while it runs, both
                // Autotune and a second factory settings run are refused.
                Assert.True(functions.ExecuteFunctionId("ATV71FactorySettingsFunction", factorySettings));
                Assert.False(functions.ExecuteFunctionId("Autotune", autotune));
                Assert.False(functions.ExecuteFunctionId("ATV71FactorySettingsFunction", new Launcher()));

                // Releasing lets the held function finish. Once its launcher signals, Autotune is
                // accepted again, so the exclusion lasts only as long as the run.
                HoldingFunction.Release.Set();
                Assert.True(factorySettings.Finished.WaitOne(10000));
                Assert.True(functions.ExecuteFunctionId("Autotune", autotune));
                Assert.True(autotune.Finished.WaitOne(10000));
            }
        }

        [Fact]
        public void CheckForDrivePresenceEndsWhenAnotherDriveAnswers()
        {
            using (ProtocolsKernel kernel = new ProtocolsKernel("Atv71Presence", ProtocolsKernel.ModbusChain, SystemDevice))
            {
                // The drive answers with one product reference first. The presence check must not
                // end while that same drive keeps answering, so the 2.5 second wait below is
                // expected to time out.
                kernel.Drive.VendorName = "Zallanex";
                kernel.Drive.ProductReference = "ATV71HU15M3";
                kernel.Drive.FirmwareVersion = "1.1";
                SystemDeviceBrick systemDevice = kernel.Get<SystemDeviceBrick>("SystemDevice");
                Launcher launcher = new Launcher();

                Assert.True(systemDevice.ExecuteAsynchronousDeviceService("CheckForDrivePresence", launcher));
                Assert.False(launcher.Finished.WaitOne(2500));

                // Once another reference answers, the check ends. Its result is false, followed by
                // reference, firmware version and vendor joined by slashes.
                kernel.Drive.ProductReference = "ATV71HU22M3";
                Assert.True(launcher.Finished.WaitOne(10000));
                Assert.Equal(new object[] { false, "ATV71HU22M3/1.1/Zallanex" }, launcher.Result);
            }
        }
    }
}
