/*
 * Extends an action response with an untyped Result object that starts null and is carried through
 * serialization. The overridden base hooks write and read it under the key "Result", so both must
 * keep the same key.
 */
using System;
using System.Runtime.Serialization;
using UIMessagesLibrary;
using UIMessagesLibrary.UISpecificMessages;

namespace ATV71OperateCommonUtilities
{
    [Serializable]
    public class PerformActionRspExt : PerformActionRsp
    {
        public PerformActionRspExt(String panelId)
            : base(panelId)
        {
            Result = null;
        }

        public Object Result
        {
            get;
            set;
        }

        protected PerformActionRspExt(SerializationInfo info, StreamingContext context) :base(info,context)
        {
        }

        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {

            info.AddValue("Result", Result);
        }

        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {

            // Read back as Object, so whoever uses it must cast it.
            Result = info.GetValue("Result", typeof(Object));
        }

    }
}
