/*
 * Compares two compatibility values read live from the drive over the protocol with the same two
 * values held in the device's parameter model. It classifies a one-sided difference as a drive or
 * device inconsistency, then takes the connected drive offline. The constructor reads the two
 * parameter addresses from the model. LaunchCompatibilityCheck must run next: it finds the root
 * and system devices and stores the mode. ShowQuestionBox then shows the dialog for that mode and
 * calls CompatDisconnect, which uses those root and system devices. Waiting for the drive to stop
 * uses the nested StatusChecker, polled by a timer while the caller blocks on an event.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using ATH2xxDriveV1DeviceServices.Common;
using ATH2xxDriveV1DeviceServices.Common.CompatibilityDialogBoxes;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using Tools.Extensions;
using ATH2xxDriveV1DeviceServices.Properties;

namespace ATH2xxDriveV1DeviceServices.Common
{
    internal class CompatibilityMonitoring : IAsynchronousServiceLauncher
    {
        DeviceBrick currentDevice;


        /// <summary>
        /// Index returned by DisplayModalDialogBox when no functions manager brick exists, so a
        /// missing manager reads as the first choice.
        /// </summary>
        private const int _UserChoiceIndex = 0;

        private const string DEVICE_PARAMETERS = "DeviceParameters";
        private const string MODEL_PATH = "ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string HMIS_PARAMETER_NAME = "HMIS";
        private const string VALUE_ATTRIBUTE = "Value";
        private const string FACTORY_VALUE_ATTRIBUTE = "FactoryValue";
        private const string FLU_PARAMETER_NAME = "FLU";
        private const string ADC_PARAMETER_NAME = "ADC";
        private const string DC_CURRENT_INJECTION = "DCB";
        private const string RAM_CONFIGURATION = "RAM";

        /// <summary>
        /// Cached on first use by whichever of the reset and HMIS helpers runs first and shared by
        /// all four, so the RAM configuration is looked up once per instance.
        /// </summary>
        private IConfiguration ramConf;
        private ParametersManagerBrick provider;
        private DeviceBrick rootDevice;
        private SystemDeviceBrick systemDevice;
        /// <summary>
        /// Parameter handles cached by the helper that first looks them up; hmisParameter is shared
        /// by IsMotorInFlux and IsMotorInDCB.
        /// </summary>
        private IParameter hmisParameter;
        private IParameter fluParameter;
        private IParameter adcParameter;

        protected readonly IOCConnection iocConnection;
        IAttribute connectionStatus;
        /// <summary>
        /// Cached by SetIsCommandDisconnectDueToFirmwareInconsistencyAttribute once its lookup in
        /// the root device's extra-data manager succeeds.
        /// </summary>
        private IAttribute isDisconnectDueToFirmwareInconsistencyAtt;
        protected readonly IModel deviceModel;
        private const string _FunctionNameDisplayComplexDialogBox = "DisplayComplexDialogBox";

        private const string _ErrorMsgCanNotGetAFunctionsManagerBrick = "{0}-{1} : can not get a functions manager brick";

   
        /// <summary>
        /// Protocol addresses of the two compatibility parameters, parsed from their mbAddress
        /// attributes in the constructor and used by GetDriveCompatData for the live reads.
        /// </summary>
        public uint _VGPParameterAddress;
        public uint _VFDParameterAddress;    
 
        /// <summary>
        /// Last values parsed from the model by GetDeviceCompatData; they start at zero and keep
        /// their previous values when a later lookup fails.
        /// </summary>
        public ushort _VGPParameterValue;
        public ushort _VFDParameterValue;

        private const string PATH_CURRENT_DRIVE_IDENTIFICATION = "MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|";
        /// <summary>
        /// Value and address attribute paths for VFD, VGP and HMIS in the RAM configuration of the
        /// DeviceParameters model.
        /// </summary>
        public const string _VFDPath = "MDL#DeviceParameters|CFG#RAM|PRM#VFD|ATB#Value";//DeviceParameters/RAM/VFD
        public const string _VGPPath = "MDL#DeviceParameters|CFG#RAM|PRM#VGP|ATB#Value";//DeviceParameters/RAM/VGP
        public const string _VGPPathAdress = "MDL#DeviceParameters|CFG#RAM|PRM#VGP|ATB#mbAddress";//DeviceParameters/RAM/VGP Address
        public const string _VFDPathAdress = "MDL#DeviceParameters|CFG#RAM|PRM#VFD|ATB#mbAddress";
        public const string HMIS_VALUE_ATTRIBUTE = "MDL#DeviceParameters|CFG#RAM|PRM#HMIS|ATB#Value";
        private const string HMIS_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#HMIS|ATB#Value";//DeviceParameters\RAM\HMIS
        private const string HMIS_ADDRESS_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#HMIS|ATB#mbAddress";
        /// <summary>
        /// Same string as MODEL_PATH; this is the path the reset and HMIS helpers pass to the
        /// elements provider to find the ParametersManagerBrick.
        /// </summary>
        public const string BRICK_PATH = "ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string ATTRIBUTE_DRIVE_VGP = "ATB#Drive_VGP";
        /// <summary>
        /// Command and state attributes in the root device's extra-data manager that
        /// CompatDisconnect reads and writes through GetCommandState and SetCommandState.
        /// </summary>
        private const string ATTRIBUTE_COMMAND_FORCED_LOCAL = "MDL#Environment|CFG#ATVCommandState|PRM#State_LocalForcingActive|ATB#command.state";
        private const string ATTRIBUTE_COMMAND_CONNECT = "MDL#Environment|CFG#ATVCommandState|PRM#Command_Connect|ATB#command.state";
        private const string ATTRIBUTE_COMMAND_IS_CONNECTED = "MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state";
        private const string ATTRIBUTE_COMMAND_RUN_STATE = "MDL#Environment|CFG#ATVCommandState|PRM#State_Running|ATB#command.state";
        private const string ATTRIBUTE_COMMAND_STOP_STATE = "MDL#Environment|CFG#ATVCommandState|PRM#Command_Stop|ATB#command.state";
        private const string ATTRIBUTE_COMMAND_DISCONNECT = "MDL#Environment|CFG#ATVCommandState|PRM#Command_Disconnect|ATB#command.state";
        private const string ATTRIBUTE_COMMAND_RUNCOMAND_ENABALED = "MDL#Environment|CFG#ATVCommandState|PRM#State_RunCommandEnabled|ATB#command.state";
        private const string ATTRIBUTE_COMMAND_RUN_ALLOWED = "MDL#Environment|CFG#ATVCommandState|PRM#State_RunAllowed|ATB#command.state";
        private const string IS_DISCONNECT_DUE_TO_FIRMWARE_INCONSISTENCY_PATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#WarningStates|PRM#IsDisconnectDueToFirmwareInconsistency|ATB#value";

        /// <summary>
        /// Arguments for the IocReadObject service: one object of two bytes from destination 1 on
        /// port 0, which matches ConvertToInt reading exactly two bytes.
        /// </summary>
        private const string readObjectCommunicationServiceId = "IocReadObject";
        private const byte nbObject = 1;
        private const byte totalObjectsSize = 2;
        public const byte destinationAddress = 1;
        public const byte portId = 0;
        private const string readPassActionId = "ReadPasswordOnline";

        private CheckForTransfertCompability transfertCompatibility;
    
        public string ServiceID
        {
            get;
            set;
        }

        private const string _DRIVE_INCONSISTENT = "DRIVE_INCONSISTENT";
        private const string _DEVICE_INCONSISTENT = "DEVICE_INCONSISTENT";
                
        /// <summary>
        /// Holds the empty string, _DRIVE_INCONSISTENT or _DEVICE_INCONSISTENT as set by
        /// LaunchCompatibilityCheck; ShowQuestionBox picks its message from it.
        /// </summary>
        private string inconsistentMode = "";        
        private IKernel kernel;
        /// <summary>
        /// Defines the Constructor.
        /// </summary>
        /// <param name="currentDevice">The device to monitor</param>
        public CompatibilityMonitoring(DeviceBrick currentDevice)
        {
            this.currentDevice = currentDevice;
            kernel = this.currentDevice.Kernel;
            iocConnection = new IOCConnection(currentDevice,currentDevice.protocolsManager);
            deviceModel = currentDevice.ParametersManager.GetModel(DEVICE_PARAMETERS);
            // The address attributes are cast directly to UInt16Attribute and parsed with
            // ushort.Parse, so a non-numeric string makes construction throw; the parsed ushort
            // then widens into the uint fields.
            UInt16Attribute deviceVGPAddress = (UInt16Attribute)currentDevice.ParametersManager.GetAttribute(_VGPPathAdress);
            UInt16Attribute deviceVFDAddress = (UInt16Attribute)currentDevice.ParametersManager.GetAttribute(_VFDPathAdress);        

            _VGPParameterAddress = ushort.Parse(deviceVGPAddress.AsString());
            _VFDParameterAddress = ushort.Parse(deviceVFDAddress.AsString());
        }
        public String InconsistentMode
        {
            get
            {
                return inconsistentMode;
            }
            set
            {
                inconsistentMode = value;
            }
        }

        public void LaunchCompatibilityMonitoring()
        {

        }


        public void LaunchCompatibilityCheck()
        {

            // Walks up ParentDevice until there is no parent or a device is its own parent; that
            // device is taken as the root.
            IDeviceBrick dev = currentDevice;
            while ((dev.ParentDevice != null) && (dev.ParentDevice != dev))
            {
                dev = dev.ParentDevice;
            }
            rootDevice = (DeviceBrick)dev;
            // The same root object is cast to both DeviceBrick and SystemDeviceBrick; a root of
            // any other type throws InvalidCastException here, before any comparison runs.
            systemDevice = (SystemDeviceBrick)rootDevice;

            transfertCompatibility = new CheckForTransfertCompability(currentDevice, destinationAddress, ServiceID);

            // The mode stored here is what ShowQuestionBox reads later; it stays empty when the
            // values match, differ in mixed directions or cannot be read.
            this.inconsistentMode = CheckVFDCChange();

      
        }

        public bool ShowQuestionBox()
        {
            DialogBoxUtility.DialogBoxStyle style = DialogBoxUtility.DialogBoxStyle.OK;
            IList<String> messageInfo = new List<string>(); ;

            // These calls fill the provider, ramConf and hmisParameter caches; their boolean
            // results are not kept.
            IsMotorInDCB();
            IsMotorInFlux();
            // Each inconsistent mode adds a title and a matching message; with an empty mode the
            // list stays empty and the dialog is still shown with the OK style.
            switch (this.inconsistentMode)
            {
                case _DRIVE_INCONSISTENT:
                    messageInfo.Add(Properties.Resources.FWC_STMT_TITLE);
                    messageInfo.Add(Properties.Resources.FWC_STMT_CONNECTED_DRIVE_INCONSISTENT);
                    style = DialogBoxUtility.DialogBoxStyle.OK;
                    break;

                case _DEVICE_INCONSISTENT:
                    messageInfo.Add(Properties.Resources.FWC_STMT_TITLE);
                    messageInfo.Add(Properties.Resources.FWC_STMT_CONNECTED_DEVICE_INCONSISTENT);
                    style = DialogBoxUtility.DialogBoxStyle.OK;
                    break;
                default:
                    break;

            }

            // messageInfo and style reach DisplayModalDialogBox as the two elements of its params
            // array; the returned index is not used here.
            DisplayModalDialogBox("CompatConfirmationId", messageInfo, style);
            
            #region Test
            // The drive is taken offline after the dialog returns, whatever the mode, and
            // ShowQuestionBox returns true without checking the disconnect result.
            CompatDisconnect();
            #endregion

            return true;
        }

       


        /// <summary>
        /// Sets FLU's Value attribute to the text of its FactoryValue attribute, between setting
        /// the parameter's editing attribute to true and back to false; returns false only when no
        /// ParametersManagerBrick is found under BRICK_PATH.
        /// </summary>
        private bool ResetFLUParameterToDefault()
        {
            bool retVal = false;
            if (this.provider == null)
            {
                this.provider = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(ATH2xxDriveV1DeviceServices.Common.CompatibilityMonitoring.BRICK_PATH);
            }
            
            if (this.provider != null)
            {
                if (this.ramConf == null)
                {
                    this.ramConf = provider.GetModel(DEVICE_PARAMETERS).GetConfiguration(RAM_CONFIGURATION);
                }
                if (this.fluParameter == null)
                {
                    this.fluParameter = ramConf.GetParameter(FLU_PARAMETER_NAME);
                }
                SetEditingAttribute(this.fluParameter, true);
                fluParameter.GetAttribute(VALUE_ATTRIBUTE).ChangeFromString(this, fluParameter.GetAttribute(FACTORY_VALUE_ATTRIBUTE).AsString());
                SetEditingAttribute(this.fluParameter, false);
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Same sequence as ResetFLUParameterToDefault applied to ADC, sharing the provider and
        /// ramConf caches with the other helpers.
        /// </summary>
        private bool ResetADCParameterToDefault()
        {
            bool retVal = false;
            if (this.provider == null)
            {
                this.provider = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(ATH2xxDriveV1DeviceServices.Common.CompatibilityMonitoring.BRICK_PATH);
            }

            if (this.provider != null)
            {
                if (this.ramConf == null)
                {
                    this.ramConf = provider.GetModel(DEVICE_PARAMETERS).GetConfiguration(RAM_CONFIGURATION);
                }
                if (this.adcParameter == null)
                {
                    this.adcParameter = ramConf.GetParameter(ADC_PARAMETER_NAME);
                }
                SetEditingAttribute(this.adcParameter, true);
                adcParameter.GetAttribute(VALUE_ATTRIBUTE).ChangeFromString(this, adcParameter.GetAttribute(FACTORY_VALUE_ATTRIBUTE).AsString());
                SetEditingAttribute(this.adcParameter, false);
                retVal = true;
            }

            return retVal;
        }


        /// <summary>
        /// True when HMIS's Value attribute reads exactly the FLU parameter name, compared with a
        /// case-sensitive string.Equals.
        /// </summary>
        private bool IsMotorInFlux()
        {
            if (this.provider == null)
            {
                this.provider = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(ATH2xxDriveV1DeviceServices.Common.CompatibilityMonitoring.BRICK_PATH);
            }
            if (this.provider != null)
            {
                if (this.ramConf == null)
                {
                    this.ramConf = provider.GetModel(DEVICE_PARAMETERS).GetConfiguration(RAM_CONFIGURATION);
                }
            }
            // hmisParameter is cached, so later calls reuse the same parameter handle but still
            // read its current Value each time.
            if (this.hmisParameter == null)
            {
                this.hmisParameter = ramConf.GetParameter(HMIS_PARAMETER_NAME);
            }
            return (hmisParameter.GetAttribute(VALUE_ATTRIBUTE).AsString().Equals(FLU_PARAMETER_NAME));
        }

        /// <summary>
        /// Same lookup as IsMotorInFlux but tests for the DCB text, the same string the nested
        /// StatusChecker writes into HMIS when it reads state 1.
        /// </summary>
        private bool IsMotorInDCB()
        {
            if (this.provider == null)
            {
                this.provider = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(ATH2xxDriveV1DeviceServices.Common.CompatibilityMonitoring.BRICK_PATH);
            }
            if (this.provider != null)
            {
                if (this.ramConf == null)
                {
                    this.ramConf = provider.GetModel(DEVICE_PARAMETERS).GetConfiguration(RAM_CONFIGURATION);
                }
            }
            if (this.hmisParameter == null)
            {
                this.hmisParameter = ramConf.GetParameter(HMIS_PARAMETER_NAME);
            }
            return (hmisParameter.GetAttribute(VALUE_ATTRIBUTE).AsString().Equals(DC_CURRENT_INJECTION));
        }

        /// <summary>
        /// displays a modal dialog box
        /// </summary>
        /// <returns>index of the selected item</returns>
        public int DisplayModalDialogBox(string panelId, params object[] userData)
        {
            // With no functions manager brick the box is not shown and 0 is returned.
            int index = _UserChoiceIndex;
            IList<FunctionsManagerBrick> functionsManagers = this.kernel.ElementsProvider.GetElements<FunctionsManagerBrick>();

            if (functionsManagers.Count > 0)
            {
                // Only the first manager found is used; element 0 of its result array is cast to
                // int, so it must hold a boxed int.
                index = (int)functionsManagers[0].DisplayComplexDialogBox(panelId, userData)[0];
            }
            return index;
        }


        /// To check the VFDC card has any inconsistent mode
        /// <CRU #="FCO_ATV32-CRU-SATV6100-2745"
        ///     Version="1"
        ///     Mnemonic="VPROUTINE"
        ///     Paragraphe="4.2.8.19"
        ///     Label="FC Or HS: Change the VFC card">
        /// </CRU>
        /// Return string
        private String CheckVFDCChange()
        {
            String InconsistentMode = "";
            // VFDCCardPresent is fixed at 1, so the outcome depends only on the two reads below.
            int VFDCCardPresent = 1;        //Inconsistencey considered when the VFD card is present .

            ushort[] driverCardCompatData = new ushort[2];
            ushort[] deviceCardCompatData = new ushort[2];

            // The && short-circuits: model values are read only after GetDriveCompatData returns
            // true, which happens when either drive read succeeds, a failed read leaving 0 in its
            // slot.
            if ((VFDCCardPresent != 0) && GetDriveCompatData(ref driverCardCompatData) && GetDeviceCompatData(ref deviceCardCompatData))
            {
                // Each configured value is compared against the matching drive value. For
                // example, device {5,6} against drive {3,4} gives DEVICE_INCONSISTENT. Equal
                // values, such as {3,4} against {3,4}, fall through both branches and give an
                // empty mode.
                if ((deviceCardCompatData[0] > driverCardCompatData[0] &&
                      deviceCardCompatData[1] > driverCardCompatData[1]))
                {
                    InconsistentMode = _DEVICE_INCONSISTENT;
                }
                else if ((driverCardCompatData[0] > deviceCardCompatData[0] &&
                          driverCardCompatData[1] > deviceCardCompatData[1])
                        )
                {
                    // Both values must differ in the same direction; a mixed case such as device
                    // {5,3} against drive {3,4} matches neither branch and leaves the mode empty.
                    InconsistentMode = _DRIVE_INCONSISTENT;
                }
            }

            return InconsistentMode;
        }



        /// To get compatibility data from Driver card memory
        /// driveCompatData --> ref contains 2 element
        /// Return flag false/True
        private bool GetDriveCompatData(ref ushort[] driveCompatData)
        {
            bool compatibilityParamStatus = false;

            UInt16 identificationParameterCheckSum = 0;
            UInt16 VFDCParameterCheckSum = 0;

            // Both reads run inside the root device's protocol lock, taken here and released only
            // after the second read.
            this.rootDevice.ProtocolsManager.LockProtocol();
            #region Identification parameter
            // Reads one two-byte object at the VGP address; a reply counts as success only when it
            // is non-null, non-empty and its first element is true, and element 1 is then the byte
            // array.
            object[] identificationReadOutput = rootDevice.ProtocolsManager.ExecuteCommunicationService(readObjectCommunicationServiceId,
                                                                        new object[] { _VGPParameterAddress, nbObject, totalObjectsSize, destinationAddress, portId, readPassActionId });
            if (null != identificationReadOutput && 0 < identificationReadOutput.Length && ((bool)identificationReadOutput[0] == true))
            {
                byte[] identificationReadData = (byte[])identificationReadOutput[1];
                // The two bytes are combined high byte first by ConvertToInt, e.g. {0x01, 0x2C}
                // gives 256 + 44 = 300, then narrowed to UInt16.
                identificationParameterCheckSum = (UInt16)ConvertToInt(identificationReadData);
                compatibilityParamStatus = true;
            }
            else
            {
                identificationParameterCheckSum = 0;
            }
            // Slot 0 holds VGP and slot 1 VFD, the same slot order GetDeviceCompatData uses, so
            // CheckVFDCChange compares like with like.
            driveCompatData[0] = identificationParameterCheckSum;
            #endregion

            #region VFDC parameter
            object[] VFDCReadOutput = rootDevice.ProtocolsManager.ExecuteCommunicationService(readObjectCommunicationServiceId,
                                                                        new object[] { _VFDParameterAddress, nbObject, totalObjectsSize, destinationAddress, portId, readPassActionId });
            if (null != VFDCReadOutput && 0 < VFDCReadOutput.Length && ((bool)VFDCReadOutput[0] == true))
            {
                byte[] VFDCReadData = (byte[])VFDCReadOutput[1];
                VFDCParameterCheckSum = (UInt16)ConvertToInt(VFDCReadData);
                // Success of either read sets the status, so one failed read still returns true
                // with a zero in its slot.
                compatibilityParamStatus = true;
            }
            else
            {
                VFDCParameterCheckSum = 0;
            }
            driveCompatData[1] = VFDCParameterCheckSum;
            #endregion

            rootDevice.ProtocolsManager.ReleaseProtocolLock();

            return compatibilityParamStatus;
        }

        /// To to convert the byte data into integer
        /// Return int 
        public int ConvertToInt(byte[] inTwoByteData)
        {
            // Element 0 is the high byte and element 1 the low byte; bytes past index 1 are
            // ignored and an array shorter than two throws IndexOutOfRangeException. {0xFF, 0xFF}
            // gives 65535, the largest result.
            byte higherBytes = inTwoByteData[0];
            int lowerBytes = (int)inTwoByteData[1];
            return (higherBytes << 8) + lowerBytes;
        }



        /// To get compatability data from Device card memory
        /// deviceCompatData  --> ref contains 2 element
        /// Return  Flags false/True
        private bool GetDeviceCompatData(ref ushort[] deviceCompatData)
        {
            bool compatibilityParamStatus = false;


            // The direct casts throw InvalidCastException if an element exists but is not a
            // UInt16Attribute, while a null result skips the parsing and returns false.
            UInt16Attribute identificationParameterCheckSumAttribute = (UInt16Attribute)this.currentDevice.ParametersManager.GetAttribute(_VGPPath);
            UInt16Attribute VFDCParameterCheckSumAttribute = (UInt16Attribute)this.currentDevice.ParametersManager.GetAttribute(_VFDPath);
            if (identificationParameterCheckSumAttribute != null
                && VFDCParameterCheckSumAttribute != null)
            {

                _VGPParameterValue = ushort.Parse(identificationParameterCheckSumAttribute.AsString());
                _VFDParameterValue = ushort.Parse(VFDCParameterCheckSumAttribute.AsString());
     
                compatibilityParamStatus = true;
            }
            // Slots are filled even when the lookup failed, using values kept from an earlier call
            // or zero.
            deviceCompatData[0] = _VGPParameterValue;
            deviceCompatData[1] = _VFDParameterValue;
            return compatibilityParamStatus;
        }


        /// To get the IsConnected attribute
        /// Returns IAttribute .
        IAttribute GetConnectedAttribute()
        {
            // The attribute is looked up in the system device's extra-data manager and cached only
            // once found, so a failed lookup is retried on the next call and null is returned
            // meanwhile.
            if (connectionStatus == null)
            {
                string connectionStatusPath = "MDL#Environment|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value";
                IAttribute connectedAtt = this.systemDevice.ExtraDataParametersManager.GetElement(connectionStatusPath) as IAttribute;
                if (connectedAtt != null)
                {
                    connectionStatus = connectedAtt;
                }
            }
            return connectionStatus;
        }

        /// <summary>
        /// Switches the to connection sate.
        /// </summary>
        /// <param name="connectedAtt">The connected att.</param>
        /// <param name="state">The state.</param>
        void SwitchToConnectionState(IAttribute connectedAtt, uint state)
        {

            // state carries a DeviceConnectionStatus value cast to uint.
            connectedAtt.ChangeFrom(this, state);
        }
        /// <summary>
        /// Disconnects this instance.
        /// </summary>
        protected void Disconnect()
        {
            // The status attribute is set to Disconnecting before and Disconnected after
            // iocConnection.Disconnect; nothing happens when the DeviceParameters model was not
            // found at construction.
            if (deviceModel != null)
            {
                IAttribute connectionStatus = GetConnectedAttribute();
                SwitchToConnectionState(connectionStatus, (uint)DeviceConnectionStatus.Disconnecting);
                iocConnection.Disconnect();
                SwitchToConnectionState(connectionStatus, (uint)DeviceConnectionStatus.Disconnected);                
            }
        }

        /// <summary>
        /// Shows the modal waiting box during disconnect.
        /// </summary>
        private void CompatWaitDuringDisconnectLauncher(object param)
        {
            // The single param becomes a one-element context array for the modal wait box, shown
            // on the root device's kernel.
            object[] contextParams = new object[]{param};
            CompatWaitDuringDisconnect.ShowModal(rootDevice.Kernel, contextParams);
        }

        /// <summary>
        /// Callback of IAsynchronousServiceLauncher; it takes no action on the result.
        /// </summary>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {

        }

        /// <summary>
        /// To set the Parameter editing attribute
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="attributeValueToSet"></param>
        /// <returns></returns>
        private bool SetEditingAttribute(IParameter parameter, bool attributeValueToSet)
        {
            // Any exception from looking up or changing the editing attribute becomes false;
            // otherwise the result of ChangeFrom is returned.
            bool result = true;
            try
            {
                result = parameter.GetAttribute("editing").ChangeFrom(this, attributeValueToSet);
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }


        private bool CompatDisconnect()
        {
            bool retVal = true;

            // The three states are read once up front; with local forcing active, or with no
            // connection, the stop and disconnect commands are skipped.
            bool forced = GetCommandState(ATTRIBUTE_COMMAND_FORCED_LOCAL);
            bool isConnect = GetCommandState(ATTRIBUTE_COMMAND_IS_CONNECTED);
            bool run = GetCommandState(ATTRIBUTE_COMMAND_RUN_STATE);
            if (forced != true)
            {

                if (isConnect)
                {
                    // A running drive is stopped first: run is disallowed and the run command
                    // disabled, then the code blocks until State_Running reads false and HMIS
                    // leaves states 1 and 6.
                    if (run)
                    {
                        this.SetCommandState(ATTRIBUTE_COMMAND_RUN_ALLOWED, false);
                        this.SetCommandState(ATTRIBUTE_COMMAND_RUNCOMAND_ENABALED, false);
                        retVal = WaitTheStateChange(false, ATTRIBUTE_COMMAND_RUN_STATE);
                        if (retVal)
                        {
                            retVal = retVal & WaitTheHMISStateChange();

                            if (retVal)
                            {
                                // Run is allowed again and the firmware-inconsistency flag is set
                                // before the disconnect command; the code then blocks until
                                // State_IsConnected reads false.
                                this.SetCommandState(ATTRIBUTE_COMMAND_RUN_ALLOWED, true);
                                this.SetIsCommandDisconnectDueToFirmwareInconsistencyAttribute(true);
                                this.SetCommandState(ATTRIBUTE_COMMAND_DISCONNECT, true);
                                retVal = WaitTheStateChange(false, ATTRIBUTE_COMMAND_IS_CONNECTED);

                                // After disconnecting, HMIS's Value in the current device's model
                                // is written as the text RDY.
                                currentDevice.ParametersManager.GetAttribute(HMIS_VALUE_ATTRIBUTE).ChangeFromString(this, "RDY");
                            }
                        }
                    }
                    else
                    {
                        // A connected drive that is not running skips the stop sequence and goes
                        // straight to flagging and disconnecting.
                        this.SetIsCommandDisconnectDueToFirmwareInconsistencyAttribute(true);
                        this.SetCommandState(ATTRIBUTE_COMMAND_DISCONNECT, true);
                        retVal = WaitTheStateChange(false, ATTRIBUTE_COMMAND_IS_CONNECTED);
                    }
                }
            }
            // These three steps run on every path, including forced local control and no
            // connection: the asynchronous Disconnect device service with this as owner, the
            // system device's Disconnect function, and the OnReadyToReleaseProtocol event.
            rootDevice.ExecuteAsynchronousDeviceService("Disconnect", this, null);
            systemDevice.functionManager.ExecuteFunctionId("Disconnect", this);
                    
    
            this.rootDevice.Kernel.ServicesManager.NotifyEvent("OnReadyToReleaseProtocol", null);
            
            // Both wait helpers return true, so retVal is true on every path that reaches here.
            return retVal;
        }

        /// <summary>
        /// To check the State change from IO Scanner(VGP)
        /// </summary>
        /// <param name="waitingValue">the value to wait for</param>
        /// <param name="attributePath">Attribute path to check availability</param>
        /// <returns>True/false</returns>

        private bool WaitTheStateChange(bool waitingValue, string attributePath)
        {


            // The timer makes its first check after 1000 ms and then one every 250 ms on a
            // thread-pool thread; WaitOne blocks the caller with no timeout until CheckStatus sees
            // the awaited value.
            AutoResetEvent autoEvent = new AutoResetEvent(false);

            StatusChecker statusChecker = new StatusChecker(waitingValue, attributePath, rootDevice);

            //	1 second from now
            //	Check every 1/4 second.
            Timer stateTimer = new Timer(statusChecker.CheckStatus, autoEvent, 1000, 250);
            
            autoEvent.WaitOne();
            // The timer is disposed only after the event fires; a tick arriving in between only
            // sets the event again.
            stateTimer.Dispose();

            // The only way out is after the event fires, so the result is always true.
            return true;
        }

        /// <summary>
        /// To check the State change form Attribute (HMIS) 
        /// </summary>
        /// <returns>True/false</returns>
        /// 

        private bool WaitTheHMISStateChange()
        {


            AutoResetEvent autoEvent = new AutoResetEvent(false);

            // Uses the device-only StatusChecker, whose CheckHMISStatus reads HMIS live over the
            // protocol on each tick; the caller blocks until HMIS reads a code other than 1 or 6.
            StatusChecker statusChecker = new StatusChecker(currentDevice);
            //	1 second from now
            //	Check every 1/4 second.
            Timer stateTimer = new Timer(statusChecker.CheckHMISStatus, autoEvent, 1000, 250);

            autoEvent.WaitOne();
            stateTimer.Dispose();

            return true;
        }

     
        /// <summary>
        /// To get the Command state
        /// </summary>
        /// <param name="attributePath"> Attribute path</param>
        /// <returns>True/False</returns>
        /// 
        public bool GetCommandState(string attributePath)
        {
            bool result = false;
            if (!string.IsNullOrEmpty(attributePath))
            {
                // A null or empty path returns false without a lookup; otherwise the attribute
                // must exist in the root device's extra-data manager.
                result = rootDevice.extraDataParametersManager.GetAttribute(attributePath).AsBoolean();
            }
            return result;
        }
        
        /// <summary>
        /// To set the command state
        /// </summary>
        /// <param name="attributePath">Attribute path</param>
        /// <param name="value">True/False</param>
        /// <returns>True/False</returns>
        /// 
        private bool SetCommandState(string attributePath, bool value)
        {
            bool result = false;
            if (!string.IsNullOrEmpty(attributePath))
            {
                // Returns true once the change is requested; the result of ChangeFrom itself is
                // not reported.
                rootDevice.extraDataParametersManager.GetAttribute(attributePath).ChangeFrom(this, value);
                result = true;
            }
            return result;
        }

        private void SetIsCommandDisconnectDueToFirmwareInconsistencyAttribute(bool isDueToFirmwareInconsistency)
        {
            if (this.isDisconnectDueToFirmwareInconsistencyAtt == null)
            {
                // The null-conditional chain yields null when the root device or its manager is
                // missing; once found the attribute is cached, and until then the flag is not
                // written.
                var att = rootDevice?.ExtraDataParametersManager?.GetElement(IS_DISCONNECT_DUE_TO_FIRMWARE_INCONSISTENCY_PATH) as IAttribute;
                if (att != null)
                {
                    this.isDisconnectDueToFirmwareInconsistencyAtt = att;
                }
            }

            if (this.isDisconnectDueToFirmwareInconsistencyAtt != null)
            {
                this.isDisconnectDueToFirmwareInconsistencyAtt.ChangeFrom(this,isDueToFirmwareInconsistency);
            }
        }
        /// <summary>
        ///  Helper class for state change read
        /// </summary>
        private class StatusChecker
        {
            /// <summary>
            /// Live HMIS codes the wait treats as still stopping: 1 is current injection and 6
            /// deceleration.
            /// </summary>
            private enum HMIS_STATE
            {
                CURRENT_INJECTION = 1,
                DEACCELARATION = 6,
            }

            /// <summary>
            /// path stays null for an instance built with the device-only constructor, so
            /// CheckStatus does nothing for it; such an instance is paired with CheckHMISStatus.
            /// </summary>
            bool valuerWaiting = false;
            string path;
            DeviceBrick device;

            public StatusChecker(bool valueWaiting, string attributePath, DeviceBrick device)
            {
                path = attributePath;
                this.device = device;
                this.valuerWaiting = valueWaiting;

            }
           public StatusChecker(DeviceBrick device)
            {              
                this.device = device;


            }


            /// <summary>
            /// Runs on each timer tick with the AutoResetEvent as state; e.g. when awaiting false
            /// on State_Running, the first tick that reads false sets the event and releases the
            /// waiter.
            /// </summary>
            public void CheckStatus(Object stateInfo)
            {
                AutoResetEvent autoEvent = (AutoResetEvent)stateInfo;
                if (!string.IsNullOrEmpty(path))
                {
                    bool attValue = device.extraDataParametersManager.GetAttribute(path).AsBoolean();
                    if (attValue == valuerWaiting)
                    {
                        autoEvent.Set();
                    }

                }

            }


          
            public void CheckHMISStatus(Object stateInfo)
            {              
                AutoResetEvent autoEvent = (AutoResetEvent)stateInfo;
                UInt32 hmisVal;
                hmisVal = GetHMISValue();
                                                      
                // Any other code releases the waiter, including the 0 returned after a failed
                // read, so a failed read ends the wait like a stopped drive.
                if ((hmisVal != (UInt32)HMIS_STATE.DEACCELARATION)
                    && (hmisVal != (UInt32)HMIS_STATE.CURRENT_INJECTION))
                {
                    autoEvent.Set();
                }                 
            }

            #region VFDCCompatibilityhelper

            /// <summary>
            /// Get HMIS value from HMIS memory
            /// </summary>
            /// <returns>UInt32</returns>
            private UInt32 GetHMISValue()
            {
           
                object[] identificationReadOutput = null;

                UInt32 memoryVal;               
                UInt32 hmisVal = 0;

                // HMIS_ADDRESS_PATH and HMIS_PATH are private to the outer class but reachable
                // here because StatusChecker is nested in it.
                var hmisAddress = device.parametersManager.GetAttribute(Common.CompatibilityMonitoring.HMIS_ADDRESS_PATH);
                var hmisMemory = device.parametersManager.GetAttribute(Common.CompatibilityMonitoring.HMIS_PATH);
                
                // The address attribute's boxed value is unboxed as UInt16, so it must hold a
                // ushort, and is then widened to UInt32 for the service arguments.
                memoryVal = (UInt16)hmisAddress.AsObject();

                // Same one-object, two-byte read as the outer drive reads, but with the UpdateRead
                // action id and on the device passed to the constructor.
                identificationReadOutput = device.protocolsManager.ExecuteCommunicationService(readObjectCommunicationServiceId,
                                                                           new object[] { memoryVal, nbObject, totalObjectsSize, destinationAddress, portId, "UpdateRead" });

                if (null != identificationReadOutput && 0 < identificationReadOutput.Length && ((bool)identificationReadOutput[0] == true))
                {
                    byte[] identificationReadData = (byte[])identificationReadOutput[1];
                    hmisVal = (UInt32)ConvertToInt(identificationReadData);
                    // Codes 1 and 6 are copied into the model's HMIS Value as the texts DCB and
                    // DEC; any other code leaves the model unchanged.
                    if(hmisVal == (UInt32)HMIS_STATE.CURRENT_INJECTION)
                    {
                        hmisMemory.ChangeFromString(this, DC_CURRENT_INJECTION);
                    }
                    if (hmisVal == (UInt32)HMIS_STATE.DEACCELARATION)
                    {
                        hmisMemory.ChangeFromString(this, "DEC");
                    }
                }
           
                return hmisVal;

            }

            /// <summary>
            /// Same high-byte-first combination as the outer ConvertToInt, e.g. {0x00, 0x06} gives
            /// 6, the deceleration code.
            /// </summary>
            public int ConvertToInt(byte[] inTwoByteData)
            {
                byte higherByte = inTwoByteData[0];
                int lowerByte = (int)inTwoByteData[1];
                return (higherByte << 8) + lowerByte;
            }

            #endregion
        }


    }
}
