using System;

using ArchitectureLayer.Architecture;

using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.SystemProtocol.Requests.Messaging.Identification
{
    #region Class

    /// <summary>
    /// Reads one identification object. The request names the object id and an index; the reply
    /// returns the id and its raw bytes.
    /// </summary>
    [Kernel(typeof(IRequestProvider))]
    internal class ReadIdentificationObject : MessagingRequest
    {
        #region Constants

        /// <summary>
        /// la requête "ReadIdentificationObject".
        /// </summary>
        private const string REQUEST_ID = "ReadIdentificationObject";

        /// <summary>
        /// Code du service "Device Identification".
        /// </summary>
        private const byte DEVICE_SERVICE_ID = 0xBF;

        /// <summary>
        /// Code de commande du service "identification" pour "ReadIdentificationObject".
        /// </summary>
        private const byte DEVICE_SUB_CODE = 0xAC;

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
        public ReadIdentificationObject(IKernel kernel, Protocol ownerProtocol, IOCTransactionWrapper messagingWrapper
            ) :
                base(kernel, REQUEST_ID, ownerProtocol, messagingWrapper, DEVICE_SERVICE_ID, DEVICE_SUB_CODE)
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
            // Ouverture du socket pour le transfert.
            return this.systemProtocol.socketIdManagement.OpenSocket(actionId, true);
        }

        /// <summary>
        /// Retourne les paramètres du message.
        /// </summary>
        /// <param name="messagingBytes">
        /// Tableau d'octets représentant le retour de la commande.
        /// </param>
        /// <returns>
        /// Une instance de la classe <c>ApplicationDatas</c>
        /// </returns>
        protected override ApplicationDatas GetApplicationObjects(byte[] messagingBytes)
        {
            var retValue = new ApplicationDatas();
            retValue.Success = false;

            // At least two bytes are needed for the header (id and size). A shorter or null reply
            // keeps Success false.
            if ((messagingBytes != null) && (messagingBytes.Length > 1))
            {
                var identiticationId = messagingBytes[0];
                // The size byte limits the object data to 255 bytes.
                var sizeOfdata = messagingBytes[1];

                // Vérifie la taille du tableau de réponse
                if ((sizeOfdata + 2) == messagingBytes.Length)
                {
                    retValue.Success = true;
                    // Result shape: [0] is the echoed id as a byte, [1] is a new byte array copied
                    // from the reply, not a view into it.
                    var messagingAppData = new object[2];
                    var identificationData = new byte[sizeOfdata];
                    Array.Copy(messagingBytes, 2, identificationData, 0, sizeOfdata);
                    messagingAppData[0] = identiticationId;
                    messagingAppData[1] = identificationData;
                    retValue.Objects = messagingAppData;
                }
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
            var retValue = new ApplicationDatas();
            retValue.Success = true;

            // arguments[3] and arguments[4] must both be boxed bytes; the request is those two
            // bytes in that order.
            var identificationId = (byte)arguments[3];
            var index = (byte)arguments[4];

            var datasIdentification = new Byte[2];
            datasIdentification[0] = identificationId;
            datasIdentification[1] = index;

            retValue.Datas = datasIdentification;

            return retValue;
        }

        #endregion
    }

    #endregion
}
