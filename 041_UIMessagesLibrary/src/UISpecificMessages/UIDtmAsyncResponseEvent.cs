/*
 * Defines an event that bundles an array of response messages with an AsyncResponseId string and
 * carries them to a panel. The public constructor sets both.
 */
using System;
using System.Runtime.Serialization;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UIBaseMessages;

namespace UIMessagesLibrary.UISpecificMessages
{
    ///<summary>
    /// evenement utilise pour proposer des donnees ou reponses asynchrones a l hmi ui co
    ///</summary>
    [Serializable]
    public class UIDtmAsyncResponseEvent : UIDtmEventMessage
    {
        //reponses obligatoirement asynchrones
        public UiResponseMessage[] Responses
        {
            get;
            set;
        }
        public string AsyncResponseId
        {
            get;
            set;
        }
        
        protected UIDtmAsyncResponseEvent(
   SerializationInfo info, StreamingContext context)
   : base(info, context)
        {
            
        }

        public UIDtmAsyncResponseEvent(string panelId, string asyncResponseId, UiResponseMessage[] responses) : base(panelId)
        {
            this.Responses = responses;
            this.AsyncResponseId = asyncResponseId;
        }

        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // The whole array is stored under one key, so each element must itself be
            // serializable. The keys "responses" and "asyncResponseId" must match the reads below.
            info.AddValue("responses", Responses);
            info.AddValue("asyncResponseId", AsyncResponseId);
        }

        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            AsyncResponseId = info.GetString("asyncResponseId");
            // The stored object is cast back to UiResponseMessage[], and a stored null comes back
            // as null.
            Responses = (UiResponseMessage[]) info.GetValue("responses",typeof(UiResponseMessage[]));
        }
    }
}
