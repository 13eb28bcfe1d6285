/*
 * Default pointer tool for a diagram, built on the multi-select SelectTool. On hover it sets the
 * cursor and shows port tooltips. In Monitoring mode a mouse down on a port hands the whole
 * gesture to the link tool. Dragging a selection is delegated to AtvLogicCustomMove, and the node
 * under the mouse can be passed to it as a target. The owned ToolTip is released through the
 * Dispose pair, and the finalizer covers callers that never dispose.
 */
using AtvLogicSyncFusionHmi.Properties;
using Syncfusion.Windows.Forms.Diagram;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AtvLogicSyncFusionHmi
{
    public class AtvLogicSelectTool : SelectTool, IDisposable
    {
        private ToolTip tooltip;
        private AtvLogicMain.Hmi.IKernelHmiFmk atvLogic;
        private int diagramID;
        private bool disposed = false;

        private PanelSyncFusion panelsync;

        /// <summary>
        /// Shared by all instances. It supplies the resize decoration line names and the link tool
        /// name.
        /// </summary>
        static readonly Settings settings = Settings.Default;

        public AtvLogicSelectTool(DiagramController ctrl, int diagramID, PanelSyncFusion panel)
            : base(ctrl, SelectMode.MultiselectOutOfSelection)
        {
            this.diagramID = diagramID;
            tooltip = new ToolTip();
            this.Name = "SelectTool";
            this.SingleActionTool = false;
            panelsync = panel;
        }

        /// <summary>
        /// The disposing flag is not read, so both the finalizer and Dispose release the tooltip;
        /// the disposed flag keeps that to once.
        /// </summary>
        ~AtvLogicSelectTool()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                tooltip.Dispose();
                disposed = true;
            }
        }

        public void ConfigureIKernel(AtvLogicMain.Hmi.IKernelHmiFmk atvLogic)
        {
            this.atvLogic = atvLogic;
        }

        /// <summary>
        /// First function block under the control-coordinate mouse point, or null; a null
        /// collection is tolerated.
        /// </summary>
        private AtvLogicCustomFB GetAtvLogicFBOnMouse(MouseEventArgs evtArgs)
        {
            NodeCollection nodes = this.Controller.GetNodesAtPoint(evtArgs.Location);

            if (nodes != null)
            {
                foreach (Node n in nodes)
                {
                    AtvLogicCustomFB atvLogicNode;
                    if ((atvLogicNode = n as AtvLogicCustomFB) != null)
                    {
                        return atvLogicNode;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup as GetAtvLogicFBOnMouse, but for link connectors.
        /// </summary>
        private AtvLogicPolyLineConnector GetAtvLogicLinkOnMouse(MouseEventArgs evtArgs)
        {
            NodeCollection nodes = this.Controller.GetNodesAtPoint(evtArgs.Location);

            if (nodes != null)
            {
                foreach (Node n in nodes)
                {
                    AtvLogicPolyLineConnector atvLogicLink;
                    if ((atvLogicLink = n as AtvLogicPolyLineConnector) != null)
                    {
                        return atvLogicLink;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the settings name of a resize decoration line under the mouse, or null. Within
        /// each Line node the down name is checked before the right name.
        /// </summary>
        private string GetResizeLineOnMouse(MouseEventArgs evtArgs)
        {
            NodeCollection nodes = this.Controller.GetNodesAtPoint(evtArgs.Location);

            if (nodes != null)
            {
                foreach (Node n in nodes)
                {
                    if (n is Line)
                    {
                        if (string.Equals(n.Name, settings.Deco_line_resize_down))
                        {
                            return settings.Deco_line_resize_down;
                        }
                        else if (string.Equals(n.Name, settings.Deco_line_resize_right))
                        {
                            return settings.Deco_line_resize_right;
                        }
                    }
                }
            }
            return null;
        }

        public override Tool ProcessMouseMove(MouseEventArgs evtArgs)
        {
            // The base tool runs first, and its result is returned whatever cursor or tooltip work
            // follows.
            Tool tl = base.ProcessMouseMove(evtArgs);

            if (evtArgs != null)
            {
                // Same control-to-diagram conversion as the link tool: at 50% magRatio is 2, so
                // with origin (0, 0) a mouse at (10, 5) maps to (20, 10).
                float magRatio = 100f / this.Controller.View.Magnification;

                System.Drawing.PointF mouseLocation = new System.Drawing.PointF();

                mouseLocation.X += (int)this.Controller.View.Origin.X;
                mouseLocation.Y += (int)this.Controller.View.Origin.Y;
                mouseLocation.X += (int)(evtArgs.Location.X * magRatio);
                mouseLocation.Y += (int)(evtArgs.Location.Y * magRatio);

                bool isCursorOnPort = false;
                bool isToolTipActive = false;
                System.Drawing.Point toolTipShowPosition = new System.Drawing.Point();
                string toolTipShowString = string.Empty;

                //////////////////////////////
                // link size
                //////////////////////////////
                string linkToResize = GetResizeLineOnMouse(evtArgs);
                // The resize cursor set here is overwritten below whenever the mouse is also over
                // a function block.
                if (string.IsNullOrEmpty(linkToResize))
                {
                    this.CurrentCursor = Cursors.Default;
                }
                else if (string.Equals(linkToResize, settings.Deco_line_resize_right))
                {
                    this.CurrentCursor = Cursors.SizeWE;
                }
                else if (string.Equals(linkToResize, settings.Deco_line_resize_down))
                {
                    this.CurrentCursor = Cursors.SizeNS;
                }

                //////////////////////////////
                // FB interactions
                //////////////////////////////
                AtvLogicCustomFB atvLogicNode = GetAtvLogicFBOnMouse(evtArgs);

                if (atvLogicNode != null)
                {

                    isCursorOnPort = atvLogicNode.GetPortAtPoint(mouseLocation) != null;
                    isToolTipActive = atvLogicNode.ActiveToolTip(mouseLocation, out toolTipShowPosition, out toolTipShowString);
                }

                if (isToolTipActive)
                {
                    tooltip.Active = true;
                    // The block reports the tooltip position in diagram units, and the reverse
                    // ratio (Magnification / 100) scales it back to control pixels; at 200% a
                    // position of (30, 40) becomes (60, 80). The view origin is not subtracted.
                    float reverseMagRatio = (1 / magRatio);
                    toolTipShowPosition.X = (int)(toolTipShowPosition.X * reverseMagRatio);
                    toolTipShowPosition.Y = (int)(toolTipShowPosition.Y * reverseMagRatio);
                    tooltip.Show(toolTipShowString, this.Controller.ParentControl, toolTipShowPosition);
                    // Tooltip stays visible for 5000 ms.
                    tooltip.AutoPopDelay = 5000;
                }
                else
                {
                    tooltip.Active = false;
                }

                if (atvLogicNode != null)
                {
                    // A Cross cursor marks something clickable: an input block in Simulation mode,
                    // or a port. Any other block area gets a Hand cursor.
                    if ((this.panelsync.hmiMode == AtvLogicMain.Hmi.HmiMode.Simulation)
                        && (atvLogicNode.IsInputFB))
                    {
                        this.CurrentCursor = Cursors.Cross;
                        return tl;
                    }

                    else if (isCursorOnPort)
                    {
                        this.CurrentCursor = Cursors.Cross;
                        return tl;
                    }
                    else
                    {
                        this.CurrentCursor = Cursors.Hand;
                    }
                }
            }
            return tl;
        }

        public override Tool ProcessMouseDown(MouseEventArgs evtArgs)
        {
            // Any click or key press hides the hover tooltip.
            tooltip.Active = false;

            Tool tl = null;

            // Re-enables X and Y movement on every selected function block before the click is
            // handled.
            for (int j = 0; j < this.Controller.SelectionList.Count; j++)
            {
                AtvLogicCustomFB atvLogicNode = this.Controller.SelectionList[j] as AtvLogicCustomFB;
                if (atvLogicNode != null)
                {
                    atvLogicNode.EditStyle.AllowMoveX = true;
                    atvLogicNode.EditStyle.AllowMoveY = true;
                }
            }

            if (evtArgs != null)
            {
                float magRatio = 100f / this.Controller.View.Magnification;

                System.Drawing.PointF mouseLocation = new System.Drawing.PointF();

                mouseLocation.X += (int)this.Controller.View.Origin.X;
                mouseLocation.Y += (int)this.Controller.View.Origin.Y;
                mouseLocation.X += (int)(evtArgs.Location.X * magRatio);
                mouseLocation.Y += (int)(evtArgs.Location.Y * magRatio);

                bool isOnPort = false;

                // A port click starts a link only in Monitoring mode. The link tool is activated
                // by its settings name and receives this same mouse down so it can record the
                // start port. In other modes a port click is handled as a normal selection.
                if (this.panelsync.hmiMode == AtvLogicMain.Hmi.HmiMode.Monitoring)
                {
                    AtvLogicCustomFB atvLogicNode = GetAtvLogicFBOnMouse(evtArgs);

                    if (atvLogicNode != null)
                    {
                        isOnPort = atvLogicNode.GetPortAtPoint(mouseLocation) != null;

                        if (isOnPort)
                        {
                            this.Controller.ActivateTool(settings.CustomLinkToolName);
                            tl = this.Controller.ActiveTool.ProcessMouseDown(evtArgs);
                        }
                    }
                }

                if (!isOnPort)
                {
                    tl = base.ProcessMouseDown(evtArgs);
                }

                this.panelsync.SetFirstNodeSelectedInColor();
            }
            // Null when evtArgs is null, since no handler runs then.
            return tl;
        }

        public override Tool ProcessMouseUp(MouseEventArgs evtArgs)
        {
            // Batches the model changes made by the base mouse up into one update.
            this.Controller.Model.BeginUpdate();

            Tool tl = base.ProcessMouseUp(evtArgs);

            this.Controller.Model.EndUpdate();

            return tl;
        }

        /// <summary>
        /// Builds the selection to move and an optional target node, then starts AtvLogicCustomMove
        /// with them. When the mouse is over an unselected node, and either no selected node lies
        /// under the mouse or Ctrl alone is held, that node becomes newNode. The selection list is
        /// edited to drop the moved nodes and add that node.
        /// </summary>
        protected override Tool PerformMove(MouseEventArgs evtArgs)
        {
            Node newNode = null, removedNode = null;
            NodeCollection nodes = this.Controller.SelectionList;
            NodeCollection newChildrens = new NodeCollection();
            NodeCollection nodesWhichHaveAlreadyChildren = new NodeCollection();
            NodeCollection atMouseNodes = this.Controller.GetAllNodesAtPoint(this.Controller.Model, this.Controller.MouseLocation, true);
            foreach (Node node in nodes)
            {
                // The mouse point is expressed relative to the node's parent before the hit test
                // on the node.
                System.Drawing.PointF localPoint = GetLocalPoint(node.Parent as Node, this.Controller.MouseLocation);
                if (node.ContainsPoint(localPoint))
                    nodesWhichHaveAlreadyChildren.Add(node);
            }
            // ModifierKeys is compared for equality, so Ctrl+Shift does not count as Ctrl here.
            if (nodesWhichHaveAlreadyChildren.Count == 0 && Control.ModifierKeys != Keys.Control)
            {
                newChildrens.AddRange(nodes);
            }
            // && binds tighter than ||, so this reads (nodes at mouse and every selected node
            // queued) or (Ctrl held and nodes at mouse).
            if (atMouseNodes.Count > 0 && nodes.Count == newChildrens.Count || Control.ModifierKeys == Keys.Control && atMouseNodes.Count > 0)
            {
                Node atMouseNode = atMouseNodes.First;
                if (!nodes.Contains(atMouseNode))
                {
                    newNode = atMouseNode;
                    // newChildrens only holds selected nodes and atMouseNode is not selected, so
                    // this branch sets removedNode to the same node.
                    if (newChildrens.Contains(newNode))
                    {
                        newChildrens.Remove(newNode);
                    }
                    else
                        removedNode = newNode;
                }
            }
            if (newChildrens.Count > 0)
                nodes.Remove(newChildrens);

            if (removedNode != null)
                nodes.Add(removedNode);

            // The new move tool gets the same mouse event so the drag starts from the press point,
            // and it is returned to handle the rest of the drag.
            Tool newTool = new AtvLogicCustomMove(this.atvLogic, this.diagramID, this.Controller, this, newNode);
            newTool.ProcessMouseDown(evtArgs);
            return newTool;
        }

        public override Tool ProcessKeyDown(KeyEventArgs evtArgs)
        {
            tooltip.Active = false;
            return base.ProcessKeyDown(evtArgs);
        }

    }
}
