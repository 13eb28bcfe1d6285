/*
 * Defines a request and response pair for fetching a help context by panel id. The request adds
 * nothing to what its base class stores, and the response adds a single HelpContext string.
 */
using System;
using System.Runtime.Serialization;
using UIMessagesLibrary.UIBaseMessages;

namespace UIMessagesLibrary.UISpecificMessages
{
    [Serializable]
    public class GetHelpContextByPanelIdRqst : UIDtmRequestMessage
    {
        public GetHelpContextByPanelIdRqst(string panelId)
            : base(panelId)
        {
        }

        public GetHelpContextByPanelIdRqst(
            SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
    [Serializable]
    public class GetHelpContextByPanelIdRsp : UIDtmResponseMessage 
    {
        public GetHelpContextByPanelIdRsp(string panelId)
            : base(panelId)
        {
        }

        public GetHelpContextByPanelIdRsp(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public string HelpContext { get; set; } 

        /// <summary>
        /// Writes HelpContext under the key "HelpContext", which UnbuildSerializedSpecificData
        /// reads back. The two key strings must stay identical.
        /// </summary>
        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("HelpContext", HelpContext);
        }

        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            this.HelpContext = info.GetString("HelpContext");
        }
    }
}
