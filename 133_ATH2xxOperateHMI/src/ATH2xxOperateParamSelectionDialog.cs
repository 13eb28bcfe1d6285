/*
 * Shows the supported parameters as flat top-level tree nodes and paints the ones already in use
 * gray, which makes them unselectable. The user picks other nodes and confirms with Add or a
 * double-click. That stores the parameter ids with "OK" in Result[0], while Cancel stores only
 * "Cancel". A search box runs a case-insensitive substring search, and repeated Find Next or Enter
 * presses cycle through the matches. The tree is filled only once SetUserData has received both
 * lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;
using ScopePanel.CommonControls;
using Syncfusion.Windows.Forms.Tools;
using System.Collections;

namespace ATH2xxOperateHMI
{
    public class ATH2xxOperateParamSelectionDialog : PSDialogBoxGeneric
    {
        /// <summary>
        /// The color serves two purposes: it marks parameters already present, and the selection
        /// handlers test it to decide what may be picked.
        /// </summary>
        private readonly Color selectedNodeColor;
        /// <summary>
        /// Search text from the previous run. When the current text equals it, the search advances
        /// through the stored matches instead of rebuilding them.
        /// </summary>
        private string lastSearchedItem;
        private List<TreeNodeAdv> searchItems;
        /// <summary>
        /// Position of the next match to show. It wraps back to 0 after the last match.
        /// </summary>
        private int lastSearchedItemIndex;
        private IList<string> supportedParameters;
        private IList<string> currentParameters;

        public ATH2xxOperateParamSelectionDialog()
        {
            InitializeComponent();
            selectedNodeColor = Color.Gray;
        }

        /// <summary>
        /// userData[0] holds the supported list and userData[1] the current list, both read as
        /// List&lt;string&gt;. With fewer than two entries the tree stays empty. Add starts
        /// disabled when both lists have the same count.
        /// </summary>
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            if (userData != null && userData.Length > 1)
            {
                supportedParameters = userData[0] as List<string>;
                currentParameters = userData[1] as List<string>;
                PopulateTreeViewNodes();
                if (supportedParameters.Count == currentParameters.Count)
                    btnAdd.Enabled = false;
            }
        }

        /// <summary>
        /// Adds one node per supported parameter in list order, grays the ones also found in the
        /// current list, and selects the first node.
        /// </summary>
        private void PopulateTreeViewNodes()
        {
            if (supportedParameters != null && currentParameters != null)
            {
                foreach (String supportedParameter in supportedParameters)
                {
                    TreeNodeAdv nodeAdv = new TreeNodeAdv(supportedParameter);
                    treeView.Nodes.Add(nodeAdv);
 
                    if (currentParameters.Contains(supportedParameter))
                        nodeAdv.TextColor = selectedNodeColor;
                }
                if(treeView.Nodes.Count > 0)
                    treeView.SelectedNode=treeView.Nodes[0];
            }
        }

        /// <summary>
        /// Trace with nodes "A1", "B1", "C2" and the text "1". The first call collects [A1, B1],
        /// shows A1 and sets the index to 1. The second call shows B1, the index reaches 2, equals
        /// the count and resets to 0. The third call shows A1 again. Only top-level nodes are
        /// searched.
        /// </summary>
        private void SearchTree()
        {
            if (treeView.Nodes.Count > 0 && !string.IsNullOrEmpty(txtSearchBox.Text))
            {
                if (String.IsNullOrEmpty(lastSearchedItem) || !String.Equals(txtSearchBox.Text, lastSearchedItem))
                {
                    if (searchItems == null)
                        searchItems = new List<TreeNodeAdv>(treeView.Nodes.Count);
                    else
                        searchItems.Clear();

                    lastSearchedItemIndex = 0;
                    // Both sides are upper-cased with the invariant culture, which makes the match
                    // case-insensitive.
                    string textToFind = txtSearchBox.Text.ToUpperInvariant();
                    foreach (TreeNodeAdv treeNode in treeView.Nodes)
                    {
                       if (treeNode.Text.ToUpperInvariant().Contains(textToFind))
                            searchItems.Add(treeNode);
                    }

                    if (searchItems.Count > 0)
                    {
                        treeView.SelectedNode = searchItems[0];
                        treeView.ActiveNode = searchItems[0];
                        treeView.ActiveNode.TreeView.EnsureVisible(treeView.ActiveNode);
                        lastSearchedItemIndex++;
                        txtSearchBox.ForeColor = Color.Black;
                    }
                    else
                        txtSearchBox.ForeColor = Color.Red;

                    lastSearchedItem = txtSearchBox.Text;
                }
                else if (searchItems.Count > 0 && lastSearchedItemIndex < searchItems.Count)
                {
                        treeView.SelectedNode = searchItems[lastSearchedItemIndex];
                        treeView.ActiveNode = searchItems[lastSearchedItemIndex];
                        treeView.ActiveNode.TreeView.EnsureVisible(treeView.ActiveNode);
                        lastSearchedItemIndex++;
                }
                else
                    lastSearchedItemIndex = 0;

                if (searchItems != null && lastSearchedItemIndex == searchItems.Count)
                    lastSearchedItemIndex = 0;
           }
        }

        /// <summary>
        /// Each id is the trimmed text before the first ':', so "P12 : Pressure" gives "P12". Text
        /// without ':' is used whole. The result is { List&lt;string&gt;, "OK" }.
        /// </summary>
        private void ValidateDialog()
        {
            List<string> addedParameters = new List<string>(treeView.SelectedNodes.Count);
            for (int index = 0; index < treeView.SelectedNodes.Count; ++index)
            {
                string seletedParamText = treeView.SelectedNodes[index].Text;
                string[] splitParams = seletedParamText.Split(new char[] { ':' });
                string seletedParamID = splitParams[0].Trim();
                addedParameters.Add(seletedParamID);
            }

            Result[0] = new object[] { addedParameters, "OK" };
        }

        private void CancelDialog()
        {
            // This is a one-element array, unlike the two-element OK result.
            Result[0] = new object[] { "Cancel" };
        }

        /// <summary>
        /// Both buttons share this handler. The dialog closes whichever sender raised the event.
        /// </summary>
        private void OnAddCancelButtonClick(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            if (btn == btnAdd)
                ValidateDialog();
            else if(btn==btnCancel)
                CancelDialog();

            CloseDialogBox();
        }

        private void OnFindNextButtonClick(object sender, EventArgs e)
        {
            SearchTree();
        }

        /// <summary>
        /// Editing the text clears the red color left by a failed search. Find Next is enabled only
        /// for text that is not all whitespace, although Enter still searches on any non-empty
        /// text.
        /// </summary>
        private void OnSearchBoxTextChanged(object sender, EventArgs e)
        {
            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                txt.ForeColor = Color.Black;
                btnFindNext.Enabled = !string.IsNullOrEmpty(txt.Text.Trim());
            }
        }

        private void OnSearchBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                SearchTree();
            }
        }

        /// <summary>
        /// If any node in the attempted selection has children or is gray, the entire selection is
        /// cancelled, not just that node.
        /// </summary>
        private void OnTreeViewBeforeSelect(object sender, TreeViewAdvCancelableSelectionEventArgs args)
        {
            foreach (TreeNodeAdv treeNode in args.SelectedNodes)
            {
                if (treeNode.HasChildren || treeNode.TextColor == selectedNodeColor)
                    args.Cancel = true;
            }
        }

        /// <summary>
        /// Only the primary SelectedNode's color is checked to decide whether Add is enabled.
        /// </summary>
        private void OnTreeViewAfterSelect(object sender, EventArgs e)
        {
            if (treeView.SelectedNodes.Count > 0 && treeView.SelectedNode.TextColor != selectedNodeColor)
                btnAdd.Enabled = true;
            else
                btnAdd.Enabled = false;

        }

        /// <summary>
        /// Accepts the current selection the same way Add does and then closes the dialog.
        /// </summary>
        private void OnTreeViewDoubleClick(object sender, EventArgs e)
        {
            ValidateDialog();
            CloseDialogBox();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ATH2xxOperateParamSelectionDialog));
            this.treeView = new ScopePanel.CommonControls.PSTreeViewAdv();
            this.btnFindNext = new System.Windows.Forms.Button();
            this.txtSearchBox = new System.Windows.Forms.TextBox();
            this.lblSearch = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();

            ((System.ComponentModel.ISupportInitialize)(this.treeView)).BeginInit();
            this.SuspendLayout();
            // 
            // treeView
            // 
            TreeNodeAdvStyleInfo treeNodeAdvStyleInfo = new TreeNodeAdvStyleInfo();
            treeNodeAdvStyleInfo.EnsureDefaultOptionedChild = true;
            this.treeView.BaseStylePairs.AddRange(new StyleNamePair[] {
            new StyleNamePair("Standard", treeNodeAdvStyleInfo)});
            this.treeView.BorderColor = System.Drawing.SystemColors.GrayText;
            this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView.HelpTextControl.Location = ((System.Drawing.Point)(resources.GetObject("treeView.HelpTextControl.Location")));
            this.treeView.HelpTextControl.Name = "helpText";
            this.treeView.HelpTextControl.Size = ((System.Drawing.Size)(resources.GetObject("treeView.HelpTextControl.Size")));
            this.treeView.HelpTextControl.TabIndex = ((int)(resources.GetObject("treeView.HelpTextControl.TabIndex")));
            this.treeView.HelpTextControl.Text = resources.GetString("treeView.HelpTextControl.Text");
            resources.ApplyResources(this.treeView, "treeView");
            this.treeView.Name = "treeView";
            this.treeView.SelectionMode = Syncfusion.Windows.Forms.Tools.TreeSelectionMode.MultiSelectSameLevel;
            this.treeView.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
            this.treeView.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView.ToolTipControl.Location = ((System.Drawing.Point)(resources.GetObject("treeView.ToolTipControl.Location")));
            this.treeView.ToolTipControl.Name = "toolTip";
            this.treeView.ToolTipControl.Size = ((System.Drawing.Size)(resources.GetObject("treeView.ToolTipControl.Size")));
            this.treeView.ToolTipControl.TabIndex = ((int)(resources.GetObject("treeView.ToolTipControl.TabIndex")));
            this.treeView.ToolTipControl.Text = resources.GetString("treeView.ToolTipControl.Text");
            this.treeView.BeforeSelect += new TreeNodeAdvBeforeSelectEventHandler(this.OnTreeViewBeforeSelect);
            this.treeView.AfterSelect += new System.EventHandler(this.OnTreeViewAfterSelect);
            this.treeView.TextChanged += new System.EventHandler(this.OnTreeViewDoubleClick);
            this.treeView.DoubleClick += new System.EventHandler(this.OnTreeViewDoubleClick);
            // 
            // btnFindNext
            // 
            this.btnFindNext.Image = global::ATH2xxOperateHMI.Properties.Resources.findNext;
            resources.ApplyResources(this.btnFindNext, "btnFindNext");
            this.btnFindNext.Name = "btnFindNext";
            this.btnFindNext.UseVisualStyleBackColor = true;
            this.btnFindNext.Click += new System.EventHandler(this.OnFindNextButtonClick);
            // 
            // txtSearchBox
            // 
            resources.ApplyResources(this.txtSearchBox, "txtSearchBox");
            this.txtSearchBox.Name = "txtSearchBox";
            this.txtSearchBox.TextChanged += new System.EventHandler(this.OnSearchBoxTextChanged);
            this.txtSearchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnSearchBoxKeyDown);
            // 
            // lblSearch
            // 
            resources.ApplyResources(this.lblSearch, "lblSearch");
            this.lblSearch.Name = "lblSearch";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.OnAddCancelButtonClick);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnAddCancelButtonClick);
            // 
            // ATH2xxOperateParamSelectionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.btnFindNext);
            this.Controls.Add(this.txtSearchBox);
            this.Controls.Add(this.lblSearch);
            this.Name = "ATH2xxOperateParamSelectionDialog";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private PSTreeViewAdv treeView;
        private Button btnFindNext;
        private TextBox txtSearchBox;
        private Label lblSearch;
        private Button btnAdd;
        private Button btnCancel;
    }
}
