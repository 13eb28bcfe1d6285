/*
 * Defines a request carrying an event name and two service identifiers, one asynchronous and one
 * synchronous, and a response that returns an ActionId with a Success flag. Public constructors
 * set every string property to empty rather than null. Each class writes its properties in
 * BuildSerializedSpecificData under keys that UnbuildSerializedSpecificData reads back by the same
 * names.
 */
using System;
using System.Runtime.Serialization;
using UIMessagesLibrary.UIBaseMessages;

namespace UIMessagesLibrary.UISpecificMessages
{
    [Serializable]
    public class OnExecuteAsyncActionRqst : UIDtmRequestMessage
    {
        public string EventName
        {
            get;
            set;
        }
        public string AsynchronousServiceId
        {
            get;
            set;
        }
        public string SynchronousServiceId
        {
            get;
            set;
        }
        public OnExecuteAsyncActionRqst(string panelId)
            : base(panelId)
        {
            // All three identifiers start empty, so a request sent before they are assigned
            // serializes empty strings rather than null.
            EventName = string.Empty;
            AsynchronousServiceId = string.Empty;
            SynchronousServiceId = string.Empty;
        }

        protected OnExecuteAsyncActionRqst(
   SerializationInfo info, StreamingContext context)
   : base(info, context)
        { }


        protected override void BuildSerializedSpecificData(
            SerializationInfo info, StreamingContext context)
        {
            info.AddValue("EventName", EventName);
            info.AddValue("AsynchronousServiceId", AsynchronousServiceId);
            info.AddValue("SynchronousServiceId", SynchronousServiceId);
        }


        protected override void UnbuildSerializedSpecificData(
            SerializationInfo info, StreamingContext context)
        {
            EventName = info.GetString("EventName");
            AsynchronousServiceId = info.GetString("AsynchronousServiceId");
            SynchronousServiceId = info.GetString("SynchronousServiceId");
        }

    }

    [Serializable]
    public class OnExecuteAsyncActionRsp : UIDtmResponseMessage
    {

        public string ActionId
        {
            get;
            set;
        }
        public bool Success
        {
            get;
            set;
        }
        public OnExecuteAsyncActionRsp(string panelId)
            : base(panelId)
        {
            // Success is not set here and stays false until a responder sets it.
            ActionId = string.Empty;
        }

        protected OnExecuteAsyncActionRsp(
   SerializationInfo info, StreamingContext context)
   : base(info, context)
        { }


        protected override void BuildSerializedSpecificData(
            SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ActionId", ActionId);
            info.AddValue("Success", Success);
        }


        protected override void UnbuildSerializedSpecificData(
            SerializationInfo info, StreamingContext context)
        {
            ActionId = info.GetString("ActionId");
            // GetBoolean converts the stored entry back to a bool. The ActionId and Success keys
            // must match those written in BuildSerializedSpecificData.
            Success = info.GetBoolean("Success");
        }
    }
}
