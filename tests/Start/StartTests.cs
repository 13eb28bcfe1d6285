using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using AKLoaderTechnoLayer;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Shared;
using ArchitectureLayer.Services;
using CommonTools.Application;
using CommonTools.IO;
using Xunit;

namespace Tests.Start
{
    /// <summary>
    /// xUnit does not run test classes of the same collection in parallel with one another.
    /// </summary>
    [Collection("Protocols")]
    public class StartTests
    {
        /// <summary>Host of the tests: keeps the log lines.</summary>
        internal class TestFrame : AKLoaderTL.IDemoFrame
        {
            /// <summary>
            /// The loader's threads and the test thread both use this list, so every read or write
            /// locks on the list itself.
            /// </summary>
            public readonly List<string> Log = new List<string>();

            /// <summary>The drive the communication requests go to, if any.</summary>
            public DriveStandIn.Drive Drive;

            /// <summary>
            /// Lines are stored as "group: message", so asserts match whole lines such as "Error:
            /// Archilayer not loaded" for the Error group.
            /// </summary>
            public void LogMessage(string messageGroup, string s)
            {
                lock (Log)
                {
                    Log.Add(messageGroup + ": " + s);
                }
            }

            public string ExecuteExternalService(string serviceId, string arguments)
            {
                // serviceId is ignored: with no Drive the answer is an empty string, otherwise the
                // arguments go to Drive.Execute.
                return Drive == null ? "" : Drive.Execute(arguments);
            }

            /// <summary>Starts an asynchronous service and waits (up to 30 s) for the line telling its result.</summary>
            public string RunToEnd(AKLoaderTL loader, string serviceId)
            {
                // If the service does not start, the assert fails the test before any polling.
                Assert.Equal("True", loader.ExecuteAsynchronousService(serviceId, ""));
                string prefix = "Service: Asynchronous service " + serviceId + " finished with result : ";
                // 600 rounds of 50 ms sleep make about 30 s; on timeout null is returned.
                for (int wait = 0; wait < 600; wait++)
                {
                    lock (Log)
                    {
                        // Find returns the first matching line, so the suffix after the prefix
                        // (for example "[True]") comes from the earliest finished run of that
                        // service on this frame.
                        string line = Log.Find(l => l.StartsWith(prefix));
                        if (line != null)
                        {
                            return line.Substring(prefix.Length);
                        }
                    }
                    System.Threading.Thread.Sleep(50);
                }
                return null;
            }
        }

        /// <summary>
        /// CallerFilePath fills path with this source file's path at compile time; two levels up
        /// from tests/Start gives the repository root.
        /// </summary>
        internal static string RepositoryFolder([CallerFilePath] string path = "")
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path), "..", ".."));
        }

        /// <summary>
        /// A new architecture folder holding ArchitectureLayer.dll, this assembly and the given topology.
        /// </summary>
        private static string NewArchitecture(string kernelConfig)
        {
            // Format "N" gives 32 hex digits without dashes, so each call gets its own folder.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The assembly holding AKLoaderTL is copied under the name ArchitectureLayer.dll;
            // FolderWithoutArchitectureLayerGivesFalse deletes this copy.
            File.Copy(typeof(AKLoaderTL).Assembly.Location, Path.Combine(folder, "ArchitectureLayer.dll"));
            // Copied as Tests.dll so that bricks declared with assembly='Tests.dll' resolve to
            // SavingBrick and UserLevelProbe.
            File.Copy(typeof(StartTests).Assembly.Location, Path.Combine(folder, "Tests.dll"));
            File.WriteAllText(Path.Combine(folder, "kernel.config"), kernelConfig);
            File.WriteAllText(Path.Combine(folder, "kernel.context"), "<Context/>");
            return folder;
        }

        /// <summary>
        /// One module with a parameter model brick and the Saving brick, whose configuration gives
        /// the value "first" that SavingBrick.Loading reads.
        /// </summary>
        private const string SavingTopology =
            "<StaticTopology name='TEST'><Module id='SystemDeviceModule'>" +
            "<Brick id='SystemDeviceModule.CD.ExtraData.ParameterModel' type='ParametersManager.Architecture.ParametersManagerBrick'/>" +
            "<Brick id='Saving' type='Tests.Start.SavingBrick' assembly='Tests.dll'><Configuration><Saving value='first'/></Configuration></Brick>" +
            "</Module></StaticTopology>";

        /// <summary>
        /// A domain's architecture folder (ATV320 by default) laid out as the build does: the domain's files, the
        /// protocol plug-ins with their settings and schemas, the ATV Logic function blocks and the shipped product
        /// database entries.
        /// </summary>
        internal static string ShippedArchitecture(string domainId = "ATV320")
        {
            string domain = Path.Combine(RepositoryFolder(), "architectures", domainId);
            string folder = NewArchitecture(File.ReadAllText(Path.Combine(domain, "kernel.config")));
            string tests = AppDomain.CurrentDomain.BaseDirectory;
            // Each pair is a source folder and the subfolder of the copy it goes to: "" puts the
            // domain's files at the root, the test data under data and protocols.
            foreach (string[] source in new[] { new[] { domain, "" }, new[] { Path.Combine(tests, "data", "Communication", "data"), "data" }, new[] { Path.Combine(tests, "data", "Communication", "protocols"), "protocols" } })
            {
                foreach (string file in Directory.GetFiles(source[0], "*", SearchOption.AllDirectories))
                {
                    // Substring strips the source folder and its separator, e.g. source
                    // ".../ATV320" and file ".../ATV320/x/y.xml" give "x/y.xml" under the target
                    // subfolder.
                    string copy = Path.Combine(folder, source[1], file.Substring(source[0].Length + 1));
                    Directory.CreateDirectory(Path.GetDirectoryName(copy));
                    // Overwriting is needed because NewArchitecture already wrote kernel.config,
                    // which the domain's own files also hold.
                    File.Copy(file, copy, true);
                }
            }
            File.Copy(Path.Combine(tests, "RENLAVO.Protocols.dll"), Path.Combine(folder, "protocols", "RENLAVO.Protocols.dll"));
            if (Directory.Exists(Path.Combine(domain, "site")))
            {
                // The domain's zipped data, packed as the frame's build lays it out.
                System.IO.Compression.ZipFile.CreateFromDirectory(Path.Combine(domain, "site"), Path.Combine(folder, "site.zip"));
            }
            string library = Path.Combine(folder, "data", "ATVLogic", "FunctionBlockDLL");
            Directory.CreateDirectory(library);
            File.Copy(Path.Combine(tests, "ATH2xxAtvLogicFunctionBlocks.dll"), Path.Combine(library, "ATH2xxAtvLogicFunctionBlocks.dll"));
            System.Xml.XmlDocument database = new System.Xml.XmlDocument();
            database.Load(Path.Combine(RepositoryFolder(), "architectures", "ProductDataBase.xml"));
            // Each Property element of the repository's ProductDataBase.xml is written through
            // ProductDataBaseAccess with its path and value attributes, not into the new folder.
            foreach (System.Xml.XmlElement property in database.SelectNodes("//Property"))
            {
                new ProductDatabaseAccess.ProductDataBaseAccess().WritePropertyValue(property.GetAttribute("path"), property.GetAttribute("value"));
            }
            return folder;
        }

        [Fact]
        public void ShippedArchitectureStartsAndListsItsServices()
        {
            string folder = ShippedArchitecture();
            TestFrame frame = new TestFrame();
            AKLoaderTL loader = new AKLoaderTL();

            Assert.True(loader.StartArchi(frame, folder, null));

            // The shipped start must register ParametersManagerServices and log the SetUserInfo
            // result during StartArchi itself.
            Assert.Contains("ParametersManagerServices", loader.GetSynchronousServices());
            Assert.Contains(frame.Log, line => line.StartsWith("Information: SetUserInfo Service result="));
            Assert.True(loader.StopArchi());
        }

        [Fact]
        public void StartSetsTheUserLevelFromSetUserInfo()
        {
            string folder = ShippedArchitecture();
            string config = Path.Combine(folder, "kernel.config");
            // A module holding UserLevelProbe is added just before the closing tag, so its
            // GetUserLevel service exists once the start is done.
            File.WriteAllText(config, File.ReadAllText(config).Replace("</StaticTopology>",
                "<Module id='Probe'><Brick id='Probe' type='Tests.Start.UserLevelProbe' assembly='Tests.dll'/></Module></StaticTopology>"));
            TestFrame frame = new TestFrame();
            AKLoaderTL loader = new AKLoaderTL();

            Assert.True(loader.StartArchi(frame, folder, null));

            Assert.Contains("Information: SetUserInfo Service result= <SetUserInfoResult userLevel=\"planningEngineer\" />", frame.Log);
            // The answer is Kernel.UserLevel, a space, then the UserLevel attribute of the extra
            // data, so both must reflect the planningEngineer level from SetUserInfo.
            Assert.Equal("PlanningEngineer planningEngineer", loader.ExecuteInternalService("GetUserLevel", ""));
            loader.StopArchi();
        }

        [Fact]
        public void ShippedArchitectureUploadsTheDriveIntoItsModelAndDownloadsItBack()
        {
            TestFrame frame = new TestFrame { Drive = new DriveStandIn.Drive() };
            frame.Drive.Load(Path.Combine(RepositoryFolder(), "stubs", "Drive", "stores", "ATV320.xml"));
            AKLoaderTL loader = new AKLoaderTL();
            Assert.True(loader.StartArchi(frame, ShippedArchitecture(), null));

            Assert.Equal("[True]", frame.RunToEnd(loader, "UploadSystem"));
            frame.Drive.Files["0.0.1.0"] = new byte[4];
            // AnswerYes runs on its own thread during DownloadSystem and is joined once the
            // download's result is logged.
            System.Threading.Thread user = new System.Threading.Thread(Tests.Ath2xx.Ath2xxDownloadTests.AnswerYes);
            user.Start();
            Assert.Equal("[True]", frame.RunToEnd(loader, "DownloadSystem"));
            user.Join();
            loader.StopArchi();

            // The configuration file holds CGTY (10) and FRY (1), then CHM, CNF1 and CNF2 (NO) and LSP (0), 16-bit words low byte first.
            Assert.Equal(new byte[] { 10, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, frame.Drive.Files["0.0.1.0"]);
        }

        [Fact]
        public void ShippedArchitectureSavesAndStartsAgainFromItsSavedData()
        {
            string folder = ShippedArchitecture();
            AKLoaderTL loader = new AKLoaderTL();
            Assert.True(loader.StartArchi(new TestFrame(), folder, null));
            // Save gives the saved data as a string; it must name the protocols manager element.
            string saved = loader.Save();
            loader.StopArchi();
            Assert.Contains("DeviceModule.CD.ProtocolsManager", saved);

            AKLoaderTL again = new AKLoaderTL();
            // Passing the saved string as the third argument starts from it; equal output from
            // Save shows the data survives a round trip unchanged.
            Assert.True(again.StartArchi(new TestFrame(), folder, saved));
            Assert.Equal(saved, again.Save());
            again.StopArchi();
        }

        [Fact]
        public void SavedDataStartsTheArchitectureAgainAndIsSavedTheSame()
        {
            string folder = NewArchitecture(SavingTopology);
            AKLoaderTL loader = new AKLoaderTL();
            Assert.True(loader.StartArchi(new TestFrame(), folder, null));
            // "True" only means the service started; the value is changed on the service's run,
            // and the test waits a fixed 500 ms rather than polling the log.
            Assert.Equal("True", loader.ExecuteAsynchronousService("ChangeSavingValue", "second"));
            System.Threading.Thread.Sleep(500);
            string saved = loader.Save();
            loader.StopArchi();
            Assert.Contains("second", saved);

            AKLoaderTL again = new AKLoaderTL();
            Assert.True(again.StartArchi(new TestFrame(), folder, saved));
            // "second" comes from LoadingData reading the saved data, not the "first" in the
            // topology's configuration.
            Assert.Equal("second", again.ExecuteInternalService("GetSavingValue", ""));
            Assert.Equal(saved, again.Save());
            again.StopArchi();
        }

        [Fact]
        public void FolderWithoutArchitectureLayerGivesFalse()
        {
            string folder = NewArchitecture(SavingTopology);
            // Without this copy, StartArchi returns false and logs the error line checked below.
            File.Delete(Path.Combine(folder, "ArchitectureLayer.dll"));
            TestFrame frame = new TestFrame();

            Assert.False(new AKLoaderTL().StartArchi(frame, folder, null));
            Assert.Contains("Error: Archilayer not loaded", frame.Log);
        }

        [Fact]
        public void UnknownBrickTypeFailsTheStart()
        {
            // The brick's type names no existing class and no assembly.
            string folder = NewArchitecture("<StaticTopology name='TEST'><Module id='M'><Brick id='B' type='No.Such.Brick'/></Module></StaticTopology>");
            TestFrame frame = new TestFrame();
            AKLoaderTL loader = new AKLoaderTL();

            Assert.False(loader.StartArchi(frame, folder, null));
            // StopArchi is still called after the failed start.
            loader.StopArchi();
            Assert.Contains(frame.Log, line => line.StartsWith("Error: Error level 3"));
        }

        [Fact]
        public void OnlyAssembliesSignedWithTheProjectKeyAreAccepted()
        {
            // The test assembly is signed with the project key; the framework and xUnit assemblies
            // are not.
            Assert.True(CsUtils.CheckAssemblySignature(typeof(StartTests).Assembly));
            Assert.False(CsUtils.CheckAssemblySignature(typeof(object).Assembly));
            Assert.False(CsUtils.CheckAssemblySignature(typeof(Xunit.Assert).Assembly));
        }

        [Fact]
        public void FilesManagerReadsTheDataFilesInsideTheArchives()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "packed", "data"));
            File.WriteAllText(Path.Combine(folder, "packed", "data", "a.xml"), "<a/>");
            System.IO.Compression.ZipFile.CreateFromDirectory(Path.Combine(folder, "packed"), Path.Combine(folder, "site.zip"));
            // The Bin and Data folders of ZIPTEST both point at the temporary folder, so the paths
            // checked below are under folder/data.
            ApplicationInformation.SetAppInfomation("Vendor", "ZIPTEST", "Bin", folder);
            ApplicationInformation.SetAppInfomation("Vendor", "ZIPTEST", "Data", folder);
            // The archive holds data/a.xml at its root, taken from the packed folder.
            FilesManager files = new FilesManager("ZIPTEST", new[] { Path.Combine(folder, "site.zip") });

            Assert.True(files.DataFolderZipped);
            // folder/data/a.xml does not exist on disk (the file lies under packed), so it can
            // only be found inside site.zip.
            Assert.True(files.IsFileExist(Path.Combine(folder, "data", "a.xml")));
            Assert.Equal("<a/>", files.BuildStringReader(Path.Combine(folder, "data", "a.xml")));
            Assert.False(files.IsFileExist(Path.Combine(folder, "data", "b.xml")));
        }
    }

    /// <summary>
    /// Brick of the tests: saves and loads one value, lets the save happen (CheckOperationAllowed)
    /// and changes or gives its value through services.
    /// </summary>
    public class SavingBrick : Brick, IServiceOwner
    {
        /// <summary>
        /// Set from the configuration by Loading, replaced by LoadingData when started from saved
        /// data, written by Saving, and changed by ChangeSavingValue.
        /// </summary>
        public string Value;

        protected override void Loading(System.Xml.XmlDocument architectureElementConfiguration)
        {
            // The value attribute of the configuration document's root element.
            Value = architectureElementConfiguration.DocumentElement.GetAttribute("value");
        }

        protected override void Initializing()
        {
            // The arguments are ignored; this answer is always true.
            Kernel.ServicesManager.RegisterSynchronousService(new Answer("CheckOperationAllowed", this, args => true));
            Kernel.ServicesManager.RegisterSynchronousService(new Answer("GetSavingValue", this, args => Value));
            Kernel.ServicesManager.RegisterAsynchronousService(new Change(this));
        }

        protected override void LoadingData(System.Xml.XmlElement dataElement)
        {
            // Reads the same attribute that Saving writes, so a saved value comes back after a
            // restart.
            Value = dataElement.GetAttribute("value");
        }

        protected override void Saving(System.Xml.XmlElement savedDataElement)
        {
            savedDataElement.SetAttribute("value", Value);
        }

        /// <summary>
        /// Internal so that UserLevelProbe can register its service with it.
        /// </summary>
        internal class Answer : SynchronousService
        {
            private readonly Func<object[], object> answer;

            public Answer(string id, IServiceOwner owner, Func<object[], object> answer) : base(id, owner)
            {
                this.answer = answer;
            }

            protected override object[] DoExecute(params object[] arguments)
            {
                // The single result is wrapped in a one-element array.
                return new object[] { answer(arguments) };
            }
        }

        private class Change : AsynchronousServiceSingle
        {
            private readonly SavingBrick brick;

            public Change(SavingBrick brick) : base("ChangeSavingValue", brick)
            {
                this.brick = brick;
            }

            protected override void OnRun(params object[] arguments)
            {
                // The first argument is cast to string; from
                // ExecuteAsynchronousService("ChangeSavingValue", "second") it is "second".
                brick.Value = (string)arguments[0];
            }
        }
    }

    /// <summary>
    /// Brick of the tests: gives the kernel's user level and the one written in the extra data.
    /// </summary>
    public class UserLevelProbe : Brick, IServiceOwner
    {
        protected override void Initializing()
        {
            // The parameter model is looked up by the domain id, the module id and the brick id
            // joined with "#", then its UserLevel attribute is read as a string.
            Kernel.ServicesManager.RegisterSynchronousService(new SavingBrick.Answer("GetUserLevel", this, args => Kernel.UserLevel + " " +
                Kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(Kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel")
                    .GetAttribute("MDL#Environment|CFG#ProjectInformation|PRM#UserInformation|ATB#UserLevel").AsString()));
        }
    }
}
