/*
 * Fills the temporary drive-identification attributes from a loader file's compatibility data and,
 * when the data is accepted, records a book-or-compact choice. DoExecute marks the current DTM use
 * case as LoaderAction and turns the hex compatibility string into one 16-bit word per entry of
 * _CompatAttributes. It checks word 13 (VGP) against the attribute's list of supported values and
 * asks the user through a dialog when the word is too high. Every word is then written to its
 * attribute. If the data was accepted, the book-or-compact dialog is shown and its two values are
 * stored in Drive_PWT and Drive_PRT. The reply is one bool: true unless that selection ran, in
 * which case it is whether the first value is 2 or 3.
 */
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.System;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using System;
using System.Collections.Generic;

namespace ATV320SystemServices.Loader
{
    
    [DefaultService(true)]
    public class LoaderSetTopology : SynchronousService
    {
        private const string _Model = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp";
        private const string SUPPORTEDVGP = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_VGP|PPT#SupportedValues";
        /// <summary>
        /// Entry i receives word i of the parsed compatibility data, so order matters; entry 13 is
        /// the VGP word the checks read.
        /// </summary>
        private static readonly string[] _CompatAttributes = new[]{
        _Model + "|PRM#Drive_Identification|ATB#Drive_NCVfromLoader",//0
        _Model + "|PRM#Drive_Identification|ATB#Drive_VCALfromLoader",//1
        _Model + "|PRM#Drive_Identification|ATB#Drive_C1CT",//2
        _Model + "|PRM#Drive_Identification|ATB#Drive_PWVU",//3
        _Model + "|PRM#Drive_Identification|ATB#Drive_CTVU",//4
        _Model + "|PRM#Drive_Identification|ATB#Drive_PN0",//5
        _Model + "|PRM#Drive_Identification|ATB#Drive_PN1",//6
        _Model + "|PRM#Drive_Identification|ATB#Drive_PN2",//7
        _Model + "|PRM#Drive_Identification|ATB#Drive_SPN",//8
        _Model + "|PRM#Drive_Identification|ATB#Drive_SFE1",//9
        _Model + "|PRM#Drive_Identification|ATB#Drive_SFE2",//10
        _Model + "|PRM#Drive_Identification|ATB#Drive_SFE3",//11
        _Model + "|PRM#Drive_Identification|ATB#Drive_SFE4",//12
        _Model + "|PRM#Drive_Identification|ATB#Drive_VGP",//13>=9
        _Model + "|PRM#Drive_Identification|ATB#Drive_VFDC",//14
        _Model + "|PRM#Drive_Identification|ATB#Drive_O1CT",//15
        _Model + "|PRM#Drive_Identification|ATB#Drive_O1CG",//16
        _Model + "|PRM#Drive_Identification|ATB#Drive_BNVD",//17
        _Model + "|PRM#Drive_Identification|ATB#Drive_CTVD",//18
        _Model + "|PRM#Drive_Identification|ATB#Drive_EBHT"//19
        };

        private readonly IDeviceBrick systemDevice;
        private DeviceBrick devBrick = null;
        const string RESULT_DIALOG = "ForwardCompatLoaderFileId";
        const string ATTRIBUTE_DRIVE_VERSION = "ATB#Drive_Firmware Version";
        const string ATTRIBUTE_DISPLAYED_VERSION = "ATB#Drive_Displayed Version";
        /// <summary>
        /// VGP words below this value skip the supported-values check and are accepted as they are.
        /// </summary>
        ushort minVGPValueSupportedByDtm = 9;
        public LoaderSetTopology(IArchitectureElement serviceOwner) : base("LoaderSetTopology", serviceOwner)
        {
            {var ownerDevice = serviceOwner as IDeviceBrick; if (ownerDevice != null)  systemDevice = ownerDevice; }
            if (systemDevice != null)
            {
                var ownerDeviceBrick = systemDevice as DeviceBrick; if (ownerDeviceBrick != null)  devBrick = ownerDeviceBrick;
            }
        }
        protected override object[] DoExecute(params object[] arguments)
        {
            bool showSetPages = false;
            DeviceStructure deviceStructure = arguments[0] as DeviceStructure;
            // These defaults are kept when no selection is made; -1 makes the reply false when the
            // selection runs.
            short driveP15 = -1;
            short driveP16 = 255;
            if (deviceStructure != null)
            {
                string attrToModify = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentDTMUC";
                IAttribute attributeToModify = null;
                IAttribute attr1 = this.systemDevice.ExtraDataParametersManager.GetElement(attrToModify) as IAttribute;
                
                if (attr1 != null)
                {
                    attributeToModify = attr1;
                }
                if (attributeToModify != null)
                {
                    string inActive = attributeToModify.AsString();
                    // The use-case attribute is set to LoaderAction only when it exists in the
                    // extra-data parameters.
                    attributeToModify.ChangeFromString(this, "LoaderAction");
                }
                byte[] hexaByteArrayFromDriveFile = HexaTool.HexaStringToByteArray(deviceStructure.CompatibilityData);
                ushort[] dataAfterParse = parseCompatData(hexaByteArrayFromDriveFile);
                // Starts at 0 and is raised by TestListOfVGPSupported to the largest supported VGP
                // value found.
                ushort suggestedP14 = 0;
                IAttribute p14Attribute = null;
                bool okToExecute = TestListOfVGPSupported(dataAfterParse, ref suggestedP14);
                //Creation: The VGP supported by the device list is not available. It's the dtm support. Ask the user what to do
                if (!okToExecute)
                {

                    // Example: a word 13 of 7 fails the test above but is accepted here with no
                    // dialog and written unchanged.
                    if(minVGPValueSupportedByDtm> dataAfterParse[13])
                    {
                        okToExecute = true;
                    }
                    else if (devBrick != null)
                    {
                        // The suggested value is written to the VGP attribute before the dialog.
                        // The loop below overwrites it with the same value if accepted, or with
                        // the drive's own word if refused.
                        p14Attribute = this.systemDevice.ParametersManager.GetAttribute(_CompatAttributes[13]);
                        if (p14Attribute != null)
                        {
                            p14Attribute.ChangeFromString(this, suggestedP14.ToString());
                        }
                        string firmwareVersion = this.GetFirmwareVersion(ATTRIBUTE_DRIVE_VERSION);
                        object[] dialogResult = devBrick.functionManager.DisplayComplexDialogBox(RESULT_DIALOG, new object[] { firmwareVersion, suggestedP14 }) as object[];
                        if (dialogResult != null)
                        {
                            // A first element of 0 refuses and any other integer accepts; a null
                            // reply leaves the import refused.
                            if (0 == (int)dialogResult[0])
                                okToExecute = false;
                            else
                                okToExecute = true;
                        }
                    }

                    if (okToExecute && minVGPValueSupportedByDtm <= dataAfterParse[13])
                    {
                        // Example: a drive word of 12 with supported values up to 10 fails the
                        // test; once accepted, 10 is written instead of 12.
                        dataAfterParse[13] = suggestedP14;
                    }
                }
 
                // Runs whether or not the data was accepted, so the attributes always get the
                // parsed words; words the data was too short to fill are 0.
                for (int i = 0; i < _CompatAttributes.Length; ++i)
                {
                    p14Attribute = this.systemDevice.ParametersManager.GetAttribute(_CompatAttributes[i]);
                    if (p14Attribute != null)
                    {
                        p14Attribute.ChangeFromString(this, dataAfterParse[i].ToString());
                    }
                }
                if (okToExecute)
                {
                    // ShowBookOrCompactSelection always returns two shorts, falling back to -1 and
                    // 255.
                    object[] showBookOrCompactValue = ShowBookOrCompactSelection();
                    if (showBookOrCompactValue != null && showBookOrCompactValue.Length == 2)
                    {
                        driveP15 = (short)showBookOrCompactValue[0];
                        driveP16 = (short)showBookOrCompactValue[1];
                    }

                    showSetPages = true;
                    IAttribute attr15 = this.systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_PWT");
                    if (attr15 != null)
                    {
                        attr15.ChangeFromString(this, driveP15.ToString());
                    }
                    IAttribute attr16 = this.systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_PRT");
                    if (attr16 != null)
                    {
                        attr16.ChangeFromString(this, driveP16.ToString());
                    }
                }
            }                     

            if (showSetPages)
            {
                bool fromBookOrCompact = false;
                // A first value of 2 or 3 gives true; -1 or any other value gives false.
                if ((driveP15 == 2) || (driveP15 == 3))
                    fromBookOrCompact = true;
                return new object[] { fromBookOrCompact };
            }

            // Reached when the argument is not a DeviceStructure or the data was refused.
            return new object[] { true };
        }


        /// <summary>
        /// Reads a drive-identification attribute of the temporary topology as a string, or returns
        /// empty when it is missing.
        /// </summary>
        private string GetFirmwareVersion(string attributeName)
        {
            string attributeValue = string.Empty;

            IAttribute attributeModify = this.systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|" + attributeName);
            if (attributeModify != null)
            {
                attributeValue = attributeModify.AsString();
            }
            return attributeValue;
        }

        /// <summary>
        /// Sets maxValueVGPSupported to the largest parsable entry of the supported-values list and
        /// reports whether word 13 is at least 9 and not above that maximum. Unparsable entries
        /// parse as 0 and cannot raise the maximum. Example: a list of 9 and 11 with word 10 gives
        /// true, and word 12 gives false. With no attribute the maximum stays 0, so any word of 9
        /// or more fails.
        /// </summary>
        private bool TestListOfVGPSupported(ushort[] driveCompatData, ref ushort maxValueVGPSupported)
        {
            bool success = false;
            ushort valueAsUShort;
            IAttribute attr1 = this.systemDevice.ParametersManager.GetAttribute(SUPPORTEDVGP);
            if (attr1 != null)
            {
                var valueAsList = (List<string>)attr1.AsObject();
                foreach (string value in valueAsList)
                {
                    UInt16.TryParse(value, out valueAsUShort);
                    if (valueAsUShort > maxValueVGPSupported)
                        maxValueVGPSupported = valueAsUShort;
                }
                
            }

            if (minVGPValueSupportedByDtm> driveCompatData[13]) // p14 < 9
            {
                success = false;
            }
            else if (maxValueVGPSupported >= driveCompatData[13])
            {
                success = true;
            }
            else
            {
                success = false;
            }

            return success;
        }
        /// <summary>
        /// Builds each word from the byte pair at 2i and 2i+1, with the first byte high: on a
        /// little-endian machine, bytes 01 02 give 258. Parsing stops when fewer than two bytes
        /// remain, so later words stay 0 and an odd last byte is ignored.
        /// </summary>
        private ushort[] parseCompatData(byte[] compatData)
        {
            ushort[] compatDataAfterParse = new ushort[_CompatAttributes.Length];
            byte[] wordBytes = new byte[2];

            for (int i = 0; i < _CompatAttributes.Length; ++i)
            {
                if ((i * 2 + 1) >= compatData.Length) break;

                wordBytes[0] = compatData[i * 2 + 1];
                wordBytes[1] = compatData[i * 2];
                compatDataAfterParse[i] = BitConverter.ToUInt16(wordBytes, 0);
            }
            return compatDataAfterParse;
        }
        private object[] ShowBookOrCompactSelection()
        {
            FunctionsManagerBrick functionsManager = this.kernel.ElementsProvider.GetElement("ATV320#FunctionModule#FunctionModule.DD.UserFunctions") as FunctionsManagerBrick;
            short driveVal15 = -1;
            short driveVal16 = 255;
            // The dialog is shown only when the user-functions manager is found and there is an
            // owner device; otherwise -1 and 255 are returned.
            if (functionsManager != null && this.systemDevice != null)
            {
                object[] showBookOrCompactValue = functionsManager.DisplayComplexDialogBoxNoBorder(SingleDeviceFunctionsManager.SET_TOPOLOGY_BOOKORCOMPACT, new object[] { this.systemDevice, string.Empty });
                // Values are read only when the reply's first element is true. A value that does
                // not parse becomes 0, since TryParse sets its output to 0 on failure.
                if ((showBookOrCompactValue != null) && (showBookOrCompactValue.Length >= 2) && (showBookOrCompactValue[0] is bool) && ((bool)showBookOrCompactValue[0]))
                {
                    short.TryParse(showBookOrCompactValue[1].ToString(), out driveVal15);
                    short.TryParse(showBookOrCompactValue[2].ToString(), out driveVal16);
                }
            }

            return new object[] { driveVal15, driveVal16 };
        }        
    }
}
