using GUILibraryInterfaces;
using GUILibraryInterfaces.BaseClassContainer;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using ArchitectureLayer.Architecture;
using System;
using System.Collections.Generic;
using CommonDomain.HelpManager.Architecture;
using ParametersManager.Architecture;
using GUIManager.Common;

namespace GUIManager.Architecture
{
	/// <summary>
	/// Port used to initialize the GUIManager.
	/// </summary>
	public interface IGUIManagerPort : IFunctionalPort
	{
		/// <summary>
		/// Get a reference on the IAKUIMessaging interface to the GUIManager in order to communicate with businesses.
		/// </summary>
		/// <returns>A reference on the IAKUIMessaging interface.</returns>
		IAKUIMessaging GetBusinessUiMessaging();

		/// <summary>
		/// Load the graphicalViews from the specified xmlViews Buffer.
		/// Create the corresponding set of PresentationModels, register the GUIManager for the Events sent by the PresentationModels,
		/// and store the IAKUIMessaging reference of each businessPresenters refrenced in the xmls.
		/// </summary>
		/// <param name="xmlViewsBuffer">The buffer containing the view xml.</param>
		/// <returns>True if the loading succeded, false otherwise.</returns>
		bool LoadGraphicalViews(OwnerUI uiOwner, string xmlViewsBuffer);
		
        /// <summary>
        /// Load the graphicalViews from the specified xmlViews Buffer.
        /// Create the corresponding set of PresentationModels, register the GUIManager for the Events sent by the PresentationModels,
        /// and store the IAKUIMessaging reference of each businessPresenters refrenced in the xmls.
        /// </summary>
        /// <param name="moduleId">Module ID used for loading resources.</param>
		/// <param name="uiOwner">Owner of the UI.</param>
        /// <param name="xmlViewsBufferFilePath">The xml buffer.</param>
        /// <returns>True if the loading succeded, false otherwise.</returns>
        bool LoadGraphicalViews(string moduleId, OwnerUI uiOwner, string xmlViewsBufferFilePath);
		
		/// <summary>
		/// Remove all the graphicalView, presentationModel, businessView and businessPresenter that are owned by the specified owner.
		/// </summary>
		bool UnLoadGraphicalViews(OwnerUI uiOwner);
		
		/// <summary>
		/// Return the graphical screen with the specified panelId.
		/// </summary>
		[Obsolete("No more valid to access the HMI directly from the GuiManager, see the Migration odcument for more info")]
		IPanelContainer GetGraphicalScreen(string panelId);

		/// <summary>
		/// Set the functional property of the widget specified with the given property name to the given value.
		/// </summary>
		void SetFunctionalProperty(OwnerUI ownerUI, string panelId, string propertyName, object propertyValue);
		
		/// <summary>
		/// Set the functional property of all widgets contain in the given screen with the given property name to the given value.
		/// </summary>
		void SetFunctionalProperty(string panelId, string propertyName, object propertyValue);
		
		/// <summary>
		/// Set the given functional property of all widgets contained in all screens.
		/// </summary>
		void SetFunctionalProperty(string propertyName, object propertyValue);
		
		/// <summary>
		/// Change the visibility of the specified panel i.e remove it or add it to the view.
		/// </summary>
		/// <param name="panelId">The name of the panel to modify.</param>
		void ChangePanelVisibility(string panelId, bool visible);
		
		/// <summary>
		/// Change the state of the specified panel i.e Enable it or disable it.
		/// </summary>
		/// <param name="panelId">The name of the panel to modify.</param>
		void ChangePanelEnableState(string panelId, bool enable);
		
		/// <summary>
		/// Enable or disable all panels.
		/// </summary>
		/// <param name="enable">If true then enable all otherwise disable all.</param>
		void ChangeAllPanelsState(bool enable);
		
		/// <summary>
		/// Stops further panel loading; the contract gives no way to turn it back on.
		/// </summary>
		void DisablePanelsLoading();
		
		/// <summary>
		/// Get the dialog box result.
		/// </summary>
		/// <param name="panelId">The panelId identifiying the dialog box.</param>
		/// <returns>The array computed form the panel user input.</returns>
		object[] GetDialogBoxResult(string panelId);
		
		/// <summary>
		/// Get the dialog box title.
		/// </summary>
		/// <param name="panelId">The panelId identifiying the dialog box.</param>
		/// <returns>The title as specified in the xml.</returns>
		string GetDialogBoxTitle(string panelId);
		
		/// <summary>
		/// The the panel is a  dialog box.
		/// </summary>
		/// <param name="panelId">The panelId identifiying the dialog box.</param>
		/// <returns>True if it is a dialog box, false otherwise.</returns>
		bool IsDialogBox(string panelId);
		
		/// <summary>
		/// Change the canBeClosed status of the panel specified by the panelId.
		/// </summary>
		/// <param name="panelId">The panelId identifiying the dialog box.</param>
		/// <param name="canBeClosed">True if the panel can be closed.</param>
		void ChangeCanBeClosedStatus(string panelId, bool canBeClosed);
		
		/// <summary>
		/// Get the canBeClosed status of the panel specified by the panelId.
		/// </summary>
		/// <param name="panelId">The panelId identifiying the dialog box.</param>
		/// <returns>The canBeClosed status of the panel..</returns>
		bool GetCanBeClosedStatus(string panelId);
		
		/// <summary>
		/// Sets whether a warning is shown before the panel identified by panelId is closed; it is
		/// kept apart from the canBeClosed status.
		/// </summary>
		void ChangeDisplayWarningBeforeClosingStatus(string panelId, bool displayWarningBeforeClosing);
		
		/// <summary>
		/// Reads back the value set by ChangeDisplayWarningBeforeClosingStatus for the same
		/// panelId.
		/// </summary>
		bool GetDisplayWarningBeforeClosingStatus(string panelId);
		
		/// <summary>
		/// Get the displaying dialog boxes.
		/// </summary>
		List<string> GetDialogBoxList(OwnerUI ownerUI);
		
		/// <summary>
		/// Initialize the UserData variable of the specified dialog
		/// </summary>
		/// <param name="dialogBoxId">The dialogBoxId identifiying the dialog box.</param>
		/// <param name="userData">The value for the UserData field of the dialog</param>
		void SetUserDataToDialogBox(string dialogBoxId, object[] userData);
		
		/// <summary>
		/// Execute command within the Windows thread's.
		/// Allow Windows announces on PresentationServer.
		/// </summary>
		[Obsolete("No more valid to access the HMI in DTM business, This method will be removed in future release")]
		bool InvokeRequired{get;}
		
		/// <summary>
		/// Execute command within the Windows thread's.
		/// Allow Windows announces on PresentationServer.
		/// </summary>
		/// <param name="method">Method is synchronously call by windows thread.</param>
		[Obsolete("No more valid to access the HMI in DTM business, This method will be removed in future release")]
		object Invoke(System.Delegate method);
		
		/// <summary>
		/// Execute command within the Windows thread's.
		/// Allow Windows announces on PresentationServer.
		/// </summary>
		/// <param name="method">Method is synchronously call by windows thread.</param>
		/// <param name="args">arguments send to the method.</param>
		[Obsolete("No more valid to access the HMI in DTM business, This method will be removed in future release")]
		object Invoke(System.Delegate method,params object[] args);

		/// <summary>
		/// Returns the panel data kept for panelId; what comes back for an unknown panelId depends
		/// on the implementation.
		/// </summary>
		PanelData GetPanelData(string panelId);
		
		/// <summary>
		/// Returns help data for a device; IGUIManager.GetHelpData describes it as a title and a
		/// link, in that order.
		/// </summary>
		object[] GetHelpData(string deviceID);
		
		/// <summary>
		/// Sets the help manager port used to answer help requests; the help calls rely on it being
		/// set first.
		/// </summary>
		void SetHelpManagerPort(IHelpManagerPort helpManagerPort);
		
		
		/// <summary>
		/// Sets the ParameterManager interface that is used to manage extra data (e.g. PanelViewType)
		/// This data is necessary to GUImanager but it is not included in the xml structure
		/// </summary>
		/// <param name="extraDataPM">the ParameterManager object that hold this extra data</param>
		void SetExtraDataParametersManager(IParametersManagerPort extraDataPM);
		
	}
}
