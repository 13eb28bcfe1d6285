/*
 * Hosts tab pages that several owners contribute to one Windows Forms TabControl. Each page wraps
 * a referenced panel, and its title and optional bitmap come from attributes resolved through
 * per-owner attribute providers. Owners add providers and pages in three ways: by direct calls, by
 * GUI property names routed through ApplyProperty and SetPropertyValue, or by synchronous services
 * that are registered once a kernel is known and that marshal their work onto the UI thread. Tab
 * descriptors are kept per owner in tabPageOwnersData, but their TabPage objects enter the
 * TabControl only once the control is ready (after handle creation plus a layout or invalidation,
 * or after BuildLayout). At that point all used descriptors are added in one batch, sorted by tab
 * order if any page has one. Selecting a tab builds its referenced panel the first time and writes
 * the tab id to an active-tab attribute found in an environment model.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using DeviceViewSynchronizationStatusPanel;

using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;

using GUILibraryInterfaces.BaseClassContainer;
using static GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.DialogBox;

using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;

using Tools.Xml;

namespace DeviceView.TabsPanel
{
	/// <summary>
	/// The TabsPanel.
	/// </summary>
	public class TabsPanel : GUILibraryInterfaces.FunctionalPanel.FunctionalPanel, IServiceOwner
	{
		#region Constant fields
		/// <summary>
		/// Bundled registration property names; they are the only names IsPropertySupported reports
		/// as supported, and ApplyProperty unpacks them into several SetPropertyValue calls.
		/// </summary>
		const string _REGISTER_CLIENT = "REGISTER_CLIENT";
		const string _UNREGISTER_CLIENT = "UNREGISTER_CLIENT";
		/// <summary>
		/// Relative schema path, resolved against the kernel's data directory in
		/// AddTabPagesFromBuffer; the XML buffer is validated against it while it is read.
		/// </summary>
		const string _TabPagelistSchemaPath =
			@".\data\Schemas\DtmFmk\DeviceDomain\DeviceView\TabsPanel\DD.DeviceView.TabsPanel.TabPageDescriptionListSchema.xsd";
		/// <summary>
		/// Attribute names read from the TabPageDescriptionList root and from each
		/// TabPageDescription child of the tab page list buffer.
		/// </summary>
		const string _DefaultActivatedTabPageXmlAttributeName = "defaultActivatedTabPageIdReference";
		const string _TabPageDescritionListXmlNodeName = "TabPageDescriptionList";
		const string _TabPageDescritionXmlNodeName = "TabPageDescription";
		const string _TabPageIdXmlAttributeName = "tabPageId";
		const string _TitleAttributeFullPathXmlAttributeName = "titleAttributeFullPath";
		const string _BitmapAttributeFullPathAttributeName = "bitmapAttributeFullPath";
		const string _PanelIdXmlAttributeName = "panelId";
		const string _TabOrdreXmlAttributeName = "tabOrder";
		const string _VisibleXmlAttributeName = "visible";
		const string _HelpContextXmlAttributeName = "helpContext";
		/// <summary>public identifier for setting the owner Id via GUIproperty system. </summary>
		public const string _PropertyOwnerIdGuiPropertyId = "PROPERTY_OWNER_ID";
		/// <summary>public identifier for adding an AttributeProvider via GUIproperty system. </summary>
		public const string _AddAttributeProviderGuiPropertyId = "ATTRIBUTE_PROVIDER_TO_ADD";
		/// <summary>public identifier for removing an AttributeProvider via GUIproperty system. </summary>
		public const string _RemoveAttributeProviderGuiPropertyId = "ATTRIBUTE_PROVIDER_TO_REMOVE";
		/// <summary>public identifier for removing all AttributeProvider of an owner via GUIproperty system. </summary>
		public const string _RemoveAttributeProviderOwnerGuiPropertyId = "OWNER_ID_ATTRIBUTE_PROVIDERS_TO_REMOVE";
		/// <summary>public identifier for adding tab pages via GUIproperty system. </summary>
		public const string _AddTabPageListGuiPropertyId = "TAB_PAGE_LIST_BUFFER_TO_ADD";
		/// <summary>public identifier for removing tab pages of a given owner via GUIproperty system. </summary>
		public const string _RemoveOwnerIdGuiPropertyId = "OWNER_ID_TAB_PAGES_TO_REMOVE";
		/// <summary>public identifier for the kernel parameter via GUIproperty system. </summary>
		public const string _KernelGuiPropertyId = "KERNEL";

		/// <summary>
		/// Function and parameter names that fill the {1} and {2} slots of the message templates
		/// below.
		/// </summary>
		const string _FunctionNameAddAttributeProvider = "AddAttributeProvider";
		const string _FunctionNameRemoveAttributeProvider = "RemoveAttributeProvider";
		const string _FunctionNameRemoveAttributeProviderOwner = "RemoveAttributeProviderOwner";
		const string _FunctionNameAddTabPage = "AddTabPage";
		const string _FunctionNameRemoveTabPage = "RemoveTabPage";
		const string _FunctionNameRemoveTabPageOwner = "RemoveTabPageOwner";
		const string _FunctionNameActivateTabPage = "ActivateTabPage";
		const string _FunctionNameShowTabPage = "ShowTabPage";
		const string _FunctionNameEnableTabPage = "EnableTabPage";
		const string _FunctionNameSetPropertyValue = "SetPropertyValue";
		const string _FunctionNameGetAttribute = "GetAttribute";
		const string _FunctionNameAddTabFromBuffer = "AddTabFromBuffer";

		const string _ParameterNameAttributeProvider = "attributeProvider";
		const string _ParameterNameMyOwnerId = "myOwnerId";
		const string _ParameterNameMyTabPageId = "myTabPageId";
		const string _ParameterNameXmlBuffer = "xmlBuffer";
		const string _ParameterNameMyTitleAttributeFullPath = "myTitleAttributeFullPath";
		const string _ParameterNameMyPanelId = "myPanelId";

		/// <summary>
		/// Message templates: {0} receives the type's full name, {1} the function name, and later
		/// slots the offending values. For example, an invalid buffer is reported with this class's
		/// full name, "AddTabFromBuffer" and the buffer text.
		/// </summary>
		const string _ErrorMsgParameterCanNotBeNullOrEmpty =
			"{0}-{1} : parameter \"{2}\" can not be null or empty.";
		const string _ErrorMsgParameterCanNotBeNull =
			"{0}-{1} : parameter \"{2}\" can not be null.";
		const string _ErrorMsgParameterCanNotRetrievePanel =
			"{0}-{1} : can not retrieve the panel \"{2}\".";
		const string _ErrorMsgTabPageAlreadyAdded =
			"{0}-{1} : the tab page \"{2}\" has already been added.";
		const string _ErrorMsgTabPageAlreadyAddedWithOwner =
			"{0}-{1} : the tab page \"{2}\" has already been added with owner \"{3}\".";
		const string _ErrorMsgCanNotFindOwner =
			"{0}-{1} : can not find the owner : \"{2}\".";
		const string _ErrorMsgOwnerHasNotTheTabPage =
			"{0}-{1} : the owner \"{2}\" has not a tab page of id \"{3}\".";
		const string _ErrorMsgCanNotFindTabPageOfOwner =
			"{0}-{1} : can not find the tab page \"{2}\" of owner \"{3}\".";
		const string _ErrorMsgCanNotActivateHiddenTabPageOfOwner =
			"{0}-{1} : can not activate the hidden tab page \"{2}\" of owner \"{3}\".";
		const string _ErrorMsgPropertyHasBadType =
			"{0}-{1} : the given property value for \"{2}\" has the bad type \"{3}\" : type \"{4}\" is expected.";
		const string _ErrorMsgCanNotFindAttributeProvider =
			"{0}-{1} : can not find the attribute provider \"{2}\" with owner \"{3}\".";
		const string _ErrorMsgCanNotFindAttribute =
			"{0}-{1} : can not find the attribute \"{2}\".";
		const string _ErrorMsgNotAValidTabPageList =
			"{0}-{1} : not a valid tab page list : \"{2}\".";
		const string _ErrorMsgGuiPropertyOwnerIsNull =
			"{0}-{1} : no owner id is set for the property \"{2}\".";
		#region _ActiveTabAttribute member datas
		/// <summary>
		/// Path of the attribute that receives the selected tab's id. It is looked up on any
		/// parameters-manager brick whose port has the model named by _ENVIRONMENT_MODELID.
		/// </summary>
		const string _ACTIVE_TAB_ATTR_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ActiveTab";
		const string _ENVIRONMENT_MODELID = "Environment";
		#endregion
		#endregion

		#region _ActiveTabAttribute member datas

		/// <summary>
		/// Remains null when no brick exposes the environment model; in that case
		/// SelectTabPageInTabControl selects tabs without publishing the active tab id.
		/// </summary>
		private IAttribute             activeTabAttribute;

		#endregion

        /// <summary>
        /// Careful with this dictionary, _attributeProviders[myOwnerId][attributeprovider.PMId]
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, IParametersManagerPort>> attributeProviders = new Dictionary<string, Dictionary<string, IParametersManagerPort>>();
        /// <summary>
        /// Owners in the order they first added a tab page, each with its descriptors in add order.
        /// ComputeTabPageTabControlIndex, ActivateTabPageFirstPage and the batch insertion all rely
        /// on this order.
        /// </summary>
        private readonly List<TabPageOwnerData> tabPageOwnersData = new List<TabPageOwnerData>();
        /// <summary>
        /// Single image list shared by the TabControl and by TabDescriptorTools, which adds and
        /// removes bitmaps under keys of the form owner|tab|attribute id.
        /// </summary>
        private readonly ImageList tabBitmaps = new ImageList();

        /// <summary>
        /// Taken from the kernel when one is set. It stays null until then, and UnregisterServices
        /// is a no-op in that state.
        /// </summary>
        private IServicesManager servicesManager;
		/// <summary>
		/// Current owner id, set by PROPERTY_OWNER_ID and used by the later provider and page-list
		/// properties, so it must be set before them. The page-list case checks it for null; the
		/// provider cases pass it straight to the dictionary, where a null key throws.
		/// </summary>
		private string guiPropertyOwnerId;
		/// <summary>
		/// Guards SetKernel so that service registration and the active-tab attribute lookup happen
		/// on the first call only.
		/// </summary>
		private bool kernelSet;

		private readonly TabDescriptorTools tabDescriptorTools = new TabDescriptorTools();
		/// <summary>
		/// Tracks the TabControl handle through its HandleCreated and HandleDestroyed events.
		/// Together with tabControlIsReady, it decides when the first batch of pages is inserted.
		/// </summary>
		private bool tabControlHasHandle;
		/// <summary>
		/// Becomes true once and is never cleared here. Before that, AddTabPageToTabControl only
		/// marks descriptors as used, and the batch insertion in AddTabPagesToTabControl picks them
		/// up. After that, pages go straight into the control.
		/// </summary>
		private bool tabControlIsReady;

		/// <summary>
		/// Default tab chosen from the first buffer parsed. A buffer without the attribute stores
		/// an empty string, which also blocks later buffers from choosing a default.
		/// </summary>
		private string defaultActivatedTabPageOwnerId;
		private string defaultActivatedTabPageId;

		/// <summary>
		/// Both finders keep the key of their current search in a field, so each search overwrites
		/// the previous key.
		/// </summary>
		private readonly TabPageOwnerDataFinder tabPageOwnerDataFinder;
		private readonly TabDescriptorFinder tabDescriptorFinder;
		/// <summary>
		/// Starting fixed width of every tab header, in pixels. UpdateTabItemSize only widens tabs
		/// beyond this value and never narrows them below it.
		/// </summary>
		private int minimalWidthItem = 110;
		/// <summary>
		/// True only while UNREGISTER_CLIENT runs. SelectedIndexChanged fires as pages are removed,
		/// and this flag stops it from loading the panel of whichever tab becomes selected
		/// meanwhile.
		/// </summary>
		private bool removingInProgress;

		/// <summary>
		/// One service object per operation, each bound to this panel. They are created in the
		/// constructor but registered only once a kernel supplies the services manager.
		/// </summary>
		private readonly AddAttributeProviderService addAttributeProviderService;
		private readonly RemoveAttributeProviderService removeAttributeProviderService;
		private readonly RemoveOwnerAttributeProvidersService removeOwnerAttributeProvidersService;
		private readonly AddTabPagesFromBufferService addTabPagesFromBufferService;
		private readonly AddTabPageService addTabPageService;
		private readonly RemoveTabPageService removeTabPageService;
		private readonly RemoveTabPagesOwnerService removeTabPageOwnerService;
		private readonly ActivateTabPageService activateTabPageService;
        private readonly ShowTabPageService showTabPageService;
        private readonly ChangeVisibilityOfTabService changeVisibilityOfTabPageService;
        private readonly EnableTabPageService enableTabPageService;

		/// <summary>
		/// Delegates used with Invoke and BeginInvoke to re-enter the matching methods on the UI
		/// thread when they are called from another thread.
		/// </summary>
		private delegate void ActivateTabPageDelegate(string myOwnerId, string myTabPageId);
		private delegate void AddTabPageToTabControlDelegate(TabDescriptor tabDescriptor);
		private delegate void SelectTabPageInTabControlDelegate(TabDescriptor selectedTabDescriptor);
        private delegate void EnableTabPageDelegate(string myOwnerId, string myTabPageId, bool enable);
		/// <summary>
		/// RemoveTabPage runs through this delegate with a blocking Invoke, so the removal has
		/// completed when a cross-thread call returns.
		/// </summary>
		public delegate void RemoveTabPageDelegate(string myOwnerId, string myTabPageId);
		public delegate void OnTitleChangedDelegate();

		private ActivateTabPageDelegate activateTabPageDelegate;
		private AddTabPageToTabControlDelegate addTabPageToTabControlDelegate;
		private EnableTabPageDelegate enableTabPageDelegate;
		private RemoveTabPageDelegate removeTabPageDelegate;

		/// <summary>
		/// Every owner id ever set through PROPERTY_OWNER_ID, with no duplicates. Unload walks this
		/// list to remove each owner's pages and providers.
		/// </summary>
		private List<string> ownerIdList = new List<string>();

		/// <summary>
		/// The handlers are attached after InitializeComponent because tabControl and its parent,
		/// the table layout panel, exist only after it runs; tabControl.Parent would otherwise be
		/// null.
		/// </summary>
		public TabsPanel()
		{
			this.InitializeComponent();

			this.tabControl.HandleCreated += this.TabControlHandleCreated;
			this.tabControl.HandleDestroyed += this.TabControlHandleDestroyed;
			this.tabControl.Invalidated += this.TabControlInvalidated;
			this.tabControl.Layout += new LayoutEventHandler(TabControlLayout);
			this.tabControl.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged);
			this.tabControl.Parent.SizeChanged += new EventHandler(OnParentSizeChanged);

			// In fixed size mode ItemSize sets the width of every tab header. The width starts at
			// minimalWidthItem, and the height keeps the designer's 28.
			this.tabControl.SizeMode = TabSizeMode.Fixed;
			this.tabControl.ItemSize = new Size(minimalWidthItem, this.tabControl.ItemSize.Height);

			// The delegates are created once here so that each cross-thread Invoke or BeginInvoke
			// reuses the same instance.
			this.activateTabPageDelegate = new ActivateTabPageDelegate(this.ActivateTabPage);
			this.addTabPageToTabControlDelegate = new AddTabPageToTabControlDelegate(this.AddTabPageToTabControl);
			this.removeTabPageDelegate = new RemoveTabPageDelegate(this.RemoveTabPage);
			this.enableTabPageDelegate = new EnableTabPageDelegate(this.EnableTabPage);

			// The TabControl and TabDescriptorTools share the same ImageList, so a key set on a
			// TabPage refers to an image that the tools added.
			this.tabControl.ImageList = tabBitmaps;

			this.tabDescriptorTools.MyImageList = this.tabBitmaps;

			// The finder receives the list instance itself rather than a copy, so it sees owners
			// added or removed later.
			this.tabPageOwnerDataFinder = new TabPageOwnerDataFinder(tabPageOwnersData);
			this.tabDescriptorFinder = new TabDescriptorFinder();

			// Every service is bound to this panel. RegisterServices hands them to the services
			// manager once SetKernel or the KERNEL property provides one.
			this.addAttributeProviderService = new AddAttributeProviderService(this);
			this.removeAttributeProviderService = new RemoveAttributeProviderService(this);
			this.removeOwnerAttributeProvidersService = new RemoveOwnerAttributeProvidersService(this);
			this.addTabPagesFromBufferService = new AddTabPagesFromBufferService(this);
			this.addTabPageService = new AddTabPageService(this);
			this.removeTabPageService = new RemoveTabPageService(this);
			this.removeTabPageOwnerService = new RemoveTabPagesOwnerService(this);
			this.activateTabPageService = new ActivateTabPageService(this);
			this.showTabPageService = new ShowTabPageService(this);
			this.changeVisibilityOfTabPageService = new ChangeVisibilityOfTabService(this);
			this.enableTabPageService = new EnableTabPageService(this);

		}

		/// <summary>
		/// Called after the size of the control is computed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnParentSizeChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The finalizer detaches the tab control handlers and empties the owner, provider and
		/// image collections.
		/// </summary>
		~TabsPanel()
		{
			this.tabControl.Parent.SizeChanged -= new EventHandler(OnParentSizeChanged);
			this.tabControl.Invalidated -= this.TabControlInvalidated;
			this.tabControl.Layout -= new LayoutEventHandler(TabControlLayout);
			this.tabControl.HandleCreated -= this.TabControlHandleCreated;
			this.tabControl.HandleDestroyed -= this.TabControlHandleDestroyed;
			this.activateTabPageDelegate = null;
			this.addTabPageToTabControlDelegate = null;
			this.tabPageOwnersData.Clear();
			this.attributeProviders.Clear();
			this.tabBitmaps.Images.Clear();
		}

		/// <summary>add an AttributeProvider.</summary>
		/// <param name="myOwnerId">the owner identifier.</param>
		/// <param name="attributeProvider">the attribute provider.</param>
		public void AddAttributeProvider(string myOwnerId, IParametersManagerPort attributeProvider)
		{
			// The owner's dictionary is created on first use. A second provider with the same PMId
			// for the same owner is ignored and the first one is kept. For example, adding P1 then
			// P1' (both PMId "A") for owner "O" leaves P1 under "O"/"A".
			if (!this.attributeProviders.ContainsKey(myOwnerId))
			{
				this.attributeProviders.Add(myOwnerId, new Dictionary<string, IParametersManagerPort>());
			}
			Dictionary<string, IParametersManagerPort> ownerDictionary = this.attributeProviders[myOwnerId];
			// Providers are keyed by PMId, the same value GetAttribute compares with the first
			// node of an attribute path.
			if (!ownerDictionary.ContainsKey(attributeProvider.PMId))
			{
				ownerDictionary.Add(attributeProvider.PMId, attributeProvider);
			}
		}

		/// <summary>Remove an AttributeProvider.</summary>
		/// <param name="myOwnerId">the owner identifier.</param>
		/// <param name="attributeProvider">the attribute provider.</param>
		public void RemoveAttributeProvider(string myOwnerId, IParametersManagerPort attributeProvider)
		{
			// Removal goes by PMId, so any provider registered under the same PMId is removed, not
			// only the given instance. An unknown owner or PMId is a no-op, and the owner's
			// dictionary remains even when it becomes empty.
			if (this.attributeProviders.ContainsKey(myOwnerId))
			{
				Dictionary<string, IParametersManagerPort> ownerDictionary = this.attributeProviders[myOwnerId];
				if (ownerDictionary.ContainsKey(attributeProvider.PMId))
				{
					ownerDictionary.Remove(attributeProvider.PMId);
				}
			}
		}

		/// <summary>Remove all attribute providers with a given owner.</summary>
		/// <param name="myOwnerId">the owner identifier.</param>
		public void RemoveAttributeProviderOwner(string myOwnerId)
		{
			// Drops every provider of the owner at once; an unknown owner is a no-op. Tab
			// descriptors already built keep the attribute objects they resolved earlier.
			if (this.attributeProviders.ContainsKey(myOwnerId))
			{
				this.attributeProviders.Remove(myOwnerId);
			}
		}

		/// <summary>Add a tab page from buffer list.</summary>
		/// <param name="myOwnerId">the owner identifier.</param>
		/// <param name="xmlBuffer">the xml buffer.</param>
		public void AddTabPagesFromBuffer(string myOwnerId, string xmlBuffer)
		{
			// Uses the kernel to resolve the schema path, so a kernel must have been set before
			// any buffer is added; otherwise this line dereferences null.
			string[] schemaPaths = new string[] { kernel.GetFullAbsoluteDataPath(null, _TabPagelistSchemaPath) };
			// The message is formatted in advance with the whole buffer as {2}; the validation
			// handler state carries it when Tools.Xml reports a schema error.
			ValidationEventHandlerState validationEventHandlerState = new ValidationEventHandlerState();
			validationEventHandlerState.UserMessage = string.Format(System.Globalization.CultureInfo.InvariantCulture, _ErrorMsgNotAValidTabPageList,
				this.GetType().FullName, _FunctionNameAddTabFromBuffer, xmlBuffer);
			XmlReader xmlReader = Tools.Xml.Reading.CreateXmlReader(xmlBuffer, true, true,
				validationEventHandlerState.ValidationEventHandler, schemaPaths);

			// Layout is suspended so that the pages added in the loop trigger one relayout at the
			// end instead of one per page.
			this.tabControl.SuspendLayout();
			// Read initial datas
			xmlReader.ReadToFollowing(_TabPageDescritionListXmlNodeName);
			// The default tab is taken only while no buffer has been parsed yet. For example, if
			// buffer 1 (owner A) has no default and buffer 2 (owner B) names "T", the stored id is
			// the empty string from buffer 1 and "T" is never used.
			if (this.defaultActivatedTabPageId == null)
			{
				this.defaultActivatedTabPageId = xmlReader[_DefaultActivatedTabPageXmlAttributeName];
				if (!string.IsNullOrEmpty(this.defaultActivatedTabPageId))
				{
					this.defaultActivatedTabPageOwnerId = myOwnerId;
				}
				else
				{
					// An empty string, unlike null, records that a buffer has already been read,
					// and BuildLayout treats it as "activate the first page".
					this.defaultActivatedTabPageId = string.Empty;
				}
			}
			// Read IPanelContainer list of strings
			bool readSucceeded = xmlReader.ReadToFollowing(_TabPageDescritionXmlNodeName);
			// Each TabPageDescription element becomes one AddTabPage call, in document order.
			while (readSucceeded)
			{
				// Buffer xml datas
				string myTabPageId = xmlReader[_TabPageIdXmlAttributeName];
				string myTitleAttributeFullPath = xmlReader[_TitleAttributeFullPathXmlAttributeName];
				string myBitmapAttributeFullPath = xmlReader[_BitmapAttributeFullPathAttributeName];
				string myPanelId = xmlReader[_PanelIdXmlAttributeName];
				int tabOrder;
				// A missing or non-numeric tabOrder becomes -1, which places the page at the end.
				// For example, tabOrder="abc" gives -1 and tabOrder="2" gives 2.
				if (!int.TryParse(xmlReader[_TabOrdreXmlAttributeName], out tabOrder))
				{
					tabOrder = -1;
				}

				string visibleString = xmlReader[_VisibleXmlAttributeName];
				// Visibility defaults to true only when the attribute is absent. If it is present
				// but is not "true" or "false" (case-insensitive), bool.TryParse sets visible to
				// false, so visible="yes" hides the page.
				bool visible = true;
				if (visibleString != null)
				{
                    bool.TryParse(visibleString, out visible);
				}
				string helpContext = xmlReader[_HelpContextXmlAttributeName];
				// Pages whose id already exists under any owner are skipped inside AddTabPage
				// without any error.
				this.AddTabPage(myOwnerId, myTabPageId, myTitleAttributeFullPath, myBitmapAttributeFullPath,
                    myPanelId, tabOrder,visible,helpContext);

				readSucceeded = xmlReader.ReadToFollowing(_TabPageDescritionXmlNodeName);
			}

        this.tabControl.ResumeLayout();
        }

		/// <summary>Add a tab page of panel container user control.</summary>
		/// <param name="myOwnerId">the owner identifier.</param>
		/// <param name="myTabPageId">the tab page identifier.</param>
		/// <param name="myTitleAttributeFullPath">the title attribute full path.</param>
		/// <param name="myBitmapAttributeFullPath">the full bitmap attribute full path.</param>
		/// <param name="myPanelId">the user controlidentifier.</param>
        /// <param name="tabOrder">the tab user order in tab control</param>
        /// <param name="visible">the tab user visibility</param>
        /// <param name="helpContext">the help context</param>
        public void AddTabPage(string myOwnerId, string myTabPageId, string myTitleAttributeFullPath,
            string myBitmapAttributeFullPath, string myPanelId, int tabOrder,bool visible, string helpContext)
        {
			// Check if the tab page has already been added
			string existingOwner = this.CheckTabPageAlreadyAdded(myTabPageId);
			// Tab page ids are unique across all owners. A second add of the same id, even from
			// another owner, does nothing, and the first owner keeps the page.
			if (existingOwner == null)
			{
				// Create only one ReferencedPanelContainer, since it will be reused after a buildLayout... 
				ReferencedPanelContainer newPanelContainer = new ReferencedPanelContainer();
				// Only the owner name and panel id are recorded here. SelectTabPageInTabControl
				// fetches the actual panel from the base class the first time the tab is selected.
				newPanelContainer.UIOwnerName = myOwnerId;
				newPanelContainer.PSReferencedPanelId.identifierPanel = myPanelId;

                if (newPanelContainer != null)
                {
                    // Create the owner if needed
                    TabPageOwnerData existingTabPageOwnerData = this.tabPageOwnerDataFinder.FindOwnerData(myOwnerId);
                    // An owner entry is created on its first page and appended, so the order of
                    // owners is the order of their first additions.
                    if (existingTabPageOwnerData == null)
                    {
                        existingTabPageOwnerData = new TabPageOwnerData(myOwnerId);
                        this.tabPageOwnersData.Add(existingTabPageOwnerData);
                    }
                    // If the tab page is not already added
                    if (this.tabDescriptorFinder.FindTabIndex(existingTabPageOwnerData.TabDescriptors, myTabPageId) == -1)
                    {
                        // Check title attribute
                        IAttribute titleAttribute = this.GetAttribute(myOwnerId, myTitleAttributeFullPath);
                        // Check bitmap attribute
                        IAttribute bitmapAttribute = null;
                        // The bitmap is optional: a null or empty path leaves bitmapAttribute
                        // null, and the tab then has no image. The title path, unlike this one,
                        // must resolve, because the TabDescriptor constructor reads and subscribes
                        // to the title attribute.
                        if (!string.IsNullOrEmpty(myBitmapAttributeFullPath))
                        {
                            bitmapAttribute = this.GetAttribute(myOwnerId, myBitmapAttributeFullPath);
                        }
                        // Add tab page
                        TabDescriptor tabDescriptor = new TabDescriptor(existingTabPageOwnerData, myTabPageId,
                            titleAttribute, bitmapAttribute, newPanelContainer, this.tabDescriptorTools, tabOrder, visible,helpContext);
                        // The descriptor is stored even when it is hidden, so ShowTabPage or
                        // ChangeVisibilityOfTabPage can add it to the control later.
                        existingTabPageOwnerData.TabDescriptors.Add(tabDescriptor);
                        // Visible pages go to AddTabPageToTabControl. Before the control is ready,
                        // that call only marks the descriptor as used, and the batch insertion
                        // adds it later.
                        if (visible)
                        {
                            // Should be added to the control
                            AddTabPageToTabControl(tabDescriptor);
                        }
                    }
                }
            }
		}

		/// <summary>Remove a tab page.</summary>
		/// <param name="myOwnerId">the owner identifier.</param>
		/// <param name="myTabPageId">the tab page identifier.</param>
		public void RemoveTabPage(string myOwnerId, string myTabPageId)
		{
			// Called from another thread, this blocks until the UI thread has performed the
			// removal.
			if (this.InvokeRequired)
			{
				this.Invoke(this.removeTabPageDelegate, new object[] { myOwnerId, myTabPageId });
			}
			else
			{
				// An unknown owner or page id leaves everything unchanged.
				TabPageOwnerData existingTabPageOwnerData = this.tabPageOwnerDataFinder.FindOwnerData(myOwnerId);
				if (existingTabPageOwnerData != null)
				{
					int tabDescriptorIndex = this.tabDescriptorFinder.FindTabIndex(existingTabPageOwnerData.TabDescriptors,
						myTabPageId);
					if (tabDescriptorIndex != -1)
					{
						// The referenced panel is released and the page is taken out of the
						// control before the descriptor is dropped from its owner's list.
						TabDescriptor tabDescriptor = existingTabPageOwnerData.TabDescriptors[tabDescriptorIndex];
						// If the tab page has been added to the tab panel
						RemoveTabPageFromTabControl(tabDescriptor);
						// TabDescriptors shouldn't be used anymore, so unreferenced it
						existingTabPageOwnerData.TabDescriptors.Remove(tabDescriptor);
					}
				}
			}
		}

		/// <summary>Remove all tab page by owner.</summary>
		/// <param name="myOwnerId">the owner identifier.</param>
		public void RemoveTabPageOwner(string myOwnerId)
		{
			// Removes every page of the owner, then the owner entry itself. A later AddTabPage for
			// this owner creates a fresh entry at the end of the owner order.
			TabPageOwnerData existingTabPageOwnerData = this.tabPageOwnerDataFinder.FindOwnerData(myOwnerId);
			if (existingTabPageOwnerData != null)
			{
				this.tabControl.SuspendLayout();
				IList<TabDescriptor> tabDescriptors = existingTabPageOwnerData.TabDescriptors;
				// The loop runs backwards because RemoveTabPage deletes from this same list. With
				// three pages it removes indices 2, 1, 0; a forward loop would skip entries as
				// they shift.
				for (int tabDescriptorIndex = tabDescriptors.Count - 1; tabDescriptorIndex >= 0; tabDescriptorIndex--)
				{
					this.RemoveTabPage(myOwnerId, tabDescriptors[tabDescriptorIndex].MyId);
				}
				this.tabPageOwnersData.Remove(existingTabPageOwnerData);
				this.tabControl.ResumeLayout();
			}
		}

		/// <summary>Select a tab page.</summary>
		/// <param name="myOwnerId">the owner identifier.</param>
		/// <param name="myTabPageId">the tab page identifier.</param>
		public void ActivateTabPage(string myOwnerId, string myTabPageId)
		{
			// From another thread the activation is posted with BeginInvoke, so the call returns
			// before the tab is selected.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(this.activateTabPageDelegate, new object[] { myOwnerId, myTabPageId });
			}
			else
			{
				// An unknown owner or page falls back to the first page. A known page that is not
				// in the control (hidden or not yet inserted) is left unselected.
				TabDescriptor activatedTabDescriptor = GetTabDescriptor(myOwnerId, myTabPageId);
				if (activatedTabDescriptor != null)
				{
					// If the tab page has been added to the tab panel
					if (activatedTabDescriptor.IsUsed)
					{
						// SelectTabPageInTabControl also builds the panel the first time and
						// publishes the active tab id.
						SelectTabPageInTabControl(activatedTabDescriptor);
					}
				}
				else
				{
					// The fallback calls ActivateTabPage with a descriptor that exists, so it
					// cannot recurse back to this branch.
					ActivateTabPageFirstPage();
				}
			}
		}

		/// <summary>Select the first tab page.</summary>
		public void ActivateTabPageFirstPage()
		{
			// Picks the first descriptor of the first owner in add order, ignoring tab order. If
			// that page is not in the control, ActivateTabPage selects nothing.
			if (this.tabPageOwnersData.Count > 0 && this.tabPageOwnersData[0].TabDescriptors.Count > 0)
			{
				ActivateTabPage(this.tabPageOwnersData[0].Id, this.tabPageOwnersData[0].TabDescriptors[0].MyId);
			}
		}

		/// <summary>Show or hide a user panel.</summary>
		/// <param name="myOwnerId">the owner identifier.</param>
		/// <param name="myTabPageId">the tab page identifier.</param>
		/// <param name="show">new showed state.</param>
		public void ShowTabPage(string myOwnerId, string myTabPageId, bool show)
		{
            // Unlike the other public operations, this runs on the calling thread; the ShowTabPage
            // service marshals it first. Hiding goes through RemoveTabPageFromTabControl, which
            // also releases the referenced panel, and the Visbile flag is left as it was.
            TabDescriptor shownedTabDescriptor = GetTabDescriptor(myOwnerId, myTabPageId);
			if (shownedTabDescriptor != null)
			{
				if (show)
				{
                    if (!shownedTabDescriptor.IsUsed)
					{
                        AddTabPageToTabControl(shownedTabDescriptor);
					}
				}
				else if (shownedTabDescriptor.IsUsed)
				{
					// If the tab page has been added to the tab panel
					RemoveTabPageFromTabControl(shownedTabDescriptor);
				}
			}
		}

		/// <summary>hide show tab page.</summary>
		/// <param name="myOwnerId">the owner identifier.</param>
		/// <param name="myTabPageId">the tab page identifier.</param>
		/// <param name="visible">new visible state.</param>
		public void ChangeVisibilityOfTabPage(string myOwnerId, string myTabPageId, bool visible)
		{
			// Unlike ShowTabPage, this updates the descriptor's Visbile flag, and hiding keeps the
			// referenced panel, so showing the page again does not have to fetch it.
			TabDescriptor tabDescriptor = GetTabDescriptor(myOwnerId,myTabPageId);
			if (tabDescriptor != null)
			{
				// The flag is stored before the IsUsed checks, so it is updated even when the page
				// is already in the requested state.
				tabDescriptor.Visbile = visible;
				if (visible)
				{
					if (!tabDescriptor.IsUsed)
					{
						AddTabPageToTabControl(tabDescriptor);
					}
				}
				else if (tabDescriptor.IsUsed)
				{
					// If the tab page has been added to the tab panel
					RemoveTabPageFromTabControlForVisibility(tabDescriptor);
				}
			}
		}

		/// <summary>enable or disable tab page.</summary>
		/// <param name="myOwnerId">the owner identifier.</param>
		/// <param name="myTabPageId">the tab page identifier.</param>
		/// <param name="enable">new enabled state.</param>
		public void EnableTabPage(string myOwnerId, string myTabPageId, bool enable)
		{
			// Enables or disables only the TabPage; an unknown owner or page is ignored.
			// Cross-thread calls are posted asynchronously.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(this.enableTabPageDelegate, new object[] { myOwnerId, myTabPageId, enable });
			}
			else
			{
                TabDescriptor shownedTabDescriptor = GetTabDescriptor(myOwnerId, myTabPageId);
				if (shownedTabDescriptor != null)
				{
                    // TabPage.Enabled propagates to its child controls, so the hosted panel is
                    // disabled together with the page.
                    shownedTabDescriptor.MyTabPage.Enabled = enable;
				}
			}
		}

		#region Private and protected methods
		/// <summary>
		/// Inserts a descriptor's page into the control, or, before the control is ready, only
		/// marks it for the later batch insertion.
		/// </summary>
		private void AddTabPageToTabControl(TabDescriptor tabDescriptor)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(this.addTabPageToTabControlDelegate, new object[] { tabDescriptor });
			}
			else
			{
				// When the control is not ready, only IsUsed is set below. AddTabPagesToTabControl
				// inserts the page once the control is ready.
				if (this.tabControlIsReady)
				{
					this.ComputeTabPageTabControlIndex(tabDescriptor);
					// The container is made visible because it may have been hidden while the page
					// was out of the control.
					tabDescriptor.ReferencedPanelContainer.Visible = true;
					// Subscribed while the page is in the control so that title changes resize the
					// tab headers; both removal paths unsubscribe. The IsUsed checks in the
					// callers keep this from being subscribed twice.
					tabDescriptor.OnTitleChanged += UpdateTabItemSize;
					// MyTabOrder is used as a direct position only when it falls inside the
					// current page count. With 3 pages, order 1 inserts at position 1, while order
					// 5 or -1 appends.
					if (tabDescriptor.MyTabOrder != -1 &&
						tabDescriptor.MyTabOrder >= 0 && tabDescriptor.MyTabOrder < this.tabControl.TabPages.Count)
					{
						this.tabControl.TabPages.Insert(tabDescriptor.MyTabOrder, tabDescriptor.MyTabPage);
					}
					else
					{
						this.tabControl.TabPages.Add(tabDescriptor.MyTabPage);
					}
				}
				// IsUsed means the page belongs in the control, whether or not it has been
				// inserted yet.
				tabDescriptor.IsUsed = true;
			}
		}

		/// <summary>
		/// Resizes the tab headers to fit the widest page. Each page's width is its text width plus
		/// the width of its image, and ItemSize is set only when a page is wider than both the
		/// widest seen so far and minimalWidthItem. For example, text of 95 pixels plus a 16-pixel
		/// image gives 111 &gt; 110, so the tabs become 111 wide. The width never shrinks back.
		/// </summary>
		private void UpdateTabItemSize()
		{
			Size size = tabControl.Size;
			if (tabControl != null)
			{
				Graphics g = tabControl.CreateGraphics();
				int imageWidth = 0;
				int imageHeight = 0;
				int textWidth = 0;
				foreach (TabPage page in tabControl.TabPages)
				{
					// The image's width (stored in imageHeight) counts only when the page's
					// ImageKey is present in the list.
					if (tabControl.ImageList.Images.ContainsKey(page.ImageKey))
						imageHeight = tabControl.ImageList.Images[page.ImageKey].Width;
					// The text is measured with the page font on a Graphics of the tab control,
					// then rounded to an int.
					textWidth = Convert.ToInt32(g.MeasureString(page.Text,
						page.Font).Width );
					int itemWidth = imageHeight + textWidth;
                    if (itemWidth > imageWidth && itemWidth > minimalWidthItem)
					{
						imageWidth = itemWidth;
						tabControl.ItemSize =
							new Size(imageWidth, tabControl.ItemSize.Height);
					}
				}
			}
		}

		/// <summary>
		/// Returns the id of the first owner that already holds a page with this id, or null when
		/// no owner does.
		/// </summary>
		private string CheckTabPageAlreadyAdded(string tabPageId)
		{
			for (int tabPageOwnerDataIndex = 0, tabPageOwnerDataCount = this.tabPageOwnersData.Count;
				tabPageOwnerDataIndex < tabPageOwnerDataCount; tabPageOwnerDataIndex++)
			{
				List<TabDescriptor> tabDescriptors = this.tabPageOwnersData[tabPageOwnerDataIndex].TabDescriptors;
				if (this.tabDescriptorFinder.FindTabIndex(tabDescriptors, tabPageId) != -1)
				{
					return this.tabPageOwnersData[tabPageOwnerDataIndex].Id;
				}
			}
			return null;
		}

		/// <summary>
		/// Inserts every used descriptor, owner by owner in list order, applying the same tab order
		/// rule as AddTabPageToTabControl but without sorting first.
		/// </summary>
		private void AddTabPagesToTabControl1()
		{
			// Suspend layout while adding all this control
			this.tabControl.SuspendLayout();
			for (int tabPageOwnerDataIndex = 0, tabPageOwnerDataCount = this.tabPageOwnersData.Count;
				tabPageOwnerDataIndex < tabPageOwnerDataCount; tabPageOwnerDataIndex++)
			{
				IList<TabDescriptor> tabDescriptors = this.tabPageOwnersData[tabPageOwnerDataIndex].TabDescriptors;
				for (int tabDescriptorIndex = 0, tabDescriptorCount = tabDescriptors.Count;
					tabDescriptorIndex < tabDescriptorCount; tabDescriptorIndex++)
				{
					TabDescriptor tabDescriptor = tabDescriptors[tabDescriptorIndex];
					if (tabDescriptor.IsUsed)
					{
						tabDescriptor.OnTitleChanged += UpdateTabItemSize;
						if (tabDescriptor.MyTabOrder != -1 &&
							tabDescriptor.MyTabOrder >= 0 && tabDescriptor.MyTabOrder < this.tabControl.TabPages.Count)
						{
							this.tabControl.TabPages.Insert(tabDescriptor.MyTabOrder, tabDescriptor.MyTabPage);
						}
						else
						{
							this.tabControl.TabPages.Add(tabDescriptor.MyTabPage);
						}
					}
				}
			}
			this.tabControl.ResumeLayout();
		}

		/// <summary>
		/// Batch insertion run once the control becomes ready. It collects the descriptors of all
		/// owners, sorts them by tab order when any page has one, then inserts the used ones. For
		/// example, orders [-1, 0, 2] for pages A, B, C: A is appended to give [A], B is inserted
		/// at 0 to give [B, A], and C's order 2 is not below the count of 2, so C is appended: [B,
		/// A, C].
		/// </summary>
		private void AddTabPagesToTabControl()
		{
			// Suspend layout while adding all this control
			this.tabControl.SuspendLayout();
			List<TabDescriptor> descriptors = new List<TabDescriptor>();
			// Sorting happens only if at least one page has an order of 0 or more. Otherwise owner
			// and add order is kept exactly, which matters because List.Sort is not stable.
			bool hasTabOrder = false;
			//  collect descriptors
			for (int tabPageOwnerDataIndex = 0, tabPageOwnerDataCount = this.tabPageOwnersData.Count;
				tabPageOwnerDataIndex < tabPageOwnerDataCount; tabPageOwnerDataIndex++)
			{
				IList<TabDescriptor> tabDescriptors = this.tabPageOwnersData[tabPageOwnerDataIndex].TabDescriptors;
				for (int tabDescriptorIndex = 0, tabDescriptorCount = tabDescriptors.Count;
					tabDescriptorIndex < tabDescriptorCount; tabDescriptorIndex++)
				{
					TabDescriptor tabDescriptor = tabDescriptors[tabDescriptorIndex];
					// A value of -1 means "no order". Since CompareTo is ascending, such pages
					// sort ahead of any ordered page.
					hasTabOrder |= tabDescriptor.MyTabOrder > -1;
					descriptors.Add(tabDescriptor);
				}
			}
			//Sort tabs if they have order
			if (hasTabOrder)
				descriptors.Sort();

			//Add tabs
			foreach (TabDescriptor tabDescriptor in descriptors)
			{
				// Descriptors marked unused (hidden or removed) are skipped, even though they took
				// part in the sort.
				if (tabDescriptor.IsUsed)
				{
					// Batch-inserted pages subscribe to title changes just as single insertions
					// do.
					tabDescriptor.OnTitleChanged += UpdateTabItemSize;
					if (tabDescriptor.MyTabOrder != -1 &&
						tabDescriptor.MyTabOrder >= 0 && tabDescriptor.MyTabOrder < this.tabControl.TabPages.Count)
					{
						this.tabControl.TabPages.Insert(tabDescriptor.MyTabOrder, tabDescriptor.MyTabPage);
					}
					else
					{
						this.tabControl.TabPages.Add(tabDescriptor.MyTabPage);
					}
				}
			}
			this.tabControl.ResumeLayout();
		}

		/// <summary>
		/// Hides a page and also gives back its referenced panel through the base class, under the
		/// descriptor owner's id. IsUsed is cleared even if the page was never in the control, so
		/// the batch insertion will not add it later.
		/// </summary>
		private void RemoveTabPageFromTabControl(TabDescriptor tabDescriptor)
		{
			TabPage tabPage = tabDescriptor.MyTabPage;
			ReferencedPanelContainer referencedPanelContainer = tabDescriptor.ReferencedPanelContainer;
			string panelOwnerId = referencedPanelContainer.UIOwnerName;
			// The panel is released before the page leaves the control. The container object
			// itself stays on the descriptor and is refilled the next time the tab is selected.
			base.ReleaseReferencedPanel(tabDescriptor.MyOwner.Id, referencedPanelContainer);
			if (this.tabControl.TabPages.Contains(tabPage))
			{
				tabDescriptor.OnTitleChanged -= UpdateTabItemSize;
				this.tabControl.TabPages.Remove(tabPage);
			}
			tabDescriptor.IsUsed = false;
		}

		/// <summary>
		/// Hides a page but keeps its referenced panel loaded, so making it visible again does not
		/// rebuild the panel.
		/// </summary>
		private void RemoveTabPageFromTabControlForVisibility(TabDescriptor tabDescriptor)
		{
			TabPage tabPage = tabDescriptor.MyTabPage;
			if (this.tabControl.TabPages.Contains(tabPage))
			{
				tabDescriptor.OnTitleChanged -= UpdateTabItemSize;
				this.tabControl.TabPages.Remove(tabPage);
			}
			tabDescriptor.IsUsed = false;
		}

		/// <summary>
		/// Runs only for pages currently in the control. Setting SelectedTab raises
		/// SelectedIndexChanged when the index actually changes, which posts another call to this
		/// method. That second call finds the panel already built and takes the update branch.
		/// </summary>
		private void SelectTabPageInTabControl(TabDescriptor tabDescriptor)
		{
			if (this.tabControl.TabPages.Contains(tabDescriptor.MyTabPage))
			{
				this.tabControl.SelectedTab = tabDescriptor.MyTabPage;
				if (activeTabAttribute != null)
				{
					// Change the active tab
					this.activeTabAttribute.ChangeFrom(this, tabDescriptor.MyId);
				}
				// The first selection loads the panel: the base class supplies it, and its layout
				// is built with an empty context. The panel is disabled and the parent shows a
				// wait cursor until this finishes.
				if (!tabDescriptor.ReferencedPanelContainer.HasChild())
				{
					if (this.Parent != null)
					{
						this.Parent.Cursor = Cursors.WaitCursor;
					}
					this.Enabled = false;
					// Get and Build layout
					base.GetReferencedPanel(tabDescriptor.MyOwner.Id, tabDescriptor.ReferencedPanelContainer);
					tabDescriptor.ReferencedPanelContainer.BuildLayout("");
					this.Enabled = true;
					if (this.Parent != null)
					{
						this.Parent.Cursor = Cursors.Default;
					}
				}
				else if (tabDescriptor.ReferencedPanelContainer != null && tabDescriptor.ReferencedPanelContainer.ReferencedPanel != null)
				{
					// An already-built panel is told it became current through the
					// UPDATE_CURRENT_SELECTED_PANEL property, if it supports that property.
					if (tabDescriptor.ReferencedPanelContainer.ReferencedPanel.IsPropertySupported("UPDATE_CURRENT_SELECTED_PANEL"))
						tabDescriptor.ReferencedPanelContainer.ReferencedPanel.SetPropertyValue("UPDATE_CURRENT_SELECTED_PANEL", null);
				}
				// MethodInvoker is used, because BeginInvoke takes a delegate, 
				//  and it is difficult to init a delegate on some lines
				if (this.IsHandleCreated)
					this.BeginInvoke(new MethodInvoker(delegate
						{
							// The focus change is posted to run after the current message has been
							// handled.
							this.tabControl.Focus();
						}
						));
			}
		}

		/// <summary>
		/// Counts the used descriptors that come before the given one in owner order. For example,
		/// owner A has 3 descriptors with 2 used, and the descriptor is at index 2 of owner B with
		/// 1 used before it: the result is 2 + 1 = 3. If the owner is not found, the index is -1,
		/// the loop does not run, and the result is 0.
		/// </summary>
		private int ComputeTabPageTabControlIndex(TabDescriptor tabDescriptor)
		{
			int tabPageTabControlIndex = 0;
			int ownerIndex = this.tabPageOwnerDataFinder.FindOwnerIndex(tabDescriptor.MyOwner.Id);
			for (int tabPageOwnerDataIndex = 0; tabPageOwnerDataIndex <= ownerIndex; tabPageOwnerDataIndex++)
			{
				TabPageOwnerData tabPageOwnerData = this.tabPageOwnersData[tabPageOwnerDataIndex];
				int tabPageOwnerDataCount;
				// For the panel owner, counts only the tab page until the tab page to insert
				if (tabPageOwnerDataIndex < ownerIndex)
				{
					tabPageOwnerDataCount = tabPageOwnerData.TabDescriptors.Count;
				}
				else
				{
					// For the descriptor's own owner only the entries before it are counted; if it
					// is not in the list, IndexOf returns -1 and nothing is counted.
					tabPageOwnerDataCount = tabPageOwnerData.TabDescriptors.IndexOf(tabDescriptor);
				}
				for (int tabDescriptorIndex = 0; tabDescriptorIndex < tabPageOwnerDataCount; tabDescriptorIndex++)
				{
					if (tabPageOwnerData.TabDescriptors[tabDescriptorIndex].IsUsed)
					{
						tabPageTabControlIndex++;
					}
				}
			}
			return tabPageTabControlIndex;
		}

		/// <summary>
		/// Returns null when either the owner or the page id is unknown, and every caller treats
		/// null as "ignore the request".
		/// </summary>
		private TabDescriptor GetTabDescriptor(string myOwnerId, string myTabPageId)
		{
			TabDescriptor result = null;
			TabPageOwnerData existingTabPageOwnerData = tabPageOwnerDataFinder.FindOwnerData(myOwnerId);
			if (existingTabPageOwnerData != null)
			{
				result = tabDescriptorFinder.FindTabDescriptor(existingTabPageOwnerData.TabDescriptors, myTabPageId);
			}
			return result;
		}
		/// <summary>
		/// Registers the eleven services with the services manager. It is called from SetKernel and
		/// from the KERNEL property, each of which sets servicesManager first.
		/// </summary>
		private void RegisterServices()
		{
			this.servicesManager.RegisterSynchronousService(this.addAttributeProviderService);
			this.servicesManager.RegisterSynchronousService(this.removeAttributeProviderService);
			this.servicesManager.RegisterSynchronousService(this.removeOwnerAttributeProvidersService);
			this.servicesManager.RegisterSynchronousService(this.addTabPagesFromBufferService);
			this.servicesManager.RegisterSynchronousService(this.addTabPageService);
			this.servicesManager.RegisterSynchronousService(this.removeTabPageService);
			this.servicesManager.RegisterSynchronousService(this.removeTabPageOwnerService);
			this.servicesManager.RegisterSynchronousService(this.activateTabPageService);
			this.servicesManager.RegisterSynchronousService(this.showTabPageService);
			this.servicesManager.RegisterSynchronousService(this.enableTabPageService);
			this.servicesManager.RegisterSynchronousService(this.changeVisibilityOfTabPageService);
		}
		/// <summary>
		/// Unregister the services. Should be called when this control 
		/// </summary>
		public void UnregisterServices()
		{
			// Unregisters by owner, meaning this panel. Without a kernel, no manager was ever set
			// and nothing happens.
			if (this.servicesManager != null)
			{
				servicesManager.UnregisterServices(this);
			}
		}

		#region Private and protected methods
		/// <summary>Get an IAttribute using a IParametersManagerPort.</summary>
		/// <param name="myOwnerId"></param>
		/// <param name="attributeFullPath">the attribute full path.</param>
		/// <returns></returns>
		public IAttribute GetAttribute(string myOwnerId, string attributeFullPath)
		{
			// The first node of the path selects one of the owner's providers by PMId, and that
			// provider resolves the rest of the path. The result is null when the owner has no
			// providers or none matches the first node.
			IAttribute resultAttribute = null;
			string firstProviderNodePath = ParametersManager.Valorizations.ElementPath._GetFirstNode(attributeFullPath);
			if (this.attributeProviders.ContainsKey(myOwnerId))
			{
				Dictionary<string, IParametersManagerPort> ownerDictionary = this.attributeProviders[myOwnerId];
				if (ownerDictionary.ContainsKey(firstProviderNodePath))
				{
					IParametersManagerPort attributeProvider = ownerDictionary[firstProviderNodePath];
					// The provider receives the path without its first node.
					string providerAttributeFullPath = ParametersManager.Valorizations.ElementPath._RemoveFirstNode(attributeFullPath);
					resultAttribute = attributeProvider.GetAttribute(providerAttributeFullPath);
				}
			}
			return resultAttribute;
		}

		#region TabControl Event Handlers
		private void TabControlInvalidated(object sender, EventArgs eventArgs)
		{
			// The first invalidation after the handle exists marks the control ready and inserts
			// the pending pages; later invalidations do nothing.
			if (this.tabControlHasHandle && !tabControlIsReady)
			{
				// In .Net1.1, HandleCreated is true before the actual creation of control and its children
				// so children, and especially children handle, is not created before Invalidated event
				// which uses the tab page handle (see: TabControl.CreateChildControls())
				tabControlIsReady = true;
				this.AddTabPagesToTabControl();
			}
		}
		/// <summary>
		/// Same one-time trigger as TabControlInvalidated; whichever event comes first performs the
		/// batch insertion.
		/// </summary>
		private void TabControlLayout(object sender, EventArgs eventArgs)
		{
			if (this.tabControlHasHandle && !tabControlIsReady)
			{
				// For .Net2, and maybe .Net1.1 due to a Microsoft async event order
				tabControlIsReady = true;
				this.AddTabPagesToTabControl();
			}
		}

		/// <summary>
		/// Handle events only record whether a handle exists; readiness is decided by the Layout,
		/// Invalidated and BuildLayout paths.
		/// </summary>
		private void TabControlHandleCreated(object sender, EventArgs eventArgs)
		{
			this.tabControlHasHandle = true;
		}
		private void TabControlHandleDestroyed(object sender, EventArgs eventArgs)
		{
			this.tabControlHasHandle = false;
		}

		/// <summary>
		/// Maps the newly selected TabPage back to its descriptor by scanning all owners without
		/// stopping early, so the last match wins.
		/// </summary>
		private void SelectedIndexChanged(object sender, EventArgs e)
		{
			TabDescriptor selectedTabDescriptor = null;
			foreach (TabPageOwnerData tabPageOwnerData in this.tabPageOwnersData)
			{
				foreach (TabDescriptor tabDescriptor in tabPageOwnerData.TabDescriptors)
				{
					if (tabDescriptor.MyTabPage == this.tabControl.SelectedTab)
					{
						selectedTabDescriptor = tabDescriptor;
					}
				}
			}
			// During UNREGISTER_CLIENT the selection is not processed, so a tab about to be
			// removed is not loaded.
			if (selectedTabDescriptor != null && !this.removingInProgress)
			{
				SelectTabPageInTabControlDelegate selectTabPageInTabControlDelegate = new SelectTabPageInTabControlDelegate(this.SelectTabPageInTabControl);
				// With a handle, the selection work is posted so that it runs after the TabControl
				// has finished its own index change; without one, it runs immediately.
				if (this.IsHandleCreated)
				{
					this.BeginInvoke(selectTabPageInTabControlDelegate, new object[] { selectedTabDescriptor });
				}
				else
				{
					this.SelectTabPageInTabControl(selectedTabDescriptor);
				}
			}
		}
		#endregion
		#endregion
		#endregion

		#region Overriden BaseClassContainer Members
		/// <summary>
		/// Walks the control tree depth-first and calls BuildLayout on each IPanelContainer it
		/// finds, without descending into those containers.
		/// </summary>
		static void _BuildLayout(Control control, string context)
		{
			for (int i = 0; i < control.Controls.Count; i++)
			{
				Control childControl = control.Controls[i];
				if (childControl is IPanelContainer)
				{
					((IPanelContainer)childControl).BuildLayout(context);
				}
				else
				{
					_BuildLayout(childControl, context);
				}
			}
		}

		/// <summary>
		/// The help id comes from the selected TabPage's Tag, which holds the page's helpContext.
		/// The event is cancelled only when a non-empty id was shown.
		/// </summary>
		protected override void OnDTMHelpRequested(System.ComponentModel.CancelEventArgs eventArgs)
		{
			if (this.tabControl.SelectedTab != null)
			{
				string helpId = this.tabControl.SelectedTab.Tag as string;
				if (!string.IsNullOrEmpty(helpId))
				{
					this.ShowHelp(helpId);
					eventArgs.Cancel = true;
				}
			}
		}
		/// <summary>
		/// Mirror of _BuildLayout: calls DestroyLayout on the first IPanelContainer along each
		/// branch of the control tree.
		/// </summary>
		static void _DestroyLayout(Control control)
		{
			for (int i = 0; i < control.Controls.Count; i++)
			{
				Control childControl = control.Controls[i];
				if (childControl is IPanelContainer)
				{
					((IPanelContainer)childControl).DestroyLayout();
				}
				else
				{
					_DestroyLayout(childControl);
				}
			}
		}
		/// <summary>
		/// Builds the base and the status panel first, then the tabs. The first call marks the
		/// control ready and inserts pending pages; later calls rebuild each tab's container layout
		/// instead. Afterwards the default tab (owner plus id from the first buffer) is activated,
		/// or the first page if there is none.
		/// </summary>
		public override void BuildLayout(string context)
		{
			base.BuildLayout(context);
			this.synchronizationStatusPanel1.BuildLayout(context);
			
			// BuildLayout makes the control ready even if no handle or layout event has happened
			// yet.
			if (!this.tabControlIsReady)
			{
				// Tab page list is built with layer container know children
				tabControlIsReady = true;
				this.AddTabPagesToTabControl();
			}
			else
				foreach (TabPageOwnerData tabPageOwnerData in this.tabPageOwnersData)
				{
					// The null check covers descriptors that have no referenced container
					// assigned.
					foreach (TabDescriptor tabDescriptor in tabPageOwnerData.TabDescriptors)
					{
						//Check if referenced panel is not null for add tab page without assigned referenced panel
						if (tabDescriptor.ReferencedPanelContainer != null)
							tabDescriptor.ReferencedPanelContainer.BuildLayout("");
					}
				}
			// The default id is non-empty only if the first parsed buffer named one;
			// ActivateTabPage falls back to the first page if that tab is gone.
			if (!string.IsNullOrEmpty(this.defaultActivatedTabPageId))
			{
				ActivateTabPage(this.defaultActivatedTabPageOwnerId, this.defaultActivatedTabPageId);
			}
			else
			{
				ActivateTabPageFirstPage();
			}
		}
		/// <summary>
		/// Destroys every tab's container layout and releases each descriptor (image removal and
		/// event unhooking), then unregisters the services before tearing down the status panel and
		/// the base. The descriptors remain in their owner lists.
		/// </summary>
		public override void DestroyLayout()
		{
			// Destroy layout for all children
			foreach (TabPageOwnerData tabPageOwnerData in this.tabPageOwnersData)
			{
				foreach (TabDescriptor tabDescriptor in tabPageOwnerData.TabDescriptors)
				{
					if (tabDescriptor.ReferencedPanelContainer != null)
					{
						tabDescriptor.ReferencedPanelContainer.DestroyLayout();
					}
					// Release detaches the descriptor from its attributes and removes its bitmap
					// from the shared image list.
					tabDescriptor.Release();
				}
			}
			// Services are unregistered here, so a later BuildLayout does not register them again;
			// only SetKernel or the KERNEL property registers them.
			this.UnregisterServices();
			this.synchronizationStatusPanel1.DestroyLayout();
			base.DestroyLayout();
		}

		/// <summary>
		/// For each owner ever set through PROPERTY_OWNER_ID, removes its tab pages and attribute
		/// providers through the same property path that external clients use, then unloads the
		/// base.
		/// </summary>
		public override void Unload()
		{
			foreach (string ownerId in this.ownerIdList)
			{
				this.SetPropertyValue(_RemoveOwnerIdGuiPropertyId, ownerId);
				this.SetPropertyValue(_RemoveAttributeProviderOwnerGuiPropertyId, ownerId);
			}
			base.Unload();
		}

		/// <summary>
		/// REGISTER_CLIENT expects an object array: [0] owner id, [1] attribute provider, and [3] a
		/// tab page list buffer when the array has exactly four entries; [2] is not read. The order
		/// matters, because the owner id must be current before the provider is added, and the
		/// provider must exist before page titles are resolved.
		/// </summary>
		public override void ApplyProperty(string propertyName, object propertyValue)
		{
			switch (propertyName)
			{
				case _REGISTER_CLIENT:
					object[] registerParameters = (object[])propertyValue;
					this.SetPropertyValue(_PropertyOwnerIdGuiPropertyId, registerParameters[0]);
					this.SetPropertyValue(_AddAttributeProviderGuiPropertyId, registerParameters[1]);
					// A three-entry array registers the owner and provider without adding any
					// pages.
					if (registerParameters.Length == 4)
					{
						this.SetPropertyValue(_AddTabPageListGuiPropertyId, registerParameters[3]);
					}
					break;
				// UNREGISTER_CLIENT expects [0] the owner id; the owner's pages are removed before
				// its providers.
				case _UNREGISTER_CLIENT:
					object[] unregisterParameters = (object[])propertyValue;
					// The flag brackets both removals so that selection changes caused by pages
					// disappearing do not load panels.
					this.removingInProgress = true;
					this.SetPropertyValue(_RemoveOwnerIdGuiPropertyId, unregisterParameters[0]);
					this.SetPropertyValue(_RemoveAttributeProviderOwnerGuiPropertyId, unregisterParameters[0]);
					this.removingInProgress = false;
					break;
				default:
					this.SetPropertyValue(propertyName, propertyValue);
					break;
			}
		}

		/// <summary>
		/// Only the two bundled names report as supported, although ApplyProperty forwards any
		/// other name to SetPropertyValue.
		/// </summary>
		public override bool IsPropertySupported(string propertyName)
		{
			bool result = false;
			if (propertyName == _REGISTER_CLIENT ||
                propertyName == _UNREGISTER_CLIENT)
			{
				result = true;
			}
			return result;
		}
		#endregion

		#region base class member overrides
		/// <summary>
		/// Only the first call wires up the services manager, image tools, the status panel kernel
		/// and the active-tab attribute.
		/// </summary>
		public override void SetKernel(IKernel kernel1)
		{
			base.SetKernel(kernel1);
			if (!this.kernelSet)
			{
				this.kernelSet = true;
				this.servicesManager = this.kernel.ServicesManager;
				RegisterServices();
				this.tabDescriptorTools.MyKernel = this.kernel;
				this.synchronizationStatusPanel1.SetPropertyValue(_KernelGuiPropertyId, kernel);
                // Scans every parameters-manager brick; if several expose the environment model,
                // the last one's attribute is kept.
                foreach (ParametersManagerBrick brick in kernel.ElementsProvider.GetElements<ParametersManagerBrick>())
                {
                    IModel envModel;
                    if ((envModel = brick.parameterManagerPort.GetModel(_ENVIRONMENT_MODELID)) != null)
                    {
                        activeTabAttribute = brick.parameterManagerPort.GetAttribute(_ACTIVE_TAB_ATTR_PATH);
                    }
                }
			}
		}

		/// <summary>
		/// Called off the UI thread with a handle, the call is re-posted asynchronously and returns
		/// at once. Without a handle, it runs on the calling thread.
		/// </summary>
		public override void SetPropertyValue(string propertyName, object propertyValue)
		{
			if (this.InvokeRequired && this.IsHandleCreated)
			{
				this.BeginInvoke(new MethodInvoker(delegate
				{
					SetPropertyValue(propertyName, propertyValue);
				}
				));
			}
			else
			{
				// Property ids this panel handles itself clear this flag. KERNEL, the debug
				// properties and unknown names are also passed to the base class.
				bool applyPropertyInParent = true;
				switch (propertyName)
				{
					case _KernelGuiPropertyId:
						// Only the first kernel is accepted, and only when the value really is an
						// IKernel.
						if (base.kernel == null && propertyValue != null && propertyValue is IKernel)
						{
							base.kernel = (IKernel)propertyValue;
							this.servicesManager = this.kernel.ServicesManager;
							RegisterServices();
							this.tabDescriptorTools.MyKernel = this.kernel;
							this.synchronizationStatusPanel1.SetPropertyValue(_KernelGuiPropertyId, propertyValue);
                            foreach (ParametersManagerBrick brick in kernel.ElementsProvider.GetElements<ParametersManagerBrick>())
                            {
								IModel envModel;
								if ((envModel = brick.parameterManagerPort.GetModel(_ENVIRONMENT_MODELID)) != null)
								{
									activeTabAttribute = brick.parameterManagerPort.GetAttribute(_ACTIVE_TAB_ATTR_PATH);
								}
							}
						}
						break;
					// The owner id stays current for all following properties until another
					// PROPERTY_OWNER_ID replaces it.
					case _PropertyOwnerIdGuiPropertyId:
						if (propertyValue != null && propertyValue is string)
						{
							this.guiPropertyOwnerId = (string)propertyValue;
							if (!this.ownerIdList.Contains(this.guiPropertyOwnerId))
							{
								ownerIdList.Add(this.guiPropertyOwnerId);
							}
						}
						applyPropertyInParent = false;
						break;
					// A page list is ignored unless an owner id has already been set.
					case _AddTabPageListGuiPropertyId:
						if (propertyValue != null && propertyValue is string && this.guiPropertyOwnerId != null)
						{
							this.AddTabPagesFromBuffer(this.guiPropertyOwnerId, (string)propertyValue);
						}
						applyPropertyInParent = false;
						break;
					// The provider is filed under the current owner id.
					case _AddAttributeProviderGuiPropertyId:
						if (propertyValue != null && propertyValue is IParametersManagerPort)
						{
							this.AddAttributeProvider(this.guiPropertyOwnerId, (IParametersManagerPort)propertyValue);
						}
						applyPropertyInParent = false;
						break;
					case _RemoveAttributeProviderGuiPropertyId:
						if (propertyValue != null && propertyValue is IParametersManagerPort)
						{
							this.RemoveAttributeProvider(this.guiPropertyOwnerId, (IParametersManagerPort)propertyValue);
						}
						applyPropertyInParent = false;
						break;
					// RemoveAttributeProviderOwner and RemoveOwnerId take the owner id as their
					// value, not the current guiPropertyOwnerId.
					case _RemoveAttributeProviderOwnerGuiPropertyId:
						if (propertyValue != null && propertyValue is string)
						{
							this.RemoveAttributeProviderOwner((string)propertyValue);
						}
						applyPropertyInParent = false;
						break;
					case _RemoveOwnerIdGuiPropertyId:
						if (propertyValue != null && propertyValue is string)
						{
							this.RemoveTabPageOwner((string)propertyValue);
						}
						applyPropertyInParent = false;
						break;
					// Expects exactly six entries: [0] owner id, [1] panel id, [2] tab page id,
					// [3] title path, [4] bitmap path, [5] a provider dictionary shaped like
					// attributeProviders. The providers are added first so the title resolves. The
					// page is always visible, with no order and an empty help context. If [5] is
					// not such a dictionary, the foreach throws on null.
					case "ADD_DEBUG_TAB_PAGE":
						object[] addDebugTabPageParameters = propertyValue as object[];
						if (addDebugTabPageParameters != null && addDebugTabPageParameters.Length == 6)
						{
							Dictionary<string, Dictionary<string, IParametersManagerPort>> attributeProviders1;
							attributeProviders1 = addDebugTabPageParameters[5] as Dictionary<string, Dictionary<string, IParametersManagerPort>>;
							foreach (KeyValuePair<string, Dictionary<string, IParametersManagerPort>> attributeProviderOwner1 in attributeProviders1)
							{
								foreach (KeyValuePair<string, IParametersManagerPort> attributeProvider1 in attributeProviderOwner1.Value)
								{
									this.AddAttributeProvider(attributeProviderOwner1.Key, attributeProvider1.Value);
								}
							}
							this.AddTabPage((string)addDebugTabPageParameters[0], (string)addDebugTabPageParameters[2],
								(string)addDebugTabPageParameters[3], (string)addDebugTabPageParameters[4], (string)addDebugTabPageParameters[1], -1,true,"");
						}
						break;
					// Expects [0] owner id and [1] tab page id. After removing the page, it drops
					// all providers of that owner, not only those added with the page.
					case "REMOVE_DEBUG_TAB_PAGE":
						object[] removeDebugTabPageParameters = propertyValue as object[];
						if (removeDebugTabPageParameters != null && removeDebugTabPageParameters.Length == 2)
						{
							this.RemoveTabPage((string)removeDebugTabPageParameters[0], (string)removeDebugTabPageParameters[1]);
							this.RemoveAttributeProviderOwner((string)removeDebugTabPageParameters[0]);
						}
						break;
				}
				// Forwarding lets the base class apply generic properties that this panel does not
				// consume.
				if (applyPropertyInParent)
					base.SetPropertyValue(propertyName, propertyValue);
			}
		}
		/// <summary>
		/// Disposes designer components, then the base control together with its children.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		private System.ComponentModel.IContainer components;
		private TabControl tabControl;
		private SynchronizationStatusPanel synchronizationStatusPanel1;
		private TableLayoutPanelAdv tableLayoutPanel1;

		/// <summary>
		/// Designer layout: a one-column table with the synchronization status panel in a 26-pixel
		/// row 0 and the tab control filling row 1, all docked to fill the panel.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new TableLayoutPanelAdv();
			this.tabControl = new TabControl();
			this.synchronizationStatusPanel1 = new SynchronizationStatusPanel();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoScroll = true;
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.tabControl, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.synchronizationStatusPanel1, 0, 0);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.Size = new Size(835, 500);
			this.tableLayoutPanel1.TabIndex = 2;
			// 
			// tabControl
			// 
			this.tabControl.Dock = DockStyle.Fill;
			this.tabControl.ItemSize = new Size(0, 28);
			this.tabControl.Location = new Point(3, 29);
			this.tabControl.MinimumSize = new Size(200, 100);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new Size(829, 468);
			this.tabControl.SizeMode = TabSizeMode.Fixed;
			this.tabControl.TabIndex = 0;
			// 
			// synchronizationStatusPanel1
			// 
			this.synchronizationStatusPanel1.AutoSize = true;
			this.synchronizationStatusPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.synchronizationStatusPanel1.BackColor = SystemColors.Control;
			this.synchronizationStatusPanel1.CanBeClosed = true;
			this.synchronizationStatusPanel1.DisplayWarningBeforeClosing = false;
			this.synchronizationStatusPanel1.Dock = DockStyle.Fill;
			this.synchronizationStatusPanel1.Location = new Point(3, 0);
			this.synchronizationStatusPanel1.Margin = new Padding(3, 0, 6, 0);
			this.synchronizationStatusPanel1.MinimumSize = new Size(0, 28);
			this.synchronizationStatusPanel1.Name = "synchronizationStatusPanel1";
			this.synchronizationStatusPanel1.PanelContainerOwner = null;
			this.synchronizationStatusPanel1.PropertyObjectType = null;
			this.synchronizationStatusPanel1.PSBackColor.AttributeName = "";
			this.synchronizationStatusPanel1.PSBackColor.AttributeType = "";
			this.synchronizationStatusPanel1.PSBackColor.Operation = default(OperationValue);
			this.synchronizationStatusPanel1.PSVisible.AttributeName = "";
			this.synchronizationStatusPanel1.PSVisible.AttributeType = "";
			this.synchronizationStatusPanel1.PSVisible.Operation = default(OperationValue);
			this.synchronizationStatusPanel1.PSWidgetIdentifer.AttributeName = "";
			this.synchronizationStatusPanel1.PSWidgetIdentifer.AttributeType = "";
			this.synchronizationStatusPanel1.PSWidgetIdentifer.Operation = default(OperationValue);
			this.synchronizationStatusPanel1.Size = new Size(826, 28);
			this.synchronizationStatusPanel1.TabIndex = 1;
			// 
			// TabsPanel
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.tableLayoutPanel1);
			this.MinimumSize = new Size(300, 100);
			this.Name = "TabsPanel";
			this.PSBackColor.AttributeName = "";
			this.PSBackColor.AttributeType = "";
			this.PSBackColor.Operation = default(OperationValue);
			this.PSVisible.AttributeName = "";
			this.PSVisible.AttributeType = "";
			this.PSVisible.Operation = default(OperationValue);
			this.PSWidgetIdentifer.AttributeName = "";
			this.PSWidgetIdentifer.AttributeType = "";
			this.PSWidgetIdentifer.Operation = default(OperationValue);
			this.Size = new Size(835, 500);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Sub classes
		#region TabPageOwnerDataFinder class
		/// <summary>
		/// Finds owners by id in the panel's shared owner list, using a stored key read by a
		/// predicate.
		/// </summary>
		private class TabPageOwnerDataFinder
		{
			private readonly List<TabPageOwnerData> tabPageOwnersData;

			private string ownerToFind;

			/// <summary>TabPageOwnerDataFinder constructor.</summary>
			/// <param name="myTabPageOwners"></param>
			public TabPageOwnerDataFinder(List<TabPageOwnerData> myTabPageOwners)
			{
				this.tabPageOwnersData = myTabPageOwners;
			}

			/// <summary>Find the owner in the list of owners.</summary>
			/// <param name="theSearchedOwner"></param>
			/// <returns>The index of the owner or -1.</returns>
			public int FindOwnerIndex(string theSearchedOwner)
			{
				// The key is stored in a field so that the HasOwner method can serve as the
				// Predicate for List.FindIndex.
				this.ownerToFind = theSearchedOwner;
				return this.tabPageOwnersData.FindIndex(
					new Predicate<TabPageOwnerData>(this.HasOwner));
			}
			/// <summary>Find the owner in the list of owners with its id.</summary>
			/// <param name="theSearchedOwnerId"></param>
			/// <returns>The TabPageOwnerData or null.</returns>
			public TabPageOwnerData FindOwnerData(string theSearchedOwnerId)
			{
				TabPageOwnerData result = null;
				int findOwnerIndex = FindOwnerIndex(theSearchedOwnerId);
				if (findOwnerIndex != -1)
				{
					result = this.tabPageOwnersData[findOwnerIndex];
				}
				return result;
			}

			/// <summary>
			/// string.Equals is an ordinal, case-sensitive comparison, so "Owner" and "owner" are
			/// different owners.
			/// </summary>
			private bool HasOwner(TabPageOwnerData tabPageOwnerData)
			{
				return tabPageOwnerData.Id.Equals(ownerToFind);
			}
		}
		#endregion

		#region TabPageOwnerData class
		/// <summary>
		/// An owner id and its tab descriptors in add order. The list is handed out directly, and
		/// the panel mutates it.
		/// </summary>
		private class TabPageOwnerData
		{
			private readonly string id;
			private readonly List<TabDescriptor> tabDescriptors = new List<TabDescriptor>();

			public TabPageOwnerData(string myId)
			{
				this.id = myId;
			}

			public string Id
			{
				get { return this.id; }
			}

			public List<TabDescriptor> TabDescriptors
			{
				get { return this.tabDescriptors; }
			}
		}
		#endregion

		#region TabDescriptorFinder class
		/// <summary>
		/// Locates descriptors in an owner's list, either by tab id or by the panel hosted in the
		/// tab page, using the same stored-key approach as TabPageOwnerDataFinder.
		/// </summary>
		private class TabDescriptorFinder
		{
			private ReferencedPanelContainer panelToFind;
			private string idToFind;

			/// <summary>TabDescriptorFinder constructor.</summary>
			public TabDescriptorFinder()
			{
			}
#pragma warning disable 1591
			/// <summary>
			/// Matches a descriptor whose TabPage directly contains the given panel among its
			/// controls.
			/// </summary>
			public int FindTabIndex(List<TabDescriptor> tabDescriptors, ReferencedPanelContainer theSearchedPanel)
			{
				this.panelToFind = theSearchedPanel;
				return tabDescriptors.FindIndex(new Predicate<TabDescriptor>(this.HasPanel));
			}
#pragma warning restore 1591
			/// <summary>Find the tab descriptor index in the list of tab descriptor.</summary>
			/// <param name="tabDescriptors"></param>
			/// <param name="theSearchedId"></param>
			/// <returns>The index of the Tab Descriptor or -1.</returns>
			public int FindTabIndex(List<TabDescriptor> tabDescriptors, string theSearchedId)
			{
				this.idToFind = theSearchedId;
				return tabDescriptors.FindIndex(new Predicate<TabDescriptor>(this.HasId));
			}

			/// <summary>Find the tab descriptor in the list of tab descriptor.</summary>
			/// <param name="tabDescriptors"></param>
			/// <param name="theSearchedId"></param>
			/// <returns>The found TabDescriptor or null.</returns>
			public TabDescriptor FindTabDescriptor(List<TabDescriptor> tabDescriptors, string theSearchedId)
			{
				TabDescriptor result = null;
				int findTabIndex = FindTabIndex(tabDescriptors, theSearchedId);
				if (findTabIndex != -1)
				{
					result = tabDescriptors[findTabIndex];
				}
				return result;
			}

			private bool HasPanel(TabDescriptor tabDescriptor)
			{
				return tabDescriptor.MyTabPage.Controls.Contains(panelToFind);
			}
			/// <summary>
			/// Ordinal, case-sensitive comparison of tab ids.
			/// </summary>
			private bool HasId(TabDescriptor tabDescriptor)
			{
				return tabDescriptor.MyId.Equals(idToFind);
			}
		}
		#endregion
		#region TabDescriptor class
		/// <summary>
		/// Owns one TabPage hosting a referenced panel container and keeps its text and image in
		/// sync with the title and bitmap attributes through their change events. Descriptors
		/// compare by tab order.
		/// </summary>
		private class TabDescriptor : IComparable<TabDescriptor>
		{
			/// <summary>
			/// Image operations the descriptor needs, implemented by TabDescriptorTools over the
			/// shared ImageList.
			/// </summary>
			public interface ITools
			{
				void AddImage(string imageId, string relativeFilePath);
				void RemoveImage(string imageId);
			}

			/// <summary>
			/// Separator joining the owner id, tab id and bitmap attribute id into an image key
			/// unique to each tab.
			/// </summary>
			private const string _ImageIdSeparator = "|";

			private readonly string id;
			private readonly IAttribute titleAttribute;
			private readonly IAttribute bitmapAttribute;
			private readonly ReferencedPanelContainer userPanel;
			private readonly TabPage tabPage;
			private readonly ITools tools;
			private readonly TabPageOwnerData owner;
			/// <summary>
			/// -1 means no explicit position; see the insertion rule in AddTabPageToTabControl.
			/// </summary>
			private int tabOrder;

			/// <summary>
			/// Whether the page belongs in the tab control. It is set by AddTabPageToTabControl and
			/// cleared by both removal methods.
			/// </summary>
			private bool isUsed;
			/// <summary>
			/// Raised after the title text changes and when the page's parent changes; the panel
			/// subscribes only while the page is in the control.
			/// </summary>
			public event OnTitleChangedDelegate OnTitleChanged;

            /// <summary>
            /// Set at construction and by ChangeVisibilityOfTabPage; ShowTabPage leaves it
            /// unchanged.
            /// </summary>
            public bool Visbile { get; set; }


		    public string HelpContext { get; set; }

		    /// <summary>
		    /// The title attribute must not be null, because it is read and subscribed to here. The
		    /// bitmap attribute may be null.
		    /// </summary>
		    public TabDescriptor(TabPageOwnerData myOwner, string myId, IAttribute myTitleAttribute, 
				IAttribute myBitmapAttribute, ReferencedPanelContainer myPanel, ITools myTools,int tabOder, bool visible,string helpContext)
			{
				this.owner = myOwner;
				this.id = myId;
				this.titleAttribute = myTitleAttribute;
				this.bitmapAttribute = myBitmapAttribute;
				this.userPanel = myPanel;
				this.tools = myTools;
				this.tabOrder = tabOder;
			    this.Visbile = visible;
				this.HelpContext = helpContext;

				// Create TabPage
				tabPage = new TabPage();
				// The help context is stored in the page's Tag, where OnDTMHelpRequested reads it.
				tabPage.Tag = helpContext;
				tabPage.UseVisualStyleBackColor = true;
				// The container fills the page, so the hosted panel takes the whole tab area.
				this.userPanel.Dock = DockStyle.Fill;
				this.tabPage.Controls.Add(this.userPanel);

				// The initial text and image are applied before any OnTitleChanged subscriber can
				// exist.
				UpdateTitle();
				UpdateBitmap();
				this.titleAttribute.ValueChanged += this.TitleValueChanged;
				// When the page enters or leaves a control, the bitmap is applied again and the
				// header width is recomputed.
				this.tabPage.ParentChanged += TabPageParentChanged;
				if (this.bitmapAttribute != null)
				{
					this.bitmapAttribute.ValueChanged += this.BitmapValueChanged;
				}
			}

			/// <summary>
			/// Detaches from the attributes and the page and removes this tab's image from the
			/// shared list; the TabPage itself is not disposed.
			/// </summary>
			public void Release()
			{
				if (this.bitmapAttribute != null)
				{
					// The key read here is the page's current ImageKey, which is null when no
					// image was set.
					this.tools.RemoveImage(tabPage.ImageKey);
				}
				this.titleAttribute.ValueChanged -= this.TitleValueChanged;
				this.tabPage.ParentChanged -= TabPageParentChanged;
				if (this.bitmapAttribute != null)
				{
					this.bitmapAttribute.ValueChanged -= this.BitmapValueChanged;
				}

			}

			public ReferencedPanelContainer ReferencedPanelContainer
			{
				get { return this.userPanel; }
			}

			/// <summary>
			/// Copies the attribute's string value into the page text, then notifies subscribers so
			/// UpdateTabItemSize can widen the headers.
			/// </summary>
			private void UpdateTitle()
			{
				this.tabPage.Text = this.titleAttribute.AsString();
				if (OnTitleChanged != null)
				{
					OnTitleChanged();
				}
			}

			/// <summary>
			/// Image key example: owner "O", tab "T", bitmap attribute id "B" give "O|T|B". A
			/// non-empty value loads that file under the key. An empty value removes the current
			/// image and clears the key. Without a bitmap attribute, the key is always null.
			/// </summary>
			private void UpdateBitmap()
			{
				if (this.bitmapAttribute != null)
				{
					string imageKey = owner.Id + _ImageIdSeparator + id + _ImageIdSeparator + this.bitmapAttribute.Id;
					string relativeFilePath = this.bitmapAttribute.AsString();
					// The key is assigned even if AddImage found no file, in which case the key
					// does not match any image in the list.
					if (!string.IsNullOrEmpty(relativeFilePath))
					{
						this.tools.AddImage(imageKey, relativeFilePath);
						this.tabPage.ImageKey = imageKey;
					}
					else
					{
						// The image is removed by the page's current key before the key is
						// cleared, so the shared list does not keep it.
						if (!string.IsNullOrEmpty(this.tabPage.ImageKey))
						{
							this.tools.RemoveImage(this.tabPage.ImageKey);
						}
						this.tabPage.ImageKey = null;
					}
				}
				else
				{
					this.tabPage.ImageKey = null;
				}
			}

			public TabPage MyTabPage
			{
				get { return this.tabPage; }
			}

			public string MyTitle
			{
				get { return this.titleAttribute.AsString(); }
			}

			public string MyId
			{
				get { return this.id; }
			}

			public bool IsUsed
			{
				get { return this.isUsed; }
				set { this.isUsed = value;}
			}

			/// <summary>
			/// Throws when the tab was created without a bitmap attribute, because the attribute is
			/// then null.
			/// </summary>
			public string MyBitmapAttribute
			{
				get { return this.bitmapAttribute.AsString(); }
			}

			public TabPageOwnerData MyOwner
			{
				get { return this.owner; }
			}

			public int MyTabOrder
			{
				get { return this.tabOrder; }
				set { this.tabOrder = value; }
			}

			/// <summary>
			/// Attribute change events reach the descriptor through these handlers and re-apply the
			/// title or the bitmap.
			/// </summary>
			private void TitleValueChanged(object sender, IAttribute attribute)
			{
				this.UpdateTitle();
			}

			private void BitmapValueChanged(object sender, IAttribute attribute)
			{
				this.UpdateBitmap();
			}

			/// <summary>
			/// A parent change covers both insertion into and removal from the tab control.
			/// </summary>
			private void TabPageParentChanged(object sender, EventArgs eventArgs)
			{
				UpdateBitmap();
				if (OnTitleChanged != null)
				{
					OnTitleChanged();
				}
			}




			#region IComparable<TabDescriptor> Members

			/// <summary>
			/// Ascending by tab order, so pages without an order (-1) come before ordered ones when
			/// the list is sorted.
			/// </summary>
			public int CompareTo(TabDescriptor other)
			{

				return MyTabOrder.CompareTo(other.MyTabOrder);
			}

			#endregion
		}
		#endregion
		#region TabDescriptorTools class
		/// <summary>
		/// Loads tab bitmaps into the shared ImageList; MyKernel and MyImageList must be set before
		/// AddImage is called.
		/// </summary>
		private class TabDescriptorTools : TabDescriptor.ITools
		{
			private IKernel kernel;
			private ImageList imageList;
			private const string _FunctionNameAddImage = "AddImage";

			private const string _ErrorMsgImageFileDoesNotExist =
				"{0}-{1} : can not find the image file \"{2}\" for image id \"{3}\".";

			/// <summary>TabDescriptorTools constructor.</summary>
			public TabDescriptorTools()
			{
			}

			public IKernel MyKernel
			{
				get { return this.kernel; }
				set { this.kernel = value; }
			}

			public ImageList MyImageList
			{
				get { return this.imageList; }
				set { this.imageList = value; }
			}

			/// <summary>Add an image in image list.</summary>
			/// <param name="imageId">the image identifier.</param>
			/// <param name="relativeFilePath">the image file relative path.</param>
			public void AddImage(string imageId, string relativeFilePath)
			{
				// The relative path is resolved against the kernel's data directory; a missing
				// file is skipped without any error.
				string filePath = this.kernel.GetFullAbsoluteDataPath(null, relativeFilePath);
				if (System.IO.File.Exists(filePath))
				{
					Image image = Image.FromFile(filePath);
					// An existing image under the same key is replaced, so a changed bitmap value
					// swaps the tab's image in place.
					if (this.imageList.Images.ContainsKey(imageId))
					{
						this.imageList.Images.RemoveByKey(imageId);
					}
					this.imageList.Images.Add(imageId, image);
				}
			}

			/// <summary>Remove an image from image list.</summary>
			/// <param name="imageId">the image identifier.</param>
			public void RemoveImage(string imageId)
			{
				// Removing an absent key is a no-op.
				if (this.imageList.Images.ContainsKey(imageId))
				{
					this.imageList.Images.RemoveByKey(imageId);
				}
			}
		}
		#endregion
		#region TabsPanelService class
		/// <summary>TabsPanelService class.</summary>
		public abstract class TabsPanelService : SynchronousService
		{
			/// <summary>
			/// Base for all panel services. Each service reads its arguments by the indexes of its
			/// ServiceArgs enum and calls the matching public method of the panel.
			/// </summary>
			private readonly TabsPanel tabsPanel;

			/// <summary>TabsPanelService constructor.</summary>
			/// <param name="serviceId">the service identifier.</param>
			/// <param name="myTabsPanel">the tabs panel.</param>
			protected TabsPanelService(string serviceId, TabsPanel myTabsPanel)
				: base(serviceId, myTabsPanel)
			{
				this.tabsPanel = myTabsPanel;
			}

			/// <summary>Get the tabs panel.</summary>
			public TabsPanel MyTabsPanel
			{
				get { return this.tabsPanel; }
			}

			/// <summary>Do service on tabs panel.</summary>
			/// <param name="arguments"></param>
			/// <returns>void.</returns>
			protected override object[] DoExecute(params object[] arguments)
			{
				// Off the UI thread the work is posted with BeginInvoke, so the empty result is
				// returned before the work runs, and any exception is raised on the UI thread.
				if (MyTabsPanel.InvokeRequired)
				{
					// The argument array is wrapped in another array so that BeginInvoke passes it
					// as the single object[] parameter instead of spreading its elements.
					object[] parameters = new object[] { arguments };
					LaunchServiceDeg launchServiceDelegate = this.LaunchService;
					MyTabsPanel.BeginInvoke(launchServiceDelegate, parameters);
				}
				else
				{
					LaunchService(arguments);
				}
				// Every service returns an empty result array.
				return new object[0];
			}

			/// <summary>Launch a service on the tabs panel.</summary>
			/// <param name="data"></param>
			/// <returns></returns>
			protected abstract object[] LaunchService(object[] data);

			/// <summary>
			/// Delegate shape used to post LaunchService through BeginInvoke.
			/// </summary>
			private delegate object[] LaunchServiceDeg(object[] arguments);
		}
		#endregion
		#region AddAttributeProviderService class
		/// <summary>AddAttributeProviderService class.</summary>
		public class AddAttributeProviderService : TabsPanelService
		{
			#region Public member datas
			/// <summary>
			/// Positions of the arguments in the service's object array. Count equals the number of
			/// required arguments.
			/// </summary>
			public enum ServiceArgs
			{
				#region Public member datas
				OwnerId,
				AttributeProvider,
				Count
				#endregion Public member datas
			}
			#endregion Public member datas

			/// <summary>
			/// Public id under which the service is registered with the services manager.
			/// </summary>
			public const string _ServiceId = "DeviceView.TabsPanel.AddAttributeProvider";

			private const string _FunctionNameDoExecute = "DoExecute";

			private const string _ParameterNameMyOwnerId = "myOwnerId";
			private const string _ParameterNameAttributeProvider = "attributeProvider";

			private const string _ErrorMsgBadParametersCount = "{0}-{1} : find \"{2}\" parameters, should have \"{3}\".";
			private const string _ErrorMsgBadParameterType = "{0}-{1} : bad parameter type for parameter \"{2}\".";

			/// <summary>AddAttributeProviderService constructor.</summary>
			/// <param name="myTabsPanel">the tabs panel.</param>
			public AddAttributeProviderService(TabsPanel myTabsPanel)
				: base(AddAttributeProviderService._ServiceId, myTabsPanel)
			{
			}

			/// <summary>Launch adding an AttributeProvider.</summary>
			/// <param name="data"></param>
			/// <returns></returns>
			protected override object[] LaunchService(object[] data)
			{
				// The arguments are cast directly, so a wrong type throws InvalidCastException and
				// a short array throws IndexOutOfRangeException when the service runs.
				object[] parameters = data;
				string myOwnerId = (string)parameters[(int)ServiceArgs.OwnerId];
				IParametersManagerPort attributeProvider = (IParametersManagerPort)parameters[(int)ServiceArgs.AttributeProvider];
				this.MyTabsPanel.AddAttributeProvider(myOwnerId, attributeProvider);
				return new object[0];
			}
		}
		#endregion
		#region RemoveAttributeProviderService class
		/// <summary>
		/// Service wrapper around RemoveAttributeProvider, taking an owner id and a provider.
		/// </summary>
		private class RemoveAttributeProviderService : TabsPanelService
		{
			#region Public member datas
			public enum ServiceArgs
			{
				#region Public member datas
				OwnerId,
				AttributeProvider,
				Count
				#endregion Public member datas
			}
			#endregion Public member datas

			#region Public constant fields
			public const string _ServiceId = "DeviceView.TabsPanel.RemoveAttributeProvider";
			#endregion

			private const string _FunctionNameDoExecute = "DoExecute";

			private const string _ParameterNameMyOwnerId = "myOwnerId";
			private const string _ParameterNameAttributeProvider = "attributeProvider";

			private const string _ErrorMsgBadParametersCount = "{0}-{1} : find \"{2}\" parameters, should have \"{3}\".";
			private const string _ErrorMsgBadParameterType = "{0}-{1} : bad parameter type for parameter \"{2}\".";

			/// <summary>Constructor.</summary>
			/// <param name="myTabsPanel">the tabs panel.</param>
			public RemoveAttributeProviderService(TabsPanel myTabsPanel)
				: base(RemoveAttributeProviderService._ServiceId, myTabsPanel)
			{
			}

			/// <summary>Launch removing an AttributeProvider.</summary>
			/// <param name="data"></param>
			/// <returns></returns>
			protected override object[] LaunchService(object[] data)
			{
				object[] parameters = data;
				string myOwnerId = (string)parameters[(int)ServiceArgs.OwnerId];
				IParametersManagerPort attributeProvider = (IParametersManagerPort)parameters[(int)ServiceArgs.AttributeProvider];
				this.MyTabsPanel.RemoveAttributeProvider(myOwnerId, attributeProvider);
				return new object[0];
			}
		}
		#endregion
		#region RemoveOwnerAttributeProvidersService class
		/// <summary>
		/// Service wrapper around RemoveAttributeProviderOwner, taking only an owner id.
		/// </summary>
		private class RemoveOwnerAttributeProvidersService : TabsPanelService
		{
			#region Public member datas
			public enum ServiceArgs
			{
				#region Public member datas
				OwnerId,
				Count
				#endregion Public member datas
			}
			#endregion Public member datas

			#region Public constant fields
			public const string _ServiceId = "DeviceView.TabsPanel.RemoveOwnerAttributeProviders";
			#endregion

			private const string _FunctionNameDoExecute = "DoExecute";

			private const string _ParameterNameMyOwnerId = "myOwnerId";

			private const string _ErrorMsgBadParametersCount = "{0}-{1} : find \"{2}\" parameters, should have \"{3}\".";
			private const string _ErrorMsgBadParameterType = "{0}-{1} : bad parameter type for parameter \"{2}\".";

			/// <summary>Constructor.</summary>
			/// <param name="myTabsPanel">the buill tabs panel.</param>
			public RemoveOwnerAttributeProvidersService(TabsPanel myTabsPanel)
				: base(RemoveOwnerAttributeProvidersService._ServiceId, myTabsPanel)
			{
			}

			/// <summary>Launch removing an AttributeProvider.</summary>
			/// <param name="data"></param>
			/// <returns></returns>
			protected override object[] LaunchService(object[] data)
			{
				string myOwnerId = (string)data[(int)ServiceArgs.OwnerId];
				this.MyTabsPanel.RemoveAttributeProviderOwner(myOwnerId);
				return new object[0];
			}
		}
		#endregion
		#region AddTabPagesFromBufferService
		/// <summary>
		/// Service wrapper around AddTabPagesFromBuffer, taking an owner id and the XML text of a
		/// tab page list.
		/// </summary>
		private class AddTabPagesFromBufferService : TabsPanelService
		{
			#region Public member datas
			public enum ServiceArgs
			{
				#region Public member datas
				OwnerId,
				TabPageListBuffer,
				Count
				#endregion Public member datas
			}
			#endregion Public member datas

			#region Public constant fields
			public const string _ServiceId = "DeviceView.TabsPanel.AddTabsFromBuffer";
			#endregion

			private const string _FunctionNameDoExecute = "DoExecute";

			private const string _ParameterNameMyOwnerId = "myOwnerId";
			private const string _ParameterNameMyTabPageListBuffer = "myTabPageListBuffer";
			private const string _ParameterNameMyBitmapAttributeFullPath = "myBitmapAttributeFullPath";
			private const string _ParameterNameMyPanelId = "myPanelId";

			private const string _ErrorMsgBadParametersCount = "{0}-{1} : find \"{2}\" parameters, should have \"{3}\".";
			private const string _ErrorMsgBadParameterType = "{0}-{1} : bad parameter type for parameter \"{2}\".";

			/// <summary>Constructor.</summary>
			/// <param name="myTabsPanel">the tabs panel.</param>
			public AddTabPagesFromBufferService(TabsPanel myTabsPanel)
				: base(_ServiceId, myTabsPanel)
			{
			}

			/// <summary>Launch adding tab pages.</summary>
			/// <param name="data"></param>
			/// <returns></returns>
			protected override object[] LaunchService(object[] data)
			{
				object[] parameters = data;
				string myOwnerId = (string)parameters[(int)ServiceArgs.OwnerId];
				string myTabPageListBuffer = (string)parameters[(int)ServiceArgs.TabPageListBuffer];
				// The buffer is parsed on the UI thread, where AddTabPagesFromBuffer also adds the
				// pages to the control.
				MyTabsPanel.AddTabPagesFromBuffer(myOwnerId, myTabPageListBuffer);
				return new object[0];
			}
		}
		#endregion
		#region AddTabPageService class
		/// <summary>
		/// Service wrapper around AddTabPage. It always adds a visible page with an empty help
		/// context.
		/// </summary>
		private class AddTabPageService : TabsPanelService
		{
			#region Public member datas
			public enum ServiceArgs
			{
				#region Public member datas
				OwnerId,
				TabPageId,
				TitleAttributeFullPath,
				BitmapAttributeFullPath,
				PanelId,
				/// <summary>
				/// TabOrder comes after Count, so its index is 6. The optional order therefore
				/// needs a seven-entry array whose index 5 is only a placeholder.
				/// </summary>
				Count,
                // this value is optional
                TabOrder
				#endregion Public member datas
			}
			#endregion Public member datas

			#region Public constant fields
			public const string _ServiceId = "DeviceView.TabsPanel.AddTab";
			#endregion
			private const string _FunctionNameDoExecute = "DoExecute";

			private const string _ParameterNameMyOwnerId = "myOwnerId";
			private const string _ParameterNameMyTabPageId = "myTabPageId";
			private const string _ParameterNameMyTitleAttributeFullPath = "myTitleAttributeFullPath";
			private const string _ParameterNameMyBitmapAttributeFullPath = "myBitmapAttributeFullPath";
			private const string _ParameterNameMyPanelId = "myPanelId";

			private const string _ErrorMsgBadParametersCount = "{0}-{1} : find \"{2}\" parameters, should have \"{3}\".";
			private const string _ErrorMsgBadParameterType = "{0}-{1} : bad parameter type for parameter \"{2}\".";

			/// <summary>Constructor.</summary>
			/// <param name="myTabsPanel">the tabs panel.</param>
			public AddTabPageService(TabsPanel myTabsPanel)
				: base(_ServiceId, myTabsPanel)
			{
			}

			/// <summary>Launch adding a tab page.</summary>
			/// <param name="data"></param>
			/// <returns></returns>
			protected override object[] LaunchService(object[] data)
			{
				// extract the arguments
				object[] parameters = data;
				string myOwnerId = (string)parameters[(int)ServiceArgs.OwnerId];
				string myTabPageId = (string)parameters[(int)ServiceArgs.TabPageId];
				string myTitleAttributeFullPath = (string)parameters[(int)ServiceArgs.TitleAttributeFullPath];
				string myBitmapAttributeFullPath = (string)parameters[(int)ServiceArgs.BitmapAttributeFullPath];
				string myPanelId = (string)parameters[(int)ServiceArgs.PanelId];
				// The order is read only when the array has exactly 7 entries, and it must be a
				// string. For example, "2" gives order 2, "x" gives -1, and a boxed int makes the
				// cast throw.
				Int16 tabOrder = -1;
				if(parameters.Length == (int)ServiceArgs.TabOrder + 1)
					if (!Int16.TryParse((string)parameters[(int)ServiceArgs.TabOrder], out tabOrder))
						tabOrder = -1;
                // The Int16 order widens to the int parameter; -1 means the page is appended.
                MyTabsPanel.AddTabPage(myOwnerId, myTabPageId, myTitleAttributeFullPath, myBitmapAttributeFullPath, myPanelId, tabOrder,true,"");
				return new object[0];
			}
		}
		#endregion
		#region RemoveTabPageService class
		/// <summary>
		/// Service wrapper around RemoveTabPage, taking an owner id and a tab page id.
		/// </summary>
		private class RemoveTabPageService : TabsPanelService
		{
			#region Public member datas
			public enum ServiceArgs
			{
				#region Public member datas
				OwnerId,
				TabPageId,
				Count
				#endregion Public member datas
			}
			#endregion Public member datas

			#region Public constant fields
			public const string _ServiceId = "DeviceView.TabsPanel.RemoveTab";
			#endregion

			private const string _FunctionNameDoExecute = "DoExecute";

			private const string _ParameterNameMyOwnerId = "myOwnerId";
			private const string _ParameterNameMyTabPageId = "myTabPageId";

			private const string _ErrorMsgBadParametersCount = "{0}-{1} : find \"{2}\" parameters, should have \"{3}\".";
			private const string _ErrorMsgBadParameterType = "{0}-{1} : bad parameter type for parameter \"{2}\".";

			/// <summary>Constructor.</summary>
			/// <param name="myTabsPanel">the tabs panel.</param>
			public RemoveTabPageService(TabsPanel myTabsPanel)
				: base(_ServiceId, myTabsPanel)
			{
			}

			/// <summary>Launch removing a tab page.</summary>
			/// <param name="data"></param>
			/// <returns></returns>
			protected override object[] LaunchService(object[] data)
			{
				// extract the arguments
				object[] parameters = data;
				string myOwnerId = (string)parameters[(int)ServiceArgs.OwnerId];
				string myTabPageId = (string)parameters[(int)ServiceArgs.TabPageId];
				this.MyTabsPanel.RemoveTabPage(myOwnerId, myTabPageId);
				return new object[0];
			}
		}
		#endregion
		#region RemoveTabPagesOwnerService class
		/// <summary>
		/// Service wrapper around RemoveTabPageOwner, taking only an owner id.
		/// </summary>
		private class RemoveTabPagesOwnerService : TabsPanelService
		{
			#region Public member datas
			public enum ServiceArgs
			{
				#region Public member datas
				OwnerId,
				Count
				#endregion Public member datas
			}
			#endregion Public member datas

			#region Public constant fields
			public const string _ServiceId = "DeviceView.TabsPanel.RemoveTabsOwner";
			#endregion

			private const string _FunctionNameDoExecute = "DoExecute";

			private const string _ParameterNameMyOwnerId = "myOwnerId";

			private const string _ErrorMsgBadParametersCount = "{0}-{1} : find \"{2}\" parameters, should have \"{3}\".";
			private const string _ErrorMsgBadParameterType = "{0}-{1} : bad parameter type for parameter \"{2}\".";

			/// <summary>Constructor.</summary>
			/// <param name="myTabsPanel">the tabs panel.</param>
			public RemoveTabPagesOwnerService(TabsPanel myTabsPanel)
				: base(_ServiceId, myTabsPanel)
			{
			}

			/// <summary>Launch removing tab pages for a given owner.</summary>
			/// <param name="data"></param>
			/// <returns></returns>
			protected override object[] LaunchService(object[] data)
			{
				string myOwnerId = (string)data[(int)ServiceArgs.OwnerId];
				this.MyTabsPanel.RemoveTabPageOwner(myOwnerId);
				return new object[0];
			}
		}
		#endregion
		#region ActivateTabPageService class
		/// <summary>
		/// Service wrapper around ActivateTabPage; an unknown page falls back to the first page.
		/// </summary>
		private class ActivateTabPageService : TabsPanelService
		{
			#region Public member datas
			public enum ServiceArgs
			{
				#region Public member datas
				OwnerId,
				TabPageId,
				Count
				#endregion Public member datas
			}
			#endregion Public member datas

			#region Public constant fields
			public const string _ServiceId = "DeviceView.TabsPanel.ActivateTab";
			#endregion

			private const string _FunctionNameDoExecute = "DoExecute";

			private const string _ParameterNameMyOwnerId = "myOwnerId";
			private const string _ParameterNameMyTabPageId = "myTabPageId";

			private const string _ErrorMsgBadParametersCount = "{0}-{1} : find \"{2}\" parameters, should have \"{3}\".";
			private const string _ErrorMsgBadParameterType = "{0}-{1} : bad parameter type for parameter \"{2}\".";

			/// <summary>Constructor.</summary>
			/// <param name="myTabsPanel">the tabs panel.</param>
			public ActivateTabPageService(TabsPanel myTabsPanel)
				: base(_ServiceId, myTabsPanel)
			{
			}

			/// <summary>Launch activating a tab page.</summary>
			/// <param name="data"></param>
			/// <returns></returns>
			protected override object[] LaunchService(object[] data)
			{
				// extract the arguments
				object[] parameters = data;
				string myOwnerId = (string)parameters[(int)ServiceArgs.OwnerId];
				string myTabPageId = (string)parameters[(int)ServiceArgs.TabPageId];

				MyTabsPanel.ActivateTabPage(myOwnerId, myTabPageId);

				return new object[0];
			}
		}
		#endregion
		#region ShowTabPageService class
		/// <summary>
		/// Service wrapper around ShowTabPage. Hiding through this service releases the tab's
		/// panel.
		/// </summary>
		private class ShowTabPageService : TabsPanelService
		{
			#region Public member datas
			public enum ServiceArgs
			{
				#region Public member datas
				OwnerId,
				TabPageId,
				ShowedState,
				Count
				#endregion Public member datas
			}
			#endregion Public member datas

			#region Public constant fields
			public const string _ServiceId = "DeviceView.TabsPanel.ShowTab";
			#endregion

			private const string _FunctionNameDoExecute = "DoExecute";

			private const string _ParameterNameMyOwnerId = "myOwnerId";
			private const string _ParameterNameMyTabPageId = "myTabPageId";
			private const string _ParameterNameShowedState = "showedState";

			private const string _ErrorMsgBadParametersCount = "{0}-{1} : find \"{2}\" parameters, should have \"{3}\".";
			private const string _ErrorMsgBadParameterType = "{0}-{1} : bad parameter type for parameter \"{2}\".";

			/// <summary>Constructor.</summary>
			/// <param name="myTabsPanel">the tabs panel.</param>
			public ShowTabPageService(TabsPanel myTabsPanel)
				: base(_ServiceId, myTabsPanel)
			{
			}

			/// <summary>Launch showing or hiding tab page.</summary>
			/// <param name="data"></param>
			/// <returns></returns>
			protected override object[] LaunchService(object[] data)
			{
				// extract the arguments
				object[] parameters = data;
				string myOwnerId = (string)parameters[(int)ServiceArgs.OwnerId];
				string myTabPageId = (string)parameters[(int)ServiceArgs.TabPageId];
				// The state must be a boxed bool; any other type makes the unboxing throw.
				bool showedState = (bool)parameters[(int)ServiceArgs.ShowedState];
				MyTabsPanel.ShowTabPage(myOwnerId, myTabPageId, showedState);
				return new object[0];
			}
		}
        #endregion
        #region ChangeVisibilityOfTabService class
		/// <summary>
		/// Class maintain visibility for tab
		/// </summary>
        private class ChangeVisibilityOfTabService : TabsPanelService
        {
            #region Public member datas
            /// <summary>
            /// Arguments: owner id, tab page id and a boxed bool. Hiding through this service keeps
            /// the tab's panel loaded.
            /// </summary>
            public enum ServiceArgs
            {
                OwnerId,
                TabPageId,
                Visible,
                Count
            }
            #endregion Public member datas

            #region Public constant fields
            public const string _ServiceId = "DeviceView.TabsPanel.ChangeVisibilityOfTab";
            #endregion Public constant field end

            private const string _FunctionNameDoExecute = "DoExecute";

            private const string _ParameterNameMyOwnerId = "myOwnerId";
            private const string _ParameterNameMyTabPageId = "myTabPageId";
            private const string _ParameterNameShowedState = "visible";

            private const string _ErrorMsgBadParametersCount = "{0}-{1} : find \"{2}\" parameters, should have \"{3}\".";
            private const string _ErrorMsgBadParameterType = "{0}-{1} : bad parameter type for parameter \"{2}\".";

            /// <summary>Constructor.</summary>
            /// <param name="myTabsPanel">the tabs panel.</param>
            public ChangeVisibilityOfTabService(TabsPanel myTabsPanel)
                : base(_ServiceId, myTabsPanel)
            {
            }

            /// <summary>Launch showing or hiding tab page.</summary>
            /// <param name="data"></param>
            /// <returns></returns>
            protected override object[] LaunchService(object[] data)
            {
                // extract the arguments
                object[] parameters = data;
                string myOwnerId = (string)parameters[(int)ServiceArgs.OwnerId];
                string myTabPageId = (string)parameters[(int)ServiceArgs.TabPageId];
                bool visible = (bool)parameters[(int)ServiceArgs.Visible];
                // The Visbile flag is updated, unlike with the ShowTabPage service.
                MyTabsPanel.ChangeVisibilityOfTabPage(myOwnerId, myTabPageId, visible);
                return new object[0];
            }
        }
        #endregion

        #region EnableTabPageService class
		/// <summary>
		/// Service to enable/disable tab page
		/// </summary>
        private class EnableTabPageService : TabsPanelService
        {
            #region Public member datas
            /// <summary>
            /// Arguments: owner id, tab page id and a boxed bool for the enabled state.
            /// </summary>
            public enum ServiceArgs
            {
                OwnerId,
                TabPageId,
                EnabledState,
                Count
            }
            #endregion Public member datas

            #region Public constant fields
            public const string _ServiceId = "DeviceView.TabsPanel.EnableTab";
            #endregion Public constant field end

            private const string _FunctionNameDoExecute = "DoExecute";

            private const string _ParameterNameMyOwnerId = "myOwnerId";
            private const string _ParameterNameMyTabPageId = "myTabPageId";
            private const string _ParameterNameEnabledState = "enabledState";

            private const string _ErrorMsgBadParametersCount = "{0}-{1} : find \"{2}\" parameters, should have \"{3}\".";
            private const string _ErrorMsgBadParameterType = "{0}-{1} : bad parameter type for parameter \"{2}\".";

            /// <summary>Constructor.</summary>
            /// <param name="myTabsPanel">the tabs panel.</param>
            public EnableTabPageService(TabsPanel myTabsPanel)
                : base(_ServiceId, myTabsPanel)
            {
            }

			/// <summary>
			/// launch enabling/disabling tab page
			/// </summary>
			/// <param name="data"></param>
			/// <returns></returns>
            protected override object[] LaunchService(object[] data)
            {
                // extract the arguments
                object[] parameters = data;
                string myOwnerId = (string)parameters[(int)ServiceArgs.OwnerId];
                string myTabPageId = (string)parameters[(int)ServiceArgs.TabPageId];
                bool enabled = (bool)parameters[(int)ServiceArgs.EnabledState];
                // The service has already marshalled onto the UI thread, so EnableTabPage applies
                // the state directly.
                MyTabsPanel.EnableTabPage(myOwnerId, myTabPageId, enabled);
                return new object[0];
            }
        }
        #endregion
        #endregion Sub classes
	}
}
