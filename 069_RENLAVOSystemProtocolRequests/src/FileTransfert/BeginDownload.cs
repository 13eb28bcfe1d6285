using ArchitectureLayer.Architecture;

namespace RENLAVO.SystemProtocol.Requests.FileTransfert
{
    #region Class

    /// <summary>
    /// Opening handshake of a file send, with subcode 0x00. The reply gives the maximum packet
    /// length the device accepts.
    /// </summary>
    [Kernel(typeof (IModeProvider))]
    internal class BeginDownload : FileRequest
    {
        #region Constants

        /// <summary>
        /// Cet octet indique si le transfert est un upload ou un téléchargement
        /// </summary>
        public const byte FILETRANSFERT_SUBCODE = 0x00;

        /// <summary>
        /// La longueur minimale de la réponse a la requête.
        /// </summary>
        private const int MINIMUM_RESPONSE_LENGTH = 12;

        /// <summary>
        /// La longueur minimale du tableau des paramètres.
        /// </summary>
        private const int MINIMUM_ARGUMENTS_LENGTH = 7;

        /// <summary>
        /// Le type du téléchargement.
        /// </summary>
        public const string REQUEST_ID = "BeginDownload";

        #endregion

        #region Constructors

        /// <summary>
        /// Constructeur standard.
        /// </summary>
        /// <param name="kernel">
        /// Le noyau d'exécution.
        /// </param>
        /// <param name="ownerProtocol">
        /// La couche mère.
        /// </param>
        public BeginDownload(IKernel kernel, SystemProtocol ownerProtocol) :
            base(REQUEST_ID, kernel, ownerProtocol, FILETRANSFERT_SUBCODE
                , MINIMUM_ARGUMENTS_LENGTH
                , MINIMUM_RESPONSE_LENGTH)
        {
            // noop.  
        }

        #endregion

        /// <summary>
        /// Encode les donnees de la requête.
        /// </summary>
        /// <param name="arguments">
        /// Tableau des arguments permettant de génerer les paramètres de la requête.
        /// </param>
        /// <returns>
        /// Tableau des données encodées
        /// </returns>
        protected override FileRequestData GetEncodedData(object[] arguments)
        {
            var filetransfertMode = (byte) arguments[0];
            var filename = (string) arguments[1];
            // Opens, or reuses, a socket keyed by the file name. The packet and end requests later
            // look up the socket by this same name, so the name must not change during a transfer.
            var socketId = this.systemProtocol.socketIdManagement.OpenSocket(filename, false);
            var portId = (byte) arguments[2];

            var transferPriority = (byte) arguments[3];

            var authentificationMode = (byte) arguments[4];

            var aquisitionMode = (byte) arguments[5];

            var optimisationMode = (byte) arguments[6];

            // The transfer mode byte is used as the destination address, and the protocol's
            // current address is used as the source.
            var retValue = new FileRequestData(filetransfertMode, systemProtocol.currentAddress, socketId, portId);
            // Payload order: priority, authentication, acquisition, optimisation, one byte each.
            retValue.SetData(new[]
                {
                    transferPriority,
                    authentificationMode,
                    aquisitionMode,
                    optimisationMode
                });

            return retValue;
        }

        /// <summary>
        /// Décode la réponse du serveur.
        /// </summary>
        /// <param name="response">
        /// Message de réponse pour la requête.
        /// </param>
        /// <returns>
        /// Données retournées par le serveur
        /// result[0] : Longueur maximale d'un packet
        /// </returns>
        protected override FileResponseData GetDecodedData(byte[] response)
        {
            // Byte 10 onward can be read safely because DecodeResponse checks the 12-byte minimum
            // before calling this method.
            var retValue = new FileResponseData(true);

            // MESSAGE
            var maximulLength = FromByteTo16(response[10], response[11]);

            retValue.SetData(new object[] {maximulLength});
            return retValue;
        }
    }

    #endregion
}
