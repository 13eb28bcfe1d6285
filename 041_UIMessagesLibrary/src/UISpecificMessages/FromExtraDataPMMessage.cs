using System;
using System.Runtime.Serialization;
using UIMessagesLibrary.UIBaseMessages;

namespace UIMessagesLibrary.UISpecificMessages
{
    /// <summary>
    /// request for the data presented on some panels.
    /// </summary>
    [Serializable]
    public class GetFromExtraDataPMRqst : UIDtmRequestMessage
    {
        /// <summary>
        /// Path of the attribute whose value is requested. Null is packed and unpacked unchanged.
        /// </summary>
        public string AttributeFullPath { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="panelId"></param>
        public GetFromExtraDataPMRqst(string panelId)
            : base(panelId)
        { }

        /// <summary>
        /// Accessor used for serialize
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected GetFromExtraDataPMRqst(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }


        /// <summary>
        /// Helps to serialize a specific message.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // Only this field is specific to the request. The panel id is handled by the base
            // message.
            info.AddValue("AttributeFullPath", AttributeFullPath);
        }

        /// <summary>
        /// Helps to deserialize a specific message.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // GetString returns null when null was packed.
            AttributeFullPath = info.GetString("AttributeFullPath");
        }
    }

    /// <summary>
    /// Response to retrieve data presented on some panels
    /// </summary>
    [Serializable]
    public class GetFromExtraDataPMRsp : UIDtmResponseMessage
    {
        public string AttributeFullPath { get; set; }
        /// <summary>
        /// Untyped value, so the object's runtime type must be serializable to cross processes.
        /// </summary>
        public object AttributeValue { get; set; }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="panelId"></param>
        public GetFromExtraDataPMRsp(string panelId)
            : base(panelId)
        { }


        /// <summary>
        /// Accessor used for serialize
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected GetFromExtraDataPMRsp(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }


        /// <summary>
        /// Helps to serialize a specific message.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // Packed under "AttributeValue". The read in UnbuildSerializedSpecificData uses the
            // same key.
            info.AddValue("AttributeFullPath", AttributeFullPath);
            info.AddValue("AttributeValue", AttributeValue);
        }

        /// <summary>
        /// Helps to deserialize a specific message.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // Comes back as object. The receiver casts it to the type it expects.
            AttributeFullPath = info.GetString("AttributeFullPath");
            AttributeValue = info.GetValue("AttributeValue", typeof(object));
        }
    }
}
