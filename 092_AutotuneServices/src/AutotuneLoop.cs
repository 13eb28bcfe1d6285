using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using System;
using System.Globalization;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using RENLAVO.SysDev.Architecture;
using ATV71Dtm.Drive.DeviceServices.Common.Modbus.Tools;
using ATV71Dtm.Drive.DeviceServices.Common.Tools;
using AutotuneDialogBoxes; 

namespace AutotuneServices
{
    /// <summary>
    /// Service AutotuneLoop to manage all the communication device with the specific ATV71H
    /// </summary>
    [DefaultServiceAttribute(true)]
    public class AutotuneLoop : AsynchronousServiceLoop, Linker.ILinkerOwner
    {
        #region Enum And Consts
        /// <summary>
        /// Const 
        /// </summary>
        private const String SERVICE_ID = "AutotuneLoop";

        /// <summary>
        /// Timeout waiting for finish autotune operation in seconds
        /// </summary>
        private const int TIME_OUT_DELAY = 300;

        /// <summary>
        /// Timeout waiting for finish autotune operation in seconds for ATV71HU90 and ATV71HU115
        /// </summary>
        private const int TIME_OUT_DELAY_FOR_VHP_DRIVES = 600;

        /// <summary>
        /// Delay in seconds before reading the first status
        /// </summary>
        private const int FIRST_STATUS_READ_DELAY = 2;
        
        /// <summary>
        /// Timeout in milliseconds to read register
        /// </summary>
        private const int STEP_WAIT_TIME = 1000;
        
        /// <summary>
        /// Parameter path of System Device module
        /// </summary>
        private const string SYSTEM_BRICK_PATH = "{0}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
      
        /// <summary>
        /// Cancel Requested status path
        /// </summary>
        private const string STATE_CANCEL_REQUESTED = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#AutotuneStates|PRM#StopAsked|ATB#value";

        /// <summary>
        /// Request of panel action  attribut path
        /// </summary>
        private const string STATE_PANEL_ACTION = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#AutotuneStates|PRM#StopConfirm|ATB#value";

        /// <summary>
        /// Connxion status  attribut path
        /// </summary>
        private const string CONNEXION_STATUS_PATH = "MDL#Environment|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value";

        /// <summary>
        /// Synchronization status  attribut path
        /// </summary>
        protected const string SYNCHRONIZED_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

        
        /// <summary>
        /// Parameter TUN path
        /// </summary>
        private const string PARAMETER_PATH_TUN = "MDL#DeviceParameters|CFG#RAM|PRM#TUN";

        /// <summary>
        /// Parameter TUS path
        /// </summary>
        private const string PARAMETER_PATH_TUS = "MDL#DeviceParameters|CFG#RAM|PRM#TUS";

        /// <summary>
        /// Parameter CHCF path
        /// </summary>
        private const string PARAMETER_PATH_CHCF = "MDL#DeviceParameters|CFG#RAM|PRM#CHCF";

        /// <summary>
        /// Parameter LLC path
        /// </summary>
        private const string PARAMETER_PATH_LLC = "MDL#DeviceParameters|CFG#RAM|PRM#LLC";

        /// <summary>
        /// Parameter ETA path
        /// </summary>
        private const string PARAMETER_PATH_ETA = "MDL#DeviceParameters|CFG#RAM|PRM#ETA";

        /// <summary>
        /// Parameter HMIS path
        /// </summary>
        private const string PARAMETER_PATH_HMIS = "MDL#DeviceParameters|CFG#RAM|PRM#HMIS";

        /// <summary>
        /// Parameter C1CT path
        /// </summary>
        private const string PARAMETER_PATH_C1CT = "MDL#DeviceParameters|CFG#RAM|PRM#C1CT";

        /// <summary>
        /// Value of Control mode SE8
        /// </summary>
        private const string VAL_CHCF_SE8_MODE = "SE8";

        /// <summary>
        /// Value of Limit SETUP IN BREAK
        /// </summary>
        private const string VAL_LLC_NO = "NO";

        /// <summary>
        /// Value of early motor thermal state SETUP of drive
        /// </summary>
        private const string VAL_HMIS_FST = "FST";

        /// <summary>
        /// Functionnal mode command value for starting autotune
        /// </summary>
        private const ushort TUN_VALUE_START = 1;
           /// <summary>
        /// Functionnal mode command value for stopping autotune
        /// </summary>
        private const ushort TUN_VALUE_STOP = 0;

        /// <summary>
        /// Enumeration of action demanded for panel
        /// </summary>
        public enum eAutotuneAction
        {
            /// <summary>
            /// No action
            /// </summary>
            noAction,
            /// <summary>
            /// Ask grey the cancel button
            /// </summary>
            askGreyTheCancelButton,
            /// <summary>
            /// Ask close waiting dialog
            /// </summary>
            askCloseWaitingDialog,
            /// <summary>
            /// Error communication init
            /// </summary>
            msgInitCommError = 10,
            /// <summary>
            /// Error conditon not fulfilled
            /// </summary>
            msgConditionNotFullfilledError,
            /// <summary>
            /// Error at start of autotune
            /// </summary>
            msgAutotuneStartError,
        }
       /// <summary>
        /// Autotune states
        /// </summary>
           public enum eAutotuneStates
        {
            #region AUTOTUNE_TYPE_TUNING
            /// <summary>
            /// None autotune performed
            /// </summary>
            TUS_AUTOTUNE_TAB = 0,
            /// <summary>
            /// Autotune pending
            /// </summary>
            TUS_AUTOTUNE_PEND = 1,
            /// <summary>
            /// Autotune progression 
            /// </summary>
            TUS_AUTOTUNE_PROG = 2,
            /// <summary>
            /// Autotune fail !
            /// </summary>
            TUS_AUTOTUNE_FAIL = 3,
            /// <summary>
            /// Autotune performed, status done success
            /// </summary>
            TUS_AUTOTUNE_DONE = 4,
            /// <summary>
            /// State standard autotune is performed on ETAULO
            /// </summary>
            TUS_AUTOTUNE_STRD = 5,
            /// <summary>
            /// State custom autotune is performed, gotten from an ETUDIO
            /// </summary>
            TUS_AUTOTUNE_CUS = 6,
            #endregion
            #region AUTOTUNE_FOR_VHP_DRIVES
            /// <summary>
            /// Autotune for VHP drives was aborted due to timeout.
            /// </summary>
            AUTOTUNE_TIMEOUT = 100,
            #endregion
        };
        
        /// <summary>
        /// Bits of the ETA status register of the drive
        /// </summary>
        [Flags]
        private enum ETA_states : ushort 
        {
            /// <summary>
            /// Single-bit flags of the status word; the DriveCom entries below combine them and are
            /// compared after masking.
            /// </summary>
            Bit0_ReadyToSwitchOn = 1,
            Bit1_SwitchOn = 2,
            Bit2_OperationEnabled = 4,
            Bit3_MalFunctionFault = 8,
            Bit4_PowerStageSwitchedOn = 16,
            Bit5_NotQuickStop = 32,
            Bit6_SwitchOnDisabled = 64,
            Bit7_AlarmPresent = 128,
            Bit8_DriveComReserved = 256,
            Bit9_ForceLocalModeInProgress = 512,
            Bit10_ReferenceReached_steadyState = 1024,
            Bit11_ReferenceExceeded_LSPoHSP = 2048,
            Bit12_Reserved = 4096,
            Bit13_Reserved = 8192,
            Bit14_StopImposedByStopKey = 16384,
            Bit15_MotorForwardDirection = 32768,
            /// <summary>
            /// 0x6F keeps bits 0, 1, 2, 3, 5 and 6, the bits that tell the DriveCom states apart.
            /// </summary>
            Mask_DriveCom_3_4_5_6_7 = 0x6F,
            /// <summary>
            /// Bits 5 and 0 give 0x21.
            /// </summary>
            DriveCom_4 = Bit5_NotQuickStop | Bit0_ReadyToSwitchOn,
            DriveCom_5 = Bit5_NotQuickStop | Bit1_SwitchOn | Bit0_ReadyToSwitchOn , 
            /// <summary>
            /// Bits 5, 2, 1 and 0 give 0x27, which differs from DriveCom_5 (0x23) only by
            /// OperationEnabled.
            /// </summary>
            DriveCom_6 = Bit5_NotQuickStop | Bit2_OperationEnabled | Bit1_SwitchOn | Bit0_ReadyToSwitchOn , 
        }
        #endregion
        #region Attribute
        // Attribute that store the TUN parameter reference
        private ParametersManager.Valorizations.Parameters.IParameter TUN_parameter;
        // Attribute that store the TUS parameter reference
        private ParametersManager.Valorizations.Parameters.IParameter TUS_parameter;
        // Attribute that store the TUS parameter value read from devices
        private AutotuneLoop.eAutotuneStates m_CurrentAutotuneState;
        // Attribute that store the device brick
        private readonly DeviceBrick m_DeviceBrick;
        // Attribute that store the system device
        private readonly DeviceBrick m_SystemDevice;
        // Attribute that store the modbus tool serivce
        private ServiceToolsModbus serviceTools;
        //  Attribute iteration number store
        private ushort m_Timer;
        /// <summary>
        /// Returned by AfterRun as the only result element, so the manager shows whatever was last
        /// stored here.
        /// </summary>
        private AutotuneDialogBoxes.ResultDialogBox.eAutotuneMessageError m_MessageResult;
        /// <summary>
        /// Stays at 300 steps unless changed. Each step is one tick of the loop, and the timeout is
        /// counted in ticks.
        /// </summary>
        private int timeOutDelay = TIME_OUT_DELAY;

        //Initialisation des Atributs
        private ParametersManager.Valorizations.Attributes.UInt16Attribute parameterPanelActionAttribute;
        #endregion

        #region Constructors

        /// <summary>
        ///  Constructor Autotune Loop
        /// </summary>
        public AutotuneLoop(RENLAVO.SysDev.Architecture.IDeviceBrick serviceOwner)
            : base("AutotuneLoop", serviceOwner)
        {
            m_DeviceBrick = (DeviceBrick)serviceOwner;
            // The panel and connection attributes belong to the root device, not to the sub-device
            // that owns this service.
            m_SystemDevice = (DeviceBrick)GetRootDevice(m_DeviceBrick);

            serviceTools = new ServiceToolsModbusATV71(SERVICE_ID, m_DeviceBrick);
            
            // This is the same StopConfirm attribute that the manager resets to noAction before
            // starting and sets to askCloseWaitingDialog at the end.
            parameterPanelActionAttribute = (UInt16Attribute)m_SystemDevice.extraDataParametersManager.GetAttribute(STATE_PANEL_ACTION);
        }
        #endregion
        /// <summary>
        /// Method returning the root device
        /// </summary>
        /// <param name="deviceBrick"></param>
        /// <returns></returns>
        public static IDeviceBrick GetRootDevice(DeviceBrick deviceBrick)
        {
            IDeviceBrick currentBrick = deviceBrick;            
            // Also stops when a brick is its own parent, so a self-referencing root cannot cause
            // an endless loop.
            while ((currentBrick.ParentDevice != null) && (currentBrick.ParentDevice != currentBrick))
                currentBrick = currentBrick.ParentDevice;
            return currentBrick;
        }

        #region Overrides
        /// <summary>
        /// Before the loop: connects to the drive and starts the autotune (TUN). When either fails,
        /// the launch error is left in the panel action, which the manager reads, and the loop
        /// does not run.
        /// </summary>
        public override bool BeforeRun(params object[] arguments)
        {
            m_Timer = 0;
            m_CurrentAutotuneState = eAutotuneStates.TUS_AUTOTUNE_TAB;
            m_MessageResult = AutotuneDialogBoxes.ResultDialogBox.eAutotuneMessageError.msgSuccess;
            eAutotuneAction launchError = eAutotuneAction.noAction;
            if (!serviceTools.Connect())
            {
                launchError = eAutotuneAction.msgInitCommError;
            }
            else if (!StartAutotune())
            {
                launchError = eAutotuneAction.msgAutotuneStartError;
                serviceTools.Disconnect();
            }
            if (launchError != eAutotuneAction.noAction)
            {
                parameterPanelActionAttribute.ChangeFrom(this, launchError);
            }
            return launchError == eAutotuneAction.noAction;
        }

        /// <summary>
        /// After execution if the process is interrupted during the <code>AsynchronousServiceLoop.Run(…)</code> method
        /// </summary>
        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            // After a global communication loss, unlocking is tried only when the link is back and
            // the device is still locked, because an unlock over a dead link cannot reach it.
            if (serviceTools.HasGlobalCommunicationLoss)
            {
                bool connected = serviceTools.IsConnected;
                bool locked = serviceTools.DeviceIsLocked;
                if (connected && locked)
                {
                    serviceTools.UnlockDevice();
                }
            }
            else
            {
                serviceTools.UnlockDevice();
            }
            // Always disconnects, whether the run finished, timed out or was cancelled.
            serviceTools.Disconnect();

            // The manager receives this in NotifyAsynchronousServiceExecutionFinished and accepts
            // it only if it is an eAutotuneMessageError.
            return new object[] { m_MessageResult };
        }

        /// <summary>
        ///  Overrides methode DoOneStep
        /// </summary>
        protected override void DoOneStep()
        {
            // m_Timer is a ushort, so a timeout above 65535 steps would wrap before it is reached.
            this.m_Timer++;
            //while ok status is not received after FIRST_STATUS_READ_DELAY seconds
            if (m_Timer > FIRST_STATUS_READ_DELAY)
            {
                // Status is read from the third step on (m_Timer of 3 or more), which gives the
                // drive time to report that tuning has started.
                getAutotuneStatus();

                // With the default of 300, the timeout fires on step 301, after the status read
                // for that same step.
                if (m_Timer > timeOutDelay)
                {
                    m_CurrentAutotuneState = AutotuneLoop.eAutotuneStates.AUTOTUNE_TIMEOUT;
                    m_MessageResult = AutotuneDialogBoxes.ResultDialogBox.eAutotuneMessageError.msgAutotuneTimeout;
                    StopAutotune();
                    // Returning here skips the switch, so the TIMEOUT state never reaches the
                    // default branch.
                    return;
                }

                // Result checking
                switch (m_CurrentAutotuneState)
                {
                    case eAutotuneStates.TUS_AUTOTUNE_PEND:
                    case eAutotuneStates.TUS_AUTOTUNE_TAB:
                        break;
                    case eAutotuneStates.TUS_AUTOTUNE_PROG:
                        // While tuning is in progress, the panel is asked to grey out Cancel,
                        // because a cancel can no longer be honoured.
                        parameterPanelActionAttribute.ChangeFrom(this,
                AutotuneLoop.eAutotuneAction.askGreyTheCancelButton);
                        break;
                    // Stop autotune is finished
                    case AutotuneLoop.eAutotuneStates.TUS_AUTOTUNE_DONE:
                    case AutotuneLoop.eAutotuneStates.TUS_AUTOTUNE_FAIL: /* Disable button by panel and inform user  */
                    // DONE, FAIL and any value outside the enum all end the loop. Only FAIL
                    // overwrites the message; the other states keep the message already stored.
                    default:
                        if (this.m_CurrentAutotuneState == eAutotuneStates.TUS_AUTOTUNE_FAIL)
                            this.m_MessageResult = AutotuneDialogBoxes.ResultDialogBox.eAutotuneMessageError.msgAutotuneFailed;
                        this.Stop();
                        break;
                }
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// To check if the device is VHP , by checking the device reference
        /// </summary>
        /// <returns>TRUE if the device is VHP, FALSE otherwise</returns>
        private Boolean checkIfDriveIsVHP()
        {
            bool returnState = false;
               object driveRef = null;
               // The reference is read only if the C1CT parameter exists. Otherwise driveRef stays
               // null and the drive counts as not VHP.
               ParametersManager.Valorizations.Parameters.IParameter C1CT_param = (ParametersManager.Valorizations.Parameters.IParameter)m_DeviceBrick.ParametersManager.GetElement(PARAMETER_PATH_C1CT);
              if(C1CT_param!=null)
                 driveRef = serviceTools.ReadFunction(C1CT_param);
           
            //For ATV71_HU75 the drive reference value is 84 and for ATV71_HU90 it is 87
            if (driveRef != null)
            {
            int	convertedDriveRef = Convert.ToInt32(driveRef, CultureInfo.InvariantCulture);

                // Only the codes 87 and 119 are treated as VHP; every other value keeps the
                // default timeout.
                if (convertedDriveRef == 87 || convertedDriveRef == 119)
                {
                    returnState = true;
                }
            }
            return returnState;
           
        }

        /// <summary>
        /// Method to launch autotune 
        /// </summary>
        /// <returns>TRUE if the command is send to the DT</returns>
        private Boolean StartAutotune()
        {
            return sendAutotuneCommand(TUN_VALUE_START);
        }

        /// <summary>
        /// Method to stop autotune
        /// </summary>
        /// <returns>TRUE if the command is send to the DT if not already send before </returns>
        private Boolean StopAutotune()
        {
            bool result = false;
            // The stop command is sent only when the drive is not in progress, failed or done. In
            // those three states nothing is sent, the loop is not stopped here, and the result is
            // false.
            if (m_CurrentAutotuneState != AutotuneLoop.eAutotuneStates.TUS_AUTOTUNE_PROG &&
                m_CurrentAutotuneState != AutotuneLoop.eAutotuneStates.TUS_AUTOTUNE_FAIL &&
                m_CurrentAutotuneState != AutotuneLoop.eAutotuneStates.TUS_AUTOTUNE_DONE)
            {
                result = sendAutotuneCommand(TUN_VALUE_STOP);
                // Stopping the loop here ends polling right after the stop command, whatever the
                // write returned.
                this.Stop();
            }
            return result;
        }

        /// <summary>
        /// Method for getting the status from device ( TUS and connexion status)
        /// </summary>
        private void getAutotuneStatus()
        {
            // Check Connexion status,DT should be disturbed if not already returns with invalid value.
            IAttribute connexionStatus = m_SystemDevice.extraDataParametersManager.GetAttribute(CONNEXION_STATUS_PATH);
            IAttribute synchronizedState = m_SystemDevice.extraDataParametersManager.GetAttribute(SYNCHRONIZED_PATH);

            // A DISTURBED connection ends the run as failed without reading TUS, so a stale or
            // invalid value cannot be taken as a result.
            if (null != connexionStatus
                && connexionStatus.AsString().Equals("DISTURBED"))
            {
               
                  m_CurrentAutotuneState = eAutotuneStates.TUS_AUTOTUNE_FAIL;
                  m_MessageResult = ResultDialogBox.eAutotuneMessageError.msgAutotuneFailed;
                  StopAutotune();
                  return;

               
            }

            // If the upload returns null or the value does not parse, the previous state is kept
            // and the next step repeats the read.
            TUS_parameter = (ParametersManager.Valorizations.Parameters.IParameter)m_DeviceBrick.ParametersManager.GetElement(PARAMETER_PATH_TUS);
            string strValueTUS = serviceTools.UploadParameterValueAsString(this.TUS_parameter);
            ushort conversionResult;
            if (strValueTUS != null)
            {
                // Any number that parses is cast straight to the enum, so an undefined code falls
                // to the default branch of DoOneStep and ends the loop.
                if (ushort.TryParse(strValueTUS, out conversionResult))
                    m_CurrentAutotuneState = (AutotuneLoop.eAutotuneStates)conversionResult;
            }
        }

        /// <summary>
        /// To send the TUN command
        /// </summary>
        /// <param name="command">Two values possible for TUN value (start or stop autotune)</param>
        /// <returns>TRUE if there is no exception</returns>
        private bool sendAutotuneCommand(ushort command)
        {
            TUN_parameter = (ParametersManager.Valorizations.Parameters.IParameter)m_DeviceBrick.ParametersManager.GetElement(PARAMETER_PATH_TUN);
            return serviceTools.WriteFunction(TUN_parameter, command);
        }
        #endregion

        #region Interface implementation
        /// <summary>
        /// Notification callback of data change
        /// </summary>
        /// <param name="objectId">ObjectId of IOM</param>
        /// <param name="newValue">New value</param>
        public void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            // Only a true value counts as a cancel. The value is cast to bool, so a non-bool value
            // would throw.
            if (null != newValue && (bool)newValue)
            {
                // Do the last read of the status and exit the autotune process
                getAutotuneStatus();
                // The state is read once more before StopAutotune, so the stop is skipped if
                // tuning is already in progress or finished, yet the cancel message is still
                // stored.
                this.m_MessageResult = AutotuneDialogBoxes.ResultDialogBox.eAutotuneMessageError.msgCancelByUser;
                StopAutotune();
            }
        }
        #endregion
    }
}
