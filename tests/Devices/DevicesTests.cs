/*
 * Builds small architectures on disk and checks how the device layer creates, picks and gates
 * services. Architecture writes a kernel.config holding a system device module plus any given
 * modules into a fresh temp folder. It copies the ArchitectureLayer assembly and this test
 * assembly there, so configured test types can be loaded, and starts the folder through
 * AKLoaderTL; tests then reach bricks by their full ids. The services, check, function and device
 * subclasses declared here are loaded by the kernel from those configurations. The tests cover a
 * default service run by id, functions and their disabling, default service replacement by a
 * subclass, refusal by an authorization check, and a factory settings copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using AKLoaderTechnoLayer;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using RENLAVO.SysDev.System;
using Xunit;

namespace Tests.Devices.DefaultServices
{
    /// <summary>
    /// Answer is marked as a default service with true; the replacement test expects the device to
    /// run DerivedAnswer instead.
    /// </summary>
    [ArchitectureLayer.Architecture.Attributes.DefaultService(true)]
    public class Answer : SynchronousService
    {
        /// <summary>
        /// Static and shared, so the tests compare it with a value read before they act.
        /// </summary>
        public static int Runs;

        public Answer(IDeviceBrick owner) : base("Answer", owner)
        {
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            Interlocked.Increment(ref Runs);
            // Returns the virtual Name, so the result tells which class the device created.
            return new object[] { Name };
        }

        /// <summary>
        /// "base" here and "derived" in DerivedAnswer.
        /// </summary>
        protected virtual string Name
        {
            get { return "base"; }
        }
    }

    public class DerivedAnswer : Answer
    {
        public DerivedAnswer(IDeviceBrick owner) : base(owner)
        {
        }

        protected override string Name
        {
            get { return "derived"; }
        }
    }

    /// <summary>
    /// Fixed is marked with false; the replacement test expects Fixed itself to run even though
    /// DerivedFixed exists.
    /// </summary>
    [ArchitectureLayer.Architecture.Attributes.DefaultService(false)]
    public class Fixed : SynchronousService
    {
        public Fixed(IDeviceBrick owner) : base("Fixed", owner)
        {
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            // GetType().Name is the runtime type's name, "Fixed" or "DerivedFixed", so the result
            // tells which class was created.
            return new object[] { GetType().Name };
        }
    }

    public class DerivedFixed : Fixed
    {
        /// <summary>
        /// Adds nothing; it exists so that its type name would appear if it were created.
        /// </summary>
        public DerivedFixed(IDeviceBrick owner) : base(owner)
        {
        }
    }

}

namespace Tests.Devices.Authorization
{
    /// <summary>
    /// Refuses the service "Answer" while the system is not in synchro mode.
    /// </summary>
    public class RefusingCheck : CheckIsServiceAuthorized
    {
        /// <summary>
        /// The rule is registered in the constructor, and the lambda is evaluated on each request.
        /// It ignores the id and arguments and answers ServicePossible only when the system device
        /// is in synchro mode.
        /// </summary>
        public RefusingCheck(IArchitectureElement owner) : base(owner)
        {
            AddCustomizedServiceAutorization("Answer", (id, args) => systemDevice.IsInSynchroMode ? ServiceResult.ServicePossible : ServiceResult.ServiceImpossible);
        }
    }
}

namespace Tests.Devices
{
    /// <summary>
    /// An architecture folder (a copy of ArchitectureLayer.dll and the kernel.config given) started
    /// through AKLoaderTL, as the frame starts one.
    /// </summary>
    internal sealed class Architecture : AKLoaderTL.IDemoFrame, IDisposable
    {
        /// <summary>
        /// Full ids are the domain DEVICES, then the module, then the brick. They match only
        /// architectures built with the default domain; the five-argument constructor with another
        /// domain needs ids built with that domain.
        /// </summary>
        public const string SystemDeviceId = "DEVICES#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";
        public const string FunctionsManagerId = "DEVICES#FunctionModule#FunctionModule.DD.UserFunctions";

        public readonly AKLoaderTL Loader = new AKLoaderTL();
        public readonly List<string> Log = new List<string>();
        /// <summary>
        /// A new folder for each instance: the "N" format gives 32 hex digits with no dashes, so
        /// runs do not collide.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Default system device type and services, used by most tests.
        /// </summary>
        public Architecture(string modules)
            : this(modules, "type='RENLAVO.SysDev.Architecture.SystemDeviceBrick'", "<Services namespace='RENLAVO.SysDev.System'/><Services namespace='ATV320SystemServices'/>")
        {
        }

        /// <summary>
        /// Passes no data files, so the system device's extra data model gets no Model element.
        /// </summary>
        public Architecture(string modules, string systemDeviceType, string systemDeviceServices)
            : this(modules, systemDeviceType, systemDeviceServices, null)
        {
        }

        /// <summary>
        /// dataFiles: file names and contents written into the data folder "data" of the modules.
        /// </summary>
        public Architecture(string modules, string systemDeviceType, string systemDeviceServices, Dictionary<string, string> dataFiles)
            : this("DEVICES", modules, systemDeviceType, systemDeviceServices, dataFiles)
        {
        }

        public Architecture(string domain, string modules, string systemDeviceType, string systemDeviceServices, Dictionary<string, string> dataFiles)
        {
            // The data folder is created even without files, because the module's dataFolder
            // attribute names it.
            Directory.CreateDirectory(Path.Combine(folder, "data"));
            if (dataFiles != null)
            {
                foreach (KeyValuePair<string, string> file in dataFiles)
                {
                    // Keys may hold subfolders, for example "Models/Parameters.xml", so the file's
                    // own directory is created first.
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, "data", file.Key)));
                    File.WriteAllText(Path.Combine(folder, "data", file.Key), file.Value);
                }
            }
            // The assembly holding DeviceBrick is copied under the name ArchitectureLayer.dll.
            File.Copy(typeof(DeviceBrick).Assembly.Location, Path.Combine(folder, "ArchitectureLayer.dll"));
            // Copied so the kernel can load types named with assembly='Tests.dll' or with the
            // assembly-qualified name "…, Tests".
            File.Copy(typeof(Architecture).Assembly.Location, Path.Combine(folder, "Tests.dll"));
            File.WriteAllText(Path.Combine(folder, "kernel.context"), "<Context/>");
            // The system device connects to the extra data parameter model, which loads
            // Environment.xml only when that key was given; other data files are only written. The
            // given modules follow the system module inside the topology.
            File.WriteAllText(Path.Combine(folder, "kernel.config"),
                "<StaticTopology name='" + domain + "'><Module id='SystemDeviceModule' dataFolder='data'>" +
                "<Brick id='SystemDeviceModule.CD.ExtraData.ParameterModel' type='ParametersManager.Architecture.ParametersManagerBrick'>" +
                (dataFiles != null && dataFiles.ContainsKey("Environment.xml") ? "<Configuration><ParametersManager><Model file='Environment.xml'/></ParametersManager></Configuration>" : string.Empty) +
                "</Brick>" +
                "<Brick id='SystemDeviceModule.DD.SystemDevice' " + systemDeviceType + ">" +
                "<Configuration><Device deviceId='System'>" + systemDeviceServices + "</Device></Configuration>" +
                "<Connect consumedPort='ExtraDataParametersManager' element='SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel' providedPort='ParametersManagerPort'/>" +
                "</Brick></Module>" + modules + "</StaticTopology>");
            // The test fails with every logged message if the loader cannot start the folder.
            Assert.True(Loader.StartArchi(this, folder, null), string.Join(Environment.NewLine, Log));
        }

        public IKernel Kernel
        {
            // The loader exposes no kernel, so it is read from its private field by name on each
            // access.
            get { return (IKernel)typeof(AKLoaderTL).GetField("archiLayer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Loader); }
        }

        public T Get<T>(string fullId) where T : class, ArchitectureLayer.Architecture.ElementsProvider.IAccessible
        {
            return Kernel.ElementsProvider.GetElement<T>(fullId);
        }

        public void LogMessage(string messageGroup, string s)
        {
            // The lock keeps two callers from adding to the list at the same time.
            lock (Log)
            {
                Log.Add(messageGroup + ": " + s);
            }
        }

        public string ExecuteExternalService(string serviceId, string arguments)
        {
            // Every external service the architecture asks for gets an empty answer.
            return string.Empty;
        }

        public void Dispose()
        {
            // Stops the architecture; the temp folder is left on disk.
            Loader.StopArchi();
        }
    }

    /// <summary>
    /// A function that counts its runs.
    /// </summary>
    public class CountingFunction : FunctionService
    {
        /// <summary>
        /// Static and shared, so tests compare it with a snapshot taken before they run the
        /// function.
        /// </summary>
        public static int Runs;

        public CountingFunction(IArchitectureElement owner)
            : base("Functions", "CountingFunction", owner)
        {
        }

        protected override bool ExecuteFunction()
        {
            Interlocked.Increment(ref Runs);
            return true;
        }
    }

    /// <summary>
    /// A device brick of the test assembly, so that the default services below are its own.
    /// </summary>
    public class TestDevice : DeviceBrick
    {
    }

    /// <summary>
    /// Lets a configuration name a system device type from Tests.dll, so the services namespace
    /// given with it applies to this type.
    /// </summary>
    public class TestSystemDevice : SystemDeviceBrick
    {
    }

    internal sealed class Launcher : IAsynchronousServiceLauncher
    {
        /// <summary>
        /// A ManualResetEvent stays set once signalled, so a wait that starts after the
        /// notification still returns at once.
        /// </summary>
        public readonly ManualResetEvent Finished = new ManualResetEvent(false);
        public object[] Result;

        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
            // Result is stored before Finished is set, so a test that has waited on Finished reads
            // the delivered result.
            Result = result;
            Finished.Set();
        }
    }

    [Collection("Architecture")]
    public class DevicesTests
    {
        /// <summary>
        /// Module DEV#Test gives the device the full id DEVICES#DEV#Test#DeviceModule.DD.Device.
        /// Its ParentDevice connection makes it a sub-device of the system under its deviceId
        /// "Test".
        /// </summary>
        private static string TestDeviceModule(string servicesNamespace)
        {
            return "<Module id='DEV#Test'><Brick id='DeviceModule.DD.Device' type='Tests.Devices.TestDevice' assembly='Tests.dll'>" +
                "<Configuration><Device deviceId='Test'><Services namespace='" + servicesNamespace + "'/></Device></Configuration>" +
                "<Connect consumedPort='ParentDevice' element='SystemDeviceModule#SystemDeviceModule.DD.SystemDevice' providedPort='SystemDevice'/>" +
                "</Brick></Module>";
        }

        /// <summary>
        /// Function id Count is owned by the system device, using the id the default domain
        /// produces.
        /// </summary>
        private const string FunctionModule =
            "<Module id='FunctionModule'><Brick id='FunctionModule.DD.UserFunctions' type='DD.FM.Architecture.FunctionsManagerBrick'>" +
            "<Configuration><Functions><Function id='Count' class='Tests.Devices.CountingFunction, Tests' owner='" + Architecture.SystemDeviceId + "'/></Functions></Configuration>" +
            "</Brick></Module>";

        [Fact]
        public void DefaultServiceIsCreatedWithItsDeviceAndRunsById()
        {
            // An empty modules string leaves only the system device module.
            using (Architecture architecture = new Architecture(string.Empty))
            {
                // The loader must list GetControlParameters among the architecture's synchronous
                // services.
                Assert.Contains("GetControlParameters", architecture.Loader.GetSynchronousServices());
                SystemDeviceBrick systemDevice = architecture.Get<SystemDeviceBrick>(Architecture.SystemDeviceId);

                Assert.True(systemDevice.SynchronousServiceExists("GetControlParameters"));
                // Runs the service by its id; its first result is expected to be a string holding
                // the "<CetControlParameters" element.
                object[] result = systemDevice.ExecuteSynchronousDeviceService("GetControlParameters");
                Assert.Contains("<CetControlParameters", (string)result[0]);
                // An unknown service id gives null rather than throwing.
                Assert.Null(systemDevice.ExecuteSynchronousDeviceService("NoSuchService"));
            }
        }

        [Fact]
        public void FunctionServiceRunsByItsFunctionIdUnlessDisabled()
        {
            using (Architecture architecture = new Architecture(FunctionModule))
            {
                FunctionsManagerBrick functions = architecture.Get<FunctionsManagerBrick>(Architecture.FunctionsManagerId);
                int runs = CountingFunction.Runs;
                Launcher launcher = new Launcher();

                // ExecuteFunctionId returns true when the launch is accepted; the function itself
                // runs asynchronously and reports to the launcher.
                Assert.True(functions.ExecuteFunctionId("Count", launcher));
                Assert.True(launcher.Finished.WaitOne(10000));
                // The launcher receives the function's true result as a one-element array.
                Assert.Equal(new object[] { true }, launcher.Result);
                Assert.Equal(runs + 1, CountingFunction.Runs);

                // After DisableFunctions, the same id is refused; an unknown id is refused too,
                // and neither runs the function.
                functions.DisableFunctions("Count");
                Assert.False(functions.ExecuteFunctionId("Count", new Launcher()));
                Assert.False(functions.ExecuteFunctionId("Unknown", new Launcher()));
                Assert.Equal(runs + 1, CountingFunction.Runs);
            }
        }

        [Fact]
        public void DefaultServiceThatDerivesFromAnotherReplacesItUnlessItIsFixed()
        {
            using (Architecture architecture = new Architecture(TestDeviceModule("Tests.Devices.DefaultServices")))
            {
                // The device is fetched as TestDevice, the type named in the module configuration.
                IDeviceBrick device = architecture.Get<TestDevice>("DEVICES#DEV#Test#DeviceModule.DD.Device");

                // The same instance is reachable from the system through SubDevices under "Test".
                Assert.Same(device, architecture.Get<SystemDeviceBrick>(Architecture.SystemDeviceId).SubDevices["Test"]);
                // "derived" shows that DerivedAnswer was created in place of Answer.
                Assert.Equal(new object[] { "derived" }, device.ExecuteSynchronousDeviceService("Answer"));
                // "Fixed" shows that DerivedFixed did not replace Fixed.
                Assert.Equal(new object[] { "Fixed" }, device.ExecuteSynchronousDeviceService("Fixed"));
            }
        }

        [Fact]
        public void ServiceThatCheckIsServiceAuthorizedRefusesIsNotRun()
        {
            // The system device is the test assembly's subclass, and its only services come from
            // the Authorization namespace, which holds RefusingCheck.
            string type = "type='Tests.Devices.TestSystemDevice' assembly='Tests.dll'";
            using (Architecture architecture = new Architecture(TestDeviceModule("Tests.Devices.DefaultServices"), type, "<Services namespace='Tests.Devices.Authorization'/>"))
            {
                IDeviceBrick device = architecture.Get<TestDevice>("DEVICES#DEV#Test#DeviceModule.DD.Device");
                int runs = Tests.Devices.DefaultServices.Answer.Runs;

                // Nothing puts this system in synchro mode, so RefusingCheck answers
                // ServiceImpossible for "Answer".
                object[] result = device.ExecuteSynchronousDeviceService("Answer");

                // A refused service returns the notSupported error XML as its first result instead
                // of a service answer.
                Assert.Equal("<Error type=\"notSupported\" />", result[0]);
                // The counter is unchanged, so Answer's DoExecute was never called.
                Assert.Equal(runs, Tests.Devices.DefaultServices.Answer.Runs);
            }
        }

        [Fact]
        public void FactorySettingsGroupSelectedCopiesItsConfiguration()
        {
            // ACC, a UInt16 defaulting to 0, exists in both the RAM and RAM_TMP configurations, so
            // a group can copy it from one to the other.
            string model = "<Model id='Parameters' isPersistent='false'><Attributes><Attribute id='Value' dataTypeId='UInt16'/></Attributes>" +
                "<Parameters><Parameter id='ACC'><AttributeReference id='Value' defaultValue='0'/></Parameter></Parameters>" +
                "<Configurations><Configuration id='RAM'><ParameterReference id='ACC'/></Configuration>" +
                "<Configuration id='RAM_TMP'><ParameterReference id='ACC'/></Configuration></Configurations></Model>";
            // The factory settings hold two groups in opposite directions, each naming the model,
            // a source configuration and a target configuration. Both ParentDevice and
            // ParametersManager connections are needed: the first lists the drive under the
            // system, and the second gives it its model.
            string device = "<Module id='DEV#Drive' dataFolder='data'>" +
                "<Brick id='DeviceModule.CD.ParameterModel' type='ParametersManager.Architecture.ParametersManagerBrick'><Configuration><ParametersManager><Model file='Parameters.xml'/></ParametersManager></Configuration></Brick>" +
                "<Brick id='DeviceModule.DD.Device' type='RENLAVO.SysDev.Architecture.DeviceBrick'><Configuration><Device deviceId='Drive'>" +
                "<FactorySettings label='Drive factory settings' version='1.0.0.0'><Group groupId='FactorySettings' label='Factory settings'>" +
                "<Group groupId='Save RAM to RAM_TMP' label='Save RAM to RAM_TMP' model='Parameters' source='RAM' target='RAM_TMP'/>" +
                "<Group groupId='Restore RAM from RAM_TMP' label='Restore RAM from RAM_TMP' model='Parameters' source='RAM_TMP' target='RAM'/>" +
                "</Group></FactorySettings></Device></Configuration>" +
                "<Connect consumedPort='ParentDevice' element='SystemDeviceModule#SystemDeviceModule.DD.SystemDevice' providedPort='SystemDevice'/>" +
                "<Connect consumedPort='ParametersManager' element='DEV#Drive#DeviceModule.CD.ParameterModel' providedPort='ParametersManagerPort'/>" +
                "</Brick></Module>";
            // An empty services string gives the system device no configured services namespace.
            using (Architecture architecture = new Architecture(device, "type='RENLAVO.SysDev.Architecture.SystemDeviceBrick'", string.Empty,
                new Dictionary<string, string> { { "Parameters.xml", model } }))
            {
                SystemDeviceBrick system = architecture.Get<SystemDeviceBrick>(Architecture.SystemDeviceId);
                IDeviceBrick drive = system.SubDevices["Drive"];
                // RAM's ACC is set to 30; RAM_TMP still holds 0.
                drive.ParametersManager.GetAttribute("MDL#Parameters|CFG#RAM|PRM#ACC|ATB#Value").ChangeFrom(this, 30);
                RENLAVO.SysDev.SystemTools.HierarchyDataProvidersCollectorDefault collector = new RENLAVO.SysDev.SystemTools.HierarchyDataProvidersCollectorDefault();

                GroupHierarchyTools.Screen.ScreenTools tools = new GroupHierarchyTools.Screen.ScreenTools();
                // The factory settings the system collects are turned into a tree; the two copy
                // groups are the children of the root's first grandchild, in configuration order.
                System.Windows.Forms.TreeNode root = tools.BuildHierarchyTreeNode(system.GetFactorySettings(collector));
                System.Windows.Forms.TreeNode groups = root.Nodes[0].Nodes[0];
                Assert.Equal(new[] { "Save RAM to RAM_TMP", "Restore RAM from RAM_TMP" }, new[] { groups.Nodes[0].Text, groups.Nodes[1].Text });
                // Only "Save RAM to RAM_TMP" is checked.
                groups.Nodes[0].Checked = true;
                // The tree is turned back into XML and applied by the system.
                system.ApplyFactorySettings(tools.GetHierarchyXml(root, true));

                // RAM_TMP now holds RAM's 30, so the checked group copied its source configuration
                // into its target.
                Assert.Equal("30", drive.ParametersManager.GetAttribute("MDL#Parameters|CFG#RAM_TMP|PRM#ACC|ATB#Value").AsString());
            }
        }
    }
}
