using System;
using System.Runtime.Serialization;

namespace UIMessagesLibrary.UISpecificMessages
{
	/// <summary>
	/// req asking the business presenter to perform an action, identified by its id, with its arguments
	/// </summary>
	[Serializable]
	public class PerformActionRqst : UIBaseMessages.UIDtmRequestMessage
	{
		public string ActionId { get; set; }

		/// <summary>
		/// Untyped; each action casts it to what it expects.
		/// </summary>
		public object Arguments { get; set; }

		public PerformActionRqst(string panelId)
			: base(panelId, true)
		{ }

		protected PerformActionRqst(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }

		protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("ActionId", ActionId);
			info.AddValue("Arguments", Arguments);
		}

		protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
		{
			ActionId = info.GetString("ActionId");
			Arguments = info.GetValue("Arguments", typeof(object));
		}
	}

	/// <summary>
	/// rsp of an action: the action id and whether it succeeded
	/// </summary>
	[Serializable]
	public class PerformActionRsp : UIBaseMessages.UIDtmResponseMessage
	{
		public string ActionId { get; set; }

		public bool Success { get; set; }

		public PerformActionRsp(string panelId)
			: base(panelId, true)
		{ }

		protected PerformActionRsp(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }

		protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("ActionId", ActionId);
			info.AddValue("Success", Success);
		}

		protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
		{
			ActionId = info.GetString("ActionId");
			Success = info.GetBoolean("Success");
		}
	}
}
