/*
 * Handles user interaction for the diagram editor and its monitoring grid: docking rules, palette
 * layout, zoom, toolbar commands, palette tooltips, synchronisation state and execution-order
 * mode. The monitoring grid lists parameters and lets the user add, delete, comment and write
 * them. It shows values in decimal, binary ("2#") or hexadecimal ("16#"), using a base stored per
 * parameter in atvLogic. Toolbar buttons and grid edits are forwarded to atvLogic, and
 * synchronisation notifications that arrive off the UI thread are re-posted with BeginInvoke
 * before isSynchronized changes. EO_enableExecutionOrder saves the toolbar and undo states, and
 * HideExecutionOrderPanel puts them back, but only while executionOrderPanelVisible is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Windows.Forms;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Diagram;
using Syncfusion.Windows.Forms.Diagram.Controls;

using AtvLogicComFmk;
using AtvLogicMain;
using AtvLogicMain.Hmi;

using GUILibraryInterfaces;
using GUILibraryInterfaces.FunctionalPanel;

using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;

namespace AtvLogicSyncFusionHmi
{
    public partial class PanelSyncFusion : FunctionalPanel, IHmiKernelFmk, ISynchronizeInvoke
    {
        #region FUNCTIONAL_PANEL_EVENT_HANDLERS

        /// <summary>
        /// Cancels any drag of the diagrams panel so the main editing area keeps its place in the
        /// docking layout; every other control may still be dragged.
        /// </summary>
        private void OnDragAllow(object sender, Syncfusion.Windows.Forms.Tools.DragAllowEventArgs arg)
        {
            if (arg.Control == DiagramsPanel)
                arg.Cancel = true;
        }

        /// <summary>
        /// Refuses to dock a control onto a target that is itself floating, so floating windows
        /// cannot collect other panels.
        /// </summary>
        private void OnDockAllow(object sender, DockAllowEventArgs arg)
        {
            if (dockingManager1.IsFloating(arg.TargetControl))
                arg.Cancel = true;
        }

        /// <summary>
        /// After each dock state change, controls that ended up floating get DockAbility.None and
        /// docked ones get AllowFloating. Each changed control is then moved to the back of its
        /// parent's z-order.
        /// </summary>
        private void OnDockChange(object sender, DockStateChangeEventArgs arg)
        {
            foreach (Control ctrl in arg.Controls)
            {
                if (dockingManager1.IsFloating(ctrl))
                    dockingManager1.SetDockAbility(ctrl, Syncfusion.Windows.Forms.Tools.DockAbility.None);
                else
                    dockingManager1.SetDockAbility(ctrl, Syncfusion.Windows.Forms.Tools.DockAbility.AllowFloating);

                ctrl.SendToBack();
            }
        }

        /// <summary>
        /// Places palette group views on a grid with a 42-pixel pitch and a 2-pixel margin,
        /// wrapping to a new row when the next cell would pass the panel width minus 2. For a width
        /// of 100 the first two views land at x=2 and x=44. The third would need 86+42=128 &gt; 98,
        /// so it wraps to (2, 44). Controls of other types keep their location.
        /// </summary>
        private void OnPaletteResized(object sender, EventArgs e)
        {
            int paletteEltGapX = 2;
            int paletteEltGapY = 2;
            int j;

            for (j = 0; j < PalettePanel.Controls.Count; j++)
            {
                if ((PalettePanel.Controls[j] is PaletteGroupView))
                {
                    if ((paletteEltGapX + 42) > (PalettePanel.Size.Width - 2))
                    {
                        paletteEltGapX = 2;
                        paletteEltGapY += 42;
                    }

                    PalettePanel.Controls[j].Location = new System.Drawing.Point(paletteEltGapX, paletteEltGapY);
                    paletteEltGapX += 42;
                }
            }
        }

        /// <summary>
        /// Each zoom bar step adds 25 percent: value 0 gives 25, value 3 gives 100 and value 7
        /// gives 200. The magnification goes straight to the current diagram's view, so
        /// CurrentDiagram must be set whenever the bar can move.
        /// </summary>
        private void OnValueChanged(object sender, EventArgs e)
        {
            //Get the slider value in percentage
            int value = (Zoombar.Value + 1) * 25;
            //Set the Magnification of the View to the slider value
            CurrentDiagram.Controller.View.Magnification = (float)value;
        }

        /// <summary>
        /// Dispatches toolbar clicks by button Name, running the matching settings command through
        /// AtvLogic.ExecuteCtrlCommand; "btnCancel" runs the undo command and unknown names do
        /// nothing.
        /// </summary>
        private void AtvlogicToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            string buttonName = e.Button.Name;

            if (buttonName == "btnCancel")
            {
                AtvLogic.ExecuteCtrlCommand(settings.UndoCommand);
            }
            else if (buttonName == "btnCut")
            {
                AtvLogic.ExecuteCtrlCommand(settings.ServiceCut);
            }
            else if (buttonName == "btnFind")
            {
                AtvLogic.ExecuteCtrlCommand(settings.ServiceFind);
            }
            else if (buttonName == "btnCheckAppli")
            {
                AtvLogic.ExecuteCtrlCommand(settings.ServiceCheckApplication);
            }
            else if (buttonName == "btnUpdateMonitor")
            {
                AtvLogic.ExecuteCtrlCommand(settings.ServiceMonitor);
            }
            else if (buttonName == "btnAlignLeft")
            {
                AtvLogic.ExecuteCtrlCommand(settings.ServiceAlignLeft);
            }
            else if (buttonName == "btnAlignCenter")
            {
                AtvLogic.ExecuteCtrlCommand(settings.ServiceAlignCenter);
            }
            else if (buttonName == "btnAlignRight")
            {
                AtvLogic.ExecuteCtrlCommand(settings.ServiceAlignRight);
            }
            else if (buttonName == "btnAlignTop")
            {
                AtvLogic.ExecuteCtrlCommand(settings.ServiceAlignTop);
            }
            else if (buttonName == "btnAlignMiddle")
            {
                AtvLogic.ExecuteCtrlCommand(settings.ServiceAlignMiddle);
            }
            else if (buttonName == "btnAlignBottom")
            {
                AtvLogic.ExecuteCtrlCommand(settings.ServiceAlignBottom);
            }
            else if (buttonName == "btnHorizSpacing")
            {
                AtvLogic.ExecuteCtrlCommand(settings.ServiceHorizontalSpacing);
            }
            else if (buttonName == "btnVertSpacing")
            {
                AtvLogic.ExecuteCtrlCommand(settings.ServiceVerticalSpacing);
            }
            else if (buttonName == "btnRun")
            {
                // The drive is toggled when at least one of the two status checks returns true.
                // When both are false, error dialog "Error1007" is shown and the run state stays
                // as it was.
                bool firstFBonSlot = atvLogic.CheckFBRMStatus();
                bool allFunctionsUseless = atvLogic.FbstRunStatus();
                if (!firstFBonSlot && !allFunctionsUseless)
                {
                    AtvLogicComFmkBrick brick = GetAtvLogicComFmkBrick();
                    // If the brick cannot be found, no dialog is shown and the click has no
                    // effect.
                    if (brick != null)
                    {
                        brick.functionManager.DisplayComplexDialogBoxNoBorder(
                            "ErrorMessageDisplayPanel",
                            new object[] {
                                        "Error1007"
                                });
                    }
                }
                else
                {
                    // Asks for the opposite of the current driveIsRunning state: a running drive
                    // is told to stop, a stopped one to run.
                    atvLogic.PutDriveInRun(!driveIsRunning);
                }
            }
        }

        /// <summary>
        /// Shows a tooltip naming the function block of the palette view under the mouse. The text
        /// comes from atvLogic and is looked up by the control's Name. The tooltip is placed 45
        /// pixels left of and 50 pixels below the view, in the parent's coordinates, and
        /// AutoPopDelay is 5000 ms. Moves reported by any other sender are ignored.
        /// </summary>
        private void palette_MouseMove(object sender, MouseEventArgs e)
        {
            if (sender is Syncfusion.Windows.Forms.Diagram.Controls.PaletteGroupView)
            {
                PaletteGroupView ctrl = sender as Syncfusion.Windows.Forms.Diagram.Controls.PaletteGroupView;
                paletteTooltip.Active = true;
                Point toolTipPosition = new Point(ctrl.Location.X - 45, ctrl.Location.Y + 50);
                string tooltipText = atvLogic.GetFunctionBlockDllName(ctrl.Name);
                paletteTooltip.Show(tooltipText, ctrl.Parent, toolTipPosition);
                paletteTooltip.AutoPopDelay = 5000;
            }
        }

        /// <summary>
        /// Deactivating the tooltip hides it until the next move over a palette view turns it back
        /// on.
        /// </summary>
        private void palette_MouseLeave(object sender, EventArgs e)
        {
            paletteTooltip.Active = false;
        }

        #endregion

        #region IHMIREMOTECOMFMK_IMPLEMENTATION
        /// <summary>
        /// Synchronization has changed
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="attribute">Attribute</param>
        private void OnSynchronizationChanged(object sender, IAttribute attribute)
        {
            // The notification can arrive on another thread; BeginInvoke re-posts the same call to
            // the UI thread asynchronously, so isSynchronized is only written there.
            if (InvokeRequired)
            {
                this.BeginInvoke(synchronizedChangedDelegate, new object[] { sender, attribute });
            }
            else
            {
                // only boolean access with AtvLogicBrick Synchronisation
                EnumAttribute<uint> attrInt32 = (EnumAttribute<uint>)attribute;
                // Only values 0 and 1 change the state: 0 clears isSynchronized, 1 sets it, and
                // any other value leaves it as it was.
                if (attrInt32 != null)
                {
                    uint uint32Synchronisation = (uint)(attrInt32.AsObject());
                    
                    if (uint32Synchronisation == 0)
                    {
                        isSynchronized = false;
                    }
                    else if (uint32Synchronisation == 1)
                    {
                        isSynchronized = true;
                    }

                }
            }
        }

        #endregion

        #region PRIVATE_FUNCTIONS


        /// <summary>
        /// Sanitize selectionlist with AtvLogicCustomFB nodes
        /// </summary>
        private void SanitizeSelectionList()
        {
            // Keeps only AtvLogicCustomFB nodes in the selection. Every other node is first
            // collected into a separate NodeCollection and then removed from the controller's
            // selection in one call, so the selection is not changed while it is being enumerated.
            // If no non-custom node is found, the selection is left untouched.
            if (CurrentDiagram.Controller.SelectionList != null)
            {
                NodeCollection newSelectionList = new NodeCollection();

                foreach (Node node in CurrentDiagram.Controller.SelectionList)
                {
                    if (node is AtvLogicCustomFB == false)
                    {
                        newSelectionList.Add(node);
                    }
                }

                if (newSelectionList.Count > 0)
                {
                    CurrentDiagram.Controller.SelectionList.Remove(newSelectionList);
                }
            }
        }

        /// <summary>
        /// Switches the custom select tool named in settings on or off for the current diagram.
        /// With no current diagram nothing happens, and deactivation is skipped when the controller
        /// has no tool by that name.
        /// </summary>
        public void ToggleSelectTool(bool activateSelectTool)
        {
            if (activateSelectTool)
            {
                if (CurrentDiagram != null)
                {
                    CurrentDiagram.Controller.ActivateTool(settings.CustomSelectToolName);
                }
            }
            else
            {
                if (CurrentDiagram != null)
                {
                    Tool currentTool = CurrentDiagram.Controller.GetTool(settings.CustomSelectToolName);
                    if (currentTool != null)
                    {
                        CurrentDiagram.Controller.DeactivateTool(currentTool);
                    }
                }
            }
        }

        /// <summary>
        /// Returns Provider element.
        /// </summary>
        private AtvLogicComFmkBrick GetAtvLogicComFmkBrick()
        {
            // The element path is built from the settings format string with kernel.DomainId as
            // its argument, so the brick returned depends on the current domain.
            return kernel.ElementsProvider.GetElement<AtvLogicComFmkBrick>(string.Format(settings.AtvLogicBrickPath, kernel.DomainId));
        }

        /// <summary>
        /// True only when dtmThread is false and the panel is synchronized; either condition alone
        /// turns it off.
        /// </summary>
        private bool isDoEventsEnabled
        {
            get
            {
                return (dtmThread == false) && isSynchronized;
            }
        }

        /// <summary>
        /// A cut needs a non-empty selection and a hidden execution-order panel. The first node of
        /// a relevant kind decides: a CustomLinkCircle, or an FB whose name starts with the input
        /// or output prefix from settings, forbids the cut. Any other AtvLogicCustomFB allows it.
        /// Nodes of other types are skipped, so a selection with none of these kinds returns false.
        /// </summary>
        private bool CutAllowed
        {
            get
            {
                bool cutAllowed = false;
                if ((CurrentDiagram.Controller.SelectionList.Count > 0) && (executionOrderPanelVisible == false))
                {
                    foreach (Node selectionElt in CurrentDiagram.Controller.SelectionList)
                    {
                        if (selectionElt is CustomLinkCircle)
                        {
                            cutAllowed = false;
                            break;
                        }

                        AtvLogicCustomFB customElt = selectionElt as AtvLogicCustomFB;

                        if (customElt != null)
                        {
                            if (customElt.Name.StartsWith(settings.InputFBStartName) || customElt.Name.StartsWith(settings.OutputFBStartName))
                            {
                                cutAllowed = false;
                                break;
                            }

                            cutAllowed = true;
                            break;
                        }
                    }
                }

                return cutAllowed;
            }
        }

        /// <summary>
        /// Before the menu shows, ticks the item that matches the base stored for the code in the
        /// first selected cell's row: 2 is binary, 10 decimal and 16 hexadecimal. Any other base
        /// leaves the ticks as they were.
        /// </summary>
        private void MonitorContextMenu_Opened(object sender, EventArgs e)
        {
            int rowOfContextMenu = MonitoringDataGrid.SelectedCells[0].RowIndex;

            if ((settings.MonitorCodeCol >= 0) && (settings.MonitorCodeCol <= MonitoringDataGrid.Columns.Count))
            {
                string parametercode = MonitoringDataGrid.Rows[rowOfContextMenu].Cells[settings.MonitorCodeCol].Value.ToString();

                int display = atvLogic.GetMonitoringDisplay(parametercode);

                if (display == 2)
                {
                    BinaryDisplay.Checked = true;
                    HexaDisplay.Checked = false;
                    DecimalDisplay.Checked = false;
                }
                else if (display == 10)
                {
                    DecimalDisplay.Checked = true;
                    BinaryDisplay.Checked = false;
                    HexaDisplay.Checked = false;
                }
                else if (display == 16)
                {
                    HexaDisplay.Checked = true;
                    BinaryDisplay.Checked = false;
                    DecimalDisplay.Checked = false;
                }
            }

        }

        /// <summary>
        /// Header clicks (row -1) are ignored. A mouse down on the value cell of an M00 row clears
        /// the selection and selects only that cell, so the context menu handlers, which read
        /// SelectedCells[0], act on the row that was clicked.
        /// </summary>
        private void MonitoringDataGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            //Click on header
            if (e.RowIndex < 0)
            {
                return;
            }

            if ((settings.MonitorCodeCol >= 0) && (settings.MonitorCodeCol <= MonitoringDataGrid.Columns.Count))
            {
                string parametercode = MonitoringDataGrid.Rows[e.RowIndex].Cells[settings.MonitorCodeCol].Value.ToString();

                if ((e.ColumnIndex == settings.MonitorValueCol) && parametercode.StartsWith("M00"))
                {
                    MonitoringDataGrid.ClearSelection();
                    MonitoringDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
                }
            }
        }

        /// <summary>
        /// A new base is chosen only when the clicked item is not already ticked. Clicking the
        /// ticked item leaves display at 0, so nothing is stored or redrawn. Otherwise the base is
        /// saved in atvLogic for the selected row's code and the cell is redrawn from the
        /// parameter's current value. The ticks are not changed here; MonitorContextMenu_Opened
        /// sets them from the stored base the next time the menu opens.
        /// </summary>
        private void MonitorContextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            int display = 0;

            if (e.ClickedItem == BinaryDisplay && BinaryDisplay.Checked == false)
            {
                display = 2;
            }
            else if (e.ClickedItem == HexaDisplay && HexaDisplay.Checked == false)
            {
                display = 16;
            }
            else if (e.ClickedItem == DecimalDisplay && DecimalDisplay.Checked == false)
            {
                display = 10;
            }

            if ((settings.MonitorCodeCol >= 0) && (settings.MonitorCodeCol <= MonitoringDataGrid.Columns.Count))
            {
                int selectedRow = MonitoringDataGrid.SelectedCells[0].RowIndex;
                string parameterCode = MonitoringDataGrid.Rows[selectedRow].Cells[settings.MonitorCodeCol].Value.ToString();

                if (display != 0)
                {
                    atvLogic.SetMonitoringDisplay(parameterCode, display);
                    MonitoringHMIParameter monitoringParameter = atvLogic.GetMonitoringParameter(parameterCode);
                    if (monitoringParameter != null)
                    {
                        MonitoringDataGridRefreshDisplay(parameterCode, monitoringParameter.Value, display);
                    }
                }
            }
        }
        /// <summary>
        /// Finds the row whose code equals parameterName and rewrites its value cell. The loop does
        /// not stop early, so if the code appears twice the last match is used; an unknown name
        /// changes nothing. Bases 2 and 16 format the value, and any other base writes the raw
        /// value object.
        /// </summary>
        public void MonitoringDataGridRefreshDisplay(string parameterName, object parameterValue, int display)
        {
            int row = -1;
            for (int i = 0; i < MonitoringDataGrid.Rows.Count; ++i)
            {
                if (parameterName == MonitoringDataGrid.Rows[i].Cells[settings.MonitorCodeCol].Value.ToString())
                {
                    row = i;
                }
            }

            if (row != -1)
            {
                if (display == 2)
                {
                    uint intValue;
                    // Negative numbers or non-numeric text fail the uint parse, and the cell keeps
                    // its previous content.
                    if (!uint.TryParse(parameterValue.ToString(), out intValue))
                    {
                        return;
                    }

                    // For example, 5 becomes "2#101" here, and in the hexadecimal branch 255
                    // becomes "16#FF" (upper-case, invariant culture).
                    string binaryString = Convert.ToString(intValue, 2);
                    MonitoringDataGrid.Rows[row].Cells[settings.MonitorValueCol].Value = "2#" + binaryString;
                }
                else if (display == 16)
                {
                    uint intValue;
                    if (!uint.TryParse(parameterValue.ToString(), out intValue))
                    {
                        return;
                    }

                    string hexaString = intValue.ToString("X", CultureInfo.InvariantCulture);
                    MonitoringDataGrid.Rows[row].Cells[settings.MonitorValueCol].Value = "16#" + hexaString;
                }
                else
                {
                    MonitoringDataGrid.Rows[row].Cells[settings.MonitorValueCol].Value = parameterValue;
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch: one row per parameter, then a trailing empty row where a
        /// new code can be typed. The four-element row array is indexed by the settings column
        /// numbers, so those must be distinct values from 0 to 3. Every cell starts read-only, and
        /// only the comment cell is then unlocked.
        /// </summary>
        public void InitializeMonitoringDatagrid(Collection<MonitoringHMIParameter> parameters, string[] m00xComments, int[] m00xDisplays)
        {
            MonitoringDataGrid.Rows.Clear();

            for (int i = 0; i < (int)parameters.Count; ++i)
            {
                // DoEvents processes queued window messages on each pass, so the UI keeps
                // responding, and other event handlers can run while the grid is only partly
                // rebuilt.
                Application.DoEvents();
                object[] rowValues = new object[4];
                rowValues[settings.MonitorCodeCol] = parameters[i].Code;
                rowValues[settings.MonitorLabelCol] = parameters[i].Label;
                rowValues[settings.MonitorValueCol] = string.Empty;
                rowValues[settings.MonitorComCol] = string.Empty;
                MonitoringDataGrid.Rows.Add(rowValues);

                MonitoringDataGrid.Rows[i].Cells[settings.MonitorCodeCol].ReadOnly = true;
                MonitoringDataGrid.Rows[i].Cells[settings.MonitorLabelCol].ReadOnly = true;
                MonitoringDataGrid.Rows[i].Cells[settings.MonitorComCol].ReadOnly = true;
                MonitoringDataGrid.Rows[i].Cells[settings.MonitorValueCol].ReadOnly = true;

                // M00 rows get the base context menu on their value cell. The digit after "M00"
                // picks the entry in m00xComments and m00xDisplays: "M002" uses index 1 of both,
                // so both arrays need an entry for every digit in use.
                if (parameters[i].Code.StartsWith("M00"))
                {
                    MonitoringDataGrid.Rows[i].Cells[settings.MonitorComCol].ReadOnly = false;
                    MonitoringDataGrid.Rows[i].Cells[settings.MonitorValueCol].ContextMenuStrip = MonitorContextMenu;

                    // M00x (x=1,2,3)
                    int m00ParameterCode = int.MaxValue;
                    int.TryParse(parameters[i].Code.Substring(3, 1), out m00ParameterCode);

                    if (m00ParameterCode != int.MaxValue)
                    {
                        MonitoringDataGrid.Rows[i].Cells[settings.MonitorComCol].Value = m00xComments[m00ParameterCode - 1];
                        MonitoringDataGridRefreshDisplay(parameters[i].Code, parameters[i].Value, m00xDisplays[m00ParameterCode - 1]);
                    }
                }
                else
                {
                    MonitoringDataGrid.Rows[i].Cells[settings.MonitorComCol].ReadOnly = false;
                    // Non-M00 parameters show their value unformatted.
                    MonitoringDataGrid.Rows[i].Cells[settings.MonitorValueCol].Value = parameters[i].Value;
                }

                // Code, label and value cells are greyed; the comment cell keeps the default
                // background to mark it as editable.
                MonitoringDataGrid.Rows[i].Cells[settings.MonitorCodeCol].Style.BackColor = Color.Silver;
                MonitoringDataGrid.Rows[i].Cells[settings.MonitorLabelCol].Style.BackColor = Color.Silver;
                //"WINDOWS SYSTEM issue: COM column does not inherit forecolor
                MonitoringDataGrid.Rows[i].Cells[settings.MonitorValueCol].Style.BackColor = Color.Silver;
            }

            // Only the code cell of this trailing row stays writable, while its label, value and
            // comment are locked and greyed. MonitoringDataGrid_CellValueChanged treats an edit to
            // the last row's code as a request to add a parameter, so this row must stay last.
            MonitoringDataGrid.Rows.Add(new object[] { string.Empty, string.Empty, string.Empty, string.Empty });


            //Code is editable (this is last row showing "new parameter addition")
            MonitoringDataGrid.Rows[MonitoringDataGrid.Rows.Count - 1].Cells[settings.MonitorLabelCol].ReadOnly = true;
            MonitoringDataGrid.Rows[MonitoringDataGrid.Rows.Count - 1].Cells[settings.MonitorValueCol].ReadOnly = true;
            MonitoringDataGrid.Rows[MonitoringDataGrid.Rows.Count - 1].Cells[settings.MonitorComCol].ReadOnly = true;


            MonitoringDataGrid.Rows[MonitoringDataGrid.Rows.Count - 1].Cells[settings.MonitorLabelCol].Style.BackColor = Color.Silver;
            MonitoringDataGrid.Rows[MonitoringDataGrid.Rows.Count - 1].Cells[settings.MonitorValueCol].Style.BackColor = Color.Silver;
            MonitoringDataGrid.Rows[MonitoringDataGrid.Rows.Count - 1].Cells[settings.MonitorComCol].Style.BackColor = Color.Silver;
        }

        /// <summary>
        /// Handles three kinds of edit. A comment on an M00 row is saved through UpdateM00xComment.
        /// A code typed into the last row adds a parameter. A value typed in edit mode is written
        /// out through atvLogic. Changes raised while monitoringCellBeingModified is set are
        /// ignored.
        /// </summary>
        private void MonitoringDataGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if ((!monitoringCellBeingModified) && (e.RowIndex >= 0) && (e.RowIndex < MonitoringDataGrid.Rows.Count))
            {
                // Rows whose code cell is null are ignored.
                if ((settings.MonitorCodeCol >= 0) &&
                    (settings.MonitorCodeCol < MonitoringDataGrid.Columns.Count) &&
                    (MonitoringDataGrid.Rows[e.RowIndex].Cells[settings.MonitorCodeCol].Value != null))
                {
                    string parameterCode = MonitoringDataGrid.Rows[e.RowIndex].Cells[settings.MonitorCodeCol].Value.ToString();

                    // A null comment is sent as an empty string. Returning here keeps comment
                    // edits out of the add and value branches below.
                    if ((e.ColumnIndex == settings.MonitorComCol) && parameterCode.StartsWith("M00"))
                    {
                        string parameterComment = string.Empty;

                        if ((settings.MonitorComCol >= 0) &&
                            (settings.MonitorComCol < MonitoringDataGrid.Columns.Count))
                        {
                            object valueobj = MonitoringDataGrid.Rows[e.RowIndex].Cells[settings.MonitorComCol].Value;

                            if (valueobj != null)
                            {
                                parameterComment = valueobj.ToString();
                            }

                            atvLogic.UpdateM00xComment(parameterCode, parameterComment);
                        }
                        return;

                    }

                    // Only the last row adds parameters. If atvLogic accepts the code, the row is
                    // filled with the parameter's label and locked except for its comment, and a
                    // fresh entry row is appended. If the code is refused, it is cleared from the
                    // cell.
                    if ((e.ColumnIndex == settings.MonitorCodeCol) && (e.RowIndex == (MonitoringDataGrid.Rows.Count - 1)))
                    {
                        //User tries to add a monitoring parameter
                        if (atvLogic.AddMonitoringParameter(parameterCode))
                        {
                            //New parameter added
                            MonitoringHMIParameter monitoringParameter = atvLogic.GetMonitoringParameter(parameterCode);
                            MonitoringDataGrid.Rows[e.RowIndex].Cells[settings.MonitorLabelCol].Value = monitoringParameter.Label;

                            MonitoringDataGrid.Rows[e.RowIndex].Cells[settings.MonitorCodeCol].ReadOnly = true;
                            MonitoringDataGrid.Rows[e.RowIndex].Cells[settings.MonitorLabelCol].ReadOnly = true;
                            MonitoringDataGrid.Rows[e.RowIndex].Cells[settings.MonitorComCol].ReadOnly = true;

                            MonitoringDataGrid.Rows[e.RowIndex].Cells[settings.MonitorCodeCol].Style.BackColor = Color.Silver;
                            MonitoringDataGrid.Rows[e.RowIndex].Cells[settings.MonitorLabelCol].Style.BackColor = Color.Silver;
                            MonitoringDataGrid.Rows[e.RowIndex].Cells[settings.MonitorValueCol].Style.BackColor = Color.Silver;
                            // White marks the comment cell of the newly added row as editable.
                            MonitoringDataGrid.Rows[e.RowIndex].Cells[settings.MonitorComCol].Style.BackColor = Color.White;

                            MonitoringDataGrid.Rows[e.RowIndex].Cells[settings.MonitorValueCol].ReadOnly = true;

                            // Same M00 handling as in InitializeMonitoringDatagrid, except that
                            // the comment and base are read from atvLogic instead of from arrays.
                            if (monitoringParameter.Code.StartsWith("M00"))
                            {
                                MonitoringDataGrid.Rows[e.RowIndex].Cells[settings.MonitorComCol].ReadOnly = false;
                                MonitoringDataGrid.Rows[e.RowIndex].Cells[settings.MonitorValueCol].ContextMenuStrip = MonitorContextMenu;

                                // M00x (x=1,2,3)
                                int m00ParameterCode = int.MaxValue;
                                int.TryParse(monitoringParameter.Code.Substring(3, 1), out m00ParameterCode);

                                if (m00ParameterCode != int.MaxValue)
                                {
                                    MonitoringDataGrid.Rows[e.RowIndex].Cells[settings.MonitorComCol].Value = atvLogic.GetMonitoringComment(parameterCode);
                                    MonitoringDataGridRefreshDisplay(monitoringParameter.Code, monitoringParameter.Value, atvLogic.GetMonitoringDisplay(parameterCode));
                                }
                            }
                            else
                            {
                                MonitoringDataGrid.Rows[e.RowIndex].Cells[settings.MonitorComCol].ReadOnly = false;
                                MonitoringDataGrid.Rows[e.RowIndex].Cells[settings.MonitorValueCol].Value = monitoringParameter.Value;
                            }

                            // The edited row was the last one, so the appended entry row lands at
                            // e.RowIndex + 1, which is the row the next lines lock and grey.
                            MonitoringDataGrid.Rows.Add(new object[] { string.Empty, string.Empty, string.Empty, string.Empty });
                            MonitoringDataGrid.Rows[e.RowIndex + 1].Cells[settings.MonitorLabelCol].ReadOnly = true;
                            MonitoringDataGrid.Rows[e.RowIndex + 1].Cells[settings.MonitorValueCol].ReadOnly = true;
                            MonitoringDataGrid.Rows[e.RowIndex + 1].Cells[settings.MonitorComCol].ReadOnly = true;

                            MonitoringDataGrid.Rows[e.RowIndex + 1].Cells[settings.MonitorLabelCol].Style.BackColor = Color.Silver;
                            MonitoringDataGrid.Rows[e.RowIndex + 1].Cells[settings.MonitorValueCol].Style.BackColor = Color.Silver;
                            MonitoringDataGrid.Rows[e.RowIndex + 1].Cells[settings.MonitorComCol].Style.BackColor = Color.Silver;
                        }
                        else
                        {
                            //User cancels last row edit mode
                            MonitoringDataGrid.Rows[e.RowIndex].Cells[settings.MonitorCodeCol].Value = string.Empty;
                        }
                    }
                    else if ((e.ColumnIndex == settings.MonitorValueCol) && MonitoringDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].IsInEditMode)
                    {
                        //At this point: several snvalidation could be made. 
                        //i.e. checking that param is not read only.
                        //But validation is made by the user of this method, we don't want it to be made here

                        string parameterValue = MonitoringDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

                        //Check if the Byte format is decimal or hexdecimal or binary
                        int parameterCodeData;
                        // Reads the prefixed formats: "16#1F" gives 31, "2#101" gives 5, and plain
                        // text is read as decimal, where text that is not an integer yields 0 from
                        // TryParse. MonitoringDataGrid_CellValidating runs before this event and
                        // cancels text it rejects.
                        if (parameterValue.StartsWith("16#"))
                        {
                            parameterCodeData = Convert.ToInt32(parameterValue.Substring(3), 16);
                        }
                        else if (parameterValue.StartsWith("2#"))
                        {
                            parameterCodeData = Convert.ToInt32(parameterValue.Substring(2), 2);
                        }
                        else
                        {
                            int.TryParse(parameterValue, out parameterCodeData);
                        }

                        // The flag is set only around the write, so grid updates made while
                        // MonitoringParameterChange runs are ignored by this handler instead of
                        // being sent back as new edits.
                        monitoringCellBeingModified = true;
                        atvLogic.MonitoringParameterChange(parameterCode, parameterCodeData);
                        monitoringCellBeingModified = false;
                    }
                }
            }
        }

        /// <summary>
        /// Delete with a non-empty code cell current removes that parameter from atvLogic and its
        /// row from the grid. Delete in any other column, or on the empty entry row, does nothing.
        /// </summary>
        private void MonitoringDataGrid_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                string cellValue = MonitoringDataGrid.CurrentCell.Value.ToString();

                if ((MonitoringDataGrid.CurrentCell.ColumnIndex == settings.MonitorCodeCol) &&
                    (!string.IsNullOrEmpty(cellValue)))
                {
                    AtvLogic.DeleteMonitoringParameter(cellValue);
                    MonitoringDataGrid.Rows.RemoveAt(MonitoringDataGrid.CurrentCell.RowIndex);
                }
            }
        }

        /// <summary>
        /// Accepts a value edit only if the text fits the parameter's stored base. "16#..." passes
        /// only when the base is 16 and "2#..." only when it is 2, and each must parse as an Int32
        /// in that base. Any other text must parse as a decimal int, so "16#FF" typed on a decimal
        /// row is refused. A cancelled validation keeps the cell in edit mode.
        /// </summary>
        private void MonitoringDataGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == settings.MonitorValueCol && MonitoringDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].IsInEditMode)
            {
                //At this point: several snvalidation could be made. 
                //i.e. checking that param is not read only.
                //But validation is made by user of this method, we don't want it to be made here

                bool cancelValidationEvent = true;
                string stringValue = e.FormattedValue.ToString();
                string monitorCodeString = string.Empty;
                if ((settings.MonitorCodeCol >= 0) && (settings.MonitorCodeCol < MonitoringDataGrid.Columns.Count))
                {
                    monitorCodeString = MonitoringDataGrid.Rows[e.RowIndex].Cells[settings.MonitorCodeCol].Value.ToString();
                }
                else
                {
                    // With no valid code column the edit is always accepted, because the checks
                    // below can only clear the flag.
                    cancelValidationEvent = false;
                }
                
                int display = atvLogic.GetMonitoringDisplay(monitorCodeString);

                //sanitize uint data with 3 entries
                if (stringValue.StartsWith("16#")&&display==16)
                {

                    // Any parse exception is swallowed and leaves cancelValidationEvent true, so
                    // the edit is refused.
                    try
                    {                
                        System.Convert.ToInt32(stringValue.Substring(3), 16);
                        cancelValidationEvent = false;
                    }
                    catch (FormatException)
                    {                ///invalid parameter value
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                    }
                    catch (OverflowException)
                    {
                    }

                }
                else if (stringValue.StartsWith("2#")&& display == 2)
                {
                    try                   
                    {
                        System.Convert.ToInt32(stringValue.Substring(2), 2);
                        cancelValidationEvent = false;
                    }
                    catch (FormatException)
                    {
                        ///invalid parameter value
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                    }
                    catch (OverflowException)
                    {
                    }

                }
                else
                {
                    int value;
                    if (int.TryParse(stringValue, out value))
                    {
                        cancelValidationEvent = false;
                    }
                }
                
                if (e.ColumnIndex == settings.MonitorValueCol)
                {
                    e.Cancel = cancelValidationEvent;
                }
            }
        }

        #endregion

        #region IATVLOGICSYNCFUSIONHMI_IMPLEMENTATION

        #region Execution order
        /// <summary>
        /// Leaves execution-order mode only while it is active. Off the UI thread it re-posts
        /// itself through hideExecutionOrderDelegate. On the UI thread it re-enables the diagrams,
        /// puts back the toolbar and undo states saved on entry, hides the panel and clears the
        /// flag.
        /// </summary>
        public void HideExecutionOrderPanel()
        {
            if (executionOrderPanelVisible)
            {
                //Force Invoke on this thread to avoid crash
                //in SyncFusion when changin FB as function model
                if (InvokeRequired)
                {       
                    this.BeginInvoke(hideExecutionOrderDelegate);
                }
                else
                {
                    EO_EnableDiagrams(true);
                    RestoreToolboxButtonsStatus();
                    RestoreUndoMenuOptionStatus();
                    dockingManager1.SetDockVisibility(ExecutionOrderPanel, false);
                    executionOrderPanelVisible = false;

              
                    // EnableMenu receives the inverse of the match: "YES" gives EnableMenu(false)
                    // and any other value gives EnableMenu(true). With no synchronized attribute
                    // the menu is not touched.
                    string synchroConstant = "YES";
                    if (synchronizedAttr != null)
                    {
                        bool canEnableMenu = false;
                        if (String.Equals(synchronizedAttr.AsString(), synchroConstant))
                        {
                            canEnableMenu = true;
                        }
                        EnableMenu(!canEnableMenu);
                    }
                 
                    UpdateCutCopyUI(false);
                    UpdatePasteUI(false);
                    UpdateUndoUI(false);
                }
            }
        }

        /// <summary>
        /// Saves the undo command's enabled attribute, cast to bool, into undoMenuStatus for
        /// RestoreUndoMenuOptionStatus. Notifications are switched off around the query and
        /// switched back on after it.
        /// </summary>
        private void StoreUndoMenuOptionStatus()
        {
            AtvLogicComFmkBrick atvLogicComFmkBlock = GetAtvLogicComFmkBrick();
            atvLogicComFmkBlock.functionManager.EnableNotifications(false);
            undoMenuStatus = (bool)atvLogicComFmkBlock.functionManager.GetFunctionState(settings.FunctionModelId, settings.UndoCommand, settings.EnabledAttributePath);
            atvLogicComFmkBlock.functionManager.EnableNotifications(true);
        }

        /// <summary>
        /// Writes undoMenuStatus back as the text "True" or "False", with notifications switched
        /// off during the change.
        /// </summary>
        private void RestoreUndoMenuOptionStatus()
        {
            AtvLogicComFmkBrick atvLogicComFmkBlock = GetAtvLogicComFmkBrick();
            atvLogicComFmkBlock.functionManager.EnableNotifications(false);
            atvLogicComFmkBlock.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.UndoCommand, settings.EnabledAttributePath,undoMenuStatus.ToString());
            atvLogicComFmkBlock.functionManager.EnableNotifications(true);
        }

        /// <summary>
        /// Records each toolbar button's Enabled flag in button order. RestoreToolboxButtonsStatus
        /// reads them back by position, so buttons must not be added, removed or reordered in
        /// between.
        /// </summary>
        private void StoreToolboxButtonsStatus()
        {
            toolboxButtonStatus.Clear();
            foreach (ToolBarButton button in AtvlogicToolBar.Buttons)
            {
                toolboxButtonStatus.Add(button.Enabled);
            }
        }

        private void RestoreToolboxButtonsStatus()
        {
            int buttonIndex = 0;
            foreach (ToolBarButton button in AtvlogicToolBar.Buttons)
            {
                button.Enabled = toolboxButtonStatus[buttonIndex++];
            }
        }

        /// <summary>
        /// Enters execution-order mode. The toolbar and undo states are stored before
        /// EO_EnableDiagrams(false) runs, so HideExecutionOrderPanel restores the states from
        /// before the mode. The diagram update is ended while the panel is made visible and begun
        /// again afterwards.
        /// </summary>
        private void EO_enableExecutionOrder(string[][] executeOrderFBList)
        {
            executionOrderPanelVisible = true;

            StoreToolboxButtonsStatus();
            StoreUndoMenuOptionStatus();
            ExecutionOrderPanel.Text = AtvLogicSyncFusionHmi.Properties.Resources.ConfExecutOrderTitle;
            this.EO_set_data(executeOrderFBList);
            this.EO_EnableDiagrams(false);
            CurrentDiagram.EndUpdate();
            dockingManager1.SetDockVisibility(ExecutionOrderPanel, true);
            CurrentDiagram.BeginUpdate();
        }

        #endregion

        #endregion
    }
}
