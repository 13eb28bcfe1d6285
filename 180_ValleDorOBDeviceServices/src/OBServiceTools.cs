using System;

using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;

using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;

namespace ValleDor.OB.DeviceServices
{
    /// <summary>
    /// Transfer tools of the option board services: a Modbus connection of their own to the
    /// device, the download of one parameter (its "Value" at its "mbAddress") and the transfer of a
    /// device file ("id1.id2.id3.id4", by UMAS blocks).
    /// </summary>
    public class OBServiceTools
    {
        #region Constants
        private const int TIME_OUT = 30000;
        /// <summary>
        /// Id of the ModbusSL physical protocol: the slave address comes from the user connection info.
        /// </summary>
        private const string MODBUS_SL_ID = "59629a40-285f-11db-a98b-0800200c9a66";
        private const byte DEFAULT_SLAVE_ADDRESS = 248;
        /// <summary>
        /// A device file goes by UMAS blocks (Modbus private function), as the drive services transfer theirs.
        /// </summary>
        private const ushort UMAS_KEY = 0;
        private const byte UMAS_CODE_1 = 0x53;
        private const byte UMAS_CODE_2 = 0x54;
        private const ushort UMAS_BLOCK_SIZE = 0x76;
        #endregion

        #region Private members
        private readonly IProtocolsManagerPort protocolsManager;
        private string connectionId;
        #endregion

        public OBServiceTools(IDeviceBrick owner)
        {
            this.protocolsManager = owner.ProtocolsManager;
        }

        /// <summary>
        /// Opens the connection; true when the protocols manager gave a connection id.
        /// </summary>
        public bool Connect()
        {
            byte slaveAddress = DEFAULT_SLAVE_ADDRESS;
            if (protocolsManager.GetWorkingPhysicalProtocol() == MODBUS_SL_ID)
            {
                slaveAddress = (byte)protocolsManager.GetUserConnectionInfoAsObjects()[0];
            }
            object[] result = protocolsManager.Connect(slaveAddress, TIME_OUT);
            connectionId = (result != null && result.Length != 0) ? (string)result[0] : null;
            return connectionId != null;
        }

        /// <summary>
        /// Writes the parameter's value (one register) at its Modbus address; false when not
        /// connected or when the device refuses it.
        /// </summary>
        public bool DownloadOneParameter(IParameter parameter)
        {
            bool result = false;
            if (connectionId != null)
            {
                ushort address = ushort.Parse(parameter.GetAttribute("mbAddress").AsString());
                IAttribute value = parameter.GetAttribute("Value");
                string valueHexa = Convert.ToUInt16(value.AsObject()).ToString("X4");
                object[] transferResult = protocolsManager.ExecuteCommunicationService("WRITE_PARAMETER", connectionId, address, valueHexa, TIME_OUT);
                result = transferResult != null && transferResult.Length == 1;
            }
            return result;
        }

        /// <summary>
        /// Reads a device file on a connection of its own; null when it can't be read.
        /// </summary>
        public byte[] UploadUmasFile(string fileName)
        {
            byte[] content = null;
            byte[] fileId = GetFileId(fileName);
            if (Connect())
            {
                object[] result = protocolsManager.ExecutePhysicalRequest("UmasUpload", connectionId, UMAS_KEY, UMAS_CODE_1, UMAS_CODE_2, fileId[0], fileId[1], fileId[2], fileId[3], UMAS_BLOCK_SIZE, TIME_OUT);
                if (result != null && result.Length > 1 && (bool)result[0])
                {
                    content = (byte[])result[1];
                }
                Disconnect();
            }
            return content;
        }

        /// <summary>
        /// Writes a device file on a connection of its own; true when the device took it.
        /// </summary>
        public bool DownloadUmasFile(string fileName, byte[] content)
        {
            bool result = false;
            byte[] fileId = GetFileId(fileName);
            if (Connect())
            {
                object[] transferResult = protocolsManager.ExecutePhysicalRequest("UmasDownload", connectionId, UMAS_KEY, UMAS_CODE_1, UMAS_CODE_2, fileId[0], fileId[1], fileId[2], fileId[3], UMAS_BLOCK_SIZE, content, TIME_OUT);
                result = transferResult != null && transferResult.Length > 0 && (bool)transferResult[0];
                Disconnect();
            }
            return result;
        }

        private static byte[] GetFileId(string fileName)
        {
            return Array.ConvertAll(fileName.Split('.'), byte.Parse);
        }

        public void Disconnect()
        {
            if (connectionId != null)
            {
                protocolsManager.Disconnect(connectionId, TIME_OUT);
                connectionId = null;
            }
        }
    }
}
