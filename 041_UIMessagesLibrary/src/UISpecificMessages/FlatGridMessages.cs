using System;
using System.Runtime.Serialization;
using UIMessagesLibrary.UIBaseMessages;

namespace UIMessagesLibrary.UISpecificMessages
{
    /// <summary>
    /// request for the settings of flat grid in runtime mode.
    /// </summary>
    [Serializable]
    public class GetFlatGridSettingsRequest : UIDtmRequestMessage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="panelId"></param>
        public GetFlatGridSettingsRequest(string panelId)
            : base(panelId)
        { }


        /// <summary>
        /// Accessor used for serialize
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected GetFlatGridSettingsRequest(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }


        /// <summary>
        /// Helps to serialize a specific message
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
        }


        /// <summary>
        /// Helps to deserialize a specific message
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
        }

    }


    /// <summary>
    /// Response containing settings information of flat grid
    /// </summary>
    [Serializable]
    public class GetFlatGridSettingsResponse : UIDtmResponseMessage
    {
        /// <summary>
        /// flat grid settings
        /// </summary>
        public object FlatGridSettings { get; set; }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="panelId"></param>
        public GetFlatGridSettingsResponse(string panelId)
            : base(panelId)
        { }


        /// <summary>
        /// Accessor used for serialize
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected GetFlatGridSettingsResponse(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }


        /// <summary>
        /// Helps to serialize a specific message.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // The settings travel as an untyped object. Whatever is stored here must itself be
            // serializable for the message to cross processes.
            info.AddValue("FlatGridSettings", FlatGridSettings);
        }


        /// <summary>
        /// Helps to deserializa a specific message.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // Reads back the key written in BuildSerializedSpecificData, so the two key strings
            // must stay identical. Callers cast the returned object to the type they expect.
            FlatGridSettings = info.GetValue("FlatGridSettings", typeof(object));
        }

    }


    /// <summary>
    /// Request for the flat grid data in runtime mode.
    /// </summary>
    [Serializable]
    public class GetFlatGridDataRequest : UIDtmRequestMessage
    {
        /// <summary>
        /// Request data source ID.
        /// </summary>
        public string DataSourceId { get; set; }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="panelId"></param>
        public GetFlatGridDataRequest(string panelId)
            : base(panelId)
        { }


        /// <summary>
        /// Accessor used for serialize
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected GetFlatGridDataRequest(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }


        /// <summary>
        /// Helps to serialize a specific message.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // DataSourceId may be null. It is packed as is and comes back as null from GetString.
            info.AddValue("DataSourceId", DataSourceId);
        }


        /// <summary>
        /// Helps to deserialize a specific message.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // Same key as the write above. Renaming it on only one side makes unpacking fail.
            DataSourceId = info.GetString("DataSourceId");
        }

    }


    /// <summary>
    /// Response containing flat grid data information
    /// </summary>
    [Serializable]
    public class GetFlatGridDataResponse : UIDtmResponseMessage
    {
        /// <summary>
        /// flat grid data
        /// </summary>
        public object FlatGridData { get; set; }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="panelId"></param>
        public GetFlatGridDataResponse(string panelId)
            : base(panelId)
        {}


        /// <summary>
        /// Accessor used for serialize
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected GetFlatGridDataResponse(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {}


        /// <summary>
        /// Helps to serialize a specific message.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // The grid data is packed as an untyped object, so its runtime type must be
            // serializable.
            info.AddValue("FlatGridData", FlatGridData);
        }


        /// <summary>
        /// Helps to deserialize a specific message.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // Key must match the one written in BuildSerializedSpecificData. The caller casts the
            // result to the concrete type it expects.
            FlatGridData = info.GetValue("FlatGridData", typeof(object));
        }

    }
}
