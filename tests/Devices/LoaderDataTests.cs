/*
 * Round-trips ATV320 loader data through the system device. A test architecture joins a
 * parameters-manager topology module to the system device brick, and two drive identification
 * attributes are set. The ExportLoaderData service writes them out, one of them is reset, and
 * ImportLoaderData reads the export back. Both values must then match what was set. The model
 * files come from the shipped ATV320 architecture folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using RENLAVO.SysDev.Architecture;
using Xunit;

namespace Tests.Devices
{
    /// <summary>
    /// Tests in the same xUnit collection run one after another, never in parallel with each other.
    /// </summary>
    [Collection("Architecture")]
    public class LoaderDataTests
    {
        private const string DriveCurrent = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_";

        /// <summary>
        /// Reads a file of the shipped ATV320 system device data. The path parameter is filled with
        /// this source file's own path, so the folder is found two levels up from tests/Devices
        /// whatever the working directory is.
        /// </summary>
        private static string SystemDeviceData(string file, [CallerFilePath] string path = "")
        {
            return File.ReadAllText(Path.Combine(Path.GetDirectoryName(path), "..", "..", "architectures", "ATV320", "data", "SystemDevice", file));
        }

        [Fact]
        public void ExportedLoaderDataImportsBackIntoTheTopology()
        {
            string topology = "<Module id='TopologyModule' dataFolder='data'><Brick id='TopologyModule.CD.ParameterModel' type='ParametersManager.Architecture.ParametersManagerBrick'>" +
                "<Configuration><ParametersManager><Model file='Topology.xml'/></ParametersManager></Configuration></Brick></Module>";
            using (Architecture architecture = new Architecture("ATV320", topology,
                "type='RENLAVO.SysDev.Architecture.SystemDeviceBrick'><Connect consumedPort='ParametersManager' element='TopologyModule#TopologyModule.CD.ParameterModel' providedPort='ParametersManagerPort'/",
                "<Services namespace='RENLAVO.SysDev.System'/><Services namespace='ATV320SystemServices'/>",
                new Dictionary<string, string> { { "Topology.xml", SystemDeviceData("Topology.xml") }, { "Environment.xml", SystemDeviceData("Environment.xml") } }))
            {
                SystemDeviceBrick system = architecture.Get<SystemDeviceBrick>("ATV320#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice");
                system.ParametersManager.GetAttribute(DriveCurrent + "C1CT").ChangeFromString(this, "4660");
                system.ParametersManager.GetAttribute(DriveCurrent + "EBHT").ChangeFromString(this, "7");

                // The first result slot is the success flag, and the second holds the exported
                // data that is fed back into the import below.
                object[] exported = system.ExecuteSynchronousDeviceService("ExportLoaderData");
                Assert.True((bool)exported[0], string.Join("\n", architecture.Log));
                // Only C1CT is cleared, so the import must put 4660 back; EBHT stays at 7
                // throughout.
                system.ParametersManager.GetAttribute(DriveCurrent + "C1CT").ChangeFromString(this, "0");
                object[] imported = system.ExecuteSynchronousDeviceService("ImportLoaderData", exported[1]);

                Assert.True((bool)imported[0], string.Join("\n", architecture.Log));
                Assert.Equal("4660", system.ParametersManager.GetAttribute(DriveCurrent + "C1CT").AsString());
                Assert.Equal("7", system.ParametersManager.GetAttribute(DriveCurrent + "EBHT").AsString());
            }
        }
    }
}
