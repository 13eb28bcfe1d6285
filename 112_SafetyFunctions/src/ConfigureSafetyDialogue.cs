/*
 * Drives a tabbed WinForms dialog that shows and edits a drive's safety settings on an information
 * tab and on STO, SLS, SS1 and IO tabs. SetUserData takes the parameter bricks from the
 * StatesManager and snapshots the STOA, SLSA and SS1A values. It then builds the combo box lists
 * from GP.ps3Interpreter, fills every control from SafetyParametersManager attributes, and enables
 * the tabs only while connected. Each STOA, SLSA or SS1A selection is written into a RAM parameter
 * attribute and all three lists are rebuilt, while paired numeric and combo controls on the SLS
 * and SS1 tabs mirror each other. On OK, ValidateDialog writes every field back to
 * SafetyParametersManager if the connection is still up, and Unload writes the snapshot back into
 * the RAM attributes whenever IsModify is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GUILibrary.Controls.WindowsForms;
using GUILibraryInterfaces.DialogBox;
using RENLAVO.SysDev.Architecture;
using DD.FM;
using RENLAVO.SysDev;
using SafetyUtils;
using SafetyUtils.Properties;
using ATV320ParametersManager;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Parameters;
using SafetyFunctions.Properties;
using System.Globalization;
using System.Drawing.Imaging;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Attributes.Mixed;
using ParametersManager.Valorizations;
using ParametersManager.Descriptors.DataTypes;


namespace SafetyFunctions
{
    /// <summary>
    /// Dialog box used to configure the safety functions of the drive.
    /// </summary>
    public partial class ConfigureSafetyDialogue : PSDialogBoxStandard
    {
        #region Protected Constants

        /// <summary>
        /// Reference DPI. gScaleFactor is the screen DPI divided by this value, so 96 DPI gives 1.0
        /// and 144 DPI gives 1.5. ScaleControl and BuildLayout skip all custom scaling when both
        /// axes equal it.
        /// </summary>
        protected const int WIN_NORMAL_DPI = 96;
        /// <summary>
        /// Pixel offset divided by gScaleFactor in ShiftControlsByScaleFactor. Each splitter moves
        /// left by the result, and each input control and unit label moves right by it; at 120 DPI
        /// that is 105 / 1.25 = 84 pixels.
        /// </summary>
        protected const int DPI96_SPLITER_CTRL_GAP = 105;
        /// <summary>
        /// Pixel offset, also divided by gScaleFactor, by which the picture boxes are moved left
        /// and shrunk; at 120 DPI that is 35 / 1.25 = 28 pixels.
        /// </summary>
        protected const int DPI96_BMP_CTRL_GAP = 35;

        #endregion

        #region Protected Fields

        /// <summary>
        /// ScaleFactor sizeof factor which changes with scaling
        /// </summary>
        protected SizeF scaleFactor;

        /// <summary>
        /// gScaleFactor gloable Sizeof of Factor which doesn't changes
        /// </summary>
        protected SizeF gScaleFactor;

        /// <summary>
        /// bIsScaled indicates dialog scaled or not
        /// </summary>
        protected bool bIsScaled;

        #endregion

        #region Private Fields

        /// <summary>
        /// Drive_Type and Drive_Reference attributes of the current drive, read from the system
        /// topology in LoadInformationTab to fill the device type and reference boxes.
        /// </summary>
        private IAttribute currDriveTypeAttr;
        private IAttribute currReferenceAttr;
        /// <summary>
        /// Local computer name from Environment.MachineName, shown on the information tab in place
        /// of the stored MachineName attribute.
        /// </summary>
        private string machineName;

        #endregion
        #region Protected Fields

        /// <summary>
        /// ATV320 device brick from the StatesManager. Its functionManager opens the test dialogs
        /// and the connection-lost message, and GetRootDevice starts its walk from it.
        /// </summary>
        protected DeviceBrick deviceBrick;
        protected StatesManager statesManager;
        /// <summary>
        /// Parameter bricks taken from the StatesManager in SetUserData. Their parameterManagerPort
        /// resolves the path strings used in LoadInformationTab, and Unload sets them to null.
        /// </summary>
        protected ParametersManagerBrick deviceParameterManagerBrick;
        /// <summary>
        /// Port of deviceParameterManagerBrick, cast with as. RAM_TMP_Configuration is read from
        /// its DeviceParameters model, so SetUserData needs the port to be of this type.
        /// </summary>
        protected ATV320ParametersManagerPort ATV320ParameterManagerPort;
        protected ParametersManagerBrick extraDataParameterManagerBrick;
        protected ParametersManagerBrick systemParameterManagerBrick;
        /// <summary>
        /// Source of every value and long label the dialog shows, and target of every value
        /// UpdateCurrentInformation writes back; it is set from userData[1].
        /// </summary>
        protected SafetyParametersManager safetyParametersManager;
        /// <summary>
        /// RAM configuration of the DeviceParameters model. It supplies the STOA, SLSA and SS1A
        /// Value attributes that the combo box selections are written into.
        /// </summary>
        protected IConfiguration RAM_TMP_Configuration;

        /// <summary>
        /// Entries bound to the STOA, SLSA and SS1A combo boxes, each pairing an interpreter Id
        /// with its display text. ResetOldValues searches them by text to turn a snapshot back into
        /// an Id, and the Update...ComboBoxControl methods replace them with new lists.
        /// </summary>
        protected List<PossibleValues> STOAPossibleValuesList;
        protected List<PossibleValues> SLSAPossibleValuesList;
        protected List<PossibleValues> SS1APossibleValuesList;
        /// <summary>
        /// Top of the device tree above deviceBrick, found by GetRootDevice and used to read the
        /// firmware version.
        /// </summary>
        protected IDeviceBrick systemDeviceBrick;

        /// <summary>
        /// Path made of '|'-separated segments tagged MDL#, CFG#, PRM# and ATB#, resolved with the
        /// root device's ParametersManager.GetElement. The other path strings in this class have
        /// the same shape.
        /// </summary>
        protected const string firmwareVersionPath = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Firmware Version";
        protected IAttribute firmwareVersionAttribute;
        /// <summary>
        /// Attributes under SafetyInformationPrm, fetched in LoadInformationTab. Of these, only the
        /// serial number, company, end user and comments attributes fill text boxes.
        /// </summary>
        private IAttribute dateTimeAttr;
        private IAttribute deviceTypeAttr;
        private IAttribute deviceReferenceAttr;
        private IAttribute machineNameAttr;
        private IAttribute deviceSerialNumAttr;
        private IAttribute comapanyNameAttr;
        private IAttribute enduserNameAttr;
        private IAttribute commentsAttr;
        /// <summary>
        /// UNITS configuration that GetParameterNumberOfDecimal consults to find how many decimals
        /// a parameter's unit has. When it is null, every parameter is treated as having 0
        /// decimals.
        /// </summary>
        protected IConfiguration unitConfiguration;
        /// <summary>
        /// Used both as the attribute name passed to GetAttribute and as the DisplayMember of every
        /// bound combo box, so the PossibleValues property that holds the text must carry this same
        /// name.
        /// </summary>
        protected const string VALUE_ATTRIBUTE = "Value";
        protected const string MODBUS_ADRESS = "mbAddress";
        /// <summary>
        /// Resolved against deviceBrick's ParametersManager in SetUserData to obtain
        /// unitConfiguration.
        /// </summary>
        protected const string CONFIGURATION_UNIT_PATH = "MDL#DeviceParameters|CFG#UNITS";

        #endregion

        #region Public Properties
        /// <summary>
        /// Set by GETGPInstance from the RAM GP instance. Its ps3Interpreter supplies the possible
        /// values of STOA, SLSA, SS1A, SSRU and SLT, so GP must be set before any list is built.
        /// </summary>
        public ATV320ParametersManagerBrick.struct_GP GP { get; set; }
        /// <summary>
        /// Value attributes of STOA, SLSA and SS1A in the RAM configuration. Combo box selections
        /// and ResetOldValues write to them with ChangeFrom, passing this dialog as the source.
        /// </summary>
        public Int16EnumAttribute STOA_RAMTMP_ValAttr { get; set; }
        public Int16EnumAttribute SLSA_RAMTMP_ValAttr { get; set; }
        public Int16EnumAttribute SS1A_RAMTMP_ValAttr { get; set; }
        #endregion

        #region Protected Attributes
        /// <summary>
        /// Outcome of ValidateDialog. CloseDialogBox closes only while it is true, and SetUserData,
        /// BeforeClosing and CancelOrCloseDialog set it back to true.
        /// </summary>
        protected bool result = true;

        /// <summary>
        /// Set once a STOA, SLSA or SS1A selection has been parsed and written. When it is set,
        /// Unload calls ResetOldValues.
        /// </summary>
        protected bool IsModify;

        /// <summary>
        /// Text of STOA, SLSA and SS1A taken in SetUserData before anything is changed.
        /// ResetOldValues compares the current values against these and restores them.
        /// </summary>
        protected string STOAOldValue;
        protected string SLSAOldValue;
        protected string SS1AOldValue;
        #endregion

        #region Protected Delegate

        /// <summary>
        /// Raised by each of the three selection handlers after the other two lists are rebuilt and
        /// before its own list is rebuilt, so a derived dialog can refresh extra controls at that
        /// point. It is skipped when nothing is subscribed.
        /// </summary>
        protected event ItemToBeUpdatedDelegate ItemToBeUpdatedInDerivedClassComboBoxEvent;

        #endregion

        #region Construtor

        /// <summary>
        /// Standard dialog box inherited form the PSDialogBoxStandard class.
        /// </summary>
        public ConfigureSafetyDialogue()
        {
            // Creates every control first, because the lines that follow use
            // lblConfigureInformation.
            InitializeComponent();
            lblConfigureInformation.Visible = false;
            // Add all controls to this
            this.Dock = DockStyle.Fill;
            // Fill in dialog box title
            this.Title = ResourceFile.TITLE_CONFIGURE_SAFETY;
            
            // Computed here and not recomputed anywhere in this class; ScaleControlsByWidth and
            // ShiftControlsByScaleFactor both use it. At 120 DPI both axes give 120 / 96 = 1.25.
            gScaleFactor = new SizeF(this.CreateGraphics().DpiX / WIN_NORMAL_DPI, this.CreateGraphics().DpiY / WIN_NORMAL_DPI);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Lets Windows Forms scale the controls only when the screen is not at 96 DPI on both
        /// axes. At 96 DPI the base call is skipped and the sizes set in InitializeComponent stay
        /// as they are.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            if (this.CreateGraphics().DpiX != WIN_NORMAL_DPI || this.CreateGraphics().DpiY != WIN_NORMAL_DPI)
                base.ScaleControl(factor, specified);
        }

        /// <summary>
        /// Prepare the layout of the dialog box
        /// </summary>
        /// <param name="context">The context of the dialog box.</param>
        public override void BuildLayout(string context)
        {
            // Call base method
            base.BuildLayout(context);

            // Places the command bar and its OK and Cancel buttons after the tab control in tab
            // order.
            CommandBar.TabIndex = 5;

            CommandBar.buttonOK.TabIndex = 6;
            CommandBar.buttonCancel.TabIndex = 7;

            // Attaches the STOA, SLSA and SS1A TextChanged handlers. They stay active until the
            // next UnRegisterComboBoxEvents call, and
            // LoadSafetyFunctionComboBoxesWithPossibleValues makes such a call.
            RegisterComboBoxEvents();

            // bIsScaled makes the widening and shifting run once per instance. The shifts are
            // relative (+= and -=), so a second run would move every control again.
            if (!bIsScaled)
            {
                if (this.CreateGraphics().DpiX != WIN_NORMAL_DPI || this.CreateGraphics().DpiY != WIN_NORMAL_DPI)
                {
                    // Runs only when the screen is not at 96 DPI. The group boxes are widened
                    // first, and then the splitters, pictures, inputs and unit labels are moved.
                    ScaleControlsByWidth();
                    ShiftControlsByScaleFactor();
                    bIsScaled = true;
                }
            }          
            // For SLT types TYP1, TYP4, TYP5 and TYP6 the SLWT input is disabled, matching
            // UpdateOnSLTComBoxValueChange. The SLWT label, input and unit are then made visible
            // in every case.
            if (this.SLTComboBox.Text.Equals("TYP1") ||
                this.SLTComboBox.Text.Equals("TYP4") ||
                this.SLTComboBox.Text.Equals("TYP5") ||
                this.SLTComboBox.Text.Equals("TYP6"))
            {
                SLWTNumericUpDown.Enabled = false;
            }
            lblSLWT.Visible = true;
            SLWTNumericUpDown.Visible = true;
            lblSLWTUnit.Visible = true;
        }

        protected void ScaleControlsByWidth()
        {
            // Each group box width is multiplied by the horizontal factor and rounded, so a
            // 400-pixel box becomes 500 pixels at 120 DPI.
            SLSGroupBox.Width = (int)(Math.Round(SLSGroupBox.Width * gScaleFactor.Width));
            SLSCommonGroupBox.Width = (int)(Math.Round(SLSCommonGroupBox.Width * gScaleFactor.Width));
            SS1GroupBox.Width = (int)(Math.Round(SS1GroupBox.Width * gScaleFactor.Width));
            SS1CommonGroupBox.Width = (int)(Math.Round(SS1CommonGroupBox.Width * gScaleFactor.Width));
            IOGroupBox.Width = (int)(Math.Round(IOGroupBox.Width * gScaleFactor.Width));
    }

        protected void ShiftControlsByScaleFactor()
        {
            // The splitter moves left by the gap divided by the factor; at 144 DPI that is
            // round(105 / 1.5) = 70 pixels.
            SLSSplitContainer.SplitterDistance -= (int)(Math.Round((DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            // The picture box is moved left and shrunk in width and height by 35 / factor, which
            // is 23 pixels at 144 DPI (round(23.33)).
            SLSPictureBox.Left -= (int)(Math.Round((DPI96_BMP_CTRL_GAP / gScaleFactor.Width)));
            SLSPictureBox.Width -= (int)(Math.Round((DPI96_BMP_CTRL_GAP / gScaleFactor.Width)));
            SLSPictureBox.Height -= (int)(Math.Round((DPI96_BMP_CTRL_GAP / gScaleFactor.Height)));

            // Every input control and unit label on the SLS tab moves right by the same amount the
            // splitter moved left, so they stay aligned with one another.
            SLSAComboBox.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            SLTComboBox.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            SLSPNumericUpAndDown.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            SLTTNumericUpDown.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            SLWTNumericUpDown.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            SSRTNumericUpDown.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            SSRUComboBox.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            SSSLNumericUpDown.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            SSTTNumericUpDown.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));

            lblSLSPUnit.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            lblSLTTUnit.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            lblSLWTUnit.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            lblSSRTUnit.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            lblSSTTUnit.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            lblSSSLUnit.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));


            // Same steps for the SS1 tab: the splitter, the picture box, then every input and unit
            // label.
            SS1SplitContainer.SplitterDistance -= (int)(Math.Round((DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            SS1PictureBox.Left -= (int)(Math.Round(((float)DPI96_BMP_CTRL_GAP / gScaleFactor.Width)));
            SS1PictureBox.Width -= (int)(Math.Round(((float)DPI96_BMP_CTRL_GAP / gScaleFactor.Width)));
            SS1PictureBox.Height -= (int)(Math.Round(((float)DPI96_BMP_CTRL_GAP / gScaleFactor.Height)));
            SS1AComboBox.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            SSRTNumericUpDownInSS1.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            SSRUComboBoxInSS1.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            SSSLNumericUpDownInSS1.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            SSTTNumericUpDownInSS1.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            lblSSRTUnitInSS1.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            lblSSTTUnitInSS1.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            lblSSSLUnitInSS1.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));

            // IO tab: the splitter and inputs are moved as on the other tabs, but this picture box
            // is only moved, not resized.
            IOSplitContainer.SplitterDistance -= (int)(Math.Round((DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            IOPictureBox.Left -= (int)(Math.Round(((float)DPI96_BMP_CTRL_GAP / gScaleFactor.Width)));
            LIDTNumericUpDown.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            LIRTNumericUpDown.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            lblLIDTUnit.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));
            lblLIRTUnit.Left += (int)(Math.Round(((float)DPI96_SPLITER_CTRL_GAP / gScaleFactor.Width)));

        }

        /// <summary>
        /// The handlers added here must match the ones removed in UnRegisterComboBoxEvents.
        /// Removing a handler that is not attached does nothing, so unregistering twice is
        /// harmless.
        /// </summary>
        protected virtual void RegisterComboBoxEvents()
        {
            STOComboBox.TextChanged += STOComboBox_TextChanged;
            SLSAComboBox.TextChanged += SLSAComboBox_TextChanged;
            SS1AComboBox.TextChanged += SS1AComboBox_TextChanged;
        }

        protected virtual void UnRegisterComboBoxEvents()
        {
            STOComboBox.TextChanged -= STOComboBox_TextChanged;
            SLSAComboBox.TextChanged -= SLSAComboBox_TextChanged;
            SS1AComboBox.TextChanged -= SS1AComboBox_TextChanged;

            // The handlers are detached before the three data sources are cleared, so the text
            // changes caused by clearing do not write to the RAM attributes.
            STOComboBox.DataSource = null;
            SLSAComboBox.DataSource = null;
            SS1AComboBox.DataSource = null;
        }

        public override void Unload()
        {
            // Puts the snapshot STOA, SLSA and SS1A values back into the RAM attributes when a
            // selection was made while the dialog was open.
            if (IsModify)
            {
                ResetOldValues();
            }
            // Drops the references taken in SetUserData. SetUserData has to run again before any
            // method that reads them is used.
            statesManager = null;
            safetyParametersManager = null;
            deviceParameterManagerBrick = null;
            ATV320ParameterManagerPort = null;
            extraDataParameterManagerBrick = null;
            systemParameterManagerBrick = null;

            // All six bound combo boxes are unbound here. UnRegisterComboBoxEvents then clears
            // three of them a second time, which has no further effect.
            STOComboBox.DataSource = null;
            SLSAComboBox.DataSource = null;
            SS1AComboBox.DataSource = null;
            SSRUComboBox.DataSource = null;
            SSRUComboBoxInSS1.DataSource = null;
            SLTComboBox.DataSource = null;

            UnRegisterComboBoxEvents();
            base.Unload();
        }

        public void ResetOldValues()
        {
            // For each of STOA, SLSA and SS1A whose current text differs from its snapshot, finds
            // the list entry whose text equals the snapshot and writes that entry's Id back. For
            // example, with a snapshot of 'NO' and a different current text, the entry with Value
            // 'NO' is found and its Id is passed to ChangeFrom.
            if (this.safetyParametersManager != null)
            {
                if (this.safetyParametersManager.STOAValAttr != null && this.safetyParametersManager.STOAValAttr.AsString() != STOAOldValue)
                {
                    // Skipped when the list was never built or is empty, since the text-to-Id
                    // lookup needs its entries.
                    if (this.STOAPossibleValuesList?.Count > 0)
                    {
                        STOA_RAMTMP_ValAttr.ChangeFrom(this, this.STOAPossibleValuesList.Find(x => x.Value.Equals(STOAOldValue)).Id);
                    }
                }
                if (this.safetyParametersManager.SLSAValAttr != null && this.safetyParametersManager.SLSAValAttr.AsString() != SLSAOldValue)
                {
                    if (this.SLSAPossibleValuesList?.Count > 0)
                    {
                        SLSA_RAMTMP_ValAttr.ChangeFrom(this, SLSAPossibleValuesList.Find(x => x.Value.Equals(SLSAOldValue)).Id);
                    }
                }
                if (this.safetyParametersManager.SS1AValAttr != null && this.safetyParametersManager.SS1AValAttr.AsString() != SS1AOldValue)
                {
                    if (this.SS1APossibleValuesList?.Count > 0)
                    {
                        SS1A_RAMTMP_ValAttr.ChangeFrom(this, SS1APossibleValuesList.Find(x => x.Value.Equals(SS1AOldValue)).Id);
                    }
                }
            }
        }

        protected IDeviceBrick GetRootDevice(IDeviceBrick deviceBrick_m)
        {
            IDeviceBrick deviceBrick = deviceBrick_m;
            // Follows ParentDevice links and stops at a device with no parent or one that is its
            // own parent. With A whose parent is B and B whose parent is C, starting at A returns
            // C.
            while (deviceBrick.ParentDevice != null && deviceBrick.ParentDevice != deviceBrick)
            {
                deviceBrick = deviceBrick.ParentDevice;
            }
            return deviceBrick;
        }

        public override void SetUserData(params object[] userData)
        {

            bool isConnected = false;
            lblConfigureInformation.Visible = false;
            // userData must hold the StatesManager, the SafetyParametersManager and the connected
            // flag at indexes 0 to 2, in that order. A non-null fourth entry shows the two import
            // messages.
            statesManager = (StatesManager)userData[0];
            safetyParametersManager = (SafetyParametersManager)userData[1];
            isConnected = (bool)userData[2];

            if (userData.Length > 3 && userData[3] != null)
            {
                this.lblImportMessage1.Visible = true;
                this.lblImportMessage2.Visible = true;
            }

            // Every brick is taken from the StatesManager. The ATV320 port is obtained with an as
            // cast, and the RAM lookups below go through it.
            deviceParameterManagerBrick = statesManager.DeviceParameterManagerBrick;
            ATV320ParameterManagerPort = deviceParameterManagerBrick.parameterManagerPort as ATV320ParametersManagerPort;
            extraDataParameterManagerBrick = statesManager.ExtraDataParameterManagerBrick;
            systemParameterManagerBrick = statesManager.SystemParameterManagerBrick;
            deviceBrick = statesManager.ATV320DeviceBrick;

            systemDeviceBrick = GetRootDevice(deviceBrick);
            // The firmware version is read from the root device. firmwareVersionAttribute is
            // replaced only when the path resolves to an IAttribute; otherwise it keeps its
            // previous value.
            IAttribute firmwareVersionAttr = systemDeviceBrick.ParametersManager.GetElement(firmwareVersionPath) as IAttribute;
            if (firmwareVersionAttr != null)
            {
                firmwareVersionAttribute = firmwareVersionAttr;
            }
            // unitConfiguration is null when the path does not resolve to an IConfiguration, and
            // GetParameterNumberOfDecimal then returns 0.
            unitConfiguration = deviceBrick.ParametersManager.GetElement(CONFIGURATION_UNIT_PATH) as IConfiguration;
            RAM_TMP_Configuration = ATV320ParameterManagerPort.GetModel("DeviceParameters").GetConfiguration("RAM");
            // The casts require these Value attributes to be Int16EnumAttribute; any other type
            // throws InvalidCastException.
            STOA_RAMTMP_ValAttr = (Int16EnumAttribute)RAM_TMP_Configuration.GetParameter("STOA").GetAttribute(VALUE_ATTRIBUTE);
            SLSA_RAMTMP_ValAttr = (Int16EnumAttribute)RAM_TMP_Configuration.GetParameter("SLSA").GetAttribute(VALUE_ATTRIBUTE);
            SS1A_RAMTMP_ValAttr = (Int16EnumAttribute)RAM_TMP_Configuration.GetParameter("SS1A").GetAttribute(VALUE_ATTRIBUTE);
            
            // The snapshot is taken before any combo box is filled, so it records the values as
            // they were when the dialog opened. A null attribute leaves its old value untouched.
            if (this.safetyParametersManager != null)
            {
                if (this.safetyParametersManager.STOAValAttr != null)
                {
                    STOAOldValue = this.safetyParametersManager.STOAValAttr.AsString();
                }
                if (this.safetyParametersManager.SLSAValAttr != null)
                {
                    SLSAOldValue = this.safetyParametersManager.SLSAValAttr.AsString();
                }
                if (this.safetyParametersManager.SS1AValAttr != null)
                {
                    SS1AOldValue = this.safetyParametersManager.SS1AValAttr.AsString();
                }
            }

            // GP must be set here, before the combo box lists are built below.
            GETGPInstance(safetyParametersManager);

            // The tab pages and the OK button are enabled only when the StatesManager reports a
            // connection and the caller passed true. Otherwise every tab page and OK are disabled,
            // and Cancel is not touched.
            if (statesManager.ConnectionStatus && isConnected)
            {
                foreach (Control c in this.tabConfigureSafety.Controls)
                {
                    c.Enabled = true;
                }
                CommandBar.buttonOK.Enabled = true;
            }
            else
            {
                foreach (Control c in this.tabConfigureSafety.Controls)
                {
                    c.Enabled = false;
                }
                CommandBar.buttonOK.Enabled = false;
            }

            // The order matters. The lists must be bound before LoadSafetyFunctionComboBoxes
            // selects entries by text, and UpdateControlsStatus reads the SelectedItem of the
            // SLSA, SS1A and SLT boxes, which exists only once they are filled.
            UpdateLongLabels();

            LoadInformationTab();
            LoadSafetyFunctionComboBoxesWithPossibleValues();
            LoadSafetyFunctionComboBoxes();
            UpdateControlsStatus();
            // Resetting result here means a failed validation from earlier use of this instance
            // does not keep CloseDialogBox from closing.
            result = true;

        }

        protected void GETGPInstance(SafetyParametersManager safetyParametersManager_m)
        {
            // GetGPInstance returns an object. Only when it is an object[] is its first element
            // taken as the GP struct; otherwise GP keeps its previous value.
            if (safetyParametersManager_m.ATV320ParameterManagerBrick.GetGPInstance("RAM") is object[] pa)
            {
                GP = (ATV320ParametersManagerBrick.struct_GP)pa[0];
            }
        }

        protected void UpdateLongLabels()
        {
            // Each label becomes its parameter code followed by the long label text, for example
            // 'STOA : ' plus that text. When the long label attribute is null, the text set in
            // InitializeComponent stays.
            if (this.safetyParametersManager.STOALongLabelAttr != null)
            {
                lblSTOA.Text = "STOA : " + this.safetyParametersManager.STOALongLabelAttr.AsString();
            }
            if (this.safetyParametersManager.SLSALongLabelAttr != null)
            {
                lblSLSA.Text = "SLSA : " + this.safetyParametersManager.SLSALongLabelAttr.AsString();
            }
            if (this.safetyParametersManager.SLTLongLabelAttr != null)
            {
                lblSLT.Text = "SLT : " + this.safetyParametersManager.SLTLongLabelAttr.AsString();
            }
            if (this.safetyParametersManager.SLSPLongLabelAttr != null)
            {
                lblSLSP.Text = "SLSP : " + this.safetyParametersManager.SLSPLongLabelAttr.AsString();
            }
            if (this.safetyParametersManager.SLTTLongLabelAttr != null)
            {
                lblSLTT.Text = "SLTT : " + this.safetyParametersManager.SLTTLongLabelAttr.AsString();
            }
            if (this.safetyParametersManager.SLWTLongLabelAttr != null)
            {
                lblSLWT.Text = "SLWT : " + this.safetyParametersManager.SLWTLongLabelAttr.AsString();
            }
            if (this.safetyParametersManager.SSRTLongLabelAttr != null)
            {
                lblSSRT.Text = "SSRT : " + this.safetyParametersManager.SSRTLongLabelAttr.AsString();
            }
            if (this.safetyParametersManager.SSRULongLabelAttr != null)
            {
                lblSSRU.Text = "SSRU : " + this.safetyParametersManager.SSRULongLabelAttr.AsString();
            }
            if (this.safetyParametersManager.SSTTLongLabelAttr != null)
            {
                lblSSTT.Text = "SSTT : " + this.safetyParametersManager.SSTTLongLabelAttr.AsString();
            }
            if (this.safetyParametersManager.SSSLLongLabelAttr != null)
            {
                lblSSSL.Text = "SSSL : " + this.safetyParametersManager.SSSLLongLabelAttr.AsString();
            }
            if (this.safetyParametersManager.SS1ALongLabelAttr != null)
            {
                lblSS1A.Text = "SS1A : " + this.safetyParametersManager.SS1ALongLabelAttr.AsString();
            }
            // The shared SSRT, SSRU, SSTT and SSSL labels on the SS1 tab get the same text as on
            // the SLS tab, from the same attributes.
            if (this.safetyParametersManager.SSRTLongLabelAttr != null)
            {
                lblSSRTInSS1.Text = "SSRT : " + this.safetyParametersManager.SSRTLongLabelAttr.AsString();
            }
            if (this.safetyParametersManager.SSRULongLabelAttr != null)
            {
                lblSSRUInSS1.Text = "SSRU : " + this.safetyParametersManager.SSRULongLabelAttr.AsString();
            }
            if (this.safetyParametersManager.SSTTLongLabelAttr != null)
            {
                lblSSTInSS1.Text = "SSTT : " + this.safetyParametersManager.SSTTLongLabelAttr.AsString();
            }
            if (this.safetyParametersManager.SSSLLongLabelAttr != null)
            {
                lblSSSLInSS1.Text = "SSSL : " + this.safetyParametersManager.SSSLLongLabelAttr.AsString();
            }
            if (this.safetyParametersManager.LIDTLongLabelAttr != null)
            {
                lblLIDT.Text = "LIDT : " + this.safetyParametersManager.LIDTLongLabelAttr.AsString();
            }
            if (this.safetyParametersManager.LIRTLongLabelAttr != null)
            {
                lblLIRT.Text = "LIRT : " + this.safetyParametersManager.LIRTLongLabelAttr.AsString();
            }
        }

        protected virtual void LoadSafetyFunctionComboBoxesWithPossibleValues()
        {
            // The handlers are detached first, so binding the lists and selecting entries does not
            // call ChangeFrom. They stay detached until RegisterComboBoxEvents runs again.
            UnRegisterComboBoxEvents();
            // The RAM attributes are seeded with the current STOA, SLSA and SS1A values before the
            // interpreter is asked for possible values.
            STOA_RAMTMP_ValAttr.ChangeFrom(this, this.safetyParametersManager.STOAValAttr.AsObject());
            SLSA_RAMTMP_ValAttr.ChangeFrom(this, this.safetyParametersManager.SLSAValAttr.AsObject());
            SS1A_RAMTMP_ValAttr.ChangeFrom(this, this.safetyParametersManager.SS1AValAttr.AsObject());

            // Each dictionary maps an interpreter Id to its display text. An empty dictionary
            // gives an empty list and therefore an empty combo box.
            Dictionary<int, string> valuesSTOA = GP.ps3Interpreter.GetParameterPossibleValues("STOA");
            Dictionary<int, string> valuesSLSA = GP.ps3Interpreter.GetParameterPossibleValues("SLSA");
            Dictionary<int, string> valuesSS1A = GP.ps3Interpreter.GetParameterPossibleValues("SS1A");
            Dictionary<int, string> valuesSSRU = GP.ps3Interpreter.GetParameterPossibleValues("SSRU");
            Dictionary<int, string> valuesSLT = GP.ps3Interpreter.GetParameterPossibleValues("SLT");

            // Each key/value pair becomes a PossibleValues entry. Its Id is what the combo box
            // returns as SelectedValue and what ChangeFrom receives.
            STOAPossibleValuesList = new List<PossibleValues>();
            foreach (var possibleValue in valuesSTOA)
            {
                PossibleValues linkParameter = new PossibleValues(possibleValue.Key, possibleValue.Value);
                STOAPossibleValuesList.Add(linkParameter);
            }

            SLSAPossibleValuesList = new List<PossibleValues>();
            foreach (var possibleValue in valuesSLSA)
            {
                PossibleValues linkParameter = new PossibleValues(possibleValue.Key, possibleValue.Value);
                SLSAPossibleValuesList.Add(linkParameter);
            }

            SS1APossibleValuesList = new List<PossibleValues>();
            foreach (var possibleValue in valuesSS1A)
            {
                PossibleValues linkParameter = new PossibleValues(possibleValue.Key, possibleValue.Value);
                SS1APossibleValuesList.Add(linkParameter);
            }

            // The SSRU and SLT lists are local. Only the STOA, SLSA and SS1A lists are kept in
            // fields, for ResetOldValues and the rebuild methods.
            List<PossibleValues> SSRUPossibleValuesList = new List<PossibleValues>();
            foreach (var possibleValue in valuesSSRU)
            {
                PossibleValues linkParameter = new PossibleValues(possibleValue.Key, possibleValue.Value);
                SSRUPossibleValuesList.Add(linkParameter);
            }

            List<PossibleValues> SLTPossibleValuesList = new List<PossibleValues>();
            foreach (var possibleValue in valuesSLT)
            {
                PossibleValues linkParameter = new PossibleValues(possibleValue.Key, possibleValue.Value);
                SLTPossibleValuesList.Add(linkParameter);
            }
            // DisplayMember shows the text and ValueMember returns the Id, so SelectedValue in the
            // handlers and in UpdateCurrentInformation is always an interpreter Id.
            STOComboBox.DataSource = STOAPossibleValuesList;
            STOComboBox.DisplayMember = VALUE_ATTRIBUTE;
            STOComboBox.ValueMember = "Id";

            SLSAComboBox.DataSource = SLSAPossibleValuesList;
            SLSAComboBox.DisplayMember = VALUE_ATTRIBUTE;
            SLSAComboBox.ValueMember = "Id";

            SS1AComboBox.DataSource = SS1APossibleValuesList;
            SS1AComboBox.DisplayMember = VALUE_ATTRIBUTE;
            SS1AComboBox.ValueMember = "Id";

            SSRUComboBox.DataSource = SSRUPossibleValuesList;
            SSRUComboBox.DisplayMember = VALUE_ATTRIBUTE;
            SSRUComboBox.ValueMember = "Id";

            // The SS1-tab SSRU box gets its own list object. Two combo boxes bound to one list on
            // the same form share a CurrencyManager and move their selection together. Here the
            // SelectedValueChanged handlers keep the two boxes matched instead.
            List<PossibleValues> SSSLUPossibleValuesInSS1List = new List<PossibleValues>(SSRUPossibleValuesList);
            SSRUComboBoxInSS1.DataSource = SSSLUPossibleValuesInSS1List;
            SSRUComboBoxInSS1.DisplayMember = VALUE_ATTRIBUTE;
            SSRUComboBoxInSS1.ValueMember = "Id";


            // SLT is bound last. Binding can select the first entry and fire the SLT handlers
            // wired in InitializeComponent, which then apply the type rules to that entry.
            SLTComboBox.DataSource = SLTPossibleValuesList;
            SLTComboBox.DisplayMember = VALUE_ATTRIBUTE;
            SLTComboBox.ValueMember = "Id";

        }

        protected virtual void UpdateControlsStatus()
        {
            // SLSA 'NO' disables everything on the SLS tab except the SLSA label and combo box,
            // and it disables the whole shared SSRT/SSRU/SSTT/SSSL group. Any other non-empty
            // value enables both groups, and an empty value changes nothing.
            PossibleValues selectedValue = (PossibleValues)SLSAComboBox.SelectedItem;
            if (selectedValue.Value.Equals("NO"))
            {
                // Controls are matched by Name, so renaming lblSLSA or SLSAComboBox would get them
                // disabled as well.
                foreach (Control c in SLSGroupBox.Controls)
                {
                    if (!c.Name.Equals("lblSLSA") && !c.Name.Equals("SLSAComboBox"))
                    {
                        c.Enabled = false;
                    }

                }
                foreach (Control c in SLSCommonGroupBox.Controls)
                {
                    c.Enabled = false;
                }
            }
            else if (!string.IsNullOrEmpty(selectedValue.Value))
            {
                foreach (Control c in SLSGroupBox.Controls)
                {
                    c.Enabled = true;
                }
                foreach (Control c in SLSCommonGroupBox.Controls)
                {
                    c.Enabled = true;
                }
            }

            // SS1A 'NO' disables only the shared group on the SS1 tab; the SS1A combo box sits in
            // another group and stays usable. Any other non-empty value enables that group and
            // hides the information label.
            selectedValue = (PossibleValues)SS1AComboBox.SelectedItem;
            if (selectedValue.Value.Equals("NO"))
            {
                foreach (Control c in SS1CommonGroupBox.Controls)
                {
                    c.Enabled = false;
                }
            }
            else if (!string.IsNullOrEmpty(selectedValue.Value))
            {
                lblConfigureInformation.Visible = false;
                foreach (Control c in SS1CommonGroupBox.Controls)
                {
                    c.Enabled = true;
                }
            }

            // This step must stay after the SLSA step, because that step can enable every SLS
            // control and the SLT type then disables the ones that do not apply. TYP2, TYP3 or any
            // other text changes nothing here.
            selectedValue = (PossibleValues)SLTComboBox.SelectedItem;
            if (selectedValue.Value.Equals("TYP1"))
            {
                this.lblSLSP.Enabled = false;
                this.SLSPNumericUpAndDown.Enabled = false;
                this.lblSLSPUnit.Enabled = false;
                this.lblSLWT.Enabled = false;
                this.SLWTNumericUpDown.Enabled = false;
                // TYP1 also swaps the SLS picture. The TYP2 and TYP3 pictures are set only in
                // UpdateOnSLTComBoxValueChange.
                this.SLSPictureBox.Image = SafetyFunctions.Properties.Resources.SLStype1;
                this.SLSPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            }
            else if(selectedValue.Value.Equals("TYP4") ||
                    selectedValue.Value.Equals("TYP5") ||
                    selectedValue.Value.Equals("TYP6"))
            {
                this.SLWTNumericUpDown.Enabled = false;
                this.lblSLWT.Enabled = false;
                this.SSSLNumericUpDown.Enabled = false;
                this.lblSSSL.Enabled = false;

                if (selectedValue.Value.Equals("TYP4"))
                {
                    this.SLSPictureBox.Image = SafetyFunctions.Properties.Resources.SLStype4;
                    this.SLSPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                }
                else if (selectedValue.Value.Equals("TYP5"))
                {
                    this.SLSPictureBox.Image = SafetyFunctions.Properties.Resources.SLStype5;
                    this.SLSPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                }
                else if (selectedValue.Value.Equals("TYP6"))
                {
                    this.SLSPictureBox.Image = SafetyFunctions.Properties.Resources.SLStype6;
                    this.SLSPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                }
            }
        }

        protected virtual void LoadSafetyFunctionComboBoxes()
        {
                // Setting Text on a DropDownList combo box selects the entry with that text. For
                // SLTComboBox this can run the TextChanged and SelectedValueChanged handlers wired
                // in InitializeComponent, which apply the SLT type rules and, for TYP4 to TYP6,
                // write 0 to SLWT.
                STOComboBox.Text = this.safetyParametersManager.STOAValAttr.AsString();

                SLSAComboBox.Text = this.safetyParametersManager.SLSAValAttr.AsString();
            SS1AComboBox.Text = this.safetyParametersManager.SS1AValAttr.AsString();
            SLTComboBox.Text = this.safetyParametersManager.SLTValAttr.AsString();

            // Each numeric block parses the minimum, maximum and current raw values with the
            // invariant culture, scales them by the unit's decimals and loads the control.
            // int.TryParse writes 0 on failure, so an unreadable value becomes 0 rather than the
            // number left by the previous block.
            int minimumInt = 0;
            int maximumInt = 0;
            int currentSpeedInt = 0;
            decimal minimum = 0.0m, maximum = 100.0m, currentSpeed = 0.0m;
            int.TryParse(this.safetyParametersManager.SLTTMinValAttr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out minimumInt);
            int.TryParse(this.safetyParametersManager.SLTTMaxValAttr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out maximumInt);
            int.TryParse(this.safetyParametersManager.SLTTValAttr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out currentSpeedInt);
            IParameter SLTTParam = this.safetyParametersManager.SLTTPrm;
            // For example, an SLTT raw value of 500 with a unit of 1 decimal is shown as 50.0.
            uint iNbOfDecimal = GetParameterNumberOfDecimal(SLTTParam);
            minimum = TransformRawValueToDisplayedValue(SLTTParam, iNbOfDecimal, minimumInt);
            maximum = TransformRawValueToDisplayedValue(SLTTParam, iNbOfDecimal, maximumInt);
            currentSpeed = TransformRawValueToDisplayedValue(SLTTParam, iNbOfDecimal, currentSpeedInt);
            // Minimum and Maximum are set before Value, because a Value outside the range throws
            // ArgumentOutOfRangeException. Setting SLTT can raise OnValueChanged, so the SLT clamp
            // may change SLSP and its Maximum before the SLSP block below sets them again.
            this.SLTTNumericUpDown.Minimum = minimum;
            this.SLTTNumericUpDown.Maximum = maximum;
            this.SLTTNumericUpDown.Value = currentSpeed;

            int.TryParse(this.safetyParametersManager.SLSPMinValAttr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out minimumInt);
            int.TryParse(this.safetyParametersManager.SLSPMaxValAttr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out maximumInt);
            int.TryParse(this.safetyParametersManager.SLSPValAttr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out currentSpeedInt);
            IParameter SLSPParam = safetyParametersManager.SLSPPrm;
            iNbOfDecimal = GetParameterNumberOfDecimal(SLSPParam);
            minimum = TransformRawValueToDisplayedValue(SLSPParam, iNbOfDecimal, minimumInt);
            maximum = TransformRawValueToDisplayedValue(SLSPParam, iNbOfDecimal, maximumInt);
            currentSpeed = TransformRawValueToDisplayedValue(SLSPParam, iNbOfDecimal, currentSpeedInt);
            this.SLSPNumericUpAndDown.Minimum = minimum;
            this.SLSPNumericUpAndDown.Maximum = maximum;
            // Setting SLSP can raise OnValueChanged again, so for TYP4 to TYP6 its Maximum may be
            // capped once more below SLTT.
            this.SLSPNumericUpAndDown.Value = currentSpeed;

            // SLWT reads only its current value; its range is fixed here at 0 to 5000 rather than
            // read from the parameter.
            int.TryParse(this.safetyParametersManager.SLWTValAttr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out currentSpeedInt);
            IParameter SLWTParam = safetyParametersManager.SLWTPrm;
            iNbOfDecimal = GetParameterNumberOfDecimal(SLWTParam);
            currentSpeed = TransformRawValueToDisplayedValue(SLWTParam, iNbOfDecimal, currentSpeedInt);
            this.SLWTNumericUpDown.Minimum = 0;
            this.SLWTNumericUpDown.Maximum = 5000;
            this.SLWTNumericUpDown.Value = currentSpeed;

            int.TryParse(this.safetyParametersManager.SSRTMinValAttr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out minimumInt);
            int.TryParse(this.safetyParametersManager.SSRTMaxValAttr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out maximumInt);
            int.TryParse(this.safetyParametersManager.SSRTValAttr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out currentSpeedInt);
            IParameter SSRTParam = safetyParametersManager.SSRTPrm;
            iNbOfDecimal = GetParameterNumberOfDecimal(SSRTParam);
            minimum = TransformRawValueToDisplayedValue(SSRTParam, iNbOfDecimal, minimumInt);
            maximum = TransformRawValueToDisplayedValue(SSRTParam, iNbOfDecimal, maximumInt);
            currentSpeed = TransformRawValueToDisplayedValue(SSRTParam, iNbOfDecimal, currentSpeedInt);
            // Both SSRT controls get the same range before either value is set. Setting
            // SSRTNumericUpDown.Value fires its handler, which copies the value into
            // SSRTNumericUpDownInSS1, and that copy must fit its range. SSTT and SSSL follow the
            // same order below.
            this.SSRTNumericUpDownInSS1.Minimum = minimum;
            this.SSRTNumericUpDownInSS1.Maximum = maximum;
            this.SSRTNumericUpDown.Minimum = minimum;
            this.SSRTNumericUpDown.Maximum = maximum;
            this.SSRTNumericUpDown.Value = currentSpeed;
            this.SSRTNumericUpDownInSS1.Value = currentSpeed;
            // Selecting SSRU here can fire SSRUComboBox_SelectedValueChanged, which copies the
            // text into the SS1-tab box.
            this.SSRUComboBox.Text = this.safetyParametersManager.SSRUValAttr.AsString();

            int.TryParse(this.safetyParametersManager.SSTTMinValAttr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out minimumInt);
            int.TryParse(this.safetyParametersManager.SSTTMaxValAttr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out maximumInt);
            int.TryParse(this.safetyParametersManager.SSTTValAttr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out currentSpeedInt);
            IParameter SSTTParam = safetyParametersManager.SSTTPrm;
            iNbOfDecimal = GetParameterNumberOfDecimal(SSTTParam);
            minimum = TransformRawValueToDisplayedValue(SSTTParam, iNbOfDecimal, minimumInt);
            maximum = TransformRawValueToDisplayedValue(SSTTParam, iNbOfDecimal, maximumInt);
            currentSpeed = TransformRawValueToDisplayedValue(SSTTParam, iNbOfDecimal, currentSpeedInt);
            this.SSTTNumericUpDownInSS1.Minimum = minimum;
            this.SSTTNumericUpDownInSS1.Maximum = maximum;
            this.SSTTNumericUpDown.Minimum = minimum;
            this.SSTTNumericUpDown.Maximum = maximum;
            this.SSTTNumericUpDown.Value = currentSpeed;
            this.SSTTNumericUpDownInSS1.Value = currentSpeed;

            int.TryParse(this.safetyParametersManager.SSSLMinValAttr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out minimumInt);
            int.TryParse(this.safetyParametersManager.SSSLMaxValAttr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out maximumInt);
            int.TryParse(this.safetyParametersManager.SSSLValAttr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out currentSpeedInt);
            IParameter SSSLParam = safetyParametersManager.SSSLPrm;
            iNbOfDecimal = GetParameterNumberOfDecimal(SSSLParam);
            minimum = TransformRawValueToDisplayedValue(SSSLParam, iNbOfDecimal, minimumInt);
            maximum = TransformRawValueToDisplayedValue(SSSLParam, iNbOfDecimal, maximumInt);
            currentSpeed = TransformRawValueToDisplayedValue(SSSLParam, iNbOfDecimal, currentSpeedInt);
            this.SSSLNumericUpDownInSS1.Minimum = minimum;
            this.SSSLNumericUpDownInSS1.Maximum = maximum;
            this.SSSLNumericUpDown.Minimum = minimum;
            this.SSSLNumericUpDown.Maximum = maximum;
            this.SSSLNumericUpDown.Value = currentSpeed;
            this.SSSLNumericUpDownInSS1.Value = currentSpeed;

            int.TryParse(this.safetyParametersManager.LIDTMinValAttr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out minimumInt);
            int.TryParse(this.safetyParametersManager.LIDTMaxValAttr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out maximumInt);
            int.TryParse(this.safetyParametersManager.LIDTValAttr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out currentSpeedInt);
            IParameter LIDTParam = safetyParametersManager.LIDTPrm;
            iNbOfDecimal = GetParameterNumberOfDecimal(LIDTParam);
            minimum = TransformRawValueToDisplayedValue(LIDTParam, iNbOfDecimal, minimumInt);
            maximum = TransformRawValueToDisplayedValue(LIDTParam, iNbOfDecimal, maximumInt);
            currentSpeed = TransformRawValueToDisplayedValue(LIDTParam, iNbOfDecimal, currentSpeedInt);
            this.LIDTNumericUpDown.Minimum = minimum;
            this.LIDTNumericUpDown.Maximum = maximum;
            this.LIDTNumericUpDown.Value = currentSpeed;

            int.TryParse(this.safetyParametersManager.LIRTMinValAttr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out minimumInt);
            int.TryParse(this.safetyParametersManager.LIRTMaxValAttr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out maximumInt);
            int.TryParse(this.safetyParametersManager.LIRTValAttr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out currentSpeedInt);
            IParameter LIRTParam = safetyParametersManager.LIRTPrm;
            iNbOfDecimal = GetParameterNumberOfDecimal(LIRTParam);
            minimum = TransformRawValueToDisplayedValue(LIRTParam, iNbOfDecimal, minimumInt);
            maximum = TransformRawValueToDisplayedValue(LIRTParam, iNbOfDecimal, maximumInt);
            currentSpeed = TransformRawValueToDisplayedValue(LIRTParam, iNbOfDecimal, currentSpeedInt);
            this.LIRTNumericUpDown.Minimum = minimum;
            this.LIRTNumericUpDown.Maximum = maximum;
            this.LIRTNumericUpDown.Value = currentSpeed;

            // The value copies above fire the shared-value handlers, which show
            // lblConfigureInformation, so the label is hidden again once loading is done.
            lblConfigureInformation.Visible = false;
        }

        public UInt32 GetParameterNumberOfDecimal(IParameter prm)
        {
            // Follows the UnitId attribute to the parameter of that name in unitConfiguration and
            // returns its DecimalNb. It returns 0 when UnitId is missing or empty,
            // unitConfiguration is null, the unit parameter is absent, or DecimalNb is not a
            // UInt16Attribute.
            UInt32 nbOfDecimal = 0;
            StringAttribute unitAttribute = prm.GetAttribute("UnitId") as StringAttribute;
            if (null != unitAttribute)
            {
                string unitId = unitAttribute.AsString();
                //Get the UnitsConfiguration
                if (!unitId.Equals(string.Empty) && this.unitConfiguration != null)
                {
                    //the unit Id correspond to the parameter Name 
                    IParameter unitIdPrm = unitConfiguration.GetParameter(unitId);
                    //Get it attribute value
                    if (null != unitIdPrm)
                    {
                        UInt16Attribute attribute = unitIdPrm.GetAttribute("DecimalNb") as UInt16Attribute;
                        if (null != attribute)
                            nbOfDecimal = attribute.Value;
                    }
                }
            }
            return nbOfDecimal;
        }

        public decimal TransformRawValueToDisplayedValue(IParameter param, uint nbOfDecimal, int rawValue)
        {
            // Turns a raw integer into the decimal shown in a NumericUpDown by dividing it by 10
            // to the power of nbOfDecimal, so raw 1234 with 2 decimals gives 12.34.
            Int32 iRawValue = 0;
            IExtendedAttribute rawAttr = param.GetAttribute("Value");
            IDataType attrType = rawAttr.DataType;

            // 16-bit attributes are sign-extended from their raw value
            if (rawAttr is Int16EnumAttribute || rawAttr is Int16MixedAttribute || rawAttr is Int16Attribute)
            {
                // For 16-bit attributes only the low 16 bits count, and they are read as signed,
                // so raw 65535 becomes -1, or -0.1 with 1 decimal. Other attribute types keep the
                // int as it is.
                iRawValue = (Int16)rawValue;
            }
            else
            {
                iRawValue = rawValue;
            }

            // The division goes through double. Convert.ToDecimal(double) then keeps at most 15
            // significant digits, which drops binary noise such as the tail of
            // 0.30000000000000004.
            double fDisplayedValue = Convert.ToDouble(iRawValue);
            if (nbOfDecimal > 0)
                fDisplayedValue /= Math.Pow(10.0, nbOfDecimal);
            decimal rdisplayedValue = 0.0m;
            // Convert.ToDecimal throws OverflowException for a double outside the decimal range,
            // and that case returns 0.
            try
            {
                rdisplayedValue = Convert.ToDecimal(fDisplayedValue);
            }
            catch (OverflowException)
            {
            }
            return rdisplayedValue;
        }

        protected void LoadInformationTab()
        {
            //Information Tab
            currReferenceAttr = systemParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Reference");
            // The device type and reference shown on the tab come from the current drive in the
            // system topology, read through systemParameterManagerBrick.
            currDriveTypeAttr = systemParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Type");


            // The machine name box is filled from the local computer, not from machineNameAttr.
            machineName = Environment.MachineName;

            // These attributes are read through deviceParameterManagerBrick, and the
            // SafetyInformation values among them fill the serial number, company, end user and
            // comments boxes below.
            dateTimeAttr = deviceParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#DateTime");
            deviceTypeAttr = deviceParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#DeviceType");
            deviceReferenceAttr = deviceParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#DeviceReference");
            machineNameAttr = deviceParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#MachineName");
            deviceSerialNumAttr = deviceParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#DeviceSerialNumber");
            comapanyNameAttr = deviceParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#CompanyName");
            enduserNameAttr = deviceParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#EndUserName");
            commentsAttr = deviceParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#FreeComments");

            // The date is the current local time formatted with the current culture, not the
            // stored DateTime attribute. The box is read-only, and UpdateCurrentInformation saves
            // this text as DateTimeVal.
            txtInfoDate.Text = DateTime.Now.ToString();
            txtInfoDeviceType.Text = currDriveTypeAttr.AsString();
            txtInfoDeviceReference.Text = currReferenceAttr.AsString();
            txtInfoDeviceSerialNum.Text = deviceSerialNumAttr.AsString();
            txtInfoMachineName.Text = machineName;
            txtInfoCompanyName.Text = comapanyNameAttr.AsString();
            txtInfoEndUserName.Text = enduserNameAttr.AsString();
            txtInfoComments.Text = commentsAttr.AsString();
        }

        /// <summary>
        /// Validate dialog box data and find if page complete.
        /// </summary>
        /// <returns>True if data is valid and page complete.</returns>
        protected override bool ValidateDialog()
        {
            // The outcome depends only on whether the StatesManager still reports a connection. If
            // it does, every value is written back; if not, the error message is shown and false
            // is returned.
            base.ValidateDialog();

            if (this.statesManager.ConnectionStatus)
            {
                this.result = true;
                UpdateCurrentInformation();
            }
            else
            {
                this.result = false;
                ShowConnectionLostMessage();
            }
            return this.result;
        }

        protected override void CloseDialogBox()
        {
            // Closes only when the last validation passed, so after a failed validation the dialog
            // stays open. BeforeClosing and CancelOrCloseDialog set result to true before making
            // their base calls.
            if (result)
            {
                // The handlers are detached first, so closing does not write combo box changes
                // into the RAM attributes.
                UnRegisterComboBoxEvents();
                base.CloseDialogBox();
            }
        }

        public override bool BeforeClosing()
        {
            this.result = true;
            return base.BeforeClosing();
        }

        protected override void CancelOrCloseDialog()
        {
            this.result = true;
            base.CancelOrCloseDialog();
        }

        protected void STOComboBox_TextChanged(object sender, EventArgs e)
        {
            // Reads the Id of the selected STOA entry. SelectedValue is null when nothing is
            // selected, and in that case nothing is written.
            int selectedValueInt = 0;
            bool valueChanged = false;
            bool isParsed = false;
            if (STOComboBox.SelectedValue != null)
            {
                isParsed = int.TryParse(STOComboBox.SelectedValue.ToString(), out selectedValueInt);
            }
            if (isParsed)
            {
                // ChangeFrom returns whether the RAM attribute changed. IsModify is set whenever a
                // value was parsed, even one equal to the current value, so Unload will later run
                // ResetOldValues.
                valueChanged = STOA_RAMTMP_ValAttr.ChangeFrom(this, selectedValueInt);
                IsModify = true;
            }
            // The other two lists are rebuilt first, then the derived-class event is raised, and
            // then this list is rebuilt, so every list is read again from the interpreter after
            // the write. UpdateControlsStatus then applies the enable rules to the new selections.
            if (valueChanged) // Only do this if the selected value actually changes
            {
                UpdateSLSAComboBoxControl();
                UpdateSS1AComboBoxControl();
                if (ItemToBeUpdatedInDerivedClassComboBoxEvent != null)
                {
                    ItemToBeUpdatedInDerivedClassComboBoxEvent();
                }
                UpdateSTOAComboBoxControl();
                UpdateControlsStatus();
            }

        }

        protected void SLSAComboBox_TextChanged(object sender, EventArgs e)
        {
            // Same flow as STOComboBox_TextChanged, except that it writes SLSA and rebuilds the
            // STOA and SS1A lists before its own.
            bool valueChanged = false;
            bool isParsed = false;
            int selectedValueInt = 0;
            if (SLSAComboBox.SelectedValue != null)
            {
                isParsed = int.TryParse(SLSAComboBox.SelectedValue.ToString(), out selectedValueInt);
            }
            if (isParsed) 
            {
                valueChanged = this.SLSA_RAMTMP_ValAttr.ChangeFrom(this, selectedValueInt);
                IsModify = true;
            }

            if (valueChanged) // Only do this if the selected value actually changes
            {
                UpdateSTOAComboBoxControl();
                UpdateSS1AComboBoxControl();
                if (ItemToBeUpdatedInDerivedClassComboBoxEvent != null)
                {
                    ItemToBeUpdatedInDerivedClassComboBoxEvent();
                }
                UpdateSLSAComboBoxControl();
                UpdateControlsStatus();
            }

        }

        protected void SS1AComboBox_TextChanged(object sender, EventArgs e)
        {
            // Same flow again, writing SS1A and rebuilding the STOA and SLSA lists before its own.
            int selectedValueInt = 0;
            bool valueChanged = false;
            bool isParsed = false;
            if (SS1AComboBox.SelectedValue != null)
            {
                isParsed = int.TryParse(SS1AComboBox.SelectedValue.ToString(), out selectedValueInt);
            }
            if (isParsed)
            {
                valueChanged = SS1A_RAMTMP_ValAttr.ChangeFrom(this, selectedValueInt);
                IsModify = true;
            }
            if (valueChanged) // Only do this if the selected value actually changes
            {
                UpdateSTOAComboBoxControl();
                UpdateSLSAComboBoxControl();
                if (ItemToBeUpdatedInDerivedClassComboBoxEvent != null)
                {
                    ItemToBeUpdatedInDerivedClassComboBoxEvent();
                }
                UpdateSS1AComboBoxControl();
                UpdateControlsStatus();
            }
        }

        protected void UpdateSTOAComboBoxControl()
        {
            // Keeps the shown text, detaches its own handler so rebinding does not re-enter
            // STOComboBox_TextChanged, rebuilds the list from the interpreter and reselects the
            // entry by text. DataSource is set to null first, which clears the old binding before
            // the new list is attached.
            string value = STOComboBox.Text;
            STOComboBox.TextChanged -= STOComboBox_TextChanged;
            Dictionary<int, string> listenerAttributes = GP.ps3Interpreter.GetParameterPossibleValues("STOA");
            STOAPossibleValuesList = new List<PossibleValues>();
            foreach (var l in listenerAttributes)
            {
                PossibleValues linkParameter = new PossibleValues(l.Key, l.Value);
                STOAPossibleValuesList.Add(linkParameter);
            }
            STOComboBox.DataSource = null;
            STOComboBox.DataSource = STOAPossibleValuesList;
            STOComboBox.DisplayMember = VALUE_ATTRIBUTE;
            STOComboBox.ValueMember = "Id";
            // Restoring the text selects the entry with the same text in the new list, so the
            // selection follows the text, not the Id.
            STOComboBox.Text = value;
            STOComboBox.TextChanged += STOComboBox_TextChanged;

        }

        protected void UpdateSS1AComboBoxControl()
        {
            // Same rebuild as UpdateSTOAComboBoxControl, applied to SS1A with its own handler
            // detached.
            string value = SS1AComboBox.Text;
            SS1AComboBox.TextChanged -= SS1AComboBox_TextChanged;
            Dictionary<int, string> listenerAttributes = GP.ps3Interpreter.GetParameterPossibleValues("SS1A");
            SS1APossibleValuesList = new List<PossibleValues>();
            foreach (var l in listenerAttributes)
            {
                PossibleValues linkParameter = new PossibleValues(l.Key, l.Value);
                SS1APossibleValuesList.Add(linkParameter);
            }
            SS1AComboBox.DataSource = null;
            SS1AComboBox.DataSource = SS1APossibleValuesList;
            SS1AComboBox.DisplayMember = VALUE_ATTRIBUTE;
            SS1AComboBox.ValueMember = "Id";
            SS1AComboBox.Text = value;
            SS1AComboBox.TextChanged += SS1AComboBox_TextChanged;

        }

        /// <summary>
        /// Same rebuild for SLSA. It also disables the SLWT input and label again for SLT types
        /// TYP1 and TYP4 to TYP6 before reattaching the handler.
        /// </summary>
        protected void UpdateSLSAComboBoxControl()
        {
            string value = SLSAComboBox.Text;
            SLSAComboBox.TextChanged -= SLSAComboBox_TextChanged;
            Dictionary<int, string> listenerAttributes = GP.ps3Interpreter.GetParameterPossibleValues("SLSA");
            SLSAPossibleValuesList = new List<PossibleValues>();
            foreach (var l in listenerAttributes)
            {
                PossibleValues linkParameter = new PossibleValues(l.Key, l.Value);
                SLSAPossibleValuesList.Add(linkParameter);
            }
            SLSAComboBox.DataSource = null;
            SLSAComboBox.DataSource = SLSAPossibleValuesList;
            SLSAComboBox.DisplayMember = VALUE_ATTRIBUTE;
            SLSAComboBox.ValueMember = "Id";
            SLSAComboBox.Text = value;
            if (this.SLTComboBox.Text.Equals("TYP1") ||
                this.SLTComboBox.Text.Equals("TYP4") ||
                this.SLTComboBox.Text.Equals("TYP5") ||
                this.SLTComboBox.Text.Equals("TYP6"))
            {
                SLWTNumericUpDown.Enabled = false;
                lblSLWT.Enabled = false;
            }

            SLSAComboBox.TextChanged += SLSAComboBox_TextChanged;
        }

        /// <summary>
        /// Copies everything the dialog shows back into SafetyParametersManager. ValidateDialog
        /// calls it only while the connection is up.
        /// </summary>
        protected virtual void UpdateCurrentInformation()
        {
            //Information Tab
            safetyParametersManager.DateTimeVal = txtInfoDate.Text;
            // The information fields are stored as plain text, including the read-only device type
            // and reference that came from the current drive.
            safetyParametersManager.DeviceTypeVal = txtInfoDeviceType.Text;
            safetyParametersManager.DeviceReferenceVal = txtInfoDeviceReference.Text;
            safetyParametersManager.MachineNameVal = txtInfoMachineName.Text;
            safetyParametersManager.DeviceSerialNumVal = txtInfoDeviceSerialNum.Text;
            safetyParametersManager.ComapanyNameVal = txtInfoCompanyName.Text;
            safetyParametersManager.EnduserNameVal = txtInfoEndUserName.Text;
            safetyParametersManager.CommentsVal = txtInfoComments.Text;

            // SelectedValue is the interpreter Id. Convert.ToByte throws OverflowException for Ids
            // above 255 and turns a null selection into 0.
            byte slsaByte = Convert.ToByte(SLSAComboBox.SelectedValue);
            safetyParametersManager.SLSAValue = slsaByte;
            byte ss1aByte = Convert.ToByte(SS1AComboBox.SelectedValue);
            safetyParametersManager.SS1AValue = ss1aByte;
            byte soaByte = Convert.ToByte(STOComboBox.SelectedValue);
            safetyParametersManager.STOAValue = soaByte;

            // Each numeric value follows the same pattern. The decimal becomes text, and a comma
            // is replaced by a dot so cultures with a decimal comma give invariant text (12,5
            // becomes 12.5). The brick converts that to a raw value, and Convert.ToUInt16 throws
            // if the result does not fit 0 to 65535.
            decimal value = this.LIDTNumericUpDown.Value;
            string decimalValue = value.ToString().Replace(",", ".");
            //convert real value  to raw value
            ushort lidt = Convert.ToUInt16(safetyParametersManager.ATV320ParameterManagerBrick.TransformDisplayedValueToRealValue(safetyParametersManager.LIDTValAttr, decimalValue), CultureInfo.InvariantCulture);
            safetyParametersManager.LIDTValue = lidt;

            value = this.LIRTNumericUpDown.Value;
            decimalValue = value.ToString().Replace(",", ".");
            //convert real value  to raw value
            ushort lirt = Convert.ToUInt16(safetyParametersManager.ATV320ParameterManagerBrick.TransformDisplayedValueToRealValue(safetyParametersManager.LIRTValAttr, decimalValue), CultureInfo.InvariantCulture);
            safetyParametersManager.LIRTValue = lirt;

            // SLT is stored as the position of the selected entry in the list, not as its Id, so
            // the list order returned by the interpreter decides which byte is written.
            byte sltByte = (byte)(SLTComboBox.SelectedIndex);
            safetyParametersManager.SLTValue = sltByte;

            value = this.SLSPNumericUpAndDown.Value;
            decimalValue = value.ToString().Replace(",", ".");
            //convert real value  to raw value
            ushort slspUshort = Convert.ToUInt16(safetyParametersManager.ATV320ParameterManagerBrick.TransformDisplayedValueToRealValue(safetyParametersManager.SLSPValAttr, decimalValue), CultureInfo.InvariantCulture);
            safetyParametersManager.SLSPValue = slspUshort;
            // The SLSP raw value is also kept in the application settings.
            Settings.Default.SLSP = slspUshort;

            value = this.SLTTNumericUpDown.Value;
            decimalValue = value.ToString().Replace(",", ".");
            //convert real value  to raw value
            ushort sltt = Convert.ToUInt16(safetyParametersManager.ATV320ParameterManagerBrick.TransformDisplayedValueToRealValue(safetyParametersManager.SLTTValAttr, decimalValue), CultureInfo.InvariantCulture);
            safetyParametersManager.SLTTValue = sltt;

            // For SLT TYP1 and TYP4 to TYP6, SLWT is forced to 0 and disabled before it is read,
            // so 0 is what gets written for these types.
            if (this.SLTComboBox.Text.Equals("TYP1") ||
                this.SLTComboBox.Text.Equals("TYP4") ||
                this.SLTComboBox.Text.Equals("TYP5") ||
                this.SLTComboBox.Text.Equals("TYP6"))
            {
                SLWTNumericUpDown.Value = 0;
                SLWTNumericUpDown.Enabled = false;
            }
            value = this.SLWTNumericUpDown.Value;
            decimalValue = value.ToString().Replace(",", ".");
            //convert real value  to raw value
            ushort slwtUshort = Convert.ToUInt16(safetyParametersManager.ATV320ParameterManagerBrick.TransformDisplayedValueToRealValue(safetyParametersManager.SLWTValAttr, decimalValue), CultureInfo.InvariantCulture);
            safetyParametersManager.SLWTValue = slwtUshort;

            // SSRT, SSRU, SSSL and SSTT are read only from the SLS-tab controls. The SS1-tab
            // copies are kept equal to them by the ValueChanged and SelectedValueChanged handlers.
            value = this.SSRTNumericUpDown.Value;
            decimalValue = value.ToString().Replace(",", ".");
            //convert real value  to raw value
            ushort ssrt = Convert.ToUInt16(safetyParametersManager.ATV320ParameterManagerBrick.TransformDisplayedValueToRealValue(safetyParametersManager.SSRTValAttr, decimalValue), CultureInfo.InvariantCulture);
            safetyParametersManager.SSRTValue = ssrt;
            byte ssruByte = Convert.ToByte(SSRUComboBox.SelectedValue,CultureInfo.InvariantCulture);
            safetyParametersManager.SSRUValue = ssruByte;

            value = this.SSSLNumericUpDown.Value;
            decimalValue = value.ToString().Replace(",", ".");
            //convert real value  to raw value
            ushort sssl = Convert.ToUInt16(safetyParametersManager.ATV320ParameterManagerBrick.TransformDisplayedValueToRealValue(safetyParametersManager.SSSLValAttr, decimalValue), CultureInfo.InvariantCulture);
            safetyParametersManager.SSSLValue = sssl;

            value = this.SSTTNumericUpDown.Value;
            decimalValue = value.ToString().Replace(",", ".");
            //convert real value  to raw value
            ushort ssttUshort = Convert.ToUInt16(safetyParametersManager.ATV320ParameterManagerBrick.TransformDisplayedValueToRealValue(safetyParametersManager.SSTTValAttr, decimalValue), CultureInfo.InvariantCulture);
            safetyParametersManager.SSTTValue = ssttUshort;
        }

        protected void SLTComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // Applies the SLT type rules and then the SLTT/SLSP clamp, which acts only for TYP4 to
            // TYP6.
            this.UpdateOnSLTComBoxValueChange(this.SLTComboBox.Text);
            UpdateOnSLTTorSLSPValueChanged();
        }

        protected void UpdateOnSLTComBoxValueChange(string type)
        {
            // TYP1 zeroes and disables SLWT, disables SLSP and enables SSSL. Every other text
            // enables SLSP; TYP2 and TYP3 also enable SLWT and SSSL, and TYP4 to TYP6 zero and
            // disable SLWT and disable SSSL. Any other text only enables SLSP and keeps the
            // current picture.
            if (type.Equals("TYP1"))
            {
                this.SLWTNumericUpDown.Value = 0;
                this.lblSLSP.Enabled = false;
                this.SLSPNumericUpAndDown.Enabled = false;
                this.lblSLSPUnit.Enabled = false;
                this.SLSPictureBox.Image = SafetyFunctions.Properties.Resources.SLStype1;
                this.SLSPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                this.SLWTNumericUpDown.Enabled = false;
                this.lblSLWT.Enabled = false;
                this.SSSLNumericUpDown.Enabled = true;
                this.lblSSSL.Enabled = true;
                return;
            }
            else
            {
                this.lblSLSP.Enabled = true;
                this.SLSPNumericUpAndDown.Enabled = true;
                this.lblSLSPUnit.Enabled = true;
            }
            if (type.Equals("TYP2"))
            {
                this.SLSPictureBox.Image = SafetyFunctions.Properties.Resources.SLStype2;
                this.SLSPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                this.SLWTNumericUpDown.Enabled = true;
                this.lblSLWT.Enabled = true;
                this.SSSLNumericUpDown.Enabled = true;
                this.lblSSSL.Enabled = true;
                return;
            }

            if (type.Equals("TYP3"))
            {
                this.SLSPictureBox.Image = SafetyFunctions.Properties.Resources.SLStype3;
                this.SLSPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                this.SLWTNumericUpDown.Enabled = true;
                this.lblSLWT.Enabled = true;
                this.SSSLNumericUpDown.Enabled = true;
                this.lblSSSL.Enabled = true;
                return;
            }

            if (type.Equals("TYP4") ||
                type.Equals("TYP5") ||
                type.Equals("TYP6")
                )
            {
                if (type.Equals("TYP4"))
                {
                    this.SLSPictureBox.Image = SafetyFunctions.Properties.Resources.SLStype4;
                    this.SLSPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                }
                else if (type.Equals("TYP5"))
                {
                    this.SLSPictureBox.Image = SafetyFunctions.Properties.Resources.SLStype5;
                    this.SLSPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                }
                else if (type.Equals("TYP6"))
                {
                    this.SLSPictureBox.Image = SafetyFunctions.Properties.Resources.SLStype6;
                    this.SLSPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                }

                // For TYP4 to TYP6, SLWT is also written as 0 to SafetyParametersManager at once,
                // besides zeroing the control.
                ushort zeroInt = 0;
                this.SLWTNumericUpDown.Value = zeroInt;
                safetyParametersManager.SLWTValue = zeroInt;
                this.SLWTNumericUpDown.Enabled = false;
                this.lblSLWT.Enabled = false;
                this.SSSLNumericUpDown.Enabled = false;
                this.lblSSSL.Enabled = false;
            }

        }

        /// <summary>
        /// Copies SSRT from the SLS tab to the SS1 tab and shows a note. The SS1 handler then
        /// copies the same value back, and because NumericUpDown raises ValueChanged only when the
        /// value actually changes, the exchange stops there. The SSTT and SSSL pairs work the same
        /// way.
        /// </summary>
        protected void SSRTNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            lblConfigureInformation.Visible = true;
            lblConfigureInformation.Text = ResourceFile.SSRT_COMMONTO_SLS;
            SSRTNumericUpDownInSS1.Value = SSRTNumericUpDown.Value;
        }

        protected void SSTTNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            lblConfigureInformation.Visible = true;
            lblConfigureInformation.Text = ResourceFile.SSTT_COMMONTO_SLS;
            SSTTNumericUpDownInSS1.Value = SSTTNumericUpDown.Value;
        }

        protected void SSSLNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            lblConfigureInformation.Visible = true;
            lblConfigureInformation.Text = ResourceFile.SSSL_COMMONTO_SLS;
            SSSLNumericUpDownInSS1.Value = SSSLNumericUpDown.Value;
        }


        /// <summary>
        /// Mirror of SSRTNumericUpDown_ValueChanged in the other direction, with its own note text.
        /// Whichever handler runs last decides which note is shown.
        /// </summary>
        protected void SSRTNmericUpDownInSS1_ValueChanged(object sender, EventArgs e)
        {
            lblConfigureInformation.Visible = true;
            lblConfigureInformation.Text = ResourceFile.SSRT_COMMONTO_SS1;
            SSRTNumericUpDown.Value = SSRTNumericUpDownInSS1.Value;
        }

        protected void SSTTNumericUpDownInSS1_ValueChanged(object sender, EventArgs e)
        {
            lblConfigureInformation.Visible = true;
            lblConfigureInformation.Text = ResourceFile.SSTT_COMMONTO_SS1;
            SSTTNumericUpDown.Value = SSTTNumericUpDownInSS1.Value;
        }

        protected void SSSLNumericUpDownInSS1_ValueChanged(object sender, EventArgs e)
        {
            lblConfigureInformation.Visible = true;
            lblConfigureInformation.Text = ResourceFile.SSSL_COMMONTO_SS1;
            SSSLNumericUpDown.Value = SSSLNumericUpDownInSS1.Value;
        }

        /// <summary>
        /// The note label is hidden when the dialog loads and whenever another tab is selected, so
        /// a note about shared values shows only until the tab changes.
        /// </summary>
        protected void ConfigureSafetyDialogue_Load(object sender, EventArgs e)
        {
            lblConfigureInformation.Visible = false;
        }

        protected void tabConfigureSafety_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblConfigureInformation.Visible = false;
        }

        /// <summary>
        /// Delegate used to marshal the SS1-tab SSRU change onto the thread that owns the combo
        /// box.
        /// </summary>
        private delegate void GenericFunction(string text);
        protected void SSRUComboBoxInSS1_SelectedValueChanged(object sender, EventArgs e)
        {
            // When called from another thread, Invoke runs the update on the UI thread with the
            // current text; otherwise the update runs directly.
            if (this.SSRUComboBoxInSS1.InvokeRequired)
            {
                this.SSRUComboBoxInSS1.Invoke(new GenericFunction(this.SSRUComboBoxInSS1SelectedValueChanged), new object[] { this.SSRUComboBoxInSS1.Text });
            }
            else
            {
                this.SSRUComboBoxInSS1SelectedValueChanged(this.SSRUComboBoxInSS1.Text);

            }
        }
        /// <summary>
        /// Setting SSRUComboBox.Text selects the entry with that text and can fire
        /// SSRUComboBox_SelectedValueChanged, which sets this box to the same text. The exchange
        /// ends because that text is already selected.
        /// </summary>
        protected void SSRUComboBoxInSS1SelectedValueChanged(string text)
        {
            lblConfigureInformation.Visible = true;
            lblConfigureInformation.Text = ResourceFile.SSRU_COMMONTO_SS1;
            SSRUComboBox.Text = text;
        }

        /// <summary>
        /// Copies SSRU from the SLS tab to the SS1 tab and shows the matching note.
        /// </summary>
        protected void SSRUComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            lblConfigureInformation.Visible = true;
            lblConfigureInformation.Text = ResourceFile.SSRU_COMMONTO_SLS;
            SSRUComboBoxInSS1.Text = SSRUComboBox.Text;
        }

        /// <summary>
        /// Applies only the SLT type rules; the SLTT/SLSP clamp runs from
        /// SLTComboBox_SelectedValueChanged.
        /// </summary>
        protected void SLTComboBox_TextChanged(object sender, EventArgs e)
        {
            string value = SLTComboBox.Text;
            UpdateOnSLTComBoxValueChange(value);
        }

        /// <summary>
        /// Wired in InitializeComponent to SLTT and to both SLSP controls.
        /// </summary>
        private void OnValueChanged(object sender, EventArgs e)
        {
            UpdateOnSLTTorSLSPValueChanged();
        }

        /// <summary>
        /// For TYP4, TYP5 and TYP6, SLSP is kept at least 0.1 below SLTT and capped there. With
        /// SLTT 10.0 and SLSP 10.0, SLSP becomes 9.9 with a maximum of 9.9. When SLTT is 0 and SLSP
        /// is not below it, SLTT is raised to 0.1 first, so SLSP ends at 0.0.
        /// </summary>
        private void UpdateOnSLTTorSLSPValueChanged()
        {
            // Values set here raise OnValueChanged and run this method again, and the nested run
            // finds the rule already met and only sets the Maximum. Lowering the Maximum below the
            // current Value also pulls Value down to it. For example, with TYP5, SLTT 20.0 and
            // SLSP 25.0, SLSP becomes 19.9 and its Maximum 19.9.
            if (SLTComboBox.Text.Equals("TYP4") ||
                SLTComboBox.Text.Equals("TYP5") ||
                SLTComboBox.Text.Equals("TYP6"))
            {
                if (SLTTNumericUpDown.Value == 0)
                {
                    if (SLSPNumericUpAndDown.Value >= SLTTNumericUpDown.Value)
                    {
                        SLTTNumericUpDown.Value = (decimal)0.1;
                    }
                }

                if (SLTTNumericUpDown.Value <= SLSPNumericUpAndDown.Value)
                {
                    SLSPNumericUpAndDown.Value = (SLTTNumericUpDown.Value - (decimal)(0.1));
                }
                this.SLSPNumericUpAndDown.Maximum = (SLTTNumericUpDown.Value - (decimal)0.1);
            }
        }

        protected void btnTestClick(object sender, EventArgs e)
        {
            // Picks the test dialog by the name of the clicked button. The three test buttons
            // share this handler, and a button with any other name does nothing.
            Button c = (Button)sender;
            if (c.Name.Equals("btnSTOTest"))
            {
                // The dialog name is passed as a string to
                // functionManager.DisplayComplexDialogBox.
                deviceBrick.functionManager.DisplayComplexDialogBox("STOTestDialogBox");
            }
            else if(c.Name.Equals("btnSLSTest"))
            {
                deviceBrick.functionManager.DisplayComplexDialogBox("SLSTestDialogBox");
            }
            else if(c.Name.Equals("btnSS1Test"))
            {
                deviceBrick.functionManager.DisplayComplexDialogBox("SS1TestDialogBox");
            }            
        }

        protected void ShowConnectionLostMessage()
        {
            // Builds an error box with a single OK button and a single message line, and shows it
            // through the device's functionManager.
            MsgConf info = new MsgConf();
            info.title = ResourceFile.SAFETY_ERR;
            info.iconType = MsgIco.error;
            info.buttonsList = MsgStyle.okStyle;
            List<string> msgs = new List<string>();
            msgs.Add(ResourceFile.CONN_LOST_WHILE_CONFIGURE_SAFETY);
            deviceBrick.functionManager.DisplayMessageDialogBox(info, msgs);
        }

        #endregion
    }
}
