/*
 * Scripts two ATV71 online functions, the identification fix and factory settings, and checks the
 * drive's registers after each run. Each dialog subclass presses its answer once its handle
 * exists, and its static fields let a test choose that answer before it triggers the function. The
 * tests start the online domain with the dialog ids mapped to these subclasses, then run the
 * service or function and read the simulated drive's registers.
 */
using System;
using System.Windows.Forms;
using ATV71FactorySettings;
using ATV71SystemCommonServices.src.CommonIdentification;
using Tests.Ath2xx;
using Tests.OptionBoards;
using Xunit;

namespace Tests.Atv71
{
    /// <summary>The question of the identification fix, answered Yes or No.</summary>
    public class PressingWarningForIdentificationParametersDialog : WarningForIdentificationParametersDialog
    {
        /// <summary>
        /// This must be set before the warning shows. The identification tests in the same
        /// Protocols collection also set it, and xUnit runs that collection serially.
        /// </summary>
        public static bool Yes;

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Yes presses Yes. Otherwise Cancel is pressed, not No.
            OnlineArchitecture.Press(this, () => (Yes ? CommandBar.buttonYes : CommandBar.buttonCancel).PerformClick());
        }
    }

    /// <summary>The result of the identification fix, read and closed.</summary>
    public class PressingResultFromUpdateIdentificationDialog : ResultFromUpdateIdentificationDialog
    {
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            OnlineArchitecture.Press(this, () => CommandBar.buttonOK.PerformClick());
        }
    }

    /// <summary>The factory settings dialog: what the user does in it (Launch or Cancel at the end).</summary>
    public class PressingATV71FactorySettingsMainPanel : ATV71FactorySettingsMainPanel
    {
        /// <summary>
        /// This is called with the panel once its handle exists, so it must be set before each run
        /// of the function.
        /// </summary>
        public static Action<Control> Choose;

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            OnlineArchitecture.Press(this, () => Choose(this));
        }
    }

    [Collection("Protocols")]
    public class Atv71FactorySettingsAndIdentificationFixTests
    {
        /// <summary>
        /// Throws if the name is not found.
        /// </summary>
        private static T Find<T>(Control panel, string name) where T : Control
        {
            return (T)panel.Controls.Find(name, true)[0];
        }

        [Fact]
        public void IdentificationFixRewritesTheDrivesIdentificationWhenTheUserAgrees()
        {
            using (ShippedDomain archi = OnlineArchitecture.Start("ATV71",
                "WarningForIdentificationParameters", "ATV71SystemCommonServices.src.CommonIdentification.WarningForIdentificationParametersDialog",
                "ResultFromUpdateIdentificationId", "ATV71SystemCommonServices.src.CommonIdentification.ResultFromUpdateIdentificationDialog"))
            {
                // A product reference different from the topology's is what makes
                // CheckPhysicalReference ask for the fix.
                archi.Drive.ProductReference = "ATV32HU15M2";
                // This holds the value before the fix, so the final assert can see that the
                // identification was rewritten.
                ushort firstRegister = archi.Drive.Registers[3320];
                PressingWarningForIdentificationParametersDialog.Yes = true;

                // With Yes pressed, the check still ends true.
                Assert.Equal(new object[] { true }, archi.Kernel.ServicesManager.ExecuteInternalService("CheckPhysicalReference"));

                Assert.Equal(0x5250, archi.Drive.Registers[1500]);
                Assert.NotEqual(firstRegister, archi.Drive.Registers[3320]);
            }
        }

        [Fact]
        public void FactorySettingsFunctionWritesTheChosenActionIntoTheDriveAndNothingOnCancel()
        {
            using (ShippedDomain archi = OnlineArchitecture.Start("ATV71", "AskForFactorySettingsId", "ATV71FactorySettings.ATV71FactorySettingsMainPanel"))
            {
                // The first run cancels and expects registers 3022, 8002 and 8001 to read 1, 0 and
                // 0.
                PressingATV71FactorySettingsMainPanel.Choose = panel => ((ATV71FactorySettingsMainPanel)panel).CommandBar.buttonCancel.PerformClick();
                Assert.Equal(new object[] { true }, archi.RunFunction("ATV71FactorySettingsFunction"));
                Assert.Equal(new ushort[] { 1, 0, 0 }, new[] { archi.Drive.Registers[3022], archi.Drive.Registers[8002], archi.Drive.Registers[8001] });

                // The second run checks settings, picks type index 1 and presses OK. The registers
                // then read 4, 2 and 0.
                PressingATV71FactorySettingsMainPanel.Choose = panel =>
                {
                    Find<CheckBox>(panel, "cbSettings").Checked = true;
                    Find<ComboBox>(panel, "cbFactorySettingsType").SelectedIndex = 1;
                    ((ATV71FactorySettingsMainPanel)panel).CommandBar.buttonOK.PerformClick();
                };
                Assert.Equal(new object[] { true }, archi.RunFunction("ATV71FactorySettingsFunction"));
                Assert.Equal(new ushort[] { 4, 2, 0 }, new[] { archi.Drive.Registers[3022], archi.Drive.Registers[8002], archi.Drive.Registers[8001] });

                // The third run chooses saving the configuration, picks backup index 1 and presses
                // OK, which expects 8001 to be 3.
                PressingATV71FactorySettingsMainPanel.Choose = panel =>
                {
                    Find<RadioButton>(panel, "rbSaveConfigurationSelection").Checked = true;
                    Find<ComboBox>(panel, "cbBackupFileSelection").SelectedIndex = 1;
                    ((ATV71FactorySettingsMainPanel)panel).CommandBar.buttonOK.PerformClick();
                };
                Assert.Equal(new object[] { true }, archi.RunFunction("ATV71FactorySettingsFunction"));
                Assert.Equal(3, archi.Drive.Registers[8001]);
            }
        }
    }
}
