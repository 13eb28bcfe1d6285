using System.Runtime.Serialization;

using KernelInterfaces.Techno;
using KernelInterfaces;


namespace UIMessagesLibrary.UIBaseMessages
{
    /// <summary>
    /// Classe de base pour les reponse des requetes précédentes
    /// </summary>
    public abstract class UIDtmResponseMessage : UiResponseMessage
    {



        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="panelId"></param>
        /// <param name="isRequestForMonoProcPanel">on utilise pas de serializeur pour le message lorsque l'on reste dans le même process</param>
        protected UIDtmResponseMessage(string panelId, bool isRequestForMonoProcPanel)
            : base(panelId, isRequestForMonoProcPanel)
        {}
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="panelId"></param>
        protected  UIDtmResponseMessage(string panelId)
            : base(panelId)
        {}
        /// <summary>
        /// Accesseur utile pour la deserialisation
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected UIDtmResponseMessage(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
