/*
 * Abstract base for synchronous services that move files and parameter values between the tool and
 * a drive over the protocols manager. BeforeExecute has to run before most other members: it loads
 * the RAM, UNITS and ConfDownload parameters from the "DeviceParameters" model, builds the
 * reusable OnProgress XML document, reads the standard-mode attribute from the root device, and
 * resolves the functions manager used for error panels. Derived services then combine Connect, the
 * open-system calls, file listing, upload and download, CloseSystem and Disconnect. Device
 * requests other than UploadFile take the protocol lock and release it in a finally block.
 * Failures are recorded through the shared IOCConnection and, where a functions manager exists,
 * shown as coded error panels.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using RENLAVO.ProtMgr.Architecture;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using System.Runtime.InteropServices;
using DD.FM.Architecture;
using System.Xml;
using System.Globalization;
using System.Resources;
using ATH2xxDriveV1DeviceServices.Upload;

namespace ATH2xxDriveV1DeviceServices.Common
{
    /// <summary>
    /// Holds the device references, the parsed parameters and the connection helper shared by every
    /// transfer step a derived service runs.
    /// </summary>
    public abstract class BasicTransferService : SynchronousService
    {
        #region Nested types
        /// <summary>
        /// GetFileConfId casts a file id's fourth byte straight to this enum, so Id4 = 0 means RAM
        /// and Id4 = 1 to 3 mean CONF0 to CONF2; GetAssociatedRAMConf relies on the same mapping
        /// when it sets Id4 to 0.
        /// </summary>
        public enum CONFID : int
        {
            RAM = 0,
            CONF0 = 1,
            CONF1 = 2,
            CONF2 = 3
        };
        #endregion

        private const string _FunctionNameDisplayComplexDialogBox = "DisplayComplexDialogBox";
        private const string _ErrorMsgCanNotGetAFunctionsManagerBrick = "{0}-{1} : can not get a functions manager brick";

        /// <summary>
        /// Names of the two attributes on the OnProgress element; NotifyProgress rewrites them
        /// before each event.
        /// </summary>
        private const string TITLE_ATTRIBUTE_NAME = "title";
        private const string PERCENT_ATTRIBUTE_NAME = "percent";
        /// <summary>
        /// Largest number of Modbus addresses sent in one NonConsecutiveRead request; both batch
        /// readers and GetMbAddressesList split their lists by this size.
        /// </summary>
        private const int READ_NON_CONSECUTIVE_NBER_PARAM_MAX = 24;
        private const string _ReadObjectCommunicationServiceId = "IocReadObject";

        /// <summary>
        /// Stays null when the owner has no ParametersManager or no "DeviceParameters" model;
        /// Connect and Disconnect test it before touching the connection state.
        /// </summary>
        protected IModel deviceModel;
        protected readonly IDeviceBrick deviceBrick;
        protected readonly IDeviceBrick systemDeviceBrick;
        /// <summary>
        /// Created once in the constructor and shared by connect, disconnect and every CheckError
        /// or AppendError call, so all error text for one service run collects in one object.
        /// </summary>
        protected readonly IOCConnection iocConnection;
        protected readonly IProtocolsManagerPort protocolsManager;
        protected byte localAddress = 0;
        protected const byte deviceAddress = 1;
        /// <summary>
        /// Filled lazily by GetConnectedAttribute; remains null until a lookup succeeds.
        /// </summary>
        private IAttribute connectionStatus;
        /// <summary>
        /// The single OnProgress element with title and percent attributes, created in
        /// InitializeParameters and mutated in place by NotifyProgress.
        /// </summary>
        private XmlElement onProgressElement;
        private XmlDocument progressDocument;
        protected readonly System.ComponentModel.ComponentResourceManager resources;

        public const int _UserChoiceIndex = 0;

        #region Parameters

        /// <summary>
        /// CHM parameter. From offline it is always 'load' since it is impossible to change it in this mode.
        /// In online mode it is the value of the drive parameter.
        /// </summary>
        protected IParameter chmParam;

        /// <summary>
        /// CNF1 parameter, used for loading and storing conf0. From offline it is always 'load' since it is impossible to change it in this mode.
        /// In online mode it is the value of the drive parameter.
        /// </summary>
        protected IParameter cnf1Param;

        /// <summary>
        /// CNF2 parameter, used for loading and storing conf0. From offline it is always 'load' since it is impossible to change it in this mode.
        /// In online mode it is the value of the drive parameter.
        /// </summary>
        protected IParameter cnf2Param;

        /// <summary>
        /// CGTY parameter that indicates if SD card is 'locked'.
        /// From offline it is always 'load' since it is impossible to change it in this mode.
        /// In online mode it is the value of the drive parameter.
        /// </summary>
        protected IParameter cgtyParam;

        /// <summary>
        /// Cartridge conf (factory or eco) index parameter (0 to 18)
        /// </summary>
        protected IParameter cnfsParam;

        /// <summary>
        /// Download status parameter, indicates if firmware and structure file download are in progress.
        /// </summary>
        protected IParameter downloadParameter;

        /// <summary>
        /// Attribute in download status parameter.
        /// Indicates if firmware and structure file download are in progress.
        /// </summary>
        protected IAttribute downLoadInProgress;

        #endregion
        /// <summary>
        /// RAM configuration of the device model; it supplies the CHM, CNF1, CNF2, CGTY and CNFS
        /// parameters.
        /// </summary>
        private IConfiguration ramConf;

        protected const string CONNECT_FROM_OFFLINE_PROJECT = "ConnectToDevice";
        protected const string CONNECT_FROM_HOME_PAGE = "CreateProjectOnlineAction";
        protected const string LOAD_FROM_DEVICE = "LoadValuesFromDevice";
        protected const string STORE_TO_DEVICE = "StoreValuesToDevice";


        #region CONNECTION SYSTEM ID

        protected IAttribute currentUseCaseAttribute;

        /// <summary>
        /// UploadFile passes element 0 of this array as the first argument of the UmasUpload
        /// request, so it must hold at least one element whenever the Modbus serial path is taken.
        /// </summary>
        protected object[] ConnectionId;
        #endregion
        /// <summary>
        /// Compared with the working physical protocol in UploadFile to choose the UmasUpload
        /// physical request instead of the UploadFile communication service.
        /// </summary>
        protected const string MODBUS_SL_ID = "59629a40-285f-11db-a98b-0800200c9a66";

        protected IConfiguration unitConfiguration;

        /// <summary>
        /// Drive_IsStandardMode attribute read from the root device's Topology model, not from this
        /// device.
        /// </summary>
        protected IAttribute isStandardModeAttribute;

        /// <summary>
        /// Resolved in BeforeExecute; when the lookup yields null, every error panel in this class
        /// is skipped.
        /// </summary>
        private FunctionsManagerBrick functionManager;
        /// <summary>
        /// The domain id replaces {0}, so the brick is looked up per kernel domain.
        /// </summary>
        private const string cFunctionManagerBrickPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";

        #region Constructor
        /// <summary>
        /// Stores the owner as the device brick and takes its protocols manager. The root device is
        /// found by walking up the parent chain, and one IOCConnection is built over the same brick
        /// and manager.
        /// </summary>
        protected BasicTransferService(string serviceId, IDeviceBrick serviceOwner)
            : base(serviceId, serviceOwner)
        {
            deviceBrick = serviceOwner;
            protocolsManager = deviceBrick.ProtocolsManager;
            if (deviceBrick != null)
            {
                systemDeviceBrick = GetRootDevice(deviceBrick);
            }

            iocConnection = new IOCConnection(deviceBrick, protocolsManager);

            this.resources = new System.ComponentModel.ComponentResourceManager(typeof(ATH2xxDriveV1DeviceServices.Properties.Resources));
        }
        #endregion
        #region Service interface
        /// <summary>
        /// InitializeParameters runs before the functions manager lookup and before the base class,
        /// so derived code that executes afterwards finds the parameters and the progress document
        /// ready.
        /// </summary>
        public override bool BeforeExecute()
        {
            InitializeParameters();



            functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, kernel.DomainId));

            return base.BeforeExecute();
        }
        #endregion

        #region Initialisation
        /// <summary>
        /// Each model lookup is nested under the check of its parent, so a missing model or
        /// ConfDownload configuration leaves the matching fields null. The progress document and
        /// the standard-mode attribute are set up whether or not the device model exists.
        /// </summary>
        private void InitializeParameters()
        {
            if (deviceBrick.ParametersManager != null)
            {
                deviceModel = deviceBrick.ParametersManager.GetModel("DeviceParameters");
                if (deviceModel != null)
                {
                    ramConf = deviceModel.GetConfiguration("RAM");
                    chmParam = ramConf.GetParameter("CHM");
                    cnf1Param = ramConf.GetParameter("CNF1");
                    cnf2Param = ramConf.GetParameter("CNF2");
                    cgtyParam = ramConf.GetParameter("CGTY");
                    cnfsParam = ramConf.GetParameter("CNFS");

                    unitConfiguration = deviceModel.GetConfiguration("UNITS");

                    // DownloadStatus and its Value attribute are read only when the ConfDownload
                    // configuration exists; otherwise downloadParameter and downLoadInProgress
                    // stay null.
                    IConfiguration drivestatus = deviceModel.GetConfiguration("ConfDownload");
                    if (drivestatus != null)
                    {
                        downloadParameter = drivestatus.GetParameter("DownloadStatus");
                        if (downloadParameter != null)
                        {
                            downLoadInProgress = downloadParameter.GetAttribute("Value");
                        }
                    }
                }
            }


            // Builds <OnProgress title="" percent=""/> once; NotifyProgress only changes the two
            // attribute values, so the same document is sent with every event.
            progressDocument = new XmlDocument();
            onProgressElement = progressDocument.CreateElement("OnProgress");
            progressDocument.AppendChild(onProgressElement);
            XmlAttribute titleAttribute = progressDocument.CreateAttribute(TITLE_ATTRIBUTE_NAME);
            onProgressElement.Attributes.Append(titleAttribute);
            XmlAttribute percentAttribute = progressDocument.CreateAttribute(PERCENT_ATTRIBUTE_NAME);
            onProgressElement.Attributes.Append(percentAttribute);


            // Follows a fixed path Topology, System_Current, Drive_Current, Drive_Identification
            // inside the root device's parameters manager.
            isStandardModeAttribute = systemDeviceBrick.ParametersManager.GetModel("Topology").GetConfiguration("System_Current").GetSubConfiguration("Drive_Current").GetParameter("Drive_Identification").GetAttribute("Drive_IsStandardMode");
        }
        #endregion
        #region Connection management
        /// <summary>
        /// Caches the connection-status attribute of the root device's extra-data parameters on the
        /// first successful lookup. If the lookup fails it returns null and tries again on the next
        /// call.
        /// </summary>
        private IAttribute GetConnectedAttribute()
        {
            if (connectionStatus == null)
            {
                // Path segments are tagged MDL, CFG, PRM and ATB for model, configuration,
                // parameter and attribute.
                string parameterPath = "MDL#Environment|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value";
                IAttribute att = systemDeviceBrick.ExtraDataParametersManager.GetElement(parameterPath) as IAttribute;
                if (att != null)
                {
                    connectionStatus = att;
                }
            }
            return connectionStatus;
        }

        /// <summary>
        /// The change is made with this service as its source.
        /// </summary>
        private void SwitchToConnectionState(IAttribute connectedAtt, uint state)
        {
            connectedAtt.ChangeFrom(this, state);
        }

        /// <summary>
        /// Sets the connection state to 2 while connecting, then 1 on success or 0 on failure, and
        /// shows the Error1001 panel on failure. Without a device model no state changes: it shows
        /// Error1001, appends an error naming the device and returns false.
        /// </summary>
        protected bool Connect()
        {
            bool ret = false;
            if (deviceModel != null)
            {
                IAttribute att = GetConnectedAttribute();
                SwitchToConnectionState(att, 2);
                ret = iocConnection.Connect();

                if (ret)
                {
                    // Uses the field filled by GetConnectedAttribute just above, which holds the
                    // same attribute as att.
                    SwitchToConnectionState(connectionStatus, 1);
                }
                else
                {
                   SwitchToConnectionState(connectionStatus, 0);
                    FunctionsManagerBrick fm = functionManager;
                    if (fm != null)
                    {
                        fm.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1001"});
                    }
                }
            }
            else
            {
                FunctionsManagerBrick fm = functionManager;
                if (fm != null)
                {
                    fm.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1001"  });
                }
                iocConnection.AppendError("No parameters model associated to the device " + deviceBrick.FullId);
            }

            return ret;
        }

        /// <summary>
        /// Sets state 3 while disconnecting and 0 afterwards, whatever the disconnect does; does
        /// nothing at all when there is no device model.
        /// </summary>
        protected void Disconnect()
        {
            if (deviceModel != null)
            {
                IAttribute att = GetConnectedAttribute();
                SwitchToConnectionState(att, 3);
                iocConnection.Disconnect();
                SwitchToConnectionState(att, 0);
            }
        }
        #endregion

        #region Download (IOC) stuff
        /// <summary>
        /// The file list is itself uploaded as the file with ids 0, 0, 0, 1 and then parsed by
        /// GetListOfFileIds. Returns null and shows Error1004 when the upload returns nothing, and
        /// also returns null when parsing rejects the buffer.
        /// </summary>
        protected IList<FileId> GetListOfFiles(byte deviceAddress_m, string actionId)
        {
            IList<FileId> files = null;
            FileId fileId = new FileId();
            fileId.Id1 = 0;
            fileId.Id2 = 0;
            fileId.Id3 = 0;
            fileId.Id4 = 1;

            Byte[] fileListFile = UploadFile(deviceAddress_m, fileId, actionId);
            if (fileListFile != null)
            {
                files = GetListOfFileIds(fileListFile);
            }
            else
            {
                FunctionsManagerBrick fm = functionManager;
                if (fm != null)
                {
                    fm.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1004" });
                }
            }

            return files;

        }

        /// <summary>
        /// Returns true only when the lock is obtained and the reply has exactly two items: the
        /// first is true, and the second is an object array whose first byte is 0. Any other reply,
        /// or a lock that is not obtained, gives false.
        /// </summary>
        protected bool CloseSystem(string actionId)
        {
            bool ret = false;
            if (protocolsManager.LockProtocol())
            {
                try
                {
                    object[] closeResult = protocolsManager.ExecuteCommunicationService("CloseSystem", new object[] { (Byte)1, (Byte)0, actionId, (Byte)0 });
                    if ((closeResult != null) && (closeResult.Length == 2))
                    {
                        if ((bool)closeResult[0])
                        {
                            object[] rCode = closeResult[1] as object[];
                            if (rCode != null && rCode.Length > 0)
                            {
                                // A return code byte of 0 is taken as success; any other value
                                // keeps ret false.
                                ret = (((byte)rCode[0]) == 0);
                            }
                        }
                    }
                }
                finally
                {
                    protocolsManager.ReleaseProtocolLock();
                }
            }
            return ret;
        }

        /// <summary>
        /// Buffer layout: a two-byte big-endian count, then four bytes per file id. For example,
        /// count 3 needs at least 2 + 3 * 4 = 14 bytes, and entry 2 is read from offset 10. Extra
        /// trailing bytes are ignored, a count of 0 yields an empty list, and a buffer of fewer
        /// than two bytes or too short for its count yields null.
        /// </summary>
        protected IList<FileId> GetListOfFileIds(Byte[] fileListFile)
        {
            IList<FileId> fileIds = null;
            bool exceptionOccurred = false;

            if (fileListFile.Length > 1)
            {
                ushort nbFiles = GetWord(fileListFile[0], fileListFile[1]);

                if (fileListFile.Length >= (2 + (nbFiles * 4)))
                {
                    // This flag is set when the size check passes, so the "bad file size" error
                    // below is appended only when the buffer is rejected.
                    exceptionOccurred = true;
                    fileIds = new List<FileId>();
                    for (ushort i = 0; i < nbFiles; i++)
                    {
                        FileId fileId = new FileId();
                        fileId.FromBuffer(fileListFile, 2 + (UInt32)(i * 4));

                        fileIds.Add(fileId);
                    }
                }
            }
            if (!exceptionOccurred)
            {
                iocConnection.AppendError("Read fileIds : bad file size");
            }

            return fileIds;
        }

        protected Byte[] UploadFile(byte deviceAddress_m, FileId fileId, string actionId)
        {
            string fileName = fileId.ToString();

            object[] uploadResult = null;

            Byte[] fileContent = null;

            if (protocolsManager.IsInTimeout())
            {
                return fileContent;
            }

            if (protocolsManager.GetWorkingPhysicalProtocol() == MODBUS_SL_ID && fileName != "0.0.0.1")
            {
                uploadResult = protocolsManager.ExecutePhysicalRequest("UmasUpload", new object[] { ConnectionId[0], (ushort)0, (byte)0x53, (byte)0x54, fileId.Id1, fileId.Id2, fileId.Id3, fileId.Id4, (ushort)0x76, 30000 });
            }
            else
            {
                uploadResult = protocolsManager.ExecuteCommunicationService("UploadFile", new object[] { deviceAddress_m, (Byte)0, actionId, fileId.Id1, fileId.Id2, fileId.Id3, fileId.Id4, (UInt16)64 });
            }
            // CheckError records the failure text, but its return value is not used here; success
            // is decided separately by the first reply item below.
            iocConnection.CheckError(uploadResult, "File " + fileName + " upload failed");
            
            if ((uploadResult != null) && (uploadResult.Length > 0) && (bool)uploadResult[0])
            {
                fileContent = (byte[])uploadResult[1];
            }

            return fileContent;
        }

        // Builds a value from the first two bytes, most significant first
        public int ConvertToInt(byte[] intToByte)
        {
            // Example: {0x01, 0x2C} gives (1 << 8) + 44 = 300. Bytes after the second are ignored,
            // and an array shorter than two bytes throws.
            byte highByte = intToByte[0];
            int lowByte = intToByte[1];
            return (highByte << 8) + lowByte;
        }

        /// <summary>
        /// Sends the whole content in one DownloadFile service call under the protocol lock.
        /// Returns CheckError's verdict on the reply, or false when the lock is not obtained.
        /// </summary>
        protected bool DownloadFile(byte deviceAddress_m, string actionId, FileId fileId, Byte[] fileContent)
        {
            string fileName = fileId.ToString();

            bool ret = false;

            if (protocolsManager.LockProtocol())
            {
                try
                {
                    object[] downloadResult = protocolsManager.ExecuteCommunicationService("DownloadFile", new object[] {deviceAddress_m, (Byte)0, actionId, fileId.Id1, fileId.Id2, fileId.Id3, fileId.Id4, (UInt16)64, fileContent });
                    ret = iocConnection.CheckError(downloadResult, "File " + fileName + " download failed");
                }
                finally
                {
                    protocolsManager.ReleaseProtocolLock();
                }
            }
            return ret;

        }

        /// <summary>
        /// Builds the list from a fixed buffer without contacting the device, so it always holds
        /// exactly one DeviceId.
        /// </summary>
        protected IList<DeviceId> ComputeDeviceId()
        {
            IList<DeviceId> currentDevicesOrder = new List<DeviceId>();
            object[] topologyResult = new Object[] { (byte)0, (byte)1, new byte[] { 3, 8, 2 } };

            DeviceId devId = new DeviceId();
            devId.FromBuffer(topologyResult);
            currentDevicesOrder.Add(devId);
            return currentDevicesOrder;
        }


        /// <summary>
        /// Returns null when the lock is not obtained or CheckError rejects the reply; otherwise
        /// returns the devices parsed from the reply.
        /// </summary>
        protected IList<DeviceId> OpenSystemForUpload(string actionId)
        {
            IList<DeviceId> devicesList = null;
            if (protocolsManager.LockProtocol())
            {
                try
                {
                    object[] openResult = protocolsManager.ExecuteCommunicationService("OpenSystemUpload", new object[] { (Byte)1, (Byte)0, actionId });
                    if (iocConnection.CheckError(openResult, "Open file upload failed"))
                    {
                        devicesList = GetListOfDeviceIds(openResult);
                    }
                }
                finally
                {
                    protocolsManager.ReleaseProtocolLock();
                }
            }
            return devicesList;
        }

        /// <summary>
        /// Item 1 of the reply is an object array whose element 0 is skipped; each later element is
        /// an object array parsed into one DeviceId, in order. For example, an array of length 3
        /// gives two devices, from elements 1 and 2.
        /// </summary>
        protected static IList<DeviceId> GetListOfDeviceIds(object[] topologyResult)
        {
            IList<DeviceId> currentDevicesOrder = new List<DeviceId>();
            Object[] prec = (Object[])topologyResult[1];
            for (int i = 1; i < prec.Length; i++)
            {
                object[] rso = (object[])prec[i];
                DeviceId devId = new DeviceId();
                devId.FromBuffer(rso);
                currentDevicesOrder.Add(devId);
            }
            return currentDevicesOrder;
        }

        /// <summary>
        /// Uses the first device whose LogicalAddress is 1 as the gateway and sends its serialized
        /// buffer with the OpenSystemDownload request. If no device matches, an error is appended
        /// and false is returned without any request.
        /// </summary>
        protected bool OpenSystemForDownload(IList<DeviceId> deviceIdsList, Byte deviceAddress_m, string actionId)
        {
            bool ret = false;

            DeviceId gateway = null;
            foreach (DeviceId device in deviceIdsList)
            {
                if (device.LogicalAddress == 1)
                {
                    gateway = device;
                    break;
                }
            }
            if (gateway != null)
            {
                object[] deviceBuffer = gateway.ToBuffer();

                if (protocolsManager.LockProtocol())
                {
                    try
                    {
                        object[] openResult = protocolsManager.ExecuteCommunicationService("OpenSystemDownload", new object[] { deviceAddress_m, (Byte)0, actionId, deviceBuffer });
                        ret = iocConnection.CheckError(openResult, "Open file download failed");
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
            return ret;
        }
        #endregion

        /// <summary>
        /// Big-endian combination: (0x00, 0x05) gives 5 and (0x01, 0x00) gives 256.
        /// </summary>
        static protected ushort GetWord(byte firstByte, byte secondByte)
        {
            return (ushort)((firstByte << 8) | secondByte);
        }

        #region UserProgressNotification management

        /// <summary>
        /// A null title with total and current both 0 resets the display to an empty title and 0
        /// percent. Otherwise current &gt;= total gives 100, which also covers total 0 and avoids a
        /// division by zero; else the percent is truncated, so current 3 of total 8 gives 300 / 8 =
        /// 37. Needs the document built by BeforeExecute.
        /// </summary>
        protected virtual void NotifyProgress(string title, uint total, uint current)
        {
            UInt16 percent = 0;
            if (((title == null) && (total == 0)) && (current == 0))
            {
                title = string.Empty;
            }
            else
            {
                if (current >= total)
                {
                    percent = 100;
                }
                else
                {
                    percent = ((UInt16)((current * 100) / total));
                }
            }

            onProgressElement.Attributes[TITLE_ATTRIBUTE_NAME].Value = title;
            onProgressElement.Attributes[PERCENT_ATTRIBUTE_NAME].Value = (percent).ToString(CultureInfo.InvariantCulture);
            // Sends the serialized document text, not the element, as the OnProgress event
            // payload.
            kernel.ServicesManager.NotifyEvent("OnProgress", progressDocument.InnerXml);
        }

        #endregion UserProgressNotification management

        #region Parameters value handling

        /// <summary>
        /// Reads in batches of at most 24 addresses, each under its own protocol lock. For example,
        /// 50 parameters give (50 + 23) / 24 = 3 batches at offsets 0, 24 and 48, of sizes 24, 24 and
        /// 2. Returns {true, dictionary} keyed by parameter Id, {false} when a request returns
        /// null, or {false, dictionary} when a batch fails or its lock is not obtained.
        /// </summary>
        protected object[] ReadNonConsecutiveParametersValue(IList<IParameter> paramsList, string actionId)
        {
            // Item 1 stays null until some batch succeeds. One dictionary is shared by all
            // batches, so item 1 ends up holding the values of every successful batch. A parameter
            // Id that appears twice makes Dictionary.Add throw.
            object[] readSucceeded = new object[]{true, null};
            IDictionary<string, ushort> paramsIdAndValue = new Dictionary<string,ushort>();
            // Rounds up: 0 parameters give 0 batches and the result {true, null}; 24 give 1 batch
            // and 25 give 2.
            int iterCount = (paramsList.Count + READ_NON_CONSECUTIVE_NBER_PARAM_MAX - 1) / READ_NON_CONSECUTIVE_NBER_PARAM_MAX;
            for(int i=0;i<iterCount;i++)
            {
               int parameterIdxOffset = i * READ_NON_CONSECUTIVE_NBER_PARAM_MAX;
               ushort[] mbAddressesList = GetMbAddressesList(paramsList, parameterIdxOffset);
               if (protocolsManager.LockProtocol())
               {
                   try{

                       object[] rslt =protocolsManager.ExecuteCommunicationService("NonConsecutiveRead", new object[]{(byte) 0x01, (byte) 0x00, actionId, mbAddressesList});
                       // A null reply stops every remaining batch. A reply whose first item is
                       // false skips this batch and makes the overall result false.
                       if (rslt == null)
                       {
                           readSucceeded = new object[]{false};
                           break;
                       }
                       if (rslt != null && rslt.Length == 2 && (bool)rslt[0])
                       {
                           int readCount = 0;
                           object[] parametersList = (object[])rslt[1];
                           for (int j = 0; j < mbAddressesList.Length; j++)
                           {
                               IParameter param = paramsList[(parameterIdxOffset + j)];
                               // Reply entries are matched to addresses by position, since
                               // readCount always equals j. An entry whose first item is false is
                               // skipped, so that parameter's Id is missing from the dictionary.
                               object[] resultForOneParam = (object[])parametersList[readCount];
                               if (resultForOneParam != null && resultForOneParam.Length == 2 && (bool)resultForOneParam[0])
                               {
                                   ushort paramValue= (ushort)resultForOneParam[1];
                                   paramsIdAndValue.Add(param.Id, paramValue);
                               }
                               readCount++;
                           }
                           // Reassigned after each successful batch; it is always the same
                           // dictionary, so earlier values are kept.
                           readSucceeded[1] = paramsIdAndValue;
                       }
                       else
                       {
                           readSucceeded[0] = false;
                       }
                   }
                   finally
                   {
                       protocolsManager.ReleaseProtocolLock();
                   }
               }
               else
               {
                   readSucceeded[0] = false;
               }
            }
            return readSucceeded;
        }

        /// <summary>
        /// Same batching as ReadNonConsecutiveParametersValue, but each value read is written
        /// straight into the parameter model. A null reply makes the result {false} and stops the
        /// read; a failed reply, or a lock not obtained, skips that batch and makes it false too.
        /// </summary>
        protected object[] ReadNonConsecutiveParameters(IList<IParameter> paramsList, string actionId)
        {
            // The result has a single item, unlike ReadNonConsecutiveParametersValue. Values are
            // applied through ChangeParamValue, so a parameter being edited keeps its current
            // value.
            object[] readSucceeded = new object[]{true};
            int iterCount = (paramsList.Count + READ_NON_CONSECUTIVE_NBER_PARAM_MAX - 1) / READ_NON_CONSECUTIVE_NBER_PARAM_MAX;
            for(int i=0;i<iterCount;i++)
            {
               int parameterIdxOffset = i * READ_NON_CONSECUTIVE_NBER_PARAM_MAX;
               ushort[] mbAddressesList = GetMbAddressesList(paramsList, parameterIdxOffset);
               if (protocolsManager.LockProtocol())
               {
                   try{

                       object[] rslt =protocolsManager.ExecuteCommunicationService("NonConsecutiveRead", new object[]{(byte) 0x01, (byte) 0x00, actionId, mbAddressesList});
                       if (rslt == null)
                       {
                           readSucceeded = new object[]{false};
                           break;
                       }
                       if (rslt != null && rslt.Length == 2 && (bool)rslt[0])
                       {
                           int readCount = 0;
                           object[] parametersList = (object[])rslt[1];
                           for (int j = 0; j < mbAddressesList.Length; j++)
                           {
                               IParameter param = paramsList[(parameterIdxOffset + j)];
                               object[] resultForOneParam = (object[])parametersList[readCount];
                               if (resultForOneParam != null && resultForOneParam.Length == 2 && (bool)resultForOneParam[0])
                               {
                                   ushort paramValue= (ushort)resultForOneParam[1];
                                   // The change is made with the device brick as its source rather
                                   // than this service.
                                   ChangeParamValue(param, paramValue, deviceBrick);
                               }
                               readCount++;
                           }
                       }
                       else
                       {
                           readSucceeded[0] = false;
                       }
                   }
                   finally
                   {
                       protocolsManager.ReleaseProtocolLock();
                   }
               }
               else
               {
                   readSucceeded[0] = false;
               }
            }
            return readSucceeded;
        }

        /// <summary>
        /// Leaves the value alone while the parameter's "editing" attribute is true, so a read
        /// cannot overwrite a value being edited; otherwise Value is changed with the given owner
        /// as source.
        /// </summary>
        private void ChangeParamValue(IParameter paramToChange, ushort newValue, IDeviceBrick changeOwner)
        {
            bool isParamInEditing = paramToChange.GetAttribute("editing").AsBoolean();
            if (!isParamInEditing)
            {
                IAttribute valueAttribute = paramToChange.GetAttribute("Value");
                valueAttribute.ChangeFrom(changeOwner, newValue);
            }
        }

        /// <summary>
        /// Takes at most 24 addresses starting at the offset. With 50 parameters, offset 24 gives
        /// 24 because 50 &gt; 48, while offset 48 gives 50 - 48 = 2. With exactly 48 parameters,
        /// offset 24 takes the else branch and still gives 24.
        /// </summary>
        private ushort[] GetMbAddressesList(IList<IParameter> paramsList, int parameterIdxOffset)
        {
            int nberParamsToWrite = 0;
            if (paramsList.Count > parameterIdxOffset + READ_NON_CONSECUTIVE_NBER_PARAM_MAX)
            {
                nberParamsToWrite = READ_NON_CONSECUTIVE_NBER_PARAM_MAX;
            }
            else
            {
                nberParamsToWrite = paramsList.Count - parameterIdxOffset;
            }
            ushort[] mbAddresses = new ushort[nberParamsToWrite];


            for(int index = 0; index<nberParamsToWrite;index++)
            {
                // The "mbAddress" attribute must be a UInt16Attribute; any other type makes this
                // cast throw.
                UInt16Attribute att = (UInt16Attribute)(paramsList[parameterIdxOffset + index].GetAttribute("mbAddress"));
                mbAddresses[index] = att.Value;
            }
            return mbAddresses;
        }
        #endregion

        #region Functions Manager management

        /// <summary>
        /// Uses the first FunctionsManagerBrick the element provider lists, not the cached
        /// functionManager. Returns item 0 of the dialog result as an int, or 0 when no such brick
        /// exists.
        /// </summary>
        public int DisplayModalDialogBox(string panelId, bool showBorder, params object[] userData)
        {
            int result = 0;
            IList<FunctionsManagerBrick> modules = kernel.ElementsProvider.GetElements<FunctionsManagerBrick>();
            if (modules.Count > 0)
            {
                FunctionsManagerBrick module = modules[0];

                object[] dialogBoxResult;
                if (showBorder)
                {
                    dialogBoxResult = module.DisplayComplexDialogBox(panelId, userData);
                }
                else
                {
                    dialogBoxResult = module.DisplayComplexDialogBoxNoBorder(panelId, userData);
                }
                result = ((int)dialogBoxResult[0]);
            }
            return result;
        }

        /// <summary>
        /// Shows the error panel with the given code; does nothing when no functions manager was
        /// resolved.
        /// </summary>
        public void DisplayComplexDialogBox(string errorCode)
        {
            FunctionsManagerBrick fm = functionManager;
            if (fm != null)
            {
                fm.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { errorCode });
            }
        }
        #endregion
        /// <summary>
        /// Walks ParentDevice until it is null or points back to the same device. A device without
        /// a parent is its own root.
        /// </summary>
        protected IDeviceBrick GetRootDevice(IDeviceBrick deviceBrick_m)
        {
            IDeviceBrick ret = deviceBrick_m;
            while ((ret.ParentDevice != null) && (ret.ParentDevice != ret))
            {
                ret = ret.ParentDevice;
            }
            return ret;
        }

        /// <summary>
        /// The value text must parse as UInt16; otherwise nothing is sent and no error is reported.
        /// On failure the Error1010 panel also gets the drive's CAL policy flag as text, or null
        /// when it cannot be found.
        /// </summary>
        protected void WriteParameter(IParameter parameter)
        {
            string actionId = "WriteParameter";
            UInt16 paramValue = 0;
            if (UInt16.TryParse(parameter.GetAttribute("Value").AsObject().ToString(), out paramValue))
            {
                Byte[] value = BitConverter.GetBytes(paramValue);
                // BitConverter uses host byte order; on a little-endian host 0x1234 gives {0x34,
                // 0x12}, and reversing it yields the most-significant-first order {0x12, 0x34}.
                Array.Reverse(value);

                // The boxed "mbAddress" value must be a UInt16 for this unboxing cast to succeed.
                UInt16 mbAddress = (UInt16)parameter.GetAttribute("mbAddress").AsObject();
                #region Sending Informations

                object[] rslt = null;
                if (protocolsManager.LockProtocol())
                {
                    try
                    {
                        rslt = protocolsManager.ExecuteCommunicationService("IocWriteObject", new object[]
                        {
                            (UInt32)mbAddress
                            ,(byte)0x01
                            ,value
                            ,(byte)0x01
                            ,(byte)0x00
                            ,actionId
                        });
                    }
                    finally
                    {
                        protocolsManager.ReleaseProtocolLock();
                    }
                }
                #endregion
                if (!iocConnection.CheckError(rslt, "Write parameter at " + mbAddress.ToString() + " failed"))
                {
                   
                    // Each step is null-conditional, so a missing parent, parameters manager or
                    // attribute leaves cpaPol null.
                    IAttribute cpaPol = deviceBrick?.ParentDevice?.ParametersManager?.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_IsCALPolicySupported");

                    FunctionsManagerBrick fm = functionManager;
                    if (fm != null)
                    {
                        fm.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1010", cpaPol != null ? cpaPol.AsString() : null });
                    }
                }
            }
        }

        /// <summary>
        /// Takes an object argument that must be {IList&lt;IParameter&gt;, AutoResetEvent}; any
        /// other shape returns at once without signalling. The whole list is written under one
        /// protocol lock, and each failed write shows its own Error1010 panel.
        /// </summary>
        protected void WriteParameters(object argument)
        {
            IList<IParameter> paramsList = null;
            AutoResetEvent waitEvent = null;
            object[] usrData = argument as object[];
            if (usrData != null && usrData.Length == 2 && usrData[0] is IList<IParameter> && usrData[1] is AutoResetEvent)
            {
                paramsList = (IList<IParameter>)usrData[0];
                waitEvent = (AutoResetEvent)usrData[1];
            }
            if (paramsList == null)
            {
                // Invalid parameters
                return;
            }

            if (protocolsManager.LockProtocol())
            {
                try
                {
                    foreach(IParameter parameter in paramsList){
                       UInt16 paramValue = 0;
                       // A null value object passes null to TryParse, which fails, so that
                       // parameter is skipped.
                       if (UInt16.TryParse(parameter.GetAttribute("Value").AsObject()?.ToString(), out paramValue))
                       {
                           Byte[] value = BitConverter.GetBytes(paramValue);
                           Array.Reverse(value);
   
                           UInt16 mbAddress = (UInt16)parameter.GetAttribute("mbAddress").AsObject();
                           object[] rslt = protocolsManager.ExecuteCommunicationService("IocWriteObject", new object[]
                           {
                                (UInt32)mbAddress
                                ,(byte)0x01
                                ,value
                                ,(byte)0x01
                                ,(byte)0x00
								,"WriteParameter"
                           });
                           if (!iocConnection.CheckError(rslt, string.Format("Write parameter at {0} failed",mbAddress)))
                           {
                               IAttribute cpaPol = deviceBrick?.ParentDevice?.ParametersManager?.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_IsCALPolicySupported");

                               FunctionsManagerBrick fm = functionManager;
                               if (fm != null)
                               {
                                   fm.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1010", cpaPol != null ? cpaPol.AsString() : null });
                               }
                           }
                       }
                    }
                }
                finally
                {
                    protocolsManager.ReleaseProtocolLock();
                }
            }
            // Signalled after the lock is released, and also when the lock was not obtained, so a
            // caller waiting on the event is released in both cases.
            waitEvent?.Set();

        }


        /// <summary>
        /// True only when CNF1, CNF2 and CHM all read exactly "NO" and CGTY is not "OEM"; the
        /// string comparisons are ordinal and case-sensitive.
        /// </summary>
        protected bool IsInOneConffMode()
        {
            bool ret = true;
            if (!this.cnf1Param.GetAttribute("Value").AsString().Equals("NO")
                || !this.cnf2Param.GetAttribute("Value").AsString().Equals("NO")
                || !this.chmParam.GetAttribute("Value").AsString().Equals("NO"))
            {
                ret = false;
            }
            else
            {

                if (this.cgtyParam.GetAttribute("Value").AsString().Equals("OEM"))
                   
                
                {
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// Copies the first three ids and sets Id4 to 0, which GetFileConfId reads as RAM; returns
        /// null for a null input.
        /// </summary>
        protected FileId GetAssociatedRAMConf(FileId fileId)
        {
            FileId ret = null;
            if (fileId != null)
            {
                ret = new FileId();
                ret.Id1 = fileId.Id1;
                ret.Id2 = fileId.Id2;
                ret.Id3 = fileId.Id3;
                ret.Id4 = 0;
            }
            return ret;
        }

        /// <summary>
        /// Tries the file with Id4 set to activeConfId, then falls back to Id4 = 1 (CONF0); returns
        /// null when the model has neither for the given version. For example, activeConfId 3
        /// missing and 1 present gives x.y.z.1. A null input returns null without any file check.
        /// </summary>
        protected FileId GetAssociatedActiveConf(FileId fileId,byte activeConfId, string FILE_VERSION)

        {
            FileId ret = null;
            if (fileId != null)
            {
                ret= new FileId();
                ret.Id1 = fileId.Id1;
                ret.Id2 = fileId.Id2;
                ret.Id3 = fileId.Id3;
                ret.Id4 = activeConfId;
            }

            if (ret != null && !deviceModel.FileExists(ret.ToString(), FILE_VERSION))
            {
                // Only Id4 actually changes here; the first three ids are assigned the same values
                // they already hold.
                ret.Id1 = fileId.Id1;
                ret.Id2 = fileId.Id2;
                ret.Id3 = fileId.Id3;
                ret.Id4 = 1;

                if (!deviceModel.FileExists(ret.ToString(), FILE_VERSION))
                {
                    ret = null;
                }

            }
            return ret;
        }

        /// <summary>
        /// Values of Id4 above 3 give enum values with no named member.
        /// </summary>
        protected CONFID GetFileConfId(FileId fileId)
        {
            return (CONFID)fileId.Id4;
        }
    }
}
