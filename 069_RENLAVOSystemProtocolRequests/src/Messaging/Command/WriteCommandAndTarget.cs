using ArchitectureLayer.Architecture;

using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.SystemProtocol.Requests.Messaging.Command
{
    #region Class

    /// <summary>
    /// Registers under the id "WriteCommandAndStatus", not the class name; callers must use that
    /// string.
    /// </summary>
    [Kernel(typeof (IRequestProvider))]
    internal class WriteCommandAndTarget : UpdateCommand
    {
        #region Constants

        /// <summary>
        /// Ecriture de la commande et de la cible.
        /// </summary>
        private const string REQUEST_ID = "WriteCommandAndStatus";

        /// <summary>
        /// Identifiant du device.
        /// </summary>
        public const int DEVICE_SERVICE_ID = 0x05;

        /// <summary>
        /// Code de commande du service pour l'écriture de la commande et de la cible.
        /// </summary>
        public const int DEVICE_SERVICE_CODE = 0x01;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the RENLAVO.SystemProtocol.Requests.Messaging.Command.WriteCommandAndTarget class.
        /// </summary>
        /// <param name="kernel">
        /// Noyau d'exécution.
        /// </param>
        /// <param name="ownerProtocol">
        /// Le protocole propriétaire.
        /// </param>
        /// <param name="messagingWrapper">
        /// Wrapper utilisé par la requête.
        /// </param>
        public WriteCommandAndTarget(IKernel kernel, Protocol ownerProtocol, IOCTransactionWrapper messagingWrapper) :
                                         base(kernel, REQUEST_ID, ownerProtocol, messagingWrapper
                                              , DEVICE_SERVICE_ID, DEVICE_SERVICE_CODE)
        {
        }

        #endregion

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
            return this.systemProtocol.socketIdManagement.OpenSocket(actionId, true);
        }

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
            // Three boxed ushorts from arguments[3] to [5] are written in this order, each
            // big-endian, for a payload of 6 bytes.
            var currentStatus = (ushort) arguments[3];
            var currentVelocity = (ushort) arguments[4];
            var statusVelocity = (ushort) arguments[5];

            var retValue = new ApplicationDatas();
            var messages = new byte[6];
            // The array is assigned before it is filled. This works because Datas refers to the
            // same array that is written below.
            retValue.Datas = messages;

            retValue.Success = true;

            messages[0] = (byte) ((currentStatus & 0xFF00) >> 8);
            messages[1] = (byte) (currentStatus & 0x00FF);
            messages[2] = (byte) ((currentVelocity & 0xFF00) >> 8);
            messages[3] = (byte) (currentVelocity & 0x00FF);
            messages[4] = (byte) ((statusVelocity & 0xFF00) >> 8);
            messages[5] = (byte) (statusVelocity & 0x00FF);
            return retValue;
        }
    }

    #endregion
}
