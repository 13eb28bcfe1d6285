using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using DD.FM.Architecture;
using ParametersManager.Architecture;
using RENLAVO.ProtMgr.Architecture;

namespace RENLAVO.SysDev.Architecture
{
    /// <summary>
    /// A device of the system: it owns its default services and runs them by id, and offers its
    /// parameters manager, its protocols manager and its sub-devices.
    /// </summary>
    public interface IDeviceBrick : IArchitectureElement
    {
        /// <summary>
        /// Id of the device in the system ("Drive", ...).
        /// </summary>
        string DeviceId { get; }

        /// <summary>
        /// The slot the device sits in (an option board's slot name), empty when not set.
        /// </summary>
        string SlotId { get; }

        IKernel Kernel { get; }

        /// <summary>
        /// The device this one belongs to; the root device is its own parent.
        /// </summary>
        IDeviceBrick ParentDevice { get; }

        Dictionary<string, IDeviceBrick> SubDevices { get; }

        IParametersManagerPort ParametersManager { get; }

        IParametersManagerPort ExtraDataParametersManager { get; }

        IProtocolsManagerPort ProtocolsManager { get; }

        IFunctionsProvider FunctionManager { get; }

        List<string> SynchronizedParameterExclusionList { get; }

        bool SynchronousServiceExists(string serviceId);

        bool AsynchronousServiceExists(string serviceId);

        bool InitSynchronousDeviceService(string serviceId, params object[] arguments);

        object[] ExecuteSynchronousDeviceService(string serviceId, params object[] arguments);

        void EndSynchronousDeviceService(string serviceId, params object[] arguments);

        bool ExecuteAsynchronousDeviceService(string serviceId, IAsynchronousServiceLauncher launcher, params object[] arguments);

        bool StopAsynchronousDeviceService(string serviceId);
    }
}
