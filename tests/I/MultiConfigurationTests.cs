using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AKLoaderTechnoLayer;
using ArchitectureLayer.Architecture;
using ParametersManager.Architecture;
using Xunit;

namespace Tests.I
{
    /// <summary>
    /// Stands in for the user in the multi-configuration dialog: chooses multi-configuration, switches with the second
    /// input the dialog offers and presses OK.
    /// </summary>
    public class MultiConfigurationUser : ATV320MultiConfiguration.ATV320MultiConfigurationScreen
    {
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            BeginInvoke((MethodInvoker)(() =>
            {
                ((RadioButton)Controls.Find("rbMultiConfigurations", true)[0]).Checked = true;
                ((ComboBox)Controls.Find("cb1LiAssign", true)[0]).SelectedIndex = 1;
                CommandBar.buttonOK.PerformClick();
            }));
        }
    }

    [Collection("Protocols")]
    public class MultiConfigurationTests : AKLoaderTL.IDemoFrame
    {
        private readonly List<string> log = new List<string>();

        [Fact]
        public void MultiConfigurationFunctionSwitchesWithTheInputTheInterpreterLists()
        {
            string folder = Tests.B.StartTests.ShippedArchitecture("ATV320");
            string views = Path.Combine(folder, "data", "GUI", "Views.xml");
            File.WriteAllText(views, File.ReadAllText(views).Replace("assembly=\"ArchitectureLayer.dll\" className=\"ATV320MultiConfiguration.ATV320MultiConfigurationScreen\"",
                "assembly=\"Tests.dll\" className=\"Tests.I.MultiConfigurationUser\""));
            AKLoaderTL loader = new AKLoaderTL();
            Assert.True(loader.StartArchi(this, folder, null));
            try
            {
                IKernel kernel = (IKernel)typeof(AKLoaderTL).GetField("archiLayer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loader);
                IParametersManagerPort drive = kernel.ElementsProvider.GetElement<ParametersManagerBrick>("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel").parameterManagerPort;

                Assert.Equal("True", loader.ExecuteAsynchronousService("ATV320MultiConfIdFunction", ""));
                string finished = "Service: Asynchronous service ATV320MultiConfIdFunction finished with result : ";
                for (int wait = 0; wait < 200 && !Logged(finished + "[True]"); wait++)
                {
                    Thread.Sleep(50);
                }

                Assert.True(Logged(finished + "[True]"), string.Join(Environment.NewLine, log));
                Assert.Equal("1", drive.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#CNF1|ATB#Value").AsString());
            }
            finally
            {
                loader.StopArchi();
            }
        }

        private bool Logged(string line)
        {
            lock (log)
            {
                return log.Contains(line);
            }
        }

        void AKLoaderTL.IDemoFrame.LogMessage(string messageGroup, string s)
        {
            lock (log)
            {
                log.Add(messageGroup + ": " + s);
            }
        }

        string AKLoaderTL.IDemoFrame.ExecuteExternalService(string serviceId, string arguments)
        {
            return string.Empty;
        }
    }
}
