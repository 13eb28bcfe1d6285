using ArchitectureLayer.Services;

namespace GUIManager.UIMessenger
{
	/// <summary>
	/// Internal service "GetUIMessenger": gives the techno layer the messaging between the panels and
	/// the business presenters, as { true, messaging }.
	/// </summary>
	public class GetUIMessenger : SynchronousService
	{
		public const string ID = "GetUIMessenger";

		private readonly BusinessUIMessaging messaging;

		public GetUIMessenger(IServiceOwner owner, BusinessUIMessaging messaging)
			: base(ID, owner)
		{
			this.messaging = messaging;
		}

		protected override object[] DoExecute(params object[] arguments)
		{
			return new object[] { true, messaging };
		}
	}
}
