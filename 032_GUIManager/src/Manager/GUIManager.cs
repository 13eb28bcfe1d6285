/*
 * Routes panel requests to business presenters and business events back to the panels.
 * BusinessUIMessaging passes each request to TreatRequest, which finds the panel by id in the
 * shared panels collection. TreatRequest handles presenter initialisation, release, PS property
 * setting and the functional-properties query itself, and hands every other request to that
 * panel's presenter. Business events entering through either OnBusinessEventOccured overload are
 * raised as DtmEventOccured, which BusinessUIMessaging relays to each PanelScreen. A panel must be
 * in the collection before a request names it.
 */
using System;
using GUIManager.Architecture;
using GUIManager.Common;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace GUIManager.Manager
{
	/// <summary>
	/// Joins the panels and their business presenters: it holds the panels collection, answers the
	/// requests the panels send and passes the presenters' events on to the panels.
	/// </summary>
	public class GUIManager : IGUIEventManager
	{
		private readonly GUIManagerBrick guiManagerBrick;
		/// <summary>
		/// Filled through GetPanelsCollection; TreatRequest looks panels up by id alone, whatever
		/// their owner.
		/// </summary>
		private readonly DictionnaryPanels panelsCollection = new DictionnaryPanels();
		private bool showHelp;

		/// <summary>
		/// Raised with the business events, for the panels.
		/// </summary>
		public event DtmEventOccuredEventHandler DtmEventOccured;

		public GUIManager(GUIManagerBrick guiManagerBrick)
		{
			this.guiManagerBrick = guiManagerBrick;
		}

		public DictionnaryPanels GetPanelsCollection()
		{
			return panelsCollection;
		}

		public void SetShowHelp(bool showHelp)
		{
			this.showHelp = showHelp;
		}

		#region IGUIEventManager Members

		public void OnBusinessEventOccured(UiEventMessage[] eventMessages)
		{
			// With no subscriber the event is null and the events go nowhere; BusinessUIMessaging
			// subscribes in its constructor.
			if (DtmEventOccured != null)
			{
				DtmEventOccured(eventMessages);
			}
		}

		public void OnBusinessEventOccured(UiEventMessage[] eventMessages, bool asynchronousCall)
		{
			OnBusinessEventOccured(eventMessages);
		}

		#endregion

		/// <summary>
		/// Answers one request of a panel. The presenter's life cycle and the screen properties are
		/// handled here; every other request goes to the panel's business presenter.
		/// </summary>
		public UiResponseMessage TreatRequest(UiRequestMessage request)
		{
			PanelData panelData = panelsCollection.GetPanelData(request.PanelId);
			if (panelData == null)
			{
				// Thrown inside BusinessUIMessaging.TreatRequests, this is caught there and thrown
				// again, wrapped, from EndSendMessages.
				throw new ArgumentException("GUIManager : unknown panel " + request.PanelId);
			}

			UiResponseMessage response;
			if (request is InitializePresenterRqst)
			{
				// The presenter is loaded and subscribed before panelData.Presenter is read below;
				// empty attribute paths are skipped, and each other path is linked under its own
				// name.
				guiManagerBrick.LoadPresenter_Internal(panelData);
				panelData.SubscribePresenter();
				foreach (string attributePath in ((InitializePresenterRqst)request).listPSPropertiesAttribute)
				{
					if (!string.IsNullOrEmpty(attributePath))
					{
						panelData.CreateWidgetPropertyLink(attributePath, attributePath);
					}
				}
				InitializePresenterRsp initializeResponse = new InitializePresenterRsp(request.PanelId);
				initializeResponse.Success = panelData.Presenter.InitializePresenter(request.PanelId);
				response = initializeResponse;
			}
			else if (request is ReleasePresenterRqst)
			{
				ReleasePresenterRsp releaseResponse = new ReleasePresenterRsp(request.PanelId);
				// With no presenter, the || short-circuit skips ReleasePresenter and the release
				// counts as a success; panelData.Release runs in both cases.
				releaseResponse.success = panelData.Presenter == null || panelData.Presenter.ReleasePresenter();
				panelData.Release();
				response = releaseResponse;
			}
			else if (request is SetPSPropertyRqst)
			{
				SetPSPropertyRqst setPropertyRequest = (SetPSPropertyRqst)request;
				panelData.WidgetPropertyChanged(setPropertyRequest.PropertyName, setPropertyRequest.PropertyValue);
				SetPSPropertyRsp setPropertyResponse = new SetPSPropertyRsp(request.PanelId);
				// Success is set without a check; a failure in WidgetPropertyChanged comes out as
				// an exception instead.
				setPropertyResponse.Success = true;
				response = setPropertyResponse;
			}
			else if (request is GetListFunctionnalPropertiesRqst)
			{
				GetListFunctionnalPropertiesRsp propertiesResponse = new GetListFunctionnalPropertiesRsp(request.PanelId);
				propertiesResponse.FunctionalPropertiesDico = panelData.Presenter.GetFunctionnalProperties();
				// A null dictionary from a BusinessPresenter falls back to its property values;
				// from any other presenter it stays null, and PanelScreen.CreatePanel then applies
				// no properties.
				if (propertiesResponse.FunctionalPropertiesDico == null && panelData.Presenter is BusinessPresenter)
				{
					propertiesResponse.FunctionalPropertiesDico = ((BusinessPresenter)panelData.Presenter).GetPropertiesValues();
				}
				response = propertiesResponse;
			}
			else
			{
				response = panelData.Presenter.TreatCurrentRequest(request);
			}
			return response;
		}
	}
}
