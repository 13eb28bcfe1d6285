using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using DD.FM.Architecture;
using ParametersManager.Architecture;
using RENLAVO.SysDev.Architecture;
using Tests.Devices;
using Xunit;

namespace Tests.Atv320
{
    /// <summary>
    /// Tests in the "Architecture" collection run one at a time.
    /// </summary>
    [Collection("Architecture")]
    public class ActiveConfigurationSelectionTests
    {
        /// <summary>
        /// Reads a file of the repository's ATV320 data folder, found two levels above this source
        /// file's compile-time path.
        /// </summary>
        private static string Data(string folder, string file, [CallerFilePath] string path = "")
        {
            return File.ReadAllText(Path.Combine(Path.GetDirectoryName(path), "..", "..", "architectures", "ATV320", "data", folder, file));
        }

        [Fact]
        public void Configuration2ServiceSelectsTheSecondConfigurationAndDisablesTheFunctionsOffline()
        {
            // The function's owner carries the "ATV320#" domain prefix, so it must match the
            // domain id given to Architecture.
            string modules = "<Module id='DEV#Drive' dataFolder='data'>" +
                "<Brick id='DeviceModule.CD.ParameterModel' type='ATV320ParametersManager.ATV320ParametersManagerBrick'><Configuration><ParametersManager><Model file='DeviceParameters.xml'/></ParametersManager></Configuration></Brick>" +
                "<Brick id='DeviceModule.DD.Device' type='RENLAVO.SysDev.Architecture.DeviceBrick'><Configuration><Device deviceId='Drive'/></Configuration>" +
                "<Connect consumedPort='ParentDevice' element='SystemDeviceModule#SystemDeviceModule.DD.SystemDevice' providedPort='SystemDevice'/>" +
                "<Connect consumedPort='ParametersManager' element='DEV#Drive#DeviceModule.CD.ParameterModel' providedPort='ParametersManagerPort'/></Brick></Module>" +
                "<Module id='FunctionModule' dataFolder='data'>" +
                "<Brick id='FunctionModule.CD.ParameterModel' type='ParametersManager.Architecture.ParametersManagerBrick'><Configuration><ParametersManager><Model file='DriveFunctions.xml'/></ParametersManager></Configuration></Brick>" +
                "<Brick id='FunctionModule.DD.UserFunctions' type='DD.FM.Architecture.FunctionsManagerBrick'><Configuration><Functions>" +
                "<Function id='Configuration2Service' class='ActiveConfigurationSelection.Conf2Service, ArchitectureLayer' owner='ATV320#DEV#Drive#DeviceModule.DD.Device'/>" +
                "</Functions></Configuration></Brick></Module>";
            // The keys are the file names the Model elements refer to.
            Dictionary<string, string> data = new Dictionary<string, string>
            {
                { "Environment.xml", Data("SystemDevice", "Environment.xml") },
                { "DeviceParameters.xml", Data("Drive", "DeviceParameters.xml") },
                { "DriveFunctions.xml", Data("Functions", "DriveFunctions.xml") },
            };
            using (Architecture architecture = new Architecture("ATV320", modules, "type='RENLAVO.SysDev.Architecture.SystemDeviceBrick'",
                "<Services namespace='RENLAVO.SysDev.System'/>", data))
            {
                DeviceBrick drive = architecture.Get<DeviceBrick>("ATV320#DEV#Drive#DeviceModule.DD.Device");
                IParametersManagerPort functions = architecture.Get<ParametersManagerBrick>("ATV320#FunctionModule#FunctionModule.CD.ParameterModel").parameterManagerPort;
                Launcher launcher = new Launcher();

                Assert.True(architecture.Get<FunctionsManagerBrick>("ATV320#FunctionModule#FunctionModule.DD.UserFunctions").ExecuteFunctionId("Configuration2Service", launcher));
                // The function must run to its end within 10 s.
                Assert.True(launcher.Finished.WaitOne(10000));

                Assert.Equal("2", drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#CNFS|ATB#Value").AsString());
                // "False" is the Boolean's string form: the first configuration's function is
                // disabled after the switch.
                Assert.Equal("False", functions.GetModel("DEV#DriveFunctions").GetConfiguration("Configuration1Service").GetParameter("Status").GetAttribute("enabled").AsString());
            }
        }
    }
}
