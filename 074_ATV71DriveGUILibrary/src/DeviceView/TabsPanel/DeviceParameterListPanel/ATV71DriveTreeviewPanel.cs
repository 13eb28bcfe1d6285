/*
 * Manages the configuration treeviews of a drive parameter-list panel, where each treeview has one
 * root node per configuration. On first layout it resolves the parameter and extra-data bricks,
 * maps each treeview's configuration nodes by their tags, selects configuration 1, and registers
 * linker paths for the configuration values, the connection status and the configuration names.
 * Node selection, configuration-mode changes, active-configuration changes and connection changes
 * lead to UpdateTreeview. UpdateTreeview passes the target configuration to a worker thread, which
 * marshals DoUpdateTreeview back onto the UI thread. That update switches the active
 * configuration, selects its node, then enables or disables the active treeview's configuration
 * nodes and can expand the active one.
 */
using ATV71Dtm.Drive.DeviceServices.Common.Modbus.Tools;
using ATV71Dtm.Drive.DeviceServices.Common.Tools;
using static ATV71Dtm.Drive.DeviceServices.Common.Tools.ConfigurationTools;
using RENLAVO.ParametersList.Panel;
using RENLAVO.SysDev.Architecture;
using ExtGUILibrary.Controls.Syncfusion.ExtPSTreeView;
using Ps2ParametersManager;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using ExtGUILibrary.Panels;
using ParametersManager.Valorizations.Attributes;

namespace DeviceView.TabsPanel.DeviceParameterListPanel
{
    // SYSTOBS : This contains the data of the ATV71DriveTreeviewPanel on parameter attribute editing end.
    // It is usefull to execute the treeview referesing in a thread because it is too heavy to be in the
    //editing end funtion.
    public class ATV71DriveTreeviewPanel : ParametersListPanel
    {
        /// <summary>
        /// Carries the two arguments of DoUpdateTreeview through Thread.Start, which accepts only a
        /// single object parameter.
        /// </summary>
        private class UpdateTreeviewAfterAttributeEditingData
        {
            #region Attributes

            private ConfigurationId configurationId;
            private bool expandNode;

            #endregion //Attributes

            #region Public methods

            #region Constructor

            public UpdateTreeviewAfterAttributeEditingData(ConfigurationId configurationId, bool expandNode)
            {
                this.ConfigurationId = configurationId;
                this.ExpandNode = expandNode;
            }

            #endregion //Constructor

            #endregion //Public methods

            #region Public Properties

            public ConfigurationId ConfigurationId
            {
                get { return configurationId; }
                set { configurationId = value; }
            }

            public bool ExpandNode
            {
                get { return expandNode; }
                set { expandNode = value; }
            }
            #endregion //Public Properties
        }

        #region Protected delegates

        /// <summary>
        /// Signature matching DoUpdateTreeview so it can be passed to Control.Invoke from the
        /// worker thread.
        /// </summary>
        protected delegate void UpdateTreeViewDelegate(ConfigurationId conf, bool expandActiveConf);

        protected delegate void notificationLinkedDataHasChanged(object objectId, object newValue);

        #endregion //Protected delegates

        #region Constants

        private const string _FunctionNameAttributeEditingEndHandler = "AttributeEditingEndHandler";
        private const string _ErrorMsgEditingAttributeStartEndInconsistency = "{0}-{1} : editing start attribute {2} is not the editing end attribute {3}.";
        private const string BRICK_PATH = "{0}#DEV#Drive#DeviceModule.DD.Device";
        private const string cParameterManagerBrickPath = "{0}#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string cExtraParameterBrickPath = "{0}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private const string _Cnf1AttributeValuePath = "MDL#DeviceParameters|CFG#RAM|PRM#CNF1|ATB#Value";
        private const string _Cnf2AttributeValuePath = "MDL#DeviceParameters|CFG#RAM|PRM#CNF2|ATB#Value";
        private const string _CnfsAttributeValuePath = "MDL#DeviceParameters|CFG#RAM|PRM#CNFS|ATB#Value";
        /// <summary>
        /// Written to the CNFS attribute when the drive is found not connected.
        /// </summary>
        private const short _CnfsNoValue = 0;
        private const string _KERNEL = "KERNEL";
        private const string _ConfName_Path = "{0}#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#UmasDisplay.Conf{1}|ATB#ConfName";
        private const string _ConnectionStatusValue_Path = "MDL#Environment|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value";

        private const string _StateOffline = "OFFLINE";
        private const string _StateOnline = "ONLINE";
        private const string _StateConnecting = "CONNECTING";
        private const string _StateDisconnecting = "DISCONNECTING";
        private const string _StateDisturbed = "DISTURBED";

        #endregion

        #region Attributes
        Ps2ParametersManagerBrick pambrick;

        /// <summary>
        /// Re-resolves the brick from the kernel whenever the cached one is null or has no
        /// parameterManagerPort, so a brick whose port is not yet set is looked up again on the
        /// next access.
        /// </summary>
        public Ps2ParametersManagerBrick pm
        {
            get
            {
                if (pambrick == null || pambrick.parameterManagerPort == null)
                {
                    pambrick = (Ps2ParametersManagerBrick)this.kernel.ElementsProvider.GetElement(string.Format(cParameterManagerBrickPath, kernel.DomainId));
                }
                return pambrick;
            }
            set { pambrick = value; }
        }

        ParametersManager.Architecture.ParametersManagerBrick extraPm;
        /// <summary>
        /// Starts as NONE; SwitchActiveConf replaces NONE with CONFIGURATION_1, so after the first
        /// update it holds a real configuration.
        /// </summary>
        ConfigurationId activeConf = ConfigurationId.NONE;
        /// <summary>
        /// Per treeview, maps each configuration to its root node; built once by
        /// CreateNodesByTreeviewDictionary, and lookups throw KeyNotFoundException for an unmapped
        /// treeview or configuration.
        /// </summary>
        Dictionary<ExtPSTreeView, Dictionary<ConfigurationId, TreeNodeAdv>> nodesByTreeview = new Dictionary<ExtPSTreeView, Dictionary<ConfigurationId, TreeNodeAdv>>();
        readonly ConfigurationId[] confList = new ConfigurationId[] { ConfigurationId.CONFIGURATION_1, ConfigurationId.CONFIGURATION_2, ConfigurationId.CONFIGURATION_3 };
        /// <summary>
        /// The treeview whose nodes SelectNode and UpdateTreeviewState act on; switched by
        /// ATV71_OnNodeSelected and cleared in DestroyLayout.
        /// </summary>
        private ExtPSTreeView activeTreeview;
        protected ConfigurationMode globalConfigMode { get; set; }

        private bool bFirst = true;

        private ServiceToolsModbusATV71 serviceTool;

        /// <summary>
        /// Set once by DestroyLayout or Unload so teardown runs only once and pending worker
        /// threads skip their Invoke.
        /// </summary>
        private bool destroyed = false;

        #endregion //Attributes

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);

            var brick = (IDeviceBrick)kernel.ElementsProvider.GetElement(string.Format(BRICK_PATH, kernel.DomainId));
            serviceTool = new ServiceToolsModbusATV71(this.ToString(), brick);

            this.pm = (Ps2ParametersManagerBrick)kernel.ElementsProvider.GetElement(string.Format(cParameterManagerBrickPath, kernel.DomainId));

            this.extraPm = (ParametersManager.Architecture.ParametersManagerBrick)kernel.ElementsProvider.GetElement(string.Format(cExtraParameterBrickPath, kernel.DomainId));

            // Guards the one-time setup so repeated BuildLayout calls do not add the handler or
            // register the links twice.
            if (bFirst)
            {
                // Create node dictionary
                CreateNodesByTreeviewDictionary();
                // Select first conf node
                // for each treeview
                for (var i = this.TreeViewList.Count - 1; i >= 0; i--)
                {
                    this.activeTreeview = this.TreeViewList[i];
                    SelectNode(ConfigurationId.CONFIGURATION_1);
                }

                // Register for modification Handler.
                this.OnNodeSelected += ATV71_OnNodeSelected;

                this.Linker.RegisterLink(_Cnf1AttributeValuePath, string.Format(cParameterManagerBrickPath, kernel.DomainId) + "|" + _Cnf1AttributeValuePath);
                this.Linker.RegisterLink(_Cnf2AttributeValuePath, string.Format(cParameterManagerBrickPath, kernel.DomainId) + "|" + _Cnf2AttributeValuePath);
                this.Linker.RegisterLink(_CnfsAttributeValuePath, string.Format(cParameterManagerBrickPath, kernel.DomainId) + "|" + _CnfsAttributeValuePath);

                this.Linker.RegisterLink(_ConnectionStatusValue_Path, string.Format(cExtraParameterBrickPath, kernel.DomainId) + "|" + _ConnectionStatusValue_Path);

                // The loop index i (0 to 2) is formatted into the configuration-name path, while
                // the configuration id itself is the link key.
                for (int i = 0; i < confList.Length; i++)
                {
                    this.Linker.RegisterLink(confList[i], string.Format(_ConfName_Path, kernel.DomainId, i));
                }

                bFirst = false;
            }

        }
        /// <summary>
        /// Get the configuration id by the node tag
        /// </summary>
        /// <param name="node"></param>
        private ConfigurationId GetConfByNodeTag(TreeNodeAdv node)
        {
            var conf = ConfigurationId.NONE;
            try
            {
                // The captured group is the text "Conf" plus one digit, and that text is parsed as
                // a ConfigurationId name. A non-string Tag, a tag with no match (empty capture) or
                // a name not in the enum throws, and the empty catch turns this into NONE.
                var regex = new Regex("(Conf[0-2])Node");
                var match = regex.Match((string)node.Tag);
                var capture = match.Groups;
                var tag = capture[1].Value;
                conf = (ConfigurationId)Enum.Parse(conf.GetType(), tag);
            }
            catch (Exception) { }

            return conf;
        }

        /// <summary>
        /// Destroy the panel
        /// </summary>
        public override void DestroyLayout()
        {
            // Unregisters the same links BuildLayout registered and detaches the selection handler
            // once; base.DestroyLayout still runs on every call.
            if (!this.destroyed)
            {
                this.Linker.UnRegisterLink(_Cnf1AttributeValuePath);
                this.Linker.UnRegisterLink(_Cnf2AttributeValuePath);
                this.Linker.UnRegisterLink(_CnfsAttributeValuePath);
                this.Linker.UnRegisterLink(_ConnectionStatusValue_Path);

                for (int i = 0; i < confList.Length; i++)
                {
                    this.Linker.UnRegisterLink(confList[i]);
                }

                this.activeTreeview = null;

                // Delete Handler.
                this.OnNodeSelected -= ATV71_OnNodeSelected;
                this.destroyed = true;
            }

            base.DestroyLayout();
        }

        public override void Unload()
        {
            // Only detaches the handler; the linker registrations are left for DestroyLayout,
            // which is skipped later because destroyed is already set.
            if (!this.destroyed)
            {
                // Delete Handler.
                this.OnNodeSelected -= ATV71_OnNodeSelected;
                this.destroyed = true;
            }
            base.Unload();
        }

        /// <summary>
        /// Register for modification Handler.
        /// </summary>
        /// <param name="treeview"></param>
        /// <param name="selectedNode"></param>
        /// <param name="panel"></param>
        protected void ATV71_OnNodeSelected(ExtPSTreeView treeview, TreeNodeAdv selectedNode, GUILibraryInterfaces.BaseClassContainer.IPanelContainer panel)
        {
            // The content panel is rebuilt on every selection, even when the treeview state is
            // left unchanged.
            if (panel != null)
            {
                panel.BuildLayout("OnNodeSelected");
            }
            if (treeview != null && selectedNode != null)
            {
                // When connected and staying in the same treeview, the configuration nodes are
                // left as they are. When switching to another treeview, the node's configuration
                // is replaced by the locally stored active configuration, so the new treeview
                // follows the current configuration and not the clicked node.
                if (!IsConnected() || this.activeTreeview != treeview)
                {
                    var conf = ReturnConfBySelectedNode(selectedNode);
                    if (this.activeTreeview != treeview)
                    {
                        var new_conf = ConfigurationTools._GetLocalActiveConfiguration(this.pm.parameterManagerPort);
                        conf = new_conf;
                        this.activeTreeview = treeview;
                    }
                    UpdateTreeview(conf, true);
                }
            }
        }

        public bool IsConnected()
        {
            var con_status = (IAttribute)extraPm.GetElement(_ConnectionStatusValue_Path);
            // Only the exact string ONLINE counts as connected; CONNECTING, DISTURBED or any other
            // status is treated as offline.
            return (con_status.AsString() == _StateOnline);
        }

        /// <summary>
        /// Returns the configuration ID of the selected node.
        /// </summary>
        /// <param name="selectedNode"></param>
        /// <returns></returns>
        private ConfigurationId ReturnConfBySelectedNode(TreeNodeAdv selectedNode)
        {
            // Returns NONE for a null node, and also when no ancestor is a configuration root,
            // because the walk then ends with a null node that matches no dictionary value.
            var conf = ConfigurationId.NONE;
            if (selectedNode != null)
            {
                var treeview = (ExtPSTreeView)selectedNode.TreeView;
                var treeviewNodes = nodesByTreeview[treeview];
                // Climbs from the selected node to the configuration root above it, so a click
                // deep in a subtree still resolves to its configuration.
                while (selectedNode != null && !treeviewNodes.ContainsValue(selectedNode))
                {
                    selectedNode = selectedNode.Parent;
                }
                foreach (var kvp in treeviewNodes)
                {
                    if (kvp.Value == selectedNode)
                    {
                        conf = kvp.Key;
                        break;
                    }
                }
            }
            return conf;
        }

        private void UpdateTreeviewAsynchronous(Object updateData)
        {
            UpdateTreeviewAfterAttributeEditingData treeviewAfterAttributeEditingData = updateData as UpdateTreeviewAfterAttributeEditingData;
            // A panel destroyed after the thread started is skipped, so the UI thread is not
            // invoked on torn-down state.
            if (treeviewAfterAttributeEditingData != null && !this.destroyed)
            {
                UpdateTreeViewDelegate updateTreeViewDelegate = new UpdateTreeViewDelegate(this.DoUpdateTreeview);
                // Invoke runs DoUpdateTreeview on the control's UI thread and blocks this worker
                // thread until it finishes.
                this.Invoke(updateTreeViewDelegate, new object[] { treeviewAfterAttributeEditingData.ConfigurationId, treeviewAfterAttributeEditingData.ExpandNode });
            }
        }
        private void DoUpdateTreeview(ConfigurationId conf, bool expandActiveConf)
        {
            // The order matters: activeConf must be updated before SelectNode reads it and before
            // UpdateTreeviewState decides which node stays enabled.
            SwitchActiveConf(conf);
            SelectNode(this.activeConf);
            UpdateTreeviewState(expandActiveConf);
        }

        private void UpdateTreeview(ConfigurationId conf, bool expandActiveConf)
        {
            // Each call starts a new thread, so several quick calls run their updates one after
            // another on the UI thread, in whatever order the threads reach Invoke.
            UpdateTreeviewAfterAttributeEditingData updateData = new UpdateTreeviewAfterAttributeEditingData(conf, expandActiveConf);
            Thread thread = new Thread(this.UpdateTreeviewAsynchronous);
            thread.Start(updateData);
        }

        /// <summary>
        /// Resolves the target configuration. A NONE argument falls back to the current activeConf,
        /// and NONE there or load/save-recipe mode forces CONFIGURATION_1. Example: a NONE argument
        /// in recipe mode with activeConf CONFIGURATION_3 ends on CONFIGURATION_1.
        /// </summary>
        private void SwitchActiveConf(ConfigurationId conf)
        {
            // Get Configuration Mode
            var config_mode = ConfigurationTools._GetLocalConfigurationMode(pm.parameterManagerPort);
            globalConfigMode = config_mode;
            // No configuration given: keep the active one.
            if (conf == ConfigurationId.NONE)
            {
                conf = activeConf;
            }
            // If in load/save, activeConf is always at Config1.
            if (conf == ConfigurationId.NONE || config_mode == ConfigurationMode.LOAD_SAVE_RECIPE)
            {
                conf = ConfigurationId.CONFIGURATION_1;
            }
            // PSWIZM00000927 : Activation of the selected configuration in the treeview
            if (this.activeConf != conf)
            {
                this.activeConf = conf;
                // Offline, the parameter brick is told to switch too; the id is shifted down by
                // one before being cast to the brick's own configuration enum.
                if (!IsConnected())
                {
                    var switched_conf_id = (int)conf - 1;
                    // ... in order to update the config name.
                    pm.UpdateMultiConfStateAndSwitchActiveConf((Ps2ParametersManagerBrick.eConfId)switched_conf_id);
                }
            }
        }

        private void UpdateTreeviewState(bool expandActiveConf)
        {
            // Get Configuration Mode
            var config_mode = ConfigurationTools._GetLocalConfigurationMode(pm.parameterManagerPort);
            globalConfigMode = config_mode;
            // Enable only Active conf if connected.
            bool enable_only_active = IsConnected() || config_mode == ConfigurationMode.LOAD_SAVE_RECIPE;

            // For each treeview
            var treeviewNodes = this.nodesByTreeview[this.activeTreeview];
            foreach (var conf in confList)
            {
                var enable = !enable_only_active || conf == activeConf;
                EnableNode(treeviewNodes[conf], enable);
            }
            // Expand node
            if (expandActiveConf)
            {
                ExpandNode(treeviewNodes[activeConf]);
            }
        }

        private void EnableNode(TreeNodeAdv node, bool enable)
        {
            var treeview = (ExtPSTreeView)node.TreeView;
            // A node being disabled is collapsed first so its children are no longer shown.
            if (!enable)
            {
                CollapseNode(node);
            }
            // Disabled both through the treeview and on the node's own Enabled flag.
            treeview.EnableNode(node, enable);
            node.Enabled = enable;

        }

        private void ExpandNode(TreeNodeAdv node)
        {
            node.ExpandAll();
        }

        private void CollapseNode(TreeNodeAdv node)
        {
            node.CollapseAll();
        }

        private void UpdateConfName(ConfigurationId conf, string ConfName)
        {
            // Renames the configuration node in every treeview, not only the active one, but
            // leaves the names unchanged while the parameter brick reports a refresh in progress.
            foreach (var treeview in TreeViewList)
            {
                var node = nodesByTreeview[treeview][conf];
                if (!pm.refreshInProgress)
                {
                    node.Text = ConfName;
                }
            }
        }

        private void SelectNode(ConfigurationId conf)
        {
            if (activeTreeview != null)
            {
                // The current selection is resolved to its configuration, so nothing changes when
                // it already lies under the target configuration.
                var actualConf = ReturnConfBySelectedNode(activeTreeview.SelectedNode);
                if (actualConf != conf)
                {
                    // Test also if node has never been selected.
                    if (activeTreeview.SelectedNode == null || actualConf != ConfigurationId.NONE)
                    {
                        var node = nodesByTreeview[activeTreeview][conf];
                        // The target node is enabled before selection, because UpdateTreeviewState
                        // may have disabled it earlier.
                        EnableNode(node, true);
                        activeTreeview.SelectNode(node);
                    }
                }
            }
        }

        protected void UpdateTreeviewOnConfModeChange()
        {
            // Keeps the current configuration and only re-applies the enabled state, without
            // expanding.
            UpdateTreeview(activeConf, false);
        }

        protected void UpdateTreeviewOnActiveConfChange()
        {
            // Reads the active configuration stored locally in the parameter brick and expands its
            // node after switching.
            var conf = ConfigurationTools._GetLocalActiveConfiguration(this.pm.parameterManagerPort);
            UpdateTreeview(conf, true);
        }

        protected void UpdateTreeviewOnConnectionStateChange()
        {
            if (!IsConnected())
            {
                // On disconnection the linked CNFS value is reset to _CnfsNoValue before the
                // treeview refresh.
                var cnfsAttribute = this.Linker.GetLinkedAttribute(_CnfsAttributeValuePath);
                cnfsAttribute.ChangeFrom(this, _CnfsNoValue);
            }

            UpdateTreeview(activeConf, false);
        }

        private void CreateNodesByTreeviewDictionary()
        {
            foreach (var treeview in TreeViewList)
            {
                var node_by_conf = new Dictionary<ConfigurationId, TreeNodeAdv>();
                foreach (var node in treeview.NodeList)
                {
                    // Nodes whose tag yields no configuration are skipped; if two nodes yield the
                    // same one, the later node replaces the earlier one in the map.
                    var node_conf = GetConfByNodeTag(node);
                    if (node_conf != ConfigurationId.NONE)
                    {
                        node_by_conf[node_conf] = node;
                    }
                }
                nodesByTreeview[treeview] = node_by_conf;
            }
        }
    }
}
