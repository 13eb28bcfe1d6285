/*
 * Hosts a tree-view screen whose tree tabs sit beside a toolbar and a display area. Selecting a
 * tree node or a representation mode places the matching sub-panel in displayPanel, and the
 * toolbar's expand/collapse and search controls are enabled from that sub-panel's EXPAND_SUPPORTED
 * and SEARCH_SUPPORTED properties. Toolbar actions reach the current sub-panel as property
 * updates, and search success is read back through LAST_SEARCH_SUCCESSFULL. Setting KERNEL
 * subscribes to a synchronization attribute, and each change recolours the toolbar and pushes
 * COLORS and SYNCHRONIZED_STATE to every registered client panel. Methods that touch controls
 * re-post themselves to the UI thread when called from another thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Tools;

using ExtGUILibrary.Panels;
using Panel=System.Windows.Forms.Panel;
using GUILibraryInterfaces.BaseClassContainer;
using ParametersManager.Valorizations.Attributes.Enum;
using GUILibraryInterfaces.FunctionalPanel;
using ArchitectureLayer.Architecture;
using ParametersManager.Architecture;
using static GUILibraryInterfaces.Common.PropertyModel;
using System.Drawing;
using ExtGUILibrary.Controls.Syncfusion.ExtPSGridGrouping;
using ParametersManager.Valorizations.Attributes;

namespace RENLAVO.ParametersList.Panel
{
	public class ParametersListPanel :  TreeViewScreenPanel
	{
		#region Constants

        /// <summary>
        /// Property names exchanged with sub-panels; reads are guarded with ContainsKey, so a
        /// sub-panel that lacks a name simply leaves the related feature off.
        /// </summary>
        private const string _EXPAND_ALL = "EXPAND_ALL";
        private const string _EXPAND_SUPPORTED = "EXPAND_SUPPORTED";
		private const string _SEARCH_SUPPORTED = "SEARCH_SUPPORTED";
		private const string _SEARCH = "SEARCH";
		private const string _LAST_SEARCH_SUCCESSFULL = "LAST_SEARCH_SUCCESSFULL";
		private const string _VISIBLE_COLUMNS_ORDER = "VISIBLE_COLUMNS_ORDER";
		private const string _COLORS = "COLORS";
		private const string _KERNEL = "KERNEL";
		private const string _SYNCHRONIZED_STATE = "SYNCHRONIZED_STATE";

		/// <summary>
		/// The first brick whose port returns a model for this id is the one the synchronization
		/// attribute is read from, through the path below.
		/// </summary>
		private const string _ENVIRONMENT_MODELID = "Environment"; 
		private const string _SYNCHRONIZATION_ATTR_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
		private const string _PARAMETERSLIST_ROOTNAME = "ParametersList.";
		#endregion

		#region Constants attributes

		/// <summary>
		/// Colour pairs for the toolbar and sub-panels: the notSynchronized pair applies at
		/// construction and for attribute value 0, and the synchronized pair applies for value 1.
		/// </summary>
		private readonly Color notSynchronizedMainColor = Color.FromArgb(147, 198, 227);
		private readonly Color notSynchronizedDarkColor = Color.FromArgb(0, 153, 203);

		private readonly Color synchronizedMainColor = Color.FromArgb(255, 205, 122);
		private readonly Color synchronizedDarkColor = Color.FromArgb(254, 159, 65);
		
		#endregion

		#region Components

		private System.Windows.Forms.Panel toolPanel;
		private System.Windows.Forms.Panel displayPanel;
		private CollapsingPanel collapsingPanel;
		private RepresentationModePanel representationModePanel;
		private SplitContainerAdv splitContainerAdv;
		
		#endregion
		#region Variables

		/// <summary>
		/// Current colour pair, set in the constructor and in OnSynchronizationChanged, and sent by
		/// UpdatePanelColors.
		/// </summary>
		private Color mainColor;
		private Color darkColor;
		/// <summary>
		/// Kept so the same handler can be detached when KERNEL is set to null or in Unload.
		/// </summary>
		private IAttribute synchronizedAttr;
		#endregion

		public bool IsSynchronized { get { return isSynchronized; } }
		private SearchPanel searchPanel;
		/// <summary>
		/// False until the attribute reports 1; values other than 0 or 1 leave it unchanged.
		/// </summary>
		private bool isSynchronized;


		#region Constructors

		public ParametersListPanel ():base()
		{
			this.RootConfigName = _PARAMETERSLIST_ROOTNAME;

			// The child controls must exist before the Init methods attach their events.
			InitializeComponent();

			this.InitRepresentationModesPanel();
			this.InitExpandCollapseArea();
			this.InitSearchArea();
			this.InitDisplayArea();

			// Not-synchronized colours apply until the attribute is first read when KERNEL is set.
			mainColor = notSynchronizedMainColor;
			darkColor = notSynchronizedDarkColor;

			this.OnNodeSelected += new OnNodeSelectedEventHandler(TreeViewsTabs_OnNodeSelected);
			this.OnRepresentationAdded += new OnRepresentationAddedEventHandler(TreeViewScreenPanel_OnRepresentationAdded);
			this.OnRepresentationRemoved += new OnRepresentationRemovedEventHandler(TreeViewScreenPanel_OnRepresentationRemoved);
			this.OnRepresentationModeChanged += new OnRepresentationModeChangedEventHandler(TreeViewsScreenPanel_OnRepresentationModeChanged);
			this.OnRepresentationModesAvailabilityChanged += new OnRepresentationModesAvailabilityChangedEventHandler(TreeViewsScreenPanel_OnRepresentationModesAvailabilityChanged);
		}
	
		/// <summary>
		/// Detaches the same handlers as Unload, with null checks because Unload nulls the
		/// representation and collapsing fields.
		/// </summary>
		~ParametersListPanel ()
		{
			this.OnNodeSelected -= new OnNodeSelectedEventHandler(TreeViewsTabs_OnNodeSelected);
			this.OnRepresentationAdded -= new OnRepresentationAddedEventHandler(TreeViewScreenPanel_OnRepresentationAdded);
			this.OnRepresentationRemoved -= new OnRepresentationRemovedEventHandler(TreeViewScreenPanel_OnRepresentationRemoved);
			this.OnRepresentationModeChanged -= new OnRepresentationModeChangedEventHandler(TreeViewsScreenPanel_OnRepresentationModeChanged);
			this.OnRepresentationModesAvailabilityChanged -=new OnRepresentationModesAvailabilityChangedEventHandler(TreeViewsScreenPanel_OnRepresentationModesAvailabilityChanged);
			if (representationModePanel != null)
			{
				this.representationModePanel.OnRepresentationModeSelected -= new RepresentationModePanel.OnRepresentationModeSelectedHandler(RepresentationModePanel_OnRepresentationModeSelected);
			}

			if (collapsingPanel != null)
			{
				this.collapsingPanel.ExpandCollapse -= new CollapsingPanel.ExpandCollapseHandler(CollapsingPanel_ExpandCollapse);
			}

			if (searchPanel != null)
			{
				this.searchPanel.OnSearch -= new SearchPanel.SearchHandler(SearchPanel_OnSearch);
				this.searchPanel.OnColumnListAsked -= new SearchPanel.ColumnListAskedHandler(SearchPanel_OnColumnListAsked);
			}
		}
		#endregion

		#region Delegates
		/// <summary>
		/// Used with BeginInvoke to re-post the matching method onto the UI thread.
		/// </summary>
		private delegate void InvokeDisplayPanel(IPanelContainer panelToDisplay);
		private delegate void InvokeUpdateSubpanelProperties(IPanelContainer parentPanel); 
		private delegate void InvokeOnSynchronizedChanged(object sender, IAttribute attribute);
		#endregion


		/// <summary>
		/// Invoke is synchronous, so a caller on another thread waits until the property is
		/// applied; the base handling runs before the keys below.
		/// </summary>
		public override void SetPropertyValue(string propertyName, object propertyValue)
		{

			if (this.InvokeRequired)
			{
				this.Invoke( new MethodInvoker(delegate()
				{
					SetPropertyValue(propertyName, propertyValue);
				}));

				return;
			}

			base.SetPropertyValue(propertyName, propertyValue);
			switch (propertyName)
			{
                case _KERNEL:
					kernel = (IKernel)propertyValue;
					if (kernel != null)
					{
						this.representationModePanel.BitmapsFolderPath = kernel.GetFullAbsoluteBitmapsPath(null);
                        foreach (ParametersManagerBrick parameterManagerBrick in kernel.ElementsProvider.GetElements<ParametersManagerBrick>())
                        {
                            // Only the first brick exposing the Environment model is used, and the
                            // loop stops there even when the attribute path returns null.
                            if (parameterManagerBrick.parameterManagerPort.GetModel(_ENVIRONMENT_MODELID) != null)
                            {
                                this.synchronizedAttr = parameterManagerBrick.parameterManagerPort.GetAttribute(_SYNCHRONIZATION_ATTR_PATH);
                                if (this.synchronizedAttr == null)
                                    break;

                                this.synchronizedAttr.ValueChanged += new IAttributeValueChangedHandler(OnSynchronizationChanged);
                                // A direct call applies the current value at once instead of
                                // waiting for the first change.
                                OnSynchronizationChanged(this, this.synchronizedAttr);
                                break;
                            }
                        }
					}
					else
					{
						// A null kernel only detaches the handler, so the colours and state stay
						// at their last values.
						if ( this.synchronizedAttr != null )
						{
							this.synchronizedAttr.ValueChanged -= new IAttributeValueChangedHandler(OnSynchronizationChanged); 
						}
					}
					break;
				// Accepted, with nothing done beyond the base handling.
				case "REGISTER_CLIENT":
				case "UNREGISTER_CLIENT":
					break;
				// Redisplaying the same panel destroys and rebuilds its layout.
				case "UPDATE_CURRENT_SELECTED_PANEL":
                    DisplayPanel(this.CurrentSelectedPanel);
					break;
			}
		}
		
		/// <summary>
		/// Runs the base unload first, then removes every handler the constructor and Init methods
		/// attached and releases the two toolbar selectors.
		/// </summary>
		public override void Unload()
		{
			base.Unload();

			this.OnNodeSelected -= new OnNodeSelectedEventHandler(TreeViewsTabs_OnNodeSelected);
			this.OnRepresentationAdded -= new OnRepresentationAddedEventHandler(TreeViewScreenPanel_OnRepresentationAdded);
			this.OnRepresentationRemoved -= new OnRepresentationRemovedEventHandler(TreeViewScreenPanel_OnRepresentationRemoved);
			this.OnRepresentationModeChanged -= new OnRepresentationModeChangedEventHandler(TreeViewsScreenPanel_OnRepresentationModeChanged);
			this.OnRepresentationModesAvailabilityChanged -= new OnRepresentationModesAvailabilityChangedEventHandler(TreeViewsScreenPanel_OnRepresentationModesAvailabilityChanged);

			if (this.representationModePanel != null)
			{
				this.representationModePanel.OnRepresentationModeSelected -= new RepresentationModePanel.OnRepresentationModeSelectedHandler(RepresentationModePanel_OnRepresentationModeSelected);
				this.representationModePanel.Release();
			}

			if (this.collapsingPanel != null)
			{
				this.collapsingPanel.ExpandCollapse -= new CollapsingPanel.ExpandCollapseHandler(CollapsingPanel_ExpandCollapse);
				this.collapsingPanel.Release();
			}

			if (this.searchPanel != null)
			{
				this.searchPanel.OnSearch -= new SearchPanel.SearchHandler(SearchPanel_OnSearch);
				this.searchPanel.OnColumnListAsked -= new SearchPanel.ColumnListAskedHandler(SearchPanel_OnColumnListAsked);
			}

			if (this.synchronizedAttr != null)
			{
				this.synchronizedAttr.ValueChanged -= new IAttributeValueChangedHandler(OnSynchronizationChanged); 
				this.synchronizedAttr = null;
			}

			this.representationModePanel = null;
			this.collapsingPanel = null;
		}	

		#region Init Methods
		
		/// <summary>
		/// Places the tree tabs in the left split pane. The right pane holds a top-docked toolPanel
		/// (search on the left, collapse on the right, mode selector filling the middle) above the
		/// fill-docked displayPanel. Search starts disabled until a panel reports SEARCH_SUPPORTED.
		/// </summary>
		private void InitializeComponent()
		{
            this.splitContainerAdv = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            this.displayPanel = new System.Windows.Forms.Panel();
            this.toolPanel = new System.Windows.Forms.Panel();
            this.searchPanel = new SearchPanel();
            this.representationModePanel = new RepresentationModePanel();
            this.collapsingPanel = new CollapsingPanel();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewTabsControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv)).BeginInit();
            this.splitContainerAdv.Panel1.SuspendLayout();
            this.splitContainerAdv.Panel2.SuspendLayout();
            this.splitContainerAdv.SuspendLayout();
            this.toolPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewTabsControl
            // 
            this.treeViewTabsControl.ActiveTabColor = System.Drawing.SystemColors.ControlLightLight;
            this.treeViewTabsControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.treeViewTabsControl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.treeViewTabsControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeViewTabsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewTabsControl.FixedSingleBorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.treeViewTabsControl.Font = new System.Drawing.Font("Arial", 10F);
            this.treeViewTabsControl.Size = new System.Drawing.Size(198, 546);
            this.treeViewTabsControl.TabPanelBackColor = System.Drawing.Color.Transparent;
            // 
            // splitContainerAdv
            // 
            this.splitContainerAdv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerAdv.Location = new System.Drawing.Point(6, 36);
            this.splitContainerAdv.Name = "splitContainerAdv";
            // 
            // splitContainerAdv.Panel1
            // 
            this.splitContainerAdv.Panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.splitContainerAdv.Panel1.Controls.Add(this.treeViewTabsControl);
            // 
            // splitContainerAdv.Panel2
            // 
            this.splitContainerAdv.Panel2.BackColor = System.Drawing.Color.Gainsboro;
            this.splitContainerAdv.Panel2.Controls.Add(this.displayPanel);
            this.splitContainerAdv.Panel2.Controls.Add(this.toolPanel);
            this.splitContainerAdv.Size = new System.Drawing.Size(992, 546);
            this.splitContainerAdv.SplitterDistance = 198;
            this.splitContainerAdv.TabIndex = 0;
            this.splitContainerAdv.Text = "splitContainerAdv";
            // 
            // searchPanel
            // 
            this.searchPanel.AutoSize = true;
            this.searchPanel.BackColor = System.Drawing.Color.Transparent;
            this.searchPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.searchPanel.Enabled = false;
            this.searchPanel.Font = new System.Drawing.Font("Arial", 9F);
            this.searchPanel.Location = new System.Drawing.Point(2, 2);
            this.searchPanel.MinimumSize = new System.Drawing.Size(460, 42);
            this.searchPanel.Name = "searchPanel";
            this.searchPanel.Padding = new System.Windows.Forms.Padding(3);
            this.searchPanel.Size = new System.Drawing.Size(490, 50);
            this.searchPanel.TabIndex = 3;
            // 
            // displayPanel
            // 
            this.displayPanel.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.displayPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.displayPanel.Location = new System.Drawing.Point(0, 54);
            this.displayPanel.Name = "displayPanel";
            this.displayPanel.Padding = new System.Windows.Forms.Padding(6, 2, 6, 6);
            this.displayPanel.Size = new System.Drawing.Size(787, 492);
            this.displayPanel.TabIndex = 1;
            // 
            // toolPanel
            // 
            this.toolPanel.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.toolPanel.Controls.Add(this.searchPanel);
            this.toolPanel.Controls.Add(this.representationModePanel);
            this.toolPanel.Controls.Add(this.collapsingPanel);
            this.toolPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolPanel.Location = new System.Drawing.Point(0, 0);
            this.toolPanel.MinimumSize = new System.Drawing.Size(0, 46);
            this.toolPanel.Name = "toolPanel";
            this.toolPanel.Padding = new System.Windows.Forms.Padding(2);
            this.toolPanel.Size = new System.Drawing.Size(787, 54);
            this.toolPanel.TabIndex = 0;
            // 
            // representationModePanel
            // 
            this.representationModePanel.AutoSize = true;
            this.representationModePanel.BackColor = System.Drawing.Color.Transparent;
            this.representationModePanel.BitmapsFolderPath = null;
            this.representationModePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.representationModePanel.Font = new System.Drawing.Font("Arial", 9F);
            this.representationModePanel.Location = new System.Drawing.Point(2, 2);
            this.representationModePanel.Name = "representationModePanel";
            this.representationModePanel.Padding = new System.Windows.Forms.Padding(3);
            this.representationModePanel.Size = new System.Drawing.Size(712, 50);
            this.representationModePanel.TabIndex = 2;
            // 
            // collapsingPanel
            // 
            this.collapsingPanel.AutoSize = true;
            this.collapsingPanel.BackColor = System.Drawing.Color.Transparent;
            this.collapsingPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.collapsingPanel.Font = new System.Drawing.Font("Arial", 9F);
            this.collapsingPanel.Location = new System.Drawing.Point(714, 2);
            this.collapsingPanel.Margin = new System.Windows.Forms.Padding(0);
            this.collapsingPanel.Name = "collapsingPanel";
            this.collapsingPanel.Padding = new System.Windows.Forms.Padding(3);
            this.collapsingPanel.Size = new System.Drawing.Size(71, 50);
            this.collapsingPanel.TabIndex = 1;
            // 
            // ParametersListPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.splitContainerAdv);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.Name = "ParametersListPanel";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.Size = new System.Drawing.Size(1004, 588);
            ((System.ComponentModel.ISupportInitialize)(this.treeViewTabsControl)).EndInit();
            this.splitContainerAdv.Panel1.ResumeLayout(false);
            this.splitContainerAdv.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv)).EndInit();
            this.splitContainerAdv.ResumeLayout(false);
            this.toolPanel.ResumeLayout(false);
            this.toolPanel.PerformLayout();
            this.ResumeLayout(false);

		}

		/// <summary>
		/// Each Init method attaches one toolbar control's events, and Unload removes the same
		/// ones.
		/// </summary>
		private void InitRepresentationModesPanel()
		{
			this.representationModePanel.OnRepresentationModeSelected += new RepresentationModePanel.OnRepresentationModeSelectedHandler(RepresentationModePanel_OnRepresentationModeSelected);
		}

		private void InitExpandCollapseArea()
		{
			this.collapsingPanel.ExpandCollapse += new CollapsingPanel.ExpandCollapseHandler(CollapsingPanel_ExpandCollapse);
		}

		private void InitSearchArea()
		{			
			this.searchPanel.OnSearch += new SearchPanel.SearchHandler(SearchPanel_OnSearch);
			this.searchPanel.OnColumnListAsked += new SearchPanel.ColumnListAskedHandler(SearchPanel_OnColumnListAsked);
		}

		private void InitDisplayArea()
		{
		}

		#endregion


		#region Methodes

		/// <summary>
		/// Off the UI thread the call is posted with BeginInvoke and returns at once. The old
		/// current panel's layout is destroyed before the display is cleared. Passing the current
		/// panel again therefore tears down and rebuilds its own layout.
		/// </summary>
		private void DisplayPanel(IPanelContainer panelToDisplay)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new InvokeDisplayPanel(DisplayPanel), new object[] { panelToDisplay});

				return;
			}

			if (this.CurrentSelectedPanel != null)
			{
				this.CurrentSelectedPanel.DestroyLayout();
			}

			displayPanel.Controls.Clear();			

			if (panelToDisplay != null)
			{
				Control panel = (Control)panelToDisplay;
				displayPanel.Controls.Add(panel);
				panel.Dock = DockStyle.Fill;

				panelToDisplay.BuildLayout(string.Empty);
			}

			// Also runs for null, so the toolbar tools are disabled when nothing is shown.
			UpdateSubpanelProperties(panelToDisplay);
		}

		/// <summary>
		/// Each flag stays false for a null panel, a panel whose type is not a strict
		/// FunctionalPanel subclass (IsSubclassOf is false for FunctionalPanel itself), or a panel
		/// without the key. For example, a panel exposing only EXPAND_SUPPORTED=true enables
		/// expand/collapse and leaves search disabled.
		/// </summary>
		private void UpdateSubpanelProperties(IPanelContainer parentPanel)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new InvokeUpdateSubpanelProperties(UpdateSubpanelProperties), new object[] { parentPanel });

				return;
			}

			bool expandSupported = false;
			bool searchSupported = false;
			if (parentPanel != null )
			{
				if (parentPanel.GetType().IsSubclassOf(typeof(FunctionalPanel)))
				{	
					FunctionalPanel parentFctPanel = parentPanel as FunctionalPanel;
					if (parentFctPanel.GetPropertiesValues().ContainsKey(_EXPAND_SUPPORTED))
					{
						// The stored value must be a bool for this unboxing cast.
						expandSupported = (bool)parentFctPanel.GetPropertyValue(_EXPAND_SUPPORTED);
					}

					if (parentFctPanel.GetPropertiesValues().ContainsKey(_SEARCH_SUPPORTED))
					{
						searchSupported = (bool)parentFctPanel.GetPropertyValue(_SEARCH_SUPPORTED);
					}
				}
				// set panel colors			
				UpdatePanelColors(parentPanel);
				// and its synchronized state, which a panel registered since the last change hasn't had
				UpdatePanelProperty(parentPanel, _SYNCHRONIZED_STATE, isSynchronized);
			}

			collapsingPanel.CollapsingExpandingEnabled(expandSupported);
			searchPanel.SearchEnabled(searchSupported);
		}

		private void TreeViewsTabs_OnNodeSelected(ExtGUILibrary.Controls.Syncfusion.ExtPSTreeView.ExtPSTreeView trView, Syncfusion.Windows.Forms.Tools.TreeNodeAdv selectedNode, GUILibraryInterfaces.BaseClassContainer.IPanelContainer panel)
		{
			// Choosing the panel already shown only refreshes the toolbar state and keeps its
			// layout.
			if (panel != this.CurrentSelectedPanel)
			{
			    DisplayPanel(panel);
			}
			else
			{
				UpdateSubpanelProperties(panel);
			}
		}

		/// <summary>
		/// Off the UI thread the call is posted asynchronously. The direct cast gives null only for
		/// a null attribute. Value 0 selects the not-synchronized state and colours, and value 1
		/// the synchronized ones. Any other value keeps the previous state but still re-sends the
		/// current colours.
		/// </summary>
		private void OnSynchronizationChanged(object sender, IAttribute attribute)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new InvokeOnSynchronizedChanged(OnSynchronizationChanged), new object[] { sender, attribute });

				return;
			}

			EnumAttribute<uint> synchronizedAttr = (EnumAttribute<uint>)attribute;
			if (synchronizedAttr != null)
			{
				if ((uint)synchronizedAttr.AsObject() == 0)
				{
					isSynchronized = false;
					mainColor = notSynchronizedMainColor;
					darkColor = notSynchronizedDarkColor;
				}
				else if ((uint)synchronizedAttr.AsObject() == 1)
				{
					isSynchronized = true;
					mainColor = synchronizedMainColor;
					darkColor = synchronizedDarkColor;
				}
			}

			collapsingPanel.SetColors(mainColor, darkColor);
			representationModePanel.SetColors(mainColor, darkColor);

			// Every panel of every registered client owner is updated, not only the displayed one.
			foreach (string clientOwnerId in ClientOwnerIds)
			{
				foreach (IPanelContainer panel in this.PanelsListClientOwners[clientOwnerId])
				{

					UpdatePanelColors(panel);

                    UpdatePanelProperty(panel, _SYNCHRONIZED_STATE, isSynchronized);
				}
			}
		}

		private void UpdatePanelColors (IPanelContainer panel)
		{
			// Main colour first, then dark; in the synchronized state this is {(255,205,122),
			// (254,159,65)}.
			Color[] colors = new Color[2] { mainColor, darkColor };
			if (panel != null)
			{
                UpdatePanelProperty(panel, _COLORS, colors);
			}
		}

		/// <summary>
		/// Sends EXPAND_ALL true or false to the displayed panel, and nothing happens when no panel
		/// is selected.
		/// </summary>
		private void CollapsingPanel_ExpandCollapse(object sender, EventArgs e, bool bExpand)
		{
			if ( this.CurrentSelectedPanel != null )
			{
                UpdatePanelProperty(this.CurrentSelectedPanel, _EXPAND_ALL, bExpand);
			}
		}
        
		/// <summary>
		/// The search panel receives null when the current panel is not a FunctionalPanel subclass
		/// or has no VISIBLE_COLUMNS_ORDER.
		/// </summary>
		private void SearchPanel_OnColumnListAsked(object sender, EventArgs e)
		{
			ColumnDescriptorCollection columnDescriptors = null;
			if (this.CurrentSelectedPanel != null && this.CurrentSelectedPanel.GetType().IsSubclassOf(typeof(FunctionalPanel)))
			{
				FunctionalPanel parentFctPanel = this.CurrentSelectedPanel as FunctionalPanel;

				if (parentFctPanel.GetPropertiesValues().ContainsKey(_VISIBLE_COLUMNS_ORDER))
				{
					columnDescriptors = (ColumnDescriptorCollection)parentFctPanel.GetPropertyValue(_VISIBLE_COLUMNS_ORDER);
				}					
			}

			searchPanel.SetColumsLabels(columnDescriptors);
		}

		/// <summary>
		/// searchArgs is read by position: index 0 becomes the outer key, and indexes 1 and 2
		/// become the inner pair, so {"A","B","C"} gives ("A", ("B","C")). Fewer than three
		/// elements throws. LAST_SEARCH_SUCCESSFULL is read right after the update and must already
		/// reflect this search.
		/// </summary>
		private void SearchPanel_OnSearch(object sender, EventArgs e, object[] searchArgs)
		{
			bool lastSearchSuccessul = false;
			// When the panel lacks SEARCH, the result reported is false.
			if (this.CurrentSelectedPanel != null && this.CurrentSelectedPanel.GetType().IsSubclassOf(typeof(FunctionalPanel)))
			{
				FunctionalPanel parentFctPanel = this.CurrentSelectedPanel as FunctionalPanel;
				if (parentFctPanel.GetPropertiesValues().ContainsKey(_SEARCH))
				{
					KeyValuePair<string, string> searchOptions = new KeyValuePair<string, string>((string)searchArgs[1], (string)searchArgs[2]);
					KeyValuePair<string, KeyValuePair<string, string>> attributesAndOptions = new KeyValuePair<string, KeyValuePair<string, string>>((string)searchArgs[0], searchOptions);

					parentFctPanel.UpdatePropertyValue(_SEARCH, attributesAndOptions);
					lastSearchSuccessul = (bool)parentFctPanel.GetPropertyValue(_LAST_SEARCH_SUCCESSFULL);
				}
			}

			searchPanel.SearchResult(lastSearchSuccessul);
		}
		
		/// <summary>
		/// These four handlers forward the base class's representation events, so the mode selector
		/// mirrors the available, added, removed and current modes.
		/// </summary>
		private void TreeViewsScreenPanel_OnRepresentationModesAvailabilityChanged(Dictionary<string, bool> reprModesAvailability)
		{
			representationModePanel.SetCurrentRepresentationModeAvailabilty(reprModesAvailability);
		}
		
		private void TreeViewScreenPanel_OnRepresentationAdded(string representationId, IExtendedAttribute labelAttr, IExtendedAttribute bitmapFileNameAttr)
		{
			representationModePanel.AddRepresentationMode(representationId, labelAttr, bitmapFileNameAttr);
		}
		
		private void TreeViewScreenPanel_OnRepresentationRemoved(string representationId)
		{
			representationModePanel.RemoveRepresentationMode(representationId);
		}
		
		private void TreeViewsScreenPanel_OnRepresentationModeChanged(string reprModeId)
		{
			representationModePanel.SetCurrentRepresentationMode(reprModeId);
		}
		
		private void RepresentationModePanel_OnRepresentationModeSelected(object sender, System.EventArgs e, string representationModeId)
		{
			// Reselecting the current mode does nothing; otherwise the mode is selected and the
			// current panel is redisplayed.
			if (representationModeId !=this.CurrentRepresentationModeId)
			{
                SelectRepresentationMode(representationModeId, true);
                DisplayPanel(this.CurrentSelectedPanel);
				
			}			
		}
		
		protected override void OnSizeChanged(System.EventArgs e)
		{
			// BeginInvoke needs a window handle, so before it exists the base call is skipped.
			if (this.IsHandleCreated)
			{
				// S'assurer que la MAJ des layout se fasse après le resize
				this.BeginInvoke(new MethodInvoker(delegate()
				{
					base.OnSizeChanged(e);
				}));
			}
		}
		#endregion
	}
}
