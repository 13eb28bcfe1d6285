using System.IO;
using System.Runtime.CompilerServices;
using RENLAVO.SysDev.Architecture;
using Tests.Communication;
using Xunit;

namespace Tests.Ath2xx
{
    [Collection("Protocols")]
    public class Ath2xxTransferTests
    {
        /// <summary>
        /// The ATH2xx system device and drive as the ATH2xx architecture folder has them (its models in {0}; the drive's
        /// own upload comes before the default Modbus one of the same id), and the functions manager.
        /// </summary>
        internal const string Bricks =
            "<Brick id='Topology' type='ParametersManager.Architecture.ParametersManagerBrick'><Configuration><ParametersManager>" +
            "<Model file='{0}/SystemDevice/Topology.xml'/></ParametersManager></Configuration></Brick>" +
            "<Brick id='Environment' type='ParametersManager.Architecture.ParametersManagerBrick'><Configuration><ParametersManager>" +
            "<Model file='{0}/SystemDevice/Environment.xml'/></ParametersManager></Configuration></Brick>" +
            "<Brick id='SystemDevice' type='RENLAVO.SysDev.Architecture.SystemDeviceBrick'><Configuration><Device deviceId='System'/></Configuration>" +
            "<Connect consumedPort='ParametersManager' element='DEV#Drive#Topology' providedPort='ParametersManagerPort'/>" +
            "<Connect consumedPort='ExtraDataParametersManager' element='DEV#Drive#Environment' providedPort='ParametersManagerPort'/></Brick>" +
            "<Brick id='DeviceModule.CD.ParameterModel' type='ATH2xxParametersManager.ATH2xxParametersManagerBrick'><Configuration><ParametersManager>" +
            "<Model file='{0}/Drive/DeviceParameters.xml'/></ParametersManager></Configuration></Brick>" +
            "<Brick id='DeviceModule.DD.Device' type='RENLAVO.SysDev.Architecture.DeviceBrick'><Configuration><Device deviceId='Drive'>" +
            "<Services namespace='ATH2xxDriveV1DeviceServices'/><Services namespace='ATH2xxProtection'/><Services namespace='RENLAVO.DefaultServicesModbus'/></Device></Configuration>" +
            "<Connect consumedPort='ParentDevice' element='DEV#Drive#SystemDevice' providedPort='SystemDevice'/>" +
            "<Connect consumedPort='ParametersManager' element='DEV#Drive#DeviceModule.CD.ParameterModel' providedPort='ParametersManagerPort'/></Brick>" +
            "</Module><Module id='FunctionModule' dataFolder='Models'><Brick id='FunctionModule.DD.UserFunctions' type='DD.FM.Architecture.FunctionsManagerBrick'/>";

        [Fact]
        public void TheDriveConfigurationFileIsUploadedIntoTheModelAndTheDriveIsRelocked()
        {
            string repository = RepositoryFolder();
            string bricks = string.Format(Bricks, Path.Combine(repository, "architectures", "ATH2xx", "data"));
            using (ProtocolsKernel archi = new ProtocolsKernel("Ath2xx", ProtocolsKernel.IocChain, bricks))
            {
                // The store is loaded before the upload so the drive holds the values the model
                // should receive.
                archi.Drive.Load(Path.Combine(repository, "stubs", "Drive", "stores", "ATH2xx.xml"));
                IDeviceBrick device = archi.Get<DeviceBrick>("DeviceModule.DD.Device");

                // The synchronous service is initialised before it is executed; the execute call
                // returns a one-element array holding the result.
                Assert.True(device.InitSynchronousDeviceService("UploadDevice"));
                Assert.Equal(new object[] { true }, device.ExecuteSynchronousDeviceService("UploadDevice"));

                // LSP 150 and FLO 3 come from the drive's store into the RAM configuration.
                Assert.Equal("150", device.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#LSP|ATB#Value").AsString());
                Assert.Equal("3", device.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#FLO|ATB#Value").AsString());
                // Drive object 11801 must hold 1 once the upload is done.
                Assert.Equal(1, archi.Drive.Objects[11801]);
            }
        }

        /// <summary>
        /// CallerFilePath gives this source file's compile-time path; two folders up from
        /// tests/Ath2xx is the repository root, which the other ATH2xx tests use too.
        /// </summary>
        internal static string RepositoryFolder([CallerFilePath] string path = "")
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path), "..", ".."));
        }
    }
}
