using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace GUIManager.Manager
{
	/// <summary>
	/// Handles requests from the business presenters; each request returns a UiResponseMessage.
	/// </summary>
	public interface IGUIManager
	{
		/// <summary>
		/// Raised to push business events to subscribers as a batch of messages.
		/// </summary>
		event DtmEventOccuredEventHandler DtmEventOccured;
		/// <summary>
		/// Registering a view and releasing its presenter each have a matching call for the reverse
		/// step.
		/// </summary>
		UiResponseMessage RegisterView(RegisterViewRqst request);
		UiResponseMessage UnRegisterView(UnRegisterViewRqst request);
		/// <summary>
		/// The name is spelled this way in the contract, so implementers and callers must keep the
		/// same spelling.
		/// </summary>
		UiResponseMessage InitilaizeBusinessPresenter(InitializePresenterRqst request);
		UiResponseMessage ReleaseBusinessPresenter(ReleasePresenterRqst request );
		/// <summary>
		/// Sets a property value on the presentation side from a business request.
		/// </summary>
		UiResponseMessage SetPSPropertyValue(SetPSPropertyRqst request);
		/// <summary>
		/// Runs a widget action and gives its outcome in the returned response.
		/// </summary>
		UiResponseMessage ExecuteSyncWidgetAction(ExecuteSyncActionRqst request);
		/// <summary>
		/// Give ability to request state and some behaviors of widgets.
		/// </summary>
		UiResponseMessage ExecuteAsyncWidgetAction(OnExecuteAsyncActionRqst request);
		/// <summary>
		/// The name is spelled this way in the contract, so implementers and callers must keep the
		/// same spelling.
		/// </summary>
		UiResponseMessage GetFunctionnalProperties(GetListFunctionnalPropertiesRqst request);
		/// <summary>
		/// Reads back user data, such as the data given to a dialog box through
		/// SetUserDataToDialogBox.
		/// </summary>
		UiResponseMessage GetUserData(GetUserDataRqst request);
		
		/// <summary>
		/// Method used by business in order to retrieve some help data (URI and title) in relation with a given deviceID
		/// </summary>
		/// <param name="request">Contains a deviceID used to retrieve these datas</param>
		/// <returns>Two string representing respectively a title and a link to a web site</returns>
		UiResponseMessage GetHelpData(UiRequestMessage request);
		
		/// <summary>
		/// Method used by business in order to retrieve a boolean indicating if the help exists or not
		/// </summary>
		/// <param name="request">Contains a help context used to retrieve this boolean</param>
		/// <returns>One boolean representing the existence of the help</returns>
		UiResponseMessage GetShowHelpData(UiRequestMessage request);
		
		/// <summary>
		/// Method used to retrieve something stored in the aggregated ParameterManager
		/// </summary>
		/// <param name="request">Contains a string representing the parameter path</param>
		/// <returns>The object stored at this parameter path</returns>
		UiResponseMessage GetFromExtraDataPM(UiRequestMessage request);
		
		/// <summary>
		/// Method used to get the help contextId of the specified panelId
		/// </summary>
		/// <param name="request">Contains the panelId</param>
		/// <returns>The help contextId</returns>
		UiResponseMessage GetHelpContextByPanelId(UiRequestMessage request);
		
		/// <summary>
		/// Stores the result of a dialog box, which GetDialogBoxResult can then read back.
		/// </summary>
		UiResponseMessage SetDialogResult(SetDialogResultRqst request);
		
		/// <summary>
		/// Forwards a request to a business presenter and returns that presenter's response.
		/// </summary>
		UiResponseMessage SendRequestsToBusinessPresenter(UiRequestMessage request);
	}
}
