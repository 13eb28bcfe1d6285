/*
 * Builds a minimal kernel with only the ATH2xx parameter model and a drive device brick carrying
 * the autotune services. It then checks that the autotune loop is registered and that the launcher
 * service finishes with true.
 */
using System.IO;
using System.Runtime.CompilerServices;
using RENLAVO.SysDev.Architecture;
using Tests.Devices;
using Tests.Communication;
using Xunit;

namespace Tests.Ath2xx
{
    [Collection("Protocols")]
    public class Ath2xxAutotuneTests
    {
        /// <summary>
        /// Brick XML with a {0} placeholder that string.Format fills with the data folder; the
        /// device brick consumes the parameter model through its ParametersManager port.
        /// </summary>
        private const string Bricks =
            "<Brick id='DeviceModule.CD.ParameterModel' type='ATH2xxParametersManager.ATH2xxParametersManagerBrick'><Configuration><ParametersManager>" +
            "<Model file='{0}/Drive/DeviceParameters.xml'/></ParametersManager></Configuration></Brick>" +
            "<Brick id='DeviceModule.DD.Device' type='RENLAVO.SysDev.Architecture.DeviceBrick'><Configuration><Device deviceId='Drive'>" +
            "<Services namespace='ATH2xxAutotuneServices'/></Device></Configuration>" +
            "<Connect consumedPort='ParametersManager' element='DEV#Drive#DeviceModule.CD.ParameterModel' providedPort='ParametersManagerPort'/></Brick>";

        [Fact]
        public void TheAutotuneLauncherIsADriveServiceAndFinishes()
        {
            string data = Path.Combine(RepositoryFolder(), "architectures", "ATH2xx", "data");
            using (ProtocolsKernel archi = new ProtocolsKernel("Ath2xxAutotune", ProtocolsKernel.IocChain, string.Format(Bricks, data)))
            {
                DeviceBrick device = archi.Get<DeviceBrick>("DeviceModule.DD.Device");
                Launcher launcher = new Launcher();

                Assert.True(device.AsynchronousServiceExists("ATH2xxAutotuneLoop"));
                Assert.True(device.ExecuteAsynchronousDeviceService("ATH2xxAutotuneLauncher", launcher));
                // Waits up to ten seconds for the launcher's signal, so a run that never finishes
                // fails here instead of hanging.
                Assert.True(launcher.Finished.WaitOne(10000));
                Assert.Equal(new object[] { true }, launcher.Result);
            }
        }

        private static string RepositoryFolder([CallerFilePath] string path = "")
        {
            // CallerFilePath gives this source file's compile-time path, and two folders up from
            // tests/Ath2xx is the repository root.
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path), "..", ".."));
        }
    }
}
