using System.Text;
using System.IO;
using System.Xml;
using ArchitectureLayer;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using Tools.Xml;

using ProtMgrArchitecture = RENLAVO.ProtMgr.Architecture;
using SysDevArchitecture = RENLAVO.SysDev.Architecture;

using Valorizations = ParametersManager.Valorizations;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

using ParametersManager.Valorizations.Groups;

using ParamPm = ParametersManager.Valorizations.Parameters;
using AttributePm = ParametersManager.Valorizations.Attributes;
using DataTypePm = ParametersManager.Descriptors.DataTypes;

namespace RENLAVO.DefaultServicesModbus.Common
{
    /// <summary>
    /// Service SYNCHRONE comportant des methodes communes à chaque synchro.
    /// </summary>
    public abstract class CommonSyncMBService : SynchronousService
    {
        #region Private members

        /// <summary>
        /// Transfer Configuration: permet de savoir le format de transfert (big ou littleEndian) et la taille des blocs
        /// </summary>
        protected TransferConfig transferConfiguration;

        /// <summary>
        /// Booléen permettant de savoir si le fichier de configuration a déja été lu.
        /// </summary>
        private bool configFileRead;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="serviceId">Id du service.</param>
        /// <param name="serviceOwner">Owner du service.</param>
        protected CommonSyncMBService(string serviceId, ArchitectureLayer.Services.IServiceOwner serviceOwner)
            : base(serviceId, serviceOwner)
        {
            // The config file is read at most once per service instance, on the first successful
            // read.
            this.configFileRead = false;
            // Without the config file the reads and writes use 2-byte blocks in big-endian order.
            this.transferConfiguration = new TransferConfig();
            transferConfiguration.blockSize = 2;
            transferConfiguration.littleEndian = false;
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Lis le fichier de configuration du protocole Modbus pour récupérer le mode de transfert et la taille des bloc des start adresse.
        /// </summary>
        /// <param name="kernel">Kernel en cours d'utilisation, permet de retrouver le fichier.</param>
        protected void ReadTransferConfig(IKernel kernel)
        {
            // A missing file leaves the flag false, so each later call checks for the file again.
            if (!configFileRead)
            {
                // The path is resolved from the program's bin folder through the kernel.
                string fullConfigPath = kernel.GetFullAbsoluteBinPath(@"./protocols/ModbusProtocol.config");
                if (File.Exists(fullConfigPath))
                {
                    XmlReader reader = Reading.CreateXmlReaderFromFile(fullConfigPath, true, true);
                    // Only the first ModbusTransferConfig element is used; if it is absent,
                    // GetAttribute returns null and the Parse calls below throw.
                    reader.ReadToFollowing("ModbusTransferConfig");

                    string blockSize = reader.GetAttribute("blockSize");
                    string littleEndian = reader.GetAttribute("littleEndian");

                    this.transferConfiguration = new TransferConfig();
                    // blockSize is a number of bytes per block and must parse as ushort.
                    transferConfiguration.blockSize = ushort.Parse(blockSize);
                    transferConfiguration.littleEndian = bool.Parse(littleEndian);

                    // The flag is set before Close, so if Close throws the values are still kept.
                    configFileRead = true;
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Ecrit un attribut dans le drive connecté.
        /// </summary>
        /// <param name="protocolManager">Le protocol manager en cours d'utilisation.</param>
        /// <param name="toWriteInDevice">L'attribut a écrire dans le drive.</param>
        /// <param name="address">L'adresse ou écrire l'attribut dans le drive.</param>
        /// <param name="connectionId">L'id de la connection.</param>
        /// <returns></returns>
        protected bool WriteOneAttribute(ProtMgrArchitecture.IProtocolsManagerPort protocolManager, AttributePm.IAttribute toWriteInDevice, ushort address, string connectionId)
        {
            // Without a config file the write keeps the constructor's 2-byte blocks in big-endian order.
            return WriteOneAttribute(protocolManager, toWriteInDevice, address, connectionId, transferConfiguration);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Ecrit un attribut dans le drive connecté.
        /// </summary>
        /// <param name="protocolManager">Le protocol manager en cours d'utilisation.</param>
        /// <param name="toWriteInDevice">L'attribut a écrire dans le drive.</param>
        /// <param name="address">L'adresse ou écrire l'attribut dans le drive.</param>
        /// <param name="connectionId">L'id de la connection.</param>
        /// <param name="config">La configuration de transfert en cours avec le drive.</param>
        /// <returns></returns>
        private bool WriteOneAttribute(ProtMgrArchitecture.IProtocolsManagerPort protocolManager, AttributePm.IAttribute toWriteInDevice, ushort address, string connectionId, TransferConfig config)
        {
            DataTypePm.IDataType dataType = toWriteInDevice.DataType;
            // The value is parsed as a long and keeps its low 32 bits, so a UInt32 above
            // 2147483647 keeps its bit pattern.
            int writeValue = unchecked((int)long.Parse(toWriteInDevice.AsObject().ToString()));

            string valueHexa = null;
            if (dataType.GetType() == typeof(DataTypePm.UInt32Type)
                || dataType.GetType() == typeof(DataTypePm.Int32Type))
            {
                // 32-bit types give 8 hex digits (two registers), e.g. 1 becomes "00000001".
                valueHexa = writeValue.ToString("X8");
            }
            else
            {
                // Other types give 4 hex digits (one register); the value is cut to its low
                // 16 bits, e.g. -1 gives "FFFF".
                valueHexa = unchecked((ushort)writeValue).ToString("X4");
            }

            string toTransfer = null;
            if (config.littleEndian)
            {
                // Byte blocks are reversed only as whole blocks, so the block size sets the grain
                // of the swap.
                toTransfer = FromBigToLittleEndian(valueHexa, config.blockSize);
            }
            else
            {
                toTransfer = valueHexa;
            }

            return Transfer(toTransfer, protocolManager, connectionId, address);
        }

        /// <summary>
        /// Convertir une chaine hexadecimal en little endian.
        /// </summary>
        /// <param name="bigHexValue">une chaine hexa en big endian.</param>
        /// <param name="blockByteSize">Taille des blocs à transferer.</param>
        /// <returns>Le resultat en little endian.</returns>
        private string FromBigToLittleEndian(string bigHexValue, ushort blockByteSize)
        {
            // Each byte is two hex characters, e.g. a 2-byte block is 4 characters.
            // A value shorter than one block is kept whole as a single block.
            int charBlockSize = System.Math.Min(blockByteSize * 2, bigHexValue.Length);
            StringBuilder converted = new StringBuilder(bigHexValue.Length);
            // Blocks are copied from last to first: "11223344" with 2-byte blocks gives
            // "33441122". Leading characters that do not fill a whole block are dropped.
            for (int i = bigHexValue.Length - charBlockSize; i >= 0; i -= charBlockSize)
            {
                converted.Append(bigHexValue.Substring(i, charBlockSize));
            }
            return converted.ToString();
        }

        /// <summary>
        /// Transfert une valeur à l'endroit de la memoire demandé
        /// </summary>
        /// <param name="toTransfer">La chaine a transferer dans le drive.</param>
        /// <param name="protocolManager">Le proctocol Manager.</param>
        /// <param name="connectionId">L'id de la connection.</param>
        private bool Transfer(string toTransfer, ProtMgrArchitecture.IProtocolsManagerPort protocolManager, string connectionId, ushort startAddress)
        {
            bool result = true;
            string toWriteHelper = null;
            // Each register takes 4 hex characters, written one by one at consecutive addresses;
            // the length must be a multiple of 4 or Substring throws.
            for (int i = 0; i < toTransfer.Length; i += 4)
            {
                toWriteHelper = toTransfer.Substring(i, 4);

                object[] transferResult = protocolManager.ExecuteCommunicationService(
                       "WRITE_PARAMETER",
                       connectionId,
                       startAddress,
                       toWriteHelper,
                       30000);
                // The address moves on for each register, so an 8-character value fills the start
                // address and the next one.
                startAddress++;

                // Any reply other than a single-element array counts as a failure, and the
                // remaining registers are not written.
                if (transferResult == null || transferResult.Length != 1)
                {
                    result = false;
                    break;
                }
            }
            return result;
        }
        #endregion

        #region Static methods
        
        /// <summary>
        /// Convertis un tableau de byte en chaine hexadecimale.
        /// </summary>
        /// <param name="tab">Le tableau a convertir</param>
        /// <returns>La chaine hexadecimal.</returns>
        internal static string ConvertBytesTabToStringHex(byte[] tab)
        {
            StringBuilder converted = new StringBuilder(tab.Length * 2);
            foreach (byte b in tab)
            {
                // Each byte is put in front of the ones before it, so the output reverses the
                // array: {0x01, 0x02} gives "0201".
                converted.Insert(0, b.ToString("X2"));
            }

            if (converted.Length == 2)
            {
                // A single byte is padded to a full 16-bit register, e.g. {0x0A} gives "000A".
                converted.Insert(0, "00");
            }
            return converted.ToString();
        }

        /// <summary>
        /// Lis une valeur dans le drive connecté et la renvoit en chaîne hexadécimal. Little edian etc.. sont géré par cette méthode.
        /// </summary>
        /// <param name="protocolManager">Le Protocol Manager en cours d'utilisation.</param>
        /// <param name="connectionId">L'id de la connection.</param>
        /// <param name="startAdd">L'adresse de debut de lecture.</param>
        /// <param name="registersNumber">Le nombre de registres à lire.</param>
        /// <param name="littleEndian">Format de transfert.</param>
        /// <param name="atomicBytesLength">Taille des blocs.</param>
        /// <returns>La valeur en Hexa.</returns>
        public static string ReadAsHexString(ProtMgrArchitecture.IProtocolsManagerPort protocolManager, string connectionId, ushort startAdd, ushort registersNumber, bool littleEndian, ushort atomicBytesLength)
        {
            string stringHexaResult = null;

            // registersNumber is a count of 16-bit registers, not of bytes.
            object[] readResult = protocolManager.ExecuteCommunicationService(
                    "READ_PARAMETER",
                    connectionId,
                    startAdd,
                    registersNumber,
                    30000);

            // si la lecture de la mémoire s'est bien passé on a en réponse, 
            // le nb de bytes lus, suivis par la chaine hexadécimal des bytes lus
            if (readResult != null
                && readResult.Length == 2)
            {
                string readed = (string)readResult[1];
                if (littleEndian)
                {
                    // Two bytes per register, split into blocks: 2 registers with 2-byte blocks
                    // gives 2 blocks. A block size of 0 makes this division throw.
                    int blocsNumber = (registersNumber * 2) / atomicBytesLength;
                    string[] byteArray = new string[blocsNumber];
                    int index = 0;
                    int charBlockLength = atomicBytesLength * 2;
                    // Blocks read in order are filled from the end of the array, so the block
                    // order is reversed: "11223344" becomes "33441122". Characters beyond the
                    // expected block count are ignored.
                    for (int i = (byteArray.Length - 1); index < readed.Length && i >= 0; i--)
                    {
                        byteArray[i] = readed.Substring(index, charBlockLength);
                        index += charBlockLength;
                    }

                    stringHexaResult = string.Concat(byteArray);
                }
                else
                {
                    // Big-endian data is returned as received from the drive.
                    stringHexaResult = readed;
                }
            }
            return stringHexaResult;
        }
        #endregion
   }

   /// <summary>
   /// Class comportant la configuration de communication avec le drive.
   /// </summary>
   public class TransferConfig
   {
       /// <summary>
       /// Taille des blocs de transfert.
       /// </summary>
       public ushort blockSize;
       /// <summary>
       /// Tranfert en Little Endian.
       /// </summary>
       public bool littleEndian;
   }
}
