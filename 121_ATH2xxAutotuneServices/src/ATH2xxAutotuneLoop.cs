using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using ATH2xxDriveV1DeviceServices.Common;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using Enum = ParametersManager.Valorizations.Attributes.Enum;

namespace ATH2xxAutotuneServices
{
    [DefaultService(true)]
    public class ATH2xxAutotuneLoop : AsynchronousServiceLoop
    {
        #region Constructor

        public ATH2xxAutotuneLoop(IDeviceBrick serviceOwner)
            : base("ATH2xxAutotuneLoop", serviceOwner)
        {
            // Both fields stay null when the owner is not a DeviceBrick.
            DeviceBrick deviceBrick = serviceOwner as DeviceBrick;
            if (deviceBrick != null)
            {
                this.deviceBrick = deviceBrick;
            }
            if (deviceBrick != null)
            {
                this.systemDevice = GetRootDevice(deviceBrick) as DeviceBrick;
                iocConnection = new IOCConnection(deviceBrick, deviceBrick.ProtocolsManager);
            }
        }

        #endregion

        /************* Attributes *************/
        #region Attributes
        private readonly DeviceBrick deviceBrick;

        private readonly DeviceBrick systemDevice ;

        #region const strings

        private ushort _timer;

        /// <summary>
        /// Counted in loop steps. With the 1000 ms wait set in BeforeRun this is about 180 seconds,
        /// and the timeout fires on the 181st step because the check is ++_timer &gt; 180.
        /// </summary>
        private const int TimeOutDelay = 180;
        private byte _status;
        private const string ReadObjectCommunicationServiceId = "IocReadObject";
        private const string ParameterPathTun = "MDL#DeviceParameters|CFG#RAM|PRM#TUN";
        private const string _PHSParamterPath = "MDL#DeviceParameters|CFG#RAM|PRM#PHS";
        public enum autotuneStates
        {
            TUS_AUTOTUNE_TAB = 0,
            TUS_AUTOTUNE_PEND = 1,
            TUS_AUTOTUNE_PROG = 2,
            TUS_AUTOTUNE_FAIL = 3,
            TUS_AUTOTUNE_DONE = 4,
            TUS_AUTOTUNE_STRD = 5,
            TUS_AUTOTUNE_CUS  = 6,
            /// <summary>
            /// This value is set only by the loop on timeout and is never read from the drive.
            /// </summary>
            AUTOTUNE_TIMEOUT = 100
        }  
        private IParameter _tunParameter;
        public const byte DestinationAddress = 1;
        private const byte NbObject = 1;
        public const byte PortId = 0;
        private const byte TotalObjectsSize = 2;
        private const string ReadPassActionId = "ReadTUSOnline";
        private const ushort TunValueStart = 1;
        private const ushort TunValueStop = 0;
        private const string ModelPath = "ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string WriteParamSynchroServiceId = "WriteSynchronizedParameter";
        private ParametersManagerBrick pmBrick;
        private const string AttributeValue = "Value";
        protected const string SynchronizedAttributeParametersManagerPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string MPTSValuePath = "MDL#Environment|CFG#MotorReferenceMapping|PRM#MPTS|ATB#value";
        protected const string SynchronizedAttributeEnumYesId = "YES";
        protected const byte deviceAddress = 1;
        protected readonly IOCConnection iocConnection;
        #endregion 
                
        private autotuneStates m_CurrentAutotuneState;

        private FunctionsManagerBrick functionManager;
        private const string cFunctionManagerBrickPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";
        #endregion

        /************* Methods *************/
        #region Methods
        /// <summary>
        /// Returns the root device of a device
        /// </summary>
        protected IDeviceBrick GetRootDevice(DeviceBrick deviceBrick_m)
        {
            IDeviceBrick root = deviceBrick_m;

            // Stops at a device that is its own parent as well as at a null parent, so a
            // self-referencing root does not loop forever.
            while (root.ParentDevice != null && root.ParentDevice != root)
            {
                root = root.ParentDevice;
            }

            return root;
        }

        /// <summary>
        /// Use to launch processes before a DoRun or DoStep call. <see cref="AsynchronousService.BeforeRun"/>
        /// </summary>

        public override bool BeforeRun(params object[] arguments)
        {
            bool run = false;
            // Both are resolved on every run, before the connection check.
            pmBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(ModelPath);
            functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, kernel.DomainId));
            // running this service is allowed only if the module is connected
            if (IsConnected())
            {
                // The lock is held for the whole run and released in AfterRun. The start command
                // follows, and the wait time is set so that each DoOneStep polls once per second.
                systemDevice.ProtocolsManager.LockProtocol();
                StartAutotune();
                // Set an appropriate frequency for the service loop
                ChangeWaitTime(1000);
                run = true;
            }
            else
            {
                // When not connected, the loop is stopped before it starts and false is returned.
                Stop();
            }

            return run;
        }

        /// <summary>
        /// Method called by the service when a DoRun is finished to enable the post process its treatment (if required)
        /// This finalizes the execution of the service and frees the service from any user            
        /// </summary>
        /// <param name="interupted">true: Service DoRun has been interrupted by an exception</param>
       public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            string motor = null;
            IAttribute attribute = systemDevice.ExtraDataParametersManager.GetAttribute(MPTSValuePath);
            if (attribute != null)
            {
                // motor stays null when the MPTS attribute is missing.
                motor = attribute.AsString();
            }

            // Load the Config file
            string configFilePath = kernel.GetFullAbsoluteDataPath(null, Properties.Settings.Default.MotorReferenceConfigurationFilePath);
            string configSchemaPath = kernel.GetFullAbsoluteDataPath(null, Properties.Settings.Default.MotorReferenceSchemaFilePath);

            string[] extractedFile = new string[2];

            // If the platform contains a zipped datafolder
            if (kernel != null && kernel.FilesManager.DataFolderZipped)
            {
                // Copy the file(s) in ISolatedStorage package
                extractedFile = kernel.FilesManager.ExtractFileToIsoLatedStorage(configFilePath);
                configFilePath = extractedFile[0];
            }

            try
            {
            if (!File.Exists(configFilePath))
            {
                kernel.ServicesManager.NotifyError(ErrorLevel.Handled, string.Format(CultureInfo.CurrentCulture, Properties.Resources.MotorReferenceMappingConfigMissing, configFilePath));
            }
           
            else
            using (StreamReader sr = new StreamReader(configFilePath, Encoding.UTF8))
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.Schemas.Add(Properties.Settings.Default.DefaultSchemaNamespace, configSchemaPath);
                // Schema validation is on, so a file that breaks the schema throws while the
                // XPathDocument is built.
                settings.ValidationType = ValidationType.Schema;
                // Load the XML file in the memory
                using (XmlReader reader = XmlReader.Create(sr, settings))
                {
                    XPathDocument docNav = new XPathDocument(reader);
                    XPathNavigator nav = docNav.CreateNavigator();
                    XmlNamespaceManager bibNamespaceManager = new XmlNamespaceManager(nav.NameTable);
                    bibNamespaceManager.AddNamespace("sch", Properties.Settings.Default.DefaultSchemaNamespace);

                    // The MPTS string goes into the predicate as a quoted literal. When no MotorReference
                    // matches, phsnode is null and PHS is neither changed nor written.
                    XPathNavigator phsnode = nav.SelectSingleNode("/sch:DriveReferenceList/sch:DriveReference/sch:MotorReference[@MPTSValue='" + motor + "']/sch:Parameter[@mnemo='PHS']/@value", bibNamespaceManager);
                    
                    if (phsnode != null)
                    {
                        // Pass the Value to the PHS
                        IParameter phsParam = pmBrick.parameterManagerPort.GetElement(_PHSParamterPath) as IParameter;
                        if (phsParam != null)
                        {
                            phsParam.GetAttribute(AttributeValue)
                                .ChangeFrom(this, phsnode.Value);
                            WritePHSParameterOnline(phsParam);
                        }
                    }
                }
            }

            }
            finally
            {
                // This release pairs with the LockProtocol taken in BeforeRun.
                systemDevice.ProtocolsManager.ReleaseProtocolLock();
            }
            _status = (byte)(m_CurrentAutotuneState);
            // Index 1 carries the final state as a byte. The manager treats only TUS_AUTOTUNE_DONE
            // (4) as success, and AUTOTUNE_TIMEOUT (100) fits in a byte.
            return new object[] { true, _status };
        }


        /// <summary>
        /// called by the service after its loop is active, cyclically executed every "waitTime" ms. <see cref="AsynchronousService.OnDoStep"/>
        /// </summary>
        protected override void DoOneStep()
        {
            //Reading the ID status of process and updating the TUSStatus
            GetAutotuneStatus();

            //Checking the timeout (one step per second)
            if(++_timer>TimeOutDelay)
            {
                //Indicating the timeout state (_timeout) and stop the autotune
                m_CurrentAutotuneState = ATH2xxAutotuneLoop.autotuneStates.AUTOTUNE_TIMEOUT;                
                // The state must be set to AUTOTUNE_TIMEOUT before this call. StopAutotune only
                // sends the stop command and stops the loop when the state is not PROG, FAIL or
                // DONE, so a PROG state left here would keep the loop running.
                StopAutotune();
                return;
            }

            //Stop the loop to end the procedure when the process is Done, Failed, or neither in progress, pending nor at its initial state
            if (m_CurrentAutotuneState == ATH2xxAutotuneLoop.autotuneStates.TUS_AUTOTUNE_DONE ||
                m_CurrentAutotuneState == ATH2xxAutotuneLoop.autotuneStates.TUS_AUTOTUNE_FAIL ||
                (!(m_CurrentAutotuneState == ATH2xxAutotuneLoop.autotuneStates.TUS_AUTOTUNE_PROG) &&
                 !(m_CurrentAutotuneState == ATH2xxAutotuneLoop.autotuneStates.TUS_AUTOTUNE_PEND) &&
                 !(m_CurrentAutotuneState == ATH2xxAutotuneLoop.autotuneStates.TUS_AUTOTUNE_TAB)))
            {
                // Any state other than TAB, PEND or PROG ends the loop. That includes STRD, CUS
                // and register values that have no named member.
                Stop();
                return;
            }
        }

        /// <summary>
        /// Checks whether the sytsem (root) device is connected and returns the connection result.
        /// </summary>
        /// <returns>True if the module is connected, else False</returns>
        public bool IsConnected()
        {
            // True only when the Synchronized attribute reads exactly "YES".
            return ((Enum.EnumAttribute<uint>)systemDevice.ExtraDataParametersManager
                .GetAttribute(SynchronizedAttributeParametersManagerPath)).AsString().Equals(SynchronizedAttributeEnumYesId);

        }

        /// <summary>
        /// This method starts the process by using the writting function SendAutotuneCommand()
        /// </summary>
        private void StartAutotune()
        {
            SendAutotuneCommand(TunValueStart);
            // Reset after the start command so the timeout counts from the start.
            _timer = 0;

        }

        /// <summary>
        /// This method writes the TUN parameter to update the TUN value online
        /// </summary>
        /// <returns>Write result</returns>
        private bool SendAutotuneCommand(ushort command)
        {
            return WriteAutotuneParameterOnline(9608, command,"WriteTUN");
        }

        /// <summary>
        /// Update the value of the TUN parameter
        /// </summary>
        protected void WriteTusParamOffline(ushort valueToWrite)
        {
            this._tunParameter = pmBrick.parameterManagerPort.GetElement(ParameterPathTun) as IParameter;

            if (_tunParameter != null)
            {
                // Stored as short; 0 and 1, the only values sent here, are unchanged by the cast.
                _tunParameter.GetAttribute(AttributeValue).ChangeFrom(this, (short)valueToWrite);
            }

        }
        public bool WriteAutotuneParameterOnline(uint paramAddress, ushort valueToWrite, string ActionId)
        {
            IDeviceBrick device = null;
            bool result = false;

            // The local TUN value is set first, because that parameter object is what the
            // synchronized write sends.
            WriteTusParamOffline(valueToWrite);

            // The first subdevice offering the synchronized write service is used. With none,
            // nothing is sent and false is returned.
            foreach (IDeviceBrick subdevice in systemDevice.SubDevices.Values)
            {
                if (subdevice.SynchronousServiceExists(WriteParamSynchroServiceId))
                {
                    device = subdevice;
                    break;
                }
            }
            if (device != null)
            {
                object[] resultService =
                kernel.ServicesManager.ExecuteInternalService(WriteParamSynchroServiceId, device,
                                        _tunParameter);
                // True only when the service answers with a bool true in the first slot; a null,
                // empty or non-bool answer gives false.
                if (resultService != null && resultService.Length > 0 && resultService[0].GetType() == typeof(bool) && (bool)resultService[0])
                {
                    result = (bool)resultService[0];
                }
            }
        return result;
        }

        /// <summary>
        /// Returns the Least significant byte of a short type code
        /// </summary>
        public static byte GetLeastSignificantByte(ushort code)
        {
            // Example: 0x1234 gives 0x34.
            return (byte)(code & 0X00FF);
        }

        /// <summary>
        /// Returns the Most significant byte of a short type code
        /// </summary>
        public static byte GetMostSignificantByte(ushort code)
        {
            // Example: 0x1234 gives 0x12.
            return (byte)((byte)(code >> 8) & 0x00FF);
        }

        /// <summary>
        /// This method stops the process by updating the TUN parameter with the Autotune sending 0.
        /// </summary>
        /// <returns>Write result</returns>
        private bool StopAutotune()
        {
            bool result = false;

            // stop the process in case the procces is not progressing, failed or done
            if (m_CurrentAutotuneState != ATH2xxAutotuneLoop.autotuneStates.TUS_AUTOTUNE_PROG &&
                m_CurrentAutotuneState != ATH2xxAutotuneLoop.autotuneStates.TUS_AUTOTUNE_FAIL && m_CurrentAutotuneState != ATH2xxAutotuneLoop.autotuneStates.TUS_AUTOTUNE_DONE)
            {
                // Sends 0 to TUN and ends the loop. In PROG, FAIL or DONE neither happens and
                // false is returned.
                result = SendAutotuneCommand(TunValueStop);
                Stop();
            }

            return result;
        }

        /// <summary>
        /// Constructs a ushort value from a byte array
        /// </summary>
        public static int ConvertToInt(byte[] inTwoByteData)
        {
            byte highByte = inTwoByteData[0];
            int lowByte = inTwoByteData[1];
            // Byte 0 is taken as the high byte, so {0x12, 0x34} gives 0x1234 = 4660. An array
            // shorter than two bytes throws.
            return (highByte << 8) + lowByte;
        }

        //The method returns the value of parameter available in TUS 
        public ushort ReadTusStatusOnline(uint paramAddress)
        {
            ushort result = 0;
            object[] resultService = null;

            // If the lock cannot be taken, no read is made and 0 is returned. Once taken, it is
            // released in finally even if the read throws.
            if (systemDevice.ProtocolsManager.LockProtocol())
            {
                try
                {
                    resultService = this.systemDevice.ProtocolsManager.ExecuteCommunicationService(
                        ReadObjectCommunicationServiceId, paramAddress,
                        deviceAddress, TotalObjectsSize,
                        NbObject, PortId, ReadPassActionId);
                }
                finally
                {
                    systemDevice.ProtocolsManager.ReleaseProtocolLock();
                }
            }
            

            // Only a successful answer carrying a byte array is decoded; anything else leaves the
            // result at 0.
            if (resultService != null && (resultService.Length > 1) &&
                resultService[1] is byte[] && (bool)resultService[0])
            {
                result = (ushort)ConvertToInt((byte[])resultService[1]);
            }
            return result;
        }

        private void WritePHSParameterOnline(IParameter phsParameter)
        {
            string actionId = "WriteParameter";
            bool status;

            ushort nValue = 0;
            // A value that is not a whole number from 0 to 65535 is skipped: nothing is written
            // and no error is shown.
            if (UInt16.TryParse(phsParameter.GetAttribute(AttributeValue)
                .AsObject().ToString(), out nValue))
            {
                byte[] value = BitConverter.GetBytes(nValue);

                // On a little-endian machine GetBytes puts the low byte first; reversing sends the
                // high byte first, so 300 (0x012C) becomes {0x01, 0x2C}.
                Array.Reverse(value);

                ushort SubIndex = (ushort)phsParameter.GetAttribute("mbAddress").AsObject();
                object[] result = null;
                if (systemDevice.ProtocolsManager.LockProtocol())
                {
                    try
                    {
                        result = this.systemDevice.ProtocolsManager.ExecuteCommunicationService("IocWriteObject", (uint)SubIndex,
                            NbObject, value, deviceAddress, PortId, actionId);
                    }
                    finally
                    {
                        systemDevice.ProtocolsManager.ReleaseProtocolLock();
                    }
                }
                // A false status opens the Error1010 panel. The PHS value already set in the
                // parameter model is kept.
                status = iocConnection.CheckError(result, "Write parameter at " + SubIndex.ToString() + " failed");
                if (!status)
                {
                    // If any link in this chain is missing, the dialog still opens, with a null
                    // argument.
                    IAttribute calPolicySupported = deviceBrick?.ParentDevice?.ParametersManager?.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_IsCALPolicySupported");
                    functionManager?.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", "Error1010", calPolicySupported?.AsString());
                }
            }
        }

        private void GetAutotuneStatus()
        {
            //Updating the autotune status only if the module is connected
            if (IsConnected())
            {
                //Reading the current TUS status
                ushort motionControlRegisterValue = ReadTusStatusOnline(9609);
                // The cast accepts any ushort. A failed read returns 0, which reads as
                // TUS_AUTOTUNE_TAB, so polling continues until the timeout.
                m_CurrentAutotuneState = (ATH2xxAutotuneLoop.autotuneStates)(motionControlRegisterValue);
            }
            else
            {
                // Stop the loop if the module is not connected anymore (external disconnection)
                Stop();
            }
        }

        #endregion
    }
}
