/*
 * Builds a tabbed set of tree views from parameters-manager groups for registered clients, and
 * maps each node back to one of the client's panels. SetPropertyValue sends registrations and
 * unregistrations to RegisterClient and UnregisterClient. Registering an owner first unregisters
 * it, so registering it again replaces its nodes instead of adding a second copy. Three
 * dictionaries share the state: panels per owner, panel per node and owner per node, and removing
 * a node updates all three. A tab is created the first time its tree group is seen and dropped
 * when an unregistration leaves its tree empty. Representation events are raised when tabs appear,
 * disappear or are selected.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ExtGUILibrary.Controls.Syncfusion.ExtPSTreeView;
using GUILibraryInterfaces.BaseClassContainer;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using Syncfusion.Windows.Forms.Tools;

namespace ExtGUILibrary.Panels
{
    /// <summary>
    /// Node events pass the panel mapped to the node; it is null when the group has no PanelId
    /// attribute or no free panel with that id was found.
    /// </summary>
    public delegate void OnNodeSelectedEventHandler(ExtPSTreeView treeView, TreeNodeAdv selectedNode, IPanelContainer panel);
    public delegate void OnNodeClickedEventHandler(ExtPSTreeView treeView, TreeNodeAdv clickedNode, IPanelContainer panel);
    public delegate void OnRepresentationAddedEventHandler(string representationId, IExtendedAttribute labelAttr, IExtendedAttribute bitmapFileNameAttr);
    public delegate void OnRepresentationRemovedEventHandler(string representationId);
    public delegate void OnRepresentationModeChangedEventHandler(string reprModeId);
    /// <summary>
    /// Keys are tab names, which are tree group ids; only tabs that still exist are reported, each
    /// with the value true.
    /// </summary>
    public delegate void OnRepresentationModesAvailabilityChangedEventHandler(Dictionary<string, bool> reprModesAvailability);

    /// <summary>
    /// Screen of tree views in tabs, each node showing a panel. A client registers with REGISTER_CLIENT
    /// (object[]: owner id, attribute provider port, its panels): in the provider's models, the group
    /// named RootConfigName without its final dot holds one group per tree view, whose subgroups are the
    /// nodes, nested as the groups are. A group's "Label" attribute gives its text, else the end of its
    /// id; a node's tag is its group id and its "PanelId" attribute names the client's panel it shows.
    /// UNREGISTER_CLIENT (object[]: owner id) removes the client's nodes and panels. Each tree view is a
    /// representation (its group's "Label" and "Bitmap" attributes), selected by its tab.
    /// </summary>
    public class TreeViewScreenPanel : PanelContainer
    {
        private const string _REGISTER_CLIENT = "REGISTER_CLIENT";
        private const string _UNREGISTER_CLIENT = "UNREGISTER_CLIENT";
        private const string _LABEL_ATTRIBUTE = "Label";
        private const string _PANEL_ID_ATTRIBUTE = "PanelId";
        private const string _BITMAP_ATTRIBUTE = "Bitmap";

        /// <summary>
        /// Each tab page is named after its tree group id and holds one ExtPSTreeView as
        /// Controls[0]; TreeViewList, GetTreeView and UnregisterClient cast that control directly.
        /// </summary>
        protected TabControlAdv treeViewTabsControl;

        /// <summary>
        /// Owner id to a copy of the panels it registered; AddNodes picks each node's panel from
        /// this list, so the entry must exist before nodes are added.
        /// </summary>
        private readonly Dictionary<string, List<IPanelContainer>> panelsListClientOwners = new Dictionary<string, List<IPanelContainer>>();
        /// <summary>
        /// Node to its panel, or null. It also serves as the set of panels already taken, because
        /// AddNodes skips any panel already stored here.
        /// </summary>
        private readonly Dictionary<TreeNodeAdv, IPanelContainer> panelsByNode = new Dictionary<TreeNodeAdv, IPanelContainer>();
        /// <summary>
        /// Node to the owner that added it; UnregisterClient scans it to find which nodes to
        /// remove.
        /// </summary>
        private readonly Dictionary<TreeNodeAdv, string> ownersByNode = new Dictionary<TreeNodeAdv, string>();

        public event OnNodeSelectedEventHandler OnNodeSelected;
        public event OnNodeClickedEventHandler OnNodeClicked;
        public event OnRepresentationAddedEventHandler OnRepresentationAdded;
        public event OnRepresentationRemovedEventHandler OnRepresentationRemoved;
        public event OnRepresentationModeChangedEventHandler OnRepresentationModeChanged;
        public event OnRepresentationModesAvailabilityChangedEventHandler OnRepresentationModesAvailabilityChanged;

        public TreeViewScreenPanel()
        {
            treeViewTabsControl = new TabControlAdv();
            // When SelectRepresentationMode itself switches the tab, CurrentRepresentationModeId
            // already equals the new name, so this handler returns early and no second
            // notification is raised.
            treeViewTabsControl.SelectedIndexChanged += (sender, e) => SelectRepresentationMode(treeViewTabsControl.SelectedTab != null ? treeViewTabsControl.SelectedTab.Name : null, true);
        }

        /// <summary>Id prefix of the groups describing the trees, e.g. "Monitoring.".</summary>
        public string RootConfigName { get; set; }

        /// <summary>Panel of the last selected node.</summary>
        public IPanelContainer CurrentSelectedPanel { get; private set; }

        public string CurrentRepresentationModeId { get; private set; }

        public IEnumerable<string> ClientOwnerIds
        {
            // Returns a copy of the keys, so callers may unregister owners while looping over it.
            get { return new List<string>(panelsListClientOwners.Keys); }
        }

        public Dictionary<string, List<IPanelContainer>> PanelsListClientOwners
        {
            // Returns the live dictionary, so changes made through it affect which panels later
            // registrations can assign.
            get { return panelsListClientOwners; }
        }

        public List<ExtPSTreeView> TreeViewList
        {
            get
            {
                // Built again on every call, in tab order.
                List<ExtPSTreeView> treeViews = new List<ExtPSTreeView>();
                foreach (TabPage page in treeViewTabsControl.TabPages)
                {
                    treeViews.Add((ExtPSTreeView)page.Controls[0]);
                }
                return treeViews;
            }
        }

        public override void SetPropertyValue(string propertyName, object propertyValue)
        {
            base.SetPropertyValue(propertyName, propertyValue);
            // A REGISTER_CLIENT value needs at least three elements and UNREGISTER_CLIENT at least
            // one. Other values only reach the base class, and wrongly typed elements make the
            // casts throw.
            object[] parameters = propertyValue as object[];
            if (propertyName == _REGISTER_CLIENT && parameters != null && parameters.Length >= 3)
            {
                RegisterClient((string)parameters[0], (IParametersManagerPort)parameters[1], (IList<IPanelContainer>)parameters[2]);
            }
            else if (propertyName == _UNREGISTER_CLIENT && parameters != null && parameters.Length >= 1)
            {
                UnregisterClient((string)parameters[0]);
            }
        }

        /// <summary>Passes a property to a panel.</summary>
        public void UpdatePanelProperty(IPanelContainer panel, string propertyName, object propertyValue)
        {
            panel.SetPropertyValue(propertyName, propertyValue);
        }

        /// <summary>
        /// A representation is a tree view: selecting one shows its tab.
        /// </summary>
        public void SelectRepresentationMode(string representationModeId, bool notify)
        {
            // Selecting the current id again does nothing and raises no event.
            if (representationModeId == CurrentRepresentationModeId)
            {
                return;
            }
            CurrentRepresentationModeId = representationModeId;
            // An id with no tab, or null, is still stored as current and still notified, and the
            // selected tab stays as it was.
            if (representationModeId != null && treeViewTabsControl.TabPages.ContainsKey(representationModeId))
            {
                treeViewTabsControl.SelectedTab = treeViewTabsControl.TabPages[representationModeId];
            }
            if (notify && OnRepresentationModeChanged != null)
            {
                OnRepresentationModeChanged(representationModeId);
            }
        }

        private void RegisterClient(string ownerId, IParametersManagerPort attributeProvider, IList<IPanelContainer> panels)
        {
            // Removing the owner's earlier nodes first also frees the panels they had taken, so
            // they can be assigned again below.
            UnregisterClient(ownerId);
            // The list is copied, so later changes to the caller's list do not alter which panels
            // can be assigned.
            panelsListClientOwners[ownerId] = new List<IPanelContainer>(panels);
            foreach (IModel model in attributeProvider.GetModels())
            {
                // RootConfigName must be set before registering. For example, "Monitoring."
                // becomes group id "Monitoring", and a model without that group is skipped.
                IGroup root = model.GetGroup(RootConfigName.TrimEnd('.'));
                if (root == null)
                {
                    continue;
                }
                foreach (IGroup treeGroup in root.GetSubgroups())
                {
                    // Tree groups with the same id, across models or owners, share one tab, so one
                    // tree can hold nodes of several owners.
                    ExtPSTreeView treeView = GetTreeView(treeGroup);
                    AddNodes(ownerId, treeGroup, treeView.Nodes);
                    treeView.ExpandAll();
                }
            }
            // Raised once per registration, after all trees are built, even when nothing was
            // added.
            RaiseRepresentationModesAvailabilityChanged();
        }

        private void UnregisterClient(string ownerId)
        {
            // Loops over a copy because entries are removed from ownersByNode inside the loop.
            foreach (KeyValuePair<TreeNodeAdv, string> pair in new List<KeyValuePair<TreeNodeAdv, string>>(ownersByNode))
            {
                if (pair.Value == ownerId)
                {
                    // The current panel is cleared if it belongs to a removed node, so it does not
                    // keep a panel whose node is gone.
                    if (panelsByNode[pair.Key] == CurrentSelectedPanel)
                    {
                        CurrentSelectedPanel = null;
                    }
                    // Descendant nodes have their own entries with the same owner, so they are
                    // dropped from the dictionaries as well.
                    pair.Key.Remove();
                    ownersByNode.Remove(pair.Key);
                    panelsByNode.Remove(pair.Key);
                }
            }
            panelsListClientOwners.Remove(ownerId);
            // A tab is removed only if its tree is now empty; a tab that still holds another
            // owner's nodes stays.
            foreach (TabPage page in treeViewTabsControl.TabPages.Cast<TabPage>().ToList())
            {
                if (((ExtPSTreeView)page.Controls[0]).Nodes.Count == 0)
                {
                    treeViewTabsControl.TabPages.Remove(page);
                    if (OnRepresentationRemoved != null)
                    {
                        OnRepresentationRemoved(page.Name);
                    }
                }
            }
            RaiseRepresentationModesAvailabilityChanged();
        }

        private void RaiseRepresentationModesAvailabilityChanged()
        {
            if (OnRepresentationModesAvailabilityChanged != null)
            {
                // Each remaining tab counts as available. Tab names are unique because GetTreeView
                // reuses the tab of an id already present.
                OnRepresentationModesAvailabilityChanged(treeViewTabsControl.TabPages.Cast<TabPage>().ToDictionary(page => page.Name, page => true));
            }
        }

        private ExtPSTreeView GetTreeView(IGroup treeGroup)
        {
            // Tabs are keyed by group id, so a tree group seen again reuses its tree.
            // OnRepresentationAdded is raised only when the tab is created.
            if (!treeViewTabsControl.TabPages.ContainsKey(treeGroup.Id))
            {
                ExtPSTreeView treeView = new ExtPSTreeView();
                treeView.Dock = DockStyle.Fill;
                // The handlers capture this tree, so the events report the tree they came from.
                treeView.AfterSelect += (sender, e) => NodeSelected(treeView, treeView.SelectedNode);
                treeView.NodeMouseClick += (sender, e) => NodeClicked(treeView, e.Node as TreeNodeAdv);
                TabPage page = new TabPage(GetLabel(treeGroup));
                page.Name = treeGroup.Id;
                page.Controls.Add(treeView);
                treeViewTabsControl.TabPages.Add(page);
                if (OnRepresentationAdded != null)
                {
                    // Either attribute may be null when the group does not have it.
                    OnRepresentationAdded(treeGroup.Id, treeGroup.GetAttribute(_LABEL_ATTRIBUTE), treeGroup.GetAttribute(_BITMAP_ATTRIBUTE));
                }
            }
            return (ExtPSTreeView)treeViewTabsControl.TabPages[treeGroup.Id].Controls[0];
        }

        private void AddNodes(string ownerId, IGroup parentGroup, TreeNodeAdvCollection nodes)
        {
            foreach (IGroup group in parentGroup.GetSubgroups())
            {
                TreeNodeAdv node = new TreeNodeAdv(GetLabel(group));
                // The tag holds the full group id, not the shown label.
                node.Tag = group.Id;
                IExtendedAttribute panelId = group.GetAttribute(_PANEL_ID_ATTRIBUTE);
                // The owner gives a panel per node, in the tree's order: nodes showing the same panel id each take their own.
                panelsByNode[node] = (panelId != null) ? panelsListClientOwners[ownerId].Find(p => p is PanelContainer && ((PanelContainer)p).PanelId == panelId.AsString() && !panelsByNode.ContainsValue(p)) : null;
                ownersByNode[node] = ownerId;
                nodes.Add(node);
                // Recursion is depth first, so panels are taken parent before children, and
                // siblings in group order.
                AddNodes(ownerId, group, node.Nodes);
            }
        }

        private static string GetLabel(IGroup group)
        {
            IExtendedAttribute label = group.GetAttribute(_LABEL_ATTRIBUTE);
            // Without a Label, the text is the part after the last dot: "Monitoring.Drive.Speed"
            // gives "Speed". An id with no dot is used whole, since LastIndexOf returns -1.
            return (label != null) ? label.AsString() : group.Id.Substring(group.Id.LastIndexOf('.') + 1);
        }

        private void NodeSelected(ExtPSTreeView treeView, TreeNodeAdv node)
        {
            // A null node, or a node this panel did not add, gives a null panel.
            IPanelContainer panel = (node != null && panelsByNode.ContainsKey(node)) ? panelsByNode[node] : null;
            // Listeners run before CurrentSelectedPanel changes, so during the event it still
            // holds the previous panel. A null node raises no event but still clears the current
            // panel.
            if (node != null && OnNodeSelected != null)
            {
                OnNodeSelected(treeView, node, panel);
            }
            CurrentSelectedPanel = panel;
        }

        private void NodeClicked(ExtPSTreeView treeView, TreeNodeAdv node)
        {
            // Clicks on nodes this panel did not add, or outside any node, raise nothing.
            if (node != null && OnNodeClicked != null && panelsByNode.ContainsKey(node))
            {
                OnNodeClicked(treeView, node, panelsByNode[node]);
            }
        }
    }
}
