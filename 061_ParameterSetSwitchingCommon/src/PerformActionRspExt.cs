using System;
using System.Runtime.Serialization;

using UIMessagesLibrary.UISpecificMessages;

namespace ParameterSetSwitchingCommon
{
    /// <summary>
    /// Represents the PerformActionRsp class of the UIMessagesLibrary that allows encapsulating the result of an
    /// operation in the response.
    /// </summary>
    [Serializable]
    public class PerformActionRspExt : PerformActionRsp
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="PerformActionRspExt"/> class.
        /// </summary>
        /// <param name="panelId">The ID of the panel that this message is sent to.</param>
        public PerformActionRspExt(string panelId)
            : base(panelId)
        {
            // Explicit value assignment to prevent warning CS0649
            this.Result = null;
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="PerformActionRspExt"/> class.
        /// Required for deserialisation.
        /// </summary>
        /// <param name="info">Describes the object to deserialise.</param>
        /// <param name="context">The destination of the deserialisation.</param>
        protected PerformActionRspExt(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Gets or sets the result of the action (requested through a <see cref="PerformActionReq"/>).
        /// </summary>
        public object Result { get; set; }

        /// <summary>
        /// Serialise all data.
        /// </summary>
        /// <param name="info">Describes the object to be serialised.</param>
        /// <param name="context">The destination of the serialisation.</param>
        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // The key "Result" must match the one read back during deserialisation, or the result
            // is lost.
            info.AddValue("Result", this.Result);

            // The base data is added after this class's own entry; the read path below follows the
            // same order.
            base.BuildSerializedSpecificData(info, context);
        }

        /// <summary>
        /// Deserialise all data.
        /// </summary>
        /// <param name="info">Describes the object to be deserialised.</param>
        /// <param name="context">The destination of the deserialisation.</param>
        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // Reading as object returns whatever type was stored, so the value must itself be
            // serialisable for the round trip to work.
            this.Result = info.GetValue("Result", typeof(object));

            // The base restores its own fields after this class, matching the order used when
            // serialising.
            base.UnbuildSerializedSpecificData(info, context);
        }
    }
}
