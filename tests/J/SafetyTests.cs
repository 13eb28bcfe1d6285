using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using AKLoaderTechnoLayer;
using ArchitectureLayer.Architecture;
using GUILibraryInterfaces.DataObjects.FlatGridModel;
using GUIManager.Architecture;
using ParametersManager.Architecture;
using SafetyUtils;
using UIMessagesLibrary.UISpecificMessages;
using Xunit;

namespace Tests.J
{
    [Collection("Protocols")]
    public class SafetyTests : AKLoaderTL.IDemoFrame, IDisposable
    {
        private const string DevicePM = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel";
        private readonly AKLoaderTL loader = new AKLoaderTL();
        private readonly IKernel kernel;
        private readonly List<string> log = new List<string>();

        /// <summary>
        /// The shipped ATV320 architecture folder, started as the frame starts it.
        /// </summary>
        public SafetyTests()
        {
            string domain = Path.Combine(RepositoryFolder(), "architectures", "ATV320");
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string tests = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string[] source in new[] { new[] { domain, "" }, new[] { Path.Combine(tests, "data", "F", "data"), "data" }, new[] { Path.Combine(tests, "data", "F", "protocols"), "protocols" } })
            {
                foreach (string file in Directory.GetFiles(source[0], "*", SearchOption.AllDirectories))
                {
                    string copy = Path.Combine(folder, source[1], file.Substring(source[0].Length + 1));
                    Directory.CreateDirectory(Path.GetDirectoryName(copy));
                    File.Copy(file, copy, true);
                }
            }
            File.Copy(typeof(AKLoaderTL).Assembly.Location, Path.Combine(folder, "ArchitectureLayer.dll"));
            File.Copy(Path.Combine(tests, "RENLAVO.Protocols.dll"), Path.Combine(folder, "protocols", "RENLAVO.Protocols.dll"));
            System.Xml.XmlDocument database = new System.Xml.XmlDocument();
            database.Load(Path.Combine(RepositoryFolder(), "architectures", "ProductDataBase.xml"));
            foreach (System.Xml.XmlElement property in database.SelectNodes("//Property"))
            {
                new ProductDatabaseAccess.ProductDataBaseAccess().WritePropertyValue(property.GetAttribute("path"), property.GetAttribute("value"));
            }
            Assert.True(loader.StartArchi(this, folder, null), string.Join(Environment.NewLine, log));
            kernel = (IKernel)typeof(AKLoaderTL).GetField("archiLayer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loader);
        }

        private static string RepositoryFolder([CallerFilePath] string path = "")
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path), "..", ".."));
        }

        private ParametersManagerBrick Device
        {
            get { return kernel.ElementsProvider.GetElement<ParametersManagerBrick>(DevicePM); }
        }

        [Fact]
        public void RegisterGridShowsTheSafetyRegisterValueAsItsBits()
        {
            Device.parameterManagerPort.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#SFFE|ATB#Value").ChangeFromString(this, "5");
            GUIManagerBrick guiManager = kernel.ElementsProvider.GetElement<GUIManagerBrick>("ATV320#GUIModule#GUIModule.CD.GUIManager");

            Assert.True(guiManager.LoadGraphicalScreen("SafetyRegisterParameterGridPanel"));
            GUILibraryInterfaces.UIPresenter.IBusinessPresenter presenter = guiManager.GetPanelData("SafetyRegisterParameterGridPanel").Presenter;
            Assert.True(presenter.InitializePresenter("SafetyRegisterParameterGridPanel"));
            GetFlatGridSettingsResponse response = (GetFlatGridSettingsResponse)presenter.TreatCurrentRequest(new GetFlatGridSettingsRequest("SafetyRegisterParameterGridPanel"));

            DataRow row = ((FlatGridSetting)response.FlatGridSettings).GridData.Rows[0];
            Assert.Equal(new object[] { "SFFE", "Safety function error register", "0000.0000.0000.0101" }, row.ItemArray);
        }

        [Fact]
        public void StatesManagerReportsTheSafetyPasswordOnceTheDriveHasOne()
        {
            StatesManager states = new StatesManager(kernel);
            List<bool> reported = new List<bool>();
            states.SafetyPasswordSateChange += (sender, e) => reported.Add(e.IsPasswordSet);

            Device.parameterManagerPort.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#PWDS|ATB#Value").ChangeFromString(this, "1");

            Assert.Equal(new[] { true }, reported);
            Assert.True(states.SafetyPasswordStatus);
        }

        void AKLoaderTL.IDemoFrame.LogMessage(string messageGroup, string s)
        {
            log.Add(messageGroup + ": " + s);
        }

        string AKLoaderTL.IDemoFrame.ExecuteExternalService(string serviceId, string arguments)
        {
            return string.Empty;
        }

        public void Dispose()
        {
            loader.StopArchi();
        }
    }
}
