/*
 * Lets the user drag a link from one function-block port to another and turns it into a kernel
 * link plus a drawn polyline connector. Mouse down stores the port under the cursor in startPoint.
 * Mouse up finds the end port and swaps the pair when the start is an input. It then asks the
 * kernel whether the link is allowed, adds it, and builds the connector. The connector is appended
 * to the model only once both of its ends attach to the ports. The refused and abort paths clear
 * the per-drag fields and reactivate the tool named "SelectTool". ConfigureIKernel must run before
 * any mouse up that gets past the start-port check, since those steps call atvLogic.
 */
using Syncfusion.Windows.Forms.Diagram;
using System;
using System.Windows.Forms;

namespace AtvLogicSyncFusionHmi
{
    public class AtvLogicCustomPolyLineConnectorTool : PolyLineConnectorTool
    {
        /// <summary>
        /// Passed with every kernel link call (TryAddLink, AddLink, RemoveLink) made by this tool.
        /// </summary>
        private int diagramId;
        private AtvLogicMain.Hmi.IKernelHmiFmk atvLogic;
        /// <summary>
        /// Built only after the kernel returns a non-empty link name, and cleared by ResetMembers
        /// at the end of each drag.
        /// </summary>
        private AtvLogicPolyLineConnector connector;

        /// <summary>
        /// Public, and swapped with endPoint in ProcessMouseUp when the start port is an input.
        /// </summary>
        public AtvLogicConnexionPoint startPoint;
        public AtvLogicConnexionPoint endPoint;

        public AtvLogicCustomPolyLineConnectorTool(DiagramController ctrl, int diagramId)
            : base(ctrl)
        {
            this.diagramId = diagramId;

            // Name under which the controller can activate this tool.
            this.Name = "AtvLogicCustomPolyLineConnectorTool";
        }

        public void ConfigureIKernel(AtvLogicMain.Hmi.IKernelHmiFmk atvLogic)
        {
            this.atvLogic = atvLogic;
        }

        /// <summary>
        /// Returns the first node at the mouse that is an AtvLogicCustomFB, or null. The hit test
        /// uses e.Location in control coordinates, not the converted diagram point.
        /// </summary>
        private AtvLogicCustomFB GetAtvLogicFBOnMouse(MouseEventArgs e)
        {
            AtvLogicCustomFB atvLogicNode = null;
            NodeCollection nodes = this.Controller.GetNodesAtPoint(e.Location);
            foreach (Node n in nodes)
            {
                if ((atvLogicNode = n as AtvLogicCustomFB) != null)
                {
                    break;
                }
            }
            return atvLogicNode;
        }

        /// <summary>
        /// Clears all per-drag state so the next drag cannot reuse a port or connector from an
        /// earlier one.
        /// </summary>
        private void ResetMembers()
        {
            this.connector = null;
            this.startPoint = null;
            this.endPoint = null;
        }

        private void RevertStartEnd()
        {
            AtvLogicConnexionPoint tmpCnxPoint = startPoint;
            startPoint = endPoint;
            endPoint = tmpCnxPoint;
        }

        /// <summary>
        /// Ignores pts and returns the connector field, re-routing it between the two ports first
        /// when both are set. Returns null while no connector has been built.
        /// </summary>
        protected override Node CreateNode(System.Drawing.PointF[] pts)
        {
            if ((startPoint != null) && (endPoint != null))
            {
                this.connector.UpdateLink(startPoint, endPoint, -1);
            }
            return this.connector;
        }

        /// <summary>
        /// Abort path used after a start port exists. It removes any connector from the model,
        /// returns to SelectTool, refreshes the start block's diagram, then clears the fields. It
        /// relies on startPoint being non-null, which ProcessMouseUp checks before calling it.
        /// </summary>
        private void UpdateTool()
        {
            if (this.connector != null)
            {
                this.Controller.Model.RemoveChild(this.connector);
            }

            this.DeactivateTool();
            this.Controller.ActivateTool("SelectTool");

            AtvLogicCustomFB parentFB;
            if ((parentFB = startPoint.Parent as AtvLogicCustomFB) != null)
            {
                parentFB.GetPanel.CurrentDiagram.Refresh();
            }
            ResetMembers();
        }

        public override Tool ProcessMouseDown(MouseEventArgs e)
        {
            // Converts the click from control pixels to diagram coordinates, since Magnification
            // is a percentage. At 200% magRatio is 0.5, so with origin (100, 50) a click at (40,
            // 20) becomes (120, 60). Each term is truncated to int before it is added.
            float magRatio = 100f / this.Controller.View.Magnification;

            System.Drawing.PointF mouseLocation = new System.Drawing.PointF();

            mouseLocation.X += (int)this.Controller.View.Origin.X;
            mouseLocation.Y += (int)this.Controller.View.Origin.Y;
            mouseLocation.X += (int)(e.Location.X * magRatio);
            mouseLocation.Y += (int)(e.Location.Y * magRatio);

            AtvLogicCustomFB atvLogicNode = GetAtvLogicFBOnMouse(e);

            // A click off every block leaves startPoint as it was, normally null after the last
            // reset, so the following mouse up aborts.
            if (atvLogicNode != null)
            {
                startPoint = atvLogicNode.GetPortAtPoint(mouseLocation);
                if (startPoint == null)
                {
                    ResetMembers();
                }
            }
            return base.ProcessMouseDown(e);
        }

        public override Tool ProcessMouseUp(MouseEventArgs e)
        {
            float magRatio = 100f / this.Controller.View.Magnification;

            System.Drawing.PointF mouseLocation = new System.Drawing.PointF();

            mouseLocation.X += (int)this.Controller.View.Origin.X;
            mouseLocation.Y += (int)this.Controller.View.Origin.Y;
            mouseLocation.X += (int)(e.Location.X * magRatio);
            mouseLocation.Y += (int)(e.Location.Y * magRatio);

            // No start port means there is nothing to link, so the tool hands control straight
            // back to SelectTool.
            if (startPoint == null)
            {
                ResetMembers();
                this.DeactivateTool();
                this.Controller.ActivateTool("SelectTool");
                return this.Abort();
            }

            AtvLogicCustomFB atvLogicNode = GetAtvLogicFBOnMouse(e);

            if (atvLogicNode == null)
            {
                UpdateTool();
                return this.Abort();
            }

            endPoint = atvLogicNode.GetPortAtPoint(mouseLocation);

            // Dropping on empty block area or back on the starting port cancels the link.
            if ((endPoint == null) || (endPoint == this.startPoint))
            {
                UpdateTool();
                return this.Abort();
            }

            if (startPoint.IsInput)
            {
                RevertStartEnd();
            }

            bool connexionOk = false;
            AtvLogicCustomFB parentStartPointFB = null;
            AtvLogicCustomFB parentEndPointFB = null;

            // TryAddLink only asks whether the link is allowed. connexionOk stays false when
            // either port's parent is not a function block.
            if ((parentStartPointFB = startPoint.Parent as AtvLogicCustomFB) != null)
            {
                if ((parentEndPointFB = endPoint.Parent as AtvLogicCustomFB) != null)
                {
                    connexionOk = atvLogic.TryAddLink(parentStartPointFB.Name, startPoint.Name, parentEndPointFB.Name, endPoint.Name, diagramId);
                }
            }

            if (!connexionOk)
            {
                // GetChildIndex returning -1 means the model does not hold the connector, so
                // RemoveChild is only called on an actual child.
                if ((connector != null) && (this.Controller.Model.GetChildIndex(connector) != -1))
                {
                    this.Controller.Model.RemoveChild(connector);
                }
                ResetMembers();
            }
            else
            {
                atvLogic.StartMultipleActions();

                string name = string.Empty;
                if ((parentStartPointFB = startPoint.Parent as AtvLogicCustomFB) != null)
                {
                    if ((parentEndPointFB = endPoint.Parent as AtvLogicCustomFB) != null)
                    {
                        name = atvLogic.AddLink(parentStartPointFB.Name, startPoint.Name, parentEndPointFB.Name, endPoint.Name, diagramId);
                    }
                }

                // An empty name means the kernel added nothing, so no connector is built.
                if (!string.IsNullOrEmpty(name))
                {
                    // Two-point placeholder route, which UpdateLink replaces with the path between
                    // the ports.
                    connector = new AtvLogicPolyLineConnector(new System.Drawing.PointF[2]);
                    connector.Name = name;

                    connector.UpdateLink(startPoint, endPoint, -1);

                    connector.HeadingDistance = startPoint.LinkDistance;

                    // Both ends are tested before either is connected, so the connector attaches
                    // to neither port unless both accept it. The head goes to the end port and the
                    // tail to the start port.
                    bool canConnect1 = endPoint.CentralPort.TryConnect(connector.HeadEndPoint);
                    bool canConnect2 = startPoint.CentralPort.TryConnect(connector.TailEndPoint);

                    if (canConnect1 && canConnect2)
                    {
                        endPoint.CentralPort.Connect(connector.HeadEndPoint);
                        startPoint.CentralPort.Connect(connector.TailEndPoint);

                        startPoint.CentralPort.GetPosition();

                        if (endPoint.Type != AtvLogicMain.Hmi.ConnexionType.Undefined)
                        {
                            connector.Configure(
                                startPoint.Type,
                                atvLogic.BooleanFalseLinkArgbColor,
                                atvLogic.BooleanTrueLinkArgbColor);
                        }
                        else
                        {
                            connector.Configure(
                                endPoint.Type,
                                atvLogic.BooleanFalseLinkArgbColor,
                                atvLogic.BooleanTrueLinkArgbColor);
                        }

                        // Appended only after both ends are connected.
                        this.Controller.Model.AppendChild(connector);

                        if ((parentEndPointFB = endPoint.Parent as AtvLogicCustomFB) != null)
                        {
                            parentEndPointFB.GetPanel.CreateRoundOnLinksFromSamePort();
                        }

                        ResetMembers();
                    }
                    else
                    {
                        // The ports refused the connector, so the kernel link just added is
                        // removed again.
                        atvLogic.RemoveLink(name, diagramId);
                        this.Controller.Model.RemoveChild(connector);
                        ResetMembers();
                    }
                }
            }

            atvLogic.StopMultipleActions();

            // Every completed mouse up returns control to the select tool.
            this.DeactivateTool();
            this.Controller.ActivateTool("SelectTool");

            return base.ProcessMouseUp(e);
        }
    }
}
