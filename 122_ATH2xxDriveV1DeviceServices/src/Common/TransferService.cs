/*
 * Abstract base for synchronous services that move configuration files and parameter values
 * between this application and a drive through the protocols manager. BeforeExecute does its setup
 * once per instance. It caches RAM-configuration parameters, groups and three scope lookup tables
 * from the device's parameter model, builds the XML document reused by OnProgress events, and
 * fetches the function manager used for error dialogs. Subclasses then use Connect and Disconnect,
 * which move a shared connection-status attribute around the IOCConnection calls, and the helpers
 * for opening, listing, uploading, downloading and closing files and for reading and writing
 * parameters. Most helpers wrap each communication-service call between LockProtocol and
 * ReleaseProtocolLock, and report failures through iocConnection.CheckError or AppendError, some
 * also through an error dialog.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ParametersManager.Valorizations.Model;
using RENLAVO.SysDev.Architecture;
using System.Xml;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Attributes;
using DD.FM.Architecture;
using System.ComponentModel;
using ATH2xxDriveV1DeviceServices.Upload;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations;
using System.Collections;
using ArchitectureLayer.Services;

using RENLAVO.ProtMgr.Architecture;
namespace ATH2xxDriveV1DeviceServices.Common
{
    /// <summary>
    /// Derived services call the protected helpers below only after BeforeExecute has run, because
    /// the parameter fields, progress document and function manager are filled in there rather than
    /// in the constructor.
    /// </summary>
    public abstract class TransferService : SynchronousService
    {
        #region Constant and private data members definition

        /// <summary>
        /// Name of the function-manager operation used for bordered dialogs; DisplayModalDialogBox
        /// calls that method directly instead of going through this name.
        /// </summary>
        private const string _FunctionNameDisplayComplexDialogBox = "DisplayComplexDialogBox";
        /// <summary>
        /// Format string with two placeholders, filled by a caller with two identifying values when
        /// no function-manager brick can be found.
        /// </summary>
        private const string _ErrorMsgCanNotGetAFunctionsManagerBrick = "{0}-{1} : can not get a functions manager brick";
        
        //OnProgress event parameters
        private const string TITLE_ATTRIBUTE_NAME = "title";
        /// <summary>
        /// Attribute names on the OnProgress element, created once in InitializeParameters and
        /// rewritten on every NotifyProgress call.
        /// </summary>
        private const string PERCENT_ATTRIBUTE_NAME = "percent";

        //For NonCOnsecutive_read, optimized value to minimize mb exchanges.
        private const int READ_NON_CONSECUTIVE_NBER_PARAM_MAX = 24;
        /// <summary>
        /// Communication service name kept alongside the read helpers; the reads below use
        /// "NonConsecutiveRead" and the write uses "IocWriteObject".
        /// </summary>
        private const string _ReadObjectCommunicationServiceId = "IocReadObject";

        #endregion

        #region Protected fields

        #region DeviceBrick

        /// <summary>
        /// Device model from DD parameters manager
        /// </summary>
        protected IModel deviceModel;

        /// <summary>
        /// The managed device (distant terminal)
        /// </summary>
        protected readonly IDeviceBrick deviceBrick;

        /// <summary>
        /// The root system device (communication gate)
        /// </summary>
        protected readonly IDeviceBrick systemDeviceBrick;

        /// <summary>
        /// Built in the constructor from deviceBrick and protocolsManager; Connect, Disconnect,
        /// CheckError and AppendError all go through this one instance.
        /// </summary>
        protected readonly IOCConnection iocConnection;

        /// <summary>
        /// Taken from deviceBrick in the constructor and used for every lock, communication service
        /// and physical request in this class.
        /// </summary>
        protected readonly IProtocolsManagerPort protocolsManager;

        #endregion

        /// <summary>
        /// Local address : address of the communication module
        /// </summary>
        protected byte localAddress;

        /// <summary>
        /// The device address
        /// </summary>
        protected const byte deviceAddress = 1;

        /// <summary>
        /// Connection status attribute
        /// </summary>
        private IAttribute connectionStatus;

        /// <summary>
        /// Holds the last IsPS3Fdt attribute found by IsSoMoveContainer; a later lookup that finds
        /// nothing leaves the previous value in place.
        /// </summary>
        private IAttribute isPS3FDTAttribute;

        //Property OnProgress
        private XmlElement onProgressElement; 
        /// <summary>
        /// Single document whose root OnProgress element carries the title and percent attributes;
        /// its InnerXml is sent as the event payload, so the attributes must exist before
        /// NotifyProgress runs.
        /// </summary>
        private XmlDocument progressDocument;

        /// <summary>
        /// component resource manager
        /// </summary>
        protected readonly ComponentResourceManager resources;

        #endregion

        #region Public constants

        /// <summary>
        /// Choice returned by the function manager
        /// </summary>
        public const int _UserChoiceIndex = 0;

        #region ConfigurationParameters index

        /// <summary>
        /// Configuration data types
        /// </summary>
        public enum CONFID
        {
            /// <summary>
            /// The numeric values match the fourth byte of a file id, which lets GetFileConfId cast
            /// that byte straight to this enum.
            /// </summary>
            RAM = 0,
            CONF0 = 1,
            CONF1 = 2,
            CONF2 = 3
        }
        #endregion

        /// <summary>
        /// Configuration-mode parameters read from the RAM configuration; IsInOneConffMode compares
        /// their Value attributes as strings.
        /// </summary>
        protected IParameter chmParam;
        protected IParameter cnf1Param;
        protected IParameter cnf2Param;
        protected IParameter cgtyParam;
        protected IParameter cnfsParam;

        /// <summary>
        /// Both stay null when the ConfDownload configuration or its DownloadStatus parameter is
        /// absent, so users must check for null.
        /// </summary>
        protected IParameter downloadParameter;
        protected IAttribute downLoadInProgress;

        /// <summary>
        /// RAM-configuration parameters looked up by id in InitializeParameters; any of them is
        /// null when the RAM configuration has no parameter with that id.
        /// </summary>
        protected IParameter fc1lParameter;
        protected IParameter fc2lParameter;
        protected IParameter fc3lParameter;
        protected IParameter fc4lParameter;
        protected IParameter sc1lParameter;
        protected IParameter sc2lParameter;
        protected IParameter sc3lParameter;
        protected IParameter sc4lParameter;
        protected IParameter fctlParameter;
        protected IParameter sctlParameter;
        protected IParameter ftdyParameter;
        protected IParameter ftbaParameter;
        protected IParameter stbaParameter;
        protected IParameter ftflParameter;
        protected IParameter fstsParameter;
        protected IParameter fms1Parameter;
        protected IParameter fms2Parameter;
        protected IParameter fvl1Parameter;
        protected IParameter fvl2Parameter;
        protected IParameter foptParameter;
        protected IParameter fv1lParameter;
        protected IParameter fv2lParameter;
        protected IParameter fv3lParameter;
        protected IParameter fcmdParameter;
        protected IParameter bnsParameter;
        
             #endregion

        #region Groups

        /// <summary>
        /// Groups from the device model; each is null when the model has no group of that name.
        /// </summary>
        protected IGroup fastChannelsGroup;
        protected IGroup fastTriggersGroup;
        protected IGroup fastCapturedDatasGroup;
        /// <summary>
        /// Scope lookup tables keyed by the device-side raw value and giving the displayed value,
        /// filled from the FastRates, FastTriggerDelay and FastTriggerFilter subgroups.
        /// SortedDictionary keeps the keys in ascending raw-value order.
        /// </summary>
        protected SortedDictionary<int, double> samplingRateValues = new SortedDictionary<int, double>();
        protected SortedDictionary<int, double> samplingDelayValues = new SortedDictionary<int, double>();
        protected SortedDictionary<int, double> samplingFilterValues = new SortedDictionary<int, double>();
        
    
        #endregion

        /// <summary>
        /// Scratch fields shared by the three parsing loops in InitializeParameters; they carry the
        /// last parsed value and raw value from one attribute to the next within a subgroup.
        /// </summary>
        private double value;
        private int rawValue;
        private String valueString;
        private String rawValueString;
        
        #region DD parameters

        /// <summary>
        /// RAM configuration of the DeviceParameters model, source of every per-parameter field
        /// above.
        /// </summary>
        private IConfiguration ramConf;

        #endregion DD parameters

        #region Services ID

        /// <summary>
        /// Connect from off line project (home to run page)
        /// </summary>
        protected const String CONNECT_FROM_OFFLINE_PROJECT = "ConnectToDevice";

        /// <summary>
        /// Connect from home page
        /// </summary>
        protected const String CONNECT_FROM_HOME_PAGE = "CreateProjectOnlineAction";

        /// <summary>
        /// Load values from device
        /// </summary>
        protected const String LOAD_FROM_DEVICE = "LoadValuesFromDevice";

        /// <summary>
        /// Store values to device
        /// </summary>
        protected const String STORE_TO_DEVICE = "StoreValuesToDevice";

        #endregion

        #region Orcade mono : protected fields

        /// <summary>
        /// Connection State
        /// </summary>
        protected IAttribute Connected;

        /// <summary>
        /// Must be set by a derived class before UploadFile takes the physical-request path, which
        /// passes its first element as the connection argument.
        /// </summary>
        protected Object[] ConnectionId;

        ///<summary>
        /// Connected device type (currently unknown) 
        /// </summary>
        protected const string MODBUS_SL_ID = "59629a40-285f-11db-a98b-0800200c9a66";


        #endregion Orcade mono : protected fields

        #region Protected data members

        /// <summary>
        /// UNITS configuration of the device model, or null when the model has none.
        /// </summary>
        protected IConfiguration unitConfiguration;

        /// <summary>
        /// Drive_IsStandardMode attribute taken from the Topology model of the root system device
        /// at the end of InitializeParameters.
        /// </summary>
        protected IAttribute isStandardMode;

        /// <summary>
        /// Guards BeforeExecute so that parameter lookup, table filling and the function-manager
        /// fetch happen only on the first call.
        /// </summary>
        private Boolean isInitializedBeforeExecute;

        /// <summary>
        /// Fetched by path in BeforeExecute; every error-dialog call checks it for null, so when it
        /// is missing, errors are only recorded on the connection.
        /// </summary>
        private FunctionsManagerBrick functionManager;
        /// <summary>
        /// The single placeholder is filled with kernel.DomainId to build the element path of the
        /// user-functions brick.
        /// </summary>
        private const string cFunctionManagerBrickPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";
        
        #endregion

        #region Constructors

        /// <summary>
        /// The order matters: protocolsManager is read from the owner, the root device is found by
        /// walking parents, and then IOCConnection is built from the owner and protocols manager.
        /// </summary>
        protected TransferService(String serviceId, IDeviceBrick serviceOwner)
            : base(serviceId, serviceOwner)
        {
            this.deviceBrick = serviceOwner;
            this.protocolsManager = deviceBrick.ProtocolsManager;
            if (this.deviceBrick != null)
            {
                this.systemDeviceBrick = GetRootDevice(this.deviceBrick);
            }

            this.iocConnection = new IOCConnection(this.deviceBrick, this.protocolsManager);

            resources = new ComponentResourceManager(typeof(Properties.Resources));

            this.isInitializedBeforeExecute = false;
        }

        /// <summary>
        /// On the first call this loads the parameter model, fetches the function manager and
        /// returns the base result. Every later call returns true without calling the base again.
        /// </summary>
        public override bool BeforeExecute()
        {
            bool result = true;
            if (!this.isInitializedBeforeExecute)
            {
                // Parameters are loaded before base.BeforeExecute, so the fields are already
                // filled whatever the base implementation does.
                this.InitializeParameters();

                this.functionManager = this.kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(String.Format(cFunctionManagerBrickPath, this.kernel.DomainId));

                result = base.BeforeExecute();
                     
                this.isInitializedBeforeExecute = true;
            }

            return result;
        }

        /// <summary>
        /// Looks up the DeviceParameters model and caches its RAM parameters, groups and scope
        /// tables, then always builds the progress document and reads the standard-mode attribute.
        /// When the device has no parameters manager or no model, only those two last steps run.
        /// </summary>
        private void InitializeParameters()
        {
            if (deviceBrick.ParametersManager != null)
            {
                deviceModel = deviceBrick.ParametersManager.GetModel("DeviceParameters");

                if (deviceModel != null)
                {
                    ramConf = deviceModel.GetConfiguration("RAM");

                    // Parameter ids are looked up by exact name; a missing id leaves the matching
                    // field null without raising an error here.
                    chmParam = ramConf.GetParameter("CHM");
                    cnf1Param = ramConf.GetParameter("CNF1");
                    cnf2Param = ramConf.GetParameter("CNF2");
                    cgtyParam = ramConf.GetParameter("CGTY");
                    cnfsParam = ramConf.GetParameter("CNFS");

                    bnsParameter = ramConf.GetParameter("BNS");

                    fc1lParameter = ramConf.GetParameter("FC1L");
                    fc2lParameter = ramConf.GetParameter("FC2L");
                    fc3lParameter = ramConf.GetParameter("FC3L");
                    fc4lParameter = ramConf.GetParameter("FC4L");

                    sc1lParameter = ramConf.GetParameter("SC1L");
                    sc2lParameter = ramConf.GetParameter("SC2L");
                    sc3lParameter = ramConf.GetParameter("SC3L");
                    sc4lParameter = ramConf.GetParameter("SC4L");

                    fctlParameter = ramConf.GetParameter("FCTL");
                    sctlParameter = ramConf.GetParameter("SCTL");

                    ftdyParameter = ramConf.GetParameter("FTDY");
                    ftbaParameter = ramConf.GetParameter("FTBA");
                    stbaParameter = ramConf.GetParameter("STBA");

                    ftflParameter = ramConf.GetParameter("FTFL");
                    fstsParameter = ramConf.GetParameter("FSTS");

                    fms1Parameter = ramConf.GetParameter("FMS1");
                    fms2Parameter = ramConf.GetParameter("FMS2");

                    fvl1Parameter = ramConf.GetParameter("FVL1");
                    fvl2Parameter = ramConf.GetParameter("FVL2");

                    foptParameter = ramConf.GetParameter("FOPT");

                    fv1lParameter = ramConf.GetParameter("FV1L");
                    fv2lParameter = ramConf.GetParameter("FV2L");
                    fv3lParameter = ramConf.GetParameter("FV3L");

                    fcmdParameter = ramConf.GetParameter("FCMD");

                    fastChannelsGroup = deviceModel.GetGroup("FastSupportedChannelParameters");
                    fastTriggersGroup = deviceModel.GetGroup("FastSupportedTriggerParameters");
                    fastCapturedDatasGroup = deviceModel.GetGroup("FastSupportedCaptureDataParameters");

                    unitConfiguration = deviceModel.GetConfiguration("UNITS");

                    IConfiguration configuration = deviceModel.GetConfiguration("ConfDownload");
                    if (configuration != null)
                    {
                        downloadParameter = configuration.GetParameter("DownloadStatus");
                        if (downloadParameter != null)
                        {
                            downLoadInProgress = downloadParameter.GetAttribute("Value");
                        }
                    }

                    // The three scope tables are filled only when the model contains a Scope
                    // group.
                    if (deviceModel.GetGroup("Scope") != null)
                    {
                        // For each subgroup, the pair is added once both ScopeValue and
                        // ScopeRawValue have been seen, whatever their order. For example, a
                        // subgroup with ScopeRawValue "3" and ScopeValue "12.5" adds 3 → 12.5.
                        foreach (IGroup groupRate in deviceModel.GetGroup("FastRates").GetSubgroups())
                        {
                            // Both strings are reset per subgroup so that a subgroup lacking one
                            // of the two attributes adds nothing, instead of pairing with a value
                            // left over from the previous subgroup.
                            valueString = null;
                            rawValueString = null;
                            foreach (KeyValuePair<String, IExtendedAttribute> pair in groupRate.GetAttributes())
                            {
                                if (pair.Key.Equals("ScopeValue"))
                                {
                                    valueString = pair.Value.AsString();
                                    // Double.Parse uses the invariant culture, so the model text
                                    // uses a period as the decimal separator on every machine.
                                    value = Double.Parse(valueString, CultureInfo.InvariantCulture);
                                }
                                if (pair.Key.Equals("ScopeRawValue"))
                                {
                                    rawValueString = pair.Value.AsString();
                                    // int.Parse uses the current culture and throws
                                    // FormatException on text that is not an integer, which aborts
                                    // the rest of InitializeParameters.
                                    rawValue = int.Parse(rawValueString);
                                }
                                // ContainsKey keeps the first value seen for a raw value; later
                                // subgroups with the same raw value are ignored rather than
                                // throwing from Add.
                                if (valueString != null && rawValueString != null && !samplingRateValues.ContainsKey(rawValue))
                                {
                                    samplingRateValues.Add(rawValue, value);
                                }
                            }
                        }
                        foreach (IGroup groupRate in deviceModel.GetGroup("FastTriggerDelay").GetSubgroups())
                        {
                            valueString = null;
                            rawValueString = null;
                            foreach (KeyValuePair<String, IExtendedAttribute> pair in groupRate.GetAttributes())
                            {
                                if (pair.Key.Equals("ScopeValue"))
                                {
                                    valueString = pair.Value.AsString();
                                    // Trigger delays are parsed as integers, so a text with a
                                    // decimal part throws FormatException; the result is stored as
                                    // a double like the other tables.
                                    value = Int32.Parse(valueString);
                                }
                                if (pair.Key.Equals("ScopeRawValue"))
                                {
                                    rawValueString = pair.Value.AsString();
                                    rawValue = int.Parse(rawValueString);
                                }
                                if (valueString != null && rawValueString != null && !samplingDelayValues.ContainsKey(rawValue))
                                {
                                    samplingDelayValues.Add(rawValue, value);
                                }
                            }
                        }
                        foreach (IGroup groupRate in deviceModel.GetGroup("FastTriggerFilter").GetSubgroups())
                        {
                            valueString = null;
                            rawValueString = null;
                            foreach (KeyValuePair<String, IExtendedAttribute> pair in groupRate.GetAttributes())
                            {
                                if (pair.Key.Equals("ScopeValue"))
                                {
                                    valueString = pair.Value.AsString();
                                    // Filter values, like rates, are parsed with the invariant
                                    // culture, so a period is the decimal separator.
                                    value = Double.Parse(valueString, CultureInfo.InvariantCulture);
                                }
                                if (pair.Key.Equals("ScopeRawValue"))
                                {
                                    rawValueString = pair.Value.AsString();
                                    rawValue = int.Parse(rawValueString);
                                }
                                if (valueString != null && rawValueString != null && !samplingFilterValues.ContainsKey(rawValue))
                                {
                                    samplingFilterValues.Add(rawValue, value);
                                }
                            }
                        }
                    }
                }
            }

            //Property OnProgress
            progressDocument = new XmlDocument();
            // The element and its two attributes are created once; NotifyProgress only changes the
            // attribute values.
            onProgressElement = progressDocument.CreateElement("OnProgress");
            progressDocument.AppendChild(onProgressElement);
            XmlAttribute titleAttribute = progressDocument.CreateAttribute(TITLE_ATTRIBUTE_NAME);
            onProgressElement.Attributes.Append(titleAttribute);
            XmlAttribute percentAttribute = progressDocument.CreateAttribute(PERCENT_ATTRIBUTE_NAME);
            onProgressElement.Attributes.Append(percentAttribute);

            // Walks a fixed path through the root system device's Topology model, so each step
            // must exist or the chained call throws.
            isStandardMode = systemDeviceBrick.ParametersManager.GetModel("Topology").GetConfiguration("System_Current").GetSubConfiguration("Drive_Current").GetParameter("Drive_Identification").GetAttribute("Drive_IsStandardMode");
        }

        #endregion Constructors

        #region Private Methods

        /// <summary>
        /// Looks up the connection-status attribute once and caches it. While the lookup returns
        /// nothing, the field stays null and the lookup is retried on the next call.
        /// </summary>
        private IAttribute GetConnectedAttribute()
        {
            if (connectionStatus == null)
            {
                String attributePath = "MDL#Environment|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value";
                IAttribute ConnectedAtt = systemDeviceBrick.ExtraDataParametersManager.GetElement(attributePath) as IAttribute;

                if (ConnectedAtt != null)
                {
                    this.connectionStatus = ConnectedAtt;
                }
            }

            return connectionStatus;
        }

        /// <summary>
        /// Reads the IsPS3Fdt flag of the root system device on every call, refreshing the cached
        /// attribute when the lookup succeeds.
        /// </summary>
        private bool IsSoMoveContainer()
        {
            if (systemDeviceBrick != null)
            {
                string attributePath = "MDL#Environment|CFG#ApplicativeStates|ATB#IsPS3Fdt";
                IAttribute isPs3FdtAttr = systemDeviceBrick.ExtraDataParametersManager.GetElement(attributePath) as IAttribute;

                if (isPs3FdtAttr != null)
                {
                    this.isPS3FDTAttribute = isPs3FdtAttr;
                }
            }
            return isPS3FDTAttribute.AsBoolean();
        }

        /// <summary>
        /// Changes the attribute with this service as the change source, so listeners can tell who
        /// made the change.
        /// </summary>
        private void SwitchToConnectionState(IAttribute connectedAtt, uint state)
        {
            connectedAtt.ChangeFrom(this, state);
        }

        /// <summary>
        /// With a device model, this sets the status attribute to 2, attempts the connection, and
        /// then sets it to 1 on success or 0 on failure, showing Error1001 on failure. Without a
        /// model, it shows Error1001, records an error and returns false without touching the
        /// status.
        /// </summary>
        protected bool Connect()
        {
            bool connectionOk = false;
            if (this.deviceModel != null )
            {
                IAttribute connectedAtt = GetConnectedAttribute();
                SwitchToConnectionState(connectedAtt, 2);

                connectionOk = iocConnection.Connect();

                if (connectionOk)
                {
                    // Uses the cached field, which GetConnectedAttribute filled in just before.
                    SwitchToConnectionState(connectionStatus, 1);
                }
                else
                {
                    SwitchToConnectionState(connectionStatus, 0);
                    if (this.functionManager != null)
                        functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", "Error1001");
                }
            }
            else
            {
                if (this.functionManager != null)
                    functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", "Error1001");

                // Nothing is sent to the device on this path; the message only records which
                // device lacked a model.
                iocConnection.AppendError("No parameters model associated to the device " + deviceBrick.FullId);
            }
            return connectionOk;
        }

        /// <summary>
        /// Based of disconnect service Orcade for disconnection of device
        /// </summary>
        protected void Disconnect()
        {
            // With no device model, nothing is disconnected and the status is left unchanged, just
            // as Connect made no connection in that case.
            if (deviceModel != null )
            {
                iocConnection.Disconnect();
                IAttribute connectedAtt = GetConnectedAttribute();
                // The status goes through 3 before settling at 0, so listeners see both changes in
                // that order.
                SwitchToConnectionState(connectedAtt, 3);
                SwitchToConnectionState(connectedAtt, 0);
            }
        }

        protected IList<FileId> GetListOfFiles(byte deviceAddress_m, string actionId)
        {
            IList<FileId> result = null;

            FileId fileListFileId = new FileId();
            fileListFileId.Id1 = 0x00;
            fileListFileId.Id2 = 0x00;
            fileListFileId.Id3 = 0x00;
            fileListFileId.Id4 = 0x01;

            byte[] fileListFile = UploadFile(deviceAddress_m, fileListFileId, actionId);

            if (fileListFile != null)
            {
                result = GetListOfFileIds(fileListFile);
            }
            else
            {
                if (this.functionManager != null)
                    functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", "Error1004");
            }

            return result;
        }

        /// <summary>
        /// Close the system (StartDownload)
        /// </summary>
        /// <returns>True if service returns 0</returns>
        protected bool CloseSystem(string actionId)
        {
            bool result = false;

            if (protocolsManager.LockProtocol())
            {
                try
                {
                    object[] closeResultObjectValue = protocolsManager.ExecuteCommunicationService("CloseSystem", new object[] { deviceAddress, (byte)0x00, actionId, (byte)0x00 });

                    if (closeResultObjectValue != null && closeResultObjectValue.Length == 2)
                    {
                        bool isCloseSystemOK = (bool)closeResultObjectValue[0];
                        if (isCloseSystemOK == true)
                        {
                            object[] closeResultObjectValue2 = closeResultObjectValue[1] as object[];

                            if (closeResultObjectValue2 != null && closeResultObjectValue2.Length > 0)
                            {
                                result = ((byte)closeResultObjectValue2[0] == 0x00);
                            }
                        }
                    }
                }
                finally
                {
                    // Released in finally, so a cast failure on an unexpected reply shape still
                    // frees the lock for other services.
                    protocolsManager.ReleaseProtocolLock();
                }
            }

            return result;
        }

        /// <summary>
        /// Expects a 2-byte big-endian count followed by 4 bytes per file id. For example, a count
        /// of 3 needs at least 14 bytes, and ids are read at offsets 2, 6 and 10. A buffer of one
        /// byte or less, or one shorter than the count requires, gives null and records an error;
        /// extra trailing bytes are ignored.
        /// </summary>
        protected IList<FileId> GetListOfFileIds(byte[] fileListFile)
        {
            IList<FileId> listOfFiles = null;

            bool dataOk = false;

            if (fileListFile.Length > 1)
            {
                ushort numberOfFiles = TransferService.GetWord(fileListFile[0], fileListFile[1]);

                if (fileListFile.Length >= 2 + (numberOfFiles * 4))
                {
                    dataOk = true;
                    listOfFiles = new List<FileId>();

                    for (ushort i = 0; i < numberOfFiles; i++)
                    {
                        FileId aFileId = new FileId();

                        aFileId.FromBuffer(fileListFile, 2u + (i * 4u));

                        listOfFiles.Add(aFileId);
                    }
                }
            }
            if (!dataOk)
            {
                iocConnection.AppendError("Read fileIds : bad file size");
            }

            return listOfFiles;
        }

        /// <summary>
        /// Returns the uploaded bytes, or null when the protocol is in timeout, the call gives no
        /// result, or the result's first element is not true. The physical protocol chooses between
        /// a physical UmasUpload request and the UploadFile communication service.
        /// </summary>
        protected byte[] UploadFile(byte deviceAddress_m, FileId fileId, string actionId)
        {
            string file = fileId.ToString();
            object[] result = null;

            byte[] content = null;

            // Returns before any request when the protocols manager already reports a timeout, so
            // no error is recorded for that case.
            if(protocolsManager.IsInTimeout())
                return content;

            if (protocolsManager.GetWorkingPhysicalProtocol() == MODBUS_SL_ID && file != "0.0.0.1")
                    {
                        result = protocolsManager.ExecutePhysicalRequest(
                    "UmasUpload",
                            new object[] { this.ConnectionId[0],
                                        (ushort)0,
                                        (byte)0x53, //'S'
                                        (byte)0x54, //'T'
                                        (byte)(fileId.Id1),
                                        (byte)(fileId.Id2),
                                        (byte)(fileId.Id3),
                                          (byte)(fileId.Id4),
                                          (ushort)118,
                                          30000  });
                    }
            else
            {

                       result = protocolsManager.ExecuteCommunicationService("UploadFile",
                       new object[] {deviceAddress_m, 
                       (byte)0x00, 
                       actionId,
                            fileId.Id1, 
                            fileId.Id2, 
                            fileId.Id3,
                            fileId.Id4,
                       (ushort)64});

            }

                    // The error is recorded first; the content is then taken only if result[0] is
                    // true, in which case result[1] must be a byte array.
                    iocConnection.CheckError(result, "File " + file + " upload failed");

                    if (result != null)
                    {
                        if (result.Length > 0)
                        {
                            if ((bool)result[0] == true)
                            {
                                content = (byte[])result[1];
                            }
                        }
                    }

            return content;
        }
        
        /// <summary>
        /// Combines the first two bytes as a big-endian 16-bit value; for example {0x01, 0x02}
        /// gives 258. Bytes after the second are ignored, and fewer than two bytes throw.
        /// </summary>
        public int ConvertToInt(byte[] intToByte)
{
     byte TempByte =intToByte[0];
     int IntResult =intToByte[1];
     return (((int)TempByte) <<8) + IntResult;
}

        /// <summary>
        /// Sends the content with the file's four id bytes under the protocol lock and returns the
        /// CheckError outcome; when the lock cannot be taken it returns false without sending.
        /// </summary>
        protected bool DownloadFile(byte deviceAddress_m, string actionId, FileId fileId, byte[] fileContent)
        {
            string file = fileId.ToString();
            bool result = false;

            if (protocolsManager.LockProtocol())
            {
                try
                {
                    object[] downloadResult = protocolsManager.ExecuteCommunicationService("DownloadFile",
                    new object[] {deviceAddress_m, 
                       (byte)0x00, 
                       actionId,
                            fileId.Id1, 
                            fileId.Id2, 
                            fileId.Id3,
                            fileId.Id4,
                       (ushort)64,
                    fileContent});

                    result = iocConnection.CheckError(downloadResult, "File " + file + " download failed");
                }
                finally
                {
                    protocolsManager.ReleaseProtocolLock();
                }
            }
            return result;
        }

        /// <summary>
        /// Always returns a one-element list holding a DeviceId built from a constant buffer,
        /// without any device exchange.
        /// </summary>
        protected IList<DeviceId> ComputeDeviceId()
        {
            IList<DeviceId> result = new List<DeviceId>();

            object[] deviceIdBytes = { (byte)0x00, (byte)0x01, new byte[] { 0x03, 0x08, 0x02 } };
            DeviceId deviceId = new DeviceId();
            deviceId.FromBuffer(deviceIdBytes);
            result.Add(deviceId);
            return result;
        }

        /// <summary>
        /// Opens the device for upload under the protocol lock and, when CheckError accepts the
        /// reply, decodes the device ids it carries. Returns null when the lock is unavailable or
        /// the reply is rejected.
        /// </summary>
        protected IList<DeviceId> OpenSystemForUpload(string actionId)
        {
            IList<DeviceId> deviceIdsList = null;

            if (protocolsManager.LockProtocol())
            {
                try
                {
                    object[] openResultObjectValue = protocolsManager.ExecuteCommunicationService("OpenSystemUpload", new object[] { deviceAddress, (byte)0x00, actionId });

                    if (iocConnection.CheckError(openResultObjectValue, "Open file upload failed"))
                    {
                        deviceIdsList = GetListOfDeviceIds(openResultObjectValue);
                    }
                }
                finally
                {
                    protocolsManager.ReleaseProtocolLock();
                }
            }
            return deviceIdsList;
        }

        /// <summary>
        /// The second element of the reply must be an object array. Its entries from index 1 onward
        /// are each an object array decoded into one DeviceId; entry 0 is skipped.
        /// </summary>
        protected static IList<DeviceId> GetListOfDeviceIds(object[] topologyResult)
        {
            IList<DeviceId> deviceIdsList = new List<DeviceId>();

            object[] topologyObjectValue = (object[])topologyResult[1];

            for (int i = 1; i < topologyObjectValue.Length; i++)
            {
                object[] devId = (object[])topologyObjectValue[i];
                DeviceId deviceId = new DeviceId();

                deviceId.FromBuffer(devId);

                deviceIdsList.Add(deviceId);
            }
            return deviceIdsList;
        }

        /// <summary>
        /// Picks the first device id whose LogicalAddress is 0x01 and opens it for download with
        /// its serialized buffer. Returns false when no such id exists, when the lock is
        /// unavailable or when CheckError rejects the reply.
        /// </summary>
        protected bool OpenSystemForDownload(IList<DeviceId> deviceIdsList, byte deviceAddress_m, string actionId)
        {
            bool result = false;

            DeviceId deviceId = null;

            // Throws NullReferenceException if deviceIdsList is null, such as when
            // OpenSystemForUpload failed.
            foreach (DeviceId devId in deviceIdsList)
            {
                if (devId.LogicalAddress == 0x01)
                {
                    deviceId = devId;
                    break;
                }
            }

            if (deviceId != null)
            {
                object[] devId = deviceId.ToBuffer();
                
                if (protocolsManager.LockProtocol())
                {
                    try
                    {
                        object[] openResult = protocolsManager.ExecuteCommunicationService("OpenSystemDownload", new object[] { deviceAddress_m, (byte)0x00, actionId, devId });
                        result = iocConnection.CheckError(openResult, "Open file download failed");
                    }
                    finally
                    {
                        protocolsManager.ReleaseProtocolLock();
                    }
                }
            }
            else
            {
                iocConnection.AppendError("No device with logical address zero.");
            }
            return result;
        }

        /// <summary>
        /// Big-endian join of two bytes; for example 0x01 and 0x2C give 0x012C, which is 300.
        /// </summary>
        protected static ushort GetWord(byte firstByte, byte secondByte)
        {
            return (ushort)((firstByte << 8) | secondByte);
        }

        #region OnProgress Event
        /// <summary>
        /// Computes an integer percentage and publishes it with the title as an OnProgress event. A
        /// null title with total and current both 0 sends an empty title at 0%. When current
        /// reaches or passes total, including total 0, it sends 100. Otherwise it truncates; for
        /// example 3 of 8 gives 300 / 8 = 37.
        /// </summary>
        protected virtual void NotifyProgress(string title, uint total, uint current)
        {
            ushort percent = 0;
            if (title == null && total == 0 && current == 0)
            {
                title = string.Empty;
            }
            else if (current >= total)
            {
                percent = 100;
            }
            else
            {
                percent = (ushort)((current * 100) / total);
            }

            onProgressElement.Attributes[TITLE_ATTRIBUTE_NAME].Value = title;
            onProgressElement.Attributes[PERCENT_ATTRIBUTE_NAME].Value = percent.ToString(CultureInfo.InvariantCulture);

            // The shared document is serialized at each call, so the event text holds the values
            // just written.
            this.kernel.ServicesManager.NotifyEvent("OnProgress", progressDocument.InnerXml);
        }
        #endregion
        /// <summary>
        /// Reads the non-consecutive parameters' value, using the optimized MHxx service.
        /// Caution if change is published while editing (during a "set value"), this change WONT be reported.
        /// </summary>
        /// <param name="paramsList"> List of parameters to read</param>
        /// <param name="actionId"> The action ID </param>
        /// <returns>Read request result, updating values if OK</returns>
        protected object[] ReadNonConsecutiveParametersValue(IList<IParameter> paramsList, string actionId)
        {
            object[] resultRead = { true, null };
            // Shared across all batches; a parameter Id that appears twice in paramsList makes Add
            // throw ArgumentException.
            IDictionary<String, ushort> receivedValuesList = new Dictionary<String, ushort>();

            // Parameters are read in batches of READ_NON_CONSECUTIVE_NBER_PARAM_MAX. For 50
            // parameters, k is (50 + 23) / 24 = 3, so batches start at offsets 0, 24 and 48 and hold
            // 24, 24 and 2 addresses.
            for (int k = (paramsList.Count + READ_NON_CONSECUTIVE_NBER_PARAM_MAX - 1) / READ_NON_CONSECUTIVE_NBER_PARAM_MAX, j = 0; j < k; j++)
            {
                int thisParameterIdxOffset = j * READ_NON_CONSECUTIVE_NBER_PARAM_MAX;
                ushort[] mbAddress_list_to_send = GetMbAddressesList(paramsList, thisParameterIdxOffset);

                if (protocolsManager.LockProtocol())
                {
                    try
                    {
                        object[] requestResult = protocolsManager.ExecuteCommunicationService("NonConsecutiveRead", new object[] { deviceAddress, (byte)0x00, actionId, mbAddress_list_to_send });

                        if (requestResult == null)
                        {
                            resultRead = new object[] { false };
                            break;
                        }

                        // resultRead contains { DataStatus, pairEltDataStatus }
                        if (requestResult != null && requestResult.Length == 2 && (bool)requestResult[0] == true)
                        {
                            int iIndexInArray = 0;
                            object[] requResult = (object[])requestResult[1];
                            // Reply entries line up by position with the addresses sent, so entry
                            // i belongs to the parameter at offset plus i.
                            for (int i = 0; i < mbAddress_list_to_send.Length; i++)
                            {
                                IParameter param = paramsList[thisParameterIdxOffset + i];
                                object[] val = (object[])requResult[iIndexInArray];
                                // A parameter whose entry is null, has the wrong length or is
                                // flagged false is left out of the dictionary without failing the
                                // batch.
                                if (val != null && val.Length == 2 && (bool)val[0] == true)
                                {
                                    ushort newvalue = (ushort)val[1];
                                    receivedValuesList.Add(param.Id, newvalue);
                                }
                                iIndexInArray++;
                            }

                            resultRead[1] = receivedValuesList;
                        }
                        else
                        {
                            // A reply that is not a two-element success marks the whole read as
                            // failed, but the remaining batches are still sent.
                            resultRead[0] = false;
                        }
                    }
                    finally
                    {
                        protocolsManager.ReleaseProtocolLock();
                    }
                }
                else
                {
                    resultRead[0] = false;
                }
            }

            return resultRead;
        }

        /// <summary>
        /// Reads the non-consecutive parameters, using the optimized MHxx service.
        /// Caution if change is published while editing (during a "set value"), this change WONT be reported.
        /// </summary>
        /// <param name="paramsList"> List of parameters to read</param>
        /// <param name="actionId"> The action ID </param>
        /// <returns>Read request result, updating values if OK</returns>
        protected object[] ReadNonConsecutiveParameters(IList<IParameter> paramsList, string actionId)
        {
            object[] resultRead = { true };

            for (int k = (paramsList.Count + READ_NON_CONSECUTIVE_NBER_PARAM_MAX - 1) / READ_NON_CONSECUTIVE_NBER_PARAM_MAX, j = 0; j < k; j++)
            {
                int thisParameterIdxOffset = j * READ_NON_CONSECUTIVE_NBER_PARAM_MAX;
                ushort[] mbAddress_list_to_send = GetMbAddressesList(paramsList, thisParameterIdxOffset);

                if (protocolsManager.LockProtocol())
                {
                    try
                    {
                        object[] requestResult = protocolsManager.ExecuteCommunicationService("NonConsecutiveRead", new object[] { deviceAddress, (byte)0x00, actionId, mbAddress_list_to_send });

                        if (requestResult == null)
                        {
                            resultRead = new object[] { false };
                            break;
                        }
                        // resultRead contains { DataStatus, pairEltDataStatus }
                        if (requestResult != null && requestResult.Length == 2 && (bool)requestResult[0] == true)
                        {
                            int iIndexInArray = 0;
                            object[] requResult = (object[])requestResult[1];
                            for (int i = 0; i < mbAddress_list_to_send.Length; i++)
                            {
                                IParameter param = paramsList[thisParameterIdxOffset + i];
                                object[] val = (object[])requResult[iIndexInArray];
                                if (val != null && val.Length == 2 && (bool)val[0] == true)
                                {
                                    ushort newvalue = (ushort)val[1];
                                    ChangeParamValue(param, newvalue, deviceBrick);
                                }
                                iIndexInArray++;
                            }
                        }
                        else
                        {
                            resultRead[0] = false;
                        }
                    }
                    finally
                    {
                        protocolsManager.ReleaseProtocolLock();
                    }
                }
                else
                {
                    resultRead[0] = false;
                }
            }

            return resultRead;
        }

        /// <summary>
        ///  Requests a change on the parameter with the new value.
        /// </summary>
        /// <param name="paramToChange"> The parameter data model to change. </param>
        /// <param name="newValue"> The new value to affect. </param>
        /// <param name="changeOwner"> The  parameter change demand owner. </param>
        private void ChangeParamValue(IParameter paramToChange, ushort newValue, IDeviceBrick changeOwner)
        {
            if (!paramToChange.GetAttribute("editing").AsBoolean())
            {
                paramToChange.GetAttribute("Value").ChangeFrom(changeOwner, newValue);
            }
        }

        /// <summary>
        /// Creates the MbAddress array list for NonConsecutiveRead/Write service, corresponding to the parameters that follow (and including) the parameter at index "parameterIdxOffset" in the paramsList param.
        /// Each list shall contains READ_NON_CONSECUTIVE_NBER_PARAM_MAX addresses.
        /// </summary>
        /// <param name="paramsList"> List of parameters, containing the Addesses </param>
        /// <param name="parameterIdxOffset"> The index at which to start creating the list. Shall be a multiple of READ_NON_CONSECUTIVE_NBER_PARAM_MAX (fro optimized read) </param>
        /// <returns> List of MbAdresses corresponding to the parameters of the parameter list (paramsList) that came after index parameterIdxOffset (included).  </returns>
        private ushort[] GetMbAddressesList(IList<IParameter> paramsList, int parameterIdxOffset)
        {
            int iMaxNbParamToAdd = 0;
            // number of parameters to read : defined by final nber of parameters and current index
            if (paramsList.Count > ((uint)parameterIdxOffset + READ_NON_CONSECUTIVE_NBER_PARAM_MAX))
            {
                // There are more than 24 parameters to read, 24 paquets are sent
                iMaxNbParamToAdd = READ_NON_CONSECUTIVE_NBER_PARAM_MAX;
            }
            else
            {
                // this is the last paquet
                iMaxNbParamToAdd = paramsList.Count - parameterIdxOffset;
            }

            ushort[] mbAddress_list_to_send = new ushort[iMaxNbParamToAdd];

            for (int i = 0; i < iMaxNbParamToAdd; i++)
            {
                UInt16Attribute param_mbAddress = (UInt16Attribute)paramsList[(int)parameterIdxOffset + i].GetAttribute("mbAddress");
                mbAddress_list_to_send[i] = param_mbAddress.Value;
            }

            return mbAddress_list_to_send;
        }


        /// <summary>
        /// Displays the modal dialog box.
        /// </summary>
        /// <param name="panelId">The panel id.</param>
        /// <param name="showBorder">if set to <c>true</c> [show border].</param>
        /// <param name="userData">The user data.</param>
        /// <returns>The user choice.</returns>
        public int DisplayModalDialogBox(String panelId, Boolean showBorder, params Object[] userData)
        {
            int result = 0;
            IList<FunctionsManagerBrick> functionsManagers = this.kernel.ElementsProvider.GetElements<FunctionsManagerBrick>();
            if (functionsManagers.Count > 0)
            {
                FunctionsManagerBrick functionsManagerBrick = functionsManagers[0];
                object[] values = null;
                if (showBorder)
                {
                    values = functionsManagerBrick.DisplayComplexDialogBox(panelId, userData);
                }
                else
                {
                    values = functionsManagerBrick.DisplayComplexDialogBoxNoBorder(panelId, userData);
                }
                result = (int)values[0];
            }
            return result;
        }

        /// <summary>
        /// Display a complex dialog box (used on error)
        /// </summary>
        /// <param name="errorCode"></param>
        public void DisplayComplexDialogBox(string errorCode)
        {
            if (this.functionManager != null)
                functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", errorCode);
        }


        #region Read systemDeviceBrick and rootDeviceBrick

        /// <summary>
        /// Get the systemDeviceBrick or rootDeviceBrick
        /// </summary>
        /// <param name="deviceBrick_m">Drive or comm module</param>
        /// <returns>The root device</returns>
        protected IDeviceBrick GetRootDevice(IDeviceBrick deviceBrick_m)
        {
            IDeviceBrick targetDevice = deviceBrick_m;
            while (targetDevice.ParentDevice != null && targetDevice.ParentDevice != targetDevice)
            {
                targetDevice = targetDevice.ParentDevice;
            }

            return targetDevice;
        }

        #endregion

        #region WriteParameter
        /// <summary>
        /// Write parameter to writeParameterValue
        /// </summary>
        /// <param name="parameter">parameter</param>
        /// <returns>true in case of successful write, otherwise false</returns>
        protected bool WriteParameter(IParameter parameter)
        {
            const string serviceId = "WriteParameter";
            ushort value = 0;
            var parseResult = ushort.TryParse(parameter.GetAttribute("Value").AsObject().ToString(), out value);

            bool writeResult = false;
            if (parseResult)
            {
                // BitConverter gives the machine's byte order; on a little-endian machine,
                // reversing turns 300 into {0x01, 0x2C}.
                var dataToSend = BitConverter.GetBytes(value);
                Array.Reverse(dataToSend);
                // The mbAddress attribute's object must be a boxed ushort; any other type makes
                // the unboxing cast throw.
                ushort mbAddress = (ushort)parameter.GetAttribute("mbAddress").AsObject();

                object[] read_result = null;

                if (protocolsManager.LockProtocol())
                {
                    try
                    {
                        read_result = protocolsManager.ExecuteCommunicationService("IocWriteObject",
                        new object[] { (uint)mbAddress, (byte)0x01, dataToSend, (byte)0x01, (byte)0x00, serviceId });
                    }
                    finally
                    {
                        protocolsManager.ReleaseProtocolLock();
                    }
                }
                // When the lock could not be taken, read_result is still null here and goes to
                // CheckError that way.
                writeResult = iocConnection.CheckError(read_result, "Write parameter at " + mbAddress.ToString() + " failed");
                if (!writeResult)
                {
                    // The CAL-policy flag is looked up through null-conditional calls, so a
                    // missing parent, manager or attribute passes null to the Error1010 dialog.
                    var isCalPolicy = this.deviceBrick?.ParentDevice?.ParametersManager?.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_IsCALPolicySupported");
                    if (this.functionManager != null)
                        functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", "Error1010", isCalPolicy?.AsString());
                }
            }

            return writeResult;
        }
        #endregion WriteParameter

        #region File selection by mode

        /// <summary>
        /// Returns true if device is in 1 configuration mode
        /// </summary>
        /// <returns>True if device is in 1 configuration mode, otherwise false</returns>
        protected bool IsInOneConffMode()
        {
            bool result = true;
            
            if (!this.cnf1Param.GetAttribute("Value").AsString().Equals("NO") || !this.cnf2Param.GetAttribute("Value").AsString().Equals("NO") || !this.chmParam.GetAttribute("Value").AsString().Equals("NO"))
            {
                result = false;
            }
            else if (this.cgtyParam.GetAttribute("Value").AsString().Equals("OEM"))
            {
                result = false;
            }

            return result;
        }

        #endregion File selection by mode

        #region File Id
        /// <summary>
        /// Retrieves the RAM configuration file Id.
        /// </summary>
        /// <param name="fileId">confXX file Id</param>
        /// <returns> the file Id. Returns null if no file found</returns>
        protected FileId GetAssociatedRAMConf(FileId fileId)
        {
            FileId resultFileId = null;

            if (fileId != null)
            {
                resultFileId = new FileId();
                resultFileId.Id1 = fileId.Id1;
                resultFileId.Id2 = fileId.Id2;
                resultFileId.Id3 = fileId.Id3;
                resultFileId.Id4 = 0;
            }
            return resultFileId;
        }

        /// <summary>
        /// Retrieves the active configuration file Id.
        /// </summary>
        /// <param name="fileId">confXX file Id</param>
        /// <param name="activeConfId">active conf for UI</param>
        /// <param name="FILE_VERSION">drive internal firmware</param>
		/// <returns> the file Id. Returns null if no file found</returns>

        protected FileId GetAssociatedActiveConf(FileId fileId, byte activeConfId,string FILE_VERSION)
        {
            FileId resultFileId = null;
            
            if (fileId != null)
            {
                resultFileId = new FileId();
                resultFileId.Id1 = fileId.Id1;
                resultFileId.Id2 = fileId.Id2;
                resultFileId.Id3 = fileId.Id3;
                resultFileId.Id4 = activeConfId;
            }
			// Both existence checks use the file's text form with the given firmware version
			// string.
			if (resultFileId != null)
            {
                if (!this.deviceModel.FileExists( resultFileId.ToString(),FILE_VERSION))
                {
	                // specific device conf not supported, try common config
                    resultFileId.Id1 = fileId.Id1;
                    resultFileId.Id2 = fileId.Id2;
                    resultFileId.Id3 = fileId.Id3;
                    resultFileId.Id4 = 1;
                    if (!this.deviceModel.FileExists(resultFileId.ToString(), FILE_VERSION))
                    {
                        // all config not supported
                            resultFileId = null;
                    }
                    
                }
            }
            return resultFileId;
        }

        /// <summary>
        /// Get the file conf Id (RAM, CONF0, CONF1, CONF2)
        /// </summary>
        /// <param name="fileId">file Id</param>
        /// <returns>configuration file Id</returns>
        protected CONFID GetFileConfId(FileId fileId)
        {
            return (CONFID)fileId.Id4;
        }
        #endregion File Id
        #endregion Private Methods

        
    }
}
