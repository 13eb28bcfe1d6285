/*
 * Offers a choice between the standard and the OEM factory settings in a dialog with two radio
 * buttons, and reports that choice as a ModalResult. ShowModal does not build the dialog itself:
 * it asks the function manager brick to show the dialog registered under
 * cCustomizeFactorySettingsId and hands userData on. SetUserData uses the first item of userData
 * to preselect a button. ValidateDialog or CancelOrCloseDialog then puts the answer, as an int, in
 * Result[0].
 */
using System;
using System.Windows.Forms;

using DD.FM.Architecture;
using ArchitectureLayer.Architecture;
using GUILibraryInterfaces.DialogBox;

namespace ATV320FactorySettings
{
    /// <summary>
    ///  Choice of the factory settings of the drive: the standard ones or the OEM ones.
    /// </summary>
    public class CustomizeFactorySettingsScreen : PSDialogBoxStandard
    {
        #region Directives
        /// <summary>
        /// ValidateDialog yields only mrOkS or mrOkOem and CancelOrCloseDialog only mrCancel;
        /// mrNone and mrError come from ShowModal alone.
        /// </summary>
        public enum ModalResult
        {
            mrCancel = 0, mrOkS = 1, mrOkOem = 2, mrNone = 3, mrError = 4
        }

        public const string cCustomizeFactorySettingsId = "CustomizeFactorySettingsId";

        #endregion Directives

        #region Fields

        const string cFunctionManagerBrickPath = "ATV320#FunctionModule#FunctionModule.DD.UserFunctions";

        private RadioButton rbStandardFactorySettings;
        private RadioButton rbOEMFactorySettings;

        #endregion Fields

        #region Local Methods

        /// <summary>
        /// Opens the dialog through the function manager brick; userData[0] is the choice shown
        /// first. Returns the choice, or mrCancel.
        /// </summary>
        public static ModalResult ShowModal(IKernel kernel_m, object[] userData)
        {
            // Stays mrNone when the brick is not found, or when it gives back null or an empty
            // array.
            ModalResult lreturn = ModalResult.mrNone;
            // Any exception raised while finding the brick or showing the dialog turns the answer
            // into mrError instead of reaching the caller.
            try
            {
                FunctionsManagerBrick funtionsManager_l = kernel_m.ElementsProvider.GetElement<FunctionsManagerBrick>(cFunctionManagerBrickPath);

                if (funtionsManager_l != null)
                {
                    object[] returnObj_l = funtionsManager_l.DisplayComplexDialogBox(cCustomizeFactorySettingsId, userData);
                    // The first item is cast straight to ModalResult, so it must be a boxed int or
                    // a boxed ModalResult.
                    if (( returnObj_l != null ) && ( returnObj_l.Length != 0 ))
                    { lreturn = (ModalResult)returnObj_l[0]; }
                }
            }
            catch ( Exception )
            { lreturn = ModalResult.mrError; }

            return lreturn;
        }

        #endregion Local Methods

        #region Methods

        public CustomizeFactorySettingsScreen()
            : base()
        {
            InitializeComponent();
            // The help button is turned off for this dialog.
            CommandBar.buttonHelp.Enabled = false;
        }

        override public void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            // Only a boxed ModalResult.mrOkOem selects OEM. Enum.Equals needs the same enum type,
            // so a boxed int 2 gives the standard choice, and so do null and empty userData.
            rbOEMFactorySettings.Checked = ( userData != null ) && ( userData.Length > 0 )
                && ModalResult.mrOkOem.Equals(userData[0]);
            // Keeps exactly one of the two buttons checked.
            rbStandardFactorySettings.Checked = !rbOEMFactorySettings.Checked;
        }

        protected override bool ValidateDialog()
        {
            // The dialog always validates; the checked button decides between 2 (OEM) and 1
            // (standard).
            Result[0] = (int)(rbOEMFactorySettings.Checked ? ModalResult.mrOkOem : ModalResult.mrOkS);
            return true;
        }

        protected override void CancelOrCloseDialog()
        {
            Result[0] = (int)(ModalResult.mrCancel);
        }

        private void InitializeComponent()
        {
            this.rbStandardFactorySettings = new System.Windows.Forms.RadioButton();
            this.rbOEMFactorySettings = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();

            this.rbStandardFactorySettings.AutoSize = true;
            this.rbStandardFactorySettings.Location = new System.Drawing.Point(30, 30);
            this.rbStandardFactorySettings.Name = "rbStandardFactorySettings";
            this.rbStandardFactorySettings.Text = "Standard factory settings";

            this.rbOEMFactorySettings.AutoSize = true;
            this.rbOEMFactorySettings.Location = new System.Drawing.Point(30, 60);
            this.rbOEMFactorySettings.Name = "rbOEMFactorySettings";
            this.rbOEMFactorySettings.Text = "OEM factory settings";

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbStandardFactorySettings);
            this.Controls.Add(this.rbOEMFactorySettings);
            this.Name = "CustomizeFactorySettingsScreen";
            this.Title = "FactorySettings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Methods
    }
}
