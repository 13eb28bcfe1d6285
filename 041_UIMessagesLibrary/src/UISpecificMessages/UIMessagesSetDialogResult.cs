using System.Runtime.Serialization;

namespace UIMessagesLibrary.UISpecificMessages
{
	/// <summary>
	/// Message de rq pour positionner la réponse d'une boite de dialogue
	/// </summary>
	public class SetDialogResultRqst : UIBaseMessages.UIDtmRequestMessage
	{
		/// <summary>
		/// Résultat du dialogue
		/// </summary>
		public object[] DialogResult
		{
			// Null is allowed. The meaning of each element is left to the sender and receiver.
			get;
			set;
		}
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="panelId"></param>
        public SetDialogResultRqst(string panelId)
			: base(panelId, true)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected SetDialogResultRqst(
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
			// Key "dialogResult" must match the read below.
			info.AddValue("dialogResult", DialogResult);
		}


		/// <summary>
		/// Helps to deserialize a specific message.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
		{
			// The cast accepts null as well as an object array.
			DialogResult = (object[])info.GetValue("dialogResult", typeof(object[]));
		}
	}

	/// <summary>
	/// Acknowledgement with no payload. It is built with the same true flag as the request.
	/// </summary>
	public class SetDialogResultRsp : UIBaseMessages.UIDtmResponseMessage
	{
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="panelId"></param>
        public SetDialogResultRsp(string panelId)
			: base(panelId, true)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected SetDialogResultRsp(
			 SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
