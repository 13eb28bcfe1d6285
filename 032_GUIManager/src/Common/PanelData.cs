using System;
using System.Collections.Generic;
using System.Drawing;
using KernelInterfaces.Techno;
using GUILibraryInterfaces.UIPresenter;
using ArchitectureLayer.Architecture;
using GUIManager.Manager;
using Linker;

namespace GUIManager.Common
{
	/// <summary>
	/// This class contains all the data that GUI Manager must store after an panel Load request
	/// </summary>
	public class PanelData : ILinkerOwner
	{
		/// <summary>
		/// Marker ids for panels reached by reference rather than loaded by their own id.
		/// </summary>
		public const string VIRTUAL_REFERENCED_ROOT_PANEL = "VIRTUAL_REFERENCED_ROOT_PANEL";
		public const string VIRTUAL_CHILD_REFERENCED_PANEL = "VIRTUAL_CHILD_REFERENCED_PANEL";
		
		#region Internal fields
		bool isMultiProcSupporterd;
		string ownerUIModule;
		string id;
		string hmiAssembly;
		string presenterAssembly;
		readonly string presenterFullNameType;

		/// <summary>
		/// Presenter instance if it exists
		/// </summary>
		IBusinessPresenter presenter;
		
		/// <summary>
		/// Users using this panel instance
		/// </summary>
		List<string> usersList;

        /// <summary>
        /// original Panel to clone before instanciate the donw panel
        /// </summary>
        PanelData originalPanel;

		/// <summary>
		/// instance of the linker associated to this panel data
		/// </summary>
		Linker.ILinker linker;
		
		/// <summary>
		/// used to access to UIMsg
		/// </summary>
		GUIManager.Manager.IGUIEventManager guiManager;
		
		IKernel kernel;
		
		bool isInstanceUsed;
		
		string hmiFullType;
		string presenterFullType;
		string configurationData;

		/// <summary>
		/// contrainer of functionnal properties
		/// </summary>
		Dictionary<string, List<FunctionalProperty>> functionnalPropertiesList;
		
		object[] userData;
		
		/// <summary>
		/// the idle control size before maximize
		/// </summary>
		Size controlSize;

		/// <summary>
		/// ID of the help to display for this panel (for help manager)
		/// </summary>
		string helpContext;
		#endregion	
		
		#region Getters / Setters
		/// <summary>
		/// UsersListCount getter
		/// </summary>
		public int UsersListCount
		{
			// Counts entries, not distinct users, because the same owner and panel pair may be
			// added more than once.
			get { return usersList.Count; }
		}
				
		/// <summary>
		/// Add a user to the users list
		/// </summary>
		public void AddUser( string uiOwner, string panelId)
		{
			// Each user is stored as "owner|panelId", so RemoveUser must build the same string;
			// adding the same pair twice stores two entries and one Remove takes out only one.
			usersList.Add( uiOwner +"|"+panelId);		
		}
		
		/// <summary>
		/// Remove a user to the users list
		/// </summary>
		public bool RemoveUser( string uiOwner, string panelId)
		{	
			// Removes only the first matching entry and returns false when the pair was never
			// added.
			return usersList.Remove( uiOwner +"|"+panelId);
		}
		
		/// <summary>
		/// check if the panel instance is used or not
		/// </summary>
		public bool InstanceIsUsed
		{
			get{ return this.isInstanceUsed; }
			set{ this.isInstanceUsed = value; }
		}
						
		public Dictionary<string, List<FunctionalProperty>> GetFunctionnalProperties()
		{
			return functionnalPropertiesList;
		}
		#endregion
		
		public PanelData( IKernel theKernel,
		                  string ownerModule, string panelId, bool multiProcSupported,
		                  string hmiAssemblyName, string hmiFullNameType,
		                  string presenterAssemblyName, string presenterFullNameType,
		                  bool dialogBox, string configuration, 
						  PanelData originalPanelUseToClone,
									IGUIEventManager uiManager,
		                  Size controlSize, string helpContext)
		{
			this.kernel = theKernel;
			this.ownerUIModule = ownerModule;
			this.id = panelId;
			this.isMultiProcSupporterd = multiProcSupported;
			this.hmiAssembly = hmiAssemblyName;
			this.hmiFullType = hmiFullNameType;
			this.presenterAssembly = presenterAssemblyName;
			this.presenterFullType = presenterFullNameType;
			// The type name is kept in two fields; PresenterFullTypeName reads only the readonly
			// copy.
			this.presenterFullNameType = presenterFullNameType;
			this.configurationData = configuration;
			this.usersList = new List<string>();
			this.IsDialogBox = dialogBox;
			this.originalPanel = originalPanelUseToClone;
			// A new panel starts unlinked, enabled and with no linker; Visible, CanBeClosed and
			// DisplayWarningBeforeClosing start false.
			this.IsLinked = false;
			this.linker = null;
			this.guiManager = uiManager;
			this.functionnalPropertiesList = new Dictionary<string, List<FunctionalProperty>>();
			this.IsEnabled = true;
			this.controlSize = controlSize;
			this.helpContext = helpContext;
		}
		
		/// <summary>
		/// Remove all references of the panel data
		/// </summary>
		public void Release()
		{
			if (linker != null)
			{
				// Unload runs before the reference is cleared so the linker can detach from the
				// model while it is still reachable.
				linker.Unload();
				linker = null;
			}
			
			this.userData = null;
			this.functionnalPropertiesList.Clear();
			
			// Unsubscribe synchronous and asynchronous business event discoveries
			if (presenter != null && guiManager != null)
			{		
				presenter.BusinessEventOccured -= guiManager.OnBusinessEventOccured;
				presenter.SynchroBusinessEventOccured -= guiManager.OnBusinessEventOccured;
			}
		}
		
		/// <summary>
		/// return true if the panel is a dialog box
		/// </summary>
		public bool IsDialogBox
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the presenter.
		/// </summary>
		/// <remarks>
		/// You can not get the widget because the widget will be incomplete as
		/// UserControl, Panel, DialogBox are used without shape
		/// You have to manage them by their presenter
		/// </remarks>
		public IBusinessPresenter Presenter
		{
			get { return this.presenter; }
			set{ this.presenter = value; }
		}
		
		/// <summary>
		/// Requires presenter and guiManager to be set; calling twice subscribes twice and each
		/// event is then handled twice.
		/// </summary>
		public void SubscribePresenter()
		{
			// Subscribe synchronous business event discoveries
			presenter.BusinessEventOccured += guiManager.OnBusinessEventOccured;
			// Subscribe asynchronous business event discoveries
			presenter.SynchroBusinessEventOccured += guiManager.OnBusinessEventOccured;			
		}
		
		/// <summary>
		/// Gets the Presenter's Multiproc support
		/// </summary>
		public bool MultiProcSupported
		{
			get { return isMultiProcSupporterd; }
		}
		
		/// <summary>
		/// Gets the Presenter's Owner UI module
		/// </summary>
		public string OwnerUIModule
		{
			get { return ownerUIModule; }
		}

		/// <summary>
		/// Gets the Presenter's identifier
		/// </summary>
		public string Id
		{
			get { return id; }
		}
		
		/// <summary>
		/// Gets the Widget's assembly: name of the assembly which contains the type of this widget
		/// </summary>
		public string Assembly
		{
			get { return this.hmiAssembly; }
		}
		
		/// <summary>
		/// Gets the Widget's typename: the hmi data type, including namespace info.
		/// </summary>
		public string FullTypeName
		{
			get { return this.hmiFullType; }
		}
		
		/// <summary>
		/// Gets the Presenter's assembly: name of the assembly which contains the type of this presenter
		/// </summary>
		public string PresenterAssembly
		{
			get { return this.presenterAssembly; }
		}
		
		/// <summary>
		/// Gets the Presenter's typename: the hmi data type, including namespace info.
		/// </summary>
		public string PresenterFullTypeName
		{
			get { return this.presenterFullNameType; }
		}
		
		/// <summary>
		/// Configuration
		/// </summary>
		public string Configuration
		{
			get { return this.configurationData; }
		}

		/// <summary>
		/// contains the data of the panel used as an user data
		/// </summary>
        public object[] UserData
		{
			get{ return userData; }
			set{ userData = value; }
		}

        /// <summary>
        /// original Panel to clone before instanciate the donw panel
        /// </summary>
        public PanelData OriginalPanel
        {
            get { return originalPanel; }
        }

		/// <summary>
		/// boolean used to know if the data stored concern a panel loaded
		///  by command AK_ShowPanel
		/// if true then the panel was loaded by the GUI Manager itself 
		/// </summary>
		public bool IsLinked
		{
			get;
			set;
		}

		/// <summary>
		/// IsEnabled getter / setter
		/// defines whether this panel is enable or not
		/// </summary>
		public bool IsEnabled
		{
			get;
			set;
		}
		
		/// <summary>
		/// the size of the limit control
		/// </summary>
		public Size ControlSize
		{
			get{ return this.controlSize; }
		}

		/// <summary>
		/// ID of the help to display for this panel
		/// </summary>
		public string HelpContext
		{
			get { return this.helpContext; }
		}

		/// <summary>
		/// register a data linked to a widget
		/// </summary>
		/// <param name="widgetProperty">widget property</param>
		/// <param name="attributePath">data path</param>
		public void CreateWidgetPropertyLink(string widgetProperty, string attributePath)
		{
			// The linker is created lazily on the first link, so panels without links never hold
			// one and Release has nothing to unload.
			if(linker == null)
			{
				linker = new Linker.Linker(this, kernel);
			}
			
			linker.RegisterLink(widgetProperty, attributePath);
		}

		/// <summary>
		/// set the new value of the widget property to the linked data
		/// </summary>
		/// <param name="propertyName">widget property name</param>
		/// <param name="propertyValue">the new value as an objet</param>
		public void WidgetPropertyChanged(string propertyName, object propertyValue)
		{			
			try
			{
				// Without any registered link the change is silently ignored.
				if(linker != null)
				{		
					linker.ChangeModelData(propertyName, propertyValue);
				}
			}
			catch(Exception e)
			{
				// The original exception is not kept as inner exception; only its message survives
				// in the new text.
				throw new Exception("Error while affectation of the property :  widgetProperty %1 => %2".Replace("%1", propertyName).Replace("%2", e.Message));
			}
		}
		
		/// <summary>
		/// set the new value in the widget property from the linked data
		/// </summary>
		/// <param name="objectId">the id of the object to change</param>
		/// <param name="newValue">the new value as an object</param>
		public void NotificationLinkedDataHasChanged(object objectId, object newValue)
		{
			// Only string ids are handled, since a link is keyed by the widget property name;
			// other ids are ignored.
			if(objectId is string)
			{
				string propertyName = (string)objectId;
				try
				{
					this.presenter.SetPropertyValue(Id, propertyName, newValue);
					this.presenter.NotificationLinkedDataHasChanged(propertyName, newValue);
				}
				catch(Exception e)
				{
                    throw new Exception("Error while affectation of the property :  widgetProperty %1 => %2".Replace("%1", propertyName).Replace("%2", e.Message));
				}
			}
		}
		
		/// <summary>
		/// store a functionnal property when the property must be received before the panel is loaded
        /// this method just store the property, What is important is that you call SetFunctionnalProperty
        /// after the panel is loaded
		/// </summary>
		/// <param name="functionalProperty"> a functionnal property</param>
		public void StoreFunctionnalProperty(FunctionalProperty functionalProperty)
		{
			//specific instruction for Unregister_Client
			if (functionalProperty.Name.Contains("UNREGISTER_CLIENT#"))
			{
				// An unregister request is not queued; it turns its name into the matching
				// REGISTER_CLIENT key and drops any queued registration under that key, so a later
				// load does not register a client that has already left.
				string prop = functionalProperty.Name.Replace("UNREGISTER_CLIENT", "REGISTER_CLIENT");
				// The caller's property object is renamed in place, so the caller sees the
				// REGISTER_CLIENT name after this returns.
				functionalProperty.Name = prop;
				if (functionnalPropertiesList.ContainsKey(prop))
					functionnalPropertiesList.Remove(prop);
				return;
			}
			else if ("HideColumn".Equals(functionalProperty.Name)) // because Hide column alone doesn't work -> implying 
			{													  // a refresh issue
				// Hiding a column clears any queued ShowColumn and SetColumnHeader entries, and
				// HideColumn itself is never queued.
				if (functionnalPropertiesList.ContainsKey("ShowColumn"))
				{
					functionnalPropertiesList.Remove("ShowColumn");
				}
				if (functionnalPropertiesList.ContainsKey("SetColumnHeader"))
				{
					functionnalPropertiesList.Remove("SetColumnHeader");
				}
				return;
			}
			// Properties are grouped by name and kept in arrival order, so repeated values for one
			// name all replay rather than the last one winning.
			if(!functionnalPropertiesList.ContainsKey(functionalProperty.Name))
			{
				functionnalPropertiesList.Add(functionalProperty.Name, new List<FunctionalProperty>());
			}
			functionnalPropertiesList[functionalProperty.Name].Add(functionalProperty);
		}
		
		/// <summary>
		/// set a list of functionnal properties
		/// </summary>
		public void SetFunctionnalProperty(List<FunctionalProperty> propertyList)
		{
			// Applied in list order, so later entries for the same name override earlier ones on
			// the presenter.
			foreach(FunctionalProperty functionalProperty in propertyList)
			{
				SetFunctionnalProperty(functionalProperty);
			}
		}

		/// <summary>
		/// set a functionnal property
		/// </summary>
		public void SetFunctionnalProperty(FunctionalProperty property)
		{
			// With no presenter yet the property is dropped, not queued; callers must use
			// StoreFunctionnalProperty before the panel loads.
			if(presenter != null)
			{
				ApplyProperty(property.Name, property.Value);
			}			
		}
		
		/// <summary>
		/// apply a property value to the presenter of this panel
		/// </summary>
		/// <param name="propertyName">the name of the property</param>
		/// <param name="propertyValue">the new value as an object</param>
		void ApplyProperty(string propertyName, object propertyValue)
		{
            this.presenter.ApplyProperty(this.Id, propertyName, propertyValue);
		}
		
		/// <summary>
		/// Visible getter / setter
		/// </summary>
		public bool Visible
		{
			get;
			set;
		}
		
		/// <summary>
		/// CanBeClosed getter / setter
		/// </summary>
		public bool CanBeClosed
		{
			get;
			set;
		}
		
		/// <summary>
		/// DisplayWarningBeforeClosing getter / setter
		/// </summary>
		public bool DisplayWarningBeforeClosing
		{
			get;
			set;
		}
	}
}
