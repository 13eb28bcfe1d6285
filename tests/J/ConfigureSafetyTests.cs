using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AKLoaderTechnoLayer;
using ArchitectureLayer.Architecture;
using RENLAVO.SysDev.Architecture;
using SafetyUtils;
using Xunit;

namespace Tests.J
{
    /// <summary>
    /// Stands in for the user in the safety Configure dialog: types 15.5 (Hz) as the SLS speed set point and presses OK.
    /// </summary>
    public class ConfigureSafetyUser : SafetyFunctions.ConfigureSafetyDialogue
    {
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            BeginInvoke((MethodInvoker)(() =>
            {
                ((NumericUpDown)Controls.Find("SLSPNumericUpAndDown", true)[0]).Value = 15.5m;
                CommandBar.buttonOK.PerformClick();
            }));
        }
    }

    [Collection("Protocols")]
    public class ConfigureSafetyTests : AKLoaderTL.IDemoFrame
    {
        /// <summary>
        /// The dialog opens as ConfigureSafety opens it online (the states, the safety parameters, editable), and on OK
        /// applies the configuration: the speed typed in Hz reaches the safety parameters as the raw value the
        /// interpreter converts it to (one decimal in the ATV320's parameter table).
        /// </summary>
        [Fact]
        public void ConfigureDialogAppliesTheSpeedTypedInHertzAsTheInterpreterConvertsIt()
        {
            string folder = Tests.B.StartTests.ShippedArchitecture("ATV320");
            string views = Path.Combine(folder, "data", "GUI", "Views.xml");
            File.WriteAllText(views, File.ReadAllText(views).Replace("assembly=\"ArchitectureLayer.dll\" className=\"SafetyFunctions.ConfigureSafetyDialogue\"",
                "assembly=\"Tests.dll\" className=\"Tests.J.ConfigureSafetyUser\""));
            AKLoaderTL loader = new AKLoaderTL();
            Assert.True(loader.StartArchi(this, folder, null));
            try
            {
                IKernel kernel = (IKernel)typeof(AKLoaderTL).GetField("archiLayer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loader);
                StatesManager statesManager = new StatesManager(kernel);
                statesManager.ConnectionStatus = true;
                SafetyParametersManager safetyParametersManager = new SafetyParametersManager(statesManager);

                object[] result = statesManager.ATV320DeviceBrick.functionManager.DisplayComplexDialogBox("ConfigureSafetyDialogBox", new object[] { statesManager, safetyParametersManager, true });

                Assert.Equal(1, (int)result[0]);
                Assert.Equal(155, safetyParametersManager.SLSPValue);
            }
            finally
            {
                loader.StopArchi();
            }
        }

        void AKLoaderTL.IDemoFrame.LogMessage(string messageGroup, string s)
        {
        }

        string AKLoaderTL.IDemoFrame.ExecuteExternalService(string serviceId, string arguments)
        {
            return string.Empty;
        }
    }
}
