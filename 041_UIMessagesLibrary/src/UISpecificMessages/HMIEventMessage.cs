/*
 * Defines a custom event message that carries an event name in HmiEvent and an arbitrary payload
 * in Value to a panel. Both are set at construction and are written and read back under the keys
 * "HmiEvent" and "Value".
 */
using System;
using System.Runtime.Serialization;

using KernelInterfaces.Techno;

using UIMessagesLibrary.UIBaseMessages;


namespace UIMessagesLibrary.UISpecificMessages
{
    /// <summary>
    /// HMI custom event
    /// </summary>
    [Serializable]
    public class HMIEventMessage : UIDtmEventMessage
    {
        public object Value { get; set; }


        public string HmiEvent { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="panelId"></param>
        public HMIEventMessage(string panelId, string hmiEvent, object value)
            : base(panelId)
        {
            HmiEvent = hmiEvent;
            Value = value;
        }

        /// <summary>
        /// Accesseur utile pour la deserialisation
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected HMIEventMessage(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("HmiEvent", HmiEvent);
            // Value is typed object and is stored as is, so the payload must itself be
            // serializable for the whole message to serialize.
            info.AddValue("Value", Value);
        }

        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            HmiEvent = info.GetString("HmiEvent");
            Value = info.GetValue("Value", typeof(object));
        }
    }
}
