using System;

using ArchitectureLayer;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using Tools.Xml;

using RENLAVO.DefaultServicesModbus.Common;

using ProtMgrArchitecture = RENLAVO.ProtMgr.Architecture;
using SysDevArchitecture = RENLAVO.SysDev.Architecture;

using Valorizations = ParametersManager.Valorizations;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;

using ParamPm = ParametersManager.Valorizations.Parameters;
using AttributePm = ParametersManager.Valorizations.Attributes;
using DataTypePm = ParametersManager.Descriptors.DataTypes;

namespace RENLAVO.DefaultServicesModbus
{
    /// <summary>
    /// Service de récupération des parametres du drive dans le device.
    /// </summary>
    [DefaultServiceAttribute(true)]
    public class DefaultModbusUploadDevice : CommonSyncMBService
    {
        #region Constants
        /// <summary>
        /// Nom du service.
        /// </summary>
        private const string UPLOAD_DEVICE_SERVICE_ID = "UploadDevice";
        #endregion
        #region Private members

        /// <summary>
        /// Logical device.
        /// </summary>
        private readonly SysDevArchitecture.IDeviceBrick deviceToUpload;
        /// <summary>
        /// Nom de la connection.
        /// </summary>
        private string connectionId;
        /// <summary>
        /// le Protocol Manager.
        /// </summary>
        private readonly ProtMgrArchitecture.IProtocolsManagerPort protocolsManager;
        /// <summary>
        /// Paramètre d'une connection : le time out.
        /// </summary>
        private const int TIME_OUT = 30000;
        /// <summary>
        /// Id du protocole physique ModbusSL.
        /// </summary>
        private const string MODBUS_SL_ID = "59629a40-285f-11db-a98b-0800200c9a66";
        #endregion
        #region Constructors
        /// <summary>
        /// Constructeur par Defaut.
        /// </summary>
        /// <param name="serviceOwner">Device propriétaire du service.</param>
        public DefaultModbusUploadDevice(SysDevArchitecture.IDeviceBrick serviceOwner)
            : base(UPLOAD_DEVICE_SERVICE_ID, serviceOwner)
        {
            // The uploaded values are stored back into this device's parameters.
            this.deviceToUpload = serviceOwner;
            // The protocols manager is taken once here, so the device must already have one at
            // construction.
            this.protocolsManager = deviceToUpload.ProtocolsManager;
        }
        #endregion
        #region Service Implementation
        /// <summary>
        /// Execute le service.
        /// </summary>
        /// <exception cref="ArgumentException">Les parametres ne correspondent pas à la signature du service.</exception>
        /// <param name="arguments">Les parametres du service.</param>
        /// <returns>Les résultats du service.</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            //lecture du fichier de configuration de transfert
            ReadTransferConfig(kernel);

            // With no model holding the upload group, nothing is read and the service still
            // reports success.
            bool uploadResult = true; //lancé en défaut à success

            // If the connection fails, nothing is read and the result is false.
            Connect();
            if (connectionId != null)
            {
                IGroup rootGroup;
                foreach (IModel model in deviceToUpload.ParametersManager.GetModels())
                {
                    // Only parameters under this group name are read back from the drive.
                    rootGroup = model.GetGroup("ModbusSL_UploadDevice");

                    if (rootGroup != null)
                    {
                        uploadResult &= LaunchUpload(rootGroup);
                    }
                }
                Disconnect();
            }
            else
            {
                uploadResult = false;
            }
            return new object[] { uploadResult };
        }
        #endregion
        #region Private methods
        /// <summary>
        /// Connection au drive.
        /// </summary>
        private void Connect()
        {
            object[] result = null;
            // With ModbusSL the slave address comes from the user connection info; otherwise the
            // fixed address 248 (0xF8) is used.
            if (protocolsManager.GetWorkingPhysicalProtocol() == MODBUS_SL_ID)
            {
                //On est en MODBUS SL
                object[] UCI = protocolsManager.GetUserConnectionInfoAsObjects();
                result = protocolsManager.Connect(
                    (byte)UCI[0],
                    TIME_OUT);
            }
            else
            {
                //On est en MODBUS RL donc on fait une connection classique a l'adresse 0xF8
                result = protocolsManager.Connect(
                    (byte)248,
                    TIME_OUT);
            }

            // A connection counts as open only when slot 0 of a non-empty result holds the
            // connection id.
            if (result != null && result.Length != 0)
                connectionId = (string)result[0];
            else
                connectionId = null;
        }
        /// <summary>
        /// Deconnection du drive.
        /// </summary>
        private void Disconnect()
        {
            protocolsManager.Disconnect(connectionId, TIME_OUT);
            connectionId = null;
        }

        /// <summary>
        /// Upload des paramètres du device couramment appelé.
        /// </summary>
        /// <param name="rootGroup">Le groupe à Uploader.</param>
        /// <returns>Résultats des Uploads.</returns>
        private bool LaunchUpload(IGroup rootGroup)
        {
            // Parameters are read before subgroups, depth first; every read is attempted and any
            // failure makes the result false.
            bool result = true;
            foreach (IParameter param in rootGroup.GetParameters())
            {
                result &= UploadOneParameter(param);
            }
            foreach (IGroup subGroup in rootGroup.GetSubgroups())
            {
                result &= LaunchUpload(subGroup);
            }
            return result;
        }
        /// <summary>
        /// Upload d'un parametre depuis le drive.
        /// </summary>
        /// <param name="param">Le parametre à Uploader.</param>
        /// <returns>Résulat de la tentative d'Upload.</returns>
        private bool UploadOneParameter(IParameter param)
        {
            bool result = false;

            // "mbAddress" must be a decimal number from 0 to 65535, or ushort.Parse throws.
            ushort startAdd = ushort.Parse(param.GetAttribute("mbAddress").AsString());

            //On lit la valeur de l'attribut pour connaitre le type et on calcul la taille du bloc à demander
            AttributePm.IAttribute toUpload = param.GetAttribute("Value");
            DataTypePm.IDataType dataType = toUpload.DataType;
            // One 16-bit register holds every type except 32-bit integers, which take two
            // consecutive registers.
            ushort registersNumber = 1;
            if (dataType.GetType() == typeof(DataTypePm.UInt32Type)
                || dataType.GetType() == typeof(DataTypePm.Int32Type))
            {
                registersNumber = 2;
            }

            // transferConfiguration keeps its defaults (2-byte blocks, big-endian) without the config
            // file.
            string readed = ReadAsHexString(protocolsManager, connectionId, startAdd, registersNumber, transferConfiguration.littleEndian, transferConfiguration.blockSize);

            // A null read means the drive gave no valid answer; the parameter keeps its value and
            // the result is false.
            if (readed != null)
            {
                result = true;

                // Leading zeros are dropped and the letters lower-cased before storing, e.g.
                // "00A1" becomes "a1".
                readed = readed.TrimStart(new char[] { '0' }).ToLower();
                if (readed == string.Empty)
                {
                    // An all-zero read such as "0000" trims to empty, so it is set back to "0".
                    readed = "0";
                }
                //On upload le paramètre dans le device courant
                toUpload.ChangeFromHexString(deviceToUpload, readed);
            }

            return result;

        }
        #endregion
   }

}
