/*
 * Lets the user pick parameters from a flat list. SetUserData fills the tree with the supported
 * names and greys out those already in the current selection, which then cannot be selected. Text
 * in the search box drives SearchTree, which collects case-insensitive substring matches and steps
 * through them on each Find Next or Enter, wrapping back to the first. Add, double-click or Cancel
 * write the outcome into Result[0] and close the dialog. Add and double-click report the selected
 * names, cut off at the first colon.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GUILibrary.Controls.WindowsForms;
using GUILibraryInterfaces.DialogBox;
using Syncfusion.Windows.Forms.Tools;
using System.Drawing;

namespace Operate.HMI
{
    public partial class ParamSelectionDialog : PSDialogBoxGeneric
    {
        /// <summary>
        /// Grey text marks parameters that are already selected. The select handlers compare
        /// against this exact colour to refuse those nodes or disable Add.
        /// </summary>
        private readonly Color selectedNodeColor;
        /// <summary>
        /// Search text from the previous run. When it equals the box text, SearchTree advances
        /// through searchItems instead of rebuilding the list.
        /// </summary>
        private string lastSearchedItem;
        private List<TreeNodeAdv> searchItems;
        /// <summary>
        /// Index of the next match to show. It is reset to zero after the last match so the search
        /// wraps.
        /// </summary>
        private int lastSearchedItemIndex;
        private IList<string> supportedParameters;
        private IList<string> currentParameters;

        public ParamSelectionDialog()
        {
            InitializeComponent();
            selectedNodeColor = Color.Gray;
        }

        /// <summary>
        /// Method for sending data message to dialog box.
        /// Populate the list of available parameters specific for the currently selected relay type and filter values
        /// </summary>
        /// <param name="userData">array of parameters from <br/> one is a List<string> containing the full list of supported parameters <br/> <br/> second is a List<string> contaiing the current selection values</param>
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);

            // Both lists are needed. With fewer than two entries, or with entries that are not
            // List<string>, the tree stays empty.
            if (userData != null && userData.Length > 1)
            {
                supportedParameters = userData[0] as List<string>;
                currentParameters = userData[1] as List<string>;

                PopulateTreeViewNodes();

                // Equal counts are taken to mean every supported parameter is already chosen, so
                // Add starts disabled.
                if (supportedParameters != null && currentParameters != null && supportedParameters.Count == currentParameters.Count)
                {
                    btnAdd.Enabled = false;
                }
            }
        }

        private void PopulateTreeViewNodes()
        {
            if (supportedParameters != null && currentParameters != null)
            {
                foreach (string supportedParameter in supportedParameters)
                {
                    TreeNodeAdv node = new TreeNodeAdv(supportedParameter);
                    treeView.Nodes.Add(node);

                    if (currentParameters.Contains(supportedParameter))
                    {
                        node.TextColor = selectedNodeColor;
                    }
                }
            }
        }

        private void SearchTree()
        {
            if (treeView.Nodes.Count > 0 && !string.IsNullOrEmpty(txtSearchBox.Text))
            {
                // A first or changed search text rebuilds the match list, while repeating the same
                // text moves on to the next match.
                if (string.IsNullOrEmpty(lastSearchedItem) || !string.Equals(txtSearchBox.Text, lastSearchedItem))
                {
                    if (searchItems == null)
                    {
                        searchItems = new List<TreeNodeAdv>(treeView.Nodes.Count);
                    }
                    else
                    {
                        searchItems.Clear();
                    }

                    lastSearchedItemIndex = 0;

                    string searchCriteria = txtSearchBox.Text.ToUpperInvariant();

                    foreach (TreeNodeAdv item in treeView.Nodes)
                    {
                        if (item.Text.ToUpperInvariant().Contains(searchCriteria))
                        {
                            searchItems.Add(item);
                        }
                    }

                    if (searchItems.Count > 0)
                    {
                        this.treeView.SelectedNode = searchItems[0];
                        treeView.ActiveNode = searchItems[0];
                        treeView.ActiveNode.TreeView.EnsureVisible(treeView.ActiveNode);

                        // The index now points at the second match, so the next Find Next with
                        // unchanged text continues from there.
                        lastSearchedItemIndex++;

                        txtSearchBox.ForeColor = Color.Black;
                    }
                    else
                    {
                        txtSearchBox.ForeColor = Color.Red;
                    }

                    lastSearchedItem = txtSearchBox.Text;
                }
                else if(searchItems.Count > 0 && lastSearchedItemIndex < searchItems.Count)
                {
                    this.treeView.SelectedNode = searchItems[lastSearchedItemIndex];
                    treeView.ActiveNode = searchItems[lastSearchedItemIndex];
                    treeView.ActiveNode.TreeView.EnsureVisible(treeView.ActiveNode);

                    lastSearchedItemIndex++;
                }
                else
                {
                    // Reached only when the repeated text had no matches.
                    lastSearchedItemIndex = 0;
                }

                // With three matches, the first search shows match 0 and sets the index to 1, and
                // the next two presses show matches 1 and 2. The index then reaches 3, equals the
                // count and resets, so the fourth press shows match 0 again.
                if (searchItems != null && (lastSearchedItemIndex == searchItems.Count))
                {
                    lastSearchedItemIndex = 0;
                }
            }
        }

        private void ValidateDialog()
        {
            List<string> selectedItems = new List<string>(treeView.SelectedNodes.Count);

            foreach (TreeNodeAdv item in this.treeView.SelectedNodes)
            {
                // Keeps the trimmed text before the first colon, so "ABC : Description" becomes
                // "ABC". Text without a colon is kept whole, trimmed.
                string itemText = item.Text.Split(':')[0].Trim();
                selectedItems.Add(itemText);
            }

            // return all selected items
            Result[0] = new object[] { selectedItems, "OK" };
        }

        private void CancelDialog()
        {
            Result[0] = new object[] { "Cancel" };
        }

        private void OnAddCancelButtonClick(object sender, EventArgs e)
        {
            Button button = sender as Button;

            // Add and Cancel share this handler. The dialog closes after either one, and Result[0]
            // is written only for the button that matched.
            if (button == btnAdd)
            {
                ValidateDialog();
            }
            else if (button == btnCancel)
            {
                CancelDialog();
            }

            CloseDialogBox();            
        }

        private void OnFindNextButtonClick(object sender, EventArgs e)
        {
            SearchTree();
        }

        private void OnSearchBoxTextChanged(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                // Only acts when the sender is a TextBox. Any edit clears the red no-match colour,
                // and Find Next is enabled only when the text holds more than whitespace.
                textBox.ForeColor = Color.Black;
                btnFindNext.Enabled = !string.IsNullOrEmpty(textBox.Text.Trim());               
            }            
        }

        private void OnSearchBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                SearchTree();
            }
        }

        private void OnTreeViewBeforeSelect(object sender, TreeViewAdvCancelableSelectionEventArgs args)
        {
            foreach (TreeNodeAdv node in args.SelectedNodes)
            {
                // One node with children, or one already selected earlier, cancels the whole
                // selection change.
                if (node.HasChildren || node.TextColor == selectedNodeColor)
                {
                    args.Cancel = true;
                }
            }
        }

        private void OnTreeViewAfterSelect(object sender, EventArgs e)
        {
            // Only the primary selected node's colour is checked here, since BeforeSelect already
            // keeps grey nodes out of the selection.
            if (treeView.SelectedNodes.Count > 0 && treeView.SelectedNode.TextColor != selectedNodeColor)
            {
                btnAdd.Enabled = true;
            }
            else
            {
                btnAdd.Enabled = false;
            }
        }

        private void OnTreeViewDoubleClick(object sender, EventArgs e)
        {
            // Accepts whatever is selected, possibly nothing, and closes the dialog whether or not
            // Add is enabled.
            ValidateDialog();
            CloseDialogBox();
        }       
    }
}
