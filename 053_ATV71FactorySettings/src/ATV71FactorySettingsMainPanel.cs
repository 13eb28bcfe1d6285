using System;
using System.Windows.Forms;
using ATV71Dtm.Drive.DeviceServices.Common.Tools;
using ATV71FactorySettings.Properties;
using ArchitectureLayer.Architecture;
using DD.FM.Architecture;
using GUILibraryInterfaces.Common;
using GUILibraryInterfaces.DialogBox;

namespace ATV71FactorySettings
{
    /// <summary>
    /// Class defining the dialog box associated with the factory settings feature.
    /// </summary>
    public partial class ATV71FactorySettingsMainPanel : PSDialogBoxStandard
    {
        #region Constants

        /// <summary>
        /// Path of the brick containing the Factory Setting dialog box information.
        /// </summary>
        private const string cFunctionManagerBrickPath = @"{0}#FunctionModule#FunctionModule.DD.UserFunctions";

        /// <summary>
        /// Text shown to the user.
        /// </summary>
        private const string ASK_FOR_FACTORY_SETTINGS = "This action resets all parameters with factory settings values. Are you sure you want to continue?";

        /// <summary>
        /// The fact index for the macro configuration factory setting.
        /// </summary>
        private const int _FactorySettingsTypeMacroConfigurationIndex = 0;

        /// <summary>
        /// The fact index for backup file1 factory setting
        /// </summary>
        private const int _FactorySettingsTypeBackupFile1Index = 1;

        /// <summary>
        /// The fact index for backup file two factory setting
        /// </summary>
        private const int _FactorySettingsTypeBackupFile2Index = 2;

        /// <summary>
        /// The backup index for backup file one.
        /// </summary>
        private const int _BackupBackupFile1Index = 0;

        /// <summary>
        /// The backup index for backup file two.
        /// </summary>
        private const int _BackupBackupFile2Index = 1;

        /// <summary>
        /// Message catalog ID
        /// </summary>
        public const string cAskForFactorySettingsId = "AskForFactorySettingsId";

        #endregion Constants

        #region Members
        /// <summary>
        /// Holds the index for the backup file one relevant to the active configuration.
        /// </summary>
        private ATV71FactorySettingsOptions.eBackupChoice backupBackupFile1Configuration;

        /// <summary>
        /// Holds the index for the backup file two relevant to the active configuration.
        /// </summary>
        private ATV71FactorySettingsOptions.eBackupChoice backupBackupFile2Configuration;

        #endregion Members

        #region cTor

        public ATV71FactorySettingsMainPanel()
        {
            InitializeComponent();
            Title = Resources.FACTORY_SETTINGS_DIALOG_TITLE;
            // Evaluated before BuildLayout fills the combos, so the type combo still has index -1
            // and OK starts out disabled even though "all parameters" and factory settings are
            // checked by default.
            CommandBar.buttonOK.Enabled = CheckOptionSelection();
        }

        #endregion cTor

        #region Private Methods

        /// <summary>
        /// Activates or not the backup file selection.
        /// </summary>
        /// <param name="state">Activation state</param>
        protected void ActivateBackupFile(bool state)
        {
            gbBackupFileSelection.Enabled = state;
            // Both the group box and the combo are toggled; FSOUpdate tests the combo's own
            // Enabled flag, so it is the combo's state that matters.
            cbBackupFileSelection.Enabled = state;
        }

        /// <summary>
        /// Activates or not the available parameter selections.
        /// </summary>
        /// <param name="state">Activation state</param>
        protected void ActivateConcernedParameters(bool state)
        {
            cbAllParameters.Enabled = state;
            cbDriveConfiguration.Enabled = state;
            cbSettings.Enabled = state;
            cbMotorControl.Enabled = state;
            cbCommunication.Enabled = state;
            cbProgCard.Enabled = state;
            cbMonitoring.Enabled = state;
            cbDisplayConfiguration.Enabled = state;
            // The individual boxes are toggled as well as the group, so their own Enabled state
            // stays consistent with the group's.
            gbConcernedParameters.Enabled = state;
        }

        /// <summary>
        /// Activates or not the factory setting type selection
        /// </summary>
        /// <param name="state">Activation state</param>
        protected void ActivateFSTypeSelection(bool state)
        {
            gbFSTypeSelection.Enabled = state;
            cbFactorySettingsType.Enabled = state;
        }

        protected void InitializeComBoBox()
        {
            cbFactorySettingsType.Items.Clear();
            cbBackupFileSelection.Items.Clear();
            // In multi-configuration mode only the macro configuration can be a reset source, and
            // the two backup slots offered are the configurations other than the active one. For
            // example, with CONFIGURATION_2 active, slot 0 maps to bcConfiguration0 and slot 1 to
            // bcConfiguration2.
            if (ReferenceKeeperFSOption.IsInMultiConf)
            {
                cbFactorySettingsType.Items.Insert(0, Resources.TYPE_MACRO_CONFIGURATION);
                if (ReferenceKeeperFSOption.ActiveConf == ConfigurationTools.ConfigurationId.CONFIGURATION_1)
                {
                    cbBackupFileSelection.Items.Insert(0, Resources.BACKUP_CONFIGURATION_1);
                    cbBackupFileSelection.Items.Insert(1, Resources.BACKUP_CONFIGURATION_2);

                    // These fields map combo index 0 and 1 to the real configuration;
                    // SetBcBackupChoice reads them, so they must be set whenever the combo is
                    // filled.
                    backupBackupFile1Configuration = ATV71FactorySettingsOptions.eBackupChoice.bcConfiguration1;
                    backupBackupFile2Configuration = ATV71FactorySettingsOptions.eBackupChoice.bcConfiguration2;
                }

                if (ReferenceKeeperFSOption.ActiveConf == ConfigurationTools.ConfigurationId.CONFIGURATION_2)
                {
                    cbBackupFileSelection.Items.Insert(0, Resources.BACKUP_CONFIGURATION_0);
                    cbBackupFileSelection.Items.Insert(1, Resources.BACKUP_CONFIGURATION_2);

                    backupBackupFile1Configuration = ATV71FactorySettingsOptions.eBackupChoice.bcConfiguration0;
                    backupBackupFile2Configuration = ATV71FactorySettingsOptions.eBackupChoice.bcConfiguration2;

                }

                if (ReferenceKeeperFSOption.ActiveConf == ConfigurationTools.ConfigurationId.CONFIGURATION_3)
                {
                    cbBackupFileSelection.Items.Insert(0, Resources.BACKUP_CONFIGURATION_0);
                    cbBackupFileSelection.Items.Insert(1, Resources.BACKUP_CONFIGURATION_1);

                    backupBackupFile1Configuration = ATV71FactorySettingsOptions.eBackupChoice.bcConfiguration0;
                    backupBackupFile2Configuration = ATV71FactorySettingsOptions.eBackupChoice.bcConfiguration1;
                }
            }
            else
            {
                cbFactorySettingsType.Items.Insert(0, Resources.TYPE_MACRO_CONFIGURATION);
                cbFactorySettingsType.Items.Insert(1, Resources.TYPE_CONFIGURATION_1);
                cbFactorySettingsType.Items.Insert(2, Resources.TYPE_CONFIGURATION_2);

                cbBackupFileSelection.Items.Insert(0, Resources.BACKUP_CONFIGURATION_1);
                cbBackupFileSelection.Items.Insert(1, Resources.BACKUP_CONFIGURATION_2);

                backupBackupFile1Configuration = ATV71FactorySettingsOptions.eBackupChoice.bcConfiguration1;
                backupBackupFile2Configuration = ATV71FactorySettingsOptions.eBackupChoice.bcConfiguration2;
            }

            // Setting the index raises SelectedIndexChanged, which writes FstFactorySettingsType
            // into the shared options right away.
            cbFactorySettingsType.SelectedIndex = 0;
            // The backup combo is filled only for CONFIGURATION_1, CONFIGURATION_2 and
            // CONFIGURATION_3 in multi-configuration mode, so for NONE it is empty and setting
            // index 0 would throw; it stays at -1 in that case.
            if (!ReferenceKeeperFSOption.IsInMultiConf || ReferenceKeeperFSOption.ActiveConf != ConfigurationTools.ConfigurationId.NONE)
            {
                cbBackupFileSelection.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Check if an option is selected.
        /// </summary>
        /// <returns> true if at least an option is selected, false otherwise </returns>
        protected bool CheckOptionSelection()
        {
            //checks general action selection
            if (!rbFactorySettingsSelection.Checked && !rbSaveConfigurationSelection.Checked)
            {
                return false;
            }

            //checks factory settings selection
            if (rbFactorySettingsSelection.Checked)
            {
                if (!cbAllParameters.Checked && !cbDisplayConfiguration.Checked && !cbCommunication.Checked &&
                    !cbDriveConfiguration.Checked && !cbMonitoring.Checked && !cbMotorControl.Checked &&
                    !cbProgCard.Checked && !cbSettings.Checked)
                {
                    return false;
                }

                if (cbFactorySettingsType.SelectedIndex == -1)
                {
                    return false;
                }
            }

            //Checks backup selection
            if (rbSaveConfigurationSelection.Checked && cbBackupFileSelection.SelectedIndex == -1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Updates the factory settings options.
        /// </summary>
        /// <returns> true if the options have been updated, false otherwise </returns>
        protected bool FSOUpdate()
        {
            bool res = true;

            //update general action selection
            if (rbFactorySettingsSelection.Checked)
            {
                ReferenceKeeperFSOption.Action = ATV71FactorySettingsOptions.eChosenAction.caFactorySettingsChoice;
            }
            else if (rbSaveConfigurationSelection.Checked)
            {
                ReferenceKeeperFSOption.Action = ATV71FactorySettingsOptions.eChosenAction.caSaveConfigurationChoice;
            }

            //update parameters to be reset
            ReferenceKeeperFSOption.CpConcernedParameters = ATV71FactorySettingsOptions.eConcernedParameters.cpNone;
            // The mask is rebuilt from scratch from the checkboxes, so whatever the CheckedChanged
            // handlers built up incrementally is replaced at validation.
            if (cbAllParameters.Checked)
            {
                ReferenceKeeperFSOption.CpConcernedParameters |= ATV71FactorySettingsOptions.eConcernedParameters.cpAllParameters;
            }

            if (cbDisplayConfiguration.Checked)
            {
                ReferenceKeeperFSOption.CpConcernedParameters |= ATV71FactorySettingsOptions.eConcernedParameters.cpDisplayConf;
            }

            if (cbCommunication.Checked)
            {
                ReferenceKeeperFSOption.CpConcernedParameters |= ATV71FactorySettingsOptions.eConcernedParameters.cpCommunication;
            }

            if (cbDriveConfiguration.Checked)
            {
                ReferenceKeeperFSOption.CpConcernedParameters |= ATV71FactorySettingsOptions.eConcernedParameters.cpDriveConf;
            }

            if (cbMonitoring.Checked)
            {
                ReferenceKeeperFSOption.CpConcernedParameters |= ATV71FactorySettingsOptions.eConcernedParameters.cpMonitoring;
            }

            if (cbMotorControl.Checked)
            {
                ReferenceKeeperFSOption.CpConcernedParameters |= ATV71FactorySettingsOptions.eConcernedParameters.cpMotorControl;
            }

            if (cbProgCard.Checked)
            {
                ReferenceKeeperFSOption.CpConcernedParameters |= ATV71FactorySettingsOptions.eConcernedParameters.cpProgrammableCard;
            }

            if (cbSettings.Checked)
            {
                ReferenceKeeperFSOption.CpConcernedParameters |= ATV71FactorySettingsOptions.eConcernedParameters.cpSettings;
            }

            //updates factory settings type selection
            if (cbFactorySettingsType.Enabled)
            {
                // The choice between source type and backup slot rests on which combo is enabled,
                // not on the radio buttons; the save radio button disables the type combo, so the
                // backup branch is taken only in save mode.
                SetFstFactorySettingsType(cbFactorySettingsType.SelectedIndex);
            }
            else if (cbBackupFileSelection.Enabled)  //updates backup choice
            {
                SetBcBackupChoice(cbBackupFileSelection.SelectedIndex);
            }
            else
            {
                // Both combos are disabled only if neither action enabled one, and false then
                // stops the dialog from validating.
                res = false;
            }

            return res;
        }

        /// <summary>
        /// Sets the factory setting type matching the given combo box index.
        /// </summary>
        private void SetFstFactorySettingsType(int comboBoxIndex)
        {
           // Reset to fstNone first, so an index outside 0..2, including -1 for no selection,
           // leaves no stale type behind.
           ReferenceKeeperFSOption.FstFactorySettingsType = ATV71FactorySettingsOptions.eFactorySettingsType.fstNone;
            switch (comboBoxIndex)
            {
                // Indices 1 and 2 exist only when not in multi-configuration mode, where the type
                // combo holds just the macro entry.
                case _FactorySettingsTypeMacroConfigurationIndex:
                    ReferenceKeeperFSOption.FstFactorySettingsType = ATV71FactorySettingsOptions.eFactorySettingsType.fstMacroConf;
                    break;
                case _FactorySettingsTypeBackupFile1Index:
                    ReferenceKeeperFSOption.FstFactorySettingsType = ATV71FactorySettingsOptions.eFactorySettingsType.fstConfiguration1;
                    break;
                case _FactorySettingsTypeBackupFile2Index:
                    ReferenceKeeperFSOption.FstFactorySettingsType = ATV71FactorySettingsOptions.eFactorySettingsType.fstConfiguration2;
                    break;
            }
        }

        /// <summary>
        /// Sets the backup choice to the given backup file index.
        /// </summary>
        private void SetBcBackupChoice(int comboBoxIndex)
        {
            // Reset to bcNone first, so -1 or any index other than 0 and 1 clears the backup
            // choice.
            ReferenceKeeperFSOption.BcBackupChoice = ATV71FactorySettingsOptions.eBackupChoice.bcNone;
            switch (comboBoxIndex)
            {
                case _BackupBackupFile1Index:
                    ReferenceKeeperFSOption.BcBackupChoice = backupBackupFile1Configuration;
                    break;
                case _BackupBackupFile2Index:
                    ReferenceKeeperFSOption.BcBackupChoice = backupBackupFile2Configuration;
                    break;
            }
        }

        #endregion Private Methods

        #region Protected Event Handler Methods

        /// <summary>
        /// Method invoked when the user cancels the modification.
        /// </summary>
        protected override void CancelOrCloseDialog()
        {
            Result[0] = (int)ModalResult.mrCancel;
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        /// <param name="context">The context to apply.</param>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            // The combos depend on the shared options, so they are filled here, after ShowModal
            // has set the options, rather than in the constructor.
            InitializeComBoBox();
            //Changes the OK button label.
            CommandBar.buttonOK.Text = Resources.FACTORY_SETTINGS_DIALOG_LAUNCH;
        }

        /// <summary>
        /// Method invoked when the user clicks on the help button.
        /// </summary>
        protected override void HelpDialog()
        {
            // Tag must be set before the help button is used, because a null Tag throws here.
            ShowHelp(Tag.ToString());
        }

        #endregion Protected Event Handler Methods

        /// <summary>
        /// Method invoked when the user clicks the OK button.
        /// </summary>
        protected override bool ValidateDialog()
        {
            // The OK result goes into Result only when the selection is complete, but FSOUpdate
            // still runs and its return value alone decides whether the dialog closes.
            if (CheckOptionSelection())
            {
                Result[0] = (int)ModalResult.mrOk;
            }

            return FSOUpdate();
        }

        #region Private Event Handler Methods

        /// <summary>
        /// Method invoked when the user clicks the factory settings radio button.
        /// </summary>
        private void rbFactorySettingsSelection_CheckedChanged(object sender, EventArgs e)
        {
            ReferenceKeeperFSOption.Action = ATV71FactorySettingsOptions.eChosenAction.caFactorySettingsChoice;
            ActivateBackupFile(false);
            // This enables buttonYes, while every other handler updates buttonOK.
            CommandBar.buttonYes.Enabled = CheckOptionSelection();
        }

        /// <summary>
        /// Method invoked when the user clicks the save configuration radio button.
        /// </summary>
        private void rbSaveConfigurationSelection_CheckedChanged(object sender, EventArgs e)
        {
            ReferenceKeeperFSOption.Action = ATV71FactorySettingsOptions.eChosenAction.caSaveConfigurationChoice;
            // Backup selection is turned on whenever this event fires, including when the button
            // is being unchecked; the factory-settings handler, which also fires on that switch,
            // then turns it off again.
            ActivateBackupFile(true);
            // CheckedChanged fires on both checking and unchecking, so the Checked test decides
            // which set of controls is enabled.
            if (rbSaveConfigurationSelection.Checked)
            {
                ActivateConcernedParameters(false);
                ActivateFSTypeSelection(false);
            }
            else
            {
                ActivateConcernedParameters(true);
                ActivateFSTypeSelection(true);
            }
            CommandBar.buttonOK.Enabled = CheckOptionSelection();
        }

        protected void UnCheckAllParameterSelection()
        {
            if (cbAllParameters.Checked)
            {
                cbDriveConfiguration.Checked = false;
                cbSettings.Checked = false;
                cbMotorControl.Checked = false;
                cbCommunication.Checked = false;
                cbProgCard.Checked = false;
                cbMonitoring.Checked = false;
                cbDisplayConfiguration.Checked = false;
            }
        }


        /// <summary>
        /// Method invoked when the user clicks the all parameters checkbox.
        /// </summary>
        private void cbAllParameters_CheckedChanged(object sender, EventArgs e)
        {
            if (cbAllParameters.Checked)
            {
                ReferenceKeeperFSOption.CpConcernedParameters |= ATV71FactorySettingsOptions.eConcernedParameters.cpAllParameters;
                // Checking "all" clears every specific group; those handlers see cbAllParameters
                // already checked but skip it because their own box is now unchecked, so there is
                // no recursion.
                UnCheckAllParameterSelection();
            }
            else
            {
                ReferenceKeeperFSOption.CpConcernedParameters &= ~ATV71FactorySettingsOptions.eConcernedParameters.cpAllParameters;
            }
            // Assigning cpNone when the mask already equals cpNone does not change the value.
            if (ReferenceKeeperFSOption.CpConcernedParameters == ATV71FactorySettingsOptions.eConcernedParameters.cpNone)
            {
                ReferenceKeeperFSOption.CpConcernedParameters = ATV71FactorySettingsOptions.eConcernedParameters.cpNone;
            }
            CommandBar.buttonOK.Enabled = CheckOptionSelection();
        }

        /// <summary>
        /// Method invoked when the user clicks the drive configuration checkbox.
        /// </summary>
        private void cbDriveConfiguration_CheckedChanged(object sender, EventArgs e)
        {
            if (cbDriveConfiguration.Checked)
            {
                ReferenceKeeperFSOption.CpConcernedParameters |= ATV71FactorySettingsOptions.eConcernedParameters.cpDriveConf;
                if (cbAllParameters.Checked)
                {
                    // Checking any specific group clears "all", which raises
                    // cbAllParameters_CheckedChanged and removes cpAllParameters from the mask,
                    // keeping "all" and the single groups mutually exclusive.
                    cbAllParameters.Checked = false;
                }
            }
            else
            {
                ReferenceKeeperFSOption.CpConcernedParameters &= ~ATV71FactorySettingsOptions.eConcernedParameters.cpDriveConf;
            }
            if (ReferenceKeeperFSOption.CpConcernedParameters == ATV71FactorySettingsOptions.eConcernedParameters.cpNone)
            {
                ReferenceKeeperFSOption.CpConcernedParameters = ATV71FactorySettingsOptions.eConcernedParameters.cpNone;
            }
            CommandBar.buttonOK.Enabled = CheckOptionSelection();
        }

        /// <summary>
        /// Method invoked when the user clicks the settings checkbox.
        /// </summary>
        private void cbSettings_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSettings.Checked)
            {
                ReferenceKeeperFSOption.CpConcernedParameters |= ATV71FactorySettingsOptions.eConcernedParameters.cpSettings;
                if (cbAllParameters.Checked)
                {
                    cbAllParameters.Checked = false;
                }
            }
            else
            {
                ReferenceKeeperFSOption.CpConcernedParameters &= ~ATV71FactorySettingsOptions.eConcernedParameters.cpSettings;
            }
            if (ReferenceKeeperFSOption.CpConcernedParameters == ATV71FactorySettingsOptions.eConcernedParameters.cpNone)
            {
                ReferenceKeeperFSOption.CpConcernedParameters = ATV71FactorySettingsOptions.eConcernedParameters.cpNone;
            }
            CommandBar.buttonOK.Enabled = CheckOptionSelection();
        }

        /// <summary>
        /// Method invoked when the user clicks the motor control checkbox.
        /// </summary>
        private void cbMotorControl_CheckedChanged(object sender, EventArgs e)
        {
            if (cbMotorControl.Checked)
            {
                ReferenceKeeperFSOption.CpConcernedParameters |= ATV71FactorySettingsOptions.eConcernedParameters.cpMotorControl;
                if (cbAllParameters.Checked)
                {
                    cbAllParameters.Checked = false;
                }
            }
            else
            {
                ReferenceKeeperFSOption.CpConcernedParameters &= ~ATV71FactorySettingsOptions.eConcernedParameters.cpMotorControl;
            }
            if (ReferenceKeeperFSOption.CpConcernedParameters == ATV71FactorySettingsOptions.eConcernedParameters.cpNone)
            {
                ReferenceKeeperFSOption.CpConcernedParameters = ATV71FactorySettingsOptions.eConcernedParameters.cpNone;
            }
            CommandBar.buttonOK.Enabled = CheckOptionSelection();
        }

        /// <summary>
        /// Method invoked when the user clicks the communication checkbox.
        /// </summary>
        private void cbCommunication_CheckedChanged(object sender, EventArgs e)
        {
            if (cbCommunication.Checked)
            {
                ReferenceKeeperFSOption.CpConcernedParameters |= ATV71FactorySettingsOptions.eConcernedParameters.cpCommunication;
                if (cbAllParameters.Checked)
                {
                    cbAllParameters.Checked = false;
                }
            }
            else
            {
                ReferenceKeeperFSOption.CpConcernedParameters &= ~ATV71FactorySettingsOptions.eConcernedParameters.cpCommunication;
            }
            if (ReferenceKeeperFSOption.CpConcernedParameters == ATV71FactorySettingsOptions.eConcernedParameters.cpNone)
            {
                ReferenceKeeperFSOption.CpConcernedParameters = ATV71FactorySettingsOptions.eConcernedParameters.cpNone;
            }
            CommandBar.buttonOK.Enabled = CheckOptionSelection();
        }

        /// <summary>
        /// Method invoked when the user clicks the programmable card checkbox.
        /// </summary>
        private void cbProgCard_CheckedChanged(object sender, EventArgs e)
        {
            if (cbProgCard.Checked)
            {
                ReferenceKeeperFSOption.CpConcernedParameters |= ATV71FactorySettingsOptions.eConcernedParameters.cpProgrammableCard;
                if (cbAllParameters.Checked)
                {
                    cbAllParameters.Checked = false;
                }
            }
            else
            {
                ReferenceKeeperFSOption.CpConcernedParameters &= ~ATV71FactorySettingsOptions.eConcernedParameters.cpProgrammableCard;
            }
            if (ReferenceKeeperFSOption.CpConcernedParameters == ATV71FactorySettingsOptions.eConcernedParameters.cpNone)
            {
                ReferenceKeeperFSOption.CpConcernedParameters = ATV71FactorySettingsOptions.eConcernedParameters.cpNone;
            }
            CommandBar.buttonOK.Enabled = CheckOptionSelection();
        }

        /// <summary>
        /// Method invoked when the user clicks the monitoring checkbox.
        /// </summary>
        private void cbMonitoring_CheckedChanged(object sender, EventArgs e)
        {
            if (cbMonitoring.Checked)
            {
                ReferenceKeeperFSOption.CpConcernedParameters |= ATV71FactorySettingsOptions.eConcernedParameters.cpMonitoring;
                if (cbAllParameters.Checked)
                {
                    cbAllParameters.Checked = false;
                }
            }
            else
            {
                ReferenceKeeperFSOption.CpConcernedParameters &= ~ATV71FactorySettingsOptions.eConcernedParameters.cpMonitoring;
            }
            // Unlike the other group handlers, this one has no cpNone comparison; that step
            // changes nothing anyway.
            CommandBar.buttonOK.Enabled = CheckOptionSelection();
        }

        /// <summary>
        /// Method invoked when the user clicks the display configuration checkbox.
        /// </summary>
        private void cbDisplayConfiguration_CheckedChanged(object sender, EventArgs e)
        {
            if (cbDisplayConfiguration.Checked)
            {
                ReferenceKeeperFSOption.CpConcernedParameters |= ATV71FactorySettingsOptions.eConcernedParameters.cpDisplayConf;
                if (cbAllParameters.Checked)
                {
                    cbAllParameters.Checked = false;
                }
            }
            else
            {
                ReferenceKeeperFSOption.CpConcernedParameters &= ~ATV71FactorySettingsOptions.eConcernedParameters.cpDisplayConf;
            }
            if (ReferenceKeeperFSOption.CpConcernedParameters == ATV71FactorySettingsOptions.eConcernedParameters.cpNone)
            {
                ReferenceKeeperFSOption.CpConcernedParameters = ATV71FactorySettingsOptions.eConcernedParameters.cpNone;
            }
            CommandBar.buttonOK.Enabled = CheckOptionSelection();
        }

        /// <summary>
        /// Method invoked when the user selects an item in the combobox containing the type of factory settings.
        /// </summary>
        private void cbFactorySettingsType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetFstFactorySettingsType(cbFactorySettingsType.SelectedIndex);
            CommandBar.buttonOK.Enabled = CheckOptionSelection();
        }

        /// <summary>
        /// Method invoked when the user selects an item in the combobox containing the backup file selection.
        /// </summary>
        private void cbBackupFileSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetBcBackupChoice(cbBackupFileSelection.SelectedIndex);
            CommandBar.buttonOK.Enabled = CheckOptionSelection();
        }

        #endregion Private Event Handler Methods

        #region Public Methods

        public static ModalResult ShowModal(object[] userData, IKernel kernel)
        {
            // Cleared first so that when userData[0] is not an ATV71FactorySettingsOptions, the
            // field ends up null rather than still pointing at the previous call's options.
            ReferenceKeeperFSOption = null;
            ModalResult resModal = ModalResult.mrNone;

            ReferenceKeeperFSOption = userData[0] as ATV71FactorySettingsOptions;
            try
            {
                // The brick path is the domain id put into the {0} slot of
                // cFunctionManagerBrickPath, so a kernel whose domain has no such brick returns
                // mrNone without showing any dialog.
                var functionMgrBrick = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, kernel.DomainId));
                if (null != functionMgrBrick)
                {
                    // The dialog shares the userData array, so the panel's Result array, whose
                    // slot 0 the panel writes, comes back here as res[0].
                    object[] res = functionMgrBrick.DisplayComplexDialogBox(cAskForFactorySettingsId, userData);
                    if (null != res && res.Length > 0)
                    {
                        // An empty or null result keeps mrNone; only slot 0 is read, and it is
                        // cast straight to ModalResult.
                        resModal = (ModalResult)res[0];
                    }
                }
            }
            catch
            {
                // Any exception while finding the brick or showing the dialog, including a bad
                // cast of res[0], turns into mrError instead of propagating to the caller.
                resModal = ModalResult.mrError;
            }

            return resModal;
        }

        #endregion

        /// <summary>
        /// Static, so every panel instance shares the options object last passed to ShowModal;
        /// ShowModal must assign it before any panel method runs, or the handlers and FSOUpdate
        /// dereference null.
        /// </summary>
        private static ATV71FactorySettingsOptions ReferenceKeeperFSOption = null;

        private void ATV71FactorySettingsMainPanel_Enter(object sender, EventArgs e)
        {
            
        }

        
    }
}
