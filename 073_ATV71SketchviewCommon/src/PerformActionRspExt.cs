/*
 * Extends PerformActionRsp with an untyped Result value carried through custom serialization. The
 * value is written under the key "Result" before the base data is written, and is read back under
 * the same key.
 */
using System;
using UIMessagesLibrary;
using UIMessagesLibrary.UISpecificMessages;

namespace ATV71SketchviewCommon
{
	[Serializable]
	public class PerformActionRspExt : PerformActionRsp
	{
		public PerformActionRspExt(string panelId)
			: base(panelId)
		{
			// Result stays null until a handler assigns it.
			Result = null;
		}

		protected PerformActionRspExt(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		public object Result
		{
			get;
			set;
		}

		protected override void BuildSerializedSpecificData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("Result", Result);
			base.BuildSerializedSpecificData(info, context);
		}

		protected override void UnbuildSerializedSpecificData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Reading as Object keeps the stored runtime type, so callers must cast Result
			// themselves.
			Result = info.GetValue("Result", typeof(Object));
			base.UnbuildSerializedSpecificData(info, context);
		}
	}
}
