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
    /// Service de téléchargement de parametres du device sur le drive.
    /// </summary>
   [DefaultServiceAttribute(true)]
   public class DefaultModbusDownloadDevice : CommonSyncMBService
   {
       #region Constants
        /// <summary>
        /// Nom du service.
        /// </summary>
        private const string DOWNLOAD_DEVICE_SERVICE_ID = "DownloadDevice";
        #endregion
        #region Private members
        /// <summary>
        /// Logical device.
        /// </summary>
        private readonly SysDevArchitecture.IDeviceBrick deviceToDownload;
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
        public DefaultModbusDownloadDevice(SysDevArchitecture.IDeviceBrick serviceOwner)
            : base (DOWNLOAD_DEVICE_SERVICE_ID, serviceOwner)
        {
            // The service writes to the drive of the device it belongs to.
            this.deviceToDownload = serviceOwner;
            // The protocols manager is taken once here, so the device must already have one at
            // construction.
            this.protocolsManager = deviceToDownload.ProtocolsManager;
        }
        #endregion
        #region Properties
        /// <summary>
        /// The device the service downloads to.
        /// </summary>
        protected new SysDevArchitecture.IDeviceBrick Owner
        {
            get { return deviceToDownload; }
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

             // With no model holding the download group, nothing is written and the service still
             // reports success.
             bool downloadResult = true; //lancé en défaut à success

             // If the connection fails, nothing is downloaded and the result is set to false.
             Connect();
             if (connectionId != null)
             {
                 IGroup rootGroup;
                 foreach (IModel model in deviceToDownload.ParametersManager.GetModels())
                 {
                     // Only parameters under this group name are sent; other groups of the model
                     // are ignored.
                     rootGroup = model.GetGroup("ModbusSL_DownloadDevice");

                     if (rootGroup != null)
                     {
                         downloadResult &= LaunchDownload(rootGroup);
                     }
                 }
                 // Disconnect is called only when a connection was opened; an exception during the
                 // download skips it.
                 Disconnect();
             }
             else
             {
                 downloadResult = false;
             }
            return new object[] { downloadResult };
        }
        #endregion
        #region Private methods
        /// <summary>
        /// Connection au drive.
        /// </summary>
        private void Connect()
        {
            object[] result = null;
            // With the ModbusSL physical protocol the slave address comes from the user connection
            // info; any other protocol uses the fixed address 248 (0xF8).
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

            // A connection counts as open only when the manager returns a non-empty array whose
            // slot 0 is the connection id.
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
            // Clearing the id afterwards lets DoExecute tell an open connection from a closed one.
            protocolsManager.Disconnect(connectionId, TIME_OUT);
            connectionId = null;
        }

        /// <summary>
        /// Téléchargement des paramètres du device couramment appelé.
        /// </summary>
        /// <param name="rootGroup">Le groupe a téléchargé.</param>
        /// <returns>Résultats des téléchargements.</returns>
        private bool LaunchDownload(IGroup rootGroup)
        {
            // Parameters of a group are written before its subgroups, depth first; every write is
            // attempted and any failure makes the result false.
            bool result = true;
            foreach (IParameter param in rootGroup.GetParameters())
            {
                result &= DownloadOneParameter(param);
            }
            foreach (IGroup subGroup in rootGroup.GetSubgroups())
            {
                result &= LaunchDownload(subGroup);
            }
            return result;
        }
        /// <summary>
        /// Telechargement d'un parametre dans le drive.
        /// </summary>
        /// <param name="param">Le parametre à télécharger.</param>
        /// <returns>Résulat de la tentative de téléchargement.</returns>
        private bool DownloadOneParameter(IParameter param)
        {
            // Each parameter must carry an "mbAddress" attribute holding a decimal number from 0
            // to 65535, or ushort.Parse throws.
            ushort startAdd = ushort.Parse(param.GetAttribute("mbAddress").AsString());

            AttributePm.IAttribute toUpload = param.GetAttribute("Value");

            // The "Value" attribute is written starting at that register address with the current
            // transfer configuration.
            return WriteOneAttribute(protocolsManager, toUpload, startAdd, connectionId);

        }
        #endregion
    }
}
