/*
 * Defines a request asking whether help should be shown, and a response that carries the answer as
 * the ShowHelp flag under the key "ShowHelp".
 */
using System;
using System.Runtime.Serialization;
using UIMessagesLibrary.UIBaseMessages;

namespace UIMessagesLibrary.UISpecificMessages
{
    [Serializable]
    public class GetShowHelpRqst : UIDtmRequestMessage
    {
        public GetShowHelpRqst(string panelId)
            : base(panelId)
        {
        }

        protected GetShowHelpRqst(
            SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    [Serializable]
    public class GetShowHelpRsp : UIDtmResponseMessage
    {
        public bool ShowHelp { get; set; }

        public GetShowHelpRsp(string panelId)
            : base(panelId)
        {
        }

        protected GetShowHelpRsp(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ShowHelp", ShowHelp);
        }

        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            bool responseResult;
            // Converts the stored value to text and parses it with bool.TryParse, which ignores
            // case. If parsing fails, responseResult stays false and ShowHelp becomes false rather
            // than throwing.
            bool.TryParse(info.GetValue("ShowHelp", typeof(bool)).ToString(), out responseResult);

            ShowHelp = responseResult;
        }
    }
}
