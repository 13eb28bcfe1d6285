using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using AKLoaderTechnoLayer;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using Xunit;
using Xunit.Abstractions;

namespace Tests.G
{
    [Collection("Protocols")]
    public class DeviceViewJobsTests : AKLoaderTL.IDemoFrame, IDisposable
    {
        private readonly AKLoaderTL loader = new AKLoaderTL();
        private IKernel kernel;
        private readonly List<string> log = new List<string>();
        private readonly ITestOutputHelper output;

        public DeviceViewJobsTests(ITestOutputHelper output) { this.output = output; }

        private void Start(string domainId)
        {
            string folder = Tests.B.StartTests.ShippedArchitecture(domainId);
            Assert.True(loader.StartArchi(this, folder, null), string.Join(Environment.NewLine, log));
            kernel = (IKernel)typeof(AKLoaderTL).GetField("archiLayer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loader);
        }

        private void Dump(Control c, string indent)
        {
            output.WriteLine(indent + c.GetType().Name + " " + c.Name + " vis=" + c.Visible + " bounds=" + c.Bounds);
            if (c is TableLayoutPanel t) { foreach (RowStyle r in t.RowStyles) output.WriteLine(indent + "  row " + r.SizeType + " " + r.Height); }
            foreach (Control child in c.Controls) Dump(child, indent + "  ");
        }

        [Fact]
        public void Debug()
        {
            Start("ATV320");
            GraphicalService view = kernel.ServicesManager.GetRegisterGraphicalService("DeviceView");
            Assert.True(view.CreateScreen());
            Form form = new Form { ClientSize = new System.Drawing.Size(1016, 563) };
            form.Controls.Add((Control)view.LastScreen);
            form.Show();
            ((KernelInterfaces.Architecture.IScreen)view.LastScreen).Display(null, "");
            Application.DoEvents();
            Control screen = (Control)view.LastScreen;
            ComboBox combo = (ComboBox)screen.Controls.Find("topologyControl", true)[0].Controls[0].Controls[1];
            combo.SelectedIndex = 1;
            ((Button)screen.Controls.Find("psButtonOK", true)[0]).PerformClick();
            Application.DoEvents();
            Dump(screen.Controls.Find("CommandPanel", true)[0], "");
            output.WriteLine(string.Join("\n", log));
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
