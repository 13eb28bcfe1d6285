using System;
using System.Windows.Forms;
using SafetyUtils;
using Tests.L;
using Tests.O;
using Xunit;

namespace Tests.J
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
    }
}
