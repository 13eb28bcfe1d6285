/*
 * Hosts a device view made of five stacked sub panels in a table, preceded by a topology step that
 * fills the view until the user confirms it. The constructor creates six referenced panel
 * containers and places five of them into cells of the designer's table, with the tabs one inside
 * a nested table in row 2. It records each row's height, so hiding a sub panel collapses its row
 * to zero and showing it restores the height. BuildLayout puts the topology panel on top and marks
 * Topology mode; when that panel's visibility changes, an OK builds every sub panel and reveals
 * the table, while a Cancel unloads the view. Command panel visibility follows two parameter
 * attributes read on the first SetPropertyValue call, and the identification and status areas
 * follow a presenter XML property.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;

using KernelInterfaces.Techno;
using GUILibraryInterfaces.BaseClassContainer;
using static GUILibraryInterfaces.Common.PropertyModel;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Architecture;
using GUILibraryInterfaces.Common;
using RENLAVO.SysDev.Architecture;
using ParametersManager;
using Tools;
using GUILibraryInterfaces.FunctionalPanel;
using GUILibraryInterfaces.DialogBox;

namespace DeviceView
{
    /// <summary>
    /// The panel which display the device view.
    /// DeviceViewPanel implements GUILibraryInterfaces.FunctionalPanel.FunctionalPanel 
	/// by deriving it.
    /// </summary>
    public partial class DeviceViewPanel : FunctionalPanel, IScreenContainer
    {
        #region Class SubPanelData
        /// <summary>
        /// Links a sub panel container to the control that sits in its row of the main table, and
        /// keeps the row height to restore when the container is shown again. The row holder is the
        /// container itself, except for the tabs container, whose row in the main table is held by
        /// the nested tabsPanelTableLayoutPanel.
        /// </summary>
        private class SubPanelData
        {
            readonly Control control;
            /// <summary>
            /// Filled once by InitializeSubPanelsData from the row style, then only read; e.g. if
            /// the command row (row 3) starts at 110, hiding the command container sets row 3 to 0
            /// and showing it puts 110 back.
            /// </summary>
            float heightBackup;
            readonly Control mainTableLayoutPanelChild;

            public SubPanelData(Control myControl, Control myMainTableLayoutPanelChild)
            {
                control = myControl;
                mainTableLayoutPanelChild = myMainTableLayoutPanelChild;
            }

            public Control MyControl
            {
                get
                {
                    return this.control;
                }
            }
            public float HeightBackup
            {
                get
                {
                    return this.heightBackup;
                }
                set
                {
                    this.heightBackup = value;
                }
            }
            public Control MainTableLayoutPanelChild
            {
                get
                {
                    return this.mainTableLayoutPanelChild;
                }
            }
        }
        #endregion
        #region Events
        // event UpdateCommandPanelVisibility parameters types
        private delegate void UpdateCommandPanelVisibilityDelegate();
        #endregion
        #region Fields
        /// <summary>
        /// The device to be shown.
        /// </summary>
        protected ISystemDevice systemDevice = null;

        /// <summary>
        /// The panel containing the main component specific to the device.
        /// </summary>
        ReferencedPanelContainer identificationPanelContainer;

        /// <summary>
        /// The panel containing the status bar component.
        /// </summary>
        ReferencedPanelContainer statusBarPanelContainer;

        /// <summary>
        /// The panel containing the command component.
        /// </summary>
        ReferencedPanelContainer commandPanelContainer;
        
        /// <summary>
        /// The panel containing the topology component.
        /// </summary>
        ReferencedPanelContainer topologyPanelContainer;

        /// <summary>
        /// The panel containing the tabs component.
        /// </summary>
        ReferencedPanelContainer tabsPanelContainer;

        /// <summary>
        /// The panel containing the toolbars component.
        /// </summary>
        ReferencedPanelContainer toolbarsPanelContainer;

        /// <summary>
        /// Guards AssignCustomComponents so the containers are placed in the tables and the heights
        /// recorded once only.
        /// </summary>
        bool customComponentsAreAssigned;
        
        /// <summary>
        /// The panel displaying modes.
        /// </summary>
        protected enum DisplayMode
        {
            NoMode,
            DeviceView,
            Topology
        }

        /// <summary>
        /// Names checked by SetPropertyValue before anything reaches the base class; this one and
        /// IS_PS33FDT_PROPERTY register a link instead.
        /// </summary>
        private const string SHOW_HIDE_IDENTIFICATION_AREA_PROPERTY = "ShowHideIdentificationArea";
        /// <summary>
        /// Appended to the kernel's domain id to form the key of the parameters manager element
        /// that supplies the two command panel attributes.
        /// </summary>
        private const string functionsDataProvider = "#FunctionModule#FunctionModule.CD.ParameterModel";        

        /// <summary>
        /// Name of the FDT flag property
        /// </summary>
        private const string IS_PS33FDT_PROPERTY = "IsPS3Fdt";

        /// <summary>
        /// The value of the FDT property
        /// </summary>
        private const string FDT_NAME_PROPERTY = "FdtName";

        /// <summary>
        /// topology changed property
        /// </summary>
        private const string TOPOLOGY_CHANGED = "TopologyChanged";

        private IAttribute fdtName;

        /// <summary>
        /// Both attributes are fetched on the first SetPropertyValue call and stay subscribed; the
        /// command panel is shown only while the checked one is true and the hidden one is false.
        /// </summary>
        private IAttribute commandDisplayFunctionHiddenAttribute;
        private IAttribute commandPanelShowHideAttribute;

        /// <summary>
        /// Holds the five stacked sub panels keyed by their container; the topology container is
        /// not in it, so row-height handling and the OK rebuild never touch it.
        /// </summary>
        readonly Dictionary<Control, SubPanelData> subPanelsData = new Dictionary<Control, SubPanelData>();

        /// <summary>
        /// Starts at NoMode, becomes Topology when BuildLayout shows the topology step, and
        /// DeviceView once that step is confirmed with OK.
        /// </summary>
        protected DisplayMode currentDisplayMode = DisplayMode.NoMode;

        /// <summary>
        /// Set by BuildLayout so DestroyLayout tears down the topology panel only if it was built,
        /// and cleared there so a second DestroyLayout skips it.
        /// </summary>
        bool topologyPanelBuilt;

        private const int _DeviceViewSubPanelDefaultWidth = 1016;
        private const int _DeviceViewSubPanelLeftLocation = 0;
        private const int _DeviceViewSubPanelTopLocation = 0;
        private const int _SpaceBetweenSubPanels = 8;
        private const int _LayoutPanelDefaultWidth = 1016;
        private const int _IdentificationPanelDefaultHeight = 100;
        private const int _IdentificationPanelTabIndex = 0;
        private const int _IdentificationPanelColumnIndex = 0;
        private const int _IdentificationPanelRowIndex = 0;
        private const int _ToolsBarPanelDefaultHeight = 30;
        private const int _ToolBarsPanelTabIndex = 1;
        private const int _ToolBarsPanelColumnIndex = 0;
        private const int _ToolBarsPanelRowIndex = 1;
        private const int _TabsPanelDefaultHeight = 290;
        private const int _TabsPanelTabIndex = 2;
        private const int _TabsPanelColumnIndex = 0;
        private const int _TabsPanelRowIndex = 0;
        private const int _CommandPanelDefaultHeight = 110;
        private const int _CommandPanelTabIndex = 3;
        private const int _CommandPanelColumnIndex = 0;
        private const int _CommandPanelRowIndex = 3;
        private const int _StatusBarPanelDefaultHeight = 25;
        private const int _StatusBarPanelTabIndex = 4;
        private const int _StatusBarPanelcolumnIndex = 0;
        private const int _StatusBarPanelRowIndex = 4;
        protected const string _FunctionNameBuildLayout = "BuildLayout";
        protected const string _ErrorMsgCanTGetSubPanelScreen = "{0}-{1} : can't get the sub panel screen of id : \"{2}\".";

        #endregion

        #region Methods
        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceViewPanel()
            : base()
        {
            // Order matters: the designer table must exist before the containers are created, the
            // dictionary needs those containers, and placing them records row heights through the
            // dictionary entries. Subscribing last lets the visibility handler find every entry
            // with its height already saved.
            InitializeComponent();
            InitializeCustomComponents();
            this.CreateSubPanelsData();
            this.AssignCustomComponents();            
            this.SubscribeToSubPanels();
        }

        /// <summary>
        /// Attribute change notifications may arrive off the UI thread; the update is then posted
        /// to the command container's thread with BeginInvoke instead of touching the control
        /// directly. Both attributes share this handler, and the arguments are ignored because the
        /// update rereads both.
        /// </summary>
        void UpdateCommandPanelVisibility(object sender, IAttribute attribute)
        {
            if (commandPanelContainer.InvokeRequired)
            {
                commandPanelContainer.BeginInvoke(new UpdateCommandPanelVisibilityDelegate(UpdateCommandPanelVisibilityEvent));
            }
            else
            {
                UpdateCommandPanelVisibilityEvent();
            }
        }

        void UpdateCommandPanelVisibilityEvent()
        {
            // E.g. checked true and hidden false shows the panel; checked true and hidden true, or
            // checked false, hides it. Changing Visible raises VisibleChanged, which collapses or
            // restores the command row.
            if(commandPanelShowHideAttribute.AsBoolean() && !commandDisplayFunctionHiddenAttribute.AsBoolean())
            {
                commandPanelContainer.Visible = true;
                commandPanelContainer.Refresh();
            }
            else
            {
                commandPanelContainer.Visible = false;
            }
        }

        /// <summary>
        /// Create SubPanelsData
        /// </summary>
        void CreateSubPanelsData()
        {
            // Dictionary.Add throws on a repeated key, so this must run only once, as it does from
            // the constructor.
            this.subPanelsData.Add(identificationPanelContainer, new SubPanelData(identificationPanelContainer, identificationPanelContainer));
            this.subPanelsData.Add(toolbarsPanelContainer, new SubPanelData(toolbarsPanelContainer, toolbarsPanelContainer));
            this.subPanelsData.Add(tabsPanelContainer, new SubPanelData(tabsPanelContainer, tabsPanelTableLayoutPanel));
            this.subPanelsData.Add(commandPanelContainer, new SubPanelData(commandPanelContainer, commandPanelContainer));
            this.subPanelsData.Add(statusBarPanelContainer, new SubPanelData(statusBarPanelContainer, statusBarPanelContainer));
        }

        /// <summary>
        /// Initialize SubPanelsData
        /// </summary>
        void InitializeSubPanelsData()
        {
            foreach(SubPanelData subPanelData in subPanelsData.Values)
            {
                // Reads the row each child occupies now, so this must follow the placement done in
                // AssignCustomComponents; the saved value is whatever the resources gave that row
                // style.
                subPanelData.HeightBackup = this.mainTableLayoutPanel.RowStyles[this.mainTableLayoutPanel.GetRow(subPanelData.MainTableLayoutPanelChild)].Height;
            }   
        }

        #region Managing subpanels

        void InitializeCustomComponents()
        {
            identificationPanelContainer = new ReferencedPanelContainer();
            toolbarsPanelContainer = new ReferencedPanelContainer();
            tabsPanelContainer = new ReferencedPanelContainer();
            commandPanelContainer = new ReferencedPanelContainer();
            statusBarPanelContainer = new ReferencedPanelContainer();
            topologyPanelContainer = new ReferencedPanelContainer();

            // 
            // identificationPanelContainer
            // 
            this.identificationPanelContainer.Dock = DockStyle.Fill;
            this.identificationPanelContainer.Name = "identificationPanelContainer";
            this.identificationPanelContainer.PSReferencedPanelId.identifierPanel = "DeviceView.IdentificationPanel";
            this.identificationPanelContainer.TabIndex = 0;
            // 
            // toolbarsPanelContainer
            // 
            this.toolbarsPanelContainer.Dock = DockStyle.Fill;
            // Starts hidden; its row is collapsed only once a visibility change makes
            // UpdateSubPanelsShowedState run.
            this.toolbarsPanelContainer.Visible = false;
            this.toolbarsPanelContainer.Name = "toolbarsPanelContainer";
            this.toolbarsPanelContainer.PSReferencedPanelId.identifierPanel = "DeviceView.ToolBarsPanel";
            this.toolbarsPanelContainer.TabIndex = 1;
            // 
            // tabsPanelContainer
            //
            this.tabsPanelContainer.Dock = DockStyle.Fill;
            this.tabsPanelContainer.Name = "tabsPanelContainer";
            this.tabsPanelContainer.PSReferencedPanelId.identifierPanel = "DeviceView.TabsPanel";
            this.tabsPanelContainer.TabIndex = 2;
            // 
            // commandPanelContainer
            // 
            this.commandPanelContainer.Dock = DockStyle.Fill;
            this.commandPanelContainer.Name = "commandPanelContainer";
            this.commandPanelContainer.PSReferencedPanelId.identifierPanel = "DeviceView.CommandPanel";
            this.commandPanelContainer.TabIndex = 3;
            // 
            // statusBarPanelContainer
            // 
            this.statusBarPanelContainer.Dock = DockStyle.Fill;
            this.statusBarPanelContainer.Name = "statusBarPanelContainer";
            this.statusBarPanelContainer.PSReferencedPanelId.identifierPanel = "DeviceView.StatusBarPanel";
            this.statusBarPanelContainer.TabIndex = 4;
            // 
            // Control
            // 
            this.Controls.Add(this.identificationPanelContainer);
            // The containers are first children of this panel; AssignCustomComponents then adds
            // them to table cells, which moves them, because a control has one parent.
            this.Controls.Add(this.toolbarsPanelContainer);
            this.Controls.Add(this.tabsPanelContainer);
            this.Controls.Add(this.commandPanelContainer);
            this.Controls.Add(this.statusBarPanelContainer);
            // 
            // topologyPanelContainer
            // 
            this.topologyPanelContainer.Dock = DockStyle.Fill;
            this.topologyPanelContainer.Name = "topologyPanelContainer";
            this.topologyPanelContainer.PSReferencedPanelId.identifierPanel = "CreateTopologyDialog";
            // This handler is how the topology step hands control back to the view.
            this.topologyPanelContainer.VisibleChanged += new EventHandler(this.topologyPanelContainer_VisibleChanged);
            this.Controls.Add(this.topologyPanelContainer);            
            // 
            // mainTableLayoutPanel
            // 
            this.mainTableLayoutPanel.Dock = DockStyle.Fill;
            // Stays hidden during the topology step; only an OK from that step shows it.
            this.mainTableLayoutPanel.Visible = false;
            // 
            // this panel
            // 
            this.Dock = DockStyle.Fill;
        }

        // When the topologyPanelContainer (panelToolWindow of topology) is disposed
        // this control is disposed too. But the title bar close button is not the 'DialogBoxButtonCancel' 
        // so close the device view In this control.
        void topologyPanelContainer_VisibleChanged(object sender, EventArgs e)
        {
            string lastClickedButton = string.Empty;
            if (this.topologyPanelContainer.ReferencedPanel != null)
            {
                // The topology panel publishes the button that closed it under LastSelectedButton.
                // BuildLayout clears it first, so the visibility change caused by showing the step
                // finds an empty value and does nothing.
                lastClickedButton = (string)this.topologyPanelContainer.ReferencedPanel.GetPropertyValue("LastSelectedButton");
            }

            if (lastClickedButton == "Cancel") // Cancel press
            {
                this.RequestToUnload();
            }
            else if (lastClickedButton == "OK") // Ok press
            {
                // Rebuild the whole layout
                foreach (SubPanelData subPanelData in this.subPanelsData.Values)
                {
                    ((IPanelContainer)subPanelData.MyControl).BuildLayout("");
                }
                // Leaving Topology mode means later hides of the tabs, toolbars and command
                // containers collapse their rows too.
                this.currentDisplayMode = DisplayMode.DeviceView;
                mainTableLayoutPanel.Visible = true;
            }
        }

        /// <summary>
        /// The device view opens on its topology step: the topology panel fills the view in place
        /// of the stacked layout, which its OK reveals (its Cancel unloads the view).
        /// </summary>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            // Set before building the step so that ShowSubPanel keeps the tabs, toolbars and
            // command rows while the step is active.
            this.currentDisplayMode = DisplayMode.Topology;
            // No button of the step is pressed yet (the step publishes the one pressed under this name).
            this.topologyPanelContainer.ReferencedPanel.SetPropertyValue("LastSelectedButton", string.Empty);
            // Adding it to this panel moves it out of the table cell where AssignCustomComponents
            // put it, so it fills the whole view rather than one table row.
            this.Controls.Add(this.topologyPanelContainer);
            this.topologyPanelContainer.BuildLayout(context);
            this.topologyPanelBuilt = true;
        }

        void AssignCustomComponents()
        {
            if (!this.customComponentsAreAssigned)
            {
                this.SuspendLayout();

                this.mainTableLayoutPanel.Controls.Add(this.identificationPanelContainer, 0, 0);
                this.mainTableLayoutPanel.Controls.Add(this.toolbarsPanelContainer, 0, 1);
                // The nested table already sits in row 2 of the main table; AutoScroll on it lets
                // the tabs scroll when they exceed that row.
                this.tabsPanelTableLayoutPanel.Controls.Add(this.tabsPanelContainer, 0, 0);
                this.mainTableLayoutPanel.Controls.Add(this.commandPanelContainer, 0, 3);
                this.mainTableLayoutPanel.Controls.Add(this.statusBarPanelContainer, 0, 4);
                // Same cell as the toolbars container; BuildLayout later moves it out to this
                // panel.
                this.mainTableLayoutPanel.Controls.Add(this.topologyPanelContainer, 0, 1);

                InitializeSubPanelsData();

                this.tabsPanelTableLayoutPanel.AutoScroll = true;

                this.ResumeLayout();
                this.PerformLayout();

                this.customComponentsAreAssigned = true;
            }
        }

        void UpdateSubPanelsShowedState()
        {
            foreach (SubPanelData subPanelData in this.subPanelsData.Values)
            {
                // Each sub panel's row follows that panel's current Visible value, whichever panel
                // raised the change.
                ShowSubPanel(subPanelData, subPanelData.MyControl.Visible);
            }
        }

        void ShowSubPanel(SubPanelData subPanelData, bool show)
        {
            // For the tabs container this is the row of the nested table, row 2.
            int rowIndex = this.mainTableLayoutPanel.GetRow(subPanelData.MainTableLayoutPanelChild);
            if (show)
            {
                this.mainTableLayoutPanel.RowStyles[rowIndex].Height = subPanelData.HeightBackup;
            }
            else
            {

                // Keep data that are needed in TopologyMode for tabsPanelContainer / toolbarsPanelContainer / commandPanelContainer
                if ((this.currentDisplayMode != DisplayMode.Topology)
                    ||((subPanelData.MyControl.Name != this.tabsPanelContainer.Name)
                        && (subPanelData.MyControl.Name != this.toolbarsPanelContainer.Name)
                        &&(subPanelData.MyControl.Name != this.commandPanelContainer.Name)))
                {
                    // Panels are matched by Name; e.g. in Topology mode hiding the status bar
                    // still sets row 4 to 0, while hiding the tabs container leaves row 2
                    // unchanged.
                    this.mainTableLayoutPanel.RowStyles[rowIndex].Height = 0;
                }

            }
        }

        void SubPanelVisibleChanged(object sender, EventArgs eventArgs)
        {
            UpdateSubPanelsShowedState();
        }

        void SubscribeToSubPanels()
        {
            foreach (SubPanelData subPanelData in this.subPanelsData.Values)
            {
                // Every sub panel shares one handler, which reapplies all rows rather than only
                // the sender's.
                subPanelData.MyControl.VisibleChanged += new EventHandler(SubPanelVisibleChanged);
            }

            commandPanelContainer.ControlAdded += new ControlEventHandler(commandPanelContainer_ControlAdded);
        }

        void commandPanelContainer_ControlAdded(object sender, ControlEventArgs e)
        {
            // When content is added to the command container, the container takes the Visible
            // state of its referenced panel.
            commandPanelContainer.Visible = commandPanelContainer.ReferencedPanel.Visible;
        }

        void UnsubscribeToSubPanels()
        {
            foreach (SubPanelData subPanelData in this.subPanelsData.Values)
            {
                // A new delegate for the same method and target equals the one added, so this
                // removes the subscription.
                subPanelData.MyControl.VisibleChanged -= new EventHandler(SubPanelVisibleChanged);
            }
        }

        #endregion

        /// <summary>
        /// Sets the value of the property indicated.
        /// </summary>
        /// <param name="propertyName">Name of property being set</param>
        /// <param name="propertyValue">Value of the property being set</param>
        public override void SetPropertyValue(string propertyName, object propertyValue)
        {
            // Attention
            // afin de gérer le Pgr, le case suivant doit etre placé en premiere instruction afin de ne pas exécuté
            // SetPropertyValue(propertyName, propertyValue); qui engendre la valorisation d'attributs réservés au CSS
            // alors le cas du Pgr réclame un traitement spécifique (linker et non pas le CSS)
            if (propertyName == SHOW_HIDE_IDENTIFICATION_AREA_PROPERTY)
            {
                // The link is registered under the property name, with the attribute's PMId and
                // Path joined by '|'; the base SetPropertyValue is not called for it.
                IAttribute showAttribute = (IAttribute)propertyValue;
                this.Linker.RegisterLink(SHOW_HIDE_IDENTIFICATION_AREA_PROPERTY, showAttribute.PMId + "|" + showAttribute.Path);
            }
            else if (propertyName == IS_PS33FDT_PROPERTY)
            {
                IAttribute isQuanetor = (IAttribute)propertyValue;
                // Registered the same way as the identification area link.
                this.Linker.RegisterLink(IS_PS33FDT_PROPERTY, isQuanetor.PMId + "|" + isQuanetor.Path);
            }
            else if (propertyName == TOPOLOGY_CHANGED)
            {
                // Rebuilds only while the topology step is showing; after OK the change is
                // ignored.
                if (this.currentDisplayMode == DisplayMode.Topology)
                {
                    BuildLayout("");
                }
            }
            else if(propertyName == "RELOAD_COMMANDPANEL")
            {
                if (commandPanelContainer != null && commandPanelContainer.ReferencedPanel != null)
                {
                    // Forwarded unchanged to the loaded command panel; ignored when no panel is
                    // loaded yet.
                    commandPanelContainer.ReferencedPanel.ApplyProperty(propertyName, propertyValue);
                }
            }
            else
            {
                base.SetPropertyValue(propertyName, propertyValue);
            }

            // Runs on the first SetPropertyValue call, whatever its name; later calls skip it
            // because the attribute is then set.
            if (commandDisplayFunctionHiddenAttribute == null)
            {
                IParametersManagerPort parameterPort = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + functionsDataProvider).parameterManagerPort;

                commandDisplayFunctionHiddenAttribute = parameterPort.GetAttribute("MDL#SystemFunctions|CFG#SystemFunctions|CFG#SystemDeviceFunctions|CFG#CommandPanelDisplay|PRM#Status" + "|" + "ATB#hidden");
                commandDisplayFunctionHiddenAttribute.ValueChanged += UpdateCommandPanelVisibility;

                commandPanelShowHideAttribute = parameterPort.GetAttribute("MDL#SystemFunctions|CFG#SystemFunctions|CFG#SystemDeviceFunctions|CFG#CommandPanelDisplay|PRM#Status" + "|" + "ATB#checked");
                commandPanelShowHideAttribute.ValueChanged += UpdateCommandPanelVisibility;
                // The command panel shows the current state of both attributes at once.
                UpdateCommandPanelVisibility(this, commandPanelShowHideAttribute);
            }
        }                

        /// <summary>
        /// Called when linked data with given by datakey have changed
        /// </summary>
        /// <param name="objectId">link object</param>
        /// <param name="newValue">new linked value</param>
        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
			// No treatment for this link
        }

        #endregion

        #region ISCreenContainer member
        /// <summary>
        /// Called when a property send by the Presenter changes.
        /// </summary>
        /// <param name="propertyName">The property name</param>
        /// <param name="propertyValue">The property value</param>
        public override void OnPresenterPropertyChanged(string propertyName, string propertyValue)
        {
            // Other presenter properties are ignored.
            if (propertyName == "ShowArea")
            {
                ApplyShowArea(propertyValue);
            }
        }

        void ApplyShowArea(string showArea)
        {
            if (showArea != null)
            {
                // Each ReadToFollowing only moves forward, so Status is found only if it comes
                // after Identification in the XML.
                System.Xml.XmlReader Reader = Tools.Xml.Reading.CreateXmlReader(showArea, true, true, true, new string[0]);
                Reader.ReadToFollowing("Identification");

                // Boolean.Parse accepts "true" or "false" in any case; setting Visible raises
                // VisibleChanged, which collapses or restores the row.
                identificationPanelContainer.Visible = Boolean.Parse(Reader.GetAttribute("value"));

                Reader.ReadToFollowing("Status");

                statusBarPanelContainer.Visible = Boolean.Parse(Reader.GetAttribute("value"));

                Reader.Close();
            }
            else
            {
                // A null value shows both areas.
                identificationPanelContainer.Visible = true;
                statusBarPanelContainer.Visible = true;
            }
        }

        /// <summary>
        /// Called when the screen is ready to be released.
        /// </summary>
        public void OnReadyToRelease()
        {
        }

        /// <summary>
        /// Request to release the screen.
        /// Return true if the ReferencedPanelContainer can be freed.
        /// </summary>
        /// <returns>true if the ReferencedPanelContainer can be freed</returns>
        public bool RequestToReleaseScreen()
        {
            // Always allows the release.
            return true;
        }
        #endregion

        public override void DestroyLayout()
        {
            // The five sub panels are torn down first, then the topology panel if it was built,
            // then the base class.
            foreach (SubPanelData subPanelData in this.subPanelsData.Values)
            {
                ((IPanelContainer)subPanelData.MyControl).DestroyLayout();
            }

            if (this.topologyPanelBuilt)
            {
                topologyPanelContainer.DestroyLayout();
                statusBarPanelContainer.DestroyLayout();
                this.topologyPanelBuilt = false;
            }
            base.DestroyLayout();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // BeginInvoke needs a window handle, so the base call is posted only once the handle
            // exists and runs later on the UI thread; before that, the size change is not passed
            // to the base.
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(
                    new MethodInvoker(delegate
                    {
                        base.OnSizeChanged(e);
                    }));
            }
        }
    }
}
