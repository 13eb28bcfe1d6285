using System;
using System.Collections.Generic;
using ArchitectureLayer;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using DD.FM.Architecture;
using ProtMgrArchitecture = RENLAVO.ProtMgr.Architecture;
using ParametersManager.Valorizations;
using SysDevArchitecture = RENLAVO.SysDev.Architecture;
using RENLAVO.DefaultServicesModbus.Common;

namespace DefaultServicesModbus.Connect
{
    /// <summary>
    /// WriteParamInDevice Service.
    /// </summary>
    [DefaultServiceAttribute(true)]
    public class WriteParamInDevice : CommonSyncMBService
    {
        #region Constants
        /// <summary>
        /// Constantes de service
        /// </summary>
        private const string SERVICE_ID = "WriteSynchronizedParameter";
        #endregion

        #region Private members

        private SysDevArchitecture.IDeviceBrick device;
        private ProtMgrArchitecture.IProtocolsManagerPort protocolManager;

        /// <summary>
        /// Paramètre d'une connection : le time out.
        /// </summary>
        private const int TIME_OUT = 30000;

        /// <summary>
        /// Liste des identifiants des parametres a écrire en Up et Download.
        /// </summary>
        private Dictionary<string, ParametersManager.Valorizations.Parameters.IParameter> toUploadDownload;

        /// <summary>
        /// Nom du canal de communication.
        /// </summary>
        private string connectionId;

        /// <summary>
        /// Id du protocole physique ModbusSL.
        /// </summary>
        private const string MODBUS_SL_ID = "59629a40-285f-11db-a98b-0800200c9a66";

        /// <summary>
        /// Gestionnaire de fonctions du domaine, qui affiche le message d'une valeur refusée par le drive.
        /// </summary>
        private const string FUNCTION_MANAGER_PATH = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";
        #endregion
        #region Constructors
        /// <summary>
        /// Constructeur par Défaut.
        /// </summary>
        /// <param name="serviceOwner">Le Device propriétaire du service.</param>
        public WriteParamInDevice(SysDevArchitecture.IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            // Only parameters directly under the download group can be written; subgroups are not
            // included.
            toUploadDownload = new Dictionary<string, ParametersManager.Valorizations.Parameters.IParameter>();
            device = serviceOwner;
            ParametersManager.Valorizations.Groups.IGroup rootGroup;
            foreach (ParametersManager.Valorizations.Model.IModel model in device.ParametersManager.GetModels())
            {
                rootGroup = model.GetGroup("ModbusSL_DownloadDevice");
                if (rootGroup != null)
                {
                    //Iterrateur pour trouver l'enregistrement demandé
                    foreach (ParametersManager.Valorizations.Parameters.IParameter param in rootGroup.GetParameters())
                    {
                        // Dictionary.Add throws if two models list a parameter with the same id.
                        toUploadDownload.Add(param.Id, param);
                    }
                }
            }
            // The protocols manager is taken once here, so the device must already have one at
            // construction.
            protocolManager = device.ProtocolsManager;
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
            // arguments[0] must be the parameter to write, or the cast throws.
            ParametersManager.Valorizations.Parameters.IParameter toWrite = (ParametersManager.Valorizations.Parameters.IParameter)arguments[0];
            // A parameter outside the download group, or a failed connection, gives false with
            // nothing sent.
            bool writeResult = false;

            // Without a config file, WriteOneAttribute keeps the constructor's 2-byte big-endian blocks.
            ReadTransferConfig(kernel);

            //On envoit que si le parametre fournit fait partis du méta de upload/download
            if (toUploadDownload.ContainsKey(toWrite.Id))
            {
                // A connection is opened and closed for each single write.
                this.Connect();
                if (connectionId != null)
                {
                    // "mbAddress" must be a decimal from 0 to 65535, or ushort.Parse throws.
                    ushort startAdd = ushort.Parse(toWrite.GetAttribute("mbAddress").AsString());

                    ParametersManager.Valorizations.Attributes.IAttribute toWriteInDevice = toWrite.GetAttribute("Value");

                    writeResult = WriteOneAttribute(protocolManager, toWriteInDevice, startAdd, connectionId);

                    Disconnect();
                    // Une valeur que le drive refuse est signalée par le message du programme (Error1010).
                    if (!writeResult && !protocolManager.IsInTimeout())
                    {
                        kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(FUNCTION_MANAGER_PATH, kernel.DomainId)).DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1010" });
                    }
                }
            }

            return new object[] { writeResult };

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
            if (protocolManager.GetWorkingPhysicalProtocol() == MODBUS_SL_ID)
            {
                //On est en MODBUS SL
                object[] UCI = protocolManager.GetUserConnectionInfoAsObjects();
                result = protocolManager.Connect(
                    (byte)UCI[0],
                    TIME_OUT);
            }
            else
            {
                //On est en MODBUS RL donc on fait une connection classique a l'adresse 0xF8
                result = protocolManager.Connect(
                    (byte)248,
                    TIME_OUT);
            }

            // The connection counts as open only when slot 0 of a non-empty result holds its id.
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
            // The id is cleared so DoExecute sees the connection as closed.
            protocolManager.Disconnect(connectionId, TIME_OUT);
            connectionId = null;
        }

        #endregion
   }

}
