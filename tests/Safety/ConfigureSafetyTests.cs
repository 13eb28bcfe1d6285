using System;
using System.Windows.Forms;
using SafetyUtils;
using Tests.Ath2xx;
using Tests.OptionBoards;
using Xunit;

namespace Tests.Safety
{
    /// <summary>
    /// Stands in for the user in the safety Configure dialog: types 15.5 (Hz) as the SLS speed set point and presses OK.
    /// </summary>
    public class PressingConfigureSafetyDialogue : SafetyFunctions.ConfigureSafetyDialogue
    {
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            OnlineArchitecture.Press(this, () =>
            {
                ((NumericUpDown)Controls.Find("SLSPNumericUpAndDown", true)[0]).Value = 15.5m;
                CommandBar.buttonOK.PerformClick();
            });
        }
    }

    [Collection("Protocols")]
    public class ConfigureSafetyTests
    {
        /// <summary>
        /// The dialog opens as ConfigureSafety opens it online (the states, the safety parameters, editable), and on OK
        /// applies the configuration: the speed typed in Hz reaches the safety parameters as the raw value the
        /// interpreter converts it to (one decimal in the ATV320's parameter table).
        /// </summary>
        [Fact]
        public void ConfigureDialogAppliesTheSpeedTypedInHertzAsTheInterpreterConvertsIt()
        {
            using (ShippedDomain atv320 = OnlineArchitecture.Start("ATV320", "ConfigureSafetyDialogBox", "SafetyFunctions.ConfigureSafetyDialogue"))
            {
                StatesManager statesManager = new StatesManager(atv320.Kernel);
                statesManager.ConnectionStatus = true;
                SafetyParametersManager safetyParametersManager = new SafetyParametersManager(statesManager);

                object[] result = statesManager.ATV320DeviceBrick.functionManager.DisplayComplexDialogBox("ConfigureSafetyDialogBox", new object[] { statesManager, safetyParametersManager, true });

                Assert.Equal(1, (int)result[0]);
                Assert.Equal(155, safetyParametersManager.SLSPValue);
            }
        }

        /// <summary>
        /// SLS type 4, a time of 20 s and a speed of 15.5 Hz: the time set to 0 is raised to 0.1 s and the speed, which
        /// stays under the time, is brought down to 0.
        /// </summary>
        [Fact]
        public void ZeroTimeOfSlsTypeFourIsRaisedAndTheSpeedKeptUnderIt()
        {
            using (ShippedDomain atv320 = OnlineArchitecture.Start("ATV320"))
            using (SafetyFunctions.ConfigureSafetyDialogue dialog = new SafetyFunctions.ConfigureSafetyDialogue())
            {
                StatesManager statesManager = new StatesManager(atv320.Kernel);
                statesManager.ConnectionStatus = true;
                dialog.SetUserData(statesManager, new SafetyParametersManager(statesManager), true);
                NumericUpDown time = (NumericUpDown)dialog.Controls.Find("SLTTNumericUpDown", true)[0];
                NumericUpDown speed = (NumericUpDown)dialog.Controls.Find("SLSPNumericUpAndDown", true)[0];
                ((ComboBox)dialog.Controls.Find("SLTComboBox", true)[0]).Text = "TYP4";
                time.Value = 20m;
                speed.Value = 15.5m;

                time.Value = 0m;

                Assert.Equal(0.1m, time.Value);
                Assert.Equal(0m, speed.Value);
            }
        }

        /// <summary>
        /// The SMS test dialog (the graphical service SMSTestDialogBox) shows its own texts, not the SLS dialog's, with its test boxes below its label.
        /// </summary>
        [Fact]
        public void SmsTestDialogShowsTheSmsTexts()
        {
            using (SafetyFunctions.SMSTestDialogBox dialog = new SafetyFunctions.SMSTestDialogBox())
            {
                System.Windows.Forms.Control label = dialog.Controls.Find("lblTestDoneInSLS", true)[0];
                System.Windows.Forms.Control firstTest = dialog.Controls.Find("checkBoxFirstTestInSMS", true)[0];
                Assert.Equal("Test Done In SMS", label.Text);
                Assert.Equal("First Test In SMS", firstTest.Text);
                Assert.True(firstTest.Top >= label.Bottom, "the first test's box is hidden under the label");
            }
        }
    }
}
