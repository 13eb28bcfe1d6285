/*
 * Wraps the base export with per-device veto and follow-up hooks. DoExecute first walks the
 * sub-device tree of the owning system device, and runs the base export only when no device
 * refuses. It then ANDs every device's after-export hook into the first element of the returned
 * pair. Both walks visit children before their parent, and a parent's own service runs only if all
 * its children succeeded.
 */
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.System;

namespace ATH2xxSystemServices.Export
{
    
    [DefaultService(true)]
    public class ExportLoaderDataProduct : ExportLoaderData
    {
        private const string DEVICE_CAN_EXPORT_SERVICE_ID = "DeviceCanExportService";
        private const string DEVICE_AFTER_EXPORT_SERVICE_ID = "DeviceAfterExportService";

        /// <summary>
        /// Null when the owner is not a SystemDeviceBrick; CanExport and AfterExport read its
        /// SubDevices, so DoExecute relies on a system-device owner.
        /// </summary>
        private readonly SystemDeviceBrick systemDevice;

        public ExportLoaderDataProduct(IArchitectureElement serviceOwner)
            : base(serviceOwner)
        {
            #region constructors
            var device = serviceOwner as SystemDeviceBrick;
            if (device != null)
            {
                systemDevice = device;
            }
            #endregion
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            // Returned unchanged when any device refuses, so a vetoed export reports false with an
            // empty message and the base export never runs.
            object[] result = new object[2]
                                  {
                                      false, string.Empty
                                  };

            if (CanExport(arguments))
            {
                result = base.DoExecute(arguments);

                bool boolresult = (bool) result[0];

                // Non-short-circuit &, so after-export hooks run even when the base export already
                // failed; e.g. base true and one hook false gives false.
                boolresult = boolresult & AfterExport(arguments);

                result[0] = boolresult;
            }

            return result;
        }

        private bool CanExport(object[] arguments)
        {
            bool result = true;

            foreach (IDeviceBrick deviceBrick in systemDevice.SubDevices.Values)
            {
                result = result & CanExportDevice(deviceBrick, arguments);
            }

            return result;
        }

        private bool CanExportDevice(IDeviceBrick deviceBrick, object[] arguments)
        {
            bool result = true;

            object[] elementResult = null;

            foreach (IDeviceBrick subDeviceBrick in deviceBrick.SubDevices.Values)
            {
                // Non-short-circuit & asks every child, and any refusing child blocks its parent.
                result = result & CanExportDevice(subDeviceBrick, arguments);
            }

            if (result)
            {
                // A device without this service counts as agreeing. One that has it must answer
                // with a one-element array, and any other reply, including null, counts as a
                // refusal.
                if (deviceBrick.SynchronousServiceExists(DEVICE_CAN_EXPORT_SERVICE_ID))
                {
                    result = false;
                    #region call device specific service
                    elementResult = deviceBrick.ExecuteSynchronousDeviceService(DEVICE_CAN_EXPORT_SERVICE_ID, arguments);
                    if (elementResult != null && elementResult.Length == 1)
                    {
                        result = (bool) elementResult[0];
                    }
                    #endregion
                }
            }

            return result;
        }

        private bool AfterExport(object[] arguments)
        {
            bool result = true;

            foreach (IDeviceBrick deviceBrick in systemDevice.SubDevices.Values)
            {
                result = result & AfterExportDevice(deviceBrick, arguments);
            }

            return result;
        }

        private bool AfterExportDevice(IDeviceBrick deviceBrick, object[] arguments)
        {
            bool result = true;
            object[] elementResult = null;

            foreach (IDeviceBrick subDeviceBrick in deviceBrick.SubDevices.Values)
            {
                // Children run their own after-export hook first.
                result = result & AfterExportDevice(subDeviceBrick, arguments);
            }

            if (result)
            {
                // Same rule as for the export check: an absent service means success, and a reply
                // that is not a one-element array means failure.
                if (deviceBrick.SynchronousServiceExists(DEVICE_AFTER_EXPORT_SERVICE_ID))
                {
                    result = false;
                    #region call device specific service
                    elementResult = deviceBrick.ExecuteSynchronousDeviceService(DEVICE_AFTER_EXPORT_SERVICE_ID, arguments);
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
