/*
 * Places each file of imported loader data back into the device tree: FindDevice looks up the
 * file's device id from the system device down, and the first model of that device holding a file
 * of that name and version receives the content. The result turns false when any file finds no
 * device, no model holding it, or only models refusing it, yet the remaining files are still
 * tried; with no files it is true.
 */
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using ParametersManager.Valorizations.Model;
using RENLAVO.SysDev.Architecture;

namespace RENLAVO.SysDev.System
{
    /// <summary>
    /// Default service of the system device that configures its devices from loader data
    /// (arguments[0], a DeviceStructure): each file goes into the model of its device that holds
    /// it. Result : { true when every file was taken, string.Empty }.
    /// </summary>
    [DefaultServiceAttribute(true)]
    public class LoaderConfigureDevices : SynchronousService
    {
        #region Constants
        private const string SERVICE_ID = "LoaderConfigureDevices";
        #endregion

        #region Fields
        private readonly SystemDeviceBrick loaderSystemDevice;
        #endregion

        #region Constructors
        public LoaderConfigureDevices(SystemDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            loaderSystemDevice = serviceOwner;
        }
        #endregion

        #region Service Implementation
        protected override object[] DoExecute(params object[] arguments)
        {
            bool success = true;
            // The argument must be a DeviceStructure such as GetConfigDataFromLoaderFile of
            // ImportLoaderData builds.
            DeviceStructure deviceStructure = (DeviceStructure)arguments[0];
            foreach (LoaderFile file in deviceStructure.Files)
            {
                bool fileSet = false;
                IDeviceBrick device = FindDevice(loaderSystemDevice, file.DeviceId);
                if (device != null && device.ParametersManager != null)
                {
                    foreach (IModel model in device.ParametersManager.GetModels())
                    {
                        // When a model refuses the content, fileSet stays false and the next model
                        // holding the same file is tried.
                        if (!fileSet && model.FileExists(file.Name, file.Version))
                        {
                            fileSet = model.SetFileContent(file.Name, file.Version, file.Content);
                        }
                    }
                }
                success &= fileSet;
            }
            return new object[] { success, string.Empty };
        }

        private static IDeviceBrick FindDevice(IDeviceBrick device, string deviceId)
        {
            // Pre-order search that includes the system device itself; once a match is found the
            // remaining sub-devices are not searched, so with duplicate ids the first one reached
            // wins.
            IDeviceBrick found = device.DeviceId == deviceId ? device : null;
            foreach (IDeviceBrick subDevice in device.SubDevices.Values)
            {
                if (found == null)
                {
                    found = FindDevice(subDevice, deviceId);
                }
            }
            return found;
        }
        #endregion
    }
}
