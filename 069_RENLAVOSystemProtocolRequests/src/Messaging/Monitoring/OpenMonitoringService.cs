using ArchitectureLayer.Architecture;

using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.SystemProtocol.Requests.Messaging.Monitoring
{
    #region Class

    /// <summary>
    /// Opens the monitoring service. It carries no payload and does not read the reply, so it
    /// exists only to get the socket opened.
    /// </summary>
    [Kernel(typeof (IRequestProvider))]
    internal class OpenMonitoringService : MessagingRequest
    {
        #region Constants

        /// <summary>
        /// La requête "OpenMonitoring".
        /// </summary>
        public const string REQUEST_ID = "OpenMonitoring";

        /// <summary>
        /// Code du service.
        /// </summary>
        public const int DEVICE_SERVICE_ID = 0x4;

        /// <summary>
        /// Code de commande du service pour "OpenMonitoring".
        /// </summary>
        public const int DEVICE_SERVICE_CODE = 0x1;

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
        public OpenMonitoringService(IKernel kernel, Protocol ownerProtocol, IOCTransactionWrapper messagingWrapper) :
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
            // Recherche de l'identifiant du socket et l'ouvre si besoin
            return this.systemProtocol.socketIdManagement.OpenSocket(actionId, false);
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
            // The reply content is not checked; any reply, including an empty one, counts as
            // success with no objects.
            var retValue = new ApplicationDatas
                {                    
                    Success = true,
                    Objects = new object[0]
                };
            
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
            // The request body is empty. The service id and code given to the base class are the
            // whole request.
            var retValue = new ApplicationDatas
                {
                    Datas = new byte[0],
                    Success = true
                };

            return retValue;
        }

        #endregion
    }

    #endregion
}
