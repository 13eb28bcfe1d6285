/*
 * Drives the execution-order panel, where the user reorders the function blocks of the three
 * tasks. EO_set_data fills one list box with three task headers, each followed by its block names,
 * and keeps the arrays in executeOrderFbList. The up and down buttons move selected names within a
 * task but never past a header. OK rebuilds the arrays from the list before handing them to
 * atvLogic, while Cancel hands back the stored arrays unchanged. EO_EnableDiagrams locks the
 * diagrams, menu and palette while the panel is open, and both buttons unlock them when it closes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Diagram;
using Syncfusion.Windows.Forms.Diagram.Controls;
using AtvLogicMain.Hmi;
using AtvLogicSyncFusionHmi.Properties;

namespace AtvLogicSyncFusionHmi
{
    public partial class PanelSyncFusion : GUILibraryInterfaces.FunctionalPanel.FunctionalPanel, IHmiKernelFmk
    {
        /// <summary>
        /// Matches EO_EnableDiagrams so that a call can be passed to BeginInvoke.
        /// </summary>
        private delegate void InvokeExecutionOrderEnableDiagram(bool enabled);

        public void EO_EnableDiagrams(bool enabled)
        {
            if (InvokeRequired)
            {
                // From another thread the call is queued on the UI thread and this call returns at
                // once, so the caller does not wait for the diagrams to change.
                BeginInvoke(executionOrderEnableDiagramDelegate, enabled);
                return;
            }

            // Selections are cleared first so that no node stays selected while editing is
            // switched.
            diagPre.Controller.SelectionList.Clear();
            diagPost.Controller.SelectionList.Clear();
            diagAux.Controller.SelectionList.Clear();

            EnableMenu(enabled);
            PalettePanel.Enabled = enabled;
            ToolboxEnabled(enabled);
            // Exceptions from the mode switch are swallowed so that the node enabling below still
            // runs.
            try
            {
                if (enabled)
                {
                    ChangeMode(HmiMode.Normal);
                }
                else
                {
                    // Disabling the diagrams means entering execution-order mode; enabling them
                    // returns to normal mode.
                    ChangeMode(HmiMode.ExecuteOrder);
                }
            }
            catch (Exception)
            {
            }
            
            foreach (Syncfusion.Windows.Forms.Diagram.Controls.Diagram diag in new[] { diagPre, diagPost, diagAux })
            {
                for (int i = 0; i < diag.Model.Nodes.Count; i++)
                {
                    diag.Model.Nodes[i].EditStyle.Enabled = enabled;
                    // Child nodes of custom blocks have their own edit style and are switched
                    // along with their parent.
                    AtvLogicCustomFB fb = diag.Model.Nodes[i] as AtvLogicCustomFB;
                    if (fb != null)
                    {
                        for (int j = 0; j < fb.ChildCount; j++)
                        {
                            fb.GetChild(j).EditStyle.Enabled = enabled;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the list as header, names, header, names, header, names, and leaves empty names
        /// out. With two pre names, three post names and none empty, the headers land at 0, 3 and
        /// 7, which are the positions EO_IsTransition computes.
        /// </summary>
        private void EO_set_data(string[][] origData)
        {
            EO_listBox.SelectionMode = SelectionMode.MultiExtended;
            EO_listBox.Items.Clear();
            // Only the outer array is new; each slot holds the caller's own inner array object.
            executeOrderFbList = new string[origData.Length][];

            for (int i = 0; i < origData.Length; i++)
            {
                if (executeOrderFbList != null)
                {
                    executeOrderFbList[i] = origData[i];
                }
                // Only the first three groups get a header, shown in the order pre, post, aux.
                switch (i)
                {
                    case 0:
                        EO_listBox.Items.Add(string.Format(CultureInfo.InvariantCulture,Resources.PreTask));
                        break;
                    case 1:
                        EO_listBox.Items.Add(string.Format(CultureInfo.InvariantCulture, Resources.PostTask));
                        break;
                    case 2:
                        EO_listBox.Items.Add(string.Format(CultureInfo.InvariantCulture, Resources.AuxTask));
                        break;
                }
                if (executeOrderFbList != null)
                {
                    for (int j = 0; j < executeOrderFbList[i].Length; j++)
                    {
                        if (!string.IsNullOrEmpty(executeOrderFbList[i][j]))
                        {
                            EO_listBox.Items.Add(string.Format(CultureInfo.InvariantCulture, executeOrderFbList[i][j]));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The list is read back into executeOrderFbList before it is handed to atvLogic, so the
        /// edited order is the one applied.
        /// </summary>
        private void EO_button_ok_Click(object sender, EventArgs e)
        {
            EO_RegisterDataToResult();
            atvLogic.SetExecutionOrder(executeOrderFbList);
            dockingManager1.SetDockVisibility(this.ExecutionOrderPanel, false);

            EO_EnableDiagrams(true);
            RestoreToolboxButtonsStatus();
            RestoreUndoMenuOptionStatus();
            executionOrderPanelVisible = false;

            UpdateCutCopyUI();
            UpdatePasteUI(atvLogic.CanPasteElements);
        }

        private void EO_button_cancel_Click(object sender, EventArgs e)
        {
            // Skips EO_RegisterDataToResult, so the arrays from EO_set_data or from the last OK
            // are sent back and any edits in the list are dropped.
            atvLogic.SetExecutionOrder(executeOrderFbList);
            dockingManager1.SetDockVisibility(this.ExecutionOrderPanel, false);

            EO_EnableDiagrams(true);
            RestoreToolboxButtonsStatus();
            RestoreUndoMenuOptionStatus();
            executionOrderPanelVisible = false;
            
            UpdateCutCopyUI();
            UpdatePasteUI(atvLogic.CanPasteElements);
        }

        /// <summary>
        /// Moves each selected name up one place, starting from the lowest index so that the name
        /// above has already been handled.
        /// </summary>
        private void EO_button_plus_Click(object sender, EventArgs e)
        {
            ListBox.SelectedIndexCollection collection = EO_listBox.SelectedIndices;
            List<int> modIndex = new List<int>(collection.Count);

            while (collection.Count > 0)
            {
                int i = EO_GetMin(collection, 0);
                // i > 1 keeps the first pre name under its header, and EO_IsTransition stops a
                // name from swapping with any header, so a name never changes task.
                if (i > 1 && !EO_IsTransition(i - 1, i))
                {
                    // A slot above that already holds a name handled earlier blocks the move,
                    // which keeps a selected block in order. With 1 and 2 selected, 1 cannot move,
                    // so 2 finds 1 in modIndex and stays too.
                    if (!modIndex.Contains(i - 1))
                    {
                        String item = EO_listBox.Items[i - 1].ToString();
                        EO_listBox.Items[i - 1] = EO_listBox.Items[i];
                        EO_listBox.Items[i] = item;
                        modIndex.Add(i - 1);
                    }
                    else
                    {
                        modIndex.Add(i);
                    }
                }
                else
                {
                    modIndex.Add(i);
                }

                // Removing the index deselects it, which shrinks the collection and ends the loop
                // once every selected name is handled.
                collection.Remove(i);
            }
            // Reselecting the new positions lets repeated clicks keep moving the same block.
            EO_listBox.SelectedIndices.Clear();
            for (int i = 0; i < modIndex.Count; i++)
            {
                EO_listBox.SelectedIndices.Add(modIndex[i]);
            }
        }

        /// <summary>
        /// Mirror of the up button: moves selected names down one place, starting from the highest
        /// index.
        /// </summary>
        private void EO_button_minus_Click(object sender, EventArgs e)
        {
            ListBox.SelectedIndexCollection collection = EO_listBox.SelectedIndices;
            List<int> modIndex = new List<int>(collection.Count);

            while (collection.Count > 0)
            {
                int i = EO_GetMax(collection, 0);
                // The last item cannot move down, and no name swaps with a header.
                if (i < EO_listBox.Items.Count - 1 && !EO_IsTransition(i, i + 1))
                {
                    if (!modIndex.Contains(i + 1))
                    {
                        String item = EO_listBox.Items[i].ToString();
                        EO_listBox.Items[i] = EO_listBox.Items[i + 1];
                        EO_listBox.Items[i + 1] = item;
                        modIndex.Add(i + 1);
                    }else
                    {
                        modIndex.Add(i);
                    }
                }
                else
                {
                    modIndex.Add(i);
                }

                collection.Remove(i);
            }
            EO_listBox.SelectedIndices.Clear();
            for (int i = 0; i < modIndex.Count; i++)
            {
                EO_listBox.SelectedIndices.Add(modIndex[i]);
            }
        }

        /// <summary>
        /// Returns the largest entry from index to the end of the collection, one recursion level
        /// per selected item. It is only called while the collection is not empty.
        /// </summary>
        private int EO_GetMax(ListBox.SelectedIndexCollection indexCollection, int index)
        {
            int value;
            if (index == indexCollection.Count - 1)
                {
                    value = indexCollection[index];
                }
                else
                {
                    int nextValue = EO_GetMax(indexCollection, index + 1);
                    value = indexCollection[index] > nextValue ? indexCollection[index] : nextValue;
                }
            
            return value;
        }

        /// <summary>
        /// Returns the smallest entry from index to the end of the collection, in the same way as
        /// EO_GetMax.
        /// </summary>
        private int EO_GetMin(ListBox.SelectedIndexCollection indexCollection, int index)
        {
            int value;
            if (index == indexCollection.Count - 1)
            {
                value = indexCollection[index];
            }
            else
            {
                int nextValue = EO_GetMin(indexCollection, index + 1);
                value = indexCollection[index] < nextValue ? indexCollection[index] : nextValue;
            }

            return value;
        }

        /// <summary>
        /// Header positions come from the stored array lengths: 0, pre length + 1, and pre + post
        /// lengths + 2. A pair counts as a transition when either index is one of these.
        /// </summary>
        private bool EO_IsTransition(int firstValue, int secValue)
        {
            bool isTransition = false;
            if (firstValue == 0 || secValue == 0)
            {
                isTransition = true;
            }

            if (firstValue == executeOrderFbList[0].Length + 1 || secValue == executeOrderFbList[0].Length + 1)
            {
                isTransition = true;
            }

            if (firstValue == executeOrderFbList[0].Length + executeOrderFbList[1].Length + 2 || secValue == executeOrderFbList[0].Length + executeOrderFbList[1].Length + 2)
            {
                isTransition = true;
            }

            return isTransition;
        }

        /// <summary>
        /// Splits the list back into three arrays by finding the header texts. Names before
        /// PostTask go to pre, names before AuxTask go to post, and the rest go to aux.
        /// </summary>
        private void EO_RegisterDataToResult()
        {
            List<string> fbsPreExeOrder = new List<string>(EO_listBox.Items.Count);
            List<string> fbsPostExeOrder = new List<string>(EO_listBox.Items.Count);
            List<string> fbsAuxExeOrder = new List<string>(EO_listBox.Items.Count);

            // Starts at 1 to skip the PreTask header.
            int i = 1;
            for (;!string.Equals(EO_listBox.Items[i].ToString(), Resources.PostTask); i++)
            {
                fbsPreExeOrder.Add((string)EO_listBox.Items[i]);
            }
            // Steps over the PostTask header.
            i++;

            // The list items are strings, so object.Equals compares them to the header text by
            // value.
            for (; !object.Equals(EO_listBox.Items[i], Resources.AuxTask); i++)
            {
                fbsPostExeOrder.Add((string)EO_listBox.Items[i]);
            }
            i++;

            for (; i < EO_listBox.Items.Count; i++)
            {
                fbsAuxExeOrder.Add(EO_listBox.Items[i].ToString());
            }

            // Only the three inner slots are replaced; the outer array stays the same object.
            this.executeOrderFbList[0] = fbsPreExeOrder.ToArray<string>();
            this.executeOrderFbList[1] = fbsPostExeOrder.ToArray<string>();
            this.executeOrderFbList[2] = fbsAuxExeOrder.ToArray<string>();
        }

        /// <summary>
        /// Locks every top-level node while simulation is on; the child nodes of custom blocks are
        /// not touched here.
        /// </summary>
        private void ToggleSimulationMode(bool simulationEnabled)
        {
            foreach (Syncfusion.Windows.Forms.Diagram.Controls.Diagram diag in new[] { diagPre, diagPost, diagAux })
            {
                foreach (Node node in diag.Model.Nodes)
                {
                    node.EditStyle.Enabled = !simulationEnabled;
                }
            }
        }

        private void TogglePalleteEnabled(bool enabled)
        {
            // Switches each control on the palette panel one by one; the panel's own Enabled flag
            // is left as it is.
            for (int i = 0; i < PalettePanel.Controls.Count; i++)
            {
                PalettePanel.Controls[i].Enabled = enabled;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
