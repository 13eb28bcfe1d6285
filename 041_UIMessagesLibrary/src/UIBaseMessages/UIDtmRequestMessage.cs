using System.Runtime.Serialization;
using KernelInterfaces.Techno;

namespace UIMessagesLibrary.UIBaseMessages
{
    /// <summary>
    /// Cette classe est l objet de base de tous les messages de requête
    /// </summary>
    public abstract class UIDtmRequestMessage : UiRequestMessage
    {


        /// <summary>
        /// Constructeur à utiliser pour les requêtes de type outdoor/indoor
        /// </summary>
        /// <param name="panelId">l identifiant du panel ciblé par ce message</param>
        /// <param name="isRequestForMonoProcPanel">Cette requête est applicable aux panel embarqué dans le même OS </param>
        protected UIDtmRequestMessage(string panelId, bool isRequestForMonoProcPanel)
            : base(panelId, isRequestForMonoProcPanel)
        {}
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="panelId">Panel par lequel la réponse doit transiter</param>
        protected UIDtmRequestMessage(string panelId)
            : base (panelId)
        {
        }


        /// <summary>
        /// Accesseur utile pour la deserialisation
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected UIDtmRequestMessage(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

    }
}
