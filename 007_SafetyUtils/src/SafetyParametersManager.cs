/*
 * Gathers the drive's integrated-safety parameters from the RAM configuration of the
 * DeviceParameters model and writes their values to the drive object by object. The constructor
 * resolves every attribute and parameter by path once, reads the addresses and copies the current
 * values into the settable Value properties. Those properties are then written, after the
 * password, by WriteSafetyParametersOnline or its version-based variant. Each online call moves
 * one 2-byte object through the system device's protocols manager. SaveToEEPROM takes the protocol
 * lock itself; the other online calls run under the lock taken with LockProtocol and given back
 * with ReleaseProtocolLock.
 */
using System;
using System.Collections.Generic;
using ATV320ParametersManager;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using RENLAVO.ProtMgr.Architecture;

namespace SafetyUtils
{
    /// <summary>
    /// The drive's integrated-safety parameters (paths in ConstantStrings): their attributes, the values
    /// the safety dialogs set before they are written, the safety information, and the online access to
    /// the drive's safety objects (read, write, save to EEPROM) through the root device's protocols manager.
    /// </summary>
    public class SafetyParametersManager
    {
        #region Constants
        /// <summary>
        /// Service ids of the protocols manager for reading and for writing one drive object.
        /// </summary>
        private const string _ReadObjectCommunicationServiceId = "IocReadObject";
        private const string _WriteObjectCommunicationServiceId = "IocWriteObject";
        /// <summary>
        /// Prefix of the RAM-configuration parameters. Appending "LIDT|ATB#Value" gives
        /// "MDL#DeviceParameters|CFG#RAM|PRM#LIDT|ATB#Value".
        /// </summary>
        private const string _PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#";
        /// <summary>
        /// Every exchange moves one object of 2 bytes in total; _NbObject also fills the fourth
        /// slot of each request.
        /// </summary>
        private const byte _NbObject = 1;
        private const byte _PortId = 0;
        private const byte _TotalObjectsSize = 2;
        /// <summary>CMI command value that saves the drive's configuration to EEPROM.</summary>
        private const ushort _CMI_SAVE_TO_EEPROM = 2;
        #endregion

        #region Properties
        /// <summary>
        /// Source of every element lookup, taken from the states manager at construction.
        /// </summary>
        public ATV320ParametersManagerBrick ATV320ParameterManagerBrick { get; private set; }

        /// <summary>
        /// These three come from ConstantStrings paths, outside the RAM parameters.
        /// </summary>
        public IAttribute downloadStatus { get; private set; }
        public IAttribute smsgdlTabSupportAttribute { get; private set; }
        /// <summary>
        /// From here to STOSValAttr, each property is the Value attribute of the RAM parameter in
        /// its name; it is null when the model has no such element.
        /// </summary>
        public IAttribute SAFF_DF604Prm_ValAttr { get; private set; }
        public IAttribute GDLAValAttr { get; private set; }
        public IAttribute GLLDValAttr { get; private set; }
        public IAttribute GLSDValAttr { get; private set; }
        public IAttribute LIDTValAttr { get; private set; }
        public IAttribute LIRTValAttr { get; private set; }
        public IAttribute LSPValAttr { get; private set; }
        public IAttribute SCRCValAttr { get; private set; }
        public IAttribute SFTYValAttr { get; private set; }
        public IAttribute SLSAValAttr { get; private set; }
        public IAttribute SLSPValAttr { get; private set; }
        public IAttribute SLSSValAttr { get; private set; }
        public IAttribute SLTValAttr { get; private set; }
        public IAttribute SLTTValAttr { get; private set; }
        public IAttribute SLWTValAttr { get; private set; }
        public IAttribute SMLHValAttr { get; private set; }
        public IAttribute SMLLValAttr { get; private set; }
        public IAttribute SMLSValAttr { get; private set; }
        public IAttribute SMSAValAttr { get; private set; }
        public IAttribute SPWDValAttr { get; private set; }
        public IAttribute SS1AValAttr { get; private set; }
        public IAttribute SS1SValAttr { get; private set; }
        public IAttribute SSRTValAttr { get; private set; }
        public IAttribute SSRUValAttr { get; private set; }
        public IAttribute SSSLValAttr { get; private set; }
        public IAttribute SSSValAttr { get; private set; }
        public IAttribute SSTTValAttr { get; private set; }
        public IAttribute STOAValAttr { get; private set; }
        public IAttribute STOSValAttr { get; private set; }
        /// <summary>
        /// LongLabel attributes of a subset of the parameters; the MaxValue and MinValue attributes
        /// below follow the same path pattern.
        /// </summary>
        public IAttribute LIDTLongLabelAttr { get; private set; }
        public IAttribute LIRTLongLabelAttr { get; private set; }
        public IAttribute SLSALongLabelAttr { get; private set; }
        public IAttribute SLSPLongLabelAttr { get; private set; }
        public IAttribute SLTLongLabelAttr { get; private set; }
        public IAttribute SLTTLongLabelAttr { get; private set; }
        public IAttribute SLWTLongLabelAttr { get; private set; }
        public IAttribute SS1ALongLabelAttr { get; private set; }
        public IAttribute SSRTLongLabelAttr { get; private set; }
        public IAttribute SSRULongLabelAttr { get; private set; }
        public IAttribute SSSLLongLabelAttr { get; private set; }
        public IAttribute SSTTLongLabelAttr { get; private set; }
        public IAttribute STOALongLabelAttr { get; private set; }
        public IAttribute LIDTMaxValAttr { get; private set; }
        public IAttribute LIRTMaxValAttr { get; private set; }
        public IAttribute SLSPMaxValAttr { get; private set; }
        public IAttribute SLTTMaxValAttr { get; private set; }
        public IAttribute SMLLMaxValAttr { get; private set; }
        public IAttribute SSRTMaxValAttr { get; private set; }
        public IAttribute SSSLMaxValAttr { get; private set; }
        public IAttribute SSTTMaxValAttr { get; private set; }
        public IAttribute LIDTMinValAttr { get; private set; }
        public IAttribute LIRTMinValAttr { get; private set; }
        public IAttribute SLSPMinValAttr { get; private set; }
        public IAttribute SLTTMinValAttr { get; private set; }
        public IAttribute SSRTMinValAttr { get; private set; }
        public IAttribute SSSLMinValAttr { get; private set; }
        public IAttribute SSTTMinValAttr { get; private set; }
        /// <summary>
        /// Whole parameter elements, looked up without an attribute part; null when the element is
        /// missing or is not an IParameter.
        /// </summary>
        public IParameter LIDTPrm { get; private set; }
        public IParameter LIRTPrm { get; private set; }
        public IParameter SLSPPrm { get; private set; }
        public IParameter SLTTPrm { get; private set; }
        public IParameter SLWTPrm { get; private set; }
        public IParameter SMLLPrm { get; private set; }
        public IParameter SSRTPrm { get; private set; }
        public IParameter SSSLPrm { get; private set; }
        public IParameter SSTTPrm { get; private set; }
        /// <summary>
        /// Addresses taken from each parameter's mbAddress; 0 when the attribute is missing or is
        /// not a whole number.
        /// </summary>
        public uint GDLSAddress { get; private set; }
        public uint SCRCAddress { get; private set; }
        public uint SFTYAddress { get; private set; }
        public uint SLSSAddress { get; private set; }
        public uint SMSSAddress { get; private set; }
        public uint SS1SAddress { get; private set; }
        public uint STOSAddress { get; private set; }

        // Values to write, read from the model when the manager is built and changed by the safety dialogs.
        public ushort GDLAValue { get; set; }
        public ushort GLLDValue { get; set; }
        public ushort GLSDValue { get; set; }
        public ushort LIDTValue { get; set; }
        public ushort LIRTValue { get; set; }
        public ushort SCRCValue { get; set; }
        public ushort SLSAValue { get; set; }
        public ushort SLSPValue { get; set; }
        public ushort SLTValue { get; set; }
        public ushort SLTTValue { get; set; }
        public ushort SLWTValue { get; set; }
        public ushort SMLHValue { get; set; }
        public ushort SMLLValue { get; set; }
        public ushort SMLSValue { get; set; }
        public ushort SMSAValue { get; set; }
        public ushort SS1AValue { get; set; }
        public ushort SSRTValue { get; set; }
        public ushort SSRUValue { get; set; }
        public ushort SSSLValue { get; set; }
        public ushort SSTTValue { get; set; }
        public ushort STOAValue { get; set; }

        // Safety information, kept with the configuration.
        public IAttribute DateTimeAttr { get; private set; }
        public IAttribute DeviceTypeAttr { get; private set; }
        public IAttribute DeviceReferenceAttr { get; private set; }
        public IAttribute MachineNameAttr { get; private set; }
        public IAttribute DeviceSerialNumAttr { get; private set; }
        public IAttribute ComapanyNameAttr { get; private set; }
        public IAttribute EnduserNameAttr { get; private set; }
        public IAttribute CommentsAttr { get; private set; }
        /// <summary>
        /// Strings copied from the attributes above at construction, empty when an attribute is
        /// missing. Setting them does not change the attributes.
        /// </summary>
        public string DateTimeVal { get; set; }
        public string DeviceTypeVal { get; set; }
        public string DeviceReferenceVal { get; set; }
        public string MachineNameVal { get; set; }
        public string DeviceSerialNumVal { get; set; }
        public string ComapanyNameVal { get; set; }
        public string EnduserNameVal { get; set; }
        public string CommentsVal { get; set; }
        #endregion

        #region private variables
        /// <summary>
        /// Protocols manager of the system device itself, not of a sub-device; every lock, read and
        /// write goes through it.
        /// </summary>
        private readonly IProtocolsManagerPort protocolsManager;
        /// <summary>
        /// Kept private: the CMI address serves only SaveToEEPROM, and the SPWD address only the
        /// password write.
        /// </summary>
        private readonly uint cmiAddress;
        private readonly uint spwdAddress;
        #endregion

        #region Constructor
        /// <summary>
        /// Everything is resolved here once. Later changes to the model are not seen by the Value
        /// properties until a new manager is built.
        /// </summary>
        public SafetyParametersManager(StatesManager statesManager)
        {
            ATV320ParameterManagerBrick = statesManager.ATV320ParameterManagerBrick;
            protocolsManager = statesManager.SystemDeviceBrick.ProtocolsManager;
            // Download status, tab support and fault attributes live at their own ConstantStrings
            // paths.
            downloadStatus = GetAttribute(ConstantStrings.CONFIGURATION_DOWNLOAD_PATH);
            smsgdlTabSupportAttribute = GetAttribute(ConstantStrings.ATTRIBUTE_SMSGDLTAB_PATH);
            SAFF_DF604Prm_ValAttr = GetAttribute(ConstantStrings.ATTRIBUTE_SAFF_FAULT__PATH);
            GDLAValAttr = GetAttribute(_PARAMETER_PATH + "GDLA|ATB#Value");
            GLLDValAttr = GetAttribute(_PARAMETER_PATH + "GLLD|ATB#Value");
            GLSDValAttr = GetAttribute(_PARAMETER_PATH + "GLSD|ATB#Value");
            LIDTValAttr = GetAttribute(_PARAMETER_PATH + "LIDT|ATB#Value");
            LIRTValAttr = GetAttribute(_PARAMETER_PATH + "LIRT|ATB#Value");
            LSPValAttr = GetAttribute(_PARAMETER_PATH + "LSP|ATB#Value");
            SCRCValAttr = GetAttribute(_PARAMETER_PATH + "SCRC|ATB#Value");
            SFTYValAttr = GetAttribute(_PARAMETER_PATH + "SFTY|ATB#Value");
            SLSAValAttr = GetAttribute(_PARAMETER_PATH + "SLSA|ATB#Value");
            SLSPValAttr = GetAttribute(_PARAMETER_PATH + "SLSP|ATB#Value");
            SLSSValAttr = GetAttribute(_PARAMETER_PATH + "SLSS|ATB#Value");
            SLTValAttr = GetAttribute(_PARAMETER_PATH + "SLT|ATB#Value");
            SLTTValAttr = GetAttribute(_PARAMETER_PATH + "SLTT|ATB#Value");
            SLWTValAttr = GetAttribute(_PARAMETER_PATH + "SLWT|ATB#Value");
            SMLHValAttr = GetAttribute(_PARAMETER_PATH + "SMLH|ATB#Value");
            SMLLValAttr = GetAttribute(_PARAMETER_PATH + "SMLL|ATB#Value");
            SMLSValAttr = GetAttribute(_PARAMETER_PATH + "SMLS|ATB#Value");
            SMSAValAttr = GetAttribute(_PARAMETER_PATH + "SMSA|ATB#Value");
            SPWDValAttr = GetAttribute(_PARAMETER_PATH + "SPWD|ATB#Value");
            SS1AValAttr = GetAttribute(_PARAMETER_PATH + "SS1A|ATB#Value");
            SS1SValAttr = GetAttribute(_PARAMETER_PATH + "SS1S|ATB#Value");
            SSRTValAttr = GetAttribute(_PARAMETER_PATH + "SSRT|ATB#Value");
            SSRUValAttr = GetAttribute(_PARAMETER_PATH + "SSRU|ATB#Value");
            SSSLValAttr = GetAttribute(_PARAMETER_PATH + "SSSL|ATB#Value");
            SSSValAttr = GetAttribute(_PARAMETER_PATH + "SSS|ATB#Value");
            SSTTValAttr = GetAttribute(_PARAMETER_PATH + "SSTT|ATB#Value");
            STOAValAttr = GetAttribute(_PARAMETER_PATH + "STOA|ATB#Value");
            STOSValAttr = GetAttribute(_PARAMETER_PATH + "STOS|ATB#Value");
            LIDTLongLabelAttr = GetAttribute(_PARAMETER_PATH + "LIDT|ATB#LongLabel");
            LIRTLongLabelAttr = GetAttribute(_PARAMETER_PATH + "LIRT|ATB#LongLabel");
            SLSALongLabelAttr = GetAttribute(_PARAMETER_PATH + "SLSA|ATB#LongLabel");
            SLSPLongLabelAttr = GetAttribute(_PARAMETER_PATH + "SLSP|ATB#LongLabel");
            SLTLongLabelAttr = GetAttribute(_PARAMETER_PATH + "SLT|ATB#LongLabel");
            SLTTLongLabelAttr = GetAttribute(_PARAMETER_PATH + "SLTT|ATB#LongLabel");
            SLWTLongLabelAttr = GetAttribute(_PARAMETER_PATH + "SLWT|ATB#LongLabel");
            SS1ALongLabelAttr = GetAttribute(_PARAMETER_PATH + "SS1A|ATB#LongLabel");
            SSRTLongLabelAttr = GetAttribute(_PARAMETER_PATH + "SSRT|ATB#LongLabel");
            SSRULongLabelAttr = GetAttribute(_PARAMETER_PATH + "SSRU|ATB#LongLabel");
            SSSLLongLabelAttr = GetAttribute(_PARAMETER_PATH + "SSSL|ATB#LongLabel");
            SSTTLongLabelAttr = GetAttribute(_PARAMETER_PATH + "SSTT|ATB#LongLabel");
            STOALongLabelAttr = GetAttribute(_PARAMETER_PATH + "STOA|ATB#LongLabel");
            LIDTMaxValAttr = GetAttribute(_PARAMETER_PATH + "LIDT|ATB#MaxValue");
            LIRTMaxValAttr = GetAttribute(_PARAMETER_PATH + "LIRT|ATB#MaxValue");
            SLSPMaxValAttr = GetAttribute(_PARAMETER_PATH + "SLSP|ATB#MaxValue");
            SLTTMaxValAttr = GetAttribute(_PARAMETER_PATH + "SLTT|ATB#MaxValue");
            SMLLMaxValAttr = GetAttribute(_PARAMETER_PATH + "SMLL|ATB#MaxValue");
            SSRTMaxValAttr = GetAttribute(_PARAMETER_PATH + "SSRT|ATB#MaxValue");
            SSSLMaxValAttr = GetAttribute(_PARAMETER_PATH + "SSSL|ATB#MaxValue");
            SSTTMaxValAttr = GetAttribute(_PARAMETER_PATH + "SSTT|ATB#MaxValue");
            LIDTMinValAttr = GetAttribute(_PARAMETER_PATH + "LIDT|ATB#MinValue");
            LIRTMinValAttr = GetAttribute(_PARAMETER_PATH + "LIRT|ATB#MinValue");
            SLSPMinValAttr = GetAttribute(_PARAMETER_PATH + "SLSP|ATB#MinValue");
            SLTTMinValAttr = GetAttribute(_PARAMETER_PATH + "SLTT|ATB#MinValue");
            SSRTMinValAttr = GetAttribute(_PARAMETER_PATH + "SSRT|ATB#MinValue");
            SSSLMinValAttr = GetAttribute(_PARAMETER_PATH + "SSSL|ATB#MinValue");
            SSTTMinValAttr = GetAttribute(_PARAMETER_PATH + "SSTT|ATB#MinValue");
            // The same prefix without an ATB part gives the parameter element itself.
            LIDTPrm = ATV320ParameterManagerBrick.parameterManagerPort.GetElement(_PARAMETER_PATH + "LIDT") as IParameter;
            LIRTPrm = ATV320ParameterManagerBrick.parameterManagerPort.GetElement(_PARAMETER_PATH + "LIRT") as IParameter;
            SLSPPrm = ATV320ParameterManagerBrick.parameterManagerPort.GetElement(_PARAMETER_PATH + "SLSP") as IParameter;
            SLTTPrm = ATV320ParameterManagerBrick.parameterManagerPort.GetElement(_PARAMETER_PATH + "SLTT") as IParameter;
            SLWTPrm = ATV320ParameterManagerBrick.parameterManagerPort.GetElement(_PARAMETER_PATH + "SLWT") as IParameter;
            SMLLPrm = ATV320ParameterManagerBrick.parameterManagerPort.GetElement(_PARAMETER_PATH + "SMLL") as IParameter;
            SSRTPrm = ATV320ParameterManagerBrick.parameterManagerPort.GetElement(_PARAMETER_PATH + "SSRT") as IParameter;
            SSSLPrm = ATV320ParameterManagerBrick.parameterManagerPort.GetElement(_PARAMETER_PATH + "SSSL") as IParameter;
            SSTTPrm = ATV320ParameterManagerBrick.parameterManagerPort.GetElement(_PARAMETER_PATH + "SSTT") as IParameter;
            // GDLS and SMSS get addresses here but have no value in GetValuesToWrite; the write
            // loop looks its addresses up again by key.
            GDLSAddress = GetAddress("GDLS");
            SCRCAddress = GetAddress("SCRC");
            SFTYAddress = GetAddress("SFTY");
            SLSSAddress = GetAddress("SLSS");
            SMSSAddress = GetAddress("SMSS");
            SS1SAddress = GetAddress("SS1S");
            STOSAddress = GetAddress("STOS");
            // CMI and SPWD are read from the same RAM prefix, like the public addresses.
            cmiAddress = GetAddress("CMI");
            spwdAddress = GetAddress("SPWD");
            // Starting values for the writes: each is the model's current value, or 0 when the
            // attribute is missing or its text does not parse within 0 to 65535.
            GDLAValue = GetValue(GDLAValAttr);
            GLLDValue = GetValue(GLLDValAttr);
            GLSDValue = GetValue(GLSDValAttr);
            LIDTValue = GetValue(LIDTValAttr);
            LIRTValue = GetValue(LIRTValAttr);
            SCRCValue = GetValue(SCRCValAttr);
            SLSAValue = GetValue(SLSAValAttr);
            SLSPValue = GetValue(SLSPValAttr);
            SLTValue = GetValue(SLTValAttr);
            SLTTValue = GetValue(SLTTValAttr);
            SLWTValue = GetValue(SLWTValAttr);
            SMLHValue = GetValue(SMLHValAttr);
            SMLLValue = GetValue(SMLLValAttr);
            SMLSValue = GetValue(SMLSValAttr);
            SMSAValue = GetValue(SMSAValAttr);
            SS1AValue = GetValue(SS1AValAttr);
            SSRTValue = GetValue(SSRTValAttr);
            SSRUValue = GetValue(SSRUValAttr);
            SSSLValue = GetValue(SSSLValAttr);
            SSTTValue = GetValue(SSTTValAttr);
            STOAValue = GetValue(STOAValAttr);
            // Safety information sits in its own SafetyInformation configuration, as one parameter
            // with one attribute per field.
            DateTimeAttr = GetAttribute("MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#DateTime");
            DeviceTypeAttr = GetAttribute("MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#DeviceType");
            DeviceReferenceAttr = GetAttribute("MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#DeviceReference");
            MachineNameAttr = GetAttribute("MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#MachineName");
            DeviceSerialNumAttr = GetAttribute("MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#DeviceSerialNumber");
            ComapanyNameAttr = GetAttribute("MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#CompanyName");
            EnduserNameAttr = GetAttribute("MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#EndUserName");
            CommentsAttr = GetAttribute("MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#FreeComments");
            // Empty strings stand in for missing attributes, so the dialogs always get a string.
            DateTimeVal = DateTimeAttr != null ? DateTimeAttr.AsString() : string.Empty;
            DeviceTypeVal = DeviceTypeAttr != null ? DeviceTypeAttr.AsString() : string.Empty;
            DeviceReferenceVal = DeviceReferenceAttr != null ? DeviceReferenceAttr.AsString() : string.Empty;
            MachineNameVal = MachineNameAttr != null ? MachineNameAttr.AsString() : string.Empty;
            DeviceSerialNumVal = DeviceSerialNumAttr != null ? DeviceSerialNumAttr.AsString() : string.Empty;
            ComapanyNameVal = ComapanyNameAttr != null ? ComapanyNameAttr.AsString() : string.Empty;
            EnduserNameVal = EnduserNameAttr != null ? EnduserNameAttr.AsString() : string.Empty;
            CommentsVal = CommentsAttr != null ? CommentsAttr.AsString() : string.Empty;
        }
        #endregion

        #region public methods
        /// <summary>
        /// Returns the protocols manager's answer; SaveToEEPROM skips its write on false.
        /// </summary>
        public bool LockProtocol()
        {
            return protocolsManager.LockProtocol();
        }

        /// <summary>
        /// Must follow a successful LockProtocol; SaveToEEPROM pairs the two in a try/finally.
        /// </summary>
        public void ReleaseProtocolLock()
        {
            protocolsManager.ReleaseProtocolLock();
        }

        /// <summary>
        /// Reads one safety object of the drive; the caller holds the protocol lock.
        /// </summary>
        public bool ReadSafetyParameter(uint parameterAddress, string actionId, ref ushort parameterValue)
        {
            // Request items: the address, one object, 2 bytes in total, _NbObject again, port 0
            // and the action id.
            object[] readResultList = protocolsManager.ExecuteCommunicationService(_ReadObjectCommunicationServiceId,
                new object[] { parameterAddress, _NbObject, _TotalObjectsSize, _NbObject, _PortId, actionId });
            // Success needs at least two items, with a byte array as the second; the first item is
            // not checked.
            bool result = readResultList != null && readResultList.Length > 1 && readResultList[1] is byte[];
            if (result)
            {
                // Bytes are joined most significant first, so { 0x01, 0x2C } gives 0x012C = 300.
                // The cast keeps only the low 16 bits if more bytes come back. On failure
                // parameterValue keeps what the caller passed in.
                parameterValue = (ushort)ByteConverter.ConvertToInt((byte[])readResultList[1]);
            }
            return result;
        }

        /// <summary>
        /// Writes one safety object of the drive; the caller holds the protocol lock.
        /// </summary>
        public bool WriteSafetyParameterOnline(uint parameterAddress, ushort parameterValue, string actionId)
        {
            // The value goes out as two bytes, most significant first: 300 becomes { 0x01, 0x2C }.
            object[] writeResultList = protocolsManager.ExecuteCommunicationService(_WriteObjectCommunicationServiceId,
                new object[] { parameterAddress, _NbObject, new byte[2] { ByteConverter.GetMostSignificantByte(parameterValue), ByteConverter.GetLeastSignificantByte(parameterValue) }, _NbObject, _PortId, actionId });
            // Success needs exactly two items and a true first item.
            return writeResultList != null && writeResultList.Length == 2 && (bool)writeResultList[0];
        }

        /// <summary>
        /// Writes the safety password, then the STO, SLS and SS1 parameter values.
        /// </summary>
        public bool WriteSafetyParametersOnline(ushort safetyPassword)
        {
            // Takes no protocol lock itself, unlike SaveToEEPROM.
            return WriteSafetyParameters(safetyPassword, false);
        }

        /// <summary>
        /// As WriteSafetyParametersOnline, with the SMS and GDL parameters of the firmware versions that have them.
        /// </summary>
        public bool WriteSafetyParametersOnlineVersionBased(ushort safetyPassword)
        {
            // Adds seven SMS and GDL values to the thirteen written by
            // WriteSafetyParametersOnline.
            return WriteSafetyParameters(safetyPassword, true);
        }

        /// <summary>
        /// Has the drive save its configuration to EEPROM (CMI command).
        /// </summary>
        public bool SaveToEEPROM()
        {
            // Starts false, so a refused lock gives false without any write.
            bool result = false;
            if (LockProtocol())
            {
                try
                {
                    // The CMI object receives 2 and the action id is "writeCMI"; a false answer
                    // still releases the lock.
                    result = WriteSafetyParameterOnline(cmiAddress, _CMI_SAVE_TO_EEPROM, "writeCMI");
                }
                finally
                {
                    // The lock is given back even when the write throws.
                    ReleaseProtocolLock();
                }
            }
            return result;
        }
        #endregion

        #region private Methods
        private bool WriteSafetyParameters(ushort safetyPassword, bool withSmsGdl)
        {
            // The password is written before any parameter value.
            bool result = WriteSafetyParameterOnline(spwdAddress, safetyPassword, "writeSPWD");
            foreach (KeyValuePair<string, ushort> parameter in GetValuesToWrite(withSmsGdl))
            {
                // After the first failure, && skips every later write, so the drive keeps the
                // values written up to that point and the method returns false. Action ids are
                // "write" plus the key, for example "writeLIDT". Each address is looked up again
                // from the model for its key.
                result = result && WriteSafetyParameterOnline(GetAddress(parameter.Key), parameter.Value, "write" + parameter.Key);
            }
            return result;
        }

        /// <summary>
        /// Thirteen parameters always, plus seven when withSmsGdl is set. The keys are the
        /// parameter codes that GetAddress uses.
        /// </summary>
        private IDictionary<string, ushort> GetValuesToWrite(bool withSmsGdl)
        {
            IDictionary<string, ushort> values = new Dictionary<string, ushort>();
            values.Add("LIDT", LIDTValue);
            values.Add("LIRT", LIRTValue);
            values.Add("SLSA", SLSAValue);
            values.Add("SLSP", SLSPValue);
            values.Add("SLT", SLTValue);
            values.Add("SLTT", SLTTValue);
            values.Add("SLWT", SLWTValue);
            values.Add("SS1A", SS1AValue);
            values.Add("SSRT", SSRTValue);
            values.Add("SSRU", SSRUValue);
            values.Add("SSSL", SSSLValue);
            values.Add("SSTT", SSTTValue);
            values.Add("STOA", STOAValue);
            if (withSmsGdl)
            {
                values.Add("GDLA", GDLAValue);
                values.Add("GLLD", GLLDValue);
                values.Add("GLSD", GLSDValue);
                values.Add("SMLH", SMLHValue);
                values.Add("SMLL", SMLLValue);
                values.Add("SMLS", SMLSValue);
                values.Add("SMSA", SMSAValue);
            }
            return values;
        }

        /// <summary>
        /// Null when the path finds nothing, or finds an element that is not an IAttribute.
        /// </summary>
        private IAttribute GetAttribute(string path)
        {
            return ATV320ParameterManagerBrick.parameterManagerPort.GetElement(path) as IAttribute;
        }

        private uint GetAddress(string parameterId)
        {
            uint address = 0;
            // For "CMI" the path is "MDL#DeviceParameters|CFG#RAM|PRM#CMI|ATB#mbAddress".
            IAttribute addressAttribute = GetAttribute(_PARAMETER_PATH + parameterId + "|ATB#mbAddress");
            if (addressAttribute != null)
            {
                // A failed parse leaves 0, because TryParse sets its out value to 0.
                uint.TryParse(addressAttribute.AsString(), out address);
            }
            return address;
        }

        private static ushort GetValue(IAttribute valueAttribute)
        {
            ushort value = 0;
            if (valueAttribute != null)
            {
                // The value's text must parse as a ushort; "70000" or "-1" fail the range check
                // and give 0.
                ushort.TryParse(valueAttribute.AsObject().ToString(), out value);
            }
            return value;
        }
        #endregion
    }
}
