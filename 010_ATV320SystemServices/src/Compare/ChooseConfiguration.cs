/*
 * Lets the user pick one of three configuration names from a drop-down, and keeps the last
 * confirmed pick in a static field. ShowModal opens the dialog by id through the functions manager
 * and passes the current pick, which SetUserData preselects. ValidateDialog returns OK with the
 * selected name.
 */
using System.Windows.Forms;
using ArchitectureLayer.Architecture;
using DD.FM.Architecture;
using GUILibraryInterfaces.DialogBox;

namespace ATV320SystemServices.Compare
{
    /// <summary>
    /// Asks which user configuration of the reference file (Cfg0User, Cfg1User or Cfg2User) the
    /// project compare uses. The choice is kept in Config; it stays as it was when the dialog is
    /// cancelled or cannot be shown.
    /// </summary>
    public class ChooseConfiguration : PSDialogBoxStandard
    {
        #region Identifiers
        public const string cChooseConfigurationId = "ChooseConfigurationId";
        private const string cFunctionManagerBrickPath = "ATV320#FunctionModule#FunctionModule.DD.UserFunctions";
        private static readonly string[] cConfigurations = { "Cfg0User", "Cfg1User", "Cfg2User" };
        #endregion

        #region Globals
        /// <summary>
        /// Static, so the pick outlives each dialog instance; it stays Cfg0User until a dialog is
        /// confirmed.
        /// </summary>
        private static string config = cConfigurations[0];

        public static string Config
        {
            get { return config; }
        }

        public static void ShowModal(IKernel kernel_m)
        {
            FunctionsManagerBrick fm = kernel_m.ElementsProvider.GetElement<FunctionsManagerBrick>(cFunctionManagerBrickPath);
            if (fm != null)
            {
                // Slot 0 defaults the result to CancelOrNo, and slot 1 carries the current pick to
                // preselect.
                object[] result = fm.DisplayComplexDialogBox(cChooseConfigurationId, new object[] { DialogBoxResult.CancelOrNo, config });
                // Any result other than CancelOrNo is taken as a confirmation, and a short or
                // untyped result leaves the pick as it was.
                if (result != null && result.Length > 1 && result[0] is DialogBoxResult && (DialogBoxResult)result[0] != DialogBoxResult.CancelOrNo)
                {
                    config = (string)result[1];
                }
            }
        }
        #endregion

        private readonly ComboBox cmbConfiguration;

        public ChooseConfiguration()
        {
            cmbConfiguration = new ComboBox();
            cmbConfiguration.Name = "cmbConfiguration";
            // DropDownList blocks typed text, so SelectedItem is always one of the three names.
            cmbConfiguration.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbConfiguration.Dock = DockStyle.Top;
            cmbConfiguration.Items.AddRange(cConfigurations);
            // Selecting index 0 keeps SelectedItem non-null even when no user data preselects a
            // name.
            cmbConfiguration.SelectedIndex = 0;
            Controls.Add(cmbConfiguration);
            // Uses the same id that ShowModal passes to the functions manager.
            this.panelId = cChooseConfigurationId;
        }

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            // A name not in the list, such as "Cfg3User", is ignored, and the current selection
            // stays.
            if (userData != null && userData.Length > 1 && cmbConfiguration.Items.Contains(userData[1]))
            {
                cmbConfiguration.SelectedItem = userData[1];
            }
        }

        protected override bool ValidateDialog()
        {
            Result[0] = DialogBoxResult.YesOrOK;
            Result[1] = cmbConfiguration.SelectedItem;
            return base.ValidateDialog();
        }
    }
}
