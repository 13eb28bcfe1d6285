/*
 * Finishes a drag on mouse release by checking where the moved function blocks landed and
 * reporting their new places through the kernel interface. ProcessMouseUp lets the base tool
 * complete the move inside one model update, then places each input or output block on a pin
 * location and reverts it if it overlaps another block, reporting a pin index for it. Other blocks
 * go through UpdateFunctionBlocksPosition, which snaps them to the grid, reverts overlapping ones
 * and repeats a bounded number of times before RegisterPositions reports their coordinates. Every
 * MoveFunctionBlock call sits between StartMultipleActions and StopMultipleActions, and
 * SetLinkSelectionState is called with false before positions change and with true afterwards.
 */
namespace AtvLogicSyncFusionHmi
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using Syncfusion.Windows.Forms.Diagram;

    using AtvLogicMain.Hmi;


    /// <summary>
    /// Move tool that checks and registers the positions of the moved function blocks.
    /// </summary>
    public class AtvLogicCustomMove : MoveTool, IDisposable
    {
        #region Variables protegees

        /// <summary>
        /// Tool tip owned by the tool.
        /// </summary>
        private ToolTip tooltip;

        /// <summary>
        /// Interface with the main software.
        /// </summary>
        private IKernelHmiFmk atvLogic;

        /// <summary>
        /// Indicates if the object has been destroyed.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Indicates the diagram id.
        /// </summary>
        private int diagramId;

        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// Initializes a new instance of the AtvLogicCustomMove class.
        /// </summary>
        /// <param name="iKernel">Interface with the main software.</param>
        /// <param name="diagramID">Id of the diagram.</param>
        /// <param name="ctrl">The diagram's controller.</param>
        /// <param name="toolPrevious">The default tool to restore when the move is done.</param>
        /// <param name="nodeAdded">Node passed to the base move tool.</param>
        public AtvLogicCustomMove(IKernelHmiFmk iKernel, int diagramID, DiagramController ctrl, Tool toolPrevious, Node nodeAdded)
            : base(ctrl, toolPrevious, nodeAdded)
        {
            atvLogic    = iKernel;
            diagramId   = diagramID;
            tooltip = new ToolTip();
            this.Name   = "MoveTool";
        }

        /// <summary>
        /// Finalizes an instance of the AtvLogicCustomMove class.
        /// </summary>
        ~AtvLogicCustomMove()
        {
            // Runs only when Dispose was never called, because Dispose suppresses finalization.
            this.Dispose(false);
        }

        #endregion

        #region Destructeur

        /// <summary>
        /// Releases all the used objects.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the used resources.
        /// </summary>
        /// <param name="disposing">If true, release the ressources used, else that only unmanaged ressources</param>
        private void Dispose(bool disposing)
        {
            // The flag turns a second call, from Dispose or from the finalizer, into a no-op.
            if (!this.disposed)
            {
                this.tooltip.Dispose();
                this.disposed = true;
            }
        }

        #endregion

        #region Traitement de la Sourie

        /// <summary>
        /// Transitions to the next tool, processes the mouse move and returns the next tool to use.
        /// </summary>
        /// <param name="evtArgs">Provides MouseEventArgs.</param>
        /// <returns>The next tool to use.</returns>
        public override Tool ProcessMouseMove(MouseEventArgs evtArgs)
        {
            // Pure pass-through to the base tool, with no position checks during the drag.
            return base.ProcessMouseMove(evtArgs);
        }

        /// <summary>
        /// Transitions to the next tool, processes the mouse up and returns the next tool to use.
        /// </summary>
        /// <param name="evtArgs">The provided MouseEventArgs.</param>
        /// <returns>The next tool to use.</returns>
        public override Tool ProcessMouseUp(MouseEventArgs evtArgs)
        {
            // Opened before the base call so the base move and the checks below form one update;
            // each return path below calls EndUpdate exactly once.
            this.Controller.Model.BeginUpdate();
            Tool returnTool = base.ProcessMouseUp(evtArgs);

            // With no kernel interface only the base processing and the update bracket run, and
            // nothing is checked or reported.
            if (atvLogic != null)
            {
                atvLogic.StartMultipleActions();
                //Step 1 : Test if the new function block's position
                PanelSyncFusion.SetLinkSelectionState(this.Controller.SelectionList, false);
                // A rejected input or output block returns at once, so later selected nodes are
                // not processed and UpdateFunctionBlocksPosition is skipped; blocks already
                // reported keep their reported moves.
                foreach (Node iNode in this.Controller.SelectionList as CollectionEx)
                {
                    AtvLogicCustomFB iCustomFb = iNode as AtvLogicCustomFB;
                    if (iCustomFb != null && (iCustomFb.IsInputFB || iCustomFb.IsOutputFB))
                    {
                        PointF pinPoint = new PointF(0F, 0F);

                        if (iCustomFb.IsInputFB)
                        {
                            // An input block is kept only if it does not already overlap and
                            // GetInputLocation supplies a pin point; otherwise its HMI position is
                            // undone.
                            if (!iCustomFb.IsIntersectingAtvCustomFB(true) && iCustomFb.GetInputLocation(ref pinPoint))
                            {
                                PointF oldPoint = iCustomFb.PinPoint;
                                iCustomFb.PinPoint = pinPoint;
                                // Checked again after moving to the pin point, since the pin
                                // location can overlap even when the dropped place did not; the
                                // old pin point is restored before the undo.
                                if (iCustomFb.IsIntersectingAtvCustomFB(true))
                                {
                                    iCustomFb.PinPoint = oldPoint;
                                    iCustomFb.UndoHmiPos();
                                    this.Controller.Model.EndUpdate();
                                    atvLogic.StopMultipleActions();
                                    PanelSyncFusion.SetLinkSelectionState(this.Controller.SelectionList, true);
                                    return returnTool;
                                }
                            }
                            else
                            {
                                iCustomFb.UndoHmiPos();
                                this.Controller.Model.EndUpdate();
                                atvLogic.StopMultipleActions();
                                PanelSyncFusion.SetLinkSelectionState(this.Controller.SelectionList, true);
                                return returnTool;
                            }
                        }
                        else
                        {
                            // Same checks as for input blocks, with the pin point taken from
                            // GetOutputLocation.
                            if (!iCustomFb.IsIntersectingAtvCustomFB(true) && iCustomFb.GetOutputLocation(ref pinPoint))
                            {
                                PointF oldPoint = iCustomFb.PinPoint;
                                iCustomFb.PinPoint = pinPoint;
                                if (iCustomFb.IsIntersectingAtvCustomFB(true))
                                {
                                    iCustomFb.PinPoint = oldPoint;
                                    iCustomFb.UndoHmiPos();
                                    this.Controller.Model.EndUpdate();
                                    atvLogic.StopMultipleActions();
                                    PanelSyncFusion.SetLinkSelectionState(this.Controller.SelectionList, true);
                                    return returnTool;
                                }
                            }
                            else
                            {
                                iCustomFb.UndoHmiPos();
                                this.Controller.Model.EndUpdate();
                                atvLogic.StopMultipleActions();
                                PanelSyncFusion.SetLinkSelectionState(this.Controller.SelectionList, true);
                                return returnTool;
                            }
                        }

                        //Update position
                        Point oldPos    = new Point(0, 0);

                        // X carries 1 for an input block and 0 for an output block; Y receives the
                        // pin index found below.
                        if (iCustomFb.IsInputFB)
                        {
                            oldPos.X = 1;
                        }
                        else
                        {
                            oldPos.X = 0;
                        }

                        NodeCollection nodes = new NodeCollection();
                        int oldPos100        = 0;
                        this.Controller.Model.GetChildrenAtPoint(nodes, iCustomFb.PinPoint);

                        foreach (Node node in nodes as CollectionEx)
                        {
                            //On récupère le numéro de pin
                            if (node is Syncfusion.Windows.Forms.Diagram.Rectangle)
                            {
                                if ((node.Name[0] == 'I') || (node.Name[0] == 'O'))
                                {
                                    if (node.Name.Length == 2)
                                    {
                                        // One-digit pin names are turned into a zero-based index
                                        // by character arithmetic, for example "I3" gives '3' -
                                        // '1' = 2.
                                        oldPos.Y = node.Name[1] - 0x31;
                                    }
                                    else
                                    {
                                        // Longer names read two digits after the letter, for
                                        // example "O12" gives 12 and then Y = 11, again
                                        // zero-based.
                                        oldPos100 = Convert.ToInt32(node.Name.Substring(1, 2));
                                        oldPos.Y  = oldPos100 - 1;
                                    }
                                }
                            }
                        }

                        // The new position is validated before the kernel is told about the move.
                        iCustomFb.ValidateNewPosition();

                        atvLogic.MoveFunctionBlock(iCustomFb.Name , (PointF)oldPos , this.diagramId);
                    }
                    else if (iCustomFb == null && iNode is BitmapNode)
                    {
                        // Bitmap nodes that are not function blocks are taken out of the model
                        // instead of being moved.
                        this.Controller.Model.RemoveChild(iNode);
                    }
                }

                // The selection size bounds how many extra snap-and-check passes may run.
                this.UpdateFunctionBlocksPosition(this.Controller.SelectionList.Count);
                PanelSyncFusion.SetLinkSelectionState(this.Controller.SelectionList, true);
                atvLogic.StopMultipleActions();
            }
            this.Controller.Model.EndUpdate();

            return returnTool;
        }

        /// <summary>
        /// Updates position of function blocks.
        /// </summary>
        /// <param name="nbMaxIterations">Maximum of iterations.</param>
        private void UpdateFunctionBlocksPosition(int nbMaxIterations)
        {
            // Stays true only if no selected block overlaps after snapping in this pass.
            bool noIntersection = true;
            foreach (object iSelectedNode in this.Controller.SelectionList as CollectionEx)
            {
                AtvLogicCustomFB iCustomNode = iSelectedNode as Node as AtvLogicCustomFB;
                if (iCustomNode != null && !iCustomNode.IsInputFB && !iCustomNode.IsOutputFB)
                {
                    // Input and output blocks are not snapped, because ProcessMouseUp already
                    // placed them on pin points.
                    iCustomNode.SnapToGrid();
                }
            }

            foreach (object iSelectedNode in this.Controller.SelectionList as CollectionEx)
            {
                AtvLogicCustomFB iCustomNode = iSelectedNode as Node as AtvLogicCustomFB;
                if (iCustomNode != null)
                {
                    //Test if there is no intersection
                    if (iCustomNode.IsIntersecting(true))
                    {
                        // An overlapping block is returned to its previous HMI position, which can
                        // free room for others in the next pass.
                        iCustomNode.UndoHmiPos();
                        noIntersection = false;
                    }
                }
            }

            // With nbMaxIterations = 2 and overlaps in every pass, passes run with 2, 1 and 0, so
            // at most three passes run in total.
            if (!noIntersection && nbMaxIterations > 0)
            {
                this.UpdateFunctionBlocksPosition(nbMaxIterations - 1);
            }
            else
            {
                // Reached when nothing overlaps or the retries are used up, so positions are
                // registered even if an overlap remains after the last pass.
                this.RegisterPositions();
            }
        }

        /// <summary>
        /// Registers current positions.
        /// </summary>
        private void RegisterPositions()
        {
            // Only function blocks are gathered, so other selected nodes are neither reported nor
            // passed to SetLinkSelectionState.
            NodeCollection selectedCustomFBs = new NodeCollection();
            for (int i = 0; i < this.Controller.SelectionList.Count; i++)
            {
                if (this.Controller.SelectionList[i] is AtvLogicCustomFB)
                {
                    selectedCustomFBs.Add(this.Controller.SelectionList[i]);
                }
            }

            PanelSyncFusion.SetLinkSelectionState(selectedCustomFBs, false);
            foreach (AtvLogicCustomFB iNode in selectedCustomFBs as CollectionEx)
            {
                // Input and output blocks are skipped because ProcessMouseUp already reported them
                // with a pin index.
                if (!iNode.IsInputFB && !iNode.IsOutputFB)
                {
                    iNode.ValidateNewPosition();
                    Point newPos = new Point();
                    // The float pin point is truncated toward zero, for example 12.7 becomes 12,
                    // before it is reported.
                    newPos.X = (int)iNode.PinPoint.X;
                    newPos.Y = (int)iNode.PinPoint.Y;

                    atvLogic.MoveFunctionBlock(iNode.Name, (PointF)newPos, this.diagramId);
                }
            }
            PanelSyncFusion.SetLinkSelectionState(selectedCustomFBs, true);
        }
        #endregion
    }
}
