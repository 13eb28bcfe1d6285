/*
 * Builds the loader file text that ImportLoaderData reads back: a root element with the format
 * version, one compatibility data element, then one file element per model file that has a
 * content, holding device id, file name, file version and the content in hexa. DoExecute writes
 * the header and compatibility data through one XmlWriter over a StringWriter, then hands the
 * writer to WriteDeviceFiles for each sub-device of the system device, which recurses down the
 * device tree. The system device's own models are not walked.
 */
using System.IO;
using System.Xml;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using ParametersManager.Descriptors.File;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;
using RENLAVO.SysDev.Architecture;

namespace RENLAVO.SysDev.System
{
    /// <summary>
    /// Default service that exports the system as a loader file: the compatibility data of the
    /// current topology and the files of the devices' models.
    /// Result : { true, the loader file XML }.
    /// </summary>
    [DefaultServiceAttribute(true)]
    public abstract class ExportLoaderData : SynchronousService
    {
        #region Constants
        private const string SERVICE_ID = "ExportLoaderData";
        private const string COMPATIBILITY_ATTRIBUTE_PATH = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_";
        #endregion

        #region Fields
        private readonly IDeviceBrick loaderSystemDevice;
        #endregion

        #region Constructors
        protected ExportLoaderData(IArchitectureElement serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            // The owner must be a device brick: with any other owner this field is null and
            // DoExecute fails on its first use.
            loaderSystemDevice = serviceOwner as IDeviceBrick;
        }
        #endregion

        #region Service Implementation
        protected override object[] DoExecute(params object[] arguments)
        {
            StringWriter text = new StringWriter();
            using (XmlWriter writer = XmlWriter.Create(text))
            {
                writer.WriteStartElement(DeviceStructure.ROOT_ELEMENT);
                writer.WriteAttributeString(DeviceStructure.VERSION_ATTRIBUTE, DeviceStructure.LOADER_FILE_VERSION);
                writer.WriteElementString(DeviceStructure.COMPATIBILITY_DATA_ELEMENT, GetCompatibilityData());
                foreach (IDeviceBrick device in loaderSystemDevice.SubDevices.Values)
                {
                    WriteDeviceFiles(writer, device);
                }
                writer.WriteEndElement();
            }
            // The text is read only after the using block, since disposing the writer flushes
            // whatever it still buffers into the StringWriter.
            return new object[] { true, text.ToString() };
        }

        /// <summary>
        /// Each compatibility value as a 16-bit word, high byte first; a value that is not a
        /// number counts as 0.
        /// </summary>
        private string GetCompatibilityData()
        {
            // Two bytes per attribute, so four hexa digits each, which is the whole-word length
            // CheckCompatibilityData of ImportLoaderData requires.
            byte[] data = new byte[DeviceStructure.COMPATIBILITY_ATTRIBUTES.Length * 2];
            for (int i = 0; i < DeviceStructure.COMPATIBILITY_ATTRIBUTES.Length; i++)
            {
                ushort value = 0;
                IAttribute attribute = loaderSystemDevice.ParametersManager.GetAttribute(COMPATIBILITY_ATTRIBUTE_PATH + DeviceStructure.COMPATIBILITY_ATTRIBUTES[i]);
                if (attribute != null)
                {
                    // A failed parse sets value to 0, so text that is not a number, a negative
                    // number or one above 65535 all give 0.
                    ushort.TryParse(attribute.AsString(), out value);
                }
                // High byte first: a value of 1234 (0x04D2) gives the bytes 0x04 and 0xD2, written
                // as "04D2".
                data[i * 2] = (byte)(value >> 8);
                data[i * 2 + 1] = (byte)value;
            }
            return HexaTool.ByteArrayToHexaString(data);
        }

        /// <summary>
        /// The files of the device's models that have a content, then those of its sub-devices.
        /// </summary>
        private void WriteDeviceFiles(XmlWriter writer, IDeviceBrick device)
        {
            if (device.ParametersManager != null)
            {
                foreach (IModel model in device.ParametersManager.GetModels())
                {
                    foreach (IFileDescriptor file in model.GetDescriptor().GetFileDescriptors())
                    {
                        byte[] content = model.GetFileContent(file.GetName(), file.GetVersion());
                        // Descriptors whose model returns no content are skipped rather than
                        // written empty.
                        if (content != null)
                        {
                            writer.WriteStartElement(DeviceStructure.FILE_ELEMENT);
                            // LoaderConfigureDevices matches this id to place the file back into
                            // the device tree.
                            writer.WriteAttributeString(DeviceStructure.DEVICE_ATTRIBUTE, device.DeviceId);
                            writer.WriteAttributeString(DeviceStructure.NAME_ATTRIBUTE, file.GetName());
                            writer.WriteAttributeString(DeviceStructure.VERSION_ATTRIBUTE, file.GetVersion());
                            writer.WriteString(HexaTool.ByteArrayToHexaString(content));
                            writer.WriteEndElement();
                        }
                    }
                }
            }
            // Depth first: a device's own files come before those of its sub-devices.
            foreach (IDeviceBrick subDevice in device.SubDevices.Values)
            {
                WriteDeviceFiles(writer, subDevice);
            }
        }
        #endregion
    }
}
