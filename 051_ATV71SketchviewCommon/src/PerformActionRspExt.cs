/*
 * Response message that carries an arbitrary Result object alongside the base response and
 * includes it in custom serialization.
 */
using System;
using System.Runtime.Serialization;
using UIMessagesLibrary.UISpecificMessages;

namespace ATV71SketchviewCommon
{
    [Serializable]
    public class PerformActionRspExt : PerformActionRsp
    {
        public PerformActionRspExt(string panelId)
            : base(panelId)
        {
            this.Result = null;
        }

        //This constructor is defined to be able serializing the class proper to UISpecificMessages.PerformActionRsp
        protected PerformActionRspExt(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public object Result { get; set; }

        /// <summary>
        /// Stores Result under the key "Result" ahead of the base data, so whatever object it holds
        /// must itself be serializable.
        /// </summary>
        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Result", this.Result);
            base.BuildSerializedSpecificData(info, context);
        }

        /// <summary>
        /// Reads Result back as object under the same key, so both keys must stay identical.
        /// </summary>
        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            this.Result = info.GetValue("Result", typeof(object));
            base.UnbuildSerializedSpecificData(info, context);
        }
    }
}
