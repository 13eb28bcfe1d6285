using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using AtvLogicCompiler;
using AtvLogicComFmk;
using AtvLogicDataProject.Architecture;
using AtvLogicDataProject.FunctionBlocks;
using AtvLogicMain;
using AtvLogicMain.Catalog;
using AtvLogicMain.DllsManager;
using CommonTools.Application;
using CommonTools.IO;
using KernelInterfaces.Architecture;
using KernelInterfaces.Techno;
using RENLAVO.SysDev.Architecture;
using Xunit;

namespace Tests.AtvLogicEditor
{
    /// <summary>
    /// The ATV Logic editor's kernel on the ATH2xx drive: its catalog and target (data/Drive/ATVLogic.xml), its function
    /// block library (029) and the device services that hand the program to the drive and back.
    /// </summary>
    [Collection("Protocols")]
    public sealed class AtvLogicTests : ITechnoLayer, IRemoteInformationProvider, IAsynchronousServiceLauncher, IDisposable
    {
        /// <summary>
        /// The static topology written as kernel.config. It loads both drive models and wires the
        /// device brick with the ATV Logic communication services to the parameter model. It also
        /// wires the ATV Logic brick to a functions manager that has no configuration.
        /// </summary>
        private const string Topology = "<StaticTopology name='ATH2xx'><Module id='DEV#Drive' dataFolder='data\\Drive'>" +
            "<Brick id='DeviceModule.CD.ParameterModel' type='ATH2xxParametersManager.ATH2xxParametersManagerBrick'><Configuration>" +
            "<ParametersManager><Model file='DeviceParameters.xml'/><Model file='ATVLogic.xml'/></ParametersManager></Configuration></Brick>" +
            "<Brick id='DeviceModule.DD.Device' type='RENLAVO.SysDev.Architecture.DeviceBrick'><Configuration><Device deviceId='Drive'>" +
            "<Services namespace='AtvLogicDeviceServices.Communication'/></Device></Configuration>" +
            "<Connect consumedPort='ParametersManager' element='DEV#Drive#DeviceModule.CD.ParameterModel' providedPort='ParametersManagerPort'/></Brick>" +
            "<Brick id='AtvLogicComFmkmodule.AtvLogicComFmkBrick' type='AtvLogicComFmk.AtvLogicComFmkBrick'>" +
            "<Connect consumedPort='FunctionManager' element='FunctionModule#FunctionModule.DD.UserFunctions' providedPort='FunctionManager'/></Brick>" +
            "</Module><Module id='FunctionModule' dataFolder='data'><Brick id='FunctionModule.DD.UserFunctions' type='DD.FM.Architecture.FunctionsManagerBrick'/></Module></StaticTopology>";

        private readonly IKernel kernel;
        private readonly AtvLogicComFmkManager manager;

        /// <summary>
        /// Each test instance gets its own GUID-named folder, so tests never share copied models.
        /// The models come from the ATH2xx architecture found two folders above this source file.
        /// The block library comes from the test output folder.
        /// </summary>
        public AtvLogicTests()
        {
            string repository = Path.GetFullPath(Path.Combine(SourceFolder(), "..", ".."));
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string drive = Path.Combine(folder, "data", "Drive");
            string library = Path.Combine(folder, "data", "ATVLogic", "FunctionBlockDLL");
            Directory.CreateDirectory(drive);
            Directory.CreateDirectory(library);
            foreach (string model in new[] { "DeviceParameters.xml", "ATVLogic.xml" })
            {
                File.Copy(Path.Combine(repository, "architectures", "ATH2xx", "data", "Drive", model), Path.Combine(drive, model));
            }
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ATH2xxAtvLogicFunctionBlocks.dll"), Path.Combine(library, "ATH2xxAtvLogicFunctionBlocks.dll"));
            File.WriteAllText(Path.Combine(folder, "kernel.config"), Topology);
            File.WriteAllText(Path.Combine(folder, "kernel.context"), "<KernelContext/>");
            // The Bin and Data locations are both set to the temporary folder before the kernel is
            // created, so its setup finds the files written above.
            ApplicationInformation.SetAppInfomation("Zallanex Electric", "ATH2xx", "Bin", folder);
            ApplicationInformation.SetAppInfomation("Zallanex Electric", "ATH2xx", "Data", folder);
            kernel = new ArchitectureLayer.Architecture.Kernel();
            // This instance is passed as both techno layer and information provider; a false
            // return fails the constructor, so no test runs on a kernel that did not initialise.
            Assert.True(((IArchiLayer)kernel).Initialize(this, this, "ATH2xx", new FilesManager("ATH2xx", new string[0])));
            // The manager comes from the ATV Logic brick in the topology, whose id is prefixed
            // with the domain and module.
            manager = (AtvLogicComFmkManager)kernel.ElementsProvider.GetElement<AtvLogicComFmkBrick>("ATH2xx#DEV#Drive#AtvLogicComFmkmodule.AtvLogicComFmkBrick").ComFmkManager;
        }

        [Fact]
        public void AProgramCompiledForTheDriveDecompilesBackToItsBlocksAndLink()
        {
            CatalogData catalog = LoadProgram("1");
            IDeviceBrick device = kernel.ElementsProvider.GetElement<DeviceBrick>("ATH2xx#DEV#Drive#DeviceModule.DD.Device");
            // With the input on virtual port 1 the drive accepts a download, and this two-block
            // program gives a 700-byte image.
            Assert.Equal(true, Run(device, "ATVLogicCanDownloadService")[0]);
            byte[] image = (byte[])Run(device, "AtvLogicGetCurrentProgramService")[0];
            Assert.Equal(700, image.Length);

            AtvLogicDecompiler decompiler = new AtvLogicDecompiler(catalog.FunctionBlockIDDictionary, catalog.FunctionBlockDictionnary, ((AtvLogic)manager.AtvLogicKernel).GenerateCompilationParameters());
            decompiler.Initialize();
            decompiler.LaunchDecompilation(image);
            Assert.Equal(new[] { "INPUT_DISCRETE", "OUTPUT_DISCRETE" }, decompiler.FBlistPre.Select(fb => fb.FunctionBlockParameter.Name).OrderBy(n => n));
            Assert.Single(decompiler.LinkslistPre);
            Assert.Empty(decompiler.FBlistAux);
        }

        [Fact]
        public void TwoInputsOnTheSamePortEachWiredToAnOutputDecompileToTwoLinksFromTheInputs()
        {
            CatalogData catalog = new CatalogData();
            catalog.Init(manager.GetParametersManager());
            catalog.InitTarget(manager.GetParametersManager());
            DataProject project = new DataProject();
            project.Initialize(new SizeF(900, 900));
            // Both inputs take port 1, while the outputs take ports 1 and 2, and each input is
            // linked to its own output.
            FunctionBlock first = AddBlock(project, catalog, "INPUT_DISCRETE", new PointF(20, 30), "1");
            FunctionBlock second = AddBlock(project, catalog, "INPUT_DISCRETE", new PointF(20, 130), "1");
            FunctionBlock output1 = AddBlock(project, catalog, "OUTPUT_DISCRETE", new PointF(300, 30), "1");
            FunctionBlock output2 = AddBlock(project, catalog, "OUTPUT_DISCRETE", new PointF(300, 130), "2");
            Assert.NotEmpty(project.AddLink(first.HmiParameters.Name, "o1", output1.HmiParameters.Name, "i1", 0));
            Assert.NotEmpty(project.AddLink(second.HmiParameters.Name, "o1", output2.HmiParameters.Name, "i1", 0));
            manager.AtvLogicKernel.DoLoad(project.Serialise());
            IDeviceBrick device = kernel.ElementsProvider.GetElement<DeviceBrick>("ATH2xx#DEV#Drive#DeviceModule.DD.Device");
            byte[] image = (byte[])Run(device, "AtvLogicGetCurrentProgramService")[0];

            AtvLogicDecompiler decompiler = new AtvLogicDecompiler(catalog.FunctionBlockIDDictionary, catalog.FunctionBlockDictionnary, ((AtvLogic)manager.AtvLogicKernel).GenerateCompilationParameters());
            decompiler.Initialize();
            decompiler.LaunchDecompilation(image);
            string input = decompiler.FBlistPre.Single(fb => fb.FunctionBlockParameter.Name == "INPUT_DISCRETE").HmiParameters.Name;
            Assert.Equal(2, decompiler.LinkslistPre.Count);
            Assert.All(decompiler.LinkslistPre, link => Assert.Equal(input, link.LinkParam.OriginFB));
        }

        [Fact]
        public void AnInputWithoutVirtualPortKeepsTheProgramFromTheDrive()
        {
            // With the input on port 0, the drive refuses the download and the program service
            // returns null.
            LoadProgram("0");
            IDeviceBrick device = kernel.ElementsProvider.GetElement<DeviceBrick>("ATH2xx#DEV#Drive#DeviceModule.DD.Device");
            Assert.Equal(false, Run(device, "ATVLogicCanDownloadService")[0]);
            Assert.Null(Run(device, "AtvLogicGetCurrentProgramService")[0]);
        }

        [Fact]
        public void TheFunctionBlockLibraryGivesItsBlocksByName()
        {
            // The library is loaded through the manager. XOR translates to itself, WRITE_BIT_PARAM
            // maps to its data type, and AND has no type in this library.
            DllManager library = new DllManager();
            library.InitLoadDll(manager);
            Assert.Equal("XOR", library.TranslatedFunctionBlockNames["XOR"]);
            Assert.Equal("FunctionBlockWriteBitparamData", library.GetFunctionBlockType("WRITE_BIT_PARAM").Name);
            Assert.Null(library.GetFunctionBlockType("AND"));
        }

        /// <summary>Loads into the editor a discrete input (on the given virtual port) linked to a discrete output (port 1).</summary>
        private CatalogData LoadProgram(string inputPort)
        {
            CatalogData catalog = new CatalogData();
            catalog.Init(manager.GetParametersManager());
            catalog.InitTarget(manager.GetParametersManager());
            DataProject project = new DataProject();
            project.Initialize(new SizeF(900, 900));
            FunctionBlock input = AddBlock(project, catalog, "INPUT_DISCRETE", new PointF(20, 30), inputPort);
            FunctionBlock output = AddBlock(project, catalog, "OUTPUT_DISCRETE", new PointF(300, 30), "1");
            // NotEmpty is the only success check on AddLink; the link goes from the input's o1 to
            // the output's i1.
            Assert.NotEmpty(project.AddLink(input.HmiParameters.Name, "o1", output.HmiParameters.Name, "i1", 0));
            // The device services read the program from what DoLoad put into the editor kernel.
            manager.AtvLogicKernel.DoLoad(project.Serialise());
            return catalog;
        }

        /// <summary>
        /// A synchronous device service must be initialised before it runs, and the assert fails
        /// the test if the device rejects the id.
        /// </summary>
        private static object[] Run(IDeviceBrick device, string serviceId)
        {
            Assert.True(device.InitSynchronousDeviceService(serviceId));
            return device.ExecuteSynchronousDeviceService(serviceId);
        }

        private static FunctionBlock AddBlock(DataProject project, CatalogData catalog, string name, PointF point, string port)
        {
            // The catalog block is a template: its header and parameter list go to AddFB for a new
            // block at the point. The port is then set on the new block's first Parameters-type
            // entry. An unknown name throws KeyNotFoundException, and a block with no such entry
            // makes First throw InvalidOperationException.
            FunctionBlock model = catalog.FunctionBlockDictionnary[name];
            FunctionBlock block = project.AddFB(point, model.FunctionBlockParameter, model.ParametersList, 0);
            block.ParametersList.First(p => p.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.Parameters).ActualValue = port;
            return block;
        }

        /// <summary>
        /// CallerFilePath fills the default with the source path of the calling file, so the
        /// repository root is found from the source tree rather than the run folder.
        /// </summary>
        private static string SourceFolder([CallerFilePath] string path = "")
        {
            return Path.GetDirectoryName(path);
        }

        public void Dispose()
        {
            ((IArchiLayer)kernel).PrepareToRelease();
        }

        /// <summary>
        /// The remaining members only satisfy the kernel's callback interfaces. External services
        /// answer with a notSupported error, remote information is null and subscriptions are
        /// refused. GetDtmID gives this host's id.
        /// </summary>
        public string ExecuteExternalService(string serviceId, string arguments) { return "<Error type='notSupported'/>"; }
        public void OnEvent(string eventId, string eventsArgs) { }
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result) { }
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, object serviceOwner, object[] result) { }
        public string GetRemoteInformation(string domainId, string infoId) { return null; }
        public string GetRemoteInformationList(string domainId) { return null; }
        public void NotifyInformationChanged(string infoId, string newValue) { }
        public void NotifyInformationListChanged(string newValue) { }
        public bool SubscribeToRemoteInformationChange(string domainId, string infoId) { return false; }
        public bool UnsubscribeToRemoteInformationChange(string domainId, string infoId) { return false; }
        public string GetDtmID() { return "AtvLogicTest"; }
    }
}
