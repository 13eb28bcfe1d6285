using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace UIMessagesLibrary.UISpecificMessages
{
	/// <summary>
	/// req sent by a panel to initialize its business presenter, with the names of its screen properties
	/// </summary>
	[Serializable]
	public class InitializePresenterRqst : UIBaseMessages.UIDtmRequestMessage
	{
		public List<string> listPSPropertiesAttribute;

		public InitializePresenterRqst(string panelId)
			: base(panelId, true)
		{
			listPSPropertiesAttribute = new List<string>();
		}

		protected InitializePresenterRqst(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }

		protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("listPSPropertiesAttribute", listPSPropertiesAttribute);
		}

		protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
		{
			listPSPropertiesAttribute = (List<string>)info.GetValue("listPSPropertiesAttribute", typeof(List<string>));
		}
	}

	/// <summary>
	/// rsp of the presenter initialization
	/// </summary>
	[Serializable]
	public class InitializePresenterRsp : UIBaseMessages.UIDtmResponseMessage
	{
		public bool Success { get; set; }

		public InitializePresenterRsp(string panelId)
			: base(panelId, true)
		{ }

		protected InitializePresenterRsp(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }

		protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Success", Success);
		}

		protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
		{
			Success = info.GetBoolean("Success");
		}
	}

	/// <summary>
	/// req sent by a panel to release its business presenter
	/// </summary>
	[Serializable]
	public class ReleasePresenterRqst : UIBaseMessages.UIDtmRequestMessage
	{
		public ReleasePresenterRqst(string panelId)
			: base(panelId, true)
		{ }

		protected ReleasePresenterRqst(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}

	/// <summary>
	/// rsp of the presenter release
	/// </summary>
	[Serializable]
	public class ReleasePresenterRsp : UIBaseMessages.UIDtmResponseMessage
	{
		public bool success;

		public ReleasePresenterRsp(string panelId)
			: base(panelId, true)
		{ }

		protected ReleasePresenterRsp(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }

		protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("success", success);
		}

		protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
		{
			success = info.GetBoolean("success");
		}
	}

	/// <summary>
	/// req sent by a panel when one of its screen properties changes, so that the linked attribute follows
	/// </summary>
	[Serializable]
	public class SetPSPropertyRqst : UIBaseMessages.UIDtmRequestMessage
	{
		public string PropertyName { get; set; }

		public object PropertyValue { get; set; }

		public SetPSPropertyRqst(string panelId)
			: base(panelId, true)
		{ }

		protected SetPSPropertyRqst(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }

		protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("PropertyName", PropertyName);
			info.AddValue("PropertyValue", PropertyValue);
		}

		protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
		{
			PropertyName = info.GetString("PropertyName");
			PropertyValue = info.GetValue("PropertyValue", typeof(object));
		}
	}

	/// <summary>
	/// rsp of a screen property change
	/// </summary>
	[Serializable]
	public class SetPSPropertyRsp : UIBaseMessages.UIDtmResponseMessage
	{
		public bool Success { get; set; }

		public SetPSPropertyRsp(string panelId)
			: base(panelId, true)
		{ }

		protected SetPSPropertyRsp(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }

		protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Success", Success);
		}

		protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
		{
			Success = info.GetBoolean("Success");
		}
	}

	/// <summary>
	/// req for registering a view of a panel
	/// </summary>
	[Serializable]
	public class RegisterViewRqst : UIBaseMessages.UIDtmRequestMessage
	{
		public RegisterViewRqst(string panelId)
			: base(panelId, true)
		{ }

		protected RegisterViewRqst(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}

	/// <summary>
	/// req for unregistering a view of a panel
	/// </summary>
	[Serializable]
	public class UnRegisterViewRqst : UIBaseMessages.UIDtmRequestMessage
	{
		public UnRegisterViewRqst(string panelId)
			: base(panelId, true)
		{ }

		protected UnRegisterViewRqst(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}

	/// <summary>
	/// req for running a widget action synchronously
	/// </summary>
	[Serializable]
	public class ExecuteSyncActionRqst : UIBaseMessages.UIDtmRequestMessage
	{
		public ExecuteSyncActionRqst(string panelId)
			: base(panelId, true)
		{ }

		protected ExecuteSyncActionRqst(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}

	/// <summary>
	/// event sent to a panel when an attribute linked to one of its properties has changed
	/// </summary>
	[Serializable]
	public class NotificationLinkedPropertyChanged : UIBaseMessages.UIDtmEventMessage
	{
		public string PropertyName { get; set; }

		public object PropertyValue { get; set; }

		public NotificationLinkedPropertyChanged(string panelId)
			: base(panelId)
		{ }

		protected NotificationLinkedPropertyChanged(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }

		protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("PropertyName", PropertyName);
			info.AddValue("PropertyValue", PropertyValue);
		}

		protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
		{
			PropertyName = info.GetString("PropertyName");
			PropertyValue = info.GetValue("PropertyValue", typeof(object));
		}
	}
}
