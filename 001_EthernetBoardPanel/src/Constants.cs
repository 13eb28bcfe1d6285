/*
 * Holds string keys into parameter models, each a '|'-separated path whose segments are tagged
 * MDL#, CFG#, PRM#, ATB# and sometimes PPT#. Most paths share the drive's parameter-model prefix
 * and the RAM configuration, and differ only in their PRM and ATB segments. A few point instead to
 * the option-board model or to the system environment model. Paths containing {0} are templates
 * that string.Format fills in. Because the members are const, their values are compiled into each
 * caller, so changing one means rebuilding those callers.
 */
namespace EthernetBoardPanel
{
  public class Constants
  {
    /// <summary>
    /// Prefix paths end with '|' so that a model segment can be appended directly, and they stop
    /// before any MDL segment.
    /// </summary>
    public const string INFORMATION_PROVIDER_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|";
    /// <summary>
    /// Differs from the drive prefix only by the $DEV#ATV320OB segment, which selects the option
    /// board's parameter model instead of the drive's.
    /// </summary>
    public const string OPTIONBOARD_PROVIDER_PATH = "ATV320#DEV#Drive$DEV#ATV320OB#DeviceModule.CD.ParameterModel|";
    public const string ETHM_ATTRIBUTE_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#ETHM|ATB#Value";    
    public const string IPM_ATTRIBUTE_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#IPM|ATB#Value";
    public const string FDRA_ATTRIBUTE_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#FDRA|ATB#Value";
    public const string RDS_ATTRIBUTE_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#RDS|ATB#Value";
    public const string ARD_ATTRIBUTE_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#ARD|ATB#Value";
    /// <summary>
    /// The {0} item extends the PRM segment name; for example string.Format(MAC_ADDRESS_PATH, 1)
    /// yields a path ending in PRM#MAC1|ATB#Value.
    /// </summary>
    public const string MAC_ADDRESS_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#MAC{0}|ATB#Value";
    public const string PAN_ADDRESS_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#PAN{0}|ATB#Value";

    /// <summary>
    /// The three TOUT constants address one parameter and differ only in the ATB segment: Value,
    /// MaxValue or MinValue.
    /// </summary>
    public const string TOUT_ATTRIBUTE_VALUE = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#TOUT|ATB#Value";
    public const string TOUT_ATTRIBUTE_MAXVALUE = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#TOUT|ATB#MaxValue";
    public const string TOUT_ATTRIBUTE_MINVALUE = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#TOUT|ATB#MinValue";

    public const string IOSA_ATTRIBUTE_VALUE = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#IOSA|ATB#Value";
    /// <summary>
    /// Appending |PPT#ReadOnly addresses a property of the Value attribute rather than the
    /// attribute itself.
    /// </summary>
    public const string IOSA_ATTRIBUTE_READONLY = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#IOSA|ATB#Value|PPT#ReadOnly";

    /// <summary>
    /// The OCA and OMA groups each take one format item, so the Value, ReadOnly, MaxValue and
    /// MinValue paths for one index come from formatting all four with the same argument.
    /// </summary>
    public const string OCA_ATTRIBUTE_VALUE = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OCA{0}|ATB#Value";
    public const string OCA_ATTRIBUTE_READONLY = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OCA{0}|ATB#Value|PPT#ReadOnly";
    public const string OCA_ATTRIBUTE_MAXVALUE = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OCA{0}|ATB#MaxValue";
    public const string OCA_ATTRIBUTE_MinVALUE = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OCA{0}|ATB#MinValue";

    public const string OMA_ATTRIBUTE_VALUE = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OMA{0}|ATB#Value";
    public const string OMA_ATTRIBUTE_READONLY = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OMA{0}|ATB#Value|PPT#ReadOnly";
    public const string OMA_ATTRIBUTE_MAXVALUE = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OMA{0}|ATB#MaxValue";
    public const string OMA_ATTRIBUTE_MinVALUE = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OMA{0}|ATB#MinValue";

    public const string EWE_ATTRIBUTE_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#EWE|ATB#Value";

    public const string FDRV_ATTRIBUTE_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#FDRV|ATB#Value";
    public const string LCFG_ATTRIBUTE_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#LCFG|ATB#Value";
    public const string FDRF_ATTRIBUTE_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#FDRF|ATB#Value";
    public const string FDRT_ATTRIBUTE_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#FDRT|ATB#Value";
    public const string FDRS_ATTRIBUTE_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#FDRS|ATB#Value";
    public const string FDRT_ATTRIBUTE_MIN_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#FDRT|ATB#MinValue";
    public const string FDRT_ATTRIBUTE_MAX_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#FDRT|ATB#MaxValue";
    public const string IPC_ATTRIBUTE_VALUE = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#IPC{0}|ATB#Value";
    /// <summary>
    /// Uses the same PRM name as IPM_ATTRIBUTE_PATH followed by a {0} item, so the two constants
    /// address different parameters once an argument is supplied.
    /// </summary>
    public const string IPM_ATTRIBUTE_VALUE = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#IPM{0}|ATB#Value";
    public const string IPG_ATTRIBUTE_VALUE = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#IPG{0}|ATB#Value";
    public const string IPP_ATTRIBUTE_VALUE = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#IPP{0}|ATB#Value";
    public const string IPA_ATTRIBUTE_VALUE = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#IPA{0}|ATB#Value";
    public const string IPS_ATTRIBUTE_VALUE = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#IPS{0}|ATB#Value";
    public const string IPT_ATTRIBUTE_VALUE = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#IPT{0}|ATB#Value";
    /// <summary>
    /// The constant is named FDR_IP, but the parameter segment it formats is IPF{0}.
    /// </summary>
    public const string FDR_IP_ATTRIBUTE_VALUE = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#IPF{0}|ATB#Value";
    public const string FDR_STATE_ATTRIBUTE_VALUE = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#FDRE|ATB#Value";

    /// <summary>
    /// Both IOScanning paths use the option-board prefix and the IOScanning configuration instead
    /// of RAM.
    /// </summary>
    public const string IOSCAN_INPARAM_PATH = "ATV320#DEV#Drive$DEV#ATV320OB#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#IOScanning|PRM#IOSCAN_INPARAM|ATB#Value";
    public const string IOSCAN_OUTPARAM_PATH = "ATV320#DEV#Drive$DEV#ATV320OB#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#IOScanning|PRM#IOSCAN_OUTPARAM|ATB#Value";

    /// <summary>
    /// Unlike the other prefixes, this one begins with '#' and has no device segment; the
    /// concatenations below it are resolved at compile time.
    /// </summary>
    public const string environmentPM = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|";
    /// <summary>
    /// The environment paths have no PRM segment: the ATB tag follows the CFG segment directly.
    /// </summary>
    public const string deviceNameTagAttributePath = environmentPM + "MDL#Environment|CFG#ProjectInformation|ATB#DtmTag";
    public const string deviceNameAttributePath = environmentPM + "MDL#Environment|CFG#ProjectInformation|ATB#DeviceName";
  }
}
