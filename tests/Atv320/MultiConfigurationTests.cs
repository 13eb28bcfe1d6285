/*
 * Runs the ATV320 multi-configuration function online and checks what it writes into the drive
 * model. The online domain is started with the dialog id and the screen class, so the dialog that
 * comes up is the scripted subclass. That subclass makes the user's choices as soon as its window
 * handle exists. The test then runs the loader's function to its end and reads CNF1 from the
 * drive's RAM configuration.
 */
using System;
using System.Windows.Forms;
using ParametersManager.Architecture;
using Tests.Ath2xx;
using Tests.OptionBoards;
using Xunit;

namespace Tests.Atv320
{
    /// <summary>
    /// Stands in for the user in the multi-configuration dialog: chooses multi-configuration, switches with the second
    /// input the dialog offers and presses OK.
    /// </summary>
    public class PressingATV320MultiConfigurationScreen : ATV320MultiConfiguration.ATV320MultiConfigurationScreen
    {
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // OnlineArchitecture.Press runs the choices on this screen. Their order matters:
            // multi-configuration is checked before the input is picked, and OK comes last so that
            // it commits both.
            OnlineArchitecture.Press(this, () =>
            {
                ((RadioButton)Controls.Find("rbMultiConfigurations", true)[0]).Checked = true;
                ((ComboBox)Controls.Find("cb1LiAssign", true)[0]).SelectedIndex = 1;
                CommandBar.buttonOK.PerformClick();
            });
        }
    }

    /// <summary>
    /// Shares the Protocols collection with the ATV71 online tests, so xUnit runs them one at a
    /// time.
    /// </summary>
    [Collection("Protocols")]
    public class MultiConfigurationTests
    {
        [Fact]
        public void MultiConfigurationFunctionSwitchesWithTheInputTheInterpreterLists()
        {
            using (ShippedDomain atv320 = OnlineArchitecture.Start("ATV320", "ATV320MultiConfId", "ATV320MultiConfiguration.ATV320MultiConfigurationScreen"))
            {
                // The drive's parameters manager port is the one that the asserts read CNF1
                // through.
                IParametersManagerPort drive = atv320.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel").parameterManagerPort;

                // The function's result must print as "[True]". If it does not, the domain's log,
                // one entry per line, becomes the failure message.
                Assert.True("[True]" == atv320.RunToEnd(atv320.Loader, "ATV320MultiConfIdFunction"), string.Join(Environment.NewLine, atv320.Log));
                // This is the value that choosing the combo's entry at index 1 should write to
                // CNF1.
                Assert.Equal("LI1", drive.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#CNF1|ATB#Value").AsString());
            }
        }
    }
}
