using System;
using System.Collections.Generic;
using System.Collections;
using ArchitectureLayer;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using ProtMgrArchitecture = RENLAVO.ProtMgr.Architecture;
using Parameters = ParametersManager;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Parameters;
using Valorizations = ParametersManager.Valorizations;
using AttributePm = ParametersManager.Valorizations.Attributes;
using DataTypePm = ParametersManager.Descriptors.DataTypes;
using SysDevArchitecture = RENLAVO.SysDev.Architecture;
using RENLAVO.DefaultServicesModbus.Common;

namespace DefaultServicesModbus.Connect
{
    /// <summary>
    /// Groupe de base pour réaliser la synchro avec un drive. Permet un début d'abstraction pour
    /// la synchro, ce qui renvoit a des classes comme ParametersSynchroDrive pour plus de logique par rapport a cette class. 
    /// </summary>
    /// <remarks>Les syncroniseurs doivent etre mis en sleep avant le BeforeRun ou les synchroniseurs traitent
    /// autre chose que des lectures. ex: WriteSynchronizedParameter... donc gerer l'attribut
    /// types:wait dans les services asynchrons, à initialiser dans la base.</remarks>
   public abstract class DefaultGroupSynchro : AsynchronousServiceLoop
    {
        #region Private members
        /// <summary>
        /// Liste des groupes à synchroniser du device courant mais aussi de ses subdevices.
        /// </summary>
        private List<UpdateGroup> updateGroups;
        /// <summary>
        /// Sytem Device du drive.
        /// </summary>
        private readonly SysDevArchitecture.IDeviceBrick systemDevice;
        /// <summary>
        /// le Protocol Manager.
        /// </summary>
        private readonly ProtMgrArchitecture.IProtocolsManagerPort protocolsManager;
        /// <summary>
        /// Nom de la connection.
        /// </summary>
        private string connectionId;
        /// <summary>
        /// Paramètre d'une connection : le time out.
        /// </summary>
        private const int TIME_OUT = 30000;
        /// <summary>
        /// Pour l'appel au différents UpdateGroup : permet de savoir qui est le prochain a appeller pour la lecture.
        /// </summary>
        private int currentGroupIndex;
        /// <summary>
        /// Configuration sur du transfert des param vers le drive (petit boutisme par exemple) : 2 info qui sont lu dans le fichier
        /// de config du ModbusPRotocol.
        /// </summary>
        private TransferConfig transferConfiguration;
        /// <summary>
        /// Booléen permettant de savoir si on a déja lu le fichier de configuration ou pas.
        /// </summary>
        private bool configFileRead;

        /// <summary>
        /// Id du protocole physique ModbusSL.
        /// </summary>
        private const string MODBUS_SL_ID = "59629a40-285f-11db-a98b-0800200c9a66";
        #endregion

        #region Abstract methods
        /// <summary>
        /// Renvoit le nom du groupe à synchroniser.
        /// </summary>
        /// <returns>Le nom du groupe.</returns>
        protected abstract string GetGroupToUpdate();
        #endregion

        #region Constructors
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        /// <param name="serviceId">Id du service.</param>
        /// <param name="serviceOwner">Owner du service.</param>
        public DefaultGroupSynchro(string serviceId, SysDevArchitecture.IDeviceBrick serviceOwner)
            : base(serviceId, serviceOwner)
        {
            // The connection opens in BeforeRun; until then a null id is passed to every read.
            connectionId = null;
            currentGroupIndex = 0;
            // Without the config file the reads use 2-byte blocks in big-endian order, as the
            // writes do.
            transferConfiguration = new TransferConfig();
            transferConfiguration.blockSize = 2;
            transferConfiguration.littleEndian = false;
            systemDevice = serviceOwner;
            protocolsManager = systemDevice.ProtocolsManager;
            updateGroups = new List<UpdateGroup>();
        }
        #endregion
        #region SynchronousService Members
        /// <summary>
        /// Met à jour le prochain paramètre du groupe courant.
        /// </summary>
        protected override void DoOneStep()
        {
            // With no groups, each step does nothing.
            if (updateGroups.Count != 0)
            {
                // Once every group has finished a full pass, reading starts again from the first
                // group, so groups take turns forever.
                if (updateGroups.Count == currentGroupIndex)
                {
                    currentGroupIndex = 0;
                }

                // A group answers false after its last parameter, so the loop moves on to the next
                // group only then: one parameter per step.
                if (!updateGroups[currentGroupIndex].UpdateNextParameter(connectionId))
                {
                    currentGroupIndex++;
                }
            }
        }
        /// <summary>
        /// Lis le fichier de configuration du protocole Modbus pour récupérer le mode de transfert et la taille des bloc des start adresse.
        /// </summary>
        /// <param name="kernel">Kernel en cours d'utilisation, permet de retrouver le fichier.</param>
        protected void ReadTransferConfig(IKernel kernel)
        {
            // The file is read only once per service instance; if it is missing, later calls try
            // again.
            if (!configFileRead)
            {
                string fullConfigPath = kernel.GetFullAbsoluteBinPath(@"./protocols/ModbusProtocol.config");
                if (System.IO.File.Exists(fullConfigPath))
                {
                    System.Xml.XmlReader reader = Tools.Xml.Reading.CreateXmlReaderFromFile(fullConfigPath, true, true);
                    // If no ModbusTransferConfig element exists, the attributes are null and the
                    // Parse calls below throw.
                    reader.ReadToFollowing("ModbusTransferConfig");

                    string blockSize = reader.GetAttribute("blockSize");
                    string littleEndian = reader.GetAttribute("littleEndian");

                    this.transferConfiguration = new TransferConfig();
                    transferConfiguration.blockSize = ushort.Parse(blockSize);
                    transferConfiguration.littleEndian = bool.Parse(littleEndian);

                    configFileRead = true;
                    reader.Close();
                }
            }
        }
        #endregion
        #region Service Implementation
        /// <summary>
        /// Addition des parametres recursive.
        /// </summary>
        /// <param name="deviceBrick">Le device à appeler Ajouté et ses subdevices.</param>
        private void AddUpdateGroupRec(SysDevArchitecture.IDeviceBrick deviceBrick)
        {
            IParametersManagerPort parameters = deviceBrick.ParametersManager;
            ParametersManager.Valorizations.Groups.IGroup rootGroup = null;
            // Subclasses choose the group name; each model that has that group adds its own
            // UpdateGroup.
            string groupToUpdate = GetGroupToUpdate();

            foreach (ParametersManager.Valorizations.Model.IModel model in parameters.GetModels())
            {
                rootGroup = model.GetGroup(groupToUpdate);
                if (rootGroup != null)
                {
                    // transferConfiguration is shared by reference; it keeps its defaults when the
                    // config file was missing.
                    updateGroups.Add(new UpdateGroup(deviceBrick, rootGroup, protocolsManager, kernel.MessageExecutor, transferConfiguration));
                }
            }
            // Subdevices are walked depth first, so their groups come after their parent's in the
            // polling order.
            foreach (SysDevArchitecture.IDeviceBrick subDevice in deviceBrick.SubDevices.Values)
            {
                AddUpdateGroupRec(subDevice);
            }
        }
        /// <summary>
        /// Prepare l'execution du service par l'execution du drive.
        /// </summary>
        /// <param name="arguments">temps d'attente entre chaque execution denuis System.Threading.</param>
        /// <returns>Booléen indiquant si le service peut tourner ou non.</returns>
        public override bool BeforeRun(params object[] arguments)
        {
            // The config must be read before the groups are built, since each UpdateGroup captures
            // it.
            ReadTransferConfig(kernel);
            bool result;
            //Ajout de UpdateGroup pour le system et subdevices
            foreach (SysDevArchitecture.IDeviceBrick subDevice in systemDevice.SubDevices.Values)
            {
                AddUpdateGroupRec(subDevice);
            }

            //On change aprés car on est encore dans la premiere execution.
            this.ChangeWaitTime((int)arguments[0]);

            //Creation de la connection
            object[] connectResult = null;
            // With ModbusSL the slave address comes from the user connection info; otherwise the
            // fixed address 248 (0xF8) is used.
            if (protocolsManager.GetWorkingPhysicalProtocol() == MODBUS_SL_ID)
            {
                //On est en MODBUS SL
                object[] UCI = protocolsManager.GetUserConnectionInfoAsObjects();
                connectResult = protocolsManager.Connect(
                    (byte)UCI[0],
                    TIME_OUT);
            }
            else
            {
                //On est en MODBUS RL donc on fait une connection classique a l'adresse 0xF8
                connectResult = protocolsManager.Connect(
                    (byte)248,
                    TIME_OUT);
            }

            // Returning false tells the loop not to run when no connection id comes back.
            if (connectResult != null && connectResult.Length != 0)
            {
                connectionId = (string)connectResult[0];
                result = true;
            }
            else
            {
                connectionId = null;
                result = false;
            }

            return result;
        }
        /// <summary>
        /// Methode de fin de service. Fermeture de la connection.
        /// </summary>
        /// <param name="interupted">Indique si le service a été interrompu ou non.</param>
        /// <param name="arguments">arguments du service</param>
        /// <returns>Un tableau vide</returns>
        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            // Groups are cleared so a later BeforeRun does not add them a second time.
            updateGroups.Clear();
            currentGroupIndex = 0;

            if (connectionId != null)
            {
                object[] result = protocolsManager.Disconnect(
                    connectionId,
                    TIME_OUT);

                // If the disconnect reply does not echo the connection id, the connection is
                // aborted instead.
                if (result.Length >= 1 && (string)result[0] != connectionId)
                {
                    protocolsManager.Abort(connectionId);
                }
                // The id is cleared so a second AfterRun does not disconnect again.
                connectionId = null;
            }
            return new object[] { };
        }
        #endregion
    }

    /// <summary>
    /// Walks every parameter of one group tree in a cycle, reading one parameter per call and
    /// storing its value in the device.
    /// </summary>
    internal class UpdateGroup
    {
        #region Private Members
        private delegate void UpdateParam(IParameter param, string connectionId);
        /// <summary>
        /// Le groupe à monitorer.
        /// </summary>
        private Valorizations.Groups.IGroup toMonitor;
        /// <summary>
        /// Enumerateurs sur les parametres du groupe à monitorer.
        /// </summary>
        private List<IEnumerator<Valorizations.Parameters.IParameter>> enumerators;
        /// <summary>
        /// Enumerateur courant.
        /// </summary>
        private IEnumerator<Valorizations.Parameters.IParameter> currentEnumerator;
        /// <summary>
        /// Index de l'enumerateur courant.
        /// </summary>
        private int currentEnumeratorIndex;
        /// <summary>
        /// le Protocol Manager.
        /// </summary>
        private ProtMgrArchitecture.IProtocolsManagerPort protocolManager;
        /// <summary>
        /// Executeur de message dans le kernel (pour la lecture).
        /// </summary>
        private KernelInterfaces.Architecture.IMessageExecutor messageExecutor;
        /// <summary>
        /// Device propriétaire du service.
        /// </summary>
        SysDevArchitecture.IDeviceBrick deviceToUpdate;

        /// <summary>
        /// Configuration de transfert (boutisme + taille des bloc).
        /// </summary>
        TransferConfig transferConfiguration;
        #endregion
        #region Constructors
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        /// <param name="toMonitor">Groupe à monitorer.</param>
        /// <param name="protocolsManager">Protocol manager en cours d'execution du drive.</param>
        /// <param name="messageExecutor">Executeur de messages du kernel.</param>
        public UpdateGroup(SysDevArchitecture.IDeviceBrick deviceBrick, Valorizations.Groups.IGroup toMonitor, ProtMgrArchitecture.IProtocolsManagerPort protocolsManager, KernelInterfaces.Architecture.IMessageExecutor messageExecutor, TransferConfig transferConfiguration)
        {
            deviceToUpdate = deviceBrick;
            this.toMonitor = toMonitor;
            this.transferConfiguration = transferConfiguration;
            this.protocolManager = protocolsManager;
            this.messageExecutor = messageExecutor;
            enumerators = new List<IEnumerator<Valorizations.Parameters.IParameter>>();
            // One enumerator is kept per group level that has parameters; empty groups add none,
            // so a tree with no parameters leaves currentEnumerator null.
            AppendEnumerator(toMonitor);
            if (enumerators.Count != 0)
            {
                currentEnumeratorIndex = 0;
                currentEnumerator = enumerators[currentEnumeratorIndex];
                // The first MoveNext positions Current on the first parameter before the first
                // read.
                currentEnumerator.MoveNext();
            }
        }
        #endregion
        #region Private Methods
        private void AppendEnumerator(Valorizations.Groups.IGroup rootGroup)
        {
            //on ajoute les enumérateurs des parametres de niveau courant

            IList<Valorizations.Parameters.IParameter> parameters = rootGroup.GetParameters();
            if (parameters != null && parameters.Count != 0)
            {
                enumerators.Add(parameters.GetEnumerator());
            }
            //on ajoute les enumerateurs des sous groupes récursivement
            foreach (Valorizations.Groups.IGroup subGroup in rootGroup.GetSubgroups())
            {
                AppendEnumerator(subGroup);
            }
        }
        #endregion
        #region Public methods
        /// <summary>
        /// Lis le prochain attribut playable.
        /// </summary>
        /// <param name="connectionId"></param>
        /// <returns></returns>
        /// <exception cref="System.NullReferenceException">Exeptionlevée quand l'enumerateur est null.</exception>
        public bool UpdateNextParameter(string connectionId)
        {
            // Returns false on the call that finishes the last enumerator, so the caller knows a
            // full pass is done.
            bool result = currentEnumerator != null;

            // A group with no parameters always returns false, so DoOneStep moves past it at once.
            if (currentEnumerator != null)
            {
                Valorizations.Parameters.IParameter param = currentEnumerator.Current;
                UpdateOneParameter(param, connectionId);
                if (!currentEnumerator.MoveNext())
                {
                    // Reset lets the finished enumerator start over on the next pass; it relies on
                    // the list enumerator supporting Reset.
                    currentEnumerator.Reset();
                    currentEnumeratorIndex++;
                    if (currentEnumeratorIndex == enumerators.Count)
                    {
                        // Going back to index 0 starts the next pass at the first level of the
                        // tree.
                        currentEnumeratorIndex = 0;
                        result = false;
                    }
                    currentEnumerator = enumerators[currentEnumeratorIndex];
                    // The next enumerator is positioned on its first parameter, ready for the
                    // following call.
                    currentEnumerator.MoveNext();
                }
            }
            return result;
        }

        private void UpdateOneParameter(IParameter param, string connectionId)
        {
            // A parameter being edited is skipped so a read does not overwrite the user's pending
            // value.
            bool isEditing = param.GetAttribute("editing").AsBoolean();
            if (!isEditing)
            {
                // "mbAddress" must be a decimal from 0 to 65535, or ushort.Parse throws.
                ushort startAdd = ushort.Parse(param.GetAttribute("mbAddress").AsString());

                AttributePm.IAttribute readed = param.GetAttribute("Value");
                DataTypePm.IDataType dataType = readed.DataType;
                // 32-bit integer types take two registers; every other type takes one.
                byte registersNumber = 1;
                if (dataType.GetType() == typeof(DataTypePm.UInt32Type)
                    || dataType.GetType() == typeof(DataTypePm.Int32Type))
                {
                    registersNumber = 2;
                }

                string stringHexaResult = RENLAVO.DefaultServicesModbus.Common.CommonSyncMBService.ReadAsHexString(protocolManager, connectionId, startAdd, registersNumber, transferConfiguration.littleEndian, transferConfiguration.blockSize);
                if (stringHexaResult != null)
                {
                    // Leading zeros are trimmed and letters lower-cased, e.g. "00A1" becomes "a1".
                    stringHexaResult = stringHexaResult.TrimStart(new char[] { '0' }).ToLower();

                    if (stringHexaResult == string.Empty)
                    {
                        // An all-zero read would trim to empty, so it is set back to "0".
                        stringHexaResult = "0";
                    }

                    readed.ChangeFromHexString(deviceToUpdate, stringHexaResult);
                }
            }
        }
        #endregion
    }
}
