using System;
using System.Runtime.Serialization;
using UIMessagesLibrary.UISpecificMessages;

namespace ATV320OperateCommon
{
    /// <summary>
    /// Defines the message/response used to perform a "PerformAction" command when the response is an object.
    /// </summary>
    [Serializable]
    public class PerformActionRspExt : PerformActionRsp
    {
        public PerformActionRspExt(string panelId)
            : base(panelId)
        {
            // Starts with no result until the action handler supplies one.
            Result = null;
        }

        /// <summary>
        /// Gets/sets the result of this response
        /// </summary>
        public object Result { get; set; }

        #region Serialization dependent methods

        /// <summary>
        /// Deserialization constructor; the base is expected to call back into
        /// UnbuildSerializedSpecificData to restore Result.
        /// </summary>
        protected PerformActionRspExt(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {}

        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // Result must hold a serializable object, or serializing the response fails.
            info.AddValue("Result", Result);
        }

        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // Read back under the same "Result" key used when writing; renaming one side breaks
            // round-tripping.
            Result = info.GetValue("Result", typeof(object));
        }

        #endregion
    }
}
