using System.Collections.Generic;

namespace RENLAVO.SysDev.System
{
    /// <summary>
    /// The data of a loader file: the compatibility data of the drive (hexa string of 16-bit
    /// words, high byte first, in the order the loader set topology service reads them) and the
    /// configuration files of the devices.
    /// </summary>
    public class DeviceStructure
    {
        #region Loader file format
        // <LoaderConfigFile version="1"><CompatibilityData>hexa</CompatibilityData>
        // <File device="..." name="..." version="...">hexa</File>...</LoaderConfigFile>
        internal const string LOADER_FILE_VERSION = "1";
        internal const string ROOT_ELEMENT = "LoaderConfigFile";
        internal const string VERSION_ATTRIBUTE = "version";
        internal const string COMPATIBILITY_DATA_ELEMENT = "CompatibilityData";
        internal const string FILE_ELEMENT = "File";
        internal const string DEVICE_ATTRIBUTE = "device";
        internal const string NAME_ATTRIBUTE = "name";

        /// <summary>
        /// The topology attributes whose values make the compatibility data, in their order.
        /// </summary>
        internal static readonly string[] COMPATIBILITY_ATTRIBUTES = { "NCVfromLoader", "VCALfromLoader", "C1CT", "PWVU", "CTVU", "PN0", "PN1", "PN2", "SPN", "SFE1", "SFE2", "SFE3", "SFE4", "VGP", "VFDC", "O1CT", "O1CG", "BNVD", "CTVD", "EBHT" };
        #endregion

        private readonly List<LoaderFile> files = new List<LoaderFile>();

        public string CompatibilityData { get; set; }

        public List<LoaderFile> Files
        {
            get { return files; }
        }
    }

    /// <summary>
    /// A file of a device model (name and version, as the model addresses it) and its content.
    /// </summary>
    public class LoaderFile
    {
        public string DeviceId { get; set; }

        public string Name { get; set; }

        public string Version { get; set; }

        public byte[] Content { get; set; }
    }

    /// <summary>
    /// Result of the compatibility check of loader data.
    /// </summary>
    public enum CompatibilityTestResult
    {
        Compatible,
        Incompatible,
        _COMPATIBLE = Incompatible
    }
}
