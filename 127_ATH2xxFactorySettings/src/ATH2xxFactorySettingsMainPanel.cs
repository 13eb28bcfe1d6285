/*
 * Lets the user choose which parameter groups the factory settings concern. Each of the five check
 * boxes carries one eConcernedParameters flag in its Tag. ShowModal has the functions manager
 * display the dialog by its id, passing userData through, where userData[0] must be the option.
 * SetUserData checks the boxes whose flags are set in that option, and ValidateDialog ORs the
 * checked flags back into it. Both closing paths store a ModalResult as an int in Result[0], which
 * ShowModal returns.
 */
using System;
using System.Windows.Forms;

using ArchitectureLayer.Architecture;
using DD.FM.Architecture;
using GUILibraryInterfaces.DialogBox;

namespace ATH2xxFactorySettings
{
    /// <summary>
    /// Choice of the parameters the factory settings concern: all of them, or some of their groups.
    /// </summary>
    public class ATH2xxFactorySettingsMainPanel : PSDialogBoxStandard
    {
        /// <summary>
        /// The numeric values are the ints stored in Result[0] and cast back by ShowModal.
        /// </summary>
        public enum ModalResult
        {
            mrCancel = 0, mrOk = 1, mrNone = 2, mrError = 3
        }

        public const string cFactorySettingsMainPanelId = "ATH2xxFactorySettingsMainPanelId";
        private const string cFunctionManagerBrickPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";

        private ATH2xxFactorySettingOption option;
        private CheckBox cbAllParameters;
        private CheckBox cbDriveConf;
        private CheckBox cbMotorControl;
        private CheckBox cbCommunication;
        private CheckBox cbDisplayConf;

        /// <summary>
        /// Opens the dialog on the option given in userData[0], which takes the user's choice on OK.
        /// </summary>
        public static ModalResult ShowModal(IKernel kernel_m, object[] userData)
        {
            ModalResult lreturn = ModalResult.mrNone;
            try
            {
                // With the domain id "D1", the path is
                // "D1#FunctionModule#FunctionModule.DD.UserFunctions".
                FunctionsManagerBrick functionsManager = kernel_m.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, kernel_m.DomainId));
                if (functionsManager != null)
                {
                    object[] result = functionsManager.DisplayComplexDialogBox(cFactorySettingsMainPanelId, userData);
                    if (result != null && result.Length != 0)
                    {
                        // No manager or no result leaves mrNone.
                        lreturn = (ModalResult)result[0];
                    }
                }
            }
            catch (Exception)
            {
                // Any exception while displaying the dialog is reported as mrError.
                lreturn = ModalResult.mrError;
            }
            return lreturn;
        }

        public ATH2xxFactorySettingsMainPanel()
        {
            InitializeComponent();
            // The help button is disabled for this dialog.
            CommandBar.buttonHelp.Enabled = false;
        }

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            option = userData[0] as ATH2xxFactorySettingOption;
            foreach (CheckBox checkBox in new CheckBox[] { cbAllParameters, cbDriveConf, cbMotorControl, cbCommunication, cbDisplayConf })
            {
                // For example, an option of cpAllParameters | cpMotorControl (1 | 8 = 9) checks
                // only cbAllParameters and cbMotorControl.
                checkBox.Checked = (option.CpConcernedParameters & (ATH2xxFactorySettingOption.eConcernedParameters)checkBox.Tag) != 0;
            }
        }

        protected override bool ValidateDialog()
        {
            // Starting from 0 means that with no box checked the option gets 0. Drive
            // configuration and communication give 2 | 16 = 18.
            ATH2xxFactorySettingOption.eConcernedParameters concernedParameters = 0;
            foreach (CheckBox checkBox in new CheckBox[] { cbAllParameters, cbDriveConf, cbMotorControl, cbCommunication, cbDisplayConf })
            {
                if (checkBox.Checked)
                {
                    concernedParameters |= (ATH2xxFactorySettingOption.eConcernedParameters)checkBox.Tag;
                }
            }
            option.CpConcernedParameters = concernedParameters;
            // Stored as an int so that ShowModal's cast reads it back.
            Result[0] = (int)ModalResult.mrOk;
            return true;
        }

        protected override void CancelOrCloseDialog()
        {
            Result[0] = (int)ModalResult.mrCancel;
        }

        private void InitializeComponent()
        {
            this.cbAllParameters = NewCheckBox("cbAllParameters", "All parameters", 20, ATH2xxFactorySettingOption.eConcernedParameters.cpAllParameters);
            this.cbDriveConf = NewCheckBox("cbDriveConf", "Drive configuration", 45, ATH2xxFactorySettingOption.eConcernedParameters.cpDriveConf);
            this.cbMotorControl = NewCheckBox("cbMotorControl", "Motor control", 70, ATH2xxFactorySettingOption.eConcernedParameters.cpMotorControl);
            this.cbCommunication = NewCheckBox("cbCommunication", "Communication", 95, ATH2xxFactorySettingOption.eConcernedParameters.cpCommunication);
            this.cbDisplayConf = NewCheckBox("cbDisplayConf", "Display configuration", 120, ATH2xxFactorySettingOption.eConcernedParameters.cpDisplayConf);
            this.Name = "ATH2xxFactorySettingsMainPanel";
            this.Title = "Factory settings";
        }

        private CheckBox NewCheckBox(string name, string text, int top, ATH2xxFactorySettingOption.eConcernedParameters concernedParameters)
        {
            CheckBox checkBox = new CheckBox();
            checkBox.AutoSize = true;
            checkBox.Location = new System.Drawing.Point(30, top);
            checkBox.Name = name;
            checkBox.Text = text;
            // The Tag carries the flag that SetUserData and ValidateDialog read back.
            checkBox.Tag = concernedParameters;
            this.Controls.Add(checkBox);
            return checkBox;
        }
    }
}
