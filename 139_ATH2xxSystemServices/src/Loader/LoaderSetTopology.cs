/*
 * Writes a loader file's compatibility data into the drive topology and records the user's
 * book/compact and protocol choice. DoExecute takes a DeviceStructure, sets the applicative state
 * attribute and decodes its hex compatibility string into twenty 16-bit values. It checks the VGP
 * value against the supported list and a minimum of 9, prompting the user when the value exceeds
 * the list. After the values are written, references whose NCV and VCAL match the new values feed
 * a selection dialog; these references are read once from a reference XML file. The dialog's reply
 * sets the PWT and IP Version attributes and the returned card-image flag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations;
using RENLAVO.SysDev.System;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using System.IO;
using System.Xml.Serialization;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using DD.FM.Architecture;
using ATV320SystemServices.DeviceConversion;

namespace ATH2xxSystemServices.Loader
{
    //LoaderSetTopology
    [ArchitectureLayer.Architecture.Attributes.DefaultService(true)]
    public class LoaderSetTopology : SynchronousService
    {
        #region Constant attribute for topology compatibility Data
        /// <summary>
        /// Prefix shared by the topology attribute paths read here; GetFirmwareVersion appends the
        /// parameter and attribute names to it.
        /// </summary>
        private const string _Model = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp";

        /// <summary>
        /// Order is significant: entry i receives decoded value i from parseCompatData, so index 0
        /// is NCV, 1 is VCAL and 13 is VGP, which DoExecute reads as driveCompatData[13].
        /// </summary>
        private static readonly String[] _CompatAttributes = 
            {
                "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_NCVfromLoader",
                "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_VCALfromLoader",
                "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_C1CT",
                "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_PWVU",
                "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_CTVU",
                "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_PN0",
                "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_PN1",
                "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_PN2",
                "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_SPN",
                "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_SFE1",
                "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_SFE2",
                "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_SFE3",
                "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_SFE4",
                "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_VGP",
                "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_VFDC",
                "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_O1CT",
                "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_O1CG",
                "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_BNVD",
                "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_CTVD",
                "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_EBHT"
            };
        #endregion 



        #region Run-time variables

        //stores the per family firmware and references mapping
        private FamilyFirmwareReferenceInfoCollection FamilyFirmWareReferenceInfoMapping { get; set; }

        //attribute path holding the supported VGP values
        private const string SUPPORTEDVGP = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_VGP|PPT#SupportedValues";
        
        //min Vector Generation Profel value supported by DTM Tool
        private ushort minVGPValueSupportedByDtm = 9;

        /// <summary>
        /// The same owner is viewed three ways: systemDevice as IDeviceBrick for parameter access,
        /// _systemDevice as SystemDeviceBrick for its kernel, and devBrick as DeviceBrick for its
        /// function manager dialogs. Each stays null if the owner is not of that type.
        /// </summary>
        private readonly RENLAVO.SysDev.Architecture.IDeviceBrick systemDevice;
        private readonly RENLAVO.SysDev.Architecture.SystemDeviceBrick _systemDevice;
        /// <summary>
        /// Rebuilt on every PopulateReferences call, keyed by firmware version.
        /// </summary>
        private Dictionary<string, List<ReferenceInfo>> firmwareAndReferences = null;
        /// <summary>
        /// Filled across calls; once it is non-null, the reference file is not loaded a second
        /// time.
        /// </summary>
        private Dictionary<string, ReferenceInfo> allReferences = null;
        #endregion

        #region initialize
        //Initialize topology
        public LoaderSetTopology(IArchitectureElement serviceOwner)
            : base("LoaderSetTopology", serviceOwner)
        {
            #region constructors
            var deviceBrick = serviceOwner as RENLAVO.SysDev.Architecture.IDeviceBrick;
            if (deviceBrick != null)
            {
                systemDevice = deviceBrick;
            }
            _systemDevice = serviceOwner as RENLAVO.SysDev.Architecture.SystemDeviceBrick;
            // devBrick is set only when the owner is also a DeviceBrick; without it, the VGP
            // prompt in DoExecute is skipped.
            if (systemDevice != null)
            {
                RENLAVO.SysDev.Architecture.DeviceBrick device = systemDevice as RENLAVO.SysDev.Architecture.DeviceBrick;
                if (device != null)
                {
                    devBrick = device;
                }
            }
            #endregion
        }

        #endregion
        #region executing
        //Execute loader set topology
        protected override object[] DoExecute(params object[] arguments)
        {
            // Turns true only once the VGP is accepted and the selection step has run.
            bool result = false;
            // Defaults written to the PWT and IP Version attributes when no selection comes back
            // from the dialog.
            short book = -1;
            string protocolName = "IP2x";

            // A null or non-DeviceStructure argument skips all attribute writes, and the method
            // returns a single true.
            DeviceStructure deviceStructure = arguments[0] as DeviceStructure;
            if (deviceStructure != null)
            {
                #region update applicative state

                string currentDtmUcPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentDTMUC";
                ParametersManager.Valorizations.Attributes.IAttribute applicalattribute = null;
                var attribute1 = systemDevice.ExtraDataParametersManager.GetElement(currentDtmUcPath) as ParametersManager.Valorizations.Attributes.IAttribute;
                if (attribute1 != null)
                {
                    applicalattribute = attribute1;
                }
                if (applicalattribute != null)
                {
                     
                    string attributeValue = applicalattribute.AsString();
                    // Sets CurrentDTMUC to "LoaderAction" before any topology attribute changes;
                    // the value read just above is not used afterwards.
                    applicalattribute.ChangeFromString(this, "LoaderAction");                    
                }

                #endregion                               


                // The hex string becomes bytes that parseCompatData reads two at a time; a short
                // string leaves the trailing values at zero.
                byte[] compatData = HexaTool.HexaStringToByteArray(deviceStructure.CompatibilityData);
                ushort[] driveCompatData = parseCompatData(compatData);

                //check whether at the most one VGP value of the given Firmware V2/V3 Topology is supported by the PowerSuite DTM
                ushort maxValueVGPSupported = 0;
                ParametersManager.Valorizations.Attributes.IAttribute attribute = null;
                // maxValueVGPSupported starts at 0 and comes back as the largest parsed supported
                // value, e.g. 12 for a list of 9, 10 and 12.
                bool isTopologyContainsVGPSupp = TestListOfVGPSupported(driveCompatData, ref maxValueVGPSupported);

                if (!isTopologyContainsVGPSupp)
                {
                    // A VGP below the minimum of 9 counts as acceptable here and is kept.
                    if (minVGPValueSupportedByDtm > driveCompatData[13])
                    {
                        // Marks a below-minimum VGP as acceptable, which also lets the
                        // book/compact step run for it.
                        isTopologyContainsVGPSupp = true;
                    }
                    else
                    {
                        // Without a DeviceBrick owner no prompt is shown, so an unsupported VGP
                        // leaves the flag false and the book/compact step is skipped.
                        if (devBrick != null)
                        {
                            //update maximum Vector Group Profile supported by the PowerSuite DTM                            
                            attribute = systemDevice.ParametersManager.GetAttribute(_CompatAttributes[13]);
                            if (attribute != null)
                            {
                                // The VGP attribute takes the highest supported value before
                                // prompting; the loop further down writes it again from
                                // driveCompatData[13].
                                attribute.ChangeFromString(this, maxValueVGPSupported.ToString());
                            }

                            // The prompt receives the firmware version and the maximum supported
                            // VGP.
                            string firmWareVersion = GetFirmwareVersion(ATTRIBUTE_DRIVE_VERSION);
                            object[] tempResult = devBrick.functionManager.DisplayComplexDialogBox(RESULT_DIALOG,
                                                                                                new object[] {firmWareVersion,
                                                                                                 maxValueVGPSupported
                                                                                            });
                            if (tempResult != null)
                            {
                                // A reply of 0 declines and any other integer accepts; a null
                                // reply leaves the earlier false in place.
                                if (((int)tempResult[0]) == 0)
                                {
                                    isTopologyContainsVGPSupp = false;
                                }
                                else
                                {
                                    isTopologyContainsVGPSupp = true;
                                }
                            }
                        }
                    }

                    // Example: with supported maximum 12 and loaded VGP 14, acceptance by the user
                    // stores 12. A VGP below 9 was marked acceptable above and is never replaced.
                    if (isTopologyContainsVGPSupp && minVGPValueSupportedByDtm <= driveCompatData[13])
                    {
                        // replace the VGP with the maximum supported value
                        driveCompatData[13] = maxValueVGPSupported;
                    }
                }

                //changing parameters values
                for (int i = 0; i < _CompatAttributes.Length; i++)
                {
                    // Writes all twenty decoded values, including a possibly replaced VGP, and
                    // skips missing attributes. These writes must come before
                    // ShowBookOrCompactSelection, which reads the new NCV and VCAL back to match
                    // references.
                    attribute = systemDevice.ParametersManager.GetAttribute(_CompatAttributes[i]);
                    if (attribute != null)
                    {
                        attribute.ChangeFromString(this, driveCompatData[i].ToString());
                    }
                }

                // A declined or unprompted unsupported VGP still writes the values above but skips
                // the selection dialog and the PWT and IP Version updates.
                if (isTopologyContainsVGPSupp)
                {
                    //ask the user whether he/she wants to have book or compact Option selected
                    object[] bookOrCompactObj = ShowBookOrCompactSelection();
                    if (bookOrCompactObj != null && bookOrCompactObj.Length >= 2)
                    {
                        book = ((short)bookOrCompactObj[0]);
                        // ShowBookOrCompactSelection always returns two elements, so this branch
                        // always runs. book is -1 when nothing was confirmed, and 0 when a
                        // confirmation carried no parsable number.
                        protocolName = bookOrCompactObj != null ? bookOrCompactObj[1]?.ToString() : null;
                    }

                    result = true;

                    attribute = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_PWT");
                    if (attribute != null)
                    {
                        // The short is stored as text, e.g. "-1" when the dialog was not
                        // confirmed.
                        attribute.ChangeFromString(this, book.ToString());
                    }

                    attribute = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_IP Version");
                    if (attribute != null)
                    {                        
                        attribute.ChangeFromString(this, protocolName != null ? protocolName.ToString() : null);
                    }
                }
            }

            #region update the Field Bus card image explorer : IOC
            if (result)
            {
                bool loadCardImage = false;
                // Only book values 2 and 3 request the card image; -1, 0 or any other value
                // returns false.
                if (book == 2 || book == 3)
                {
                    loadCardImage = true;
                }
                return new object[] {loadCardImage};
            }
            #endregion

            // Reached when the argument was not a DeviceStructure or the VGP was not accepted;
            // both cases report true.
            return new object[] { true };
        }

        #region private Methods
        //Get firmware version
        private string GetFirmwareVersion(string attributeName)
        {
            string result = string.Empty;
            // e.g. ATTRIBUTE_DRIVE_VERSION yields the path ending in
            // "PRM#Drive_Identification|ATB#Drive_Firmware Version"; a missing attribute gives an
            // empty string.
            ParametersManager.Valorizations.Attributes.IAttribute attriFirmWareVers = systemDevice.ParametersManager.GetAttribute(_Model + "|PRM#Drive_Identification|" + attributeName);
            if (attriFirmWareVers != null)
            {
                result = attriFirmWareVers.AsString();
            }

            return result;
        }

        //Check if the replaced topology contain an unsupported VGP by Dtm Tool
        private bool TestListOfVGPSupported(ushort[] driveCompatData, ref ushort maxValueVGPSupported)
        {
            bool result = false;
            ushort vgpSupprotedValue;

            // The supported values are read as a list of strings from the SupportedValues property
            // of the VGP attribute.
            ParametersManager.Valorizations.Attributes.IAttribute attriFirmWareVers = systemDevice.ParametersManager.GetAttribute(SUPPORTEDVGP);
            if (attriFirmWareVers != null)
            {
                var listVGPSupPossibleValues = attriFirmWareVers.AsObject() as List<string>;

                foreach (string vgpValue in listVGPSupPossibleValues)
                {
                    // A value that does not parse becomes 0 and so never raises the maximum.
                    UInt16.TryParse(vgpValue, out vgpSupprotedValue);
                    if (vgpSupprotedValue > maxValueVGPSupported)
                    {
                        maxValueVGPSupported = vgpSupprotedValue;
                    }
                }
            }

            // Example with minimum 9 and maximum 12: VGP 5 gives false, VGP 11 gives true and VGP
            // 14 gives false. The caller tells the first case from the last by comparing against
            // the minimum again.
            if (minVGPValueSupportedByDtm > driveCompatData[13])
            {
                result = false;
            }
            else
            {
                if (maxValueVGPSupported >= driveCompatData[13])
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }
        //Parse compatible data
        private ushort[] parseCompatData(byte[] compatData)
        {
            // Length follows _CompatAttributes, so the array always has twenty entries, and index
            // 13 is in range even for short input.
            ushort[] result = new ushort[_CompatAttributes.Length];
            byte[] tempBytesValue = new byte[2];
            for (int i = 0; i < _CompatAttributes.Length; i++)
            {
                // Stops at the first incomplete pair; an odd trailing byte is ignored and the
                // remaining entries stay 0.
                if (i * 2 + 1 >= compatData.Length)
                {
                    break;
                }

                // Bytes are swapped before BitConverter, so on a little-endian host the first byte
                // of each pair is the high byte: 0x01 0x2C decodes to 300.
                tempBytesValue[0] = compatData[i * 2 + 1];
                tempBytesValue[1] = compatData[i * 2];

                result[i] = BitConverter.ToUInt16(tempBytesValue, 0);
            }

            return result;
        }

        //Ask the user whether he/she wants to have book or compact Option selected
        private object[] ShowBookOrCompactSelection()
        {
            // Defaults mirror DoExecute, so a missing kernel, function manager or confirmation
            // returns book -1 and protocol "IP2x".
            FunctionsManagerBrick _functionManager = null;
            short book = -1;
            string protocolName = "IP2x";

            if (this.kernel != null)
            {
                _functionManager = this.kernel.ElementsProvider
                    .GetElement<FunctionsManagerBrick>("ATH2xx#FunctionModule#FunctionModule.DD.UserFunctions");
            }

            if (_functionManager != null && systemDevice != null)
            {
                Dictionary<string, ReferenceInfo> matchingReferences = GetMatchingReferences();

                // When the attribute is missing, an empty version is passed to the dialog.
                var driveFirmwareAttribute = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Firmware Version") as ParametersManager.Valorizations.Attributes.IAttribute;
                string firmWareVersion = string.Empty;
                if (driveFirmwareAttribute != null)
                {
                    firmWareVersion = driveFirmwareAttribute.AsString();
                }

                // The dialog receives the owner, the references matched by NCV and VCAL, and the
                // firmware version. Its reply is used only if it has at least three elements.
                object[] bookOrCompactObj = _functionManager.DisplayComplexDialogBoxNoBorder("SetTopoBookOrCompact",
                                                                                                new object[] {systemDevice,
                                                                                                 matchingReferences,
                                                                                                 firmWareVersion
                                                                                            });
                if (bookOrCompactObj != null && bookOrCompactObj.Length >= 3)
                {
                    bool result = false;
                    // Only an explicit boolean true in the first element counts as confirmation;
                    // anything else keeps the defaults.
                    if (bookOrCompactObj[0] is bool && true == (bool)bookOrCompactObj[0])
                    {
                        result = true;
                    }

                    if (result)
                    {
                        // TryParse sets book to 0 when the second element is null or not a short,
                        // so a confirmed reply without a number yields 0, not -1.
                        Int16.TryParse(bookOrCompactObj[1] != null ? bookOrCompactObj[1].ToString() : null, out book);
                        if (bookOrCompactObj[2] != null)
                        {
                            protocolName = bookOrCompactObj[2].ToString();
                        }
                    }
                }
            }

            return new object[2] {book, protocolName != null ? protocolName.ToString() : null };
        }
        #endregion
        #endregion

        #region get matching topology reference
        private Dictionary<string, ReferenceInfo> GetMatchingReferences()
        {
            string sourceNcv = string.Empty;
            string sourceVcal = string.Empty;

            var ncvFLoaderAttr = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_NCVfromLoader");
            var vcalFLoaderAttr = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_VCALfromLoader");
            if (ncvFLoaderAttr != null)
            {
                sourceNcv = ncvFLoaderAttr.AsString();
            }
            if (vcalFLoaderAttr != null)
            {
                sourceVcal = vcalFLoaderAttr.AsString();
            }

            // The kernel comes from the SystemDeviceBrick view of the owner. It is null when the
            // owner is another type, and PopulateReferences then keeps any kernel it already has.
            return PopulateReferences(this._systemDevice != null ? this._systemDevice.Kernel : null, sourceNcv, sourceVcal);
        }
        #endregion

        #region Get firmwareversion + familyName vs reference Mapping
        /// <summary>
        /// Maps firmware versions to references and returns the references matching the given NCV and VCAL
        /// </summary>
        public Dictionary<string, ReferenceInfo> PopulateReferences(IKernel outkernel, string sourceNcv, string sourceVcal)
        {
            firmwareAndReferences = new Dictionary<string, List<ReferenceInfo>>();
            Dictionary<string, ReferenceInfo> ret = new Dictionary<string, ReferenceInfo>();
            string filterConfigFile = null;

            //1. Load the ReferenceFilterConfiguration.
            try
            {
                // allReferences is created before loading, so the file is read at most once per
                // instance, even when the path is empty or deserializing throws.
                if (allReferences == null)
                {
                    allReferences = new Dictionary<string, ReferenceInfo>();                    

                    if (outkernel != null)
                    {
                        // Stores the passed kernel into the base kernel, which
                        // LoadReferenceInformation uses to resolve the file path.
                        kernel = outkernel;
                    }

                    filterConfigFile = LoadReferenceInformation();

                    LoadReferences(filterConfigFile);
                }

                //2. Populate all the reference objects.-using refreence info configuration
                //3. Map the Drive firmware with corresponding VFD references.
                List<FamilyFirmWareReferenceInfo> familyFirmWareReferenceInfoCollObj = FamilyFirmWareReferenceInfoMapping?.FamilyFirmWareReferenceInfoCollObj;
                if (familyFirmWareReferenceInfoCollObj != null)
                {
                    foreach (FamilyFirmWareReferenceInfo FamilyFirmWareMapValue in familyFirmWareReferenceInfoCollObj)
                    {
                        // Each firmware version gets a key once; later entries with the same
                        // version reuse it.
                        if (!firmwareAndReferences.ContainsKey(FamilyFirmWareMapValue.FirmWareVersion))
                        {
                            firmwareAndReferences[FamilyFirmWareMapValue.FirmWareVersion] = new List<ReferenceInfo>();
                        }

                        List<ReferenceInfo> refColl = FamilyFirmWareMapValue.ReferenceInfoCollection;
                        if (refColl != null)
                        {
                            foreach (ReferenceInfo materialReferenceObj in refColl)
                            {
                                if (!allReferences.ContainsKey(materialReferenceObj.Reference))
                                {
                                    allReferences[materialReferenceObj.Reference] = materialReferenceObj;
                                }

                                // A reference is returned only when both NCV and VCAL equal the
                                // loader values exactly; for repeated reference names the first
                                // match is kept.
                                if (materialReferenceObj.NCV == sourceNcv && materialReferenceObj.VCAL == sourceVcal && !ret.ContainsKey(materialReferenceObj.Reference))
                                {
                                    ret[materialReferenceObj.Reference] = materialReferenceObj;
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception)
            {
            }

            // Also reached after any exception in the block above, returning whatever matches were
            // gathered before it, possibly none.
            return ret;
        }

        //Load reference information
        private string LoadReferenceInformation()
        {
            string filterConfigFile = string.Empty;

            try
            {
                //1. Load the ReferenceFilterConfiguration.
                if (kernel != null)
                {
                    // Resolves the relative configuration path against the data folder. When that
                    // folder is zipped, the file is extracted and the first extracted path is used
                    // instead.
                    filterConfigFile = kernel.GetFullAbsoluteDataPath(null, _ReferenceFilterConfigurationFilePath);

                    if (kernel.FilesManager != null && kernel.FilesManager.DataFolderZipped)
                    {
                        string[] extractedFiles = kernel.FilesManager.ExtractFileToIsoLatedStorage(filterConfigFile);
                        if (extractedFiles != null && extractedFiles.Length > 0)
                        {
                            filterConfigFile = extractedFiles[0];
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // After an exception this is the path reached so far, which may be empty or the
            // unextracted path.
            return filterConfigFile;
        }
        #endregion

        #region load services
        #region private variables
        private const string _ReferenceFilterConfigurationFilePath = "data\\TopologyFiles\\ReferenceFilterConfiguration.xml";
        private RENLAVO.SysDev.Architecture.DeviceBrick devBrick;
        const string RESULT_DIALOG = "ForwardCompatLoaderFileId";
        private const string ATTRIBUTE_DRIVE_VERSION = "ATB#Drive_Firmware Version";
        private const string ATTRIBUTE_DISPLAYED_VERSION = "ATB#Drive_Displayed Version";
        #endregion

        //Load reference informations
        private void LoadReferences(string filePath)
        {
            // An empty path skips loading and leaves the mapping null, which PopulateReferences
            // treats as having no references.
            if (!string.IsNullOrEmpty(filePath))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(FamilyFirmwareReferenceInfoCollection));

                // The file is read as UTF-8 and closed by the using block even if deserializing
                // throws.
                using (TextReader reader = new StreamReader(filePath, System.Text.Encoding.UTF8))
                {
                    // Exceptions from Deserialize propagate to PopulateReferences, whose catch
                    // ends the scan.
                    this.FamilyFirmWareReferenceInfoMapping = serializer.Deserialize(reader) as FamilyFirmwareReferenceInfoCollection;
                }
            }    
        }
        #endregion
    }
}
