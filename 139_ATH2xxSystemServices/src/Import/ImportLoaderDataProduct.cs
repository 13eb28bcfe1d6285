/*
 * Imports a loader file into the system device's topology. DoExecute takes the loader XML as text
 * in its first argument and defaults the standard-mode attribute. It reads the file version and
 * device structure from one reader, checks the compatibility data, writes the topology and applies
 * it, then asks each sub-device whether import may proceed. When all agree, it runs the system
 * device's LoaderConfigureDevices service with the device structure and ANDs in every device's
 * after-import hook. The result is a pair whose first element is the success flag.
 */
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.System;
using System.Xml;
using System.IO;

namespace ATH2xxSystemServices.Import
{
    [DefaultService(true)]
    public class ImportLoaderDataProduct : ImportLoaderData
    {
        private const string DEVICE_CAN_IMPORT_SERVICE_ID = "DeviceCanImportService";
        private const string DEVICE_AFTER_IMPORT_SERVICE_ID = "DeviceAfterImportService";
        private const string LOADER_CONFIGURE_DEVICES_SERVICE_ID = "LoaderConfigureDevices";

        /// <summary>
        /// The base constructor casts the owner explicitly, which throws for any other non-null
        /// type, so this stays null only when the owner itself is null.
        /// </summary>
        private readonly SystemDeviceBrick systemDevice;

        public ImportLoaderDataProduct(IArchitectureElement serviceOwner)
            : base((SystemDeviceBrick) serviceOwner)
        {
            #region constructors
            var device = serviceOwner as SystemDeviceBrick;
            if (device != null)
            {
                systemDevice = device;
            }
            #endregion
        }
        public override bool BeforeExecute()
        {
            return base.BeforeExecute();
        }

        private void CheckForDtmModeType()
        {
            if (systemDevice != null)
            {
                var func_opermode = systemDevice.ParametersManager
                    .GetModel("Topology")
                    .GetConfiguration("System_Temp")
                    .GetSubConfiguration("Drive_Temp")
                    .GetParameter("Drive_Identification")
                    .GetAttribute("Drive_IsStandardMode");
                if (func_opermode != null)
                {
                    // Only an empty value is replaced with "NO"; any value already present is
                    // kept.
                    if (func_opermode.AsString() == string.Empty)
                    {
                        func_opermode.ChangeFrom(this, "NO");
                    }
                }

            }
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            // Check For mode type
            // As of 10 SEP, Loader File, Does not  contain "-IsStandardMode" as part of Compatibility Field
            // hence the check for Std/STP Drive product line will not be automatically taken care when 
            // the Topology is imported. To overcome this, TopologyLoader ImportLoaderDataProduct service is 
            // updated to manually configure the attribute with the correct value. Later, when the 
            // topology is overwritten during the firmware update, it will have the correct value.
            CheckForDtmModeType();
            // End

            object[] result = new object[2]
                                  {
                                      false, string.Empty
                                  };

            // The cast requires arguments[0] to be a string of loader XML; any other type throws
            // InvalidCastException.
            XmlReader reader = XmlReader.Create(new StringReader((string)arguments[0]));

            systemDevice.PrepareForEditTopology(true);

            // Both calls share the same XmlReader, which only moves forward, so the structure read
            // continues from wherever the version read left the reader.
            string version = GetLoaderConfigFileVersion(reader);
            DeviceStructure deviceStructure = GetConfigDataFromLoaderFile(reader, version);

            if (CheckCompatibilityData(deviceStructure) != CompatibilityTestResult._COMPATIBLE)
            {
                result[0] = true;
            }

            // SetTopologyPM runs only when the flag set from the compatibility check is true, and
            // its return value replaces that flag.
            if ((bool) result[0])
            {
                result[0] = SetTopologyPM(deviceStructure);
            }

            if ((bool) result[0])
            {
                // The topology is applied before the per-device checks, so sub-devices are asked
                // whether they can import after the new topology is in place.
                systemDevice.ApplyTopology(true);

                if (CanImport(arguments))
                {
                    // The whole result array is replaced by the service reply, whose first element
                    // must be a bool for the cast below.
                    result = systemDevice.ExecuteSynchronousDeviceService(LOADER_CONFIGURE_DEVICES_SERVICE_ID,
                                                                          deviceStructure);

                    bool boolresult = (bool)result[0];

                    boolresult = boolresult & AfterImport(arguments);

                    result[0] = boolresult;
                }
                else
                {
                    // A refusal leaves the topology already applied but reports failure without
                    // configuring devices or running after-import hooks.
                    result[0] = false;
                }
            }

            return result;
        }

        private bool CanImport(object[] arguments)
        {
            bool result = true;

            foreach (IDeviceBrick deviceBrick in systemDevice.SubDevices.Values)
            {
                result = result & CanImportDevice(deviceBrick, arguments);
            }

            return result;
        }

        private bool CanImportDevice(IDeviceBrick deviceBrick, object[] arguments)
        {
            bool result = true;

            object[] elementResult = null;

            foreach (IDeviceBrick subDeviceBrick in deviceBrick.SubDevices.Values)
            {
                // Non-short-circuit & asks every child, and any refusing child blocks its parent.
                result = result & CanImportDevice(subDeviceBrick, arguments);
            }

            if (result)
            {
                // An absent service means the device agrees. A present service must reply with a
                // one-element array holding a bool, and any other reply counts as refusal.
                if (deviceBrick.SynchronousServiceExists(DEVICE_CAN_IMPORT_SERVICE_ID))
                {
                    result = false;
                    #region call device specific service
                    elementResult = deviceBrick.ExecuteSynchronousDeviceService(DEVICE_CAN_IMPORT_SERVICE_ID, arguments);
                    if (elementResult != null && elementResult.Length == 1)
                    {
                        result = (bool) elementResult[0];
                    }
                    #endregion
                }
            }

            return result;
        }

        private bool AfterImport(object[] arguments)
        {
            bool result = true;

            foreach (IDeviceBrick deviceBrick in systemDevice.SubDevices.Values)
            {
                result = result & AfterImportDevice(deviceBrick, arguments);
            }

            return result;
        }

        private bool AfterImportDevice(IDeviceBrick deviceBrick, object[] arguments)
        {
            bool result = true;

            object[] elementResult = null;

            foreach (IDeviceBrick subDeviceBrick in deviceBrick.SubDevices.Values)
            {
                // Children run their own after-import hook first.
                result = result & AfterImportDevice(subDeviceBrick, arguments);
            }

            if (result)
            {
                // Runs only if every child's hook succeeded; the same one-element reply rule as
                // the import check decides the outcome.
                if (deviceBrick.SynchronousServiceExists(DEVICE_AFTER_IMPORT_SERVICE_ID))
                {
                    result = false;
                    #region call device specific service
                    elementResult = deviceBrick.ExecuteSynchronousDeviceService(DEVICE_AFTER_IMPORT_SERVICE_ID, arguments);
                    if (elementResult != null && elementResult.Length == 1)
                    {
                        result = (bool) elementResult[0];
                    }
                    #endregion
                }
            }

            return result;
        }
    }
}
