/*
 * Tracks the drive's connection, synchronization, safety and safety-password states as bool
 * properties and republishes changes as events. The StatesManager constructor looks up the device,
 * extra-data and parameter bricks through the kernel by fixed path strings, fetches the status
 * attributes from them and subscribes to their ValueChanged events. Each handler calls the
 * matching public Initialize method, which re-reads the attribute text, updates the bool
 * properties and raises an event whose argument object snapshots those properties. The constructor
 * itself reads no values, so calling the Initialize methods directly is how current state reaches
 * subscribers before any change occurs.
 */
using System;
using RENLAVO.ProtMgr.Architecture;
using ArchitectureLayer.Architecture;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using DD.FM.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ATV320ParametersManager;
namespace SafetyUtils
{
    /// <summary>
    /// Each event below uses one of these delegates; its argument object is created fresh at raise
    /// time from the manager's properties, so handlers receive copied bool values.
    /// </summary>
    public delegate void ConnectAttributeValueChangedHandler(object sender, ConnectionStateArg e);

    public delegate void SynchronizationAttributeValueChangedHandler(object sender, SynchronizationStateArg e);

    public delegate void SafetyStatusAttributeValueChangedHandler(object sender, SafetyStateArg e);
    public delegate void SafetyPasswordStatusAttributeValueChangedHandler(object sender, SafetyPasswordStateArg e);
    /// <summary>
    /// Carries the three connection flags together because InitializeConnectionStatus can leave
    /// ConnectionStatus true while a transitional flag is also set.
    /// </summary>
    public class ConnectionStateArg {
        public bool IsConnected { get; set; }

        public bool IsDisConnecting { get; set; }
        public bool IsConnectingStatus { get; set; }
        public ConnectionStateArg(bool isConnected, bool isDisConnecting,bool isConnectingStatus) {
            this.IsConnected = isConnected;
            this.IsDisConnecting = isDisConnecting;
            this.IsConnectingStatus = isConnectingStatus;

        }
    }

    public class SynchronizationStateArg
    {
        public bool IsSynchronized { get; set; }

        public SynchronizationStateArg(bool isSynchronized) {

            this.IsSynchronized = isSynchronized;
        }

    }

    public class SafetyStateArg
    {
        public bool IsInSafeState { get; set; }

        public SafetyStateArg(bool isInSafeState)
        {

            this.IsInSafeState = isInSafeState;
        }

    }

    public class SafetyPasswordStateArg
    {
        public bool IsPasswordSet { get; set; }

        public SafetyPasswordStateArg(bool isPasswordSet)
        {

            this.IsPasswordSet = isPasswordSet;
        }
    }
    /// <summary>
    /// Status properties stay false until a change notification or an explicit Initialize call
    /// reads the attributes.
    /// </summary>
    public class StatesManager {

        #region Properties
        public ParametersManagerBrick ExtraDataParameterManagerBrick { get; private set; }
        public ParametersManagerBrick DeviceParameterManagerBrick { get; private set; }

        public ParametersManagerBrick SystemParameterManagerBrick { get; private set; }
       
        public ATV320ParametersManagerBrick ATV320ParameterManagerBrick { get; private set; }
        public FunctionsManagerBrick FunctionManager { get; private set; }
        public DeviceBrick ATV320DeviceBrick { get; private set; }
        public DeviceBrick SystemDeviceBrick { get; private set; }
        public IAttribute safetySateIconPathAtt { get; set; }

        public Int16EnumAttribute STOAValAttr { get; set; }
        public Int16EnumAttribute SLSAValAttr { get; set; }

        public Int16EnumAttribute SS1AValAttr { get; set; }

        public IProtocolsManagerPort ProtocolsManagerPort;
        /// <summary>
        /// Connection and synchronization attributes come from the extra-data brick; the safety,
        /// password and HMIS ones below come from the drive's parameter brick. Replacing these
        /// public fields after construction leaves the handlers attached to the old attributes
        /// while the Initialize methods read the new ones.
        /// </summary>
        public IAttribute connectionAtt;
        public IAttribute synchronizationAtt;

        public IAttribute safetyStatusAttr;

        public IAttribute passwordStatusAttr;

        public IAttribute hmisAttri;

        public bool SafetyPasswordStatus { get; set; }
        public bool ConnectionStatus { get; set; }

        public bool SafetyStatus { get; set; }

        public bool DisConnectingStatus { get; set; }

        public bool ConnectingStatus { get; set; }
        public bool SynchronizationStatus { get; set; }
        #endregion

        #region For handle propertyChange in Customer library,so need to open event
        public event ConnectAttributeValueChangedHandler ConnectinSateChange;

        public event SynchronizationAttributeValueChangedHandler SynchronizationSateChange;

        public event SafetyStatusAttributeValueChangedHandler SafetySateChange;

        public event SafetyPasswordStatusAttributeValueChangedHandler SafetyPasswordSateChange;


        #endregion

        #region private variables
        /// <summary>
        /// The constructor resolves every brick through this kernel's ElementsProvider.
        /// </summary>
        public IKernel kernel;

        #endregion

        #region Constructor
        /// <summary>
        /// Steps depend on order: the drive brick must be resolved before its root device and
        /// protocols manager, and each parameter brick before its attributes are fetched. If any
        /// GetElement or GetAttribute result is null, the next member access on it throws and
        /// construction stops there.
        /// </summary>
        public StatesManager(IKernel kernel) {
            this.kernel = kernel;
            FunctionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>("ATV320#FunctionModule#FunctionModule.DD.UserFunctions");

            ATV320DeviceBrick = kernel.ElementsProvider.GetElement<DeviceBrick>("ATV320#DEV#Drive#DeviceModule.DD.Device");
            // The cast requires the topmost ancestor found by GetRootDevice to be a DeviceBrick;
            // if the drive has no parent, this is the drive brick itself.
            SystemDeviceBrick = (DeviceBrick)GetRootDevice(ATV320DeviceBrick);
            ProtocolsManagerPort = ATV320DeviceBrick.ProtocolsManager;
            ExtraDataParameterManagerBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>("ATV320#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel");
            connectionAtt = ExtraDataParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value");
            connectionAtt.ValueChanged += connectionAtt_ValueChanged;

            synchronizationAtt = ExtraDataParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value");
            synchronizationAtt.ValueChanged += synchronizationAtt_ValueChanged;

            DeviceParameterManagerBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel");
              // The as-cast yields null when the device parameter brick is not an
              // ATV320ParametersManagerBrick, in which case the GetAttribute call below throws.
              ATV320ParameterManagerBrick = DeviceParameterManagerBrick as ATV320ParametersManagerBrick;

              passwordStatusAttr = ATV320ParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#PWDS|ATB#Value");
              //PWDS
              passwordStatusAttr.ValueChanged += passwordStatusAttr_ValueChanged;
              safetyStatusAttr = ATV320ParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#SFTY|ATB#Value");
              safetyStatusAttr.ValueChanged += safetyStatusAttr_ValueChanged;
              hmisAttri = ATV320ParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#HMIS|ATB#Value");

              SystemParameterManagerBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>("ATV320#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel");
              //STOA
              STOAValAttr = (Int16EnumAttribute)ATV320ParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#STOA|ATB#Value");
              //SLSA
              SLSAValAttr = (Int16EnumAttribute)ATV320ParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#SLSA|ATB#Value");
              //SS1A
              SS1AValAttr = (Int16EnumAttribute)ATV320ParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#SS1A|ATB#Value");
          }

        #endregion


        #region private Methods

        /// <summary>
        /// Every handler ignores its arguments and re-reads the attribute field, so a notification
        /// and a direct Initialize call give the same result.
        /// </summary>
        private void synchronizationAtt_ValueChanged(object sender, IAttribute attribute)
        {
            InitializeSynchronizationStatus();
        }

        private void connectionAtt_ValueChanged(object sender, IAttribute attribute)
        {
            InitializeConnectionStatus();
        }

        private void passwordStatusAttr_ValueChanged(object sender, IAttribute attribute) {

            InitializeSafetyPassworsStatus();
        }
        private void safetyStatusAttr_ValueChanged(object sender, IAttribute attribute)
        {

            InitializeSafeyStatus();
        }
        #endregion


        #region public methods
        /// <summary>
        /// Only the exact texts YES and NO change SynchronizationStatus; any other text, or a null
        /// attribute, keeps the previous value. The event is raised in every case, including when
        /// the attribute field is null.
        /// </summary>
        public void InitializeSynchronizationStatus() {
            if (synchronizationAtt != null) {
                if (synchronizationAtt.AsString() == "YES")
                {
                    SynchronizationStatus = true;
                }
                else if ( synchronizationAtt.AsString() == "NO")
                {
                    SynchronizationStatus = false;
                }
            }

            if (SynchronizationSateChange != null)
            {
                SynchronizationSateChange(this, new SynchronizationStateArg(this.SynchronizationStatus));
            }
        }
        /// <summary>
        /// OFFLINE and ONLINE clear both transitional flags; DISCONNECTING and CONNECTING set only
        /// their own flag and leave ConnectionStatus as it was. For example ONLINE then
        /// DISCONNECTING yields arguments (true, true, false); unknown text changes nothing but
        /// still raises the event.
        /// </summary>
        public void InitializeConnectionStatus()
        {
            if (connectionAtt != null)
            {
                if (connectionAtt.AsString() == "OFFLINE")
                {
                    ConnectionStatus = false;
                    DisConnectingStatus = false;
                    ConnectingStatus = false;
                }
                else if (connectionAtt.AsString() == "ONLINE")
                {
                    ConnectionStatus = true;
                    DisConnectingStatus = false;
                    ConnectingStatus = false;
                }
                else if (connectionAtt.AsString() == "DISCONNECTING") {
                    // This method sets DisConnectingStatus and ConnectingStatus to true; ONLINE and
                    // OFFLINE set both back to false.
                    DisConnectingStatus = true;
                }
                else if (connectionAtt.AsString() == "CONNECTING") {
                    // DisConnectingStatus is not cleared here, so DISCONNECTING followed by
                    // CONNECTING gives (previous, true, true) until ONLINE or OFFLINE arrives.
                    ConnectingStatus = true;
                }

                if (ConnectinSateChange != null)
                {
                    ConnectinSateChange(this, new ConnectionStateArg(this.ConnectionStatus, this.DisConnectingStatus,this.ConnectingStatus));
                }
            }
            // Every connection refresh also re-reads the safety state and raises SafetySateChange,
            // but without the InitializeSafetyIconStatus call that InitializeSafeyStatus makes.
            if (safetyStatusAttr != null)
            {
                if (safetyStatusAttr.AsObject().ToString() == "0")
                {
                    SafetyStatus = false;
                }
                else if (safetyStatusAttr.AsObject().ToString() == "1")
                {
                    SafetyStatus = true;
                }
                if (SafetySateChange != null)
                {
                    SafetySateChange(this, new SafetyStateArg(this.SafetyStatus));
                }

            }

        }

        /// <summary>
        /// A value of 1 sets SafetyPasswordStatus and 0 clears it; other values keep the previous
        /// flag, and nothing is raised when passwordStatusAttr is null.
        /// </summary>
        public void InitializeSafetyPassworsStatus() {

            if (passwordStatusAttr != null) {
                if (passwordStatusAttr.AsObject().ToString() == "1")
                {
                    SafetyPasswordStatus = true;
                }
                else if (passwordStatusAttr.AsObject().ToString() == "0") {
                    SafetyPasswordStatus = false;
                }
                if (SafetyPasswordSateChange != null)
                {
                    SafetyPasswordSateChange(this, new SafetyPasswordStateArg(this.SafetyPasswordStatus));
                }
            }


        }

        public void InitializeSafeyStatus()
        {
            if (safetyStatusAttr != null) {
                // The value is compared through AsObject().ToString(), so a numeric 0 or 1
                // matches; any other value leaves SafetyStatus unchanged while the event is still
                // raised.
                if (safetyStatusAttr.AsObject().ToString() == "0")
                {
                    SafetyStatus = false;
                }
                else if (safetyStatusAttr.AsObject().ToString() == "1")
                {
                    SafetyStatus = true;
                }
                if (SafetySateChange != null)
                {
                    SafetySateChange(this, new SafetyStateArg(this.SafetyStatus));
                    // Runs only when SafetySateChange has a subscriber, since it sits inside that
                    // check.
                    InitializeSafetyIconStatus(this.SafetyStatus);
                }
            }
        }

        public void InitializeSafetyIconStatus(bool safetyStatus)
        {

        }

        /// <summary>
        /// Follows ParentDevice links upward and returns the last device reached; a device whose
        /// ParentDevice is itself also stops the walk. For drive to system to null the result is
        /// the system device, and a device with no parent is returned unchanged.
        /// </summary>
        public static IDeviceBrick GetRootDevice(DeviceBrick _deviceBrick)
        {

            IDeviceBrick _currentDeviceBrick = _deviceBrick;
            while (_currentDeviceBrick.ParentDevice != null && _currentDeviceBrick.ParentDevice != _currentDeviceBrick)
            {
                _currentDeviceBrick = _currentDeviceBrick.ParentDevice;
            }
            return _currentDeviceBrick;
        }
        #endregion
    }
}
