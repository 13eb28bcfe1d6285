using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AKLoaderTechnoLayer;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using ExtGUILibrary.Panels;
using RENLAVO.ParametersList.Panel;
using Xunit;

namespace Tests.G
{
    [Collection("Protocols")]
    public class DeviceViewTests : AKLoaderTL.IDemoFrame, IDisposable
    {
        private readonly AKLoaderTL loader = new AKLoaderTL();
        private IKernel kernel;
        private readonly List<string> log = new List<string>();

        /// <summary>
        /// The shipped architecture folder of a domain, started as the frame starts it.
        /// </summary>
        private void Start(string domainId)
        {
            string domain = Path.Combine(RepositoryFolder(), "architectures", domainId);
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

        [Fact]
        public void ParametersListShowsTheDriveParametersOfTheSelectedNode()
        {
            Start("ATV320");
            GraphicalService view = kernel.ServicesManager.GetRegisterGraphicalService("DeviceView.TabsPanel.ParametersListView");
            Assert.True(view.CreateScreen());
            ParametersListPanel screen = (ParametersListPanel)((Control)view.LastScreen).Controls[0];
            Form form = new Form();
            form.Controls.Add((Control)view.LastScreen);
            form.Show();

            var tree = Assert.Single(screen.TreeViewList);
            tree.SelectNode(tree.NodeList[0]);

            GridPanel grid = Assert.IsType<GridPanel>(screen.CurrentSelectedPanel);
            Assert.Equal("CNF1", grid.Grid.Rows[0].Cells["Mnemo"].Value);
            Assert.Equal("GDL status", grid.Grid.Rows[2].Cells["LongLabel"].Value);
            form.Dispose();
        }

        [Fact]
        public void CommandPanelShowsTheZonesOfTheDrive()
        {
            Start("ATV320");
            GraphicalService view = kernel.ServicesManager.GetRegisterGraphicalService("DeviceView.CommandView");
            Assert.True(view.CreateScreen());
            Form form = new Form();
            form.Controls.Add((Control)view.LastScreen);
            form.Show();
            ((KernelInterfaces.Architecture.IScreen)view.LastScreen).Display(null, "");
            Application.DoEvents();
            Control panel = ((Control)view.LastScreen).Controls[0];
            Assert.Equal(6, panel.Controls[0].Controls.Count);
            form.Dispose();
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
