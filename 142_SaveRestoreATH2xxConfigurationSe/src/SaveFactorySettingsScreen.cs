using System;
using System.Drawing;
using ArchitectureLayer.Architecture;
using DD.FM;
using DD.FM.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;
using SaveRestoreATH2xxConfigurationService.Properties;
using ATH2xxFactorySettings;
using FactorySettingsMode = ATH2xxFactorySettings.CommunicationUtilities.FactorySettingsMode;

namespace SaveRestoreATH2xxConfigurationService.src
{
    /// <summary>
    /// Class for allowing save configuration 'name 1' or 'name 2'
    /// </summary>
    public class SaveFactorySettingsScreen : PSDialogBoxStandard
    {
        /// <summary>
        /// results of this popup
        /// </summary>
        public enum ModalResult
        {
            /// <summary>
            /// Cancel the choice
            /// </summary>
            mrCancel,

            /// <summary>
            /// Accept the choice
            /// </summary>
            mrOk,

            /// <summary>
            /// Display the help of this screen
            /// </summary>
            mrHelp,

            /// <summary>
            /// No choice
            /// </summary>
            mrNone,

            /// <summary>
            /// Error reading the variant
            /// </summary>
            mrError,

            /// <summary>
            /// Cancel the choice, screen was displayed as a menu
            /// </summary>
            mrCancelConfirm,
        }
        /// <summary>
        /// Identifier of the dialog box to be displayed
        /// </summary>
        public const string cSaveFactorySettingsId = "SaveFactorySettingsId";
        /// <summary>
        /// Function manager brick path
        /// </summary>
        const string cFunctionManagerBrickPath = "ATH2xx#FunctionModule#FunctionModule.DD.UserFunctions";
        const string BRICK_PATH = "ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// Relative path of model's brick
        /// </summary>
        const string MODEL_PATH = "ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel";

        /// <summary>
        /// Designer components
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// configuration 1 choice
        /// </summary>
        private RadioButton radioButton1;
        /// <summary>
        /// configuration 2 choice
        /// </summary>
        private RadioButton radioButton2;

        /// <summary>
        /// configuration 1 or configuration 2 for save configuration at device
        /// </summary>
        public enum storageConfiguration
        {
            /// <summary>
            /// The service reads the static checkedConf after the dialog closes. Radio button 1
            /// maps to conf1, and any other choice maps to conf2.
            /// </summary>
            conf1,
            conf2
        }
        /// <summary>
        /// store configuraton choice
        /// </summary>
        public static storageConfiguration checkedConf = storageConfiguration.conf1;

        /// <summary>
        /// mode of factory setting device(Oem or customer)
        /// </summary>
        public static FactorySettingsMode factorySettingsMode = FactorySettingsMode.FactorySettingsModeOEM;
        
        /// <summary>
        /// configuration 1 name
        /// </summary>
        private static IAttribute confName1 = null;
        /// <summary>
        /// configuration 2 name
        /// </summary>
        private static IAttribute confName2 = null;
        /// <summary>
        /// configuration mode attribute
        /// </summary>
        public static IAttribute confMode = null;
        /// <summary>
        /// parameter provider
        /// </summary>
        private static ParametersManagerBrick provider = null;
        #region Public methods
        /// <summary>
        /// Show modal dialog box
        /// </summary>
        /// <param name="kernel_m">Kernel</param>
        /// <param name="userData">User data</param>
        /// <returns>Modal result</returns>
        public static  ModalResult ShowModal(FactorySettingsMode factorySettingMode , IKernel kernel_m, object[] userData)
        {
            // Stays mrNone when there is no function manager or the dialog returns an empty
            // result.
            ModalResult modalResult = ModalResult.mrNone;

            try
            {
                // The statics are filled before the dialog is shown because SetUserData reads
                // them. They are shared by every instance.
                FunctionsManagerBrick functionsManager = kernel_m.ElementsProvider.GetElement<FunctionsManagerBrick>(cFunctionManagerBrickPath);
                // A missing provider throws here, and the exception ends up as mrError.
                provider = kernel_m.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);
                confName1 = provider.parameterManagerPort.GetModel("DeviceParameters").GetConfiguration("CfgConfigNameZoneVar").GetParameter("ConfigurationName").GetAttribute("ConfName1");
                confName2 = provider.parameterManagerPort.GetModel("DeviceParameters").GetConfiguration("CfgConfigNameZoneVar").GetParameter("ConfigurationName").GetAttribute("ConfName2");
                confMode = provider.parameterManagerPort.GetModel("DeviceParameters").GetConfiguration("ConfModeInfo").GetParameter("CONFMODE").GetAttribute("Value");
                factorySettingsMode = factorySettingMode;
                if (functionsManager != null)
                {
                    // Display the complex dialogbox
                    object[] ret = functionsManager.DisplayComplexDialogBox(SaveFactorySettingsScreen.cSaveFactorySettingsId, userData);
                    if ((ret != null) && (ret.Length > 0))
                    {
                        // ValidateDialog stores an int. A boxed int unboxes to this int-based
                        // enum.
                        modalResult = (ModalResult)ret[0];
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, including a dialog that could not be built, becomes mrError. The
                // caller treats mrError as no save.
                modalResult = ModalResult.mrError;
            }
            return modalResult;
        }
        #endregion
        
        #region UserScreen implementation
        /// <summary>
        /// Constructor
        /// </summary>
        public SaveFactorySettingsScreen()
        {
            // The screen fills its parent container.
            InitializeComponent();
            // Fill the parent
            this.Dock = DockStyle.Fill;
            // Manage the help topic
            this.CommandBar.buttonHelp.Click += new System.EventHandler(buttonHelp_Click);
        }
        /// <summary>
        /// Action when help button is clicked
        /// </summary>
        /// <param name="sender">Button on clicked</param>
        /// <param name="e">Event arguments</param>
        void buttonHelp_Click(object sender, EventArgs e)
        {
            // Tag holds the help topic. A null Tag throws here.
            this.ShowHelp(this.Tag.ToString());
        }
        /// <summary>
        /// Called when OK button is clicked (called by parent panel).
        /// </summary>
        /// <returns>Validate the dialog box</returns>
        protected override bool ValidateDialog()
        {
            Result[0] = (int)ModalResult.mrOk;
            // radioButton1 starts checked, so conf1 is the default when the user does not change
            // the choice.
            if (this.radioButton1.Checked)
            {
                checkedConf = storageConfiguration.conf1;
            }
            else
            {
                checkedConf = storageConfiguration.conf2;
            }
            return true;
        }
        /// <summary>
        /// Called when cancel button is clicked (called by parent panel).
        /// </summary>
        protected override void CancelOrCloseDialog()
        {
            Result[0] = (int)ModalResult.mrCancel;
        }
        /// <summary>
        /// Display all the elements with the specific user data
        /// </summary>
        /// <param name="userData">User data</param>
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            // Depends on ShowModal having filled confName1 and confName2 first.
            radioButton1.Text = Resources.StoreInfo + " " + confName1.AsString() ;
            radioButton2.Text = Resources.StoreInfo + " " + confName2.AsString();
            // OK is switched only in SINGLE mode. Other modes and LimitedCUS keep the button's
            // current state.
            if (confMode.AsString() == "SINGLE")
            {
                switch (factorySettingsMode)
                {
                    case FactorySettingsMode.FactorySettingsModeCustomer:
                        CommandBar.buttonOK.Enabled = true;
                        break;
                    case FactorySettingsMode.FactorySettingsModeOEM:
                        CommandBar.buttonOK.Enabled = false;
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Create and lay out the controls of the screen
        /// </summary>
        private void InitializeComponent()
        {
            this.radioButton1 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.SuspendLayout();
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new Point(142, 31);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(132, 17);
            this.radioButton1.TabIndex = 1;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Store in Configuration1";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new Point(142, 78);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(132, 17);
            this.radioButton2.TabIndex = 2;
            this.radioButton2.Text = "Store in Configuration2";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // SaveFactorySettingsScreen
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Name = "SaveFactorySettingsScreen";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.Size = new Size(428, 194);
            this.Controls.SetChildIndex(this.radioButton1, 0);
            this.Controls.SetChildIndex(this.radioButton2, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

}
