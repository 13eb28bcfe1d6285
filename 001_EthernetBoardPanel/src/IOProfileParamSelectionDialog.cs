using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace EthernetBoardPanel
{
    using RsxOBFunctionalPanel;

    /// <summary>
    /// Handle Search functionality for Ethernet panel IO profile
    /// </summary>
    public partial class IOProfileParamSelectionDialog : GUILibraryInterfaces.DialogBox.PSDialogBoxGeneric
    {
        /// <summary>
        /// Color of the nodes that are already added
        /// </summary>
        private readonly System.Drawing.Color selectedNodeColor;
        /// <summary>
        /// Last searched text
        /// </summary>
        private string lastSearchedItem;
        /// <summary>
        /// Search result item collection
        /// </summary>
        private List<TreeNodeAdv> searchItems;
        /// <summary>
        /// Last searched node index in the search result item collection
        /// </summary>
        private int lastSearchedItemIndex;
        /// <summary>
        /// Hastable of supported parameter 
        /// where, key = parameter mnemonic
        /// and, value = contains complete information about parameter            
        /// </summary>
        private IDictionary<string, ParamInfo> supportedParameters;
        /// <summary>
        /// Entries are compared as "mnemo:description:mbAddress" with no spaces, unlike the tree
        /// node text.
        /// </summary>
        private ICollection<string> currentParameters;

        public IOProfileParamSelectionDialog()
        {
            InitializeComponent();
            selectedNodeColor = System.Drawing.Color.Gray;
        }

        #region User Defined Methods
        /// <summary>
        /// Expects supported parameters, current parameters and the Add button caption in that
        /// order; a null or one-element array leaves the tree empty.
        /// </summary>
        public override void SetUserData(params object[] userData)
        {           
            base.SetUserData(userData);
            if (userData != null && userData.Length > 1)
            {
                supportedParameters = userData[0] as IDictionary<string, ParamInfo>;
                currentParameters = userData[1] as ICollection<string>;
                // The Add button caption is optional; a two-item array keeps the default caption.
                if (userData.Length > 2)
                    btnAdd.Text = userData[2].ToString();
                PopulateTreeViewNodes();
            }
        }
        #endregion User Defined Methods

        #region Private Methods
        /// <summary>
        /// Populate the treeview with list of parameter names which suitable for the EIP scanner
        /// </summary>
        private void PopulateTreeViewNodes()
        {
            if (supportedParameters != null && currentParameters != null)
            {
                foreach (var param in supportedParameters)
                {
                    // [IMPORTANT] update parameter validation if treeview text format changes                   
                    var node = new TreeNodeAdv(param.Value.mnemo+ " : " + param.Value.description + " : " + param.Value.mbAddress);
                    treeView.Nodes.Add(node);
                    // A parameter already in the current list is greyed; the grey colour is what
                    // later blocks selecting or adding it.
                    if (currentParameters.Contains(param.Value.mnemo+":"+ param.Value.description + ":" + param.Value.mbAddress))
                    {
                        node.TextColor = selectedNodeColor;
                    }
                }
                if(treeView.Nodes.Count > 0)
                {
                    // Sorting happens after all nodes are added, so the first node selected is the
                    // alphabetically lowest.
                    treeView.Nodes.Sort(SortOrder.Ascending);
                    treeView.SelectedNode = treeView.Nodes[0];
                }
            }
        }

        /// <summary>
        /// Search item in the treeview and select the item if found 
        /// </summary>
        private void SearchTree()
        {
            // With an empty search box or an empty tree the call does nothing.
            if (treeView.Nodes.Count > 0 && !string.IsNullOrEmpty(txtSearchBox.Text))
            {
                // Only the green highlight from a previous hit is cleared; grey nodes keep their
                // colour.
                if ((treeView.ActiveNode != null) && (treeView.ActiveNode.TextColor == System.Drawing.Color.Green))
                    treeView.ActiveNode.TextColor = System.Drawing.Color.Black;
              
                    // A changed search text starts a new match list; the same text steps to the
                    // next match.
                    if (string.IsNullOrEmpty(lastSearchedItem)
                     || !string.Equals(txtSearchBox.Text, lastSearchedItem))//new search
                    {
                        //Prepare the search items              
                        if (searchItems == null)
                            searchItems = new List<TreeNodeAdv>(treeView.Nodes.Count);
                        else
                            searchItems.Clear();
                        lastSearchedItemIndex = 0;
                       
                        // Matching ignores case and looks for the text anywhere in the node text,
                        // so a register address in the text also matches.
                        var search = txtSearchBox.Text.ToUpperInvariant();
                        foreach (TreeNodeAdv node in treeView.Nodes)
                        {
                            if (node.Text.ToUpperInvariant().Contains(search))
                                searchItems.Add(node);
                        }
                        // update node for searching item                 
                        if (searchItems.Count > 0)
                        {
                            // The text is remembered only when something matched, so a failed
                            // search is run again on the next press.
                            lastSearchedItem = txtSearchBox.Text;
                            panel1.Visible = false;
                            treeView.SelectedNode = searchItems[0];
                            treeView.ActiveNode = searchItems[0];
                            treeView.ActiveNode.TreeView.EnsureVisible(treeView.ActiveNode);
                            // A greyed hit disables Add instead of being highlighted green.
                            if (treeView.ActiveNode.TextColor == selectedNodeColor)
                            {
                                btnAdd.Enabled = false;
                            }
                            else
                            {
                            treeView.ActiveNode.TextColor = System.Drawing.Color.Green;
                            }                          

                            // Points at the second match, so the next press of the same text goes
                            // on from there.
                            lastSearchedItemIndex++;
                            txtSearchBox.ForeColor = System.Drawing.Color.Black;
                        }
                        else
                        {

                            // With no tree match the text is looked up as a register address; a
                            // null result shows the not-found message.
                            IOScannerPanel scanner = new IOScannerPanel();
                            lblSearchResult.Text = scanner.SearchByMbAddress(this.kernel, txtSearchBox.Text) ?? Properties.Resource1.ParameterDoesNotExist;
                            panel1.Visible = true;
                            // Blue marks a usable address hit; the Add step later takes the label
                            // text only while it is blue.
                            lblSearchResult.ForeColor = lblSearchResult.Text == Properties.Resource1.ParameterDoesNotExist ? System.Drawing.Color.Black : System.Drawing.Color.Blue;
                            txtSearchBox.ForeColor = (lblSearchResult.Text == Properties.Resource1.ParameterDoesNotExist) ? System.Drawing.Color.Red : System.Drawing.Color.Green;
                    }
                    }
                    else if (searchItems.Count > 0
                            && lastSearchedItemIndex < searchItems.Count) // existing search, to get next node with the given search string
                    {
                        treeView.SelectedNode = searchItems[lastSearchedItemIndex];
                        treeView.ActiveNode = searchItems[lastSearchedItemIndex];
                        treeView.ActiveNode.TreeView.EnsureVisible(treeView.ActiveNode);
                        if (treeView.ActiveNode.TextColor == selectedNodeColor)
                        {
                            btnAdd.Enabled = false;
                        }
                        else
                        {
                        treeView.ActiveNode.TextColor = System.Drawing.Color.Green;
                        }

                        lastSearchedItemIndex++;
                    }
                    else//reset serach index since there is no more node with the given search string
                    {
                        lastSearchedItemIndex = 0;
                    }
                      
                    // After the last match the index wraps to zero, so repeated searches cycle,
                    // e.g. with 3 matches: 0, 1, 2, then 0 again.
                    if (searchItems != null && lastSearchedItemIndex == searchItems.Count)
                    {
                    lastSearchedItemIndex = 0;
                }
            }
        }
		
		/// <summary>
        /// Stores the selected value in the dialog result
        /// </summary>
        private void ValidateDialog()
        {
            // Stays empty when nothing is selected and no blue result is shown.
            string SelectedValue = string.Empty;

            // A visible blue address hit takes priority over the tree selection.
            if (panel1.Visible && lblSearchResult.ForeColor == System.Drawing.Color.Blue)
            {
                SelectedValue = lblSearchResult.Text;
            }
            else
            {
                // With several selected nodes the last one in the collection wins.
                foreach (TreeNodeAdv selectedNode in treeView.SelectedNodes)
                {
                    SelectedValue = selectedNode.Text.Trim();
                }

            }

            // update 'result' value  ([ignore parameter] plus result = OK/Cancel/Apply)
            Result[0] = new object[] { SelectedValue, "OK" };
        }

        /// <summary>
        /// Cancel the current search dialog being shown.
        /// </summary>
        private void CancelDialog()
        {
            Result[0] = new object[] { string.Empty, "Cancel" };
        }
        #endregion Private Methods

        #region Event Handler
        /// <summary>
        /// Event handler for Search button click
        /// </summary>
        private void OnFindNextButtonClick(object sender, EventArgs e)
        {
            SearchTree();
        }
		
        /// <summary>
        /// Event handler for when search text box text is changed
        /// </summary>
        private void OnSearchBoxTextChanged(object sender, EventArgs e)
        {
            // Typing resets the red or green feedback colour and enables Find Next only for
            // non-blank text.
            TextBox txtBox = sender as TextBox;
            if (txtBox != null)
            {
                txtBox.ForeColor = System.Drawing.Color.Black;
                btnFindNext.Enabled = !String.IsNullOrEmpty(txtBox.Text.Trim());
            }
        }
        /// <summary>
        /// Event handler for when ENTER key is pressed in search text box
        /// </summary>
        private void OnSearchBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                SearchTree();
            }
        }
		
        /// <summary>
        /// Event handler for Add/Cancel button click
        /// </summary>
        private void OnAddCancelButtonClick(object sender, EventArgs e)
        {
            Button clickedButton = sender as Button;
            if (clickedButton == btnAdd)
            {
                ValidateDialog();
            }
            else if (clickedButton == btnCancel)
            {
                CancelDialog();
            }
            // Closes the dialog for either button, after the result has been written.
            CloseDialogBox();
        }

        /// <summary>
        /// Event handler for tree view selection changing
        /// </summary>
        private void OnTreeViewBeforeSelect(object sender, TreeViewAdvCancelableSelectionEventArgs args)
        {
            // Any one greyed or parent node in the set cancels the whole selection change.
            foreach (TreeNodeAdv selectedNode in args.SelectedNodes)
            {
                // to cancel the selection if the node has children or already added to the list                    
                if (selectedNode.HasChildren || selectedNode.TextColor == selectedNodeColor)
                {
                    args.Cancel = true;                    
                }
            }
        }

        /// <summary>
        /// Event handler for tree view selection changed
        /// </summary>
        private void OnTreeViewAfterSelect(object sender, EventArgs e)
        {
            // enable 'Add' button is atleast 1 node is selected
            if (treeView.SelectedNodes.Count > 0 
                 && treeView.SelectedNode.TextColor != selectedNodeColor)
            {
                    btnAdd.Enabled = true;
                  
            }
            else
            {
                btnAdd.Enabled = false;
            }
        }

        /// <summary>
        /// Event handler for tree view double click
        /// </summary>
        private void OnTreeViewDoubleClick(object sender, EventArgs e)
        {
            // close the dialog & update result
            ValidateDialog();
            // The tree's TextChanged event is also wired to this handler, so a text change commits
            // and closes too.
            CloseDialogBox();            
        }

        /// <summary>
        /// Hides the address result panel, which also stops its text from being used as the result.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            panel1.Visible = false;
        }

        /// <summary>
        /// Clicking the tree drops the blue colour, so the tree selection is used instead of the
        /// address hit.
        /// </summary>
        private void treeView_Click(object sender, EventArgs e)
        {
            lblSearchResult.ForeColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Re-selects the address hit as the result, except for the not-found message.
        /// </summary>
        private void lblSearchResult_Click(object sender, EventArgs e)
        {
            if (!lblSearchResult.Text.Equals(Properties.Resource1.ParameterDoesNotExist))
            {
                lblSearchResult.ForeColor = System.Drawing.Color.Blue;
            }
        }
        #endregion Event Handler     
    }
}
