/*
 * Shows a dialog for choosing how the drive holds its settings (mono-configuration,
 * multi-configuration or multi-motor), which two allowed values act as switches, and names for
 * three configurations. The static ShowModal stores the device brick and protocols manager in
 * static fields, then asks the functions manager brick to open the dialog by its identifier and
 * returns the first result as a ModalResult. SetUserData receives an
 * ATV320MultiConfigurationOption, fills both combo boxes from its AllowedValues, and disables the
 * multi modes when the drive's RAM CGTY value reads "OEM". It then copies the option into the
 * controls. Radio and combo handlers recolour the panels and run CheckLiAssignment to enable or
 * disable OK. On OK, checkValidity writes the mode back to the option, sets the function service
 * flags while offline, writes CONFMODE and copies the names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ATV320MultiConfiguration;
using DD.FM;
using DD.FM.Architecture;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using static GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.DialogBox;
using ParametersManager.Valorizations.Attributes;
using ArchitectureLayer.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Model;
using ATH2xxDriveV1DeviceServices.Common;
using ATV320DriveV1DeviceServices.Common;

namespace ATV320MultiConfiguration
{
    /// <stereotype>blackbox</stereotype>
    public class ATV320MultiConfigurationScreen : PSDialogBoxStandard
    {
        #region Private variables
		/// <summary>
		/// Identifier that ShowModal passes to DisplayComplexDialogBox to choose this dialog.
		/// </summary>
		public const string cMultiConfId = "ATV320MultiConfId";
        /// <summary>
        /// Element path of the functions manager brick, used both to open this dialog and to show
        /// the error message box.
        /// </summary>
        private const string cFunctionManagerBrickPath = "ATV320#FunctionModule#FunctionModule.DD.UserFunctions";

        public const string _V2_7_VERSION = "V2.7IEXX";
        public const string _V3_3_VERSION = "V3.3IEXX";

        /// <summary>
        /// Title and single message line that CheckLiAssignment prepares when the two switch inputs
        /// collide.
        /// </summary>
        protected const string _ERROR_ASSIGNMENT_TITLE = "Li Assignment";
        protected const string _ERROR_ASSIGNMENT_1 = "Switched parameters are not valid.";

        /// <summary>
        /// Option object shared with the caller: SetUserData sets it, InitialiseDisplayFromValues
        /// reads it, and the combo handlers and checkValidity write to it, so the caller sees the
        /// user's choices through it.
        /// </summary>
        ATV320MultiConfigurationOption ReferenceKeeperMultiConfOption;
        private ParametersManagerBrick provider;
        /// <summary>
        /// Element path that SetConfMode uses to reach the CONFMODE value attribute.
        /// </summary>
        private const string MODEL_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// Environment model path read by GetBooleanConnexionAttribute; inside SetUserData, a local
        /// constant with the same name and a different path hides this one.
        /// </summary>
        private const string EnvironmentModel_PATH = "ATV320#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        public const string _ConfModeParameterManagerPath = "MDL#DeviceParameters|CFG#ConfModeInfo|PRM#CONFMODE|ATB#Value";
        private const string ATTRIBUTE_ENUM_YES = "YES";

        private const string ATTRIBUTE_ENUM_ONLINE = "ONLINE";
        /// <summary>
        /// Connection state saved by setEnabledStatus; the function service flags are changed only
        /// while this is false.
        /// </summary>
        bool m_IsConnected;
        private const string ATTRIBUTE_SYNCHRONIZED_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

        private const string ATTRIBUTE_CONNEXION_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value";

        /// <summary>
        /// Static, so ShowModal's assignment is shared by every instance and is replaced on each
        /// call.
        /// </summary>
        static RENLAVO.SysDev.Architecture.IDeviceBrick deviceBrick;
        static CheckForTransfertCompability checkForTransfertCompatibility;

        /// <summary>
        /// Device address passed to CheckForTransfertCompability.
        /// </summary>
        protected const byte deviceAddress = 0x01;

        private const string DOWNLOAD_DEVICE_SERVICE_ID = "DownloadDevice";
        private const string ACTION_ID = "DownloadDriveV1";

        /// <summary>
        /// Static connection objects set by ShowModal before the dialog is displayed.
        /// </summary>
        protected static IOCConnection iocConnection;
        protected static IProtocolsManagerPort protocolsManager;

        #endregion

        #region IO Manager function
        static private List<string> possibleLIAllowedValues = new List<string>();
        
        /// <summary>
        /// Fallback names used by SetConf1Name to SetConf3Name, by index 0 to 2, when the option
        /// holds a null name.
        /// </summary>
        private List<string> AvailableConfigurationNames = new List<string>
        {  "Conf0",
           "Conf1",
           "Conf2",
          };

        /// <summary>
        /// Number of allowed values, which bounds the matching loops in
        /// InitialiseDisplayFromValues; SetUserData sets it before those loops run.
        /// </summary>
        int liCount = 0;

        /// <summary>
        /// Filled only by a failed CheckLiAssignment and then shown by the combo handlers; both
        /// stay null until the first failed check.
        /// </summary>
        DD.FM.MsgConf msgSettings;
        List<string> messagesList;
        #endregion
        #region IO Manager screen method

        /// <summary>
        /// Constructor.
        /// </summary>
        public ATV320MultiConfigurationScreen()
        {
            // Controls must exist before the help button handler is attached below.
            InitializeComponent();
            Dock = DockStyle.Fill;

            CommandBar.buttonHelp.Click += new EventHandler(buttonHelp_Click);
        }

        /// <summary>
        /// Static entry point: it saves the connection objects for later use, then lets the
        /// functions manager brick create and display the dialog with userData.
        /// </summary>
        public static ModalResult ShowModal(IDeviceBrick m_DeviceBrick, IProtocolsManagerPort protocolsManagerFromService, object[] userData, IKernel kernel_m)
        {
            protocolsManager = protocolsManagerFromService;
            deviceBrick = m_DeviceBrick;
            // A new IOCConnection is built on each call from the brick and protocols manager just
            // stored.
            iocConnection = new IOCConnection(deviceBrick, protocolsManager);

            // Only a concrete DeviceBrick gets a compatibility checker; for other brick types the
            // static field is left as it was.
            RENLAVO.SysDev.Architecture.DeviceBrick device = deviceBrick as DeviceBrick;
            if (device != null)
            {
                checkForTransfertCompatibility = new CheckForTransfertCompability(device, deviceAddress, DOWNLOAD_DEVICE_SERVICE_ID);
            }

            // Stays mrNone when the functions manager brick is missing or the dialog returns an
            // empty or null array.
            ModalResult res = ModalResult.mrNone;
            
            FunctionsManagerBrick funcMgrBrick = kernel_m.ElementsProvider.GetElement<FunctionsManagerBrick>(cFunctionManagerBrickPath);
            if (funcMgrBrick != null)
            {
                object[] resIOManager = funcMgrBrick.DisplayComplexDialogBox(cMultiConfId, userData);
                if ((resIOManager != null) && (resIOManager.Length > 0))
                {
                    // The first element carries the modal result, for example the mrOk that
                    // ValidateDialog stores in Result[0].
                    res = (ModalResult)resIOManager[0];
                }
            }

            return res;
        }

        /// <summary>
        /// Init values user choice
        /// </summary>
        protected void InitialiseDisplayFromValues()
        {
            // Checking the single radio button first means the SelectedIndex changes that follow
            // fire handlers that skip storing, because those handlers act only in multi modes.
            if (ReferenceKeeperMultiConfOption.EctConfigurationType == ATV320MultiConfigurationOption.eConfigurationType.eSingle)
            {
                rbSingleConfiguration.Checked = true;
                cb1LiAssign.SelectedIndex = 0;
                cb2LiAssign.SelectedIndex = 0;
            }
            else if (ReferenceKeeperMultiConfOption.EctConfigurationType == ATV320MultiConfigurationOption.eConfigurationType.eMultiConf)
            {
                // Checking this button fires rbMultiConfigurations_CheckedChanged, which already
                // runs CheckLiAssignment against the stored switch values.
                rbMultiConfigurations.Checked = true;
            }
            else
            {
                rbMultiMotors.Checked = true;
            }

            // In the multi modes, each combo selects the first allowed value equal to the stored
            // switch; if nothing matches, the combo keeps whatever selection it already had.
            if (rbSingleConfiguration.Checked != true)
            {
                for (int i = 0; i < liCount; i++)
                {
                    if (ReferenceKeeperMultiConfOption.AllowedValues[i].Equals(ReferenceKeeperMultiConfOption.EpsParamSwitch1))
                    {
                        // Setting SelectedIndex fires cb1LiAssign_SelectedIndexChanged, which
                        // writes the same value back and checks the assignment again.
                        cb1LiAssign.SelectedIndex = i;
                        break;
                    }
                }
                for (int i = 0; i < liCount; i++)
                {
                    if (ReferenceKeeperMultiConfOption.AllowedValues[i].Equals(ReferenceKeeperMultiConfOption.EpsParamSwitch2))
                    {
                        cb2LiAssign.SelectedIndex = i;
                        break;
                    }
                }
            }

            // A null stored name falls back to Conf0, Conf1 or Conf2.
            SetConf1Name(ReferenceKeeperMultiConfOption.Conf1Name);
            SetConf2Name(ReferenceKeeperMultiConfOption.Conf2Name);
            SetConf3Name(ReferenceKeeperMultiConfOption.Conf3Name);
        }


        /// <summary>
        /// On click of ok button value should return.
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateDialog()
        {
			// Result[0] is set only when validation passes; a failed check returns false and
			// leaves Result untouched.
			if (checkValidity() == true)
            {
                Result[0] = (int)ModalResult.mrOk;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Get the user data and update the values.
        /// </summary>
        /// <param name="userData">User data.</param>
        public override void SetUserData(params object[] userData)
        {
            //SystemDeviceModule_Env------str_EnvCD.ParameterModel
            const string EnvironmentModel_PATH = "ATV320#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";
            //DEV_Drive---------SystemDeviceModule_CD.ParameterModel  
            const string Device_Model_Path = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel";
           
            // userData[0] must be the option object; `as` gives null for any other type.
            ReferenceKeeperMultiConfOption = userData[0] as ATV320MultiConfigurationOption;

            // The base class receives the option followed by this screen, in place of the caller's
            // array.
            userData = new object[] { ReferenceKeeperMultiConfOption, this };
            base.SetUserData(userData);

            // liCount must be set before InitialiseDisplayFromValues, which loops up to it.
            liCount = ReferenceKeeperMultiConfOption.AllowedValues.Count;

            ParametersManagerBrick node = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(EnvironmentModel_PATH);
            cb1LiAssign.Items.Clear();
            cb2LiAssign.Items.Clear();
            // Both combos get the same list in the same order, so an index in either combo maps
            // straight back to AllowedValues, as the selection handlers expect.
            foreach (string status in ReferenceKeeperMultiConfOption.AllowedValues)
            {
                cb1LiAssign.Items.Add(status);
                cb2LiAssign.Items.Add(status);
            }
            ParametersManagerBrick deviceParametersManagerBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(Device_Model_Path);
            IModel deviceModel = deviceParametersManagerBrick.GetModel("DeviceParameters");
            // Reads the Value of parameter CGTY in the RAM configuration of the device model.
            IAttribute em_configEnabledAttribute = deviceModel.GetConfiguration("RAM").GetParameter("CGTY").GetAttribute("Value");

            // With "OEM", only mono-configuration stays selectable by the user, though
            // InitialiseDisplayFromValues can still check a disabled button from code.
            if (em_configEnabledAttribute.AsString() == "OEM")
            {
                rbMultiConfigurations.Enabled = false;
                rbMultiMotors.Enabled = false;
            }
            else
            {
                rbMultiConfigurations.Enabled = true;
                rbMultiMotors.Enabled = true;
            }
            

            // Runs last so that the combo items and radio enablement are ready before selections
            // are applied.
            InitialiseDisplayFromValues();
        }

        /// <summary>
        /// disable/enable LI assignement if not useful
        /// </summary>
        /// <param name="state"></param>
        protected void isLiAssignable(bool state)
        {
            // Both switch combos are enabled or disabled together.
            cb1LiAssign.Enabled = state;
            cb2LiAssign.Enabled = state;
        }

        private void rbSingleConfiguration_CheckedChanged(object sender, EventArgs e)
        {
            // Mono mode disables the switch combos and greys panels 2, 3, 5 and 6; panel4 keeps
            // its current colour.
            isLiAssignable(false);

            panel2.BackColor = System.Drawing.Color.Gray;
            panel3.BackColor = System.Drawing.Color.Gray;
            panel5.BackColor = System.Drawing.Color.Gray;
            panel6.BackColor = System.Drawing.Color.Gray;

            return;

        }

        private void rbMultiConfigurations_CheckedChanged(object sender, EventArgs e)
        {
            isLiAssignable(true);

            // OK follows the current assignment, so identical switch values disable it as soon as
            // this mode is chosen.
            CommandBar.buttonOK.Enabled = CheckLiAssignment();

            // Colour scheme for multi-configuration; the multi-motor handler differs on panels 4,
            // 5 and 6.
            panel2.BackColor = System.Drawing.Color.Violet;
            panel3.BackColor = System.Drawing.Color.Pink;
            panel4.BackColor = System.Drawing.Color.Orange;
            panel5.BackColor = System.Drawing.Color.Orange;
            panel6.BackColor = System.Drawing.Color.Orange;
        }

        private void SetConfMode(int configMode)
        {
            // Looks up the drive model on each call and overwrites the shared provider field that
            // the other readers use.
            provider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);
            IAttribute valueAttribute = provider.parameterManagerPort.GetModel("DeviceParameters").GetConfiguration("ConfModeInfo").GetParameter("CONFMODE").GetAttribute("Value");
            // ChangeFrom writes the mode number, 0, 1 or 2, with this screen as the source of the
            // change.
            valueAttribute.ChangeFrom(this, configMode);
        }


        /// <summary>
        /// Changes the three configuration service flags only when GetBooleanConnexionAttribute
        /// reports offline; while online it saves the state and does nothing else.
        /// </summary>
        public void setEnabledStatus(int ConfMode)
        {

            bool connected = false;

            connected = GetBooleanConnexionAttribute(ATTRIBUTE_CONNEXION_PATH);
            m_IsConnected = connected; 

            if (this.m_IsConnected == false)
            {
                // Points the shared provider at the function module model for the flag attributes
                // below.
                provider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>("ATV320#FunctionModule#FunctionModule.CD.ParameterModel");
                
                IAttribute attribute1 = provider.parameterManagerPort.GetModel("DEV#DriveFunctions").GetConfiguration("Configuration1Service").GetParameter("Status").GetAttribute("enabled");
                IAttribute attribute2 = provider.parameterManagerPort.GetModel("DEV#DriveFunctions").GetConfiguration("Configuration2Service").GetParameter("Status").GetAttribute("enabled");
                IAttribute attribute3 = provider.parameterManagerPort.GetModel("DEV#DriveFunctions").GetConfiguration("Configuration3Service").GetParameter("Status").GetAttribute("enabled");
                
                // Mode 0 clears all three flags if any reads "True"; any other mode sets all three
                // if any reads "False". Example: flags True, False, False in mode 0 lead to all
                // three being written false.
                if (ConfMode == 0 /* Mono */)
                {
                    if ((attribute1.AsString() == "True" || attribute2.AsString() == "True" || attribute3.AsString() == "True"))
                    {
                        attribute1.ChangeFrom(this, false); 
                        attribute2.ChangeFrom(this, false);
                        attribute3.ChangeFrom(this, false);
                    }
                }
                else
                {
                    if ((attribute1.AsString() == "False" || attribute2.AsString() == "False" || attribute3.AsString() == "False"))
                    {
                        attribute1.ChangeFrom(this, true);
                        attribute2.ChangeFrom(this, true);
                        attribute3.ChangeFrom(this, true);
                    }
                }
            }
        }

        /// <summary>
        /// Reads ConnexionStatus from the environment model and returns true only when its text is
        /// exactly "ONLINE"; a null attribute gives false.
        /// </summary>
        private bool GetBooleanConnexionAttribute(string ATTRIBUTE_CONNEXION_PATH_m)
        {
            bool isOnline = false; 
           // Also replaces the shared provider field.
           provider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(EnvironmentModel_PATH);
           IAttribute valueAttribute = provider.parameterManagerPort.GetModel("Environment").GetConfiguration("States").GetSubConfiguration("ApplicativeStates").GetParameter("ConnexionStatus").GetAttribute("value");
 
               if (valueAttribute != null)
                   {
               isOnline = valueAttribute.AsString() == ATTRIBUTE_ENUM_ONLINE;
                   }
               return isOnline; 

            }

        /// <summary>
        /// Reads through whatever model the shared provider field holds at the time, so an earlier
        /// call must have pointed it at the environment model; true only for "YES".
        /// </summary>
        private bool GetBooleanSynchronizedAttribute(string ATTRIBUTE_SYNCHRONIZED_PATH_m)
        {
            bool isSynchronized = false;
             IAttribute valueAttribute = provider.parameterManagerPort.GetModel("Environment").GetConfiguration("States").GetSubConfiguration("ApplicativeStates").GetParameter("Synchronized").GetAttribute("value");
             if (valueAttribute != null)
             {
                 isSynchronized = valueAttribute.AsString() == ATTRIBUTE_ENUM_YES;
             }

             return isSynchronized; 
         }

        /// <summary>
        /// Colour scheme for multi-motor, with panels 5 and 6 matching panels 2 and 3.
        /// </summary>
        private void rbMultiMotors_CheckedChanged(object sender, EventArgs e)
        {
            isLiAssignable(true);

            CommandBar.buttonOK.Enabled = CheckLiAssignment();

            panel2.BackColor = System.Drawing.Color.Violet;
            panel3.BackColor = System.Drawing.Color.Pink;
            panel4.BackColor = System.Drawing.Color.GreenYellow;
            panel5.BackColor = System.Drawing.Color.Violet;
            panel6.BackColor = System.Drawing.Color.Pink;
        }
        private void EnableConf1Name(bool state)
        {
            tbConf1Name.Enabled = state;
        }

        private void EnableConf2Name(bool state)
        {
            tbConf2Name.Enabled = state;
        }

        private void EnableConf3Name(bool state)
        {
            tbConf3Name.Enabled = state;
        }

        /// <summary>
        /// Covers only the second and third name boxes; the first is set on its own through
        /// EnableConf1Name.
        /// </summary>
        private void EnableConfsName(bool state)
        {
            EnableConf2Name(state);
            EnableConf3Name(state);
        }

        /// <summary>
        /// A non-null name, even an empty one, is shown as is; only null uses the default.
        /// </summary>
        private void SetConf1Name(string confName)
        {
             if (confName != null)
            {
                tbConf1Name.Text = confName;
            }
            else
            {
                tbConf1Name.Text = AvailableConfigurationNames[0].ToString();
            }
        }

      
        private void SetConf2Name(string confName)
        {
           if (confName != null)
            {
                tbConf2Name.Text = confName;
            }
            else
            {
                tbConf2Name.Text = AvailableConfigurationNames[1].ToString();
            }
        }

        private void SetConf3Name(string confName)
        {
           if (confName != null)
            {
                tbConf3Name.Text = confName;
            }
            else
            {
                tbConf3Name.Text = AvailableConfigurationNames[2].ToString();
            }
        }

        /// <summary>
        /// Writes the chosen mode into the option, updates the service flags, then writes CONFMODE;
        /// only the branch for the checked radio button runs. The switch test and the name copy
        /// follow.
        /// </summary>
        protected bool checkValidity()
        {
            bool result = true;

            if (rbSingleConfiguration.Checked == true)
            {
                ReferenceKeeperMultiConfOption.EctConfigurationType = ATV320MultiConfigurationOption.eConfigurationType.eSingle;
                // Mono mode updates the function states and writes CONFMODE as 0, like the
                // multi-configuration (1) and multi-motor (2) modes.
                setEnabledStatus(0);
                SetConfMode(0);
            }
            if (rbMultiConfigurations.Checked == true)
            {
                ReferenceKeeperMultiConfOption.EctConfigurationType = ATV320MultiConfigurationOption.eConfigurationType.eMultiConf;
                setEnabledStatus(1);
                SetConfMode(1);
            }
            if (rbMultiMotors.Checked == true)
            {
                ReferenceKeeperMultiConfOption.EctConfigurationType = ATV320MultiConfigurationOption.eConfigurationType.eMultiMotor;
                setEnabledStatus(2);
                SetConfMode(2);
            }
            // Mirrors CheckLiAssignment's failure test, so result becomes false only when the
            // switches collide. Example: both set to "NO" makes CheckLiAssignment return false.
            if (rbSingleConfiguration.Checked != true)
            {
                if ((ReferenceKeeperMultiConfOption.EpsParamSwitch1 == ReferenceKeeperMultiConfOption.EpsParamSwitch2) ||
                    ((ReferenceKeeperMultiConfOption.EpsParamSwitch1 == "NO") && (ReferenceKeeperMultiConfOption.EpsParamSwitch2 == "NO")))
                {
                    result = result && CheckLiAssignment();
                }
            }
            // All three names are copied together once any name box is enabled; otherwise the
            // option keeps its earlier names.
            if ((tbConf1Name.Enabled == true) || (tbConf2Name.Enabled == true) || (tbConf3Name.Enabled == true))
            {
                ReferenceKeeperMultiConfOption.Conf1Name = tbConf1Name.Text;
                ReferenceKeeperMultiConfOption.Conf2Name = tbConf2Name.Text;
                ReferenceKeeperMultiConfOption.Conf3Name = tbConf3Name.Text;

            }

            return (result);
        }

        #endregion

        /// <summary>
        /// Stores the first switch input and checks the assignment.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void cb1LiAssign_SelectedIndexChanged(object sender, EventArgs e)
        {
            // In mono mode the handler ignores selection changes, including those made from code
            // during initialisation.
            if (rbSingleConfiguration.Checked != true)
            {
                // Relies on the combo items matching AllowedValues index for index, as set up in
                // SetUserData.
                ReferenceKeeperMultiConfOption.EpsParamSwitch1 = ReferenceKeeperMultiConfOption.AllowedValues[cb1LiAssign.SelectedIndex];

                if (CheckLiAssignment() != true)
                {
                    // Shows the message box that the failed CheckLiAssignment just prepared, then
                    // blocks OK.
                    ShowModal(msgSettings, messagesList, kernel);
                    CommandBar.buttonOK.Enabled = false;
                }
                else
                {
                    CommandBar.buttonOK.Enabled = true;
                }

            }
        }

        /// <summary>
        /// Stores the second switch input and checks the assignment.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void cb2LiAssign_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (rbSingleConfiguration.Checked != true)
            {
                // Same flow as the first switch, for the second stored value.
                ReferenceKeeperMultiConfOption.EpsParamSwitch2 = ReferenceKeeperMultiConfOption.AllowedValues[cb2LiAssign.SelectedIndex];
                if (CheckLiAssignment() != true)
                {
                    ShowModal(msgSettings, messagesList, kernel);
                    CommandBar.buttonOK.Enabled = false;
                }
                else
                {
                    CommandBar.buttonOK.Enabled = true;
                }

            }
        }

        /// <summary>
        /// The assignment is invalid when both switch values are equal. Example: "LI3" and "LI3"
        /// fail, while "LI3" and "LI4" pass. A pass enables OK here; a failure only prepares the
        /// message and leaves disabling OK to the callers.
        /// </summary>
        protected bool CheckLiAssignment()
        {
            bool valid = false;

            if (rbSingleConfiguration.Checked != true)
            {
                if ((ReferenceKeeperMultiConfOption.EpsParamSwitch1 == ReferenceKeeperMultiConfOption.EpsParamSwitch2) ||
                    ((ReferenceKeeperMultiConfOption.EpsParamSwitch1 == "NO") && (ReferenceKeeperMultiConfOption.EpsParamSwitch2 == "NO")))
                {
                    msgSettings = new DD.FM.MsgConf(MsgIco.miCForbidden, MsgStyle.msCancel, MsgBt.mbCancel, _ERROR_ASSIGNMENT_TITLE);
                    messagesList = new List<string> { _ERROR_ASSIGNMENT_1 };

                    valid = false;
                }
                else
                {
                    CommandBar.buttonOK.Enabled = true;
                    valid = true;
                }
            }
            else
            {
                CommandBar.buttonOK.Enabled = true;
                valid = true;
            }

            return (valid);
        }

        // *******************************************************************
        /// <summary>
        /// Method to show message box which would error to user
        /// </summary>
        public static DD.FM.MsgBt ShowModal(DD.FM.MsgConf msgSettings_m, List<string> messagesList_m, IKernel kernel_m)
        {
            FunctionsManagerBrick functionManagerBrick = kernel_m.ElementsProvider.GetElement<FunctionsManagerBrick>(cFunctionManagerBrickPath);
            return functionManagerBrick.functionsProvider.DisplayMessageDialogBox(msgSettings_m, messagesList_m);
        }

        /// <summary>
        /// Processes buttonHelp_Click 
        /// </summary>
        /// <param name="sender">
        /// Parameter sender of method buttonHelp_Click
        /// </param>
        /// <param name="e">
        /// Parameter e of method buttonHelp_Click
        /// </param>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // The control's Tag serves as the help key; with no Tag, nothing is shown.
            if (Tag != null)
            {
                ShowHelp(Tag.ToString());
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal and when they were
            // created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbConfigurationType;
        private System.Windows.Forms.GroupBox gbConfNames;
        private System.Windows.Forms.RadioButton rbMultiMotors;
        private System.Windows.Forms.RadioButton rbMultiConfigurations;
        private System.Windows.Forms.RadioButton rbSingleConfiguration;
        private System.Windows.Forms.ComboBox cb2LiAssign;
        private System.Windows.Forms.ComboBox cb1LiAssign;
        private System.Windows.Forms.Label lbl1assgn;
        private System.Windows.Forms.TextBox tbConf3Name;
        private System.Windows.Forms.TextBox tbConf2Name;
        private System.Windows.Forms.TextBox tbConf1Name;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel8;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbConfigurationType = new System.Windows.Forms.GroupBox();
            this.rbMultiMotors = new System.Windows.Forms.RadioButton();
            this.rbMultiConfigurations = new System.Windows.Forms.RadioButton();
            this.rbSingleConfiguration = new System.Windows.Forms.RadioButton();
           
            this.lbl1assgn = new System.Windows.Forms.Label();
           
            this.cb2LiAssign = new System.Windows.Forms.ComboBox();
            this.cb1LiAssign = new System.Windows.Forms.ComboBox();
            this.gbConfNames = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tbConf3Name = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tbConf2Name = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbConf1Name = new System.Windows.Forms.TextBox();
           
            this.gbConfigurationType.SuspendLayout();
            this.gbConfNames.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
           
            this.SuspendLayout();
           
            // 
            // gbConfigurationType
            // 
            this.gbConfigurationType.Controls.Add(this.rbMultiMotors);
            this.gbConfigurationType.Controls.Add(this.rbMultiConfigurations);
            this.gbConfigurationType.Controls.Add(this.rbSingleConfiguration);
            this.gbConfigurationType.Location = new System.Drawing.Point(25, 47);
            this.gbConfigurationType.Name = "gbConfigurationType";
            this.gbConfigurationType.Size = new System.Drawing.Size(144, 200);
            this.gbConfigurationType.TabIndex = 2;
            this.gbConfigurationType.TabStop = false;
            this.gbConfigurationType.Text = "Configuration type";
            // 
            // rbMultiMotors
            // 
            this.rbMultiMotors.AutoSize = true;
            this.rbMultiMotors.Location = new System.Drawing.Point(25, 83);
            this.rbMultiMotors.Name = "rbMultiMotors";
            this.rbMultiMotors.Size = new System.Drawing.Size(76, 17);
            this.rbMultiMotors.TabIndex = 2;
            this.rbMultiMotors.TabStop = true;
            this.rbMultiMotors.Text = "Multi-motor";
            this.rbMultiMotors.UseVisualStyleBackColor = true;
            this.rbMultiMotors.CheckedChanged += new System.EventHandler(this.rbMultiMotors_CheckedChanged);
            // 
            // rbMultiConfigurations
            // 
            this.rbMultiConfigurations.AutoSize = true;
            this.rbMultiConfigurations.Location = new System.Drawing.Point(25, 58);
            this.rbMultiConfigurations.Name = "rbMultiConfigurations";
            this.rbMultiConfigurations.Size = new System.Drawing.Size(111, 17);
            this.rbMultiConfigurations.TabIndex = 1;
            this.rbMultiConfigurations.TabStop = true;
            this.rbMultiConfigurations.Text = "Multi-configuration";
            this.rbMultiConfigurations.UseVisualStyleBackColor = true;
            this.rbMultiConfigurations.CheckedChanged += new System.EventHandler(this.rbMultiConfigurations_CheckedChanged);
            // 
            // rbSingleConfiguration
            // 
            this.rbSingleConfiguration.AutoSize = true;
            this.rbSingleConfiguration.Location = new System.Drawing.Point(25, 33);
            this.rbSingleConfiguration.Name = "rbSingleConfiguration";
            this.rbSingleConfiguration.Size = new System.Drawing.Size(116, 17);
            this.rbSingleConfiguration.TabIndex = 0;
            this.rbSingleConfiguration.TabStop = true;
            this.rbSingleConfiguration.Text = "Mono-configuration";
            this.rbSingleConfiguration.UseVisualStyleBackColor = true;
            this.rbSingleConfiguration.CheckedChanged += new System.EventHandler(this.rbSingleConfiguration_CheckedChanged);
            //
            // lbl1assgn
            // 
            this.lbl1assgn.AutoSize = true;
            this.lbl1assgn.Location = new System.Drawing.Point(226, 260);
            this.lbl1assgn.Name = "lbl1assgn";
            this.lbl1assgn.Size = new System.Drawing.Size(37, 13);
            this.lbl1assgn.TabIndex = 5;
            this.lbl1assgn.Text = "Action";

            // 
            // cb2LiAssign
            // 
            this.cb2LiAssign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb2LiAssign.FormattingEnabled = true;
            this.cb2LiAssign.Location = new System.Drawing.Point(402, 260);
            this.cb2LiAssign.Name = "cb2LiAssign";
            this.cb2LiAssign.Size = new System.Drawing.Size(92, 21);
            this.cb2LiAssign.TabIndex = 1;
            this.cb2LiAssign.SelectedIndexChanged += new System.EventHandler(this.cb2LiAssign_SelectedIndexChanged);
            // 
            // cb1LiAssign
            // 
            this.cb1LiAssign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb1LiAssign.FormattingEnabled = true;
            this.cb1LiAssign.Location = new System.Drawing.Point(288, 260);
            this.cb1LiAssign.Name = "cb1LiAssign";
            this.cb1LiAssign.Size = new System.Drawing.Size(92, 21);
            this.cb1LiAssign.TabIndex = 0;
            this.cb1LiAssign.SelectedIndexChanged += new System.EventHandler(this.cb1LiAssign_SelectedIndexChanged);

            // 
            // gbConfNames (Configuration names)
            //
            this.gbConfNames.Controls.Add(this.label3);
            this.gbConfNames.Controls.Add(this.label2);
            this.gbConfNames.Controls.Add(this.label1);
            this.gbConfNames.Controls.Add(this.groupBox3);
            this.gbConfNames.Controls.Add(this.groupBox2);
            this.gbConfNames.Controls.Add(this.groupBox1);
            this.gbConfNames.Controls.Add(this.lbl1assgn);
            this.gbConfNames.Controls.Add(this.cb2LiAssign);
            this.gbConfNames.Controls.Add(this.cb1LiAssign);
            this.gbConfNames.Location = new System.Drawing.Point(186, 47);
            this.gbConfNames.Name = "gbConfNames";
            this.gbConfNames.Size = new System.Drawing.Size(540, 290);
            this.gbConfNames.TabIndex = 4;
            this.gbConfNames.TabStop = false;
            this.gbConfNames.Text = "Configuration names";
            
            //
            // label[1-3] in gbConfNames
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 211);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 13);
            this.label3.TabIndex = 17;
            this.label3.Text = "Common Parameters";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 153);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Motor Parameters";
            // 
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 96);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "User Parameters";

            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.SkyBlue;
            this.panel9.Location = new System.Drawing.Point(9, 174);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(98, 38);
            this.panel9.TabIndex = 5;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Gray;
            this.panel6.Location = new System.Drawing.Point(9, 118);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(98, 41);
            this.panel6.TabIndex = 4;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Gray;
            this.panel3.Location = new System.Drawing.Point(9, 49);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(98, 50);
            this.panel3.TabIndex = 3;
            // 
            // tbConf3Name
            // 
            this.tbConf3Name.Location = new System.Drawing.Point(9, 22);
            this.tbConf3Name.MaxLength = 13;
            this.tbConf3Name.Name = "tbConf3Name";
            this.tbConf3Name.Size = new System.Drawing.Size(100, 20);
            this.tbConf3Name.TabIndex = 2;
            this.tbConf3Name.Text = "Conf2";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.panel9);
            this.groupBox3.Controls.Add(this.panel6);
            this.groupBox3.Controls.Add(this.panel3);
            this.groupBox3.Controls.Add(this.tbConf3Name);
            this.groupBox3.Location = new System.Drawing.Point(402, 25);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(125, 221);
            this.groupBox3.TabIndex = 14;
            this.groupBox3.TabStop = false;
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.SkyBlue;
            this.panel8.Location = new System.Drawing.Point(19, 174);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(98, 38);
            this.panel8.TabIndex = 4;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Gray;
            this.panel5.Location = new System.Drawing.Point(19, 118);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(98, 38);
            this.panel5.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Gray;
            this.panel2.Location = new System.Drawing.Point(19, 49);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(98, 50);
            this.panel2.TabIndex = 2;
            // 
            // tbConf2Name
            // 
            this.tbConf2Name.Location = new System.Drawing.Point(19, 17);
            this.tbConf2Name.MaxLength = 13;
            this.tbConf2Name.Name = "tbConf2Name";
            this.tbConf2Name.Size = new System.Drawing.Size(100, 20);
            this.tbConf2Name.TabIndex = 1;
            this.tbConf2Name.Text = "Conf1";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.panel8);
            this.groupBox2.Controls.Add(this.panel5);
            this.groupBox2.Controls.Add(this.panel2);
            this.groupBox2.Controls.Add(this.tbConf2Name);
            this.groupBox2.Location = new System.Drawing.Point(269, 25);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(125, 221);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.SkyBlue;
            this.panel7.Location = new System.Drawing.Point(13, 174);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(98, 38);
            this.panel7.TabIndex = 3;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Orange;
            this.panel4.Location = new System.Drawing.Point(13, 118);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(98, 38);
            this.panel4.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.GreenYellow;
            this.panel1.Location = new System.Drawing.Point(13, 49);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(98, 50);
            this.panel1.TabIndex = 1;
            // 
            // tbConf1Name
            // 
            this.tbConf1Name.Location = new System.Drawing.Point(11, 16);
            this.tbConf1Name.MaxLength = 13;
            this.tbConf1Name.Name = "tbConf1Name";
            this.tbConf1Name.Size = new System.Drawing.Size(100, 20);
            this.tbConf1Name.TabIndex = 0;
            this.tbConf1Name.Text = "Conf0";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel7);
            this.groupBox1.Controls.Add(this.panel4);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.tbConf1Name);
            this.groupBox1.Location = new System.Drawing.Point(138, 25);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(125, 221);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            // 
            // ATV320MultiConfigurationScreen
            // 
            this.AutoSize = true;
            this.Controls.Add(this.gbConfNames);
            this.Controls.Add(this.gbConfigurationType);
            this.MaximumSize = new System.Drawing.Size(760, 400);
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "ATV320MultiConfigurationScreen";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.Size = new System.Drawing.Size(760, 400);
            this.Controls.SetChildIndex(this.gbConfigurationType, 0);
            this.Controls.SetChildIndex(this.gbConfNames, 0);

            this.gbConfigurationType.ResumeLayout(false);
            this.gbConfigurationType.PerformLayout();
            this.gbConfNames.ResumeLayout(false);
            this.gbConfNames.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
           
            this.ResumeLayout(false);

        }
    }
}
