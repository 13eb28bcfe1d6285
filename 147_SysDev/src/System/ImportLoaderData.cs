using System.Xml;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace RENLAVO.SysDev.System
{
    /// <summary>
    /// Default service that imports a loader file into the system device. The product service
    /// reads the file with these steps: its version, its data, the compatibility check, then the
    /// topology (service "LoaderSetTopology" of the system device).
    /// </summary>
    [DefaultServiceAttribute(true)]
    public abstract class ImportLoaderData : SynchronousService
    {
        #region Constants
        private const string SERVICE_ID = "ImportLoaderData";
        private const string LOADER_SET_TOPOLOGY_SERVICE_ID = "LoaderSetTopology";
        #endregion

        #region Fields
        private readonly SystemDeviceBrick loaderSystemDevice;
        #endregion

        #region Constructors
        protected ImportLoaderData(SystemDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            loaderSystemDevice = serviceOwner;
        }
        #endregion

        #region Loader file
        /// <summary>
        /// The version of the loader file: the reader is moved onto its root element.
        /// </summary>
        protected string GetLoaderConfigFileVersion(XmlReader reader)
        {
            string version = string.Empty;
            if (reader.MoveToContent() == XmlNodeType.Element && reader.Name == DeviceStructure.ROOT_ELEMENT)
            {
                version = reader.GetAttribute(DeviceStructure.VERSION_ATTRIBUTE) ?? string.Empty;
            }
            return version;
        }

        /// <summary>
        /// The data of the loader file, read on from its root element; null when the version is
        /// not the one this format reads.
        /// </summary>
        protected DeviceStructure GetConfigDataFromLoaderFile(XmlReader reader, string version)
        {
            if (version != DeviceStructure.LOADER_FILE_VERSION)
            {
                return null;
            }
            DeviceStructure deviceStructure = new DeviceStructure();
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == DeviceStructure.COMPATIBILITY_DATA_ELEMENT)
                {
                    deviceStructure.CompatibilityData = reader.ReadElementContentAsString();
                }
                if (reader.NodeType == XmlNodeType.Element && reader.Name == DeviceStructure.FILE_ELEMENT)
                {
                    LoaderFile file = new LoaderFile();
                    file.DeviceId = reader.GetAttribute(DeviceStructure.DEVICE_ATTRIBUTE);
                    file.Name = reader.GetAttribute(DeviceStructure.NAME_ATTRIBUTE);
                    file.Version = reader.GetAttribute(DeviceStructure.VERSION_ATTRIBUTE);
                    file.Content = HexaTool.HexaStringToByteArray(reader.ReadElementContentAsString());
                    deviceStructure.Files.Add(file);
                }
            }
            return deviceStructure;
        }

        /// <summary>
        /// Incompatible when there is no data or its compatibility data is not whole 16-bit words
        /// written in hexa.
        /// </summary>
        protected CompatibilityTestResult CheckCompatibilityData(DeviceStructure deviceStructure)
        {
            CompatibilityTestResult result = CompatibilityTestResult.Incompatible;
            if (deviceStructure != null && !string.IsNullOrEmpty(deviceStructure.CompatibilityData) && deviceStructure.CompatibilityData.Length % 4 == 0)
            {
                try
                {
                    HexaTool.HexaStringToByteArray(deviceStructure.CompatibilityData);
                    result = CompatibilityTestResult.Compatible;
                }
                catch (global::System.FormatException)
                {
                }
            }
            return result;
        }

        /// <summary>
        /// Writes the topology of the loader data into the edited topology of the system device.
        /// </summary>
        protected bool SetTopologyPM(DeviceStructure deviceStructure)
        {
            return loaderSystemDevice.ExecuteSynchronousDeviceService(LOADER_SET_TOPOLOGY_SERVICE_ID, deviceStructure) != null;
        }
        #endregion
    }
}
