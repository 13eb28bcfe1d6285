// Stand-in for Syncfusion.Windows.Forms.Diagram tools and controller (part of an outside diagram library
// that no package registry serves): the controller hands the diagram's mouse and keys to its active tool;
// the select tool selects and starts moves, the move tool drags the selection, the connector tool draws a
// polyline connector.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Diagram
{
    public enum GridStyle { Point, Line }

    public class Grid
    {
        public Grid()
        {
            HorizontalSpacing = 10f;
            VerticalSpacing = 10f;
            Color = Color.LightGray;
            GridStyle = GridStyle.Point;
        }

        public float HorizontalSpacing { get; set; }
        public float VerticalSpacing { get; set; }
        public bool Visible { get; set; }
        public bool SnapToGrid { get; set; }
        public GridStyle GridStyle { get; set; }
        public Color Color { get; set; }
    }

    /// <summary>How the model is shown: zoom (percent), the model point at the top-left, the grid.</summary>
    public class View
    {
        private readonly Control owner;
        private float magnification = 100f;
        private PointF origin;

        internal View(Control owner)
        {
            this.owner = owner;
            Grid = new Grid();
            HandleColor = Color.White;
            HandleOutlineColor = Color.Black;
        }

        public Grid Grid { get; private set; }
        public Color HandleColor { get; set; }
        public Color HandleOutlineColor { get; set; }
        public bool MouseTrackingEnabled { get; set; }
        public RectangleF ScrollVirtualBounds { get; set; }

        public float Magnification
        {
            get { return magnification; }
            set
            {
                magnification = Math.Max(1f, value);
                owner.Invalidate();
            }
        }

        public PointF Origin
        {
            get { return origin; }
            set
            {
                origin = value;
                owner.Invalidate();
            }
        }

        internal PointF ToModel(Point client)
        {
            float ratio = 100f / magnification;
            return new PointF(origin.X + client.X * ratio, origin.Y + client.Y * ratio);
        }
    }

    /// <summary>A copy of the registered tools, readable as a list or an array.</summary>
    public class ToolCollection : List<Tool>
    {
        public static implicit operator Tool[](ToolCollection tools)
        {
            return tools.ToArray();
        }
    }

    public class DiagramController
    {
        private readonly List<Tool> tools = new List<Tool>();

        internal DiagramController(Controls.Diagram diagram)
        {
            ParentControl = diagram;
            SelectionList = new NodeCollection();
            PasteOffset = new SizeF(10f, 10f);
            // Only these two tools are registered, so GetTool gives null and ActivateTool gives
            // false for any other tool name. The library's controller comes with its own set of
            // built-in tools.
            RegisterTool(new SelectTool(this, SelectMode.MultiselectOutOfSelection));
            RegisterTool(new PolyLineConnectorTool(this) { Name = "OrthogonalLinkTool" });
            ActiveTool = tools[0];
        }

        public Control ParentControl { get; private set; }

        public Model Model
        {
            get { return ((Controls.Diagram)ParentControl).Model; }
        }

        public View View
        {
            get { return ((Controls.Diagram)ParentControl).View; }
        }

        public NodeCollection SelectionList { get; private set; }
        public Tool ActiveTool { get; private set; }
        public SizeF PasteOffset { get; set; }

        /// <summary>The last mouse position, in model coordinates.</summary>
        public PointF MouseLocation { get; internal set; }

        public void RegisterTool(Tool tool)
        {
            tools.Add(tool);
        }

        public void UnRegisterTool(Tool tool)
        {
            tools.Remove(tool);
            if (ActiveTool == tool)
            {
                ActiveTool = null;
            }
        }

        public ToolCollection GetAllTools()
        {
            ToolCollection all = new ToolCollection();
            all.AddRange(tools);
            return all;
        }

        public Tool GetTool(string name)
        {
            return tools.FirstOrDefault(tool => tool.Name == name);
        }

        public bool ActivateTool(string name)
        {
            return ActivateTool(GetTool(name));
        }

        public bool ActivateTool(Tool tool)
        {
            if (tool == null)
            {
                return false;
            }
            ActiveTool = tool;
            return true;
        }

        public bool DeactivateTool(Tool tool)
        {
            if (tool == null || ActiveTool != tool)
            {
                return false;
            }
            ActiveTool = null;
            return true;
        }

        /// <summary>The top-level nodes under a point of the control, topmost first.</summary>
        public NodeCollection GetNodesAtPoint(Point point)
        {
            NodeCollection found = new NodeCollection();
            if (Model != null)
            {
                Model.GetChildrenAtPoint(found, View.ToModel(point));
            }
            return found;
        }

        /// <summary>The nodes under a model point in a model or group, with their children when recursive.</summary>
        public NodeCollection GetAllNodesAtPoint(ICompositeNode parent, PointF point, bool recursive)
        {
            NodeCollection found = new NodeCollection();
            Collect(parent, point, recursive, found);
            return found;
        }

        private static void Collect(ICompositeNode parent, PointF point, bool recursive, NodeCollection found)
        {
            for (int i = parent.ChildCount - 1; i >= 0; i--)
            {
                Node node = parent.GetChild(i);
                if (node.ContainsPoint(point))
                {
                    found.Add(node);
                    Group group = node as Group;
                    if (recursive && group != null)
                    {
                        Collect(group, new PointF(point.X - group.BoundingRectangle.X, point.Y - group.BoundingRectangle.Y), true, found);
                    }
                }
            }
        }

        internal void Route(Func<Tool, Tool> handler)
        {
            Tool handling = ActiveTool;
            if (handling != null)
            {
                // The tool returned takes the next event, unless the handler activated another tool itself.
                Tool next = handler(handling);
                if (next != null && ActiveTool == handling)
                {
                    ActiveTool = next;
                }
            }
            ParentControl.Invalidate();
        }
    }

    /// <summary>Handles the mouse and keys for the diagram while active; each handler returns the tool
    /// that takes the next event.</summary>
    public abstract class Tool
    {
        protected Tool(DiagramController controller)
        {
            Controller = controller;
        }

        public string Name { get; set; }
        public DiagramController Controller { get; private set; }
        public bool SingleActionTool { get; set; }

        public Cursor CurrentCursor
        {
            get { return Controller.ParentControl.Cursor; }
            set { Controller.ParentControl.Cursor = value ?? Cursors.Default; }
        }

        public virtual Tool ProcessMouseDown(MouseEventArgs evtArgs)
        {
            return this;
        }

        public virtual Tool ProcessMouseMove(MouseEventArgs evtArgs)
        {
            return this;
        }

        public virtual Tool ProcessMouseUp(MouseEventArgs evtArgs)
        {
            return this;
        }

        public virtual Tool ProcessKeyDown(KeyEventArgs evtArgs)
        {
            return this;
        }

        /// <summary>Stops the current action; the tool now active takes the next event.</summary>
        public virtual Tool Abort()
        {
            return Controller.ActiveTool;
        }

        /// <summary>A model point in the coordinates of the node's children (the model's when null).</summary>
        protected PointF GetLocalPoint(Node node, PointF point)
        {
            if (node == null)
            {
                return point;
            }
            RectangleF bounds = node.AbsoluteBounds;
            return new PointF(point.X - bounds.X, point.Y - bounds.Y);
        }

        protected void DeactivateTool()
        {
            Controller.DeactivateTool(this);
        }

        internal virtual void Paint(Graphics g)
        {
        }
    }

    /// <summary>Selects the nodes clicked (Ctrl adds), starts a move when a node is pressed, drags the
    /// inner segments of a connector, and deletes the selection with Delete.</summary>
    public class SelectTool : Tool
    {
        private PolyLineConnector draggedConnector;
        private int draggedSegment = -1;
        private PointF lastPoint;

        public SelectTool(DiagramController controller, SelectMode mode)
            : base(controller)
        {
            Name = "SelectTool";
            Mode = mode;
        }

        public SelectMode Mode { get; private set; }

        public override Tool ProcessMouseDown(MouseEventArgs evtArgs)
        {
            Controller.MouseLocation = Controller.View.ToModel(evtArgs.Location);
            if (evtArgs.Button != MouseButtons.Left)
            {
                return this;
            }
            Node hit = Controller.GetNodesAtPoint(evtArgs.Location).FirstOrDefault(node => node.EditStyle.Enabled && node.EditStyle.AllowSelect);
            bool extend = Mode != SelectMode.Single && (Control.ModifierKeys & Keys.Control) == Keys.Control;
            if (hit == null)
            {
                if (!extend)
                {
                    Controller.SelectionList.Clear();
                }
                return this;
            }
            PolyLineConnector connector = hit as PolyLineConnector;
            if (connector != null && connector.EditStyle.AllowVertexEdit && Controller.SelectionList.Contains(connector))
            {
                draggedConnector = connector;
                draggedSegment = connector.SegmentAt(Controller.MouseLocation);
                lastPoint = Controller.MouseLocation;
                return this;
            }
            if (!Controller.SelectionList.Contains(hit))
            {
                if (!extend)
                {
                    Controller.SelectionList.Clear();
                }
                Controller.SelectionList.Add(hit);
            }
            else if (extend)
            {
                Controller.SelectionList.Remove(hit);
                return this;
            }
            return PerformMove(evtArgs);
        }

        public override Tool ProcessMouseMove(MouseEventArgs evtArgs)
        {
            Controller.MouseLocation = Controller.View.ToModel(evtArgs.Location);
            if (draggedConnector != null && draggedSegment >= 0 && evtArgs.Button == MouseButtons.Left)
            {
                PointF point = Controller.MouseLocation;
                draggedConnector.DragSegment(draggedSegment, new SizeF(point.X - lastPoint.X, point.Y - lastPoint.Y));
                lastPoint = point;
            }
            return this;
        }

        public override Tool ProcessMouseUp(MouseEventArgs evtArgs)
        {
            Controller.MouseLocation = Controller.View.ToModel(evtArgs.Location);
            draggedConnector = null;
            draggedSegment = -1;
            return this;
        }

        public override Tool ProcessKeyDown(KeyEventArgs evtArgs)
        {
            if (evtArgs != null && evtArgs.KeyCode == Keys.Delete && Controller.Model != null)
            {
                foreach (Node node in Controller.SelectionList.ToList())
                {
                    if (node.EditStyle.AllowDelete)
                    {
                        Controller.Model.RemoveChild(node);
                        Controller.SelectionList.Remove(node);
                    }
                }
            }
            return this;
        }

        /// <summary>Hands the press to a move tool that drags the selection.</summary>
        protected virtual Tool PerformMove(MouseEventArgs evtArgs)
        {
            Tool move = new MoveTool(Controller, this, null);
            move.ProcessMouseDown(evtArgs);
            return move;
        }
    }

    /// <summary>Drags the selected nodes (and the node it was given) until the mouse is released, then hands
    /// back to the previous tool.</summary>
    public class MoveTool : Tool
    {
        private readonly Tool previous;
        private readonly Node nodeAdded;
        private PointF lastPoint;

        public MoveTool(DiagramController controller, Tool previous, Node nodeAdded)
            : base(controller)
        {
            Name = "MoveTool";
            this.previous = previous;
            this.nodeAdded = nodeAdded;
        }

        public override Tool ProcessMouseDown(MouseEventArgs evtArgs)
        {
            lastPoint = Controller.MouseLocation = Controller.View.ToModel(evtArgs.Location);
            return this;
        }

        public override Tool ProcessMouseMove(MouseEventArgs evtArgs)
        {
            PointF point = Controller.MouseLocation = Controller.View.ToModel(evtArgs.Location);
            if (evtArgs.Button == MouseButtons.Left)
            {
                List<Node> moved = Controller.SelectionList.ToList();
                if (nodeAdded != null && !moved.Contains(nodeAdded))
                {
                    moved.Add(nodeAdded);
                }
                foreach (Node node in moved)
                {
                    float dx = node.EditStyle.AllowMoveX ? point.X - lastPoint.X : 0;
                    float dy = node.EditStyle.AllowMoveY ? point.Y - lastPoint.Y : 0;
                    if (node.EditStyle.Enabled && (dx != 0 || dy != 0))
                    {
                        node.Translate(dx, dy);
                    }
                }
                lastPoint = point;
            }
            return this;
        }

        public override Tool ProcessMouseUp(MouseEventArgs evtArgs)
        {
            Controller.MouseLocation = Controller.View.ToModel(evtArgs.Location);
            return previous ?? this;
        }
    }

    /// <summary>Draws a connector: press at its tail, release at its head; the node made by CreateNode is
    /// added to the model.</summary>
    public class PolyLineConnectorTool : Tool
    {
        private PointF? start;
        private PointF current;

        public PolyLineConnectorTool(DiagramController controller)
            : base(controller)
        {
            Name = "PolyLineConnectorTool";
        }

        public override Tool ProcessMouseDown(MouseEventArgs evtArgs)
        {
            start = current = Controller.MouseLocation = Controller.View.ToModel(evtArgs.Location);
            return this;
        }

        public override Tool ProcessMouseMove(MouseEventArgs evtArgs)
        {
            current = Controller.MouseLocation = Controller.View.ToModel(evtArgs.Location);
            return this;
        }

        public override Tool ProcessMouseUp(MouseEventArgs evtArgs)
        {
            current = Controller.MouseLocation = Controller.View.ToModel(evtArgs.Location);
            if (start.HasValue && start.Value != current && Controller.Model != null)
            {
                PointF a = start.Value;
                Node node = CreateNode(new PointF[] { a, new PointF((a.X + current.X) / 2, a.Y), new PointF((a.X + current.X) / 2, current.Y), current });
                if (node != null)
                {
                    Controller.Model.AppendChild(node);
                }
            }
            start = null;
            return this;
        }

        protected virtual Node CreateNode(PointF[] pts)
        {
            return new PolyLineConnector(pts);
        }

        public override Tool Abort()
        {
            start = null;
            return base.Abort();
        }

        internal override void Paint(Graphics g)
        {
            if (start.HasValue)
            {
                using (Pen pen = new Pen(Color.Gray) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
                {
                    g.DrawLine(pen, start.Value, current);
                }
            }
        }
    }
}
