using System;
using System.Threading;
using ParametersManager.Valorizations.Attributes;
using RENLAVO.SysDev.Architecture;
using Tests.L;
using Tests.O;
using Xunit;

namespace Tests.F
{
    /// <summary>
    /// The synchronized mode's parameters loop (the system device's ParametersSynchro, started through the techno layer as
    /// the frame's --online starts it) runs the DriveV1 drive's ParametersSynchro, which reads the RAM parameters from the drive.
    /// </summary>
    [Collection("Protocols")]
    public class ParametersSynchroTests
    {
        [Theory]
        [InlineData("ATV320", "LCR", 3204)]
        [InlineData("ATH2xx", "ACC", 9001)]
        public void AValueChangedInTheDriveWhileOnlineComesIntoTheModel(string domain, string parameter, int address)
        {
            using (ShippedDomain archi = OnlineArchitecture.Start(domain))
            {
                IDeviceBrick system = archi.SystemDevice();
                Assert.Equal(true, system.ProtocolsManager.Connect(system.ProtocolsManager.GetUserConnectionInfoAsObjects())[0]);
                archi.Drive.Registers[(ushort)address] = 77;

                Assert.Equal("True", archi.Loader.ExecuteAsynchronousService("ParametersSynchro", string.Empty));

                IAttribute value = archi.Device().ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#" + parameter + "|ATB#Value");
                for (int wait = 0; wait < 100 && value.AsString() != "77"; wait++)
                {
                    Thread.Sleep(100);
                }
                Assert.Equal("77", value.AsString());
                Assert.DoesNotContain(archi.Log, line => line.StartsWith("Error"));
            }
        }
    }
}
