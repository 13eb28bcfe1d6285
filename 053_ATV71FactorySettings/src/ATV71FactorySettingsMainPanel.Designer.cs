namespace ATV71FactorySettings
{
    partial class ATV71FactorySettingsMainPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.Windows.Forms.GroupBox gbMain;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ATV71FactorySettings.ATV71FactorySettingsMainPanel));
			this.gbBackupFileSelection = new System.Windows.Forms.GroupBox();
			this.cbBackupFileSelection = new System.Windows.Forms.ComboBox();
			this.gbFSTypeSelection = new System.Windows.Forms.GroupBox();
			this.cbFactorySettingsType = new System.Windows.Forms.ComboBox();
			this.gbConcernedParameters = new System.Windows.Forms.GroupBox();
			this.cbDisplayConfiguration = new System.Windows.Forms.CheckBox();
			this.cbMonitoring = new System.Windows.Forms.CheckBox();
			this.cbProgCard = new System.Windows.Forms.CheckBox();
			this.cbCommunication = new System.Windows.Forms.CheckBox();
			this.cbMotorControl = new System.Windows.Forms.CheckBox();
			this.cbSettings = new System.Windows.Forms.CheckBox();
			this.cbDriveConfiguration = new System.Windows.Forms.CheckBox();
			this.cbAllParameters = new System.Windows.Forms.CheckBox();
			this.gbActionChoice = new System.Windows.Forms.GroupBox();
			this.rbSaveConfigurationSelection = new System.Windows.Forms.RadioButton();
			this.rbFactorySettingsSelection = new System.Windows.Forms.RadioButton();
			gbMain = new System.Windows.Forms.GroupBox();
			gbMain.SuspendLayout();
			this.gbBackupFileSelection.SuspendLayout();
			this.gbFSTypeSelection.SuspendLayout();
			this.gbConcernedParameters.SuspendLayout();
			this.gbActionChoice.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbMain
			// 
			gbMain.Controls.Add(this.gbBackupFileSelection);
			gbMain.Controls.Add(this.gbFSTypeSelection);
			gbMain.Controls.Add(this.gbConcernedParameters);
			gbMain.Controls.Add(this.gbActionChoice);
			resources.ApplyResources(gbMain, "gbMain");
			gbMain.Name = "gbMain";
			gbMain.TabStop = false;
			// 
			// gbBackupFileSelection
			// 
			this.gbBackupFileSelection.Controls.Add(this.cbBackupFileSelection);
			resources.ApplyResources(this.gbBackupFileSelection, "gbBackupFileSelection");
			this.gbBackupFileSelection.Name = "gbBackupFileSelection";
			this.gbBackupFileSelection.TabStop = false;
			// 
			// cbBackupFileSelection
			// 
			this.cbBackupFileSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cbBackupFileSelection, "cbBackupFileSelection");
			this.cbBackupFileSelection.FormattingEnabled = true;
			this.cbBackupFileSelection.Name = "cbBackupFileSelection";
			this.cbBackupFileSelection.SelectedIndexChanged += new System.EventHandler(this.cbBackupFileSelection_SelectedIndexChanged);
			// 
			// gbFSTypeSelection
			// 
			this.gbFSTypeSelection.Controls.Add(this.cbFactorySettingsType);
			resources.ApplyResources(this.gbFSTypeSelection, "gbFSTypeSelection");
			this.gbFSTypeSelection.Name = "gbFSTypeSelection";
			this.gbFSTypeSelection.TabStop = false;
			// 
			// cbFactorySettingsType
			// 
			this.cbFactorySettingsType.Cursor = System.Windows.Forms.Cursors.Default;
			this.cbFactorySettingsType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFactorySettingsType.FormattingEnabled = true;
			resources.ApplyResources(this.cbFactorySettingsType, "cbFactorySettingsType");
			this.cbFactorySettingsType.Name = "cbFactorySettingsType";
			this.cbFactorySettingsType.SelectedIndexChanged += new System.EventHandler(this.cbFactorySettingsType_SelectedIndexChanged);
			// 
			// gbConcernedParameters
			// 
			this.gbConcernedParameters.Controls.Add(this.cbDisplayConfiguration);
			this.gbConcernedParameters.Controls.Add(this.cbMonitoring);
			this.gbConcernedParameters.Controls.Add(this.cbProgCard);
			this.gbConcernedParameters.Controls.Add(this.cbCommunication);
			this.gbConcernedParameters.Controls.Add(this.cbMotorControl);
			this.gbConcernedParameters.Controls.Add(this.cbSettings);
			this.gbConcernedParameters.Controls.Add(this.cbDriveConfiguration);
			this.gbConcernedParameters.Controls.Add(this.cbAllParameters);
			resources.ApplyResources(this.gbConcernedParameters, "gbConcernedParameters");
			this.gbConcernedParameters.Name = "gbConcernedParameters";
			this.gbConcernedParameters.TabStop = false;
			// 
			// cbDisplayConfiguration
			// 
			resources.ApplyResources(this.cbDisplayConfiguration, "cbDisplayConfiguration");
			this.cbDisplayConfiguration.Name = "cbDisplayConfiguration";
			this.cbDisplayConfiguration.UseVisualStyleBackColor = true;
			this.cbDisplayConfiguration.CheckedChanged += new System.EventHandler(this.cbDisplayConfiguration_CheckedChanged);
			// 
			// cbMonitoring
			// 
			resources.ApplyResources(this.cbMonitoring, "cbMonitoring");
			this.cbMonitoring.Name = "cbMonitoring";
			this.cbMonitoring.UseVisualStyleBackColor = true;
			this.cbMonitoring.CheckedChanged += new System.EventHandler(this.cbMonitoring_CheckedChanged);
			// 
			// cbProgCard
			// 
			resources.ApplyResources(this.cbProgCard, "cbProgCard");
			this.cbProgCard.Name = "cbProgCard";
			this.cbProgCard.UseVisualStyleBackColor = true;
			this.cbProgCard.CheckedChanged += new System.EventHandler(this.cbProgCard_CheckedChanged);
			// 
			// cbCommunication
			// 
			resources.ApplyResources(this.cbCommunication, "cbCommunication");
			this.cbCommunication.Name = "cbCommunication";
			this.cbCommunication.UseVisualStyleBackColor = true;
			this.cbCommunication.CheckedChanged += new System.EventHandler(this.cbCommunication_CheckedChanged);
			// 
			// cbMotorControl
			// 
			resources.ApplyResources(this.cbMotorControl, "cbMotorControl");
			this.cbMotorControl.Name = "cbMotorControl";
			this.cbMotorControl.UseVisualStyleBackColor = true;
			this.cbMotorControl.CheckedChanged += new System.EventHandler(this.cbMotorControl_CheckedChanged);
			// 
			// cbSettings
			// 
			resources.ApplyResources(this.cbSettings, "cbSettings");
			this.cbSettings.Name = "cbSettings";
			this.cbSettings.UseVisualStyleBackColor = true;
			this.cbSettings.CheckedChanged += new System.EventHandler(this.cbSettings_CheckedChanged);
			// 
			// cbDriveConfiguration
			// 
			resources.ApplyResources(this.cbDriveConfiguration, "cbDriveConfiguration");
			this.cbDriveConfiguration.Name = "cbDriveConfiguration";
			this.cbDriveConfiguration.UseVisualStyleBackColor = true;
			this.cbDriveConfiguration.CheckedChanged += new System.EventHandler(this.cbDriveConfiguration_CheckedChanged);
			// 
			// cbAllParameters
			// 
			resources.ApplyResources(this.cbAllParameters, "cbAllParameters");
			this.cbAllParameters.Checked = true;
			this.cbAllParameters.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbAllParameters.Name = "cbAllParameters";
			this.cbAllParameters.UseVisualStyleBackColor = true;
			this.cbAllParameters.CheckedChanged += new System.EventHandler(this.cbAllParameters_CheckedChanged);
			// 
			// gbActionChoice
			// 
			this.gbActionChoice.Controls.Add(this.rbSaveConfigurationSelection);
			this.gbActionChoice.Controls.Add(this.rbFactorySettingsSelection);
			resources.ApplyResources(this.gbActionChoice, "gbActionChoice");
			this.gbActionChoice.Name = "gbActionChoice";
			this.gbActionChoice.TabStop = false;
			// 
			// rbSaveConfigurationSelection
			// 
			resources.ApplyResources(this.rbSaveConfigurationSelection, "rbSaveConfigurationSelection");
			this.rbSaveConfigurationSelection.Name = "rbSaveConfigurationSelection";
			this.rbSaveConfigurationSelection.UseVisualStyleBackColor = true;
			this.rbSaveConfigurationSelection.CheckedChanged += new System.EventHandler(this.rbSaveConfigurationSelection_CheckedChanged);
			// 
			// rbFactorySettingsSelection
			// 
			resources.ApplyResources(this.rbFactorySettingsSelection, "rbFactorySettingsSelection");
			this.rbFactorySettingsSelection.Checked = true;
			this.rbFactorySettingsSelection.Name = "rbFactorySettingsSelection";
			this.rbFactorySettingsSelection.TabStop = true;
			this.rbFactorySettingsSelection.UseVisualStyleBackColor = true;
			this.rbFactorySettingsSelection.CheckedChanged += new System.EventHandler(this.rbFactorySettingsSelection_CheckedChanged);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(gbMain);
			this.Name = "ATV71FactorySettingsMainPanel";
			this.PSBackColor.AttributeName = "";
			this.PSBackColor.AttributeType = "";
			this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
			this.PSVisible.AttributeName = "";
			this.PSVisible.AttributeType = "";
			this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
			this.PSWidgetIdentifer.AttributeName = "";
			this.PSWidgetIdentifer.AttributeType = "";
			this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
			this.Enter += new System.EventHandler(this.ATV71FactorySettingsMainPanel_Enter);
			this.Controls.SetChildIndex(gbMain, 0);
			gbMain.ResumeLayout(false);
			this.gbBackupFileSelection.ResumeLayout(false);
			this.gbFSTypeSelection.ResumeLayout(false);
			this.gbConcernedParameters.ResumeLayout(false);
			this.gbConcernedParameters.PerformLayout();
			this.gbActionChoice.ResumeLayout(false);
			this.gbActionChoice.PerformLayout();
			this.ResumeLayout(false);

        }

        #endregion

		private System.Windows.Forms.GroupBox gbActionChoice;
		private System.Windows.Forms.GroupBox gbConcernedParameters;
		private System.Windows.Forms.RadioButton rbSaveConfigurationSelection;
		private System.Windows.Forms.RadioButton rbFactorySettingsSelection;
		private System.Windows.Forms.GroupBox gbFSTypeSelection;
		private System.Windows.Forms.GroupBox gbBackupFileSelection;
		private System.Windows.Forms.CheckBox cbDisplayConfiguration;
		private System.Windows.Forms.CheckBox cbMonitoring;
		private System.Windows.Forms.CheckBox cbProgCard;
		private System.Windows.Forms.CheckBox cbCommunication;
		private System.Windows.Forms.CheckBox cbMotorControl;
		private System.Windows.Forms.CheckBox cbSettings;
		private System.Windows.Forms.CheckBox cbDriveConfiguration;
		private System.Windows.Forms.CheckBox cbAllParameters;
		private System.Windows.Forms.ComboBox cbBackupFileSelection;
		private System.Windows.Forms.ComboBox cbFactorySettingsType;
    }
}
