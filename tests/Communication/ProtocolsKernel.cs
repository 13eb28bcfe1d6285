/*
 * Starts a kernel for one protocols test on an architecture folder it writes to disk, and keeps
 * that kernel for the test to use. The constructor runs in a set order: it writes the topology
 * (the protocols manager brick plus any extra bricks) and copies the protocol files into the
 * folder. It then stores the chain and a protocol setting in the product database under the app
 * id, registers the Bin and Data folders, and initializes the kernel with this instance as its
 * host. Tests reach the manager through Port and other bricks through Get. The kernel's external
 * communication requests are answered by Drive, and every other external service gets a
 * notSupported error.
 */
using System;
using System.IO;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using CommonTools.Application;
using CommonTools.IO;
using DriveStandIn;
using KernelInterfaces.Architecture;
using KernelInterfaces.Techno;
using ProductDatabaseAccess;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.ProtMgr.Communication;
using Xunit;

namespace Tests.Communication
{
    /// <summary>
    /// Starts the kernel on a test architecture holding the protocols manager brick, with the given
    /// protocols chain in the product database; the host's communication requests go to a drive stand-in.
    /// </summary>
    public sealed class ProtocolsKernel : ITechnoLayer, IRemoteInformationProvider, IAsynchronousServiceLauncher, IDisposable
    {
        /// <summary>
        /// Chain with one protocol; IocChain and CanopenChain below reuse the same protocol id, the
        /// first with an 'IOC' protocol ahead of it and the second with another protocol after it.
        /// </summary>
        public const string ModbusChain = "<Chains><Chain><Protocol id='59629a40-285f-11db-a98b-0800200c9a66'/></Chain></Chains>";
        public const string IocChain = "<Chains><Chain><Protocol id='IOC'/><Protocol id='59629a40-285f-11db-a98b-0800200c9a66'/></Chain></Chains>";
        public const string CanopenChain = "<Chains><Chain><Protocol id='59629a40-285f-11db-a98b-0800200c9a66'/><Protocol id='5acf9421-8950-4d76-845d-0dba019a4944'/></Chain></Chains>";

        /// <summary>
        /// Format string: {0} becomes the app id, used as the topology name, and {1} the extra
        /// bricks, placed in module DEV#Drive after the protocols manager. LoadProtocolFolder
        /// points at the 'protocols' subfolder the constructor fills.
        /// </summary>
        private const string Topology = "<StaticTopology name='{0}'><Module id='DEV#Drive' dataFolder='Models'>" +
            "<Brick id='ProtocolsManager' type='RENLAVO.ProtMgr.Architecture.ProtocolsManagerBrick'><Configuration>" +
            "<BrickDefinition><LoadProtocolFolder folder='protocols'/></BrickDefinition></Configuration></Brick>{1}</Module></StaticTopology>";

        /// <summary>A device brick with the default Modbus services and its parameter model (data/Communication/Models).</summary>
        public const string Device =
            "<Brick id='DeviceModule.CD.ParameterModel' type='ParametersManager.Architecture.ParametersManagerBrick'>" +
            "<Configuration><ParametersManager><Model file='DeviceParameters.xml'/></ParametersManager></Configuration></Brick>" +
            "<Brick id='DeviceModule.DD.Device' type='RENLAVO.SysDev.Architecture.DeviceBrick'>" +
            "<Configuration><Device deviceId='Drive'><Services namespace='RENLAVO.DefaultServicesModbus'/></Device></Configuration>" +
            "<Connect consumedPort='ParametersManager' element='DEV#Drive#DeviceModule.CD.ParameterModel' providedPort='ParametersManagerPort'/></Brick>";

        /// <summary>The device under a system device with the cyclic synchronisation services.</summary>
        public static readonly string SystemDevice =
            "<Brick id='SystemDevice' type='RENLAVO.SysDev.Architecture.SystemDeviceBrick'>" +
            "<Configuration><Device deviceId='System'><Services namespace='DefaultServicesModbus.Connect'/></Device></Configuration>" +
            "<Connect consumedPort='ParametersManager' element='DEV#Drive#DeviceModule.CD.ParameterModel' providedPort='ParametersManagerPort'/></Brick>" +
            Device.Replace("</Configuration>", "</Configuration><Connect consumedPort='ParentDevice' element='DEV#Drive#SystemDevice' providedPort='SystemDevice'/>");

        /// <summary>
        /// The architecture folder data/Communication/name holds the topology and the protocols folder; the data
        /// (schemas) is shared in data/Communication/data.
        /// </summary>
        public ProtocolsKernel(string name, string chains, string bricks = "")
        {
            // For example, a name of "Modbus" gives "ModbusTest". This id names the topology, keys
            // the database entries and application information, and prefixes every element id
            // looked up afterwards.
            string appId = name + "Test";
            // Shared data root next to the test binaries; each architecture gets its own subfolder
            // named after the test, while the protocol source files stay in
            // data/Communication/protocols.
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "Communication");
            string folder = Path.Combine(data, name);
            // Creates the architecture folder and its protocols subfolder in one call; it does
            // nothing when they already exist, so a rerun works.
            Directory.CreateDirectory(Path.Combine(folder, "protocols"));
            // kernel.config is rewritten on every construction, so the bricks passed in this time
            // are the ones the kernel loads.
            File.WriteAllText(Path.Combine(folder, "kernel.config"), string.Format(Topology, appId, bricks));
            File.WriteAllText(Path.Combine(folder, "kernel.context"), "<KernelContext/>");
            // The protocols assembly comes from the test output folder, and the two protocol files
            // come from the shared data.
            foreach (string file in new string[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RENLAVO.Protocols.dll"),
                                                   Path.Combine(data, "protocols", "ModbusProtocol.config"), Path.Combine(data, "protocols", "CANopenConnectionInfoFile.xml") })
            {
                // Overwrite is true, so a folder left by an earlier run does not make File.Copy
                // throw.
                File.Copy(file, Path.Combine(folder, "protocols", Path.GetFileName(file)), true);
            }
            ProductDataBaseAccess database = new ProductDataBaseAccess();
            // The chain is stored under the app id's Protocols key; a different name gives a
            // separate entry, so tests with other chains do not share it.
            database.WritePropertyValue("Components\\Dtms\\" + appId + "\\Protocols\\Chains", chains);
            // A per-protocol configuration value is stored under that protocol's id, beside the
            // chain.
            database.WritePropertyValue("Components\\Dtms\\" + appId + "\\Protocols\\Configuration\\59629a40-285f-11db-a98b-0800200c9a66\\monoPointAddress", "248");
            // Bin points at the architecture folder written above.
            ApplicationInformation.SetAppInfomation("Zallanex Electric", appId, "Bin", folder);
            // Data points at the shared data root rather than the per-test folder.
            ApplicationInformation.SetAppInfomation("Zallanex Electric", appId, "Data", data);
            // Drive is set before Initialize, so a communication request the kernel makes through
            // ExecuteExternalService during initialization finds it.
            Drive = new Drive();
            Kernel = new ArchitectureLayer.Architecture.Kernel();
            // This instance is passed in both of the first two arguments, so the kernel's calls
            // back to its host in either role land in this class. The files manager gets no file
            // names. The test fails here if initialization returns false.
            Assert.True(((IArchiLayer)Kernel).Initialize(this, this, appId, new FilesManager(appId, new string[0])));
            // The full id is appId, then the module DEV#Drive, then the brick id ProtocolsManager,
            // all matching the Topology text.
            Port = Kernel.ElementsProvider.GetElement<ProtocolsManagerBrick>(appId + "#DEV#Drive#ProtocolsManager").protocolsManagerPort;
            // Stored after initialization; Get relies on it.
            this.appId = appId;
        }

        private readonly string appId;

        public IKernel Kernel { get; private set; }

        /// <summary>
        /// Builds the full id the same way as the constructor. For example, with name "Modbus",
        /// Get("DeviceModule.DD.Device") looks up "ModbusTest#DEV#Drive#DeviceModule.DD.Device", so
        /// only bricks inside module DEV#Drive can be reached.
        /// </summary>
        public T Get<T>(string brickId) where T : class, ArchitectureLayer.Architecture.ElementsProvider.IAccessible
        {
            return Kernel.ElementsProvider.GetElement<T>(appId + "#DEV#Drive#" + brickId);
        }

        public IProtocolsManagerPort Port { get; private set; }

        public Drive Drive { get; private set; }

        /// <summary>
        /// Asks the kernel to prepare its release; the files written to disk and the database
        /// entries are left in place.
        /// </summary>
        public void Dispose()
        {
            ((IArchiLayer)Kernel).PrepareToRelease();
        }

        public string ExecuteExternalService(string serviceId, string arguments)
        {
            return serviceId == PhysicalProtocol.COMMUNICATION_SERVICE_ID ? Drive.Execute(arguments) : "<Error type='notSupported'/>";
        }

        /// <summary>
        /// The remaining host callbacks do nothing: events and notifications are ignored, lookups
        /// return null and subscriptions return false.
        /// </summary>
        public void OnEvent(string eventId, string eventsArgs) { }
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result) { }
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, object serviceOwner, object[] result) { }
        public string GetRemoteInformation(string domainId, string infoId) { return null; }
        public string GetRemoteInformationList(string domainId) { return null; }
        public void NotifyInformationChanged(string infoId, string newValue) { }
        public void NotifyInformationListChanged(string newValue) { }
        public bool SubscribeToRemoteInformationChange(string domainId, string infoId) { return false; }
        public bool UnsubscribeToRemoteInformationChange(string domainId, string infoId) { return false; }
        /// <summary>
        /// The id is fixed and does not depend on the name passed to the constructor.
        /// </summary>
        public string GetDtmID() { return "ProtocolsTest"; }
    }
}
