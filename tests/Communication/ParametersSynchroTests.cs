using System;
using System.Threading;
using ParametersManager.Valorizations.Attributes;
using RENLAVO.SysDev.Architecture;
using Tests.Ath2xx;
using Tests.OptionBoards;
using Xunit;

namespace Tests.Communication
{
    /// <summary>
    /// The synchronized mode's loops (the system device's ParametersSynchro and StatesSynchro, started with their wait time
    /// as the frame's --online starts them): on ATV320 and ATH2xx the parameters loop runs the DriveV1 drive's
    /// ParametersSynchro, which reads the RAM parameters from the drive, step after step; on ATV71 the loops read the
    /// groups of the drive's model that their ids name.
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

                Assert.True(system.ExecuteAsynchronousDeviceService("ParametersSynchro", null, 100));

                IAttribute value = archi.Device().ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#" + parameter + "|ATB#Value");
                Assert.Equal("77", WaitFor(value, "77"));
                // The loop goes on: a value changed in the drive after its first round comes in too.
                archi.Drive.Registers[(ushort)address] = 78;
                Assert.Equal("78", WaitFor(value, "78"));
                Assert.DoesNotContain(archi.Log, line => line.StartsWith("Error"));
            }
        }

        [Fact]
        public void Atv71LoopsRunOnlineOnTheSystemDevice()
        {
            using (ShippedDomain archi = new ShippedDomain("ATV71"))
            {
                IDeviceBrick system = archi.SystemDevice();
                archi.Drive.Registers[3022] = 5;
                archi.Drive.Registers[3240] = 3;

                Assert.True(system.ExecuteAsynchronousDeviceService("ParametersSynchro", null, 100));
                Assert.True(system.ExecuteAsynchronousDeviceService("StatesSynchro", null, 100));

                Assert.Equal("5", WaitFor(archi.Device().ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#FRY|ATB#Value"), "5"));
                Assert.Equal("3", WaitFor(archi.Device().ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#HMIS|ATB#Value"), "3"));
            }
        }

        private static string WaitFor(IAttribute value, string expected)
        {
            for (int wait = 0; wait < 100 && value.AsString() != expected; wait++)
            {
                Thread.Sleep(100);
            }
            return value.AsString();
        }
    }
}
