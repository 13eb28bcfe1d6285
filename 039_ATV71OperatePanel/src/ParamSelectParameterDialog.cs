/*
 * Shows the supported parameter strings as nodes in a multi-select tree and paints the ones
 * already in use gray. It lets the user search the nodes by substring and step through the
 * matches. It returns the chosen parameter IDs through Result[0]. SetUserData fills the tree, and
 * AfterSelect enables the add button only for a non-gray node. The add button, the cancel button
 * and a double click all go through OnButtonClick, which writes Result[0] and then closes. The
 * search fields are shared state between TbSearchText_TextChanged and FindByText. A separate
 * section loads parameters whose OperateVisible attribute is true from a device parameter model
 * and grays the nodes whose IDs match them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;
using static GUILibraryInterfaces.Common.PropertyModel;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Drawing;

namespace ATV71OperatePanel
{
    /// <summary>
    /// Tree view used for the parameter list; painting passes straight to the base class, while
    /// mouse-up handling is overridden with an empty body.
    /// </summary>
    public class PSTreeViewAdvn : TreeViewAdv
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public PSTreeViewAdvn()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// Because base.OnMouseUp is not called, handlers attached to this tree's MouseUp event are
        /// not raised, since Control.OnMouseUp is what raises that event.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
        }

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }

    /// <summary>
    /// Dialog box template to select parameters
    /// </summary>
    public class ParamSelectParameterDialog : PSDialogBoxGeneric
    {
        #region Constants

        /// <summary>
        /// The {0} placeholder is filled with kernel.DomainId to form the element path used to look
        /// up the ParametersManagerBrick.
        /// </summary>
        const string MODEL_PATH = "{0}#DEV#Drive#DeviceModule.CD.ParameterModel";

        const string deviceModelName = "DeviceParameters";

        #endregion

        #region Member Variables

        /// <summary>
        /// Gray text marks a node as already present, and AfterSelect compares against this exact
        /// color, so the color also serves as the "cannot add" flag.
        /// </summary>
        readonly System.Drawing.Color _selectedNodeColor = Color.Gray;
        /// <summary>
        /// Holds the matches from the last search, and searchParameterCount is the index of the
        /// match the next FindByText call will show.
        /// </summary>
        private List<TreeNodeAdv> searchNodeList = new List<TreeNodeAdv>();
        private System.ComponentModel.IContainer components;
        private Label label1;
        private TextBox tbSearch;
        private Button btnFindNext;
        private Button btnAddOrSelect;
        private Button btnCancel;
        private PSTreeViewAdvn tVParameter;
        IList<IParameter> supportedParamList;

        /// <summary>
        /// Set by every text change so the next FindByText rebuilds the match list instead of
        /// cycling through the old one.
        /// </summary>
        bool searchTextChanged = false;
        int searchParameterCount = 0;
        ParametersManagerBrick provider = null;
        List<IParameter> existingMonitoringParamList;
        List<string> existingMonitoringParamsID;

        List<IParameter> existingSettingParamList;
        List<string> existingSettingParamsID;

        IList<string> supportedParameters;
        IList<string> currentParameters;

        #endregion
        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Windows Forms Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParamSelectParameterDialog));
            Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo treeNodeAdvStyleInfo1 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo();
            this.label1 = new System.Windows.Forms.Label();
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.btnFindNext = new System.Windows.Forms.Button();
            this.btnAddOrSelect = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tVParameter = new ATV71OperatePanel.PSTreeViewAdvn();
            ((System.ComponentModel.ISupportInitialize)(this.tVParameter)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbSearch
            // 
            resources.ApplyResources(this.tbSearch, "tbSearch");
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.TextChanged += new System.EventHandler(this.TbSearchText_TextChanged);
            // 
            // btnFindNext
            // 
            this.btnFindNext.BackgroundImage = ATV71OperatePanel.Properties.Resources.find_next;
            resources.ApplyResources(this.btnFindNext, "btnFindNext");
            this.btnFindNext.Name = "btnFindNext";
            this.btnFindNext.UseVisualStyleBackColor = true;
            this.btnFindNext.Click += new System.EventHandler(this.BtnFindNext_Click);
            // 
            // btnAddOrSelect
            // 
            this.btnAddOrSelect.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnAddOrSelect, "btnAddOrSelect");
            this.btnAddOrSelect.Name = "btnAddOrSelect";
            this.btnAddOrSelect.UseVisualStyleBackColor = true;
            this.btnAddOrSelect.Click += new System.EventHandler(this.OnButtonClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnButtonClick);
            // 
            // tVParameter
            // 
            treeNodeAdvStyleInfo1.EnsureDefaultOptionedChild = true;
            this.tVParameter.BaseStylePairs.AddRange(new Syncfusion.Windows.Forms.Tools.StyleNamePair[] {
            new Syncfusion.Windows.Forms.Tools.StyleNamePair("Standard", treeNodeAdvStyleInfo1)});
            this.tVParameter.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tVParameter.HelpTextControl.Location = ((System.Drawing.Point)(resources.GetObject("tVParameter.HelpTextControl.Location")));
            this.tVParameter.HelpTextControl.Name = "helpText";
            this.tVParameter.HelpTextControl.Size = ((System.Drawing.Size)(resources.GetObject("tVParameter.HelpTextControl.Size")));
            this.tVParameter.HelpTextControl.TabIndex = ((int)(resources.GetObject("tVParameter.HelpTextControl.TabIndex")));
            this.tVParameter.HelpTextControl.Text = resources.GetString("tVParameter.HelpTextControl.Text");
            resources.ApplyResources(this.tVParameter, "tVParameter");
            this.tVParameter.Name = "tVParameter";
            this.tVParameter.Tag = "HHID=ProgrammingManual::ParameterList::1033;";
            this.tVParameter.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
            this.tVParameter.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tVParameter.ToolTipControl.Location = ((System.Drawing.Point)(resources.GetObject("tVParameter.ToolTipControl.Location")));
            this.tVParameter.ToolTipControl.Name = "toolTip";
            this.tVParameter.ToolTipControl.Size = ((System.Drawing.Size)(resources.GetObject("tVParameter.ToolTipControl.Size")));
            this.tVParameter.ToolTipControl.TabIndex = ((int)(resources.GetObject("tVParameter.ToolTipControl.TabIndex")));
            this.tVParameter.ToolTipControl.Text = resources.GetString("tVParameter.ToolTipControl.Text");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tVParameter);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAddOrSelect);
            this.Controls.Add(this.btnFindNext);
            this.Controls.Add(this.tbSearch);
            this.Controls.Add(this.label1);
            this.Name = "ParamSelectParameterDialog";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.Tag = "HHID=ProgrammingManual::ParameterList::1033;";
            ((System.ComponentModel.ISupportInitialize)(this.tVParameter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Constructor

        public ParamSelectParameterDialog ()
        {
            InitializeComponent();
            // Enter in the search box behaves like the Find Next button.
            tbSearch.KeyDown += tbSearch_KeyDown;
            tVParameter.DoubleClick += tVParameter_DoubleClick;
            tVParameter.AfterSelect += tVParameter_AfterSelect;
        }

        void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                BtnFindNext_Click(null, null);
        }

        void tVParameter_AfterSelect(object sender, EventArgs e)
        {
            // Only the focused SelectedNode's color is tested, not the color of every node in
            // SelectedNodes.
            if (tVParameter.SelectedNodes.Count > 0 && tVParameter.SelectedNode.TextColor != _selectedNodeColor)
            {
                btnAddOrSelect.Enabled = true;
            }
            else
            {
                btnAddOrSelect.Enabled = false;
            }
        }

        void tVParameter_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (tVParameter.SelectedNode != null && btnAddOrSelect.Enabled)
                {
                    // Routed through OnButtonClick with the add button as sender so a double click
                    // validates and closes exactly as the button does; nothing happens while that
                    // button is disabled for a gray node.
                    OnButtonClick(this.btnAddOrSelect, EventArgs.Empty);
                }
            }
            catch
            {
            }
        }

        void BtnFindNext_Click(object sender, EventArgs e)
        {
            FindByText();
        }

        /// <summary>
        /// Scans only the given collection and not the children of its nodes, adding each node
        /// whose text contains the search text in any letter case, so "acc" matches "ACC:
        /// Acceleration"; with empty search text every node with text matches, because Contains("")
        /// is true.
        /// </summary>
        private void FindNodes(TreeNodeAdvCollection treeNodes)
        {          
            foreach (TreeNodeAdv node in treeNodes)
            {
                if (node.Text != null)
                {
                    String treenodeText = node.Text;
                    if (treenodeText.Equals(this.tbSearch.Text, StringComparison.CurrentCultureIgnoreCase) || treenodeText.ToLower().Contains(this.tbSearch.Text.ToLower()))
                    {
                        this.searchNodeList.Add(node);
                    }
                }
            }
        }

        /// <summary>
        /// A node that is already visible is left alone; otherwise the method climbs to its
        /// top-level ancestor and expands that whole subtree so the node can be scrolled into view.
        /// </summary>
        internal static void _ExpandCurrentNode(TreeNodeAdv node)
        {
            // Get current existing node        
            if (node.IsVisible) return;

            // Get deepest parent of node
            while (node.Parent != null)
            {
                node = node.Parent;
            }

            // Expand all child nodes under this parent    
            node.ExpandAll();
        }

        /// <summary>
        /// Traced with three matches after a text change, the first call rebuilds the list and
        /// shows index 0, and the counter update moves the index to 1. Later calls show index 1
        /// (index becomes 2), then index 2 (wraps to 0), then index 0 again. When nothing matches,
        /// the box turns red and later calls do nothing until the text changes.
        /// </summary>
        private void FindByText()
        {
            TreeNodeAdvCollection rootNodes = tVParameter.Nodes;
            // A changed search text discards the earlier matches and restarts from index 0,
            // whatever the old index was.
            if (this.searchTextChanged && (this.searchNodeList.Count > 0))
            {
                if ((this.searchParameterCount - 1) < 0)
                {
                    this.searchParameterCount = 0;
                    this.searchNodeList.Clear();
                }
                else
                {
                    this.searchParameterCount = 0;
                    this.searchNodeList.Clear();
                }
            }
            if (this.searchParameterCount == 0 && searchTextChanged)
            {
                if (this.searchNodeList.Count == 0)
                {
                    this.FindNodes(rootNodes);                  
                    if (this.searchNodeList.Count > 0)
                    {
                        // Restores black in case an earlier search with no match left the box red.
                        tbSearch.ForeColor = Color.Black;                                              
                        this.searchNodeList[this.searchParameterCount].TreeView.SelectedNode = this.searchNodeList[searchParameterCount];
                        this.searchNodeList[this.searchParameterCount].TreeView.ActiveNode = this.searchNodeList[searchParameterCount];  
                        // The node is expanded into view before EnsureVisible, so the scroll can
                        // reach a node inside a collapsed parent.
                        _ExpandCurrentNode(this.searchNodeList[this.searchParameterCount]);
                        this.searchNodeList[this.searchParameterCount].TreeView.EnsureVisible(this.searchNodeList[searchParameterCount].TreeView.ActiveNode);
                    }
                    else
                    {
                        tbSearch.ForeColor = Color.Red;
                    }
                }
                this.searchTextChanged = false;
                this.searchParameterCount = 0;
            }
            else
            {
                if (this.searchNodeList.Count > 0)
                {
                    searchNodeList[this.searchParameterCount].TreeView.SelectedNode = this.searchNodeList[searchParameterCount];
                    searchNodeList[this.searchParameterCount].TreeView.ActiveNode = this.searchNodeList[searchParameterCount];   
                    _ExpandCurrentNode(this.searchNodeList[this.searchParameterCount]);
                    searchNodeList[this.searchParameterCount].TreeView.EnsureVisible(this.searchNodeList[searchParameterCount].TreeView.ActiveNode);
                }
            }
            // Update the counter
            if (this.searchNodeList.Count - 1 > this.searchParameterCount)
            {
                this.searchParameterCount = this.searchParameterCount + 1;
            }
            else
            {
                this.searchParameterCount = 0;
            }
        }

        void TbSearchText_TextChanged(object sender, EventArgs e)
        {
            tbSearch.ForeColor = Color.Black;
            // Find Next is disabled for empty text, though the Enter key still reaches FindByText
            // through tbSearch_KeyDown.
            this.btnFindNext.Enabled = !string.IsNullOrEmpty(tbSearch.Text);
            this.searchTextChanged = true;

        }

        /// <summary>
        /// Writes the OK or Cancel result according to which button raised the event. Both paths
        /// then drop the search matches and close the dialog. A sender that is neither button
        /// closes it without writing a result.
        /// </summary>
        private void OnButtonClick(object sender, EventArgs e)
        {
            Button clickedButton = sender as Button;
            if (clickedButton == this.btnAddOrSelect)
            {
                ValidateDialog();
            }
            else if (clickedButton == btnCancel)
            {
                this.CancelDialog();
            }
            this.searchNodeList.Clear();
            CloseDialogBox();
        }

        void ValidateDialog()
        {
            List<string> parameterList = new List<string>(this.tVParameter.SelectedNodes.Count);
            foreach (TreeNodeAdv node in tVParameter.SelectedNodes)
            {
                // Keeps the text before the first colon, trimmed, so "ACC : Acceleration" gives
                // "ACC"; text without a colon is kept whole.
                parameterList.Add(node.Text.Split(':')[0].Trim());
            }
            // The OK result is a two-element array (ID list, "OK"), while CancelDialog writes a
            // one-element array, so callers can tell the two apart by shape.
            Result[0] = new object[] { parameterList, "OK" };
        }

        void CancelDialog()
        {
            Result[0] = new object[] { "Cancel" };
        }

        /// <summary>
        /// Expects exactly two List&lt;string&gt; values: the supported parameters and those
        /// already in use. A null userData returns after the base call and leaves the tree
        /// untouched. With any other length the two fields keep their earlier values. The `as`
        /// casts yield null for values that are not List&lt;string&gt;.
        /// </summary>
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            if (userData == null)
            {
                return;
            }

            if (userData.Length == 2)
            {
                supportedParameters = userData[0] as List<string>;
                currentParameters = userData[1] as List<string>;
            }

            // The add button starts disabled and is only re-enabled by AfterSelect on a non-gray
            // node.
            btnAddOrSelect.Enabled = false;
            tVParameter.Nodes.Clear();
           
            foreach (String param in supportedParameters)
            {
                TreeNodeAdv node = new TreeNodeAdv();
                node.Text = param;
                tVParameter.Nodes.Add(node);
                // A supported parameter that is also in currentParameters is shown gray, which
                // blocks adding it again.
                if (currentParameters.Contains(param))
                {
                    node.TextColor = _selectedNodeColor;
                }
            }
            if (tVParameter.Nodes.Count > 0)
            {
                // The first node is preselected so the tree opens with a focused item.
                tVParameter.SelectedNode = tVParameter.Nodes[0];
            }
            // Multiple selection is switched on after the preselection, and ValidateDialog returns
            // every selected node.
            tVParameter.SelectionMode = TreeSelectionMode.Multiple;
            tVParameter.HideSelection = false;
            // With HideSelection off, this highlight brush keeps the selected nodes visibly marked
            // when the tree loses focus.
            BrushInfo brush_info = new BrushInfo(SystemColors.Highlight);
            tVParameter.InactiveSelectedNodeBackground = brush_info;
            
         }

        #endregion
        #region ParamSelectMonitoring

        /// <summary>
        /// groupSupported is compared with these names to choose which branch runs in the two
        /// methods below; with its initial empty value, neither branch runs.
        /// </summary>
        private string MonitoringGroup = "OperateMonitoringSupportedParameters";         
        private string SettingGroup = "ParametersListDataSources.TVPS3.0GridSettings";
        private const string OperateVisibleAttributeName = "OperateVisible";
        private const string LongLabelAttributeName = "LongLabel";
        private string groupSupported = string.Empty;

        /// <summary>
        /// Rebuilds all four lists on every call, so earlier results are discarded. The provider is
        /// resolved on first need and then kept in its field. Only parameters that carry an
        /// OperateVisible attribute evaluating to true are collected; a missing attribute excludes
        /// the parameter.
        /// </summary>
        private void UpdateExistingParameterList()
        {
            List<IParameter> paramMonitoringListOperatingData = new List<IParameter>();

            existingMonitoringParamList = new List<IParameter>();
            existingMonitoringParamsID = new List<string>();

            existingSettingParamList = new List<IParameter>();
            existingSettingParamsID = new List<string>();

            #region Monitoring

            if (groupSupported == MonitoringGroup)
            {
                if (provider == null)
                {
                    provider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(String.Format(MODEL_PATH, kernel.DomainId));
                }

                if (provider != null)
                {
                    paramMonitoringListOperatingData = provider.GetModel(deviceModelName).GetGroup(MonitoringGroup).GetParameters() as List<IParameter>;

                    foreach (IParameter parameter in paramMonitoringListOperatingData)
                    {
                        IAttribute operateVisibleS = parameter.GetAttribute(OperateVisibleAttributeName);
                        if (operateVisibleS != null)
                        {
                            if (operateVisibleS.AsBoolean() == true)
                            {
                                this.existingMonitoringParamList.Add(parameter);
                            }
                        }
                    }

                }
                // Copies the IDs without duplicates, so two parameters sharing an Id give one
                // entry.
                foreach (IParameter p in existingMonitoringParamList)
                {
                    if (!existingMonitoringParamsID.Contains(p.Id))
                        existingMonitoringParamsID.Add(p.Id);
                }
            }
            #endregion
            else if (groupSupported == SettingGroup)
            {
                List<IParameter> settingParameters;

                if (provider == null)
                {
                    provider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(String.Format(MODEL_PATH, kernel.DomainId));
                }

                if (provider != null)
                {
                    settingParameters = provider.GetModel(deviceModelName).GetGroup(SettingGroup).GetParameters() as List<IParameter>;

                    foreach (IParameter parameter in settingParameters)
                    {
                        IAttribute operateVisibleS = parameter.GetAttribute(OperateVisibleAttributeName);
                        if (operateVisibleS != null)
                        {
                            if (operateVisibleS.AsBoolean() == true)
                            {
                                this.existingSettingParamList.Add(parameter);
                            }
                        }
                    }
                }
                foreach (IParameter p in existingSettingParamList)
                {
                    if (!existingSettingParamsID.Contains(p.Id))
                        existingSettingParamsID.Add(p.Id);
                }
            }
        }


        /// <summary>
        /// Relies on UpdateExistingParameterList having filled the ID lists for the same group. The
        /// text before the first colon is compared untrimmed, so "ACC:..." matches "ACC" but "ACC
        /// :..." does not. Nodes are only ever grayed here, never restored.
        /// </summary>
        internal void UpdateSelectedNodesColor()
        {
            String[] nodeTextParts;

            if (groupSupported == MonitoringGroup)
            {
                foreach (TreeNodeAdv node in tVParameter.Nodes)
                {
                    nodeTextParts = node.Text.Split(':');
                    if (existingMonitoringParamsID.Contains(nodeTextParts[0]))
                    {

                        node.TextColor = _selectedNodeColor;
                    }
                }
            }
            else if (groupSupported == SettingGroup)
            {
                foreach (TreeNodeAdv node in tVParameter.Nodes)
                {
                    nodeTextParts = node.Text.Split(':');
                    if (existingSettingParamsID.Contains(nodeTextParts[0]))
                    {

                        node.TextColor = _selectedNodeColor;
                    }
                }
            }
        }
        #endregion
    }
}
