/*
 * Wraps the base loader export in checks over the owning system device's tree of sub-devices.
 * DoExecute first asks every device, children before parents, whether it may export through an
 * optional DeviceCanExportService, and the base export runs only if all agree. After the export,
 * each device's optional DeviceAfterExportService runs in the same order. Its outcome is ANDed
 * into the first element of the result, which stays a bool followed by the base's other values.
 */
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.System;

namespace ATV320SystemServices.Export
{
    [DefaultServiceAttribute(true)]
    public class ExportLoaderDataProduct : ExportLoaderData
    {
        /// <summary>
        /// Set only when the owner is a SystemDeviceBrick; otherwise it stays null.
        /// </summary>
        private readonly SystemDeviceBrick systemDevice = null;
        private const string DEVICE_CAN_EXPORT_SERVICE_ID = "DeviceCanExportService";
        private const string DEVICE_AFTER_EXPORT_SERVICE_ID = "DeviceAfterExportService";
        public ExportLoaderDataProduct(IArchitectureElement serviceOwner)
            : base(serviceOwner)
        {
            { var ownerSystemDevice = serviceOwner as SystemDeviceBrick; if (ownerSystemDevice != null) systemDevice = ownerSystemDevice; }
        }
        protected override object[] DoExecute(params object[] arguments)
        {
            // Returned unchanged when a device refuses: failure, with an empty second element.
            object[] result = new object[] { false, string.Empty };
            if (CanExport(arguments))
            {
                result = base.DoExecute(arguments);
                        bool success = (bool)result[0];
                        // Compound &= on bools does not short-circuit, so the after-export step
                        // runs even when the base export reported false.
                        success &= AfterExport(arguments);
                        result[0] = success;
            }
            return result;
        }

        private bool CanExport(object[] arguments)
        {
            bool canExport = true;
            // Every top-level sub-device is visited even after one refuses, because &= evaluates
            // its right side each time.
            foreach (IDeviceBrick device in systemDevice.SubDevices.Values)
            {
                canExport &= CanExportDevice(device, arguments);
            }
            return canExport;
        }

        /// <summary>
        /// Recurses into sub-devices first. The &= makes any sub-device refusal a refusal
        /// of this device. The device's own service result, when that service
        /// exists, decides the outcome.
        /// </summary>
        private bool CanExportDevice(IDeviceBrick deviceBrick, object[] arguments)
        {
            bool result = true;
            object[] returnValue = null;
            foreach (IDeviceBrick subDevice in deviceBrick.SubDevices.Values)
            {
                result &= CanExportDevice(subDevice, arguments);
            }
            if (result && deviceBrick.SynchronousServiceExists(DEVICE_CAN_EXPORT_SERVICE_ID))
            {
                // Starts as false, so a null reply or one whose length is not exactly one counts
                // as a refusal; for example, a reply of {true, x} refuses.
                result = false;
                returnValue = deviceBrick.ExecuteSynchronousDeviceService(DEVICE_CAN_EXPORT_SERVICE_ID, arguments);
                if (returnValue != null && returnValue.Length == 1)
                {
                    result = (bool)returnValue[0];
                }
            }
            return result;
        }

        private bool AfterExport(object[] arguments)
        {
            bool afterExport = true;
            foreach (IDeviceBrick device in systemDevice.SubDevices.Values)
            {
                afterExport &= AfterExportDevice(device, arguments);
            }
            return afterExport;
        }

        /// <summary>
        /// Applies the after-export service to one device. Its sub-devices get their
        /// after-export step first.
        /// </summary>
        private bool AfterExportDevice(IDeviceBrick deviceBrick, object[] arguments)
        {
            bool result = true;
            object[] returnValue = null;
            foreach (IDeviceBrick subDevice in deviceBrick.SubDevices.Values)
            {
                result &= AfterExportDevice(subDevice, arguments);
            }
            // A failing sub-device skips this device's own after-export service and passes false
            // up.
            if (result && deviceBrick.SynchronousServiceExists(DEVICE_AFTER_EXPORT_SERVICE_ID))
            {
                result = false;
                returnValue = deviceBrick.ExecuteSynchronousDeviceService(DEVICE_AFTER_EXPORT_SERVICE_ID, arguments);
                if (returnValue != null && returnValue.Length == 1)
                {
                    result = (bool)returnValue[0];
                }
            }
            return result;
        }
    }
}
