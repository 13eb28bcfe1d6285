using System.Runtime.Serialization;

namespace UIMessagesLibrary.UISpecificMessages
{
	/// <summary>
	/// req for getting the user data
	/// </summary>
	public class GetUserDataRqst : UIBaseMessages.UIDtmRequestMessage
	{
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="panelId"></param>
        public GetUserDataRqst(string panelId)
			: base(panelId, true)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected GetUserDataRqst(
			 SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}

	/// <summary>
	/// rsp for getting the user data
	/// </summary>
	public class GetUserDataRsp : UIBaseMessages.UIDtmResponseMessage
	{
		/// <summary>
		/// UserData
		/// </summary>
		public object[] UserData
		{
			// Untyped elements. Null is allowed and round-trips as null.
			get;
			set;
		}

		/// <summary>
        /// Constructor
        /// </summary>
        /// <param name="panelId"></param>
        public GetUserDataRsp(string panelId)
			: base(panelId, true)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected GetUserDataRsp(
			SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }

		/// <summary>
		/// Helps to serialize a specific message.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
		{
			// Key "userData" is lowercase, unlike the property name.
			info.AddValue("userData", UserData);
		}


		/// <summary>
		/// Helps to deserialize a specific message.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
		{
			// The read uses the same lowercase key as the write. The cast needs an object array or
			// null.
			UserData = (object[])info.GetValue("userData", typeof(object[]));
		}
	}
}
