using System;
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using ATV71Dtm.Services.Common.Common;
using RENLAVO.SysDev.Architecture;

namespace ATV71Dtm.Drive.DeviceServices.Common.Tools
{
    /// <summary>
    /// Communication tools of a drive service: the connection of the service to the drive of its
    /// device, the state of the communication, and the data the services of a DTM share (kept per
    /// kernel, by id).
    /// </summary>
    public abstract class ServiceTools
    {
        #region Fields

        private static readonly Dictionary<IKernel, Dictionary<string, object>> dtmData = new Dictionary<IKernel, Dictionary<string, object>>();

        private readonly string serviceName;
        private readonly IDeviceBrick device;
        private string connectionId;

        #endregion Fields

        #region Constructors

        protected ServiceTools(string serviceName, IDeviceBrick device)
        {
            this.serviceName = serviceName;
            this.device = device;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Name of the service these tools work for.
        /// </summary>
        public string ServiceName
        {
            get { return serviceName; }
        }

        public IDeviceBrick Device
        {
            get { return device; }
        }

        /// <summary>
        /// Id of the open connection; null when not connected.
        /// </summary>
        public string ConnectionId
        {
            get { return connectionId; }
            protected set { connectionId = value; }
        }

        public bool IsConnected
        {
            get { return connectionId != null; }
        }

        /// <summary>
        /// True while the protocols manager of the device is in time out (the drive no longer
        /// answers).
        /// </summary>
        public bool HasGlobalCommunicationLoss
        {
            get { return device.ProtocolsManager != null && device.ProtocolsManager.IsInTimeout(); }
        }

        #endregion Properties

        #region Connection

        public abstract bool Connect();

        public abstract void Disconnect();

        #endregion Connection

        #region DTM data

        /// <summary>
        /// The data stored under this id for this kernel; null when there is none.
        /// </summary>
        public static object _GetDtmData(IKernel kernel, string dataId)
        {
            object data = null;
            lock (dtmData)
            {
                Dictionary<string, object> kernelData;
                if (kernel != null && dtmData.TryGetValue(kernel, out kernelData))
                {
                    kernelData.TryGetValue(dataId, out data);
                }
            }
            return data;
        }

        /// <summary>
        /// The data stored under this id for this kernel; created by the given function and stored
        /// when there is none.
        /// </summary>
        internal static object _GetDtmData(IKernel kernel, string dataId, Func<object> create)
        {
            lock (dtmData)
            {
                Dictionary<string, object> kernelData;
                if (!dtmData.TryGetValue(kernel, out kernelData))
                {
                    kernelData = new Dictionary<string, object>();
                    dtmData[kernel] = kernelData;
                }
                object data;
                if (!kernelData.TryGetValue(dataId, out data))
                {
                    data = create();
                    kernelData[dataId] = data;
                }
                return data;
            }
        }

        /// <summary>
        /// The data stored under this id for this kernel; created by the creator and stored when
        /// there is none.
        /// </summary>
        public static T _GetDtmDataWithCreate<T>(IKernel kernel, string dataId, DtmStorage.IDataParameterLessCreator creator) where T : class
        {
            return _GetDtmData(kernel, dataId, creator.CreateData) as T;
        }

        /// <summary>
        /// True when the global service tools of this kernel see a communication loss.
        /// </summary>
        public static bool _GetGlobalCommunicationLoss(IKernel kernel)
        {
            ServiceTools globalServiceTools = _GetDtmData(kernel, GlobalServiceToolsAccessor._GlobalServiceToolsDataId) as ServiceTools;
            return globalServiceTools != null && globalServiceTools.HasGlobalCommunicationLoss;
        }

        #endregion DTM data
    }
}
