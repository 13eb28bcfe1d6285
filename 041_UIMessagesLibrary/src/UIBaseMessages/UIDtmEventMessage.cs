using System.Runtime.Serialization;
using KernelInterfaces.Techno;

namespace UIMessagesLibrary.UIBaseMessages
{
    /// <summary>
    /// Base for event messages. Deserialization calls the SerializationInfo constructor, so every
    /// derived event needs a matching protected one that forwards to this one.
    /// </summary>
    public abstract class UIDtmEventMessage : UiEventMessage
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="panelId"></param>
        protected UIDtmEventMessage(string panelId)
            : base(panelId)
        {
        }

        /// <summary>
        /// Accesseur utile pour la deserialisation
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected UIDtmEventMessage(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
