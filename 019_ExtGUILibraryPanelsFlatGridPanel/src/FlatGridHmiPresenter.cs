namespace ExtGUILibrary.Panels.FlatGridPanel {
	using System;
	using GUILibraryInterfaces.BaseClassContainer;
	using GUILibraryInterfaces.DataObjects.FlatGridModel;
	using GUILibraryInterfaces.UIPresenter;
	using KernelInterfaces.Techno;
	using UIMessagesLibrary.UISpecificMessages;

	/// <summary>
	/// HMI presenter of a flat grid panel: asks the business presenter for the grid's settings, rows
	/// included, with a GetFlatGridSettingsRequest.
	/// </summary>
	public class FlatGridHmiPresenter : HMIPresenter {
		public FlatGridHmiPresenter(string panelId, PanelContainer panel)
			: base(panelId, panel) {
		}

		/// <summary>
		/// Null when no answer came back or the answer holds no grid settings.
		/// </summary>
		public virtual FlatGridSetting GetGridSettings() {
			FlatGridSetting gridSetting = null;
			UiResponseMessage[] responseMessages = SendRequestsSync(new UiRequestMessage[] { new GetFlatGridSettingsRequest(panelId) });
			if (responseMessages != null && responseMessages.Length > 0) {
				GetFlatGridSettingsResponse response = responseMessages[0] as GetFlatGridSettingsResponse;
				if (response != null) {
					gridSetting = response.FlatGridSettings as FlatGridSetting;
				}
			}
			return gridSetting;
		}

		/// <summary>
		/// The grid sends only synchronous requests.
		/// </summary>
		protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages) {
			throw new NotImplementedException();
		}
	}
}
