/*
 * Defines an error request and an error response whose panel id is fixed to Constants.RQST_ERROR
 * and Constants.RSP_ERROR, so callers build them without naming a panel. The request class is
 * visible only inside this library.
 */
using System;
using System.Runtime.Serialization;
using UIMessagesLibrary.UIBaseMessages;

namespace UIMessagesLibrary.UISpecificMessages
{
    [Serializable]
    internal class UIErrorsRequestMessages : UIDtmRequestMessage
    {
        public UIErrorsRequestMessages()
            : base(Constants.RQST_ERROR)
        {
        }

        protected UIErrorsRequestMessages(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    [Serializable]
    public class UIErrorsResponseMessages : UIDtmResponseMessage 
    {
        
            public UIErrorsResponseMessages() : base(Constants.RSP_ERROR) { }

            protected UIErrorsResponseMessages(
            SerializationInfo info, StreamingContext context) : base(info, context)
            { }
        }
}
