/*
 * Defines a family of keyed information messages. GetInfoRqst asks for the item named by InfoId,
 * with optional arguments. GetInfoRsp returns its Value, SetInfoRqst sends a new Value for an
 * InfoId, and SetInfoRsp reports Success. EventInfo pushes an InfoId and a Value as an event. Each
 * class writes its properties in BuildSerializedSpecificData and restores them by the same key
 * strings in UnbuildSerializedSpecificData. Public constructors start InfoId as an empty string,
 * and the classes that carry Value start it as the string "NoArgs".
 */
using System;
using System.Runtime.Serialization;
using UIMessagesLibrary.UIBaseMessages;

namespace UIMessagesLibrary.UISpecificMessages
{
	/// <summary>
    /// Information request
	/// </summary>
    [Serializable]
    public class GetInfoRqst : UIDtmRequestMessage
    {
        /// <summary>
        /// A public field rather than a property. It is null until a caller assigns it and is
        /// serialized under the key "Arguments".
        /// </summary>
        public object[] arguments;
        public string InfoId
        {
            get;
            set;
        }
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="panelId"></param>
        public GetInfoRqst(string panelId)
            : base(panelId)
        {
            // Starts empty rather than null, so a freshly built request carries an empty InfoId.
            InfoId = string.Empty;
        }

        protected GetInfoRqst(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }


        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {

            info.AddValue("InfoId", InfoId);
            info.AddValue("Arguments", arguments);
        }


        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            InfoId = info.GetString("InfoId");
            // The value is fetched as object and converted with as, so a stored entry that is not
            // an object[] comes back as null instead of throwing, and a stored null stays null.
            arguments = (info.GetValue("Arguments", typeof(object)) as object[]);
        }

    }

    /// <summary>
    /// Information response
    /// </summary>
    [Serializable]
    public class GetInfoRsp : UIDtmResponseMessage
    {
        public string InfoId
        {
            get;
            set;
        }
        public object Value
        {
            get;
            set;
        }
        public GetInfoRsp(string panelId)
            : base(panelId)
        {
            InfoId = string.Empty;
            // A responder that never sets Value sends the string "NoArgs", not null.
            Value = "NoArgs";
        }

        protected GetInfoRsp(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }


        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("InfoId", InfoId);
            // Value goes under the lowercase key "value" while InfoId uses "InfoId". The read in
            // UnbuildSerializedSpecificData must use the same casing.
            info.AddValue("value", Value);
        }


        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            InfoId = info.GetString("InfoId");
            Value = info.GetValue("value", typeof(object));
        }

    }


    [Serializable]
    public class SetInfoRsp : UIDtmResponseMessage
    {
        public string InfoId
        {
            get;
            set;
        }
        /// <summary>
        /// Defaults to false, so a response that is never updated reports failure.
        /// </summary>
        public bool Success
        {
            get;
            set;
        }
        public SetInfoRsp(string panelId)
            : base(panelId)
        {
            InfoId = string.Empty;
        }

        protected SetInfoRsp(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }


        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {

            info.AddValue("InfoId", InfoId);
            info.AddValue("Success", Success);
        }


        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            InfoId = info.GetString("InfoId");
            // GetBoolean converts the stored entry to a bool. The key must match the "Success"
            // written above.
            Success = info.GetBoolean("Success");
        }

    }


    /// <summary>
    /// Information request
    /// </summary>
    [Serializable]
    public class SetInfoRqst : UIDtmRequestMessage
    {
        public string InfoId
        {
            get;
            set;
        }
        public object Value
        {
            get;
            set;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="panelId"></param>
        public SetInfoRqst(string panelId)
            : base(panelId)
        {
            InfoId = string.Empty;
            Value = "NoArgs";
        }

        protected SetInfoRqst(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }


        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {

            info.AddValue("InfoId", InfoId);
            info.AddValue("value", Value);
        }


        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            InfoId = info.GetString("InfoId");
            Value = info.GetValue("value", typeof(object));
        }

    }


    /// <summary>
    /// Event counterpart of SetInfoRqst. It has the same InfoId and Value properties, the same
    /// defaults and the same keys, but is sent as an event rather than a request.
    /// </summary>
    [Serializable]
    public class EventInfo : UIDtmEventMessage
    {
        public string InfoId
        {
            get;
            set;
        }
        public object Value
        {
            get;
            set;
        }
        public EventInfo(string panelId)
            : base(panelId)
        {
            InfoId = string.Empty;
            Value = "NoArgs";
        }


        protected EventInfo(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }


        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {

            info.AddValue("InfoId", InfoId);
            info.AddValue("value", Value);
        }


        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            InfoId = info.GetString("InfoId");
            Value = info.GetValue("value", typeof(object));
        }

    }

  
}
