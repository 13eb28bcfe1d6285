/*
 * Imports a loader configuration file, given as an XML string in the first argument, into the
 * owning system device's topology, then configures its devices. DoExecute defaults the drive
 * standard-mode attribute and reads the file version and device structure through the base class.
 * It then checks compatibility, writes and applies the topology, and asks every sub-device whether
 * it can import. Only if all agree does it run the system device's LoaderConfigureDevices service,
 * whose reply becomes the result, followed by each device's after-import service. The can-import
 * and after-import walks recurse children before parents and combine results with &=.
 */
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.System;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Parameters;
using Tools;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using System.Xml;
using System.Windows.Forms;
using ParametersManager.Valorizations.Attributes;

namespace ATV320SystemServices.Import
{
    [DefaultServiceAttribute(true)]
    public class ImportLoaderDataProduct : ImportLoaderData
    {
        private bool isStandardMode = false;
        private readonly SystemDeviceBrick systemDevice = null;
        private const string DEVICE_CAN_IMPORT_SERVICE_ID = "DeviceCanImportService";
        private const string DEVICE_AFTER_IMPORT_SERVICE_ID = "DeviceAfterImportService";
        private const string LOADER_CONFIGURE_DEVICES_SERVICE_ID = "LoaderConfigureDevices";
        public ImportLoaderDataProduct(IArchitectureElement serviceOwner)
            : base((SystemDeviceBrick)serviceOwner)
        {
            { var ownerSystemDevice = serviceOwner as SystemDeviceBrick; if (ownerSystemDevice != null) systemDevice = ownerSystemDevice; }
        }
        public override bool BeforeExecute()
        {
            return base.BeforeExecute();
        }
        /// <summary>
        /// When the Drive_IsStandardMode attribute exists and holds an empty string, it is set to
        /// NO; any other value is left as it is.
        /// </summary>
        private void CheckForDtmModeType()
        {
            if(systemDevice != null)
            {
                 IAttribute standardModeAttribute = systemDevice.ParametersManager.GetModel("Topology").GetConfiguration("System_Temp").GetSubConfiguration("Drive_Temp").GetParameter("Drive_Identification").GetAttribute("Drive_IsStandardMode");
            
            if ((standardModeAttribute != null) && (standardModeAttribute.AsString() == string.Empty))
                 standardModeAttribute.ChangeFrom(this, "NO");

            }
        }
        protected override object[] DoExecute(params object[] arguments)
        {
            // Runs before the file is read, so the default is in place before the topology is
            // edited.
            CheckForDtmModeType();
            object[] result = new object[] { false, string.Empty };
            // The reader is forward-only and shared by the next two base calls, so the version
            // must be read before the configuration data.
            XmlReader xmlReader = XmlReader.Create(new StringReader((string)arguments[0]));
            systemDevice.PrepareForEditTopology(true);
            string loaderConfigFileVersion = base.GetLoaderConfigFileVersion(xmlReader);
            var deviceStructure = base.GetConfigDataFromLoaderFile(xmlReader, loaderConfigFileVersion);
            // Any compatibility result other than Incompatible lets the import go on.
            if (base.CheckCompatibilityData(deviceStructure) != CompatibilityTestResult.Incompatible)
            {
                result[0] = true;
            }
            if ((bool)result[0])
            {
                result[0] = base.SetTopologyPM(deviceStructure);
            }
            if ((bool)result[0])
            {
                // The topology is applied before devices are asked whether they can import, so a
                // later refusal still leaves it applied.
                systemDevice.ApplyTopology(true);
                if (this.CanImport(arguments))
                {
                    // The whole result is replaced by the service's reply, whose first element
                    // must be a bool. The &= below does not short-circuit, so after-import
                    // services run even when configuration failed.
                    result = systemDevice.ExecuteSynchronousDeviceService(LOADER_CONFIGURE_DEVICES_SERVICE_ID, new object[] { deviceStructure });
                    
                    bool success = (bool)result[0];
                    success &= AfterImport(arguments);
                    result[0] = success ;
                }
                else
                {
                    // The second element stays the empty string set at the start.
                    result[0] = false;
                }
            }
            return result;
        }

        private bool CanImport(object[] arguments)
        {
            bool canImport = true;
            foreach (IDeviceBrick device in systemDevice.SubDevices.Values)
            {
                // Every top-level sub-device is checked even after one refuses.
                canImport &= CanImportDevice(device, arguments);
            }
            return canImport;
        }

        /// <summary>
        /// Sub-device results are combined with &amp;= from true, so any sub-device can refuse.
        /// The device's own service result can also make this false.
        /// </summary>
        private bool CanImportDevice(IDeviceBrick deviceBrick, object[] arguments)
        {
            bool result = true;
            object[] returnValue = null;
            foreach (IDeviceBrick subDevice in deviceBrick.SubDevices.Values)
            {
                result &= CanImportDevice(subDevice, arguments);
            }
            if (result && deviceBrick.SynchronousServiceExists(DEVICE_CAN_IMPORT_SERVICE_ID))
            {
                // Starts as false, so a null reply or one whose length is not exactly one counts
                // as a refusal.
                result = false;
                returnValue = deviceBrick.ExecuteSynchronousDeviceService(DEVICE_CAN_IMPORT_SERVICE_ID, arguments);
                if (returnValue != null && returnValue.Length == 1)
                {
                    result = (bool)returnValue[0];
                }
            }
            return result;
        }

        private bool AfterImport(object[] arguments)
        {
            bool afterImport = true;
            foreach (IDeviceBrick device in systemDevice.SubDevices.Values)
            {
                afterImport &= AfterImportDevice(device, arguments);
            }
            return afterImport;
        }

        /// <summary>
        /// Runs a device's after-import service. Its sub-devices run their after-import service
        /// first.
        /// </summary>
        private bool AfterImportDevice(IDeviceBrick deviceBrick, object[] arguments)
        {
            bool result = true;
            object[] returnValue = null;
            foreach (IDeviceBrick subDevice in deviceBrick.SubDevices.Values)
            {
                result &= AfterImportDevice(subDevice, arguments);
            }
            // A failing sub-device skips this device's own after-import service, and its false is
            // passed up.
            if (result && deviceBrick.SynchronousServiceExists(DEVICE_AFTER_IMPORT_SERVICE_ID))
            {
                result = false;
                returnValue = deviceBrick.ExecuteSynchronousDeviceService(DEVICE_AFTER_IMPORT_SERVICE_ID, arguments);
                if (returnValue != null && returnValue.Length == 1)
                {
                    result = (bool)returnValue[0];
                }
            }
            return result;
        }
    }
}
