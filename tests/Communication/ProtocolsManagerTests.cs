/*
 * Tests the protocol chains that ProtocolsKernel builds around a simulated drive: plain Modbus,
 * the IOC protocol carried by Modbus, Modbus tunnelled through CANopen, and the device services
 * (upload, download, parameters synchronisation loop) that run over the Modbus chain. Each test
 * sets the drive's Registers, Objects or Files first. It then connects through archi.Port, calls
 * services by name with positional arguments, and checks the object[] answers against the drive's
 * state. On the Modbus and CANopen chains the connection id returned by Connect is passed to every
 * later service and to Disconnect.
 */
using RENLAVO.ProtMgr.Architecture;
using Xunit;

namespace Tests.Communication
{
    /// <summary>
    /// In xUnit, classes in the same collection never run in parallel with each other, so these
    /// tests run one after another along with every other "Protocols" class.
    /// </summary>
    [Collection("Protocols")]
    public class ModbusProtocolTests
    {
        /// <summary>
        /// Passed as the last argument to Connect, to each READ_PARAMETER and WRITE_PARAMETER call
        /// and to Disconnect on the Modbus chain.
        /// </summary>
        private const int TimeOut = 30000;

        /// <summary>
        /// Returns the first element of Connect's answer as the connection id; the NotNull check
        /// makes a failed connect fail here instead of at the cast.
        /// </summary>
        private static string Connect(IProtocolsManagerPort port)
        {
            object[] result = port.Connect((byte)248, TimeOut);
            Assert.NotNull(result);
            return (string)result[0];
        }

        [Fact]
        public void ReadsAParameterOfTheDriveThroughTheProtocolsManager()
        {
            using (ProtocolsKernel archi = new ProtocolsKernel("Modbus", ProtocolsKernel.ModbusChain))
            {
                // 0x04D2 is 1234; READ_PARAMETER answers with the register as four uppercase hex
                // digits, so the expected text is "04D2".
                archi.Drive.Registers[3000] = 0x04D2;
                string connectionId = Connect(archi.Port);

                // The arguments after the connection id are the start register (3000) and the
                // count (1); the answer echoes the connection id and then holds the value.
                object[] read = archi.Port.ExecuteCommunicationService("READ_PARAMETER", connectionId, (ushort)3000, (ushort)1, TimeOut);

                Assert.Equal(new object[] { connectionId, "04D2" }, read);
                // A successful Disconnect answers with the connection id it closed as its first
                // element.
                Assert.Equal(connectionId, archi.Port.Disconnect(connectionId, TimeOut)[0]);
            }
        }

        [Fact]
        public void AWrittenParameterIsReadBack()
        {
            using (ProtocolsKernel archi = new ProtocolsKernel("Modbus", ProtocolsKernel.ModbusChain))
            {
                archi.Drive.Registers[3001] = 0;
                string connectionId = Connect(archi.Port);

                // WRITE_PARAMETER takes its value as hex text: "0064" is 100, which the drive
                // check further down expects. Its answer has a single element.
                Assert.Single(archi.Port.ExecuteCommunicationService("WRITE_PARAMETER", connectionId, (ushort)3001, "0064", TimeOut));

                // The read answer holds the value at index 1, after the connection id.
                Assert.Equal("0064", archi.Port.ExecuteCommunicationService("READ_PARAMETER", connectionId, (ushort)3001, (ushort)1, TimeOut)[1]);
                Assert.Equal(100, archi.Drive.Registers[3001]);
            }
        }

        [Fact]
        public void ARequestSentWhileNotConnectedIsRefused()
        {
            using (ProtocolsKernel archi = new ProtocolsKernel("Modbus", ProtocolsKernel.ModbusChain))
            {
                archi.Drive.Registers[3000] = 1;
                string connectionId = Connect(archi.Port);
                // The id stays in the local variable after Disconnect, so the next request uses an
                // id that is no longer connected.
                archi.Port.Disconnect(connectionId, TimeOut);

                // A refused request returns null instead of an answer array.
                Assert.Null(archi.Port.ExecuteCommunicationService("READ_PARAMETER", connectionId, (ushort)3000, (ushort)1, TimeOut));
            }
        }

        [Fact]
        public void IdentificationReportsTheIdentityOfTheDrive()
        {
            using (ProtocolsKernel archi = new ProtocolsKernel("Modbus", ProtocolsKernel.ModbusChain))
            {
                // These two drive properties are what the identification answer reports as objects
                // 1 and 2.
                archi.Drive.ProductReference = "ATV71HU15M3";
                archi.Drive.FirmwareVersion = "V2.1IE08";
                string connectionId = Connect(archi.Port);

                // The identification answer carries its object list at index 6; each entry is a
                // two-digit object id and its text.
                object[] identification = archi.Port.ExecuteCommunicationService("ZALLANEX_IDENTIFICATION", connectionId, (byte)1, TimeOut);

                System.Collections.Generic.List<string[]> objects = (System.Collections.Generic.List<string[]>)identification[6];
                Assert.Equal(new string[] { "01", "ATV71HU15M3" }, objects[1]);
                Assert.Equal(new string[] { "02", "V2.1IE08" }, objects[2]);
            }
        }

        [Fact]
        public void AModbusExceptionAnswerComesBackAsAnError()
        {
            using (ProtocolsKernel archi = new ProtocolsKernel("Modbus", ProtocolsKernel.ModbusChain))
            {
                string connectionId = Connect(archi.Port);

                // Register 9999 is never set in the drive, which answers with Modbus exception
                // code 2. The service then returns null, and the code and its description are read
                // back from the port.
                Assert.Null(archi.Port.ExecuteCommunicationService("READ_PARAMETER", connectionId, (ushort)9999, (ushort)1, TimeOut));
                Assert.Equal("2", archi.Port.GetLastErrorCode());
                Assert.Equal("MODBUS ILLEGAL DATA ADDRESS", archi.Port.GetLastErrorDescription());
            }
        }

        [Fact]
        public void AnAnswerShorterThanTheIocHeaderGivesNoFrame()
        {
            using (ProtocolsKernel archi = new ProtocolsKernel("Modbus", ProtocolsKernel.ModbusChain))
            {
                // Builds a ModbusProtocol directly on the test kernel's protocols manager so that
                // its private decapsulation can be called alone.
                RENLAVO.ModbusProtocol.ModbusProtocol modbus = new RENLAVO.ModbusProtocol.ModbusProtocol(archi.Kernel, archi.Get<ProtocolsManagerBrick>("ProtocolsManager"));
                // GetMethod returns null when no non-public instance method has this name, so a
                // rename makes Invoke throw a NullReferenceException instead of failing the
                // assertion.
                System.Reflection.MethodInfo decapsulate = modbus.GetType().GetMethod("DecapsulateFrameSystemProto", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

                // Two bytes are shorter than the IOC header, so decapsulation returns null and
                // builds no frame.
                Assert.Null(decapsulate.Invoke(modbus, new object[] { new byte[] { 0x42, 0x01 }, null }));
            }
        }
    }

    [Collection("Protocols")]
    public class IocProtocolTests
    {
        [Fact]
        public void ObjectsAreWrittenAndReadThroughTheIocProtocolCarriedByModbus()
        {
            using (ProtocolsKernel archi = new ProtocolsKernel("Ioc", ProtocolsKernel.IocChain))
            {
                // On the IOC chain Connect and Disconnect take no arguments, and their answers
                // carry a boolean success flag at index 0.
                archi.Drive.Objects[0x10002000] = 0;
                object[] connected = archi.Port.Connect();
                Assert.Equal(true, connected[0]);

                // The written bytes 0x12, 0x34 land in the drive object as 0x1234 (4660): the
                // first byte is the high one.
                object[] written = archi.Port.ExecuteCommunicationService("IocWriteObject", (uint)0x10002000, (byte)1, new byte[] { 0x12, 0x34 }, (byte)0, (byte)0, "test");
                object[] read = archi.Port.ExecuteCommunicationService("IocReadObject", (uint)0x10002000, (byte)1, (byte)0, (byte)0, (byte)0, "test");

                Assert.Equal(true, written[0]);
                // The read answer holds the object's bytes at index 1, in the same order as they
                // were written.
                Assert.Equal(new byte[] { 0x12, 0x34 }, read[1]);
                Assert.Equal(0x1234, archi.Drive.Objects[0x10002000]);
                Assert.Equal(true, archi.Port.Disconnect()[0]);
            }
        }
    }

    [Collection("Protocols")]
    public class IocFileTransferTests
    {
        [Fact]
        public void FilesAreUploadedFromAndDownloadedIntoTheDriveInPackets()
        {
            using (ProtocolsKernel archi = new ProtocolsKernel("Ioc", ProtocolsKernel.IocChain))
            {
                // Seeding Random with 1 gives the same 450 bytes on every run. With 64-byte
                // packets, 7 × 64 = 448, so the last packet carries only 2 bytes.
                byte[] file = new byte[450];
                new System.Random(1).NextBytes(file);
                archi.Drive.Files["1.2.3.4"] = file;
                archi.Port.Connect();

                object[] uploaded = archi.Port.ExecuteCommunicationService("UploadFile", (byte)0, (byte)0, "upload", (byte)1, (byte)2, (byte)3, (byte)4, (ushort)64);
                object[] downloaded = archi.Port.ExecuteCommunicationService("DownloadFile", (byte)0, (byte)0, "download", (byte)5, (byte)6, (byte)7, (byte)8, (ushort)64, file);

                // A successful upload answers with true and then the whole file's bytes.
                Assert.Equal(new object[] { true, file }, uploaded);
                Assert.Equal(true, downloaded[0]);
                Assert.Equal(file, archi.Drive.Files["5.6.7.8"]);
                archi.Port.Disconnect();
            }
        }
    }

    [Collection("Protocols")]
    public class CanopenProtocolTests
    {
        [Fact]
        public void ModbusRequestsTunnelledThroughCanopenReachTheDrive()
        {
            using (ProtocolsKernel archi = new ProtocolsKernel("Canopen", ProtocolsKernel.CanopenChain))
            {
                // The connection over CANopen is probed by reading register 0.
                archi.Drive.Registers[0] = 0;
                // Register 3002 starts at 7, so reading back "0008" shows the tunnelled write
                // reached the drive.
                archi.Drive.Registers[3002] = 7;
                // Connects over CANopen with the same arguments the Modbus tests use; the first
                // element of the answer is the connection id.
                string connectionId = (string)archi.Port.Connect((byte)248, 30000)[0];

                Assert.Single(archi.Port.ExecuteCommunicationService("WRITE_PARAMETER", connectionId, (ushort)3002, "0008", 30000));

                Assert.Equal("0008", archi.Port.ExecuteCommunicationService("READ_PARAMETER", connectionId, (ushort)3002, (ushort)1, 30000)[1]);
            }
        }
    }

    [Collection("Protocols")]
    public class DefaultModbusServicesTests
    {
        [Fact]
        public void AConfigurationIsUploadedFromTheDriveIntoTheModelAndDownloadedBack()
        {
            // Adding ProtocolsKernel.Device builds a device module whose parameter model maps ACC
            // onto register 9001.
            using (ProtocolsKernel archi = new ProtocolsKernel("Device", ProtocolsKernel.ModbusChain, ProtocolsKernel.Device))
            {
                archi.Drive.Registers[9001] = 42;
                archi.Drive.Registers[9002] = 7;
                RENLAVO.SysDev.Architecture.IDeviceBrick device = archi.Get<RENLAVO.SysDev.Architecture.DeviceBrick>("DeviceModule.DD.Device");
                ParametersManager.Valorizations.Attributes.IAttribute acc = ParametersManager.Valorizations.ElementPath.GetAttribute(
                    "DeviceTest#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#ACC|ATB#Value", archi.Kernel);

                // UploadDevice copies the drive's registers into the model: 42 in 9001 becomes
                // ACC's "42".
                Assert.Equal(new object[] { true }, device.ExecuteSynchronousDeviceService("UploadDevice"));
                Assert.Equal("42", acc.AsString());

                Assert.True(acc.ChangeFromString(this, "300"));
                // DownloadDevice writes the model back: ACC's 300 lands in 9001, and 9002 still
                // holds 7 afterwards.
                Assert.Equal(new object[] { true }, device.ExecuteSynchronousDeviceService("DownloadDevice"));
                Assert.Equal(300, archi.Drive.Registers[9001]);
                Assert.Equal(7, archi.Drive.Registers[9002]);
            }
        }

        /// <summary>A negative value of a 16-bit signed parameter is downloaded into its own register alone.</summary>
        [Fact]
        public void ANegativeSixteenBitValueIsDownloadedIntoItsOwnRegisterOnly()
        {
            // The device configuration is the same except that SignedParameters.xml replaces
            // DeviceParameters.xml, which gives the model the signed SPD parameter.
            using (ProtocolsKernel archi = new ProtocolsKernel("Signed", ProtocolsKernel.ModbusChain, ProtocolsKernel.Device.Replace("DeviceParameters.xml", "SignedParameters.xml")))
            {
                archi.Drive.Registers[9003] = 0;
                archi.Drive.Registers[9004] = 7;
                RENLAVO.SysDev.Architecture.IDeviceBrick device = archi.Get<RENLAVO.SysDev.Architecture.DeviceBrick>("DeviceModule.DD.Device");
                Assert.True(ParametersManager.Valorizations.ElementPath.GetAttribute(
                    "SignedTest#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#SPD|ATB#Value", archi.Kernel).ChangeFromString(this, "-2"));

                Assert.Equal(new object[] { true }, device.ExecuteSynchronousDeviceService("DownloadDevice"));
                // -2 in 16-bit two's complement is 65536 − 2 = 65534 = 0xFFFE. The unchanged 7 in
                // register 9004 shows that the value was not sign-extended into a second register.
                Assert.Equal(0xFFFE, archi.Drive.Registers[9003]);
                Assert.Equal(7, archi.Drive.Registers[9004]);
            }
        }
    
        [Fact]
        public void TheParametersSynchronisationLoopKeepsTheModelUpToDateWithTheDrive()
        {
            using (ProtocolsKernel archi = new ProtocolsKernel("Synchro", ProtocolsKernel.ModbusChain, ProtocolsKernel.SystemDevice))
            {
                archi.Drive.Registers[9001] = 5;
                ParametersManager.Valorizations.Attributes.IAttribute acc = ParametersManager.Valorizations.ElementPath.GetAttribute(
                    "SynchroTest#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#ACC|ATB#Value", archi.Kernel);

                // The register is changed only after the loop starts, so "6" can reach ACC only by
                // one of the loop's rounds.
                Assert.True(archi.Kernel.ServicesManager.Start("ParametersSynchro", archi, 10));
                archi.Drive.Registers[9001] = 6;
                // Polls for at most 100 × 20 ms, about two seconds, and stops as soon as ACC reads
                // "6".
                for (int wait = 0; wait < 100 && acc.AsString() != "6"; wait++)
                {
                    System.Threading.Thread.Sleep(20);
                }
                // Stop runs whether or not the value arrived, because the wait ends either way;
                // the assertion after it reports the result.
                archi.Kernel.ServicesManager.Stop("ParametersSynchro");

                Assert.Equal("6", acc.AsString());
            }
        }

        /// <summary>
        /// Without the Modbus protocol's config file, the parameters synchronisation loop and the upload read the drive in
        /// 2-byte big-endian blocks, as the writes do.
        /// </summary>
        [Fact]
        public void WithoutTheProtocolConfigFileTheSynchronisationLoopAndTheUploadReadTheDrive()
        {
            using (ProtocolsKernel archi = new ProtocolsKernel("NoConfig", ProtocolsKernel.ModbusChain, ProtocolsKernel.SystemDevice))
            {
                // Deletes this domain's copy of ModbusProtocol.config before any read, so both the
                // upload and the loop below run without it.
                System.IO.File.Delete(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "data", "Communication", "NoConfig", "protocols", "ModbusProtocol.config"));
                archi.Drive.Registers[9001] = 5;
                archi.Drive.Registers[9002] = 7;
                ParametersManager.Valorizations.Attributes.IAttribute acc = ParametersManager.Valorizations.ElementPath.GetAttribute(
                    "NoConfigTest#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#ACC|ATB#Value", archi.Kernel);

                Assert.Equal(new object[] { true }, archi.Get<RENLAVO.SysDev.Architecture.DeviceBrick>("DeviceModule.DD.Device").ExecuteSynchronousDeviceService("UploadDevice"));
                Assert.Equal("5", acc.AsString());

                // Set after the upload has read 5, so the "6" awaited below can come only from the
                // synchronisation loop.
                archi.Drive.Registers[9001] = 6;
                Assert.True(archi.Kernel.ServicesManager.Start("ParametersSynchro", archi, 10));
                for (int wait = 0; wait < 100 && acc.AsString() != "6"; wait++)
                {
                    System.Threading.Thread.Sleep(20);
                }
                archi.Kernel.ServicesManager.Stop("ParametersSynchro");
                Assert.Equal("6", acc.AsString());
            }
        }

        /// <summary>A model whose synchronised group holds no parameter does not hold the loop back from the next model's.</summary>
        [Fact]
        public void TheParametersSynchronisationLoopGoesPastAGroupWithoutParameters()
        {
            // Puts the Unsynchronized.xml model ahead of DeviceParameters.xml, so the loop meets
            // the model whose synchronised group has no parameters before it reaches ACC.
            using (ProtocolsKernel archi = new ProtocolsKernel("Synchro", ProtocolsKernel.ModbusChain,
                ProtocolsKernel.SystemDevice.Replace("<Model file='DeviceParameters.xml'/>", "<Model file='Unsynchronized.xml'/><Model file='DeviceParameters.xml'/>")))
            {
                archi.Drive.Registers[9001] = 5;
                ParametersManager.Valorizations.Attributes.IAttribute acc = ParametersManager.Valorizations.ElementPath.GetAttribute(
                    "SynchroTest#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#ACC|ATB#Value", archi.Kernel);

                Assert.True(archi.Kernel.ServicesManager.Start("ParametersSynchro", archi, 10));
                for (int wait = 0; wait < 100 && acc.AsString() != "5"; wait++)
                {
                    System.Threading.Thread.Sleep(20);
                }
                archi.Kernel.ServicesManager.Stop("ParametersSynchro");

                // ACC reaching 5 shows that the loop went on past the empty group to the next
                // model.
                Assert.Equal("5", acc.AsString());
            }
        }
    }
}
