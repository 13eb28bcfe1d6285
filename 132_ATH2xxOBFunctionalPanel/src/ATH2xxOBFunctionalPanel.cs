/*
 * Binds Windows Forms controls on an option-board panel to attributes of a drive's parameter model
 * and keeps both sides in step. Derived panels override LinkInterface and BuildLayout and call the
 * Link helpers. Each helper registers a control, or an Identifier for one field of a multi-field
 * control, with the Linker under a path resolved into the RAM configuration. User edits reach the
 * model through Linker.ChangeModelData, and model changes come back through
 * NotificationLinkedDataHasChanged on the UI thread. IP address and checkbox edits are also
 * written to the drive through an internal service. The owner id property must be set before
 * BuildLayout, and Unload undoes the links.
 */
namespace ATH2xxOBFunctionalPanel
{
    using GUILibraryInterfaces.FunctionalPanel;
    using System;
    using ParametersManager.Valorizations.Parameters;
    using ParametersManager.Valorizations;
    using ParametersManager.Architecture;
    using System.Windows.Forms;
    using RENLAVO.SysDev.Architecture;
    using System.Collections.Generic;
    using System.Collections;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using ParametersManager.Valorizations.Configurations;
    using System.IO;
    using System.Globalization;
    using Linker;
    using global::ATH2xxOBFunctionalPanel.Properties;
    using ArchitectureLayer.Services;
    using IPAddressControlLib;
    using RsxOBFunctionalPanel;
    using ParametersManager.Descriptors.Attributes;
    using ParametersManager.Valorizations.Attributes;
    using ATH2xxParametersManager;
    using JaldeMex.DtmGuiLibrary;
    using ATH2xxInterpreter;
    using ParametersManager.Valorizations.Attributes.Enum;
    using ParametersManager.Valorizations.Model;
    using IPAddressControl = IPAddressControlLib.IPAddressControl;
    using FieldChangedEventArgs = JaldeMex.DtmGuiLibrary.FieldChangedEventArgs;

    /// <summary>
    /// Shared state: Init sets currentPath and device. ramConfig is set by
    /// InitializeIPControlParameters or LinkNumericUpDown. paramsToUpdate collects parameters
    /// waiting for a drive write. ChangeModelData needs ramConfig to be set already, so a checkbox
    /// must not change before one of those two methods has run.
    /// </summary>
    public class ATH2xxOBFunctionalPanel : GUILibraryInterfaces.FunctionalPanel.FunctionalPanel
    {
        
        #region Protected Const ...
        /// <summary>
        /// Internal service id used by UpdateToDrive; the drive device brick and the list of
        /// parameters are passed with it in one call.
        /// </summary>
        protected const string WRITE_PARAM_SERVICE_ID = "WriteSynchronizedParameter";
        protected const string NULL_IP_ADDRESS_VALUE = "0.0.0.0";
        #endregion

        #region Private Fields ...



        #region Queries

        /// <summary>
        /// Model name queried in the drive's parameter manager; its RAM and EthernetIPParameters
        /// configurations hold every parameter this panel reads and writes.
        /// </summary>
        private const string DEVICE_PARAMETERS = "DeviceParameters";
        /// <summary>
        /// Compared with the device's SlotId in Init; a match gives slot 1 and any other value,
        /// including a different board name, gives slot 0.
        /// </summary>
        private const string SLOT1_DEVICE_NAME = "ATH2xxOB";

        // SlotNumber
        private const int SLOT1_NUMBER = 1;
        private const int SLOT_UNKNOWN_NUMBER = 0;


       //Option board
        private const string OPTION_BOARD_NAME = "None";

        //Paths
        private const string OB_PATH = "#{0}#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#{1}";
        /// <summary>
        /// {0} takes the owner id and SetPath then prefixes the domain id, so owner "OB1" resolves
        /// to DomainId + "#OB1#DeviceModule.DD.Device".
        /// </summary>
        private const string OB_DEVICE_PATH = "#{0}#DeviceModule.DD.Device";
        /// <summary>
        /// Appended to a domain prefix to reach the drive device brick: Init uses the kernel's
        /// domain id, while UpdateToDrive and UpdateEthernetParameterValuesFromDevice use the
        /// literal "ATH2xx" prefix.
        /// </summary>
        private const string DRIVE_MAIN_PATH = "#DEV#Drive#DeviceModule.DD.Device";
        private const string SYSTEM_PATH = "#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";
        private const string SYSTEM_DEVICE_PATH = "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";
        /// <summary>
        /// Extra-data model of the system device; each state path below is appended to DomainId
        /// plus this path to form one full attribute path.
        /// </summary>
        private const string SYSTEM_EXTRA_PATH = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        /// <summary>
        /// Synchronization flag; the code treats only the exact string "YES" as online.
        /// </summary>
        private const string SYNCHRONIZED_PATH = "|MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        /// <summary>
        /// These three drive states feed CheckForDriveStates and the ValueChanged handlers that
        /// enable or disable the derived panel's controls.
        /// </summary>
        private const string MOTORRUNNING = "|MDL#Environment|CFG#States|CFG#DeviceStates|PRM#MotorRunning|ATB#value";
        private const string CURRENTINJECTION = "|MDL#Environment|CFG#States|CFG#DeviceStates|PRM#CurrentInjection|ATB#value";
        private const string FORCEDLOCAL = "|MDL#Environment|CFG#States|CFG#DeviceStates|PRM#ForcedLocal|ATB#value";


        /// <summary>
        /// {0} takes the domain id; GetGlobalPath, GETGPInstance, InitializeIPControlParameters and
        /// LinkNumericUpDown all locate the drive's parameter manager through this path.
        /// </summary>
        private const string MODEL_PATH = "{0}#DEV#Drive#DeviceModule.CD.ParameterModel";

        /// <summary>
        /// The _ID constants name attributes fetched from a parameter object, and the _PATH forms
        /// are the matching relative path segments.
        /// </summary>
        public const string MIN_VALUE_DEFAULT_ATTRIBUTE_ID = "MinValue";
        public const string MIN_VALUE_DEFAULT_ATTRIBUTE_PATH = "ATB#MinValue";

        public const string MAX_VALUE_DEFAULT_ATTRIBUTE_ID = "MaxValue";
        public const string MAX_VALUE_DEFAULT_ATTRIBUTE_PATH = "ATB#MaxValue";

        /// <summary>
        /// Also used as a combo box DisplayMember or ValueMember, which binds because it equals the
        /// Value property name of KeyValuePair.
        /// </summary>
        public const string VALUE_DEFAULT_ATTRIBUTE_ID = "Value";
        public const string VALUE_DEFAULT_ATTRIBUTE_PATH = "ATB#Value";

        public const string LONGLABEL_DEFAULT_ATTRIBUTE_ID = "LongLabel";
        public const string LONGLABEL_DEFAULT_ATTRIBUTE_PATH = "ATB#LongLabel";

        // Not found value
        private const int STRING_NOT_FOUND_VALUE = -1;


        //Message
        private const string WARNINGMESSAGE_AREA_PATH = "MDL#Environment|CFG#DTMStatusBar|PRM#WarningMessage_Area|ATB#label.Text";
        #endregion

        #region Variables 
        /// <summary>
        /// Growing the text buffer during text-box unpacking leaves unfilled positions as this
        /// character, and trailing ones are trimmed before the text is shown.
        /// </summary>
        private const char NULL_CHAR = '\0';
        #endregion
        #endregion

        #region Protected Fields


        protected const int TIME_OUT = 30000; // ms
        #endregion

        #region Properties
        /// <summary>
        /// Set by GETGPInstance from the manager found at MODEL_PATH; it becomes null when that
        /// manager is not of this type.
        /// </summary>
        public ATH2xxParametersManagerBrick ATH2xxParameterManagerBrick { get; set; }

        /// <summary>
        /// First element returned by GetGPInstance("RAM"); its ps3Interpreter supplies the possible
        /// codes for the IPM, BAIM and ICFG combo boxes.
        /// </summary>
        public ATH2xxParametersManagerBrick.struct_GP GP { get; set; }

        /// <summary>
        /// Resolved again on every BuildLayout call by formatting IsStandardModePath with the
        /// domain id.
        /// </summary>
        private ParametersManager.Valorizations.Attributes.IAttribute isDtmInStandardModeAttr;

        #endregion

        #region Constructors
        /// <summary>
        /// Fills the parent and scrolls. DriveStates_Events starts true so that the first
        /// InitializeIPControlParameters attaches the drive-state handlers.
        /// </summary>
        public ATH2xxOBFunctionalPanel()
            : base()
        {
            this.Dock = DockStyle.Fill;
            this.AutoScroll = true;
            this.DriveStates_Events = true;
            
        }
        #endregion // Constructors


        /// <summary>
        /// Name for configuration of the RAM parameters models elements
        /// </summary>
        private ParametersManager.Valorizations.Configurations.IConfiguration ramConfig;


        #region Public Fields
        public const string DATA_SOURCE_DATASET = "DATA_SOURCE_DATASET";
        #endregion

        #region Private Fields
        /// <summary>
        /// Full element path of the owner's device, including the domain id. SetPath sets it, and
        /// RegisterLink restores it after linking.
        /// </summary>
        private string currentPath;
        private int slotNumber;
        /// <summary>
        /// Device brick at currentPath; its SynchronizedParameterExclusionList is filled
        /// temporarily when a linked text box loses focus while online.
        /// </summary>
        private IDeviceBrick device;
        private IDeviceBrick deviceDrive;
        private bool DriveStates_Events;
        #endregion

        #region Protected Properties
        /// <summary>
        /// Returns the optionboardname
        /// </summary>
        protected virtual string OptionBoardName
        {
            // Derived panels override this to name their board; BuildLayout compares it with one
            // fixed board string.
            get { return OPTION_BOARD_NAME; }
        }



        protected string CurrentPath
        {
            get
            {
                return currentPath;
            }
        }

        protected int SlotNumber
        {
            get
            {
                return slotNumber;
            }
        }

        protected IDeviceBrick Device
        {
            get
            {
                return device;
            }
        }

        /// <summary>
        /// On/Offline
        /// </summary>
        public bool IsOnline { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// The property is stored through the base first. Only the owner id property triggers Init,
        /// so the device path and slot are rebuilt each time that property is set.
        /// </summary>
        public override void SetPropertyValue(string propertyName, object propertyValue)
        {
            base.SetPropertyValue(propertyName, propertyValue);

            if (propertyName == "UI_OWNER_ID_NAME_PROPERTY")
            {
                Init();
            }
        }

        /// <summary>
        /// Resolves the owner's device and the drive device and derives the slot number. If the
        /// owner id is missing or not a string, the path is built with an empty owner. If SetPath
        /// finds no element, currentPath keeps its previous value and device is looked up there.
        /// device must resolve to an IDeviceBrick before SlotId is read.
        /// </summary>
        private void Init()
        {
            // Owner of functional panel
            string ownerId = string.Empty;

            // getting owner id
            if (GetPropertyValue("UI_OWNER_ID_NAME_PROPERTY") is string s)
            {
                ownerId = s;
            }

            // Path to device
            string path = string.Format(OB_DEVICE_PATH, ownerId);

            SetPath(path);

            device = kernel.ElementsProvider.GetElement(currentPath) as IDeviceBrick;
            deviceDrive = kernel.ElementsProvider.GetElement(kernel.DomainId + DRIVE_MAIN_PATH) as IDeviceBrick;
            #region Slot number set
            if (device.SlotId == SLOT1_DEVICE_NAME)
            {
                slotNumber = SLOT1_NUMBER;
            }
            else
            {
                slotNumber = SLOT_UNKNOWN_NUMBER;
            }
            #endregion
        }


        /// <summary>
        /// Makes LinkInterface(true) run once per load even when BuildLayout is called repeatedly;
        /// Unload clears it so the next load links again.
        /// </summary>
        private bool linkerInitialized = false;

        /// <summary>
        /// Does nothing without a kernel. Order matters: the controls are linked before the derived
        /// layout is built, and the IP parameters are set up after both. This method is sealed, so
        /// derived panels customise it through the protected virtual BuildLayout and LinkInterface.
        /// </summary>
        public sealed override void BuildLayout(string context)
        {
            if (kernel != null)
            {
                isDtmInStandardModeAttr = ElementPath.GetExistingAttribute(string.Format(IsStandardModePath, kernel.DomainId), kernel);

                if (linkerInitialized == false)
                {
                    LinkInterface(true);
                    linkerInitialized = true;
                }

                BuildLayout();

                // The IP parameter setup runs only when OptionBoardName equals this exact string;
                // the default "None" never matches, so the base panel skips it.
                if (!string.IsNullOrEmpty(OptionBoardName) && OptionBoardName.Equals("BACnet/IP(VW3A3726)"))
                {
                    InitializeIPControlParameters();
                }
            }
        }

        /// <summary>
        /// The three drive-state handlers share PanelEnabledDisabled. Each reacts only to its own
        /// attribute's new value, not to the combined state CheckForDriveStates computes at load,
        /// so the latest change of any one flag decides.
        /// </summary>
        private void MotorRunning_ValueChanged(object sender, IAttribute attribute)
        {
            PanelEnabledDisabled(attribute);
        }

        private void CurrentInjection_ValueChanged(object sender, IAttribute attribute)
        {
            PanelEnabledDisabled(attribute);
        }

        private void Forcedcal_ValueChanged(object sender, IAttribute attribute)
        {
            PanelEnabledDisabled(attribute);
        }

        /// <summary>
        /// A state value that converts to true enables the controls and false disables them.
        /// </summary>
        private void PanelEnabledDisabled(IAttribute attribute)
        {
            if (Convert.ToBoolean(attribute.AsObject())) // Enabled
            {
                EnabledDisabledContols(true);
            }
            else
            {
                // disable the control
                EnabledDisabledContols(false);
            }
        }

        /// <summary>
        /// Hook for derived panels; the base panel owns no controls, so it does nothing here.
        /// </summary>
        public virtual void EnabledDisabledContols(bool state)
        {
        }

        /// <summary>
        /// Called by BuildLayout(string) after LinkInterface has linked the controls; override it
        /// to arrange or fill controls.
        /// </summary>
        protected virtual void BuildLayout()
        {
        }

        /// <summary>
        /// Caches the typed manager brick and GP. The brick at MODEL_PATH must be an
        /// ATH2xxParametersManagerBrick because GetGPInstance is called on the cast result. GP
        /// keeps its old value when GetGPInstance returns null, and otherwise takes the first array
        /// element.
        /// </summary>
        protected void GETGPInstance()
        {
            if (kernel != null)
            {
                ParametersManagerBrick parametersManagerBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format(MODEL_PATH, kernel.DomainId));

                ATH2xxParameterManagerBrick = parametersManagerBrick as ATH2xxParametersManagerBrick;

                object[] gp = ATH2xxParameterManagerBrick.GetGPInstance("RAM");
                if (gp != null)
                {
                    GP = (ATH2xxParametersManagerBrick.struct_GP)gp[0];
                }
            }


        }

        #region Event Handlers

        /// <summary>
        /// Signature of the events that hand a changed attribute's string value to derived panels.
        /// </summary>
        public delegate void ItemToBeUpdatedDelegate(string attributeValue);

        /// <summary>
        /// Raised by ipmAttribute_ValueChanged after LinkComboBox has subscribed to the IPM
        /// displayed value.
        /// </summary>
        protected event ItemToBeUpdatedDelegate ItemToBeUpdatedInDerivedClassComboBoxEvent;

        /// <summary>
        /// Raised by baimAttribute_ValueChanged with the new BAIM displayed value.
        /// </summary>
        protected event ItemToBeUpdatedDelegate baimToBeUpdatedInDerivedClassComboBoxEvent;

        /// <summary>
        /// Raised by icfgAttribute_ValueChanged with the new ICFG value string.
        /// </summary>
        protected event ItemToBeUpdatedDelegate IcfgToBeUpdatedInDerivedClassComboBoxEvent;


        /// <summary>
        /// Parameters waiting for a write to the drive. UpdateToGP appends a whole four-parameter
        /// group on every field leave, and the list is emptied only after UpdateToDrive, so the
        /// same parameter can appear several times until then.
        /// </summary>
        private List<ParametersManager.Valorizations.Parameters.IParameter> paramsToUpdate = new List<ParametersManager.Valorizations.Parameters.IParameter>();

        /// <summary>
        /// Each list holds the four RAM parameters of one address in field order, so index 0 is the
        /// first byte. InitializeIPControlParameters fills them.
        /// </summary>
        private IList<ParametersManager.Valorizations.Parameters.IParameter> ipcParameters = new List<ParametersManager.Valorizations.Parameters.IParameter>();
        private IList<ParametersManager.Valorizations.Parameters.IParameter> ipmParameters = new List<ParametersManager.Valorizations.Parameters.IParameter>();
        private IList<ParametersManager.Valorizations.Parameters.IParameter> ipgParameters = new List<ParametersManager.Valorizations.Parameters.IParameter>();
        private const string IPC1_PARAMETER_NAME = "IPC1";
        private const string IPC2_PARAMETER_NAME = "IPC2";
        private const string IPC3_PARAMETER_NAME = "IPC3";
        private const string IPC4_PARAMETER_NAME = "IPC4";
        private const string IPM1_PARAMETER_NAME = "IPM1";
        private const string IPM2_PARAMETER_NAME = "IPM2";
        private const string IPM3_PARAMETER_NAME = "IPM3";
        private const string IPM4_PARAMETER_NAME = "IPM4";
        private const string IPG1_PARAMETER_NAME = "IPG1";
        private const string IPG2_PARAMETER_NAME = "IPG2";
        private const string IPG3_PARAMETER_NAME = "IPG3";
        private const string IPG4_PARAMETER_NAME = "IPG4";
        /// <summary>
        /// Every parameter of the EthernetIPParameters configuration, read from the device whenever
        /// it synchronizes.
        /// </summary>
        private List<ParametersManager.Valorizations.Parameters.IParameter> ethernetIPParameterList = new List<ParametersManager.Valorizations.Parameters.IParameter>();

        /// <summary>
        /// Carries a label text and the two Ethernet parameter lists to derived panels after the
        /// lists have been read from the device.
        /// </summary>
        public delegate void UpdateIPAdressSettingsDelegate(string labelValue, List<ParametersManager.Valorizations.Parameters.IParameter> ethernetParametersList, List<ParametersManager.Valorizations.Parameters.IParameter> ethernetRestParameterList);

        protected event UpdateIPAdressSettingsDelegate LabelToBeUpdatedBasedOnControlParameterEvent;

        /// <summary>
        /// Second list read alongside ethernetIPParameterList; the read happens only while both
        /// lists hold entries.
        /// </summary>
        private List<ParametersManager.Valorizations.Parameters.IParameter> ethernetIPRestParameterList = new List<ParametersManager.Valorizations.Parameters.IParameter>();

        /// <summary>
        /// Loads the RAM IP parameters and the Ethernet parameters, then hooks the synchronization
        /// flag. On the first call of a load it also hooks the three drive-state flags and applies
        /// their current state. BuildLayout calls it only for the one board name it tests.
        /// </summary>
        private void InitializeIPControlParameters()
        {
            var parametersManagerBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format(MODEL_PATH, kernel.DomainId));

            // Stored in the field so ChangeModelData and LinkNumericUpDown can read RAM parameters
            // later.
            ramConfig = parametersManagerBrick.GetModel(DEVICE_PARAMETERS).GetConfiguration("RAM");

            var EthernetIPConfiguration = parametersManagerBrick.GetModel(DEVICE_PARAMETERS).GetConfiguration("EthernetIPParameters");

            if (ramConfig != null)
            {
                // The order IPC1..IPC4 matters because UpdateToGP uses the control's zero-based
                // field index directly as the list index; the same holds for IPM and IPG.
                ipcParameters.Add(ramConfig.GetParameter(IPC1_PARAMETER_NAME));
                ipcParameters.Add(ramConfig.GetParameter(IPC2_PARAMETER_NAME));
                ipcParameters.Add(ramConfig.GetParameter(IPC3_PARAMETER_NAME));
                ipcParameters.Add(ramConfig.GetParameter(IPC4_PARAMETER_NAME));

                ipmParameters.Add(ramConfig.GetParameter(IPM1_PARAMETER_NAME));
                ipmParameters.Add(ramConfig.GetParameter(IPM2_PARAMETER_NAME));
                ipmParameters.Add(ramConfig.GetParameter(IPM3_PARAMETER_NAME));
                ipmParameters.Add(ramConfig.GetParameter(IPM4_PARAMETER_NAME));

                ipgParameters.Add(ramConfig.GetParameter(IPG1_PARAMETER_NAME));
                ipgParameters.Add(ramConfig.GetParameter(IPG2_PARAMETER_NAME));
                ipgParameters.Add(ramConfig.GetParameter(IPG3_PARAMETER_NAME));
                ipgParameters.Add(ramConfig.GetParameter(IPG4_PARAMETER_NAME));
            }

            if ((EthernetIPConfiguration != null) && ethernetIPParameterList.Count == 0)
            {
                // Filled only while empty, so a repeated initialization does not duplicate the
                // Ethernet list.
                ethernetIPParameterList.AddRange(EthernetIPConfiguration.GetParameters());
            }
            #region setting the online event
            // Reading at once covers a device that is already synchronized when the panel opens;
            // the handler attached below covers later changes.
            var SynchronizedAttribute = ElementPath.GetAttribute(kernel.DomainId + SYSTEM_EXTRA_PATH + SYNCHRONIZED_PATH, kernel);

            if (SynchronizedAttribute != null)
            {
                UpdateEthernetParameterValuesFromDevice(SynchronizedAttribute);
                // IsOnline is true only for the exact string "YES" and false for any other value.
                IsOnline = (SynchronizedAttribute.AsString()== "YES");
                SynchronizedAttribute.ValueChanged += new IAttributeValueChangedHandler(synchronizedAttribute_ValueChanged);
            }
            #endregion

            // DriveStates_Events starts true in the constructor and is cleared below, so the
            // drive-state handlers are attached once per load. Unload sets it again.
            if (this.DriveStates_Events)
            {
                var Motorunning = ElementPath.GetAttribute(kernel?.DomainId + SYSTEM_EXTRA_PATH + MOTORRUNNING, kernel);
                if (Motorunning != null)
                {
                    Motorunning.ValueChanged += new IAttributeValueChangedHandler(MotorRunning_ValueChanged);
                }

                var CurrentInjection = ElementPath.GetAttribute(kernel?.DomainId + SYSTEM_EXTRA_PATH + CURRENTINJECTION, kernel);
                if (CurrentInjection != null)
                {
                    CurrentInjection.ValueChanged += new IAttributeValueChangedHandler(CurrentInjection_ValueChanged);
                }

                var Forcedcal = ElementPath.GetAttribute(kernel?.DomainId + SYSTEM_EXTRA_PATH + FORCEDLOCAL, kernel);
                if (Forcedcal != null)
                {
                    Forcedcal.ValueChanged += new IAttributeValueChangedHandler(Forcedcal_ValueChanged);
                }
                // Sets the initial state: controls are enabled when any of the three flags is set
                // and disabled when none is.
                if (CheckForDriveStates())
                {
                    EnabledDisabledContols(true);
                }
                else
                {
                    EnabledDisabledContols(false);
                }
                this.DriveStates_Events = false;
            }
        }
        /// <summary>
        /// Drive device brick, resolved on first need and then reused by
        /// UpdateEthernetParameterValuesFromDevice and UpdateToDrive.
        /// </summary>
        IDeviceBrick deviceBrick;
        /// <summary>
        /// Reads the Ethernet parameters only when the new value is "YES", but updates IsOnline on
        /// every change.
        /// </summary>
        private void synchronizedAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            if (attribute.AsString()=="YES")
            {
                UpdateEthernetParameterValuesFromDevice(attribute);
            }
            
            IsOnline = (attribute.AsString() == "YES"); 
        }

        /// <summary>
        /// Does nothing for a null attribute. When the attribute converts to true, both lists are
        /// read through ReadSynchronizedParameter, provided both hold entries and the drive brick
        /// resolves. The label event is then raised even if no read happened. It is not raised when
        /// the brick lookup fails, because that path returns early.
        /// </summary>
        protected void UpdateEthernetParameterValuesFromDevice(IAttribute attribute)
        {
            if (attribute == null)
                return;

            if (Convert.ToBoolean(attribute.AsObject()))
            {

                if (ethernetIPParameterList != null && ethernetIPParameterList.Count > 0 && ethernetIPRestParameterList != null && ethernetIPRestParameterList.Count > 0)
                {
                    if (deviceBrick == null)
                    {
                        deviceBrick = kernel?.ElementsProvider?.GetElement("ATH2xx"+DRIVE_MAIN_PATH) as IDeviceBrick;
                        if (deviceBrick == null)
                        {
                            return;
                        }
                    }

                    // One service call per list; deviceBrick is only checked for existence and is
                    // not passed to the service.
                    kernel.ServicesManager.ExecuteInternalService("ReadSynchronizedParameter",  new object[] { ethernetIPParameterList });
                    kernel.ServicesManager.ExecuteInternalService("ReadSynchronizedParameter", new object[] { ethernetIPRestParameterList });

                }
                if (this.LabelToBeUpdatedBasedOnControlParameterEvent != null)
                {
                    this.LabelToBeUpdatedBasedOnControlParameterEvent.Invoke(Resource1.UPDATED_IPSETTINGS_GATINGOFFSTATE, this.ethernetIPParameterList, this.ethernetIPRestParameterList);
                }
            }
        }


        /// <summary>
        /// Reverses the load: unlinks the controls, re-arms the once-per-load flags and detaches
        /// the three drive-state handlers before the base unload.
        /// </summary>
        public override void Unload()
        {
            this.LinkInterface(false);
            this.linkerInitialized = false;
            this.DriveStates_Events = true;
            // Each attribute is looked up again by path. The -= removes the handler added at load
            // because delegates to the same method and target compare equal.
            var Motorunning = ElementPath.GetAttribute(kernel?.DomainId + SYSTEM_EXTRA_PATH + MOTORRUNNING, kernel);
            if (Motorunning != null)

            {
                Motorunning.ValueChanged -= new IAttributeValueChangedHandler(MotorRunning_ValueChanged);
            }

            var CurrentInjection = ElementPath.GetAttribute(kernel?.DomainId + SYSTEM_EXTRA_PATH + CURRENTINJECTION, kernel);
            if (CurrentInjection != null)
            {
                CurrentInjection.ValueChanged -= new IAttributeValueChangedHandler(CurrentInjection_ValueChanged);
            }

            var Forcedcal = ElementPath.GetAttribute(kernel?.DomainId + SYSTEM_EXTRA_PATH + FORCEDLOCAL, kernel);
            if (Forcedcal != null)
            {
                Forcedcal.ValueChanged -= new IAttributeValueChangedHandler(Forcedcal_ValueChanged);
            }


            base.Unload();
        }


        #region getattribute function to 16 bit
        /// <summary>
        /// Example: "PRM#IPM|ATB#DisplayedValue" becomes MODEL_PATH formatted with the domain id,
        /// plus "|MDL#DeviceParameters|CFG#RAM", joined to that relative path by
        /// ElementPath._ConcatenatePaths.
        /// </summary>
        protected virtual string GetGlobalPath(string dataPath)
        {
            // Every relative path resolves inside the RAM configuration of the drive model of the
            // panel's domain (a derived panel may resolve it in other data).
            return ElementPath._ConcatenatePaths(string.Format(MODEL_PATH, kernel.DomainId) + "|MDL#DeviceParameters|CFG#RAM", dataPath);
        }

        /// <summary>
        /// Resolves through GetGlobalPath and converts the attribute's object value; a value
        /// outside 0..65535 makes Convert.ToUInt16 throw OverflowException.
        /// </summary>
        protected ushort GetAttribute16BitsValue(string relativePath)
        {
            return Convert.ToUInt16(ElementPath.GetAttribute(GetGlobalPath(relativePath), kernel).AsObject());
        }
        #endregion

        #region getattribute function to string
        /// <summary>
        /// This function used to convert the attribute of a desired parameter singular object to string.
        /// </summary>
        /// <param name="relativePath"></param>
        /// <returns>string data</returns>
        protected string GetAttributeStringValue(string relativePath)
        {
            // Stays null when the attribute is not found, so callers get null rather than an empty
            // string.
            string modelData = null;
            var attribute = ElementPath.GetAttribute(GetGlobalPath(relativePath), kernel);
            if (attribute != null)
            {
                modelData = Convert.ToString(attribute.AsObject());
            }

            return modelData;
        }
        /// <summary>
        /// Prefixes the domain id and keeps currentPath unchanged when no element exists there. The
        /// return value tells whether the new path was adopted. Both branches use the same lookup:
        /// the first tests for IElement, the second for any non-null element.
        /// </summary>
        protected bool SetPath(string path)
        {
            string newPath = kernel.DomainId + path;

            if (kernel.ElementsProvider.GetElement(newPath) is IElement)
            {
                currentPath = newPath;
            }
            else if (kernel != null)
            {
                if (kernel.ElementsProvider.GetElement(newPath) != null)
                {
                    currentPath = newPath;
                }
            }
            return currentPath == newPath;
        }
        #endregion


        /// <summary>
        /// Same as SetPath; the argument is a path without the domain id.
        /// </summary>
        protected bool SetDrivePath(string DRIVE_PATH)
        {
            return SetPath(DRIVE_PATH);
        }

        /// <summary>
        /// Writes the message into the status bar's warning label attribute; an empty string clears
        /// it, as OnControlLeave does on every focus loss.
        /// </summary>
        protected void SetWarningStatusBarMessage(string message)
        {
            IAttribute warningMessage = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + SYSTEM_EXTRA_PATH).GetElement(WARNINGMESSAGE_AREA_PATH) as IAttribute;
            if (warningMessage != null)
            {
                warningMessage.ChangeFromString(this, message);
            }
        }

        /// <summary>
        /// Relative paths given by derived panels become absolute here, so every link helper shares
        /// GetGlobalPath's resolution.
        /// </summary>
        protected void RegisterLink(object objectId, string dataPath)
        {
            // getting the current path
            string savedPath = currentPath;

            // adding link
            Linker.RegisterLink(objectId, GetGlobalPath(dataPath));

            // resetting the current path because it has been 
            // modified while building data source for the link
            currentPath = savedPath;
        }

        protected void UnRegisterLink(object objectId)
        {
            Linker.UnRegisterLink(objectId);
        }
        /// <summary>
        /// Function name placed in the min and max conversion error texts.
        /// </summary>
        const string FUNCTION_NAME_LINK_NUMERIC_UP_DOWN = "LinkNumericUpDown";

        /// <summary>
        /// Derived panels override this to call the Link helpers with true from BuildLayout and
        /// false from Unload; BuildLayout calls it once per load.
        /// </summary>
        public virtual void LinkInterface(bool linkState)
        {
            // by default : no use for an interface element
        }

        /// <param name="linkState"> true if the link need to be established , false if not </param>
        /// <param name="numericUpDown">numericUpDown interface element</param>
        /// <param name="itemToLink">Name of the item to link in the regulation Configuration</param>
        protected void LinkNumericUpDown(bool linkState, NumericUpDown numericUpDown, string itemToLink, string parameter)
        {
            // The model keeps integer units while the control shows value times Increment, so the
            // RAM MinValue and MaxValue are scaled the same way. Example: Increment 0.1 and
            // MaxValue 500 give Maximum 50.0. Minimum is set before Maximum, and WinForms raises
            // Maximum when a new Minimum exceeds it.
            ParametersManager.Valorizations.Attributes.IAttribute maxValueAtb = null;
            ParametersManager.Valorizations.Attributes.IAttribute minValueAtb = null;

            if (linkState)
            {

                // try to access the min and max value from the RAM registers and update parameter manager

                ATH2xxParametersManagerBrick parametersManagerBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format(MODEL_PATH,kernel.DomainId)) as ATH2xxParametersManagerBrick;

                if (parametersManagerBrick !=null)
                {
                    IModel deviceModel = parametersManagerBrick.GetModel(DEVICE_PARAMETERS);

                    if (deviceModel != null)
                    {
                        // Refreshes the shared ramConfig. If the brick or model is missing, the
                        // earlier value stays; when it is null, no limits are set.
                        ramConfig = deviceModel.GetConfiguration("RAM");
                    }

                }

                string linkPath = GetGlobalPath(itemToLink);

                // let start by linking numericUpDown have the items
                numericUpDown.ValueChanged += OnNumericUpDownValueChanged;
                numericUpDown.Enter += new EventHandler(OnNumericUpDownEnter);
                numericUpDown.Leave += new EventHandler(OnControlLeave);
                #region "Setting Minimum value"
                
                // Limits are applied only when itemToLink contains '|'. The path built from it is
                // used only for the conversion error text.
                int maxIndexPos = itemToLink.LastIndexOf("|");
                if (maxIndexPos != STRING_NOT_FOUND_VALUE)
                {
                    string maxPath = itemToLink.Substring(maxIndexPos, itemToLink.Length - maxIndexPos);
                    maxPath += MIN_VALUE_DEFAULT_ATTRIBUTE_PATH;

                    if (ramConfig != null)
                    {
                        // The limits come from the parameter named by the last argument, not from
                        // itemToLink, so both arguments must refer to the same RAM parameter.
                        minValueAtb = ramConfig.GetParameter(parameter).GetAttribute(MIN_VALUE_DEFAULT_ATTRIBUTE_ID);
                    }

                    if (minValueAtb != null)
                    {
                        try
                        {
                            decimal tempValue;
                            // decimal.TryParse uses the current culture; a value that does not
                            // parse leaves the current Minimum in place.
                            bool isDecimal = decimal.TryParse(minValueAtb.AsString(), out tempValue);
                            if (isDecimal)
                            {
                                numericUpDown.Minimum = tempValue * (decimal)numericUpDown.Increment;
                            }                           

                        }
                        catch (System.InvalidCastException)
                        {
                            string message1 = string.Format(CultureInfo.InvariantCulture, ERROR_MSG_CAN_NOT_CONVERT_PARAMETER_MIN_VALUE,
                                GetType().FullName, FUNCTION_NAME_LINK_NUMERIC_UP_DOWN, minValueAtb.AsString(), maxPath);
                        }
                    }
                }

                #endregion

                #region "Setting Maximum value"
                maxIndexPos = itemToLink.LastIndexOf("|");
                if (maxIndexPos != STRING_NOT_FOUND_VALUE)
                {
                    string maxPath = itemToLink.Substring(maxIndexPos, itemToLink.Length - maxIndexPos);
                    maxPath += MAX_VALUE_DEFAULT_ATTRIBUTE_PATH;

                    if (ramConfig != null)
                    {
                        maxValueAtb = ramConfig.GetParameter(parameter).GetAttribute(MAX_VALUE_DEFAULT_ATTRIBUTE_ID);
                    }

                    if (maxValueAtb != null)
                    {
                        try
                        {
                            decimal tempValue;
                            bool isDecimal = decimal.TryParse(maxValueAtb.AsString(), out tempValue);
                            if (isDecimal)
                            {
                                numericUpDown.Maximum = tempValue * (decimal)numericUpDown.Increment;
                            }
                        }
                        catch (System.InvalidCastException)
                        {
                            string message1 = string.Format(CultureInfo.InvariantCulture, ERROR_MSG_CAN_NOT_CONVERT_PARAMETER_MAX_VALUE,
                                GetType().FullName, FUNCTION_NAME_LINK_NUMERIC_UP_DOWN, maxValueAtb.AsString(), maxPath);
                        }
                    }
                }
                #endregion

                // let finish by registering the control and the model element
                RegisterLink(numericUpDown, itemToLink);
            }
            else
            {
                // unLink NumericUpDOwn
                numericUpDown.ValueChanged -= OnNumericUpDownValueChanged;
                numericUpDown.Enter -= new EventHandler(OnNumericUpDownEnter);
                numericUpDown.Leave -= new EventHandler(OnControlLeave);
                // let finish by unRegistering the control and the model element
                UnRegisterLink(numericUpDown);
            }
        }
        /// <summary>
        /// Reverses the scaling: Value is divided by Increment, truncated to int and sent as a
        /// string. Example: 2.57 with Increment 0.1 gives 25.7, which is sent as "25". Exceptions
        /// are swallowed, so a failed change is not reported.
        /// </summary>
        private void OnNumericUpDownValueChanged(object sender, EventArgs e)
        {
            try
            {
                decimal num = ((NumericUpDown)sender).Value / (decimal)((NumericUpDown)sender).Increment;
                Linker.ChangeModelData<string>(sender, ((int)(num)).ToString());
            }
            catch (Exception ex)
            {

            }


        }

        /// <summary>
        /// Marks the linked parameter as being edited while the control has focus; OnControlLeave
        /// clears the mark.
        /// </summary>
        protected virtual void OnNumericUpDownEnter(object sender, EventArgs e)
        {
            SetEditingAttribute(sender, true);
        }

        protected virtual void OnComboEnter(object sender, EventArgs e)
        {
            SetEditingAttribute(sender, true);
        }

        protected void UpdateIPModeValue(System.Windows.Forms.ComboBox cmbIPMode)
        {
            ParametersManager.Valorizations.ElementPath.GetAttribute(
                        GetGlobalPath(@"PRM#IPM|ATB#DisplayedValue"), kernel);
        }

        /// <param name="linkState"> true if the link need to be established , false if not </param>
        /// <param name="comboBox">comboBox interface element</param>
        /// <param name="itemToLink">Name of the item to link in the regulation Configuration</param>
        protected virtual void LinkComboBox(bool linkState, ComboBox comboBox, string itemToLink)
        {
            // Links whose path contains IPM, BAIM or ICFG get their list from the GP interpreter's
            // possible codes, converted to displayed strings and added as plain items. Any other
            // enum is bound as a code-to-displayed dictionary. The checks run in the order IPM,
            // BAIM, ICFG, so a path containing more than one name takes the first match.
            if (linkState)
            {
                comboBox.SelectedIndexChanged += new EventHandler(OnComboSelectedIndexChanged);
                comboBox.Enter += OnComboEnter;
                comboBox.Leave += new EventHandler(OnControlLeave);
                // get the dataSource from the model
                ParametersManager.Valorizations.Attributes.Enum.IEnumerableAttribute enumAttribute =
                    ElementPath.GetAttribute(GetGlobalPath(itemToLink), kernel) as ParametersManager.Valorizations.Attributes.Enum.IEnumerableAttribute;
                // The IPM, BAIM and ICFG attributes are looked up for every combo box, whatever
                // itemToLink is; IPM and BAIM preset the selection below.
                var modelElement =
                    ElementPath.GetAttribute(
                        GetGlobalPath(@"PRM#IPM|ATB#DisplayedValue"), kernel);
                ParametersManager.Valorizations.Attributes.IAttribute IPMModelElement = modelElement;
                // get the dataSource from the model
                var baimElement =
                    ElementPath.GetAttribute(GetGlobalPath(@"PRM#BAIM|ATB#DisplayedValue"), kernel);
                ParametersManager.Valorizations.Attributes.IAttribute BaimModelElement = baimElement;
                var icfgElement =
                    ElementPath.GetAttribute(GetGlobalPath(@"PRM#ICFG|ATB#DisplayedValue"), kernel);
                ParametersManager.Valorizations.Attributes.IAttribute IcfgModelElement = icfgElement;

                // convert it
                Dictionary<string, string> dataSource = new Dictionary<string, string>();

                if (enumAttribute != null)
                {

                    if (itemToLink.Contains("IPM") == true)
                    {
                        // GP is fetched on first need; if it is still unavailable, the combo box
                        // stays empty.
                        if (GP == null)
                        {
                            GETGPInstance();
                        }

                        if (GP != null)
                        {
                            foreach (var item in GP.ps3Interpreter.GetParameterPossibleValues("IPM"))
                            {

                                string dispValue = enumAttribute.GetDisplayedValueFromCode(item.Value);

                                comboBox.Items.Add(dispValue);

                            }

                        }
                    }
                    else if (itemToLink.Contains("BAIM") == true)
                    {
                        if (GP == null)
                        {
                            GETGPInstance();
                        }

                        if (GP != null)
                        {
                            foreach (var item in GP.ps3Interpreter.GetParameterPossibleValues("BAIM"))
                            {

                                string dispValue = enumAttribute.GetDisplayedValueFromCode(item.Value);

                                comboBox.Items.Add(dispValue);

                            }
                        }
                    }
                    else if (itemToLink.Contains("ICFG") == true)
                    {

                        if (GP == null)
                        {
                            GETGPInstance();
                        }

                        if (GP != null)
                        {
                            foreach (var item in GP.ps3Interpreter.GetParameterPossibleValues("ICFG"))
                            {

                                string dispValue = enumAttribute.GetDisplayedValueFromCode(item.Value);

                                comboBox.Items.Add(dispValue);

                            }
                        }
                    }

                    else
                    {
                        foreach (string displayedValue in enumAttribute.GetPossibleDisplayedValues())
                        {
                            string codeValue = enumAttribute.GetCodeValueFromDisplayedValue(displayedValue);
                            // When two displayed values share a code, the first one is kept.
                            if (!dataSource.ContainsKey(codeValue))
                            {
                                dataSource.Add(codeValue, displayedValue);
                            }
                        }

                        comboBox.DataSource = new BindingSource(dataSource, null);
                        // ValueMember is the code and DisplayMember the displayed text.
                        // ThreadSafeNotificationLinkedDataHasChanged relies on this when it sets
                        // SelectedValue to the attribute's string.
                        comboBox.ValueMember = "Key";
                        comboBox.DisplayMember = VALUE_DEFAULT_ATTRIBUTE_ID;
                    }

                    // setting the combobox ...
                    comboBox.Tag = enumAttribute; // to avoid using array[comboBox.selectedIndex] indirection
                    // If nothing is selected, the selection is preset from the IPM displayed value
                    // and the handler subscribes, so later IPM changes reach derived panels. If
                    // the box is still unselected, BAIM is tried the same way. Both lookups ignore
                    // which item this combo box links.
                    if (comboBox.SelectedItem == null && IPMModelElement != null)
                    {
                        comboBox.SelectedItem = IPMModelElement.AsString();
                        IPMModelElement.ValueChanged += new IAttributeValueChangedHandler(ipmAttribute_ValueChanged);
                    }
                    if (comboBox.SelectedItem == null && BaimModelElement != null)
                    {
                        comboBox.SelectedItem = BaimModelElement.AsString();
                        BaimModelElement.ValueChanged += new IAttributeValueChangedHandler(baimAttribute_ValueChanged);
                    }

                }

                // let finish by registering the control and the model element
                RegisterLink(comboBox, itemToLink);
            }
            else
            {

                // let start by unLinking the control
                comboBox.SelectedIndexChanged -= OnComboSelectedIndexChanged;
                comboBox.Enter -= OnComboEnter;
                comboBox.Leave -= new EventHandler(OnControlLeave);
                // let finish by unRegistering the control and the model element
                UnRegisterLink(comboBox);
            }
        }
        /// <summary>
        /// Forwards the new IPM value string to derived panels when a handler is attached.
        /// </summary>
        private void ipmAttribute_ValueChanged(object sender, IAttribute attribute)
        {

            if (this.ItemToBeUpdatedInDerivedClassComboBoxEvent != null)
            {
                this.ItemToBeUpdatedInDerivedClassComboBoxEvent.Invoke(attribute.AsString());
            }


        }

        private void baimAttribute_ValueChanged(object sender, IAttribute attribute)
        {

            if (this.baimToBeUpdatedInDerivedClassComboBoxEvent != null)
            {
                this.baimToBeUpdatedInDerivedClassComboBoxEvent.Invoke(attribute.AsString());
            }


        }

        private void icfgAttribute_ValueChanged(object sender, IAttribute attribute)
        {

            if (this.IcfgToBeUpdatedInDerivedClassComboBoxEvent != null)
            {
                this.IcfgToBeUpdatedInDerivedClassComboBoxEvent.Invoke(attribute.AsString());
            }


        }


        /// <summary>
        /// Like the default enum branch of LinkComboBox, but with the members swapped: the list
        /// shows the code (Key) and SelectedValue is the displayed text (Value). Use it with
        /// OnComboSelectedIndexChangedAdv and ThreadSafeNotificationLinkedDataHasChangedAdv, which
        /// treat SelectedValue as a displayed value.
        /// </summary>
        protected virtual void LinkComboBoxAdv(bool linkState, ComboBox comboBox, string itemToLink)
        {
            if (linkState)
            {
                comboBox.SelectedIndexChanged += new EventHandler(OnComboSelectedIndexChangedAdv);
                comboBox.Enter += OnComboEnter;
                comboBox.Leave += new EventHandler(OnControlLeave);
                // get the dataSource from the model
                ParametersManager.Valorizations.Attributes.Enum.IEnumerableAttribute enumAttribute =
                    ElementPath.GetAttribute(GetGlobalPath(itemToLink), kernel) as ParametersManager.Valorizations.Attributes.Enum.IEnumerableAttribute;

                // convert it
                Dictionary<string, string> dataSource = new Dictionary<string, string>();
                if (enumAttribute != null)
                {
                    foreach (string displayedValue in enumAttribute.GetPossibleDisplayedValues())
                    {
                        string codeValue = enumAttribute.GetCodeValueFromDisplayedValue(displayedValue);
                        if (!dataSource.ContainsKey(codeValue))
                        {
                            dataSource.Add(codeValue, displayedValue);
                        }
                    }

                    // setting the combobox ...
                    comboBox.DataSource = new BindingSource(dataSource, null);
                    comboBox.ValueMember = VALUE_DEFAULT_ATTRIBUTE_ID;
                    comboBox.DisplayMember = "Key";
                    comboBox.Tag = enumAttribute;
                    
                }

                // let finish by registering the control and the model element
                RegisterLink(comboBox, itemToLink);
            }
            else
            {
                // let start by unLinking the control
                comboBox.SelectedIndexChanged -= OnComboSelectedIndexChangedAdv;
                comboBox.Enter -= OnComboEnter;
                comboBox.Leave -= new EventHandler(OnControlLeave);
                // let finish by unRegistering the control and the model element
                UnRegisterLink(comboBox);
            }
        }
        /// <summary>
        /// With an Int16EnumAttribute in Tag, the model is changed from the displayed string. That
        /// string is the pair's Value for data-bound items or the item itself for plain string
        /// items. Any other Tag sends the selected index as an int through the Linker.
        /// </summary>
        protected void OnComboSelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            Int16EnumAttribute enumAttribute = comboBox.Tag as Int16EnumAttribute;
            if (enumAttribute == null)
            {
                Linker.ChangeModelData<int>(comboBox, comboBox.SelectedIndex);
            }
            else
            {
                enumAttribute.ChangeFromDisplayedString(comboBox, comboBox.SelectedItem is KeyValuePair<string, string> pair ? pair.Value : (string)comboBox.SelectedItem);
            }
        }
        /// <summary>
        /// Same as OnComboSelectedIndexChanged, except that a null selection is ignored for enum
        /// attributes instead of being passed on.
        /// </summary>
        protected void OnComboSelectedIndexChangedAdv(object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            Int16EnumAttribute enumAttribute = comboBox.Tag as Int16EnumAttribute;
            if (enumAttribute == null)
            {
                Linker.ChangeModelData<int>(comboBox, comboBox.SelectedIndex);
            }
            else
            {
                if (comboBox.SelectedItem != null)
                    enumAttribute.ChangeFromDisplayedString(comboBox, comboBox.SelectedItem is KeyValuePair<string, string> pair ? pair.Value : (string)comboBox.SelectedItem);
            }
        }

        /// <summary>
        /// Items are ParamInfo objects shown by mnemo. Tag maps each mbAddress to its list index so
        /// a model value can be turned back into a selection. Example: addresses 3001 and 3005 give
        /// {3001→0, 3005→1}. A repeated address keeps its last index.
        /// </summary>
        protected void LinkComboBox(bool linkState, ComboBox comboBox, string itemToLink, IList<ParamInfo> paramList)
        {
            if (linkState)
            {
                comboBox.SelectedIndexChanged += new EventHandler(OnComboParamListSelectedIndexChanged);
                comboBox.Enter += OnComboEnter;
                comboBox.Leave += new EventHandler(OnControlLeave);
                // convert it
                Dictionary<ushort, ushort> paramMap = new Dictionary<ushort, ushort>();
                for (ushort i = 0; i < paramList.Count; i++)
                {
                    paramMap[paramList[i].mbAddress] = i;
                }
                comboBox.Tag = paramMap;

                // setting the combobox ...
                foreach (ParamInfo paraminfo in paramList)
                {
                    comboBox.Items.Add(paraminfo);
                }
                comboBox.DisplayMember = "mnemo";

                // let finish by registering the control and the model element
                RegisterLink(comboBox, itemToLink);
            }
            else
            {
                // let start by unLinking the control
                comboBox.SelectedIndexChanged -= OnComboParamListSelectedIndexChanged;
                comboBox.Enter -= OnComboEnter;
                comboBox.Leave -= new EventHandler(OnControlLeave);
                // let finish by unRegistering the control and the model element
                UnRegisterLink(comboBox);
            }
        }

        /// <summary>
        /// Writes the selected item's mbAddress, not its index, as a ushort.
        /// </summary>
        protected void OnComboParamListSelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            ParamInfo paramInfo = (ParamInfo)comboBox.SelectedItem;
            Linker.ChangeModelData<ushort>(comboBox, paramInfo.mbAddress);
        }

        /// <param name="linkState"> true if the link need to be established , false if not </param>
        /// <param name="ipAddressControl">ipAddressControl interface element</param> 
        /// <param name="itemToLink">Name of the item to link in the regulation Configuration</param>
        protected void LinkIPAddressControlLib(bool linkState, IPAddressControl ipAddressControl, string itemToLink)
        {
            // Registers four Identifier keys, for fields 1 to 4, each under itemToLink formatted
            // with that field number. Edits go to the RAM parameters when a field is left and to
            // the drive on validation, not through the Linker.
            if (linkState)
            {
                ipAddressControl.FieldOnLeaveEvent += new EventHandler<FieldOnLeaveEventArgs>(ipAddressControl_FieldOnLeaveEvent);
                ipAddressControl.Validating += new CancelEventHandler(ipAddressControl_Validating);
                ipAddressControl.Enter += OnIPAddressEnter;
                ipAddressControl.Leave += OnIPAddressLeave;
                for (IPindex i = IPindex.MIN_INDEX; i <= IPindex.MAX_INDEX; i++)
                {
                    Identifier IPId = new Identifier(ipAddressControl, (int)i);

                    // let finish by registering the control and the model element
                    RegisterLink(IPId, String.Format(itemToLink, (int)i));
                }
            }
            else
            {
                ipAddressControl.FieldOnLeaveEvent -= new EventHandler<FieldOnLeaveEventArgs>(ipAddressControl_FieldOnLeaveEvent);
                ipAddressControl.Validating -= new CancelEventHandler(ipAddressControl_Validating);
                for (IPindex i = IPindex.MIN_INDEX; i <= IPindex.MAX_INDEX; i++)
                {
                    Identifier IPId = new Identifier(ipAddressControl, (int)i);

                    // let finish by unRegistering the control and the model element
                    UnRegisterLink(IPId);
                }
            }
        }

        /// <summary>
        /// Writes the queued IP parameters to the drive and empties the queue only when the
        /// control-parameters attribute is missing or empty. Otherwise the queue is kept for a
        /// later validation.
        /// </summary>
        private void ipAddressControl_Validating(object sender, CancelEventArgs e)
        {
            ParametersManager.Valorizations.Attributes.IAttribute ip_control = GetControlParametersAttribute();
            if ((ip_control == null) || string.IsNullOrEmpty(ip_control.AsString()))
            {                
                // The wait cursor is shown for the length of the drive write.
                this.Cursor = Cursors.WaitCursor;
                UpdateToDrive(paramsToUpdate);
                // Cleared after the write so the next validation sends only parameters queued
                // since then.
                paramsToUpdate.Clear();
                this.Cursor = Cursors.Default;
            }
        }

        /// <param name="linkState"> true if the link need to be established , false if not </param>
        /// <param name="ipAddressControl">ipAddressControl interface element</param> 
        /// <param name="itemToLink">Name of the item to link in the regulation Configuration</param>
        protected void LinkReadOnlyIPAddressControlLib(bool linkState, IPAddressControl ipAddressControl, string itemToLink)
        {
            // Registers the same four Identifier keys as LinkIPAddressControlLib but attaches no
            // handlers, so the control only displays model values.
            if (linkState)
            {
                for (IPindex i = IPindex.MIN_INDEX; i <= IPindex.MAX_INDEX; i++)
                {
                    Identifier IPId = new Identifier(ipAddressControl, (int)i);

                    // let finish by registering the control and the model element
                    RegisterLink(IPId, String.Format(itemToLink, (int)i));
                }
            }
            else
            {
                for (IPindex i = IPindex.MIN_INDEX; i <= IPindex.MAX_INDEX; i++)
                {
                    Identifier IPId = new Identifier(ipAddressControl, (int)i);

                    // let finish by unRegistering the control and the model element
                    UnRegisterLink(IPId);
                }
            }
        }

        private void ipAddressControl_FieldOnLeaveEvent(object sender, FieldOnLeaveEventArgs e)
        {
            IPAddressControl ipAddressControl = (IPAddressControl)sender;
            UpdateIPAddressControl(sender, e);
        }

        private void UpdateIPAddressControl(object sender, FieldOnLeaveEventArgs eventArgs)
        {
            IPAddressControl objectId = (IPAddressControl)sender;
            byte[] addressBytes = objectId.GetAddressBytes();
            UpdateToGP(objectId.Name, eventArgs.FieldIndex, addressBytes[eventArgs.FieldIndex]);
        }

        /// <summary>
        /// Function used to update the GP parameters when ip address controls left event has Occurred
        /// </summary>
        /// <param name="control"></param>
        /// <param name="index"></param>
        /// <param name="addressByte"></param>
        private void UpdateToGP(string control, int index, byte addressByte)
        {

            // The group is chosen from the control's Name, checked as IPC, IPM, IPG in that order;
            // a name containing none of them changes nothing. The changed parameter's whole group
            // is queued so all four bytes are written together.
            if (control.Contains("IPC"))
            {
                // ChangeFrom updates only the RAM value here; the drive write waits for the
                // Validating handler.
                ipcParameters[index].GetAttribute(VALUE_DEFAULT_ATTRIBUTE_ID).ChangeFrom(this, addressByte);

                paramsToUpdate.AddRange(ipcParameters);
            }
            else if (control.Contains("IPM"))
            {

                ipmParameters[index].GetAttribute(VALUE_DEFAULT_ATTRIBUTE_ID).ChangeFrom(this, addressByte);

                paramsToUpdate.AddRange(ipmParameters);
            }
            else if (control.Contains("IPG"))
            {
                ipgParameters[index].GetAttribute(VALUE_DEFAULT_ATTRIBUTE_ID).ChangeFrom(this, addressByte);
                paramsToUpdate.AddRange(ipgParameters);
            }


        }

        /// <summary>
        /// Sends every queued parameter to the drive in one WriteSynchronizedParameter call,
        /// passing the drive brick resolved on first use; callers clear the list afterwards.
        /// </summary>
        private void UpdateToDrive(IList<ParametersManager.Valorizations.Parameters.IParameter> paramsList)
        {
            if (deviceBrick == null)
            {
                deviceBrick = kernel.ElementsProvider.GetElement("ATH2xx"+ DRIVE_MAIN_PATH) as IDeviceBrick;
            }

            kernel.ServicesManager.ExecuteInternalService(WRITE_PARAM_SERVICE_ID, deviceBrick, new object[] {
                        paramsList } );
        }


        /// <summary>
        /// True when any of the three drive states is set. Example: only CurrentInjection set still
        /// gives true.
        /// </summary>
        private bool CheckForDriveStates()
        {
            bool status = false;
            bool driveRunning_status = DriveStatus(MOTORRUNNING);
            bool currentInjection_status = DriveStatus(CURRENTINJECTION);
            bool forceLocal_status = DriveStatus(FORCEDLOCAL);

            if (driveRunning_status || currentInjection_status || forceLocal_status)
            {
                status = true;
            }
            return status;
        }

        /// <summary>
        /// Reads one state attribute as a bool; conditionName is appended to DomainId plus
        /// SYSTEM_EXTRA_PATH.
        /// </summary>
        private bool DriveStatus(string conditionName)
        {
            return ElementPath.GetAttribute(kernel.DomainId + SYSTEM_EXTRA_PATH + conditionName, kernel).AsBoolean();
        }

        private const string _PMID_SYSTEMDEVICEMODULE_PARAMETERMODEL =
          "{0}#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";

        /// <summary>
        /// Format strings for a min or max conversion failure: {0} is the type name, {1} the
        /// function name, {2} the raw value and {3} the attribute path.
        /// </summary>
        private const string ERROR_MSG_CAN_NOT_CONVERT_PARAMETER_MIN_VALUE =
           "{0}-{1} : can not convert the min value \"{2}\" of the attribute \"{3}\".";
        private const string ERROR_MSG_CAN_NOT_CONVERT_PARAMETER_MAX_VALUE =
        "{0}-{1} : can not convert the max value \"{2}\" of the attribute \"{3}\".";

        /// <summary>
        /// Returns null when the kernel, the domain id or the extra-data brick is missing;
        /// ipAddressControl_Validating treats null like an empty value and writes.
        /// </summary>
        private ParametersManager.Valorizations.Attributes.IAttribute GetControlParametersAttribute()
        {

            string ip_controlAttribute_path = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ControlParameters";
            string driveData_path = SYSTEM_EXTRA_PATH;

            ParametersManager.Valorizations.Attributes.IAttribute attribute = null;
            if ((kernel != null) && (kernel.DomainId != null))
            {
                ParametersManager.Architecture.ParametersManagerBrick driveData_Element = kernel.ElementsProvider.GetElement(kernel.DomainId + driveData_path) as ParametersManager.Architecture.ParametersManagerBrick;

                if (driveData_Element != null)
                {
                    attribute = driveData_Element.GetElement(ip_controlAttribute_path) as ParametersManager.Valorizations.Attributes.IAttribute;
                }
            }

            return attribute;
        }

        /// <summary>
        /// Sets editing on all four field keys at once, since focus belongs to the whole control.
        /// </summary>
        private void OnIPAddressEnter(object sender, EventArgs e)
        {
            IPAddressControl ipAddressControl = (IPAddressControl)sender;
            SetEditingAttribute(ipAddressControl, true, (int)IPindex.MIN_INDEX, (int)IPindex.MAX_INDEX);
        }

        private void OnIPAddressLeave(object sender, EventArgs eventArgs)
        {
            IPAddressControl ipAddressControl = (IPAddressControl)sender;
            SetEditingAttribute(ipAddressControl, false, (int)IPindex.MIN_INDEX, (int)IPindex.MAX_INDEX);
        }

        /// <param name="linkState"> true if the link need to be established , false if not </param>
        /// <param name="ipAddressControl">ipAddressControl interface element</param>
        /// <param name="itemToLink">Name of the item to link in the regulation Configuration</param>
        protected void LinkIPAddressControl(bool linkState, JaldeMex.DtmGuiLibrary.IPAddressControl ipAddressControl, string itemToLink)
        {
            // Unlike LinkIPAddressControlLib, each field change goes straight to the model through
            // the Linker, with no queue and no drive write.
            if (linkState)
            {
                ipAddressControl.FieldChangedEvent += new EventHandler<FieldChangedEventArgs>(this.OnIPAddressFieldChangedEvent);
                ipAddressControl.Enter += OnIPAddressControlEnter;
                ipAddressControl.Leave += OnIPAddressControlLeave;
                for (IPindex i = IPindex.MIN_INDEX; i <= IPindex.MAX_INDEX; i++)
                {
                    Identifier IPId = new Identifier(ipAddressControl, (int)i);

                    // let finish by registering the control and the model element
                    RegisterLink(IPId, String.Format(itemToLink, (int)i));
                }
            }
            else
            {
                ipAddressControl.FieldChangedEvent -= new EventHandler<FieldChangedEventArgs>(this.OnIPAddressFieldChangedEvent);
                ipAddressControl.Enter -= OnIPAddressControlEnter;
                ipAddressControl.Leave -= OnIPAddressControlLeave;
                for (IPindex i = IPindex.MIN_INDEX; i <= IPindex.MAX_INDEX; i++)
                {
                    Identifier IPId = new Identifier(ipAddressControl, (int)i);

                    // let finish by unRegistering the control and the model element
                    UnRegisterLink(IPId);
                }
            }
        }

        /// <summary>
        /// Field indexes from the control are zero-based while Identifier params start at
        /// IPindex.MIN_INDEX, so field 0 maps to key 1; the byte is read at the same zero-based
        /// index.
        /// </summary>
        private void OnIPAddressFieldChangedEvent(object sender,
                                                FieldChangedEventArgs eventArgs)
        {
            JaldeMex.DtmGuiLibrary.IPAddressControl ipAddressControl = (JaldeMex.DtmGuiLibrary.IPAddressControl)sender;
            byte[] addressBytes = ipAddressControl.GetAddressBytes();
            Identifier IPId = new Identifier(ipAddressControl, eventArgs.FieldIndex + (int)IPindex.MIN_INDEX);
            Linker.ChangeModelData<byte>(IPId, addressBytes[eventArgs.FieldIndex]);
        }

        private void OnIPAddressControlEnter(object sender, EventArgs e)
        {
            JaldeMex.DtmGuiLibrary.IPAddressControl ipAddressControl = (JaldeMex.DtmGuiLibrary.IPAddressControl)sender;
            SetEditingAttribute(ipAddressControl, true, (int)IPindex.MIN_INDEX, (int)IPindex.MAX_INDEX);
        }

        private void OnIPAddressControlLeave(object sender, EventArgs e)
        {
            JaldeMex.DtmGuiLibrary.IPAddressControl ipAddressControl = (JaldeMex.DtmGuiLibrary.IPAddressControl)sender;
            SetEditingAttribute(ipAddressControl, false, (int)IPindex.MIN_INDEX, (int)IPindex.MAX_INDEX);
        }

        /// <summary>
        /// Uses one character per parameter.
        /// </summary>
        protected void LinkTextBox(bool linkState, TextBox textBox, string itemToLink)
        {
            LinkTextBox(linkState, textBox, itemToLink, 1);
        }

        /// <summary>
        /// Ceiling division giving how many parameters hold nbChar characters. Example: MaxLength
        /// 10 with 4 characters per parameter gives (10+3)/4 = 3. nbCharPerParam must be positive.
        /// </summary>
        protected static int GetNbParam(int nbChar, int nbCharPerParam)
        {
            return (nbChar + nbCharPerParam - 1) / nbCharPerParam;
        }

        protected void LinkTextBox(bool linkState, TextBox textBox, string itemToLink, int nbCharPerParam)
        {
            // The count is computed from MaxLength on both link and unlink, so MaxLength must not
            // change in between or some keys stay registered.
            int nbParam = GetNbParam(textBox.MaxLength, nbCharPerParam);
            if (linkState)
            {
                // The TextBoxInfo in Tag holds the packing width and the flag that stops
                // model-driven text updates from being sent back.
                textBox.Tag = new TextBoxInfo(nbCharPerParam);
                for (int i = 0; i < nbParam; i++)
                {
                    // Text keys are zero-based, unlike IP field keys: itemToLink's {0} receives 0,
                    // 1, 2 and so on.
                    Identifier TextId = new Identifier(textBox, i);

                    // let finish by registering the control and the model element
                    RegisterLink(TextId, string.Format(itemToLink, i));
                }
                // Attached after all keys are registered, so every parameter already has a link
                // when the text first changes.
                textBox.TextChanged += OnTextBoxUpdateParametersManager;
            }
            else
            {
                textBox.Tag = null;
                textBox.TextChanged -= OnTextBoxUpdateParametersManager;
                // let finish by unRegistering the control and the model element


                for (int i = 0; i < nbParam; i++)
                {

                    Identifier TextId = new Identifier(textBox, i);

                    // let finish by unRegistering the control and the model element
                    UnRegisterLink(TextId);
                }
            }
        }

        /// <summary>
        /// Sets editing for every parameter key of the text box, from 0 to nbParam-1.
        /// </summary>
        private void OnTextBoxEnter(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            TextBoxInfo info = (TextBoxInfo)textBox.Tag;
            int nbParam = GetNbParam(textBox.MaxLength, info.nbCharPerParam);
            SetEditingAttribute(textBox, true, 0, nbParam - 1);
        }

        /// <summary>
        /// Clears editing through SetEditingAttributeToFalseForTextBox, which puts the parameter
        /// ids in the device's exclusion list while doing so when online.
        /// </summary>
        private void OnTextBoxLeave(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            TextBoxInfo info = (TextBoxInfo)textBox.Tag;
            int nbParam = GetNbParam(textBox.MaxLength, info.nbCharPerParam);
            SetEditingAttributeToFalseForTextBox(textBox, 0, nbParam - 1);
        }

        /// <summary>
        /// Packs the text into parameters of nbCharPerParam characters each, with the first
        /// character in the highest byte; positions past the text add zero. Example with 2 per
        /// parameter: "ABC" gives 65*256+66 = 16706 and 67*256 = 17152. Skipped while the
        /// model-to-control path has set inhibateUpdate.
        /// </summary>
        private void OnTextBoxUpdateParametersManager(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            TextBoxInfo info = (TextBoxInfo)textBox.Tag;
            int nbParam = GetNbParam(textBox.MaxLength, info.nbCharPerParam);
            string text = textBox.Text;
            if (!info.inhibateUpdate)
            {
                for (int i = 0; i < nbParam; i++)
                {
                    Identifier TextId = new Identifier(textBox, i);

                    int value = 0;
                    for (int n = 0; n < info.nbCharPerParam; n++)
                    {
                        int c = i * info.nbCharPerParam + n;
                        value <<= 8;
                        if (c < text.Length)
                        {
                            value += text[c];
                        }
                    }
                    Linker.ChangeModelData(TextId, value);
                }
            }
        }

        /// <param name="linkState"> true if the link need to be established , false if not </param>
        /// <param name="checkBox">checkBox interface element</param>
        /// <param name="itemToLink">Name of the item to link in the regulation Configuration</param>
        protected void LinkCheckBox(bool linkState, CheckBox checkBox, string itemToLink)
        {
            // Check changes go through this class's ChangeModelData, which also writes to the
            // drive, rather than through the Linker alone.
            if (linkState)
            {
                checkBox.CheckedChanged += new EventHandler(OnCheckBoxCheckedChanged);
                RegisterLink(checkBox, itemToLink);
            }
            else
            {
                checkBox.CheckedChanged -= new EventHandler(OnCheckBoxCheckedChanged);
                UnRegisterLink(checkBox);
            }
        }

        private void OnCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            this.ChangeModelData<bool>(checkBox, checkBox.Checked);
        }

        /// <param name="linkstate"> true if the link need to be established , false if not </param>
        /// <param name="label">label interface element</param>
        /// <param name="itemToLink">Name of the item to link in the regulation Configuration</param>
        protected virtual void LinkLabelControl(bool linkstate, Label label, string itemToLink)
        {
            // Labels are remembered with their relative path so notifications can re-read the
            // attribute and show an enum's displayed value; a label already present keeps its
            // first path.
            if (linkstate)
            {
                if (!this.DicoLabelByString.ContainsKey(label))
                {
                    this.DicoLabelByString.Add(label, itemToLink);
                }

                RegisterLink(label, itemToLink);
            }
            else
            {
                if (this.DicoLabelByString.ContainsKey(label))
                {
                    this.DicoLabelByString.Remove(label);
                }
                UnRegisterLink(label);
            }
        }
        /// <summary>
        /// Maps each label to its relative link path; only labels in this map are refreshed by the
        /// notification handlers.
        /// </summary>
        private Dictionary<Label, string> DicoLabelByString = new Dictionary<Label, string>();
        /// <summary>
        /// Attached as the Leave handler by the NumericUpDown and combo box link helpers.
        /// </summary>
        protected void OnControlLeave(object sender, EventArgs e)
        {
            // let clear the message in the warning message area
            SetWarningStatusBarMessage(string.Empty);

            // and set to false the Editing Attribute value for this attribute
            SetEditingAttribute(sender, false);
        }

        /// <summary>
        /// {0} takes the domain id; BuildLayout resolves the result into isDtmInStandardModeAttr.
        /// </summary>
        string IsStandardModePath = "{0}#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_IsStandardMode";

        #endregion
        #endregion

        #region Protected Methods
        /// <param name="linkState"> true if the link need to be established , false if not </param>
        protected void LinkControl(bool linkState, object objectId, string itemToLink)
        {
            // For objects without handlers of their own; the caller must push changes to the model
            // itself.
            if (linkState)
            {
                // let finish by registering the control and the model element
                RegisterLink(objectId, itemToLink);
            }
            else
            {
                // let finish by unRegistering the control and the model element
                UnRegisterLink(objectId);
            }
        }

        /// <summary>
        /// Unwraps an Identifier to its control; any other key is the control itself.
        /// </summary>
        protected object GetControl(object objectId)
        {
            object control = null;
            if (objectId is Identifier)
            {
                control = ((Identifier)objectId).Control;
            }
            else
            {
                control = objectId;
            }
            return control;
        }

        /// <summary>
        /// Set a new value for an model element.
        /// </summary>
        protected void ChangeModelData<T>(object objectToLink, T NewValue)
        {
            // let's say than we edit the value
            SetEditingAttribute(objectToLink, true);


            // ramConfig must already be set. The five RAM parameters are fetched before the model
            // change and queued after it, so the drive write also includes any IP parameters still
            // waiting in the queue. The queue is emptied afterwards.
            ParametersManager.Valorizations.Parameters.IParameter ipavParam = ramConfig.GetParameter("IPAV");
            ParametersManager.Valorizations.Parameters.IParameter ipafParam = ramConfig.GetParameter("IPAF");
            ParametersManager.Valorizations.Parameters.IParameter eweParam = ramConfig.GetParameter("EWE");
            ParametersManager.Valorizations.Parameters.IParameter icfgParam = ramConfig.GetParameter("ICFG");
            ParametersManager.Valorizations.Parameters.IParameter ipasParam = ramConfig.GetParameter("IPAS");

            // change the data in paramter manager
            Linker.ChangeModelData<T>(objectToLink, NewValue);

            // update the drive with the new data
            paramsToUpdate.Add(ipavParam);
            paramsToUpdate.Add(ipafParam);
            paramsToUpdate.Add(eweParam);
            paramsToUpdate.Add(icfgParam);
            paramsToUpdate.Add(ipasParam);
            UpdateToDrive(paramsToUpdate);
            paramsToUpdate.Clear();
            // let's say that the edition is finished
            SetEditingAttribute(objectToLink, false);
        }

        /// <summary>
        /// Set the editing attribute at true before set the new value in the model and at false uder
        /// </summary>
        /// <param name="objectToLink"></param>
        private bool SetEditingAttribute(object objectToLink, bool attributeValueToSet)
        {
            // Returns true when the parameter has no editing attribute, false on any exception
            // such as an unlinked key, and otherwise ChangeFrom's result.
            bool status = true;
            try
            {
                ParametersManager.Valorizations.Parameters.IParameter parameter = Linker.GetLinkedAttribute(objectToLink).Parent as ParametersManager.Valorizations.Parameters.IParameter;
                if (parameter != null)
                {
                    ParametersManager.Valorizations.Attributes.IAttribute editingAttribute = parameter.GetAttribute(@"editing");

                    if (editingAttribute != null)
                    {
                        status = editingAttribute.ChangeFrom(this, attributeValueToSet);
                    }
                }
            }
            catch (Exception)
            {
                status = false;
            }
            return status;
        }
        /// <summary>
        /// Applies the flag to Identifier keys min to max inclusive. It is true only if every key
        /// succeeded, and all keys are tried even after a failure because &amp;= evaluates the call
        /// each time.
        /// </summary>
        private bool SetEditingAttribute(Control objectToLink, bool attributeValueToSet, int min, int max)
        {
            bool status = true;
            for (int i = min; i <= max; i++)
            {
                Identifier TextId = new Identifier(objectToLink, i);
                status &= SetEditingAttribute(TextId, attributeValueToSet);
            }
            return status;
        }

        /// <summary>
        /// When online, the text box's parameter ids are in the device's exclusion list only while
        /// editing is cleared. The list is emptied before and after, so any entries it held are
        /// discarded.
        /// </summary>
        private bool SetEditingAttributeToFalseForTextBox(TextBox objectToLink, int min, int max)
        {
            bool status = true;
            if (Convert.ToBoolean(this.SynchronizedAttributeValue().AsObject()))
            {
                var parametersList = GetParametersList(objectToLink, min, max);
                var parametersIdList = GetParametersIdList(objectToLink, min, max);
                this.Device.SynchronizedParameterExclusionList.Clear();
                this.Device.SynchronizedParameterExclusionList.AddRange(parametersIdList);
                status = SetEditingAttribute(objectToLink, false, min, max);
                this.Device.SynchronizedParameterExclusionList.Clear();
            }
            else
            {
                status = SetEditingAttribute(objectToLink, false, min, max);
            }
            return status;
        }

        /// <summary>
        /// The local constants match the class constants of the same names; the result is the
        /// synchronization flag attribute, or whatever GetAttribute returns when it is absent.
        /// </summary>
        private ParametersManager.Valorizations.Attributes.IAttribute SynchronizedAttributeValue()
        {

            const string SYNCHRONIZED_PATH = "|MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

            string SYSTEM_EXTRA_PATH = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
            var SynchronizedAttribute = ElementPath.GetAttribute(kernel.DomainId + SYSTEM_EXTRA_PATH + SYNCHRONIZED_PATH, kernel);

            return SynchronizedAttribute;
        }

        /// <summary>
        /// Every key from min to max must be linked, because the Parent of each linked attribute is
        /// read directly.
        /// </summary>
        private List<string> GetParametersIdList(Control objectToLink, int min, int max)
        {
            List<string> parametersId = new List<string>();
            for (int i = min; i <= max; i++)
            {
                Identifier TextId = new Identifier(objectToLink, i);
                var parameter = Linker.GetLinkedAttribute(TextId).Parent;
                String parameterId = parameter.Id;
                parametersId.Add(parameterId);
            }

            return parametersId;
        }
        private List<IParameter> GetParametersList(Control objectToLink, int min, int max)
        {
            List<IParameter> parametersId = new List<IParameter>();
            for (int i = min; i <= max; i++)
            {
                Identifier TextId = new Identifier(objectToLink, i);
                IParameter parameter = (IParameter)Linker.GetLinkedAttribute(TextId).Parent;
                parametersId.Add(parameter);
            }

            return parametersId;
        }

        /// <summary>
        /// Method used to update UI from a model change.
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="newValue"></param>
        delegate void NotificationLinkedDataHasChangedDelegate(object objectId, object newValue);
        /// <summary>
        /// BeginInvoke queues the update and returns at once, so a call from another thread returns
        /// before the control has changed.
        /// </summary>
        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            // The model notifies from any thread; the controls are updated on the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new NotificationLinkedDataHasChangedDelegate(ThreadSafeNotificationLinkedDataHasChanged), objectId, newValue);
            }
            else
            {
                ThreadSafeNotificationLinkedDataHasChanged(objectId, newValue);
            }
        }

        /// <summary>
        /// Dispatches on the key's type, and a null key or value does nothing. Any exception is
        /// written to the console and ignored, so the remaining steps for that notification are
        /// skipped.
        /// </summary>
        protected virtual void ThreadSafeNotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            try
            {
                if ((objectId != null) && (newValue != null))
                {
                    if (objectId is ComboBox)
                    {
                        ComboBox comboBox = (ComboBox)objectId;
                        IDictionary<ushort, ushort> paramMap = comboBox.Tag as IDictionary<ushort, ushort>;
                        AbstractEnumAttribute tag = comboBox.Tag as AbstractEnumAttribute;

                        // Combo boxes linked with a ParamInfo list receive an mbAddress, which is
                        // turned back into an index; an address not in the map throws and is
                        // logged.
                        if (paramMap != null)
                        {
                            ushort key = Convert.ToUInt16(newValue);
                            comboBox.SelectedIndex = paramMap[key];


                        }
                        else if (tag != null)
                        {
                            // Enum combo boxes ignore newValue and read the attribute. Its string
                            // matches the Key (code) member that LinkComboBox binds as
                            // ValueMember.
                            comboBox.SelectedValue = tag.AsString();
                        }
                        else
                        {
                            // For any other combo box, the value is taken as the item index.
                            comboBox.SelectedIndex = Convert.ToInt32(newValue);
                        }
                    }
                    else if (objectId is CheckBox)
                    {
                        ((CheckBox)objectId).Checked = Convert.ToBoolean(newValue);
                    }
                    else if (objectId is NumericUpDown)
                    {
                        NumericUpDown objectOfInterest = (NumericUpDown)objectId;
                        // Multiplies the model integer by Increment, so 25 with Increment 0.1
                        // shows 2.5. A result outside Minimum..Maximum throws and is logged.
                        decimal value = Convert.ToDecimal(newValue) * (decimal)objectOfInterest.Increment;
                        objectOfInterest.Value = value;
                    }
                    else if (objectId is Label)
                    {
                        Label objectOfInterest = (Label)objectId;
                        string refStringOfLabelControl = string.Empty;
                        string linkedPath = string.Empty;
                        // Labels not registered through LinkLabelControl are left unchanged.
                        if (this.DicoLabelByString.ContainsKey((Label)objectId))
                        {
                            refStringOfLabelControl = this.DicoLabelByString[(Label)objectId];

                            ParametersManager.Valorizations.Attributes.IAttribute matchingAtttribute = ElementPath.GetAttribute(GetGlobalPath(refStringOfLabelControl), kernel);

                            if (matchingAtttribute is ParametersManager.Valorizations.Attributes.Enum.AbstractEnumAttribute)
                            {

                                objectOfInterest.Text = (matchingAtttribute as ParametersManager.Valorizations.Attributes.Enum.AbstractEnumAttribute).AsDisplayedValue();
                            }

                            else
                            {
                                objectOfInterest.Text = (newValue).ToString();

                            }
                        }

                    }
                    else if (objectId is Identifier)
                    {
                        Identifier objectOfInterest = (Identifier)objectId;
                        if (objectOfInterest.Control is JaldeMex.DtmGuiLibrary.IPAddressControl)
                        {
                            JaldeMex.DtmGuiLibrary.IPAddressControl ipAddressControl = (JaldeMex.DtmGuiLibrary.IPAddressControl)objectOfInterest.Control;
                            byte[] controlBytes = ipAddressControl.GetAddressBytes();
                            // Identifier params start at 1 while byte positions start at 0, so
                            // param 3 writes byte 2. The bytes are written back only when they
                            // differ.
                            int param = objectOfInterest.Param - (int)IPindex.MIN_INDEX;
                            byte val = Convert.ToByte(newValue);
                            if (controlBytes[param] != val)
                            {
                                controlBytes[param] = val;
                                ipAddressControl.SetAddressBytes(controlBytes);
                            }

                        }
                        else if (objectOfInterest.Control is IPAddressControl)
                        {
                            IPAddressControl ipAddressControl = (IPAddressControl)objectOfInterest.Control;
                            byte[] controlBytes = ipAddressControl.GetAddressBytes();
                            int param = objectOfInterest.Param - (int)IPindex.MIN_INDEX;
                            byte val = Convert.ToByte(newValue);
                            if (controlBytes[param] != val)
                            {
                                controlBytes[param] = val;
                                ipAddressControl.SetAddressBytes(controlBytes);
                            }
                        }
                        else if (objectOfInterest.Control is TextBox)
                        {
                            TextBox textBox = (TextBox)objectOfInterest.Control;
                            TextBoxInfo info = (TextBoxInfo)textBox.Tag;
                            if (info != null)
                            {
                                // Reverses OnTextBoxUpdateParametersManager: the lowest byte goes
                                // to the last character of the parameter's slot, shifting right
                                // each step, and positions at or past MaxLength are skipped.
                                // Example: 16706 with 2 per parameter at param 0 writes 'B' at
                                // index 1 and 'A' at index 0.
                                int param = objectOfInterest.Param;

                                StringBuilder sb = new StringBuilder(textBox.Text);
                                int value = Convert.ToInt32(newValue);
                                for (int c = info.nbCharPerParam - 1; c >= 0; c--)
                                {
                                    int index = param * info.nbCharPerParam + c;
                                    if (index < textBox.MaxLength)
                                    {
                                        if (sb.Length < index + 1)
                                        {
                                            // Growing the builder pads with '\0', which TrimEnd
                                            // removes below.
                                            sb.Length = index + 1;
                                        }
                                        sb[index] = (char)(value & 0xFF);
                                    }
                                    value >>= 8;
                                }
                                string text = sb.ToString().TrimEnd(NULL_CHAR);
                                if (textBox.Text != text)
                                {
                                    // The flag stops TextChanged from sending the model's own
                                    // value back to the model.
                                    info.inhibateUpdate = true;
                                    textBox.Text = text;
                                    info.inhibateUpdate = false;
                                }
                            }
                        }
                    }
                    // additional controls
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }
        /// <summary>
        /// Same as ThreadSafeNotificationLinkedDataHasChanged, except that enum combo boxes get
        /// SelectedValue set to the displayed value for the attribute's code, which matches
        /// LinkComboBoxAdv's ValueMember.
        /// </summary>
        protected virtual void ThreadSafeNotificationLinkedDataHasChangedAdv(object objectId, object newValue)
        {
            try
            {
                if ((objectId != null) && (newValue != null))
                {
                    if (objectId is ComboBox)
                    {
                        ComboBox comboBox = (ComboBox)objectId;
                        IDictionary<ushort, ushort> paramMap = comboBox.Tag as IDictionary<ushort, ushort>;
                        AbstractEnumAttribute tag = comboBox.Tag as AbstractEnumAttribute;

                        if (paramMap != null)
                        {
                            ushort key = Convert.ToUInt16(newValue);
                            comboBox.SelectedIndex = paramMap[key];
                        }
                        else if (tag != null)
                        {

                            comboBox.SelectedValue = tag.GetDisplayedValueFromCode(tag.AsString());


                        }
                        else
                        {
                            comboBox.SelectedIndex = Convert.ToInt32(newValue);
                        }
                    }
                    else if (objectId is CheckBox)
                    {
                        ((CheckBox)objectId).Checked = Convert.ToBoolean(newValue);
                    }
                    else if (objectId is NumericUpDown)
                    {
                        NumericUpDown objectOfInterest = (NumericUpDown)objectId;
                        decimal value = Convert.ToDecimal(newValue) * (decimal)objectOfInterest.Increment;
                        objectOfInterest.Value = value;
                    }
                    else if (objectId is Label)
                    {
                        Label objectOfInterest = (Label)objectId;
                        string refStringOfLabelControl = string.Empty;
                        string linkedPath = string.Empty;
                        if (this.DicoLabelByString.ContainsKey((Label)objectId))
                        {
                            refStringOfLabelControl = this.DicoLabelByString[(Label)objectId];

                            ParametersManager.Valorizations.Attributes.IAttribute matchingAtttribute = ElementPath.GetAttribute(GetGlobalPath(refStringOfLabelControl), kernel);

                            if (matchingAtttribute is ParametersManager.Valorizations.Attributes.Enum.AbstractEnumAttribute)
                            {
                                objectOfInterest.Text = (matchingAtttribute as ParametersManager.Valorizations.Attributes.Enum.AbstractEnumAttribute).AsDisplayedValue();
                            }
                            else
                            {
                                objectOfInterest.Text = (newValue).ToString();
                            }
                        }

                    }

                    else if (objectId is Identifier)
                    {
                        Identifier objectOfInterest = (Identifier)objectId;
                        if (objectOfInterest.Control is JaldeMex.DtmGuiLibrary.IPAddressControl)
                        {
                            JaldeMex.DtmGuiLibrary.IPAddressControl ipAddressControl = (JaldeMex.DtmGuiLibrary.IPAddressControl)objectOfInterest.Control;
                            byte[] controlBytes = ipAddressControl.GetAddressBytes();
                            int param = objectOfInterest.Param - (int)IPindex.MIN_INDEX;
                            byte val = Convert.ToByte(newValue);
                            if (controlBytes[param] != val)
                            {
                                controlBytes[param] = val;
                                ipAddressControl.SetAddressBytes(controlBytes);
                            }

                        }
                        else if (objectOfInterest.Control is IPAddressControl)
                        {
                            IPAddressControl ipAddressControl = (IPAddressControl)objectOfInterest.Control;
                            byte[] controlBytes = ipAddressControl.GetAddressBytes();
                            int param = objectOfInterest.Param - (int)IPindex.MIN_INDEX;
                            byte val = Convert.ToByte(newValue);
                            if (controlBytes[param] != val)
                            {
                                controlBytes[param] = val;
                                ipAddressControl.SetAddressBytes(controlBytes);
                            }
                        }
                        else if (objectOfInterest.Control is TextBox)
                        {
                            TextBox textBox = (TextBox)objectOfInterest.Control;
                            TextBoxInfo info = (TextBoxInfo)textBox.Tag;
                            if (info != null)
                            {
                                int param = objectOfInterest.Param;

                                StringBuilder sb = new StringBuilder(textBox.Text);
                                int value = Convert.ToInt32(newValue);
                                for (int c = info.nbCharPerParam - 1; c >= 0; c--)
                                {
                                    int index = param * info.nbCharPerParam + c;
                                    if (index < textBox.MaxLength)
                                    {
                                        if (sb.Length < index + 1)
                                        {
                                            sb.Length = index + 1;
                                        }
                                        sb[index] = (char)(value & 0xFF);
                                    }
                                    value >>= 8;
                                }
                                string text = sb.ToString().TrimEnd(NULL_CHAR);
                                if (textBox.Text != text)
                                {
                                    info.inhibateUpdate = true;
                                    textBox.Text = text;
                                    info.inhibateUpdate = false;
                                }
                            }
                        }
                    }
                    // additional controls
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        #endregion
        #region struct
        /// <summary>
        /// Key for one part of a multi-part control: the control plus a field or parameter index.
        /// As a struct with no Equals override, two instances built from the same control and index
        /// compare equal, so handlers can rebuild a key instead of storing it.
        /// </summary>
        protected struct Identifier
        {
            public Identifier(Control control, int param)
            {
                this.control = control;
                this.param = param;
            }

            public Control Control
            {
                get
                {
                    return control;
                }
            }

            public int Param
            {
                get
                {
                    return param;
                }
            }

            private Control control;
            private int param;
        }

        /// <summary>
        /// MIN_INDEX and IP_1 share the value 1. Loops from MIN_INDEX to MAX_INDEX inclusive run
        /// four times, once per address byte.
        /// </summary>
        public enum IPindex
        {
            MIN_INDEX = 1,
            IP_1 = 1,
            IP_2 = 2,
            IP_3 = 3,
            IP_4 = 4,
            MAX_INDEX = IP_4
        }
        #endregion

        /// <summary>
        /// Turns each pair of hex digits into one character, so "41" gives 'A'. Odd-length input
        /// returns an empty string because the length stays odd after each step, and invalid digits
        /// make Convert.ToUInt32 throw.
        /// </summary>
        public string ConvertHexStringToString(string hexStr)
        {
            string decodedString = "";

            while (hexStr.Length > 0)
            {
                //HEX to STRING conversion
                if (hexStr.Length % 2 == 0)         //hexstr string shall have no odd number of characters
                {
                    decodedString += Convert.ToChar(Convert.ToUInt32(hexStr.Substring(0, 2), 16)).ToString();
                    hexStr = hexStr.Substring(2, hexStr.Length - 2);
                }
                else
                {
                    break;
                }
            }

            return decodedString;
        }

        //convert string to fixed size ushort Array(ConvertStringByteArray(value, 23)        
        public ushort[] ConvertStringByteArray(string hexStr, int length)
        {
            // Always returns length elements. Each character's low byte is taken as is, not
            // hex-decoded, and two bytes form one ushort with the first in the high byte. Example:
            // "ABCD" with length 3 gives 0x4142, 0x4344, 0. Null or odd-length input gives all
            // zeros, and characters beyond length*2 are ignored.
            ushort[] paramDataArr = new ushort[length];
            if (hexStr != null && hexStr.Length % 2 == 0)
            {
                char[] chars = hexStr.ToCharArray();

                byte[] bytes = new byte[length * 2];
                int n;
                for (n = 0; n < chars.Length && n < bytes.Length; n++)
                {
                    bytes[n] = (byte)chars[n];
                }
                for (n = 0; n < length; n++)
                {
                    paramDataArr[n] = (ushort)((bytes[2 * n] << 8) | bytes[2 * n + 1]);
                }
            }

            return paramDataArr;
        }
    }
}
