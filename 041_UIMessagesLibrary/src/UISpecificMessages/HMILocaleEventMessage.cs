/*
 * Defines an event message for changing locale settings in the HMI. It is identified by a
 * RequestType string and carries either an int Value or a text Message. The three constructors set
 * RequestType alone, RequestType with Value, or RequestType with Message. Fields not supplied keep
 * their defaults, 0 for Value and null for Message, and all three fields are written on every
 * serialization.
 */
using System;
using System.Runtime.Serialization;

using KernelInterfaces.Techno;

using UIMessagesLibrary.UIBaseMessages;


namespace UIMessagesLibrary.UISpecificMessages
{
    /// <summary>
    /// message utile pour modifier les locales dans les hmi
    /// </summary>
    [Serializable]
    public class HMILocaleEventMessage : UIDtmEventMessage
    {

        public string RequestType { get; set; }
        /// <summary>
        /// Stays 0 when the constructor with only a request type or with a string message is used,
        /// so a sent 0 cannot be told apart from no value.
        /// </summary>
        public int Value { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="panelId"></param>
        public HMILocaleEventMessage(string panelId, string requestType)
            : base(panelId)
        {
            RequestType = requestType;
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="panelId"></param>
        public HMILocaleEventMessage(string panelId, string requestType, int value)
            : base(panelId)
        {
            RequestType = requestType;
            Value = value;
        }

        public HMILocaleEventMessage(string panelId, string requestType, string message)
            :base(panelId)
        {
            this.RequestType = requestType;
            this.Message = message;
        }

        /// <summary>
        /// Accesseur utile pour la deserialisation
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected HMILocaleEventMessage(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("RequestType", RequestType);
            info.AddValue("Value", Value);
            info.AddValue("Message", Message);
        }

        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // Entries are looked up by key, so the read order need not follow the write order. The
            // casts expect Message to have been stored as a string or null and Value as an int.
            Message = (string)info.GetValue("Message", typeof(string));
            Value = (int)info.GetValue("Value", typeof(int));
            RequestType = info.GetString("RequestType");
        }
    }
}
