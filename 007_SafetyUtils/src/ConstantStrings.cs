/*
 * Holds string constants that name locations in a hierarchical parameter model, plus a few
 * identifiers and file paths, all as public const fields with no behaviour. Most paths are
 * segments separated by '|', each segment being a kind tag and a name joined by '#'. They descend
 * from MDL through one or more CFG and a PRM to an ATB leaf, and a few group attributes use GRP in
 * place of CFG and PRM. Paths that start with a brick identifier are absolute forms of relative
 * paths found elsewhere in the class, so the same attribute can appear twice, once with and once
 * without that prefix. C# copies const values into every assembly that reads them, so a changed
 * value reaches a caller only after that caller is rebuilt.
 */
using System;
using ParametersManager;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using ATV320ParametersManager;
using DD.FM.Architecture;
using RENLAVO.SysDev.System;

namespace SafetyUtils
{
    /// <summary>
    /// The class holds only constants, so callers reach members through the type name, for example
    /// ConstantStrings.STOA_PATH. It is neither static nor sealed, so it can be instantiated or
    /// derived from, but an instance carries no state.
    /// </summary>
    public class ConstantStrings
    {
        #region proper constants

        //Protocol constants
        public const string LABEL = "Label";
        /// <summary>
        /// These short strings, like LABEL above, are single names rather than paths. Several of
        /// them match one segment of paths further down: MDL_DEVICEPARAMETERS is the name in every
        /// MDL#DeviceParameters segment, and GRP_SAFETYPARAMETER is the name in the
        /// GRP#SafetyParameterGroup segment of the Enum attribute paths.
        /// </summary>
        public const string VALUE = "Value";
        public const string ID = "Id";
        public const string MDL_DEVICEPARAMETERS = "DeviceParameters";
        public const string GRP_SAFETYPARAMETER = "SafetyParameterGroup";
        /// <summary>
        /// ATB_ENUMSPSL and ATB_ENUMSSRU equal the leaf names of ATTRIBUTE_ENUMSPSL_PATH and
        /// ATTRIBUTE_ENUMSSRU_PATH. Renaming either attribute therefore means editing both the
        /// short name here and the full path below.
        /// </summary>
        public const string ATB_ENUMSPSL = "EnumSPSL";
        public const string ATB_ENUMSSRU ="EnumSSRU";
        /// <summary>
        /// This is a bare key rather than a path, since it contains neither a '#' nor a '|'
        /// separator.
        /// </summary>
        public const string SAFETYKEY = "sftyfile";
        public const string SAFETY_FUNCTION_GROUP = "DuplicateSafetyParameterGroup";
        /// <summary>
        /// CMI_ADDRESS_ATTRIBUTE_PATH on the next line is this parameter path followed by
        /// '|ATB#mbAddress'. The safety parameter constants further down use the same
        /// parameter-then-attribute split.
        /// </summary>
        public const string CMI_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#CMI";
        public const string CMI_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#CMI|ATB#mbAddress";

        
        /// <summary>
        /// Brick identifiers are single segments with no '|' in them. '#' separates their parts and
        /// a dotted suffix names the model. A full attribute path is formed by appending '|' and a
        /// relative path, as INFORMATION_PROVIDER_PATH and the ATTRIBUTE_* constants show for the
        /// DeviceModule brick.
        /// </summary>
        public const string EXTRADATA_PM_BRICK_PATH = "ATV320#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        /// <summary>
        /// This differs from EXTRADATA_PM_BRICK_PATH only by the missing ExtraData part of the
        /// dotted suffix, so the two name different models inside the same SystemDeviceModule.
        /// </summary>
        public const string SYSTEM_PM_BRICK_PATH = "ATV320#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";
        /// <summary>
        /// The reference and type attributes sit directly under CFG#Drive_Current. The two firmware
        /// paths below go through CFG#System_Current first, so swapping only the ATB name does not
        /// turn one of these paths into the other.
        /// </summary>
        public const string CURRENT_DRIVE_REFERENCE_IDENTIFICATION_PATH         = "MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Reference";
        public const string CURRENT_DRIVE_TYPE_IDENTIFICATION_PATH              = "MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Type";
        /// <summary>
        /// The attribute name 'Drive_Displayed Version' contains a space. The space is part of the
        /// segment name, so the text must be kept exactly as written for the path to match.
        /// </summary>
        public const string FIRMWARE_DISP_VERSION_PATH                          = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Displayed Version";
        public const string FIRMWARE_VERSION_PATH                               = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Firmware Version";
        /// <summary>
        /// INFORMATION_PROVIDER_PATH repeats this brick identifier with a trailing '|', and every
        /// ATTRIBUTE_* literal that begins with ATV320#DEV#Drive embeds it in full. A change to
        /// this identifier therefore has to be copied by hand into each of those literals.
        /// </summary>
        public const string DEVICE_PM_BRICK_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// This names a brick in a FunctionModule rather than a parameter model. Its dotted suffix
        /// uses DD, like the DD.Device suffix of ATV320DeviceBrickId, where the parameter-model
        /// bricks use CD.
        /// </summary>
        public const string FUNCTIONS_MANAGER_BRICK_PATH = "ATV320#FunctionModule#FunctionModule.DD.UserFunctions";
        /// <summary>
        /// Environment state paths nest two CFG segments (States, then a sub-category) before the
        /// PRM. Their leaf is spelled 'ATB#value' in lower case, unlike the 'ATB#Value' leaf of the
        /// DeviceParameters paths.
        /// </summary>
        public const string CONNECTION_STATUS_ATTRIBUT_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value";
        /// <summary>
        /// This CFG chain is one level deeper than its neighbours: States, AdditionnalStates and
        /// CommunicationMode come before the PRM. The spelling 'Additionnal' is part of the path
        /// text and must be kept as written.
        /// </summary>
        public const string INCOMPATMODE_ATTRIBUT_PATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#CompatibilityMode|ATB#value";
        /// <summary>
        /// ATTRIBUTE_MOTOR_RUNNING_VALUE_PATH near the end of the class has the same segments,
        /// except that its leaf is 'ATB#Value' with a capital V.
        /// </summary>
        public const string MOTOR_RUNNING_STATUS_ATTRIBUT_PATH = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#MotorRunning|ATB#value";
        public const string CURRENT_INJECTION_STATUS_ATTRIBUT_PATH = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#CurrentInjection|ATB#value";
        /// <summary>
        /// FORCED_LOCAL_STATUS and FORCED_LOCAL_MODE point to two different PRM names, ForcedLocal
        /// and LocalModeForced, under the same DeviceStates configuration.
        /// </summary>
        public const string FORCED_LOCAL_STATUS_ATTRIBUT_PATH       = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#ForcedLocal|ATB#value";
        public const string FORCED_LOCAL_MODE_ATTRIBUT_PATH         = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#LocalModeForced|ATB#value";
        /// <summary>
        /// Unlike the DeviceStates paths just above, Synchronized sits under ApplicativeStates, the
        /// same configuration as ConnexionStatus.
        /// </summary>
        public const string SYNCHRONIZATION_STATUS_ATTRIBUT_PATH    = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        /// <summary>
        /// The leaf name icon.Path contains a dot. The dot is inside the ATB segment's name and is
        /// not a separator.
        /// </summary>
        public const string SAFETYSTATUS_ICONPATH_ATTRIBUT_PATH     = "MDL#Environment|CFG#DTMSynchroBar|PRM#Right_Area|ATB#icon.Path";
        /// <summary>
        /// This path has no PRM level and no CFG#States parent: the ATB segment follows
        /// CFG#ApplicativeStates directly. That leaves three segments, where its neighbours have
        /// five.
        /// </summary>
        public const string ISPS3FDT_ATTRIBUT_PATH                  = "MDL#Environment|CFG#ApplicativeStates|ATB#IsPS3Fdt";

        //Path for silent invokations
        public const string CONFIGURATION_DOWNLOAD_PATH = "MDL#DeviceParameters|CFG#ConfDownload|PRM#DownloadStatus|ATB#Value";

        /// <summary>
        /// These SafetyInformation paths are relative to a parameter model, and each matches the
        /// tail of an absolute ATTRIBUTE_* constant further down. For example,
        /// INFORMATION_PROVIDER_PATH + DATE_TIME_PATH gives exactly ATTRIBUTE_DATETIME_PATH.
        /// </summary>
        public const string DATE_TIME_PATH = "MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#DateTime";
        /// <summary>
        /// These eight attributes share one PRM, SafetyInformationPrm, and differ only in the ATB
        /// leaf.
        /// </summary>
        public const string DEVICE_REFERENCE_PATH = "MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#DeviceReference";
        public const string DEVICE_TYPE_PATH = "MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#DeviceType";
        public const string MACHINE_NAME_PATH = "MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#MachineName";
        /// <summary>
        /// From here the constant names end in _ATTR_PATH instead of _PATH, but the paths keep the
        /// same form as the three above.
        /// </summary>
        public const string DEVICE_SERIALNUM_ATTR_PATH = "MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#DeviceSerialNumber";
        public const string COMPANY_NAME_ATTR_PATH = "MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#CompanyName";
        public const string ENDUSER_NAME_ATTR_PATH = "MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#EndUserName";
        /// <summary>
        /// The leaf is FreeComments even though the constant is named COMMENTS.
        /// ATTRIBUTE_COMMENTS_PATH uses the same FreeComments leaf.
        /// </summary>
        public const string COMMENTS_ATTR_PATH = "MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#FreeComments";
        
        //Path for attributes
        public const string INFORMATION_PROVIDER_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|";
        
        /// <summary>
        /// Each of these absolute paths is INFORMATION_PROVIDER_PATH followed by the relative
        /// SafetyInformation path of the same attribute. The literals are written out in full
        /// rather than built by concatenation, so a change to either part must be made in both
        /// places.
        /// </summary>
        public const string ATTRIBUTE_DATETIME_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#DateTime";
        /// <summary>
        /// This block is ordered differently from the relative block above: DeviceType comes before
        /// DeviceReference, and DeviceSerialNumber before MachineName. Pair the two blocks by leaf
        /// name, not by position.
        /// </summary>
        public const string ATTRIBUTE_DEVICETYPE_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#DeviceType";
        public const string ATTRIBUTE_DEVICEREFERENCE_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#DeviceReference";
        public const string ATTRIBUTE_DEVICESERIALNUMBER_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#DeviceSerialNumber";
        public const string ATTRIBUTE_MACHINENAME_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#MachineName";
        public const string ATTRIBUTE_COMPANYNAME_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#CompanyName";
        public const string ATTRIBUTE_ENDUSERNAME_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#EndUserName";
        /// <summary>
        /// Worked check: "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|" followed by
        /// COMMENTS_ATTR_PATH reproduces this literal character for character.
        /// </summary>
        public const string ATTRIBUTE_COMMENTS_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#SafetyInformation|PRM#SafetyInformationPrm|ATB#FreeComments";

        // CommConfiguration
        public const string ATTRIBUTE_HMIS_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#HMIS|ATB#Value";

        // Safety State path
        public const string SAFETY_STATE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SFTY|ATB#Value";

        //Safety Status Icon Path
        public const string SAFETYS_STATUS_SAFE_ICONPATH = ".\\Bitmaps\\Safety\\safe.ico";
        /// <summary>
        /// Both icon paths begin with '.\\', which in a regular C# string literal is a dot followed
        /// by a single backslash, so they are relative paths. Every doubled backslash inside
        /// likewise becomes one separator at run time. .NET file APIs resolve such a path against
        /// the process's current directory.
        /// </summary>
        public const string SAFETYS_STATUS_UNSAFE_ICONPATH = ".\\Bitmaps\\Safety\\unsafe.ico";

        //Safety Password Status attribute Path
        public const string SAFET_PASSWORD_STATUS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#PWDS|ATB#Value";

        //Communication service read object
        public const string _ReadObjectCommunicationServiceId = "IocReadObject";

        //Device brick
        public const string ATV320DeviceBrickId = "ATV320#DEV#Drive#DeviceModule.DD.Device";

        //Labels path
        public const string STOS_DISPLAYVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#STOS|ATB#DisplayedValue";
        /// <summary>
        /// Despite the TMP in the name, this literal is identical to STOA_VALUE_ATTRIBUTE_PATH. The
        /// SLSA and SS1A lines below likewise equal their *_VALUE_ATTRIBUTE_PATH counterparts, so
        /// each pair of names addresses one and the same attribute.
        /// </summary>
        public const string STOA_TMP_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#STOA|ATB#Value";
        public const string SLSA_TMP_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLSA|ATB#Value";
        public const string SS1A_TMP_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SS1A|ATB#Value";


        //safety parameters path start

        public const string STOA_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#STOA";
        /// <summary>
        /// The bare parameter paths in this block stop at the PRM segment. Appending '|ATB#' and an
        /// attribute name gives the attribute paths further down; for example, SLSA_PATH +
        /// "|ATB#mbAddress" equals SLSA_ADDRESS_ATTRIBUTE_PATH.
        /// </summary>
        public const string SLSA_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLSA";
        public const string SS1A_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SS1A";
        public const string SCRC_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SCRC";
        /// <summary>
        /// SLT and SSS are three-letter names, so their paths are one character shorter than the
        /// rest. The extra spaces before '=' only align the source and are not part of any value.
        /// </summary>
        public const string SLT_PATH  = "MDL#DeviceParameters|CFG#RAM|PRM#SLT";
        public const string SLSP_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLSP";
        public const string SLTT_PATH  = "MDL#DeviceParameters|CFG#RAM|PRM#SLTT";
        public const string SLWT_PATH  = "MDL#DeviceParameters|CFG#RAM|PRM#SLWT";
        public const string SSRT_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSRT";
        public const string SSRU_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSRU";
        public const string SSTT_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSTT";
        public const string SSSL_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSSL";
        /// <summary>
        /// Every parameter in this block sits in CFG#RAM of the DeviceParameters model, the same
        /// configuration as CMI_PARAMETER_PATH.
        /// </summary>
        public const string LIDT_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#LIDT";
        public const string LIRT_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#LIRT";
        public const string SPWD_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SPWD";
        public const string SSS_PATH  = "MDL#DeviceParameters|CFG#RAM|PRM#SSS";
        public const string STOS_PATH  = "MDL#DeviceParameters|CFG#RAM|PRM#STOS";
        public const string SLSS_PATH  = "MDL#DeviceParameters|CFG#RAM|PRM#SLSS";
        public const string SS1S_PATH  = "MDL#DeviceParameters|CFG#RAM|PRM#SS1S";
        /// <summary>
        /// SFTY_PATH followed by '|ATB#Value' is the same text as SAFETY_STATE_ATTRIBUTE_PATH and
        /// SFTY_VALUE_ATTRIBUTE_PATH, so three constants name that one attribute.
        /// </summary>
        public const string SFTY_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SFTY";


        //Value  path
        public const string STOA_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#STOA|ATB#Value";
        /// <summary>
        /// SAF1, SMSA and SMLS appear in this Value block without a matching bare parameter path in
        /// the block above.
        /// </summary>
        public const string SLSA_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLSA|ATB#Value";
        public const string SS1A_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SS1A|ATB#Value";
        public const string SCRC_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SCRC|ATB#Value";
        public const string SLT_VALUE_ATTRIBUTE_PATH  = "MDL#DeviceParameters|CFG#RAM|PRM#SLT|ATB#Value";
        public const string SAF1_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SAF1|ATB#Value";
        public const string SMSA_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SMSA|ATB#Value";
        public const string SMLS_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SMLS|ATB#Value";



        /// <summary>
        /// From here, many parameters have six related paths: Value, DisplayedValue, MaxValue,
        /// MinValue, DisplayedMaxValue and DisplayedMinValue. The model therefore holds a value and
        /// its displayed form as separate attributes, and each has its own pair of bound
        /// attributes.
        /// </summary>
        public const string SMLL_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SMLL|ATB#Value";
        public const string SMLL_DISPLAYED_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SMLL|ATB#DisplayedValue";
        /// <summary>
        /// In every six-path group of this class, MaxValue is listed before MinValue and the
        /// Displayed bounds follow the raw ones. Keeping that order makes the groups easy to
        /// compare line by line.
        /// </summary>
        public const string SMLL_MAXVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SMLL|ATB#MaxValue";
        public const string SMLL_MINVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SMLL|ATB#MinValue";
        public const string SMLL_DISPLAYED_MAXVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SMLL|ATB#DisplayedMaxValue";
        public const string SMLL_DISPLAYED_MINVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SMLL|ATB#DisplayedMinValue";


        /// <summary>
        /// LSP has only this Value path. No bare path, mbAddress, Mnemo or label constant elsewhere
        /// in the class names it.
        /// </summary>
        public const string LSP_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#LSP|ATB#Value";


        /// <summary>
        /// SMLH repeats the six-attribute layout of SMLL. Like SMLL, it has an mbAddress constant
        /// further down but no Mnemo or LongLabel constant.
        /// </summary>
        public const string SMLH_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SMLH|ATB#Value";
        public const string SMLH_DISPLAYED_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SMLH|ATB#DisplayedValue";
        public const string SMLH_MAXVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SMLH|ATB#MaxValue";
        public const string SMLH_MINVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SMLH|ATB#MinValue";
        public const string SMLH_DISPLAYED_MAXVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SMLH|ATB#DisplayedMaxValue";
        public const string SMLH_DISPLAYED_MINVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SMLH|ATB#DisplayedMinValue";


        /// <summary>
        /// GDLA has this Value path, an mbAddress path and an absolute ATTRIBUTE_GDLA_VALUE_PATH,
        /// but no displayed or bound attributes.
        /// </summary>
        public const string GDLA_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#GDLA|ATB#Value";


        /// <summary>
        /// GLLD here and GLSD below follow the six-attribute layout, and each path differs from its
        /// sibling only in the four-letter PRM name.
        /// </summary>
        public const string GLLD_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#GLLD|ATB#Value";
        public const string GLLD_DISPLAYED_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#GLLD|ATB#DisplayedValue";
        public const string GLLD_MAXVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#GLLD|ATB#MaxValue";
        public const string GLLD_MINVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#GLLD|ATB#MinValue";
        public const string GLLD_DISPLAYED_MAXVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#GLLD|ATB#DisplayedMaxValue";
        public const string GLLD_DISPLAYED_MINVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#GLLD|ATB#DisplayedMinValue";


        public const string GLSD_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#GLSD|ATB#Value";
        public const string GLSD_DISPLAYED_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#GLSD|ATB#DisplayedValue";
        public const string GLSD_MAXVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#GLSD|ATB#MaxValue";
        public const string GLSD_MINVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#GLSD|ATB#MinValue";
        public const string GLSD_DISPLAYED_MAXVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#GLSD|ATB#DisplayedMaxValue";
        public const string GLSD_DISPLAYED_MINVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#GLSD|ATB#DisplayedMinValue";


        /// <summary>
        /// SLSP also has a bare SLSP_PATH above and an absolute DisplayedValue form further down.
        /// That form, ATTRIBUTE_SLSP_PATH, is the DeviceModule brick prefix plus '|' plus
        /// SLSP_DISPLAYED_VALUE_ATTRIBUTE_PATH.
        /// </summary>
        public const string SLSP_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLSP|ATB#Value";
        public const string SLSP_DISPLAYED_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLSP|ATB#DisplayedValue";
        public const string SLSP_MAXVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLSP|ATB#MaxValue";
        public const string SLSP_MINVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLSP|ATB#MinValue";
        public const string SLSP_DISPLAYED_MAXVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLSP|ATB#DisplayedMaxValue";
        public const string SLSP_DISPLAYED_MINVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLSP|ATB#DisplayedMinValue";


        /// <summary>
        /// SLTT's displayed value likewise has an absolute form, ATTRIBUTE_SLTT_PATH, built from
        /// the same brick prefix.
        /// </summary>
        public const string SLTT_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLTT|ATB#Value";
        public const string SLTT_DISPLAYED_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLTT|ATB#DisplayedValue";
        public const string SLTT_MAXVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLTT|ATB#MaxValue";
        public const string SLTT_MINVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLTT|ATB#MinValue";
        public const string SLTT_DISPLAYED_MAXVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLTT|ATB#DisplayedMaxValue";
        public const string SLTT_DISPLAYED_MINVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLTT|ATB#DisplayedMinValue";



        /// <summary>
        /// SLWT follows the same pattern, with ATTRIBUTE_SLWT_PATH as the absolute form of its
        /// DisplayedValue path.
        /// </summary>
        public const string SLWT_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLWT|ATB#Value";
        public const string SLWT_DISPLAYED_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLWT|ATB#DisplayedValue";
        public const string SLWT_MAXVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLWT|ATB#MaxValue";
        public const string SLWT_MINVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLWT|ATB#MinValue";
        public const string SLWT_DISPLAYED_MAXVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLWT|ATB#DisplayedMaxValue";
        public const string SLWT_DISPLAYED_MINVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLWT|ATB#DisplayedMinValue";



        /// <summary>
        /// SSRT's DisplayedValue path has the absolute counterpart ATTRIBUTE_SSRT_PATH.
        /// </summary>
        public const string SSRT_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSRT|ATB#Value";
        public const string SSRT_DISPLAYED_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSRT|ATB#DisplayedValue";
        public const string SSRT_MAXVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSRT|ATB#MaxValue";
        public const string SSRT_MINVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSRT|ATB#MinValue";
        public const string SSRT_DISPLAYED_MAXVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSRT|ATB#DisplayedMaxValue";
        public const string SSRT_DISPLAYED_MINVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSRT|ATB#DisplayedMinValue";


        /// <summary>
        /// SSRU has only a Value attribute in this block. The EnumSSRU attribute is a separate path
        /// under GRP#SafetyParameterGroup, not under PRM#SSRU.
        /// </summary>
        public const string SSRU_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSRU|ATB#Value";



        /// <summary>
        /// SSTT, and SSSL below, each also have an absolute DisplayedValue path:
        /// ATTRIBUTE_SSTT_PATH and ATTRIBUTE_SSSL_PATH.
        /// </summary>
        public const string SSTT_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSTT|ATB#Value";
        public const string SSTT_DISPLAYED_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSTT|ATB#DisplayedValue";
        public const string SSTT_MAXVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSTT|ATB#MaxValue";
        public const string SSTT_MINVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSTT|ATB#MinValue";
        public const string SSTT_DISPLAYED_MAXVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSTT|ATB#DisplayedMaxValue";
        public const string SSTT_DISPLAYED_MINVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSTT|ATB#DisplayedMinValue";



        public const string SSSL_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSSL|ATB#Value";
        public const string SSSL_DISPLAYED_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSSL|ATB#DisplayedValue";
        public const string SSSL_MAXVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSSL|ATB#MaxValue";
        public const string SSSL_MINVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSSL|ATB#MinValue";
        public const string SSSL_DISPLAYED_MAXVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSSL|ATB#DisplayedMaxValue";
        public const string SSSL_DISPLAYED_MINVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSSL|ATB#DisplayedMinValue";


        /// <summary>
        /// LIDT, and LIRT below, have the full six-attribute set but, unlike SSTT or SLSP, no
        /// absolute ATTRIBUTE_* form in this class.
        /// </summary>
        public const string LIDT_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#LIDT|ATB#Value";
        public const string LIDT_DISPLAYED_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#LIDT|ATB#DisplayedValue";
        public const string LIDT_MAXVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#LIDT|ATB#MaxValue";
        public const string LIDT_MINVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#LIDT|ATB#MinValue";
        public const string LIDT_DISPLAYED_MAXVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#LIDT|ATB#DisplayedMaxValue";
        public const string LIDT_DISPLAYED_MINVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#LIDT|ATB#DisplayedMinValue";



        public const string LIRT_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#LIRT|ATB#Value";
        public const string LIRT_DISPLAYED_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#LIRT|ATB#DisplayedValue";
        public const string LIRT_MAXVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#LIRT|ATB#MaxValue";
        public const string LIRT_MINVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#LIRT|ATB#MinValue";
        public const string LIRT_DISPLAYED_MAXVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#LIRT|ATB#DisplayedMaxValue";
        public const string LIRT_DISPLAYED_MINVALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#LIRT|ATB#DisplayedMinValue";



        /// <summary>
        /// From SPWD to SS1S, each parameter has only a Value path in this block. Each still has a
        /// bare parameter path, an mbAddress path, a Mnemo path and a LongLabel path.
        /// </summary>
        public const string SPWD_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SPWD|ATB#Value";


        public const string SSS_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSS|ATB#Value";



        /// <summary>
        /// STOS is the one parameter of this group that also has a DisplayedValue path,
        /// STOS_DISPLAYVALUE_ATTRIBUTE_PATH, listed under the Labels comment.
        /// </summary>
        public const string STOS_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#STOS|ATB#Value";


        public const string SLSS_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLSS|ATB#Value";


        public const string SS1S_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SS1S|ATB#Value";
        /// <summary>
        /// This is the same text as SAFETY_STATE_ATTRIBUTE_PATH.
        /// </summary>
        public const string SFTY_VALUE_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SFTY|ATB#Value";


        //mb address path
        public const string STOA_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#STOA|ATB#mbAddress";
        /// <summary>
        /// The mbAddress paths mostly run parallel to the parameter list. This block also names
        /// PWRM, SMSS and GDLS, which have no Value path in this class, while SAF1 and LSP have a
        /// Value path but no mbAddress path.
        /// </summary>
        public const string SLSA_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLSA|ATB#mbAddress";
        public const string SS1A_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SS1A|ATB#mbAddress";
        /// <summary>
        /// PWRM also has Mnemo and LongLabel paths but no bare parameter path.
        /// </summary>
        public const string PWRM_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#PWRM|ATB#mbAddress";
        public const string SCRC_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SCRC|ATB#mbAddress";
        public const string SLT_ADDRESS_ATTRIBUTE_PATH  = "MDL#DeviceParameters|CFG#RAM|PRM#SLT|ATB#mbAddress";
        public const string SLSP_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLSP|ATB#mbAddress";
        public const string SLTT_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLTT|ATB#mbAddress";
        public const string SLWT_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLWT|ATB#mbAddress";
        public const string SSRT_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSRT|ATB#mbAddress";
        public const string SSRU_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSRU|ATB#mbAddress";
        public const string SSTT_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSTT|ATB#mbAddress";
        public const string SSSL_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSSL|ATB#mbAddress";
        public const string LIDT_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#LIDT|ATB#mbAddress";
        public const string LIRT_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#LIRT|ATB#mbAddress";
        public const string SPWD_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SPWD|ATB#mbAddress";
        public const string SSS_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSS|ATB#mbAddress";
        public const string STOS_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#STOS|ATB#mbAddress";
        public const string SLSS_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLSS|ATB#mbAddress";
        public const string SS1S_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SS1S|ATB#mbAddress";
        public const string SFTY_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SFTY|ATB#mbAddress";
        public const string SMSA_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SMSA|ATB#mbAddress";
        public const string SMLS_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SMLS|ATB#mbAddress";
        public const string SMLL_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SMLL|ATB#mbAddress";
        public const string SMLH_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SMLH|ATB#mbAddress";
        public const string GDLA_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#GDLA|ATB#mbAddress";
        public const string GLLD_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#GLLD|ATB#mbAddress";
        public const string GLSD_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#GLSD|ATB#mbAddress";
        /// <summary>
        /// SMSS, and GDLS on the next line, appear only here. No other constant in the class names
        /// those two parameters.
        /// </summary>
        public const string SMSS_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SMSS|ATB#mbAddress";
        public const string GDLS_ADDRESS_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#GDLS|ATB#mbAddress";


        //mnemo path
        public const string STOA_Mnemo_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#STOA|ATB#Mnemo";
        /// <summary>
        /// Mnemo paths exist for the 21 parameters from STOA to SFTY, including PWRM. SMSA, SMLS,
        /// SMLL, SMLH, GDLA, GLLD, GLSD and SAF1 have none.
        /// </summary>
        public const string SLSA_Mnemo_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLSA|ATB#Mnemo";
        public const string SS1A_Mnemo_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SS1A|ATB#Mnemo";
        public const string PWRM_Mnemo_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#PWRM|ATB#Mnemo";
        public const string SCRC_Mnemo_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SCRC|ATB#Mnemo";
        public const string SLT_Mnemo_ATTRIBUTE_PATH  = "MDL#DeviceParameters|CFG#RAM|PRM#SLT|ATB#Mnemo";
        public const string SLSP_Mnemo_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLSP|ATB#Mnemo";
        public const string SLTT_Mnemo_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLTT|ATB#Mnemo";
        public const string SLWT_Mnemo_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLWT|ATB#Mnemo";
        public const string SSRT_Mnemo_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSRT|ATB#Mnemo";
        public const string SSRU_Mnemo_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSRU|ATB#Mnemo";
        public const string SSTT_Mnemo_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSTT|ATB#Mnemo";
        public const string SSSL_Mnemo_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSSL|ATB#Mnemo";
        public const string LIDT_Mnemo_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#LIDT|ATB#Mnemo";
        public const string LIRT_Mnemo_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#LIRT|ATB#Mnemo";
        public const string SPWD_Mnemo_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SPWD|ATB#Mnemo";
        public const string SSS_Mnemo_ATTRIBUTE_PATH  = "MDL#DeviceParameters|CFG#RAM|PRM#SSS|ATB#Mnemo";
        public const string STOS_Mnemo_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#STOS|ATB#Mnemo";
        public const string SLSS_Mnemo_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLSS|ATB#Mnemo";
        public const string SS1S_Mnemo_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SS1S|ATB#Mnemo";
        public const string SFTY_Mnemo_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SFTY|ATB#Mnemo";


        //shortLabel path
        public const string STOA_ShortLabel_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#STOA|ATB#ShortLabel";


        //longLabel path
        public const string STOA_LongLabel_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#STOA|ATB#LongLabel";
        /// <summary>
        /// Only STOA has a ShortLabel path. The LongLabel paths cover the same 21 parameters as the
        /// Mnemo block, in the same order, so the two lists can be checked against each other line
        /// by line.
        /// </summary>
        public const string SLSA_LongLabel_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLSA|ATB#LongLabel";
        public const string SS1A_LongLabel_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SS1A|ATB#LongLabel";
        public const string PWRM_LongLabel_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#PWRM|ATB#LongLabel";
        public const string SCRC_LongLabel_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SCRC|ATB#LongLabel";
        public const string SLT_LongLabel_ATTRIBUTE_PATH  = "MDL#DeviceParameters|CFG#RAM|PRM#SLT|ATB#LongLabel";
        public const string SLSP_LongLabel_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLSP|ATB#LongLabel";
        public const string SLTT_LongLabel_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLTT|ATB#LongLabel";
        public const string SLWT_LongLabel_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLWT|ATB#LongLabel";
        public const string SSRT_LongLabel_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSRT|ATB#LongLabel";
        public const string SSRU_LongLabel_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSRU|ATB#LongLabel";
        public const string SSTT_LongLabel_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSTT|ATB#LongLabel";
        public const string SSSL_LongLabel_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SSSL|ATB#LongLabel";
        public const string LIDT_LongLabel_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#LIDT|ATB#LongLabel";
        public const string LIRT_LongLabel_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#LIRT|ATB#LongLabel";
        public const string SPWD_LongLabel_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SPWD|ATB#LongLabel";
        public const string SSS_LongLabel_ATTRIBUTE_PATH  = "MDL#DeviceParameters|CFG#RAM|PRM#SSS|ATB#LongLabel";
        public const string STOS_LongLabel_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#STOS|ATB#LongLabel";
        public const string SLSS_LongLabel_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SLSS|ATB#LongLabel";
        public const string SS1S_LongLabel_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SS1S|ATB#LongLabel";
        public const string SFTY_LongLabel_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#SFTY|ATB#LongLabel";


        //Attribute pathproperty value
        public const string ATTRIBUTE_STOA_PATH  = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#STOA|ATB#DisplayedValue";
        /// <summary>
        /// These ten absolute paths target the DisplayedValue attribute, not Value. Each is the
        /// DeviceModule brick prefix plus '|' plus a relative DisplayedValue path. No relative
        /// DisplayedValue constant exists for STOA, SLSA, SS1A or SLT, so for those four these
        /// literals are the only place such a path appears.
        /// </summary>
        public const string ATTRIBUTE_SLSA_PATH  = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#SLSA|ATB#DisplayedValue";
        public const string ATTRIBUTE_SS1A_PATH  = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#SS1A|ATB#DisplayedValue";
        public const string ATTRIBUTE_SSTT_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#SSTT|ATB#DisplayedValue";
        public const string ATTRIBUTE_SSSL_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#SSSL|ATB#DisplayedValue";
        public const string ATTRIBUTE_SLT_PATH  = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#SLT|ATB#DisplayedValue";
        public const string ATTRIBUTE_SLWT_PATH  = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#SLWT|ATB#DisplayedValue";
        public const string ATTRIBUTE_SLTT_PATH  = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#SLTT|ATB#DisplayedValue";
        public const string ATTRIBUTE_SLSP_PATH  = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#SLSP|ATB#DisplayedValue";
        public const string ATTRIBUTE_SSRT_PATH  = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#SSRT|ATB#DisplayedValue";
        /// <summary>
        /// The three Enum paths are relative and have three segments, with a GRP segment in place
        /// of CFG and PRM. Their group name and first two leaf names equal GRP_SAFETYPARAMETER,
        /// ATB_ENUMSPSL and ATB_ENUMSSRU at the top of the class.
        /// </summary>
        public const string ATTRIBUTE_ENUMSPSL_PATH = "MDL#DeviceParameters|GRP#SafetyParameterGroup|ATB#EnumSPSL";
        public const string ATTRIBUTE_ENUMSSRU_PATH = "MDL#DeviceParameters|GRP#SafetyParameterGroup|ATB#EnumSSRU";
        /// <summary>
        /// Unlike the two lines above, the EnumSLT leaf has no short-name constant of its own.
        /// </summary>
        public const string ATTRIBUTE_ENUMSLT_PATH = "MDL#DeviceParameters|GRP#SafetyParameterGroup|ATB#EnumSLT";


        //Not displayed in parameters list
        public const string ATTRIBUTE_STOA_VALUE_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#STOA|ATB#Value";
        /// <summary>
        /// These absolute paths end in ATB#Value rather than ATB#DisplayedValue. STOA, SLSA and
        /// SS1A therefore each have two absolute forms in this class, one per attribute.
        /// </summary>
        public const string ATTRIBUTE_SLSA_VALUE_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#SLSA|ATB#Value";
        public const string ATTRIBUTE_SMSA_VALUE_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#SMSA|ATB#Value";
        public const string ATTRIBUTE_SMLS_VALUE_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#SMLS|ATB#Value";
        public const string ATTRIBUTE_GDLA_VALUE_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#GDLA|ATB#Value";
        public const string ATTRIBUTE_SS1A_VALUE_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#SS1A|ATB#Value";
        /// <summary>
        /// Although its name has no _VALUE, this path ends in ATB#Value like its neighbours. It
        /// equals the brick prefix plus '|' plus SCRC_VALUE_ATTRIBUTE_PATH.
        /// </summary>
        public const string ATTRIBUTE_SCRC_PATH       = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#SCRC|ATB#Value";

        /// <summary>
        /// This relative path points into a Faults configuration rather than CFG#RAM. The PRM name
        /// DF6:04 contains a colon, which is not a separator in this format, so the whole name
        /// stays one segment.
        /// </summary>
        public const string ATTRIBUTE_SAFF_FAULT__PATH   = "MDL#DeviceParameters|CFG#Faults|PRM#DF6:04|ATB#Value";
        /// <summary>
        /// This has the same segments as MOTOR_RUNNING_STATUS_ATTRIBUT_PATH, except that the leaf
        /// here is 'ATB#Value' with a capital V. The two strings are therefore not equal under
        /// ordinal comparison.
        /// </summary>
        public const string ATTRIBUTE_MOTOR_RUNNING_VALUE_PATH = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#MotorRunning|ATB#Value";
        
        /// <summary>
        /// Like IsPS3Fdt, this attribute hangs directly off a CFG with no PRM segment. Its CFG,
        /// SafetyInformation, is the same one that holds SafetyInformationPrm in the relative paths
        /// near the top.
        /// </summary>
        public const string ATTRIBUTE_SMSGDLTAB_PATH = "MDL#DeviceParameters|CFG#SafetyInformation|ATB#SMSGDLTabSupport";

        //safety parameters path end

        #endregion
    }

}
