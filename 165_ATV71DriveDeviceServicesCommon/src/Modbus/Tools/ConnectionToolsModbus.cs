using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Architecture;

namespace ATV71Dtm.Drive.DeviceServices.Common.Modbus.Tools
{
    /// <summary>
    /// Connection tools of the drive during the connected mode: they know the Modbus connections
    /// the services open to the drive and tell whether they all have been closed.
    /// </summary>
    public class ConnectionToolsModbus
    {
        internal const string _DriveConnectionToolsDataId = "DriveConnectionTools";

        private readonly IProtocolsManagerPort protocolsManager;
        private readonly List<string> openConnections = new List<string>();

        /// <summary>
        /// The tools of the drive reached through this protocols manager (the kernel's DTM data).
        /// </summary>
        public ConnectionToolsModbus(IKernel kernel, IProtocolsManagerPort protocolsManager)
        {
            this.protocolsManager = protocolsManager;
        }

        /// <summary>
        /// Records a connection opened (or closed) through the protocols manager.
        /// </summary>
        internal void ConnectionChanged(IProtocolsManagerPort connectionProtocolsManager, string connectionId, bool opened)
        {
            if (connectionProtocolsManager == protocolsManager)
            {
                lock (openConnections)
                {
                    if (opened)
                    {
                        openConnections.Add(connectionId);
                    }
                    else
                    {
                        openConnections.Remove(connectionId);
                    }
                }
            }
        }

        /// <summary>
        /// True when no connection opened to the drive stays open.
        /// </summary>
        public bool CheckConnectionClosed()
        {
            lock (openConnections)
            {
                return openConnections.Count == 0;
            }
        }
    }
}
