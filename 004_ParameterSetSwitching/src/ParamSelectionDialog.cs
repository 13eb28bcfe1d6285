/*
 * Shows a flat list of parameter names in a tree view and lets the user search it and pick the
 * entries not already in use. The choice, or a cancel marker, is written into Result[0] before the
 * dialog closes. SetUserData supplies the supported names, the current names and an optional
 * current value, then fills the tree. Names that are already current are drawn in grey, and that
 * grey text colour is the only marker the selection handlers check when refusing a node. The last
 * search text, the list of matches and a position in that list are kept between presses of Find
 * Next or Enter, so pressing again with the same text steps through the matches.
 */
namespace ParameterSetSwitching
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using GUILibrary.Controls.WindowsForms;
    using GUILibraryInterfaces.DialogBox;
    using Syncfusion.Windows.Forms.Tools;
    using KeyEventHandler = System.Windows.Forms.KeyEventHandler;
    using ScopePanel.CommonControls;

    public class ParamSelectionDialog : PSDialogBoxGeneric
    {
        /// <summary>
        /// Selected node text colour.
        /// </summary>
        private readonly Color selectedNodeColor;

        /// <summary>
        /// Stores the last search item.
        /// </summary>
        private string lastSearchedItem;

        /// <summary>
        /// List containing multiple search items for matching node, if any
        /// </summary>
        private List<TreeNodeAdv> searchItems;

        /// <summary>
        /// Index value for when user has clicked multiple times to find the next
        /// or previous matching node.
        /// </summary>
        private int lastSearchedItemIndex;

        /// <summary>
        /// Supported parameters.
        /// </summary>
        private IList<string> supportedParameters;

        /// <summary>
        /// Current parameters.
        /// </summary>
        private IList<string> currentParameters;

        /// <summary>
        /// Current value.
        /// </summary>
        private string currentValue;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Gets or sets a PSTreeViewAdv
        /// </summary>
        private PSTreeViewAdv treeView;

        /// <summary>
        /// Gets or sets a Button
        /// </summary>
        private Button btnFindNext;

        /// <summary>
        /// Gets or sets a CommonTextBoxControl
        /// </summary>
        private CommonTextBoxControl txtSearchBox;

        /// <summary>
        /// Gets or sets a Label
        /// </summary>
        private Label lblSearch;

        /// <summary>
        /// Gets or sets a Button
        /// </summary>
        private Button btnSelect;

        /// <summary>
        /// Gets or sets a Button
        /// </summary>
        private Button btnCancel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ParamSelectionDialog"/> class.
        /// </summary>
        public ParamSelectionDialog()
        {
            this.InitializeComponent();
            // The select handlers compare TextColor against this value, so any node drawn in this
            // colour cannot be picked.
            this.selectedNodeColor = Color.Gray;            
        }

        #region Public Methods

        /// <summary>
        /// Expects userData[0] and userData[1] as List&lt;string&gt; (supported and current names)
        /// and an optional string at userData[2]. With fewer than two items nothing is loaded. An
        /// item of another type becomes null through the as cast, and the tree then stays empty.
        /// </summary>
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            if (userData != null && userData.Length > 1)
            {
                this.supportedParameters = userData[0] as List<string>;
                this.currentParameters = userData[1] as List<string>;
                this.currentValue = userData.Length > 2 ? userData[2] as string : null;
                this.PopulateTreeViewNodes();
                // Equal counts are taken to mean that no unused parameter is left, so Select
                // starts disabled; the names themselves are not compared here.
                if (this.supportedParameters != null && this.currentParameters != null
                    && this.supportedParameters.Count == this.currentParameters.Count)
                {
                    this.btnSelect.Enabled = false;
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Populates the nodes in the treeview
        /// </summary>
        private void PopulateTreeViewNodes()
        {
            // Nodes are added at the top level in the order of supportedParameters, after any
            // nodes the tree already holds.
            if (this.supportedParameters != null && this.currentParameters != null)
            {
                foreach (string param in this.supportedParameters)
                {
                    TreeNodeAdv newNode = new TreeNodeAdv(param);
                    this.treeView.Nodes.Add(newNode);

                    // Both checks are exact and case-sensitive. Example: supported {A, B, C},
                    // current {B} and current value "C" leave only A selectable.
                    if (this.currentParameters.Contains(param) || string.Equals(param, this.currentValue))
                    {
                        newNode.TextColor = this.selectedNodeColor;
                    }
                }
            }
        }

        /// <summary>
        /// Does a case-insensitive substring search over the top-level nodes. New text rebuilds the
        /// match list, selects the first match and sets the index to 1. The same text again selects
        /// the match at the index and advances it. Trace with matches [X, Y]: first press X (index
        /// 1), second press Y (index 2, then reset to 0 below), third press X again.
        /// </summary>
        private void SearchTree()
        {
            if (this.treeView.Nodes.Count > 0 && !string.IsNullOrEmpty(this.txtSearchBox.Text))
            {
                // Text is compared to the last search with case, so typing "gain" after "Gain"
                // rebuilds the match list even though matching ignores case.
                if (string.IsNullOrEmpty(this.lastSearchedItem) || !this.txtSearchBox.Text.Equals(this.lastSearchedItem))
                {
                    if (this.searchItems == null)
                    {
                        // The node count is an upper bound on the number of matches.
                        this.searchItems = new List<TreeNodeAdv>(this.treeView.Nodes.Count);
                    }
                    else
                    {
                        this.searchItems.Clear();
                    }

                    // Upper-casing both sides with the invariant culture makes the Contains test
                    // ignore case.
                    string searchStr = this.txtSearchBox.Text.ToUpperInvariant();
                    foreach (TreeNodeAdv node in this.treeView.Nodes)
                    {
                        if (node.Text.ToUpperInvariant().Contains(searchStr))
                        {
                            this.searchItems.Add(node);
                        }
                    }

                    if (this.searchItems.Count > 0)
                    {
                        // The first match is selected, made active and scrolled into view. Index 1
                        // makes the next press continue from the second match.
                        this.treeView.SelectedNode = this.searchItems[0];
                        this.treeView.ActiveNode = this.searchItems[0];
                        this.treeView.ActiveNode.TreeView.EnsureVisible(this.treeView.ActiveNode);
                        this.lastSearchedItemIndex = 1;
                        this.txtSearchBox.ForeColor = Color.Black;
                    }
                    else
                    {
                        // Red text marks a search with no match; OnSearchBoxTextChanged turns it
                        // black again on the next edit.
                        this.txtSearchBox.ForeColor = Color.Red;
                    }

                    // The text is stored after the rebuild, so the next press with unchanged text
                    // takes the stepping branch instead of searching again.
                    this.lastSearchedItem = this.txtSearchBox.Text;
                }
                else
                {
                    if (this.searchItems != null && this.searchItems.Count > 0
                        && this.lastSearchedItemIndex < this.searchItems.Count)
                    {
                        this.treeView.SelectedNode = this.searchItems[this.lastSearchedItemIndex];
                        this.treeView.ActiveNode = this.searchItems[this.lastSearchedItemIndex];
                        this.treeView.ActiveNode.TreeView.EnsureVisible(this.treeView.ActiveNode);
                        this.lastSearchedItemIndex++;
                    }
                    else
                    {
                        // Reached when there are no matches or the index has run past the end, so
                        // the next stepping press starts from the first match.
                        this.lastSearchedItemIndex = 0;
                    }
                }

                // Wraps the index after the last match has been shown, so stepping cycles through
                // the matches.
                if (this.searchItems != null && this.lastSearchedItemIndex == this.searchItems.Count)
                {
                    this.lastSearchedItemIndex = 0;
                }
            }
        }

        /// <summary>
        /// Takes the text of each selected node up to the first ':' and trims it, so "Gain : 5"
        /// becomes "Gain". The resulting list is stored together with "OK". With no selection the
        /// list is empty.
        /// </summary>
        private void ValidateDialog()
        {
            List<string> paramList = new List<string>(this.treeView.SelectedNodes.Count);
            foreach (object treenode in this.treeView.SelectedNodes)
            {
                string text = (treenode as TreeNodeAdv).Text.Split(':')[0].Trim();
                paramList.Add(text);
            }

            Result[0] = new object[] { paramList, "OK" };
        }

        private void CancelDialog()
        {
            // The cancel result holds only the marker, while an OK result is {list, "OK"}, so the
            // two can be told apart by shape.
            Result[0] = new object[] { "Cancel" };
        }
        #endregion

        #region EventHandlers

        /// <summary>
        /// Event raised when the select or cancel button was clicked.
        /// </summary>
        /// <param name="sender">Source object</param>
        /// <param name="e">Event data</param>
        private void OnAddCancelButtonClick(object sender, EventArgs e)
        {
            // The same handler serves both buttons. The dialog closes in either case, and any
            // other sender closes it without setting Result.
            Button senderObj = sender as Button;
            if (senderObj == this.btnSelect)
            {
                this.ValidateDialog();
            }
            else if (senderObj == this.btnCancel)
            {
                this.CancelDialog();
            }

            this.CloseDialogBox();
        }

        /// <summary>
        /// Event raised when the find next button was clicked.
        /// </summary>
        /// <param name="sender">Source object</param>
        /// <param name="e">Event data</param>
        private void OnFindNextButtonClick(object sender, EventArgs e)
        {
            this.SearchTree();
        }

        /// <summary>
        /// Event raised when the search text box text has changed.
        /// </summary>
        /// <param name="sender">Source object</param>
        /// <param name="e">Event data</param>
        private void OnSearchBoxTextChanged(object sender, EventArgs e)
        {
            // The colour reset clears the red no-match state. Find Next is enabled only when the
            // text has some character that is not whitespace.
            TextBox txtSender = sender as TextBox;
            if (txtSender != null)
            {
                txtSender.ForeColor = Color.Black;
                this.btnFindNext.Enabled = !string.IsNullOrEmpty(txtSender.Text.Trim());
            }
        }

        /// <summary>
        /// Event raised when a key was pressed in the search box.
        /// </summary>
        /// <param name="sender">Source object</param>
        /// <param name="e">Key event data</param>
        private void OnSearchBoxKeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so only a plain Enter runs the search; Shift+Enter
            // does not.
            if (e.KeyData == Keys.Enter)
            {
                this.SearchTree();
            }
        }
        
        /// <summary>
        /// Event raised when the selection in the treeview is about to change.
        /// </summary>
        /// <param name="sender">Source object</param>
        /// <param name="args">Before selection event data</param>
        private void OnTreeViewBeforeSelect(object sender, TreeViewAdvCancelableSelectionEventArgs args)
        {
            // A single locked node cancels the whole change, so a multi-selection that includes a
            // grey node or a node with children is refused as a whole.
            foreach (TreeNodeAdv node in args.SelectedNodes)
            {
                if (node.HasChildren || node.TextColor == this.selectedNodeColor)
                {
                    args.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Event raised after the selection in the treeview has changed.
        /// </summary>
        /// <param name="sender">Source object</param>
        /// <param name="e">Event data</param>
        private void OnTreeViewAfterSelect(object sender, EventArgs e)
        {
            // Only the primary SelectedNode is checked for the grey colour before Select is
            // enabled.
            if (this.treeView.SelectedNodes.Count > 0 && this.treeView.SelectedNode.TextColor != this.selectedNodeColor)
            {
                this.btnSelect.Enabled = true;
            }
            else
            {
                this.btnSelect.Enabled = false;
            }
        }

        /// <summary>
        /// Event raised when the treeview node is double clicked.
        /// </summary>
        /// <param name="sender">Source object</param>
        /// <param name="e">Event data</param>
        private void OnTreeViewDoubleClick(object sender, EventArgs e)
        {
            // Confirms the selection in the same way as Select, but without checking that anything
            // is selected.
            this.ValidateDialog();
            this.CloseDialogBox();
        }
        #endregion

        #region Component designer generated - IGNORE
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, not during
            // finalization.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>        
        private void InitializeComponent()
        {
            Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo treeNodeAdvStyleInfo1 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParamSelectionDialog));
            treeView = new ScopePanel.CommonControls.PSTreeViewAdv();
            this.btnFindNext = new System.Windows.Forms.Button();
            this.txtSearchBox = new GUILibrary.Controls.WindowsForms.CommonTextBoxControl();
            this.lblSearch = new System.Windows.Forms.Label();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(treeView)).BeginInit();
            this.SuspendLayout();
            // 
            // treeView
            // 
            treeNodeAdvStyleInfo1.EnsureDefaultOptionedChild = true;
            treeView.BaseStylePairs.AddRange(new Syncfusion.Windows.Forms.Tools.StyleNamePair[] {
            new Syncfusion.Windows.Forms.Tools.StyleNamePair("Standard", treeNodeAdvStyleInfo1)});
            treeView.BorderColor = System.Drawing.SystemColors.GrayText;
            treeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            treeView.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            treeView.HelpTextControl.Location = ((System.Drawing.Point)(resources.GetObject("treeView.HelpTextControl.Location")));
            treeView.HelpTextControl.Name = "helpText";
            treeView.HelpTextControl.Size = ((System.Drawing.Size)(resources.GetObject("treeView.HelpTextControl.Size")));
            treeView.HelpTextControl.TabIndex = ((int)(resources.GetObject("treeView.HelpTextControl.TabIndex")));
            treeView.HelpTextControl.Text = resources.GetString("treeView.HelpTextControl.Text");
            resources.ApplyResources(treeView, "treeView");
            treeView.Name = "treeView";
            treeView.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
            treeView.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            treeView.ToolTipControl.Location = ((System.Drawing.Point)(resources.GetObject("treeView.ToolTipControl.Location")));
            treeView.ToolTipControl.Name = "toolTip";
            treeView.ToolTipControl.Size = ((System.Drawing.Size)(resources.GetObject("treeView.ToolTipControl.Size")));
            treeView.ToolTipControl.TabIndex = ((int)(resources.GetObject("treeView.ToolTipControl.TabIndex")));
            treeView.ToolTipControl.Text = resources.GetString("treeView.ToolTipControl.Text");
            treeView.AfterSelect += new System.EventHandler(this.OnTreeViewAfterSelect);
            treeView.TextChanged += new System.EventHandler(this.OnTreeViewDoubleClick);
            treeView.BeforeSelect += new Syncfusion.Windows.Forms.Tools.TreeNodeAdvBeforeSelectEventHandler(this.OnTreeViewBeforeSelect);
            treeView.DoubleClick += new System.EventHandler(this.OnTreeViewDoubleClick);
            // 
            // btnFindNext
            // 
            this.btnFindNext.BackgroundImage = global::ParameterSetSwitching.Properties.Resources.find_next;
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
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.OnAddCancelButtonClick);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnAddCancelButtonClick);
            // 
            // ParamSelectionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(treeView);
            this.Controls.Add(this.btnFindNext);
            this.Controls.Add(this.txtSearchBox);
            this.Controls.Add(this.lblSearch);
            this.Name = "ParamSelectionDialog";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Copy;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Copy;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Copy;
            ((System.ComponentModel.ISupportInitialize)(treeView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
