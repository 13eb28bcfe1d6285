using System;

using ArchitectureLayer.Architecture;

using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.SystemProtocol.Requests.Messaging.Monitoring
{
    #region Class

    [Kernel(typeof(IRequestProvider))]
    internal class ConfigureMonitoring : MessagingRequest
    {
        #region Constants

        /// <summary>
        /// La requête "ConfigureMonitoring".
        /// </summary>
        public const string REQUEST_ID = "ConfigureMonitoring";

        /// <summary>
        /// Code du service.
        /// </summary>
        public const int DEVICE_SERVICE_ID = 0x4;

        /// <summary>
        /// Code de commande du service pour "ConfigureMonitoring".
        /// </summary>
        public const int DEVICE_SERVICE_CODE = 0x2;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructeur standard.
        /// </summary>
        /// <param name="kernel">
        /// Kernel.
        /// </param>
        /// <param name="ownerProtocol">
        /// Protocole propriétaire de la requête.
        /// </param>
        /// <param name="messagingWrapper">
        /// Wrapper utilisé par la requête.
        /// </param>
        public ConfigureMonitoring(IKernel kernel, Protocol ownerProtocol, IOCTransactionWrapper messagingWrapper) :
            base(kernel, REQUEST_ID, ownerProtocol, messagingWrapper, DEVICE_SERVICE_ID, DEVICE_SERVICE_CODE)
        {
            // noop.
        }

        #endregion

        #region Request

        /// <summary>
        /// Retourne l'identifiant du socket.
        /// </summary>
        /// <param name="actionId">
        /// Identifiant de l'action.
        /// </param>
        /// <returns>
        /// Identifiant du socket.
        /// </returns>
        protected override byte GetSocketId(string actionId)
        {
            // Recherche de l'identifiant du socket.
            return this.systemProtocol.socketIdManagement.GetOpenedSocket(actionId);
        }

        /// <summary>
        /// Retourne les paramètres du message.
        /// </summary>
        /// <param name="messagingBytes">
        /// Tableau d'octets représentant le retour de la commande.
        /// </param>
        /// <returns>
        /// Les objets décodés de la réponse.
        /// </returns>
        protected override ApplicationDatas GetApplicationObjects(byte[] messagingBytes)
        {
            // Always returns a result object; the base class reads Success rather than expecting
            // an exception when the reply is malformed.
            var retValue = new ApplicationDatas();

            // A valid reply is exactly one byte. A null, empty or longer reply fails, so a device
            // that adds extra trailing bytes is rejected, not truncated.
            if ((messagingBytes != null) && (messagingBytes.Length == 1))
            {
                // Réussite du décodage.
                retValue.Success = true;
                // The single reply byte is passed back as the first and only object.
                var protocolmajorVersion = messagingBytes[0];
                retValue.Objects = new object[] {protocolmajorVersion};
            }
            else
            {
                // Echec du décodage.
                retValue.Success = false;
                // On failure Objects is an empty array, never null, so callers can check its
                // length without a null test.
                retValue.Objects = new object[0];
            }

            return retValue;
        }

        #endregion

        #region Presentation

        /// <summary>
        /// Retourne le message de la requête.
        /// </summary>
        /// <param name="arguments">
        /// Arguments du message.
        /// </param>
        /// <returns>
        /// Message de la comande.
        /// </returns>
        protected override ApplicationDatas GetApplicationDatas(object[] arguments)
        {
            // arguments[3] must hold a boxed byte; unboxing a boxed int throws
            // InvalidCastException even when the value fits.
            var listIndex = (byte) arguments[3];

            var retValue = new ApplicationDatas();
            // arguments[4] must be a ushort array; a null array throws on the Length read below.
            var otherIndexes = (ushort[]) arguments[4];
            // The count is sent in one byte, so more than 255 indexes wrap. For example, 256
            // indexes give a count of 0 and an array of only 2 bytes, which overflows on the first
            // write in the loop.
            var other_count = (byte) otherIndexes.Length;
            // Frame layout: list index, count, then two bytes per index. Three indexes give 2 +
            // 3*2 = 8 bytes.
            var datasRequestGetErrors = new Byte[2 + other_count*2];
            datasRequestGetErrors[0] = listIndex;
            datasRequestGetErrors[1] = other_count;

            UInt16 value;
            // i walks the indexes and l walks the frame two bytes at a time, starting after the
            // two header bytes.
            for (int i = 0, l = 2; i < other_count; i++, l += 2)
            {
                value = otherIndexes[i];
                // Each index is written big-endian, high byte first: 0x1234 becomes 0x12 then
                // 0x34.
                datasRequestGetErrors[l] = (byte) ((value & 0xFF00) >> 8);
                datasRequestGetErrors[l + 1] = (byte) (value & 0x00FF);
            }

            retValue.Datas = datasRequestGetErrors;
            retValue.Success = true;

            return retValue;
        }

        #endregion
    }

    #endregion
}
