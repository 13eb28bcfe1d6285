/*
 * Defines a request and response pair for help data. The request names a device by DeviceID. The
 * response returns the help context, the file path, the navigator number and the MIME type. Each
 * class writes its own properties in BuildSerializedSpecificData and restores them by the same key
 * strings in UnbuildSerializedSpecificData.
 */
using System;
using System.Runtime.Serialization;
using UIMessagesLibrary.UIBaseMessages;

namespace UIMessagesLibrary.UISpecificMessages
{
    [Serializable]
    public class GetHelpDataRqst : UIDtmRequestMessage
    {
        public string DeviceID { get; set; }
        public GetHelpDataRqst(string panelId)
            : base(panelId)
        {
        }

        protected GetHelpDataRqst(
            SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // The request writes only DeviceID, under a key that must match the read in
            // UnbuildSerializedSpecificData.
            info.AddValue("DeviceID", DeviceID);
        }

        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            DeviceID = info.GetString("DeviceID");
        }
    }
    [Serializable]
    public class GetHelpDataRsp : UIDtmResponseMessage
    {
        public string DeviceID { get; set; }
        public string HelpContext { get; set; }
        public string FilePath { get; set; }
        public int HelpNavigator { get; set; }
        public string MimeType { get; set; }

        public GetHelpDataRsp(string panelId)
            : base(panelId)
        {
        }

        protected GetHelpDataRsp(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("HelpContext", HelpContext);
            info.AddValue("FilePath", FilePath);
            info.AddValue("HelpNavigator", HelpNavigator);
            info.AddValue("MimeType", MimeType);
        }

        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            HelpContext = info.GetString("HelpContext");
            FilePath = info.GetString("FilePath");
            // Reads the boxed value, turns it into its string form and parses that back to an int.
            // Text that is not an integer makes int.Parse throw FormatException.
            HelpNavigator = int.Parse(info.GetValue("HelpNavigator", typeof(int)).ToString());
            MimeType = info.GetString("MimeType");
        }
    }
}
