using System.Collections.Generic;
using System.Runtime.Serialization;

namespace UIMessagesLibrary.UISpecificMessages
{
	/// <summary>
	/// req for getting the functional properties list
	/// </summary>
	public class GetListFunctionnalPropertiesRqst : UIBaseMessages.UIDtmRequestMessage
	{
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="panelId"></param>
		public GetListFunctionnalPropertiesRqst(string panelId)
			: base(panelId, true)
        { }
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected GetListFunctionnalPropertiesRqst(
			 SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
	
	/// <summary>
	/// rsp for getting the functional properties list
	/// </summary>
	public class GetListFunctionnalPropertiesRsp : UIBaseMessages.UIDtmResponseMessage
	{
		/// <summary>
		/// Values are untyped, so each entry must be serializable when the message crosses
		/// processes.
		/// </summary>
		Dictionary<string, object> functionalPropertiesDico;
		/// <summary>
		/// The setter replaces the whole dictionary, and null is accepted.
		/// </summary>
		public Dictionary<string, object> FunctionalPropertiesDico
		{
			get { return functionalPropertiesDico; }
			set { functionalPropertiesDico = value; }
		}
		/// <summary>
        /// Constructor
        /// </summary>
        /// <param name="panelId"></param>
		public GetListFunctionnalPropertiesRsp(string panelId)
			: base(panelId, true)
		{
			// Starts empty rather than null, so callers can add entries straight away.
			functionalPropertiesDico = new Dictionary<string, object>();
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected GetListFunctionnalPropertiesRsp(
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
			// The dictionary is packed as a single value.
			info.AddValue("FunctionalPropertiesDico", functionalPropertiesDico);
		}


		/// <summary>
		/// Helps to deserialize a specific message.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
		{
			// The cast throws if something other than this dictionary type is stored under the
			// key.
			functionalPropertiesDico = (Dictionary<string, object>) info.GetValue("FunctionalPropertiesDico", typeof(Dictionary<string, object>));
		}
	}
}
