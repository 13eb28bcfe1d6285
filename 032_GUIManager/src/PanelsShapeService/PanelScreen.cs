using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ArchitectureLayer.HMI;
using GUILibraryInterfaces.Architecture;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.Common;
using GUILibraryInterfaces.DialogBox;
using GUILibraryInterfaces.FunctionalPanel;
using GUILibraryInterfaces.LinkerWidgetToPM;
using GUILibraryInterfaces.UIPresenter;
using GUIManager.Architecture;
using GUIManager.Common;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace GUIManager.PanelsShapeService
{
	/// <summary>
	/// The screen of one panel of the views catalog. Building it creates the panel (assembly and class
	/// of the catalog), loads its business presenter and joins the panel's HMI presenter to it through
	/// the GUI manager's messaging; the panel fills the screen, and each of its referenced panel containers
	/// gets the catalog panel it names (the screen is the panel's GUI tool: the panels it asks for by id
	/// are made the same way). The screen also handles the panel's
	/// widgets: each PS property given an attribute path is linked to that attribute, both ways, and
	/// widget actions run their synchronous service. Once shown, it owns its panel: the panel's request to
	/// unload releases the screen.
	/// </summary>
	public class PanelScreen : UserScreen, IUIHandler, FunctionalPanel.IGUITool, IPanelContainerOwner
	{
		private const string _DOMAIN_ID_TAG = "{domainId}";
		private readonly GUIManagerBrick guiManagerBrick;
		private readonly string panelId;
		private PanelContainer panel;
		private HMIPresenter hmiPresenter;
		private IAKUIMessaging messaging;
		private readonly Dictionary<WidgetProperty, string> widgetProperties = new Dictionary<WidgetProperty, string>();
		private readonly List<PanelScreen> referencedScreens = new List<PanelScreen>();

		public PanelScreen(GUIManagerBrick guiManagerBrick, string panelId)
		{
			this.guiManagerBrick = guiManagerBrick;
			this.panelId = panelId;
		}

		/// <summary>
		/// Creates the panel and its presenters; called once, before the screen is shown.
		/// </summary>
		public void CreatePanel()
		{
			PanelData panelData = guiManagerBrick.GetPanelData(panelId);
			if (panelData == null)
			{
				throw new ArgumentException("GUIManager : unknown panel " + panelId);
			}
			Size = panelData.ControlSize;
			guiManagerBrick.LoadGraphicalScreen(panelId);
			panel = (PanelContainer)Tools.Reflection.Load.InstanciateByReflection(guiManagerBrick.Kernel.GetFullAbsoluteBinPath(panelData.Assembly), panelData.FullTypeName);
			panel.Size = panelData.ControlSize;
			panel.Dock = DockStyle.Fill;
			panel.SetKernel(guiManagerBrick.Kernel);
			FunctionalPanel functionalPanel = panel as FunctionalPanel;
			if (functionalPanel != null)
			{
				functionalPanel.SetGUITool(this);
			}

			messaging = guiManagerBrick.GetBusinessUiMessaging();
			hmiPresenter = panel.CreateHMIPresenter(panelId);
			hmiPresenter.sendUIRequestHandler += OnSendUIRequest;
			hmiPresenter.waitUIResponseHandler += OnWaitUIResponse;
			messaging.DtmSpecificEventOccured += OnDtmEventOccured;
			FillReferencedPanels(panel);
			SubscribeWidgets(panel);
			hmiPresenter.Initialize(widgetProperties);

			// The functional properties (kernel, GUI manager port, owner...) the business presenter got
			// before the panel existed are handed to the panel now.
			UiResponseMessage[] responses = SendRequests(new UiRequestMessage[] { new GetListFunctionnalPropertiesRqst(panelId) });
			Dictionary<string, object> functionalProperties = ((GetListFunctionnalPropertiesRsp)responses[0]).FunctionalPropertiesDico;
			if (functionalProperties != null)
			{
				foreach (KeyValuePair<string, object> functionalProperty in functionalProperties)
				{
					// A client's registration is kept as "REGISTER_CLIENT#<client>": the panel takes it under
					// the bare name, as the HMI presenter hands it on.
					string propertyName = functionalProperty.Key.Contains("REGISTER_CLIENT#") ? "REGISTER_CLIENT" : functionalProperty.Key;
					panel.ApplyProperty(propertyName, functionalProperty.Value);
				}
			}
			// The panel's catalog configuration (its <Configuration> element) comes once its kernel is known.
			panel.SetConfiguration(panelData.Configuration);
			// A dialog box gets its user data once hosted, so that a dialog sizing itself to that data
			// sizes its host.
			Controls.Add(panel);
			PSDialogBoxGeneric dialogBox = panel as PSDialogBoxGeneric;
			if (dialogBox != null)
			{
				dialogBox.SetUserData(panelData.UserData);
			}
		}

		/// <summary>
		/// Shows a dialog box panel modal and hands its result to its presenter once it is closed.
		/// </summary>
		public void ShowDialogBox()
		{
			PSDialogBoxGeneric dialogBox = (PSDialogBoxGeneric)panel;
			Controls.Remove(dialogBox);
			// The screen owns the dialog it shows, as it owns the panel it displays (a dialog that asks
			// its owner to unload it ends).
			dialogBox.PanelContainerOwner = this;
			dialogBox.BuildLayout(null);
			dialogBox.ShowDialogBox(null);
			hmiPresenter.SetInfo("DialogResult", dialogBox.Result);
			dialogBox.DestroyLayout();
			Release();
		}

		/// <summary>
		/// A dialog box's screen, released once the dialog is closed, has nothing left to build.
		/// </summary>
		protected override void BuildLayout(string context)
		{
			if (panel != null)
			{
				panel.PanelContainerOwner = this;
				panel.BuildLayout(context);
			}
		}

		/// <summary>
		/// The panel the screen shows asks to be unloaded: its container releases the screen.
		/// </summary>
		public void RequestUnload()
		{
			Unload();
		}

		protected override void DestroyLayout()
		{
			if (panel != null)
			{
				panel.DestroyLayout();
				Release();
			}
		}

		protected override bool BeforeClosing()
		{
			return panel == null || panel.BeforeClosing();
		}

		private void Release()
		{
			foreach (PanelScreen referencedScreen in referencedScreens)
			{
				referencedScreen.Release();
			}
			referencedScreens.Clear();
			hmiPresenter.Release();
			messaging.DtmSpecificEventOccured -= OnDtmEventOccured;
			panel.Unload();
			panel = null;
		}

		/// <summary>
		/// Each referenced panel container of the control tree gets the catalog panel it names.
		/// </summary>
		private void FillReferencedPanels(Control control)
		{
			ReferencedPanelContainer container = control as ReferencedPanelContainer;
			if (container != null)
			{
				GetReferencedPanel(null, container);
				return;
			}
			foreach (Control child in control.Controls)
			{
				FillReferencedPanels(child);
			}
		}

		#region IGUITool Members

		/// <summary>
		/// A panel of the catalog (null for an unknown id), created with its presenters like a screen's
		/// and released with this screen.
		/// </summary>
		public IPanelContainer GetPanel(string thePanelId)
		{
			if (guiManagerBrick.GetPanelData(thePanelId ?? string.Empty) == null)
			{
				return null;
			}
			PanelScreen panelScreen = new PanelScreen(guiManagerBrick, thePanelId);
			panelScreen.CreatePanel();
			referencedScreens.Add(panelScreen);
			return panelScreen.panel;
		}

		public void GetReferencedPanel(string uiOwner, ReferencedPanelContainer referencedPanelContainer)
		{
			if (!referencedPanelContainer.HasChild())
			{
				Control referencedPanel = (Control)GetPanel(referencedPanelContainer.PSReferencedPanelId.identifierPanel);
				if (referencedPanel != null)
				{
					referencedPanelContainer.Controls.Add(referencedPanel);
				}
			}
		}

		public void ReleaseReferencedPanel(string uiOwner, ReferencedPanelContainer referencedPanelContainer)
		{
			PanelScreen panelScreen = referencedScreens.Find(screen => screen.panel == referencedPanelContainer.ReferencedPanel);
			if (panelScreen != null)
			{
				referencedPanelContainer.Controls.Remove(panelScreen.panel);
				referencedScreens.Remove(panelScreen);
				panelScreen.Release();
			}
		}

		public void ChangePanelVisibility(string thePanelId, bool visible)
		{
			guiManagerBrick.ChangePanelVisibility(thePanelId, visible);
		}

		/// <summary>
		/// The panels this screen created are released with it.
		/// </summary>
		void FunctionalPanel.IGUITool.Unload()
		{
		}

		#endregion

		/// <summary>
		/// Subscribes to the widgets of the control tree and keeps the attribute path of each linked
		/// PS property, with the domain id in place of its tag.
		/// </summary>
		private void SubscribeWidgets(Control control)
		{
			IWidgetControl widget = control as IWidgetControl;
			if (widget != null)
			{
				widget.SetPropertiesSubscriber(this);
				foreach (KeyValuePair<string, PropertyModel> property in widget.GetAttributesPropertiesList())
				{
					if (!string.IsNullOrEmpty(property.Value.AttributeName))
					{
						widgetProperties[new WidgetProperty(widget, property.Key)] = property.Value.AttributeName.Replace(_DOMAIN_ID_TAG, guiManagerBrick.Kernel.DomainId);
					}
				}
			}
			IActionsControl actionsControl = control as IActionsControl;
			if (actionsControl != null)
			{
				actionsControl.SetActionSubscriber(this);
			}
			// A referenced panel's widgets belong to its own screen.
			if (control is ReferencedPanelContainer)
			{
				return;
			}
			foreach (Control child in control.Controls)
			{
				SubscribeWidgets(child);
			}
		}

		#region IUIHandler Members

		/// <summary>
		/// A linked widget value goes to its attribute through the business side.
		/// </summary>
		public void OnWidgetPropertyChanged(IWidgetControl widget, string propertyName)
		{
			string attributePath;
			if (widgetProperties.TryGetValue(new WidgetProperty(widget, propertyName), out attributePath))
			{
				hmiPresenter.SetPSProperty(attributePath, widget.GetPropertyValue(propertyName));
			}
		}

		public void OnWidgetAction(IActionsControl widget, string eventName, ActionProperty action)
		{
			if (action != null && !string.IsNullOrEmpty(action.SynchronousServiceId))
			{
				guiManagerBrick.Kernel.ServicesManager.ExecuteInternalService(action.SynchronousServiceId);
			}
		}

		public object GetFullAbsoluteBinPath()
		{
			return guiManagerBrick.Kernel.GetFullAbsoluteBinPath("").TrimEnd('\\', '/');
		}

		#endregion

		private UiResponseMessage[] SendRequests(UiRequestMessage[] requests)
		{
			return messaging.EndSendMessages(messaging.BeginSendMessages(requests, null, null));
		}

		private IAsyncResult OnSendUIRequest(object sender, UiRequestMessage[] requests, Delegate callback)
		{
			return messaging.BeginSendMessages(requests, callback, null);
		}

		private UiResponseMessage[] OnWaitUIResponse(object sender, IAsyncResult asyncResult)
		{
			return messaging.EndSendMessages(asyncResult);
		}

		/// <summary>
		/// The new value of an attribute is shown by every widget property linked to it.
		/// </summary>
		private void ShowLinkedValue(string attributePath, object value)
		{
			foreach (KeyValuePair<WidgetProperty, string> widgetProperty in widgetProperties)
			{
				if (widgetProperty.Value == attributePath)
				{
					widgetProperty.Key.Widget.SetPropertyValue(widgetProperty.Key.PropertyName, value);
				}
			}
		}

		/// <summary>
		/// Events for this panel, and those for every panel (no panel id), reach its HMI presenter.
		/// </summary>
		private void OnDtmEventOccured(UiEventMessage[] eventMessages)
		{
			List<UiEventMessage> panelEvents = new List<UiEventMessage>();
			foreach (UiEventMessage eventMessage in eventMessages)
			{
				if (eventMessage.PanelId == null || eventMessage.PanelId == panelId)
				{
					panelEvents.Add(eventMessage);
					NotificationLinkedPropertyChanged linkedPropertyChanged = eventMessage as NotificationLinkedPropertyChanged;
					if (linkedPropertyChanged != null)
					{
						ShowLinkedValue(linkedPropertyChanged.PropertyName, linkedPropertyChanged.PropertyValue);
					}
				}
			}
			if (panelEvents.Count > 0 && hmiPresenter != null)
			{
				hmiPresenter.SetMessagesFromExternal(panelEvents.ToArray());
			}
		}
	}
}
