/*
 * Handles mouse, keyboard, drag-drop and tab events for the panel's three diagrams, and turns them
 * into block creation, moves, pastes, links and edits in the logic model. Mouse-down records a
 * diagram-space position in lastMouseDownPosition, and NodeCollectionChanging later uses it as the
 * origin of a move offset. A pending paste is held in rectPaste across events: mouse moves snap it
 * to the grid and colour it by CheckPositionOfPasteRect, the next mouse-down commits it, Escape
 * discards it, and a tab change carries it to the new diagram. Moves go through
 * MoveFunctionBlocks, then CheckFunctionBlocksPosition, then RegisterPositions, with links hidden
 * while blocks shift. Most handlers finish by refreshing the cut, copy and paste menu state.
 */
using AtvLogicMain.Hmi;
using AtvLogicInterfaces;
using GUILibraryInterfaces.FunctionalPanel;
using ParametersManager;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Diagram;
using Syncfusion.Windows.Forms.Diagram.Controls;
using Rectangle = Syncfusion.Windows.Forms.Diagram.Rectangle;

namespace AtvLogicSyncFusionHmi
{
    public partial class PanelSyncFusion : FunctionalPanel, IHmiKernelFmk
    {
        #region Functions

        /// <summary>
        /// Return the kernel id of the diagram containing the custom FB, or -1 if none
        /// </summary>
        /// <param name="customFB">Custom FB searched</param>
        public int GetBlockPanelID(AtvLogicCustomFB customFB)
        {
            // The diagrams are searched in the fixed order diagPre, diagPost, diagAux, and the
            // first one whose model holds the block gives the result.
            foreach (Syncfusion.Windows.Forms.Diagram.Controls.Diagram diag in new Syncfusion.Windows.Forms.Diagram.Controls.Diagram[] { diagPre, diagPost, diagAux })
            {
                if (diag.Controller.Model.Nodes.Contains(customFB))
                {
                    return GetDiagramKernelId(diag);
                }
            }
            return -1;
        }

        /// <summary>
        /// Sets every listed menu service to the same enabled state by sending the string "true" or
        /// "false" to the function manager. Nothing changes when there is no kernel or the user
        /// level is Supervisor.
        /// </summary>
        private void EnableMenu(bool enableMenu)
        {
            if (kernel == null || (kernel.UserLevel == KernelInterfaces.Architecture.UserLevel.Supervisor)) return;
            string et = enableMenu ? "true" : "false";
            AtvLogicComFmk.AtvLogicComFmkBrick brick = GetAtvLogicComFmkBrick();
            // Notifications are turned off for the whole batch and back on at the end, so
            // listeners see the block of state changes together rather than one change per
            // service.
            brick.functionManager.EnableNotifications(false);
            brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceAtvLogic, settings.EnabledAttributePath, et);
            brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServicePassword, settings.EnabledAttributePath, et);
            brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceConfigure, settings.EnabledAttributePath, et);
            brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServicePreferences, settings.EnabledAttributePath, et);
            // The zoom service is only changed here when zoom auto-hide is off.
            if (!zoomAutoHide)
            {
                brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceActivateZoom, settings.EnabledAttributePath, et);
            }
            brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceImportExport, settings.EnabledAttributePath, et);
            brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceImport, settings.EnabledAttributePath, et);
            brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceExport, settings.EnabledAttributePath, et);
            brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceEdition, settings.EnabledAttributePath, et);
            brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceAlignBottom, settings.EnabledAttributePath, et);
            brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceAlignTop, settings.EnabledAttributePath, et);
            brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceAlignCenter, settings.EnabledAttributePath, et);
            brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceAlignLeft, settings.EnabledAttributePath, et);
            brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceAlignRight, settings.EnabledAttributePath, et);
            brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceAlignMiddle, settings.EnabledAttributePath, et);
            brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceVerticalSpacing, settings.EnabledAttributePath, et);
            brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceCopy, settings.EnabledAttributePath, et);
            brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServicePaste, settings.EnabledAttributePath, et);
            brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceCut, settings.EnabledAttributePath, et);
            brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceHorizontalSpacing, settings.EnabledAttributePath, et);
            brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceSelectAll, settings.EnabledAttributePath, et);
            brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceSetViewExecOrder, settings.EnabledAttributePath, et);
            brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceResetExecOrder, settings.EnabledAttributePath, et);
            brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceCheckApplication, settings.EnabledAttributePath, et);
            brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.UndoCommand, settings.EnabledAttributePath, et);
            brick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceFind, settings.EnabledAttributePath, et);
            brick.functionManager.EnableNotifications(true);
        }

        /// <summary>
        /// A node is dropped
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void OnDragDrop(object sender, DragEventArgs eventArgs)
        {
            // Only drops onto a diagram that carry DragDropData are handled; other drops are
            // ignored.
            Syncfusion.Windows.Forms.Diagram.Controls.Diagram diag = sender as Syncfusion.Windows.Forms.Diagram.Controls.Diagram;
            if ((diag != null) && eventArgs.Data.GetDataPresent(typeof(DragDropData)))
            {
                // The dropped item is taken to be the last node in the model. If it is a plain
                // Rectangle, it is removed and replaced by a custom function block with the
                // rectangle's name, placed at its pin point.
                Node node = diag.Model.Nodes.Last;
                Rectangle r;
                if ((r = node as Rectangle) != null)
                {
                    diag.Model.RemoveChild(node);
                    CreateNewAtvLogicCustomFB(node.PinPoint, r.Name, GetDiagramKernelId(diag));
                }
                // The selection colour and the cut, copy and paste menus are refreshed after every
                // handled drop, whether or not a block was created.
                SetFirstNodeSelectedInColor();
                UpdateCutCopyUI();
                UpdatePasteUI(atvLogic.CanPasteElements);
            }
        }

        /// <summary>
        /// double click handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDoubleClick(object sender, EventArgs e)
        {
            // Double-click editing is only available in Normal mode.
            if (hmiMode != HmiMode.Normal) return;

            Syncfusion.Windows.Forms.Diagram.Controls.Diagram diag = sender as Syncfusion.Windows.Forms.Diagram.Controls.Diagram;
            if (diag != null)
            {
                MouseEventArgs mouseEvent = e as MouseEventArgs;
                if (mouseEvent != null)
                {
                    Rectangle ioBlock = null;
                    AtvLogicCustomFB fBlock = null;
                    NodeCollection nodesAtPoint;
                    try
                    {
                        // If the hit test throws InvalidCastException, the click is treated as
                        // landing on no nodes.
                        nodesAtPoint = diag.Controller.GetNodesAtPoint(mouseEvent.Location);
                    }
                    catch (InvalidCastException)
                    {
                        nodesAtPoint = new NodeCollection();
                    }

                    foreach (Node noded in nodesAtPoint)
                    {
                        Rectangle r;
                        if ((r = noded as Rectangle) != null)
                        {
                            // An I/O block is a Rectangle whose name starts with 'I' or 'O'. When
                            // several nodes are under the point, the last match of each kind wins.
                            if ((r.Name[0] == 'I') || (r.Name[0] == 'O'))
                            {
                                ioBlock = r;
                            }
                        }
                        AtvLogicCustomFB fb;
                        if ((fb = noded as AtvLogicCustomFB) != null)
                        {
                            fBlock = fb;
                        }
                    }
                    // Both possible actions sit inside one
                    // StartMultipleActions/StopMultipleActions pair, so the model handles them as
                    // a group.
                    atvLogic.StartMultipleActions();
                    // An I/O rectangle takes precedence over a function block under the same
                    // point.
                    if (ioBlock != null)
                    {
                        // The rectangle name is parsed into a point: X equal to 1 gives the
                        // boolean flag, and Y gives the index passed on.
                        PointF point = GetIndexFromRectangleName(ioBlock.Name);
                        AtvLogic.SetInputOutput((int)point.X == 1, (int)point.Y, GetDiagramKernelId(diag));
                    }
                    else if (fBlock != null)
                    {
                        AtvLogic.SetPreferences(fBlock.Name, GetDiagramKernelId(diag));
                    }
                    atvLogic.StopMultipleActions();
                }
            }
        }

        /// <summary>
        /// Check the position of the pasted rectangle.
        /// </summary>
        /// <returns>True if the node is at an acceptable position, false else.</returns>
        private bool CheckPositionOfPasteRect()
        {
            // Accepts the paste preview only if it lies inside the page minus the margin bands and
            // does not touch any existing function block or link.
            bool correctPosition = true;
            // test if the pasted node is in a margin area where link are not allowed.
            if (rectPaste.PinPoint.X - (rectPaste.Size.Width / 2f) > settings.PageXMargin + (5 * settings.PageSquare) &&
                rectPaste.PinPoint.X + (rectPaste.Size.Width / 2f) < (CurrentDiagram.Model.DocumentSize.Width - settings.PageXMargin - (4 * settings.PageSquare)) &&
                rectPaste.PinPoint.Y - (rectPaste.Size.Height / 2f) > settings.PageYMargin + (2 * settings.PageSquare) &&
                rectPaste.PinPoint.Y + (rectPaste.Size.Height / 2f) < (CurrentDiagram.Model.DocumentSize.Height - settings.PageYMargin - (2 * settings.PageSquare)))
            {
                // The preview's rectangle in diagram coordinates, built from the centre pin point
                // and size. It is tested against every node.
                RectangleF valid = new RectangleF(rectPaste.PinPoint.X - (rectPaste.Size.Width / 2.0f),
                                                  rectPaste.PinPoint.Y - (rectPaste.Size.Height / 2.0f),
                                                  rectPaste.Size.Width, rectPaste.Size.Height);
                foreach (Node node in CurrentDiagram.Controller.Model.Nodes)
                {
                    AtvLogicCustomFB fb;
                    if ((fb = (node as AtvLogicCustomFB)) != null)
                    {
                        // Blocks are tested with their enlarged bounding rectangle, so the preview
                        // must also keep some clearance around each block.
                        if (fb.EnlargedBoundingRect.IntersectsWith(valid))
                        {
                            correctPosition = false;
                            break;
                        }
                    }
                    else
                    {
                        AtvLogicPolyLineConnector link;
                        if ((link = node as AtvLogicPolyLineConnector) != null)
                        {
                            foreach (LineSegment ls in link.LineSegments)
                            {
                                // Segment points are relative to the connector's bounding
                                // rectangle, so they are shifted by its X and Y before the
                                // intersection test.
                                PointF pt1 = new PointF(ls.Point1.X + node.BoundingRectangle.X, ls.Point1.Y + node.BoundingRectangle.Y);
                                PointF pt2 = new PointF(ls.Point2.X + node.BoundingRectangle.X, ls.Point2.Y + node.BoundingRectangle.Y);
                                PointF[] intersections;
                                // Any non-zero count of intersections between the segment and the
                                // preview rectangle rejects the position.
                                if (Geometry.GetLineIntersect(pt1, pt2, valid, out intersections) != 0)
                                {
                                    correctPosition = false;
                                    break;
                                }
                            }
                            // This inner break only leaves the segment loop, so this check is
                            // needed to leave the node loop as well.
                            if (!correctPosition)
                                break;
                        }
                    }
                }
            }
            else
            {
                correctPosition = false;
            }

            return correctPosition;
        }

        /// <summary>
        /// While a paste preview exists, it follows the mouse in whole grid steps and turns green
        /// or red depending on whether it may be dropped there.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs evtArgs)
        {
            if (rectPaste != null)
            {
                // The horizontal grid spacing is used as the step for both axes.
                float mag = CurrentDiagram.Controller.View.Grid.HorizontalSpacing;
                // The preview only moves once the mouse is more than half a step from its pin
                // point on either axis, which stops it jittering at step boundaries.
                if ((Math.Abs(CurrentDiagram.Controller.MouseLocation.X - rectPaste.PinPoint.X) > mag / 2) ||
                    (Math.Abs(CurrentDiagram.Controller.MouseLocation.Y - rectPaste.PinPoint.Y) > mag / 2))

                {
                    // Each axis moves by the mouse offset rounded to whole steps. With a step of
                    // 10, a pin X of 100 and a mouse X of 127, the offset 27 rounds to 3 steps, so
                    // X becomes 130; a Y offset of 3 rounds to 0 and Y stays put.
                    rectPaste.PinPoint = new PointF(rectPaste.PinPoint.X + (float)(Math.Round((CurrentDiagram.Controller.MouseLocation.X - rectPaste.PinPoint.X) / mag) * mag),
                                                    rectPaste.PinPoint.Y + (float)(Math.Round((CurrentDiagram.Controller.MouseLocation.Y - rectPaste.PinPoint.Y) / mag) * mag));
                    if (CheckPositionOfPasteRect())
                        rectPaste.LineStyle.LineColor = Color.Green;
                    else
                        rectPaste.LineStyle.LineColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Handles the end of a click or drag: input toggling in simulation, pruning of the
        /// multi-selection, view resize, and link rounding after segment moves.
        /// </summary>
        private void On_MouseUp(object sender, MouseEventArgs evtArgs)
        {
            if (evtArgs != null)
            {
                
                // Get the mouse position in the diagram
                // view origin + mouse location in the control * zoom
                float zoom = (100 / CurrentDiagram.Controller.View.Magnification);
                // Converts the control point to diagram space: view origin plus location scaled by
                // 100/Magnification, with each term cut to an int. At magnification 50, a location
                // X of 100 becomes origin.X + 200.
                PointF refPoint = new PointF();
                refPoint.X = refPoint.X + (int)CurrentDiagram.Controller.View.Origin.X + (int)(evtArgs.Location.X * zoom);
                refPoint.Y = refPoint.Y + (int)CurrentDiagram.Controller.View.Origin.Y + (int)(evtArgs.Location.Y * zoom);
                NodeCollection nodes = new NodeCollection();
                CurrentDiagram.Controller.Model.GetChildrenAtPoint(nodes, refPoint);
                // In Simulation mode, clicking an input block toggles it through the model and the
                // handler stops there, skipping all editing steps below.
                if (hmiMode == HmiMode.Simulation)
                {
                    foreach (object node in nodes)
                    {
                        AtvLogicCustomFB fb;
                        if (((fb = node as AtvLogicCustomFB) != null) && fb.IsInputFB)
                        {
                            const bool value = false;
                            atvLogic.ToggleInput(fb.Name, CurrentDiagramId(), value);
                        }
                    }
                    return;
                }
                SetFirstNodeSelectedInColor();

                var connectnodes = new List<Node>(CurrentDiagram.Controller.SelectionList.Count);
                NodeCollection outputNodes = new NodeCollection();
                // When more than one node is selected, connectors and input/output blocks are
                // removed from the selection, leaving only ordinary function blocks for group
                // operations.
                if (CurrentDiagram.Controller.SelectionList.Count > 1)
                {
                    foreach (Node el in CurrentDiagram.Controller.SelectionList)
                    {
                        if (el is AtvLogicPolyLineConnector)
                        {
                            connectnodes.Add(el);
                        }
                        else
                        {
                            AtvLogicCustomFB fb;
                            if ((fb = el as AtvLogicCustomFB) != null)
                            {
                                if (fb.IsInputFB || fb.IsOutputFB)
                                {
                                    connectnodes.Add(el);
                                }
                            }
                        }

                    }
                    // Removal happens in a separate loop because the selection list is being
                    // enumerated above.
                    foreach (Node node in connectnodes)
                    {
                        CurrentDiagram.Controller.SelectionList.Remove(node);
                    }
                }

                // Check if resize of the view
                foreach (Node node in CurrentDiagram.Model.Nodes)
                {
                    if (node is AtvLogicCustomFB)
                    {
                        AtvLogicCustomFB fb = node as AtvLogicCustomFB;
                        if (fb.IsOutputFB)
                            outputNodes.Add(node);
                    }
                }
                // A release on either resize decoration line resizes the view. Links of output
                // blocks are hidden during CheckResizeOperation and shown again afterwards.
                if (nodes.FindNodeByName(settings.Deco_line_resize_right) != null ||
                    nodes.FindNodeByName(settings.Deco_line_resize_down) != null)
                {
                    SetLinkSelectionState(outputNodes, false);
                    CheckResizeOperation();
                    SetLinkSelectionState(outputNodes, true);
                }

                bool moving = false;
                // Only the first selected connector with a moved segment is found and its flag
                // cleared; one moved segment is enough to rebuild the rounded joints of links that
                // share a port.
                foreach (object node in CurrentDiagram.Controller.SelectionList)
                {
                    AtvLogicPolyLineConnector connector;
                    if (((connector = node as AtvLogicPolyLineConnector) != null) && connector.segmentHasMoved)
                    {
                        moving = true;
                        connector.segmentHasMoved = false;
                        break;
                    }
                }
                if (moving)
                    CreateRoundOnLinksFromSamePort();
                UpdateCutCopyUI();
                UpdatePasteUI(atvLogic.CanPasteElements);
            }
        }

        /// <summary>
        /// Records the press position, commits a pending paste, and decides whether a press on a
        /// block port should start a new link.
        /// </summary>
        private void On_MouseDown(object sender, MouseEventArgs evtArgs)
        {
            if (evtArgs != null)
            {
                // In synchronized mode, the resize decoration lines under the cursor are made
                // non-editable, so the view size cannot be dragged.
                if (isSynchronized)
                {
                    // prevent connection node to be moved in synchronized mode
                    foreach (Node node in CurrentDiagram.Controller.GetNodesAtPoint(evtArgs.Location))
                    {
                        if (string.Equals(node.Name, settings.Deco_line_resize_right) ||
                            string.Equals(node.Name, settings.Deco_line_resize_down))
                        {
                            node.EditStyle.Enabled = !isSynchronized;
                        }
                    }
                }

                //a custom tool for mouse manipulation.
                //If a node has been clicked, the editing has already been handled by the
                //DiagramControl of Syncfusion	
                float zoom = (100 / CurrentDiagram.Controller.View.Magnification);
                // Same conversion as in On_MouseUp: origin plus location scaled by
                // 100/Magnification, each part cut to an int.
                PointF refPoint = new PointF();
                refPoint.X = refPoint.X + (int)CurrentDiagram.Controller.View.Origin.X;
                refPoint.Y = refPoint.Y + (int)CurrentDiagram.Controller.View.Origin.Y;
                refPoint.X = refPoint.X + (int)(evtArgs.Location.X * zoom);
                refPoint.Y = refPoint.Y + (int)(evtArgs.Location.Y * zoom);

                // Saved for NodeCollectionChanging, which measures the move offset from this
                // point.
                lastMouseDownPosition.X = refPoint.X;
                lastMouseDownPosition.Y = refPoint.Y;

                // While a paste preview is pending, a mouse-down commits it and nothing else runs.
                if (rectPaste != null)
                {
                    ProcessPaste();
                }
                else
                {
                    // Boundary constraints stay on unless the press is on a resize decoration
                    // line, which has to be dragged past the current boundary.
                    CurrentDiagram.Model.BoundaryConstraintsEnabled = true;
                    foreach (Node node in CurrentDiagram.Controller.GetNodesAtPoint(evtArgs.Location))
                    {
                        if (string.Equals(node.Name, settings.Deco_line_resize_right))
                        {
                            CurrentDiagram.Model.BoundaryConstraintsEnabled = false;
                        }
                        else if (string.Equals(node.Name, settings.Deco_line_resize_down))
                        {
                            CurrentDiagram.Model.BoundaryConstraintsEnabled = false;
                        }
                    }
                    // if it is in edition mode
                    if (hmiMode == HmiMode.Normal)
                    {
                        // In Normal mode, a press on a block port swaps the active tool for the
                        // custom connector tool and passes it the same mouse-down, so the drag at
                        // once draws a link from that port.
                        AtvLogicCustomFB customFB = GetAtvLogicFBOnMouse(evtArgs);
                        // if it is on a port
                        if (customFB != null && customFB.GetPortAtPoint(refPoint) != null)
                        {
                            // deactivate current tool and change to the connector tool
                            if (CurrentDiagram.Controller.DeactivateTool(CurrentDiagram.Controller.ActiveTool) &&
                                CurrentDiagram.Controller.ActivateTool("AtvLogicCustomPolyLineConnectorTool"))
                            {
                                CurrentDiagram.Controller.ActiveTool.ProcessMouseDown(evtArgs);
                            }
                        }
                    }
                }
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            Syncfusion.Windows.Forms.Diagram.Controls.Diagram diag = sender as Syncfusion.Windows.Forms.Diagram.Controls.Diagram;
            // Clipboard, find, undo, select-all and Escape shortcuts apply only in Normal mode on
            // a diagram.
            if(diag != null && hmiMode == HmiMode.Normal)
            {
                if (e.Control && (e.KeyCode == Keys.C))
                {
                    // Copy is gated on CutAllowed, the same condition as cut.
                    if (CutAllowed)
                    {
                        atvLogic.StartMultipleActions();
                        ProcessCopy(diag);
                        atvLogic.StopMultipleActions();
                    }
                }
                else if (e.Control && (e.KeyCode == Keys.V))
                {
                    atvLogic.StartMultipleActions();
                    PreProcessPaste();
                    atvLogic.StopMultipleActions();
                }
                else if (e.Control && (e.KeyCode == Keys.X))
                {
                    // Cut is copy followed by delete of the selection on the same diagram.
                    if (CutAllowed)
                    {
                        ProcessCopy(diag);
                        ProcessDelete(diag);
                        UpdateCutCopyUI();
                        UpdatePasteUI(atvLogic.CanPasteElements);
                    }
                }
                else if (e.Control && (e.KeyCode == Keys.F))
                {
                    AtvLogic.ExecuteCtrlCommand(settings.ServiceFind);
                }
                else if (e.Control && (e.KeyCode == Keys.Z))
                {
                    atvLogic.ExecuteCtrlCommand(settings.UndoCommand);
                }
                else if (e.Control && (e.KeyCode == Keys.A))
                {
                    ProcessSelectAll(diag);
                    UpdateCutCopyUI();
                    UpdatePasteUI(atvLogic.CanPasteElements);
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    // Escape drops a pending paste preview from the current diagram and clears
                    // rectPaste, so the next mouse-down no longer commits a paste.
                    if (rectPaste != null)
                    {
                        CurrentDiagram.Model.RemoveChild(rectPaste);
                        rectPaste = null;
                    }
                    UpdateCutCopyUI();
                    UpdatePasteUI(atvLogic.CanPasteElements);
                }
            }
            // Ctrl+T is checked outside the Normal-mode test, so it works in every mode.
            if (diag != null && e.Control && e.KeyCode == Keys.T)
            {
                atvLogic.Test();
            }
        }

        private void OnTabSelect(object sender, TabControlEventArgs e)
        {
            // Tells the model which workspace tab is now shown.
            atvLogic.UpdateTabAfterLoad(GetWorkspace(CurrentDiagram).GetHashCode());
            // CurrentWorkspace still holds the previous tab here, so this gives the diagram being
            // left. It must run before CurrentWorkspace is updated below.
            Syncfusion.Windows.Forms.Diagram.Controls.Diagram oldDiagram = GetDiagram(CurrentWorkspace);
            // A pending paste preview is moved from the old diagram to the new one at the same pin
            // point, and the new selection is cleared.
            if (rectPaste != null)
            {
                oldDiagram.Model.RemoveChild(rectPaste);
                InsertNode(CurrentDiagram, rectPaste, rectPaste.PinPoint);
                CurrentDiagram.Controller.SelectionList.Clear();
            }
            ZoomControl.Diagram = CurrentDiagram;
            // Maps magnification to the zoom bar position in steps of 25 starting at 25; for
            // example, magnification 100 gives (100 - 25) / 25 = 3.
            Zoombar.Value = (int)(( CurrentDiagram.Controller.View.Magnification - 25) / 25);
            CurrentWorkspace = GetWorkspace(CurrentDiagram);
            UpdateCutCopyUI();
            UpdatePasteUI(atvLogic.CanPasteElements);
        }

        private void OnVisibleChanged(object sender, EventArgs e)
        {
            // Gives keyboard focus back to the diagram whenever it becomes visible, so its key
            // handlers receive input.
            if (CurrentDiagram.Visible)
            {
                CurrentDiagram.Focus();
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Delete is handled at command-key level, and the key is still passed to the base
            // class for normal routing.
            if (keyData == Keys.Delete)
            {
                ProcessDelete(CurrentDiagram);
                CreateRoundOnLinksFromSamePort();
                UpdateCutCopyUI();
                UpdatePasteUI(atvLogic.CanPasteElements);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void OnPrevKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            Syncfusion.Windows.Forms.Diagram.Controls.Diagram diag = sender as Syncfusion.Windows.Forms.Diagram.Controls.Diagram;
            if (diag != null)
            {
                // While an arrow key is down, the selected function blocks cannot be moved along
                // either axis. OnKeyUp gives movement back.
                if ((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Left) || (e.KeyCode == Keys.Right))
                {
                    foreach (object el in diag.Controller.SelectionList)
                    {
                        AtvLogicCustomFB fb;
                        if ((fb = el as AtvLogicCustomFB) != null)
                        {
                            fb.EditStyle.AllowMoveX = false;
                            fb.EditStyle.AllowMoveY = false;
                        }
                    }
                }
                if (e.KeyCode == Keys.Delete)
                {
                    ProcessDelete(diag);
                    CreateRoundOnLinksFromSamePort();
                    UpdateCutCopyUI();
                    UpdatePasteUI(atvLogic.CanPasteElements);
                }
            }
        }

        /// <summary>
        /// Restores movement of the selected blocks that OnPrevKeyDown locked for arrow keys, and
        /// refreshes the cut and copy menus after every key release.
        /// </summary>
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            Syncfusion.Windows.Forms.Diagram.Controls.Diagram diag = sender as Syncfusion.Windows.Forms.Diagram.Controls.Diagram;
            if (diag != null)
            {
                if ((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Left) || (e.KeyCode == Keys.Right))
                {
                    foreach (object el in diag.Controller.SelectionList)
                    {
                        AtvLogicCustomFB fb;
                        if ((fb = el as AtvLogicCustomFB) != null)
                        {
                            fb.EditStyle.AllowMoveX = true;
                            fb.EditStyle.AllowMoveY = true;
                        }
                    }
                }

                UpdateCutCopyUI();

            }
        }

        /// <summary>
        /// A null element being inserted is cancelled. The current selection is moved instead, by
        /// the mouse offset since the last mouse-down.
        /// </summary>
        private void NodeCollectionChanging(CollectionExEventArgs e)
        {
            //check whether the added/removed element is null - off screen issue
            if (e.Element == null && e.ChangeType == CollectionExChangeType.Insert)
            {
                e.Cancel = true;
                // With nothing selected, the cancelled insert is the only effect.
                if (CurrentDiagram.Controller.SelectionList.Count == 0)
                {
                    return;
                }
                // get the offset value
                PointF offset = new PointF(CurrentDiagram.Controller.MouseLocation.X - lastMouseDownPosition.X,
                                        CurrentDiagram.Controller.MouseLocation.Y - lastMouseDownPosition.Y);
                MoveFunctionBlocks(CurrentDiagram, offset);
            }
        }

        /// <summary>
        /// Move the function blocks selected
        /// </summary>
        /// <param name="diagram">The diagram</param>
        /// <param name="offset">The offset of the pin point</param>
        private void MoveFunctionBlocks(Syncfusion.Windows.Forms.Diagram.Controls.Diagram diagram, PointF offset)
        {
            //To properly modify links, we first erase them from the diagram
            SetLinkSelectionState(diagram.Controller.SelectionList, false);

            //modify the position of the objects selected
            for (int i = 0; i < diagram.Controller.SelectionList.Count; i++)
            {
                // Only custom function blocks move; any other selected node keeps its place.
                AtvLogicCustomFB fb = diagram.Controller.SelectionList[i] as AtvLogicCustomFB;
                if (fb != null)
                {
                    PointF pfNewPos = new PointF(fb.PinPoint.X + offset.X, fb.PinPoint.Y + offset.Y);
                    fb.PinPoint = pfNewPos;
                }
            }
            // The selection count limits how many extra correction passes
            // CheckFunctionBlocksPosition may make.
            CheckFunctionBlocksPosition(diagram, diagram.Controller.SelectionList.Count);

            SetLinkSelectionState(diagram.Controller.SelectionList, true);
        }

        /// <summary>
        /// Snaps each selected ordinary block to the grid and reverts any that overlap another
        /// block. It repeats while reverts occur and passes remain, then registers the positions.
        /// </summary>
        private void CheckFunctionBlocksPosition(Syncfusion.Windows.Forms.Diagram.Controls.Diagram diagram, int nbMaxIterations)
        {
            bool isAllPositionsCorrect = true;
            //snap to Grid the objects
            for (int i = 0; i < diagram.Controller.SelectionList.Count; i++)
            {
                AtvLogicCustomFB fb = diagram.Controller.SelectionList[i] as AtvLogicCustomFB;

                if ((fb != null) && (fb.IsInputFB == false) && (fb.IsOutputFB == false))
                {
                    fb.SnapToGrid();
                    // A block that still overlaps after snapping returns to its previous HMI
                    // position, and another pass is requested.
                    if (fb.IsIntersecting(true))
                    {
                        fb.UndoHmiPos();
                        isAllPositionsCorrect = false;
                    }
                }
            }
            // check the position again if blocks were too close
            if (!isAllPositionsCorrect && (nbMaxIterations > 0))
            {
                CheckFunctionBlocksPosition(diagram, nbMaxIterations - 1);
            }
            else
            {
                RegisterPositions(diagram);
            }
        }

        /// <summary>
        /// Confirms each selected ordinary block's position and reports it to the model as
        /// whole-number coordinates for the diagram's kernel id. All reports form one grouped
        /// action.
        /// </summary>
        private void RegisterPositions(Syncfusion.Windows.Forms.Diagram.Controls.Diagram diagram)
        {
            //validate the new positions of the selected function blocks and register them
            atvLogic.StartMultipleActions();
            foreach (object el in diagram.Controller.SelectionList)
            {
                AtvLogicCustomFB fb;
                if (((fb = el as AtvLogicCustomFB) != null) && (fb.IsInputFB == false) && (fb.IsOutputFB == false))
                {
                    fb.ValidateNewPosition();
                    // The pin point is cut to int, so X 130.7 is sent as 130.
                    atvLogic.MoveFunctionBlock(fb.Name, new Point { X = (int)fb.PinPoint.X, Y = (int)fb.PinPoint.Y }, GetDiagramKernelId(diagram));
                }
            }
            atvLogic.StopMultipleActions();
        }

        #endregion
    }
}
