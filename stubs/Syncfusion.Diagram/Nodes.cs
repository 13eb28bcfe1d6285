// Stand-in for Syncfusion.Windows.Forms.Diagram (part of an outside diagram library that no package
// registry serves): nodes (shapes, bitmaps, groups, polyline connectors), their labels and ports, and the
// collections that hold them. A node's bounds are in its parent's coordinates; a group's children are placed
// from the group's top-left corner.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.Serialization;

namespace Syncfusion.Windows.Forms.Diagram
{
    /// <summary>A node that holds other nodes: a group or the model.</summary>
    public interface ICompositeNode
    {
        NodeCollection Nodes { get; }
        int ChildCount { get; }
        Node GetChild(int index);
    }

    /// <summary>A node whose place can be given in any unit.</summary>
    public interface IUnitIndependent
    {
        void SetPinPoint(PointF point, MeasureUnits units);
    }

    /// <summary>Something that shows a model.</summary>
    public interface IViewer
    {
        Model Model { get; }
    }

    public class CollectionExEventArgs : EventArgs
    {
        public CollectionExEventArgs(CollectionExChangeType changeType, object element)
        {
            ChangeType = changeType;
            Element = element;
        }

        public CollectionExChangeType ChangeType { get; private set; }
        public object Element { get; private set; }
        public bool Cancel { get; set; }
    }

    public delegate void CollectionExEventHandler(CollectionExEventArgs evtArgs);

    /// <summary>A list of objects.</summary>
    [Serializable]
    public class CollectionEx : IEnumerable
    {
        protected readonly List<object> items = new List<object>();

        public int Count
        {
            get { return items.Count; }
        }

        public virtual void Clear()
        {
            items.Clear();
        }

        public bool Contains(object item)
        {
            return items.Contains(item);
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToList().GetEnumerator();
        }
    }

    [Serializable]
    public class NodeCollection : CollectionEx, IEnumerable<Node>
    {
        public Node this[int index]
        {
            get { return (Node)items[index]; }
        }

        public int Add(Node node)
        {
            if (!items.Contains(node))
            {
                items.Add(node);
            }
            return items.IndexOf(node);
        }

        public void AddRange(NodeCollection nodes)
        {
            foreach (Node node in nodes)
            {
                Add(node);
            }
        }

        public void Remove(Node node)
        {
            items.Remove(node);
        }

        public void Remove(NodeCollection nodes)
        {
            foreach (Node node in nodes)
            {
                items.Remove(node);
            }
        }

        public int IndexOf(Node node)
        {
            return items.IndexOf(node);
        }

        public Node First
        {
            get { return items.Count > 0 ? (Node)items[0] : null; }
        }

        public Node Last
        {
            get { return items.Count > 0 ? (Node)items[items.Count - 1] : null; }
        }

        public void Sort(IComparer comparer)
        {
            items.Sort(comparer.Compare);
        }

        public Node FindNodeByName(string name)
        {
            return this.FirstOrDefault(node => node.Name == name);
        }

        IEnumerator<Node> IEnumerable<Node>.GetEnumerator()
        {
            return items.Cast<Node>().ToList().GetEnumerator();
        }

        internal void Insert(int index, Node node)
        {
            items.Insert(index, node);
        }
    }

    /// <summary>A text shown on a node, at its centre or at an offset from its top-left corner.</summary>
    [Serializable]
    public class Label
    {
        public Label(Node container, string text)
        {
            Container = container;
            Text = text ?? string.Empty;
            Position = Position.Center;
            FontStyle = new FontStyle();
            FontColorStyle = new ColorStyle();
            BackgroundStyle = new FillStyle { Color = Color.Transparent };
        }

        public Node Container { get; internal set; }
        public string Text { get; set; }
        public Position Position { get; set; }
        public float OffsetX { get; set; }
        public float OffsetY { get; set; }
        public FontStyle FontStyle { get; private set; }
        public ColorStyle FontColorStyle { get; private set; }
        public FillStyle BackgroundStyle { get; private set; }

        /// <summary>The room the text takes.</summary>
        public SizeF Size
        {
            get
            {
                using (Bitmap bitmap = new Bitmap(1, 1))
                using (Graphics g = Graphics.FromImage(bitmap))
                using (Font font = FontStyle.CreateFont())
                {
                    return g.MeasureString(Text, font);
                }
            }
        }

        public object Clone()
        {
            Label copy = new Label(Container, Text) { Position = Position, OffsetX = OffsetX, OffsetY = OffsetY };
            copy.FontStyle.Family = FontStyle.Family;
            copy.FontStyle.Size = FontStyle.Size;
            copy.FontStyle.Bold = FontStyle.Bold;
            copy.FontColorStyle.Color = FontColorStyle.Color;
            copy.BackgroundStyle.Color = BackgroundStyle.Color;
            return copy;
        }

        internal void Draw(Graphics g, RectangleF owner)
        {
            if (string.IsNullOrEmpty(Text))
            {
                return;
            }
            SizeF size = Size;
            PointF center = Position == Position.Custom
                ? new PointF(owner.X + OffsetX, owner.Y + OffsetY)
                : new PointF(owner.X + owner.Width / 2, owner.Y + owner.Height / 2);
            RectangleF bounds = new RectangleF(center.X - size.Width / 2, center.Y - size.Height / 2, size.Width, size.Height);
            if (BackgroundStyle.Color.A > 0)
            {
                using (Brush back = new SolidBrush(BackgroundStyle.Color))
                {
                    g.FillRectangle(back, bounds);
                }
            }
            using (Font font = FontStyle.CreateFont())
            using (Brush brush = new SolidBrush(FontColorStyle.Color))
            {
                g.DrawString(Text, font, brush, bounds.Location);
            }
        }
    }

    [Serializable]
    public class LabelCollection : IEnumerable
    {
        private readonly List<Label> labels = new List<Label>();

        public int Count
        {
            get { return labels.Count; }
        }

        public Label this[int index]
        {
            get { return labels[index]; }
        }

        public int Add(Label label)
        {
            labels.Add(label);
            return labels.Count - 1;
        }

        public void Remove(Label label)
        {
            labels.Remove(label);
        }

        public void Clear()
        {
            labels.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return labels.GetEnumerator();
        }
    }

    /// <summary>One end of a connector; it can be connected to a port.</summary>
    [Serializable]
    public class EndPoint
    {
        internal EndPoint(PolyLineConnector owner, bool head)
        {
            Owner = owner;
            IsHead = head;
            AllowMoveX = true;
            AllowMoveY = true;
        }

        internal PolyLineConnector Owner { get; private set; }
        internal bool IsHead { get; private set; }
        public bool AllowMoveX { get; set; }
        public bool AllowMoveY { get; set; }
        public ConnectionPoint Port { get; internal set; }

        /// <summary>Where this end lies, in model coordinates.</summary>
        public PointF Location
        {
            get { return IsHead ? Owner.Points[Owner.Points.Length - 1] : Owner.Points[0]; }
        }
    }

    /// <summary>The mark drawn at the head of a connector.</summary>
    [Serializable]
    public class Decorator
    {
        public Decorator()
        {
            Size = new SizeF(0, 0);
            FillStyle = new FillStyle { Color = Color.Black };
        }

        public SizeF Size { get; set; }
        public FillStyle FillStyle { get; private set; }
    }

    /// <summary>The port at the centre of a node, that connector ends connect to.</summary>
    [Serializable]
    public class ConnectionPoint
    {
        private readonly List<EndPoint> connections = new List<EndPoint>();

        internal ConnectionPoint(Node container)
        {
            Container = container;
            ConnectionPointType = ConnectionPointType.Bidirectional;
            FillStyle = new FillStyle { Color = Color.Blue, ForeColor = Color.Blue };
        }

        public Node Container { get; private set; }
        public ConnectionPointType ConnectionPointType { get; set; }
        public FillStyle FillStyle { get; private set; }

        public float OffsetX
        {
            get { return Container.BoundingRectangle.Width / 2; }
        }

        public float OffsetY
        {
            get { return Container.BoundingRectangle.Height / 2; }
        }

        public EndPoint[] Connections
        {
            get { return connections.ToArray(); }
        }

        /// <summary>A source port takes a connector's tail, a target port its head.</summary>
        public bool TryConnect(EndPoint endPoint)
        {
            return endPoint != null && (ConnectionPointType == ConnectionPointType.Bidirectional
                || (ConnectionPointType == ConnectionPointType.Source && !endPoint.IsHead)
                || (ConnectionPointType == ConnectionPointType.Target && endPoint.IsHead));
        }

        public bool Connect(EndPoint endPoint)
        {
            if (!TryConnect(endPoint))
            {
                return false;
            }
            if (endPoint.Port != null)
            {
                endPoint.Port.connections.Remove(endPoint);
            }
            connections.Add(endPoint);
            endPoint.Port = this;
            return true;
        }

        /// <summary>The centre of the port, in model coordinates.</summary>
        public PointF GetPosition()
        {
            RectangleF bounds = Container.AbsoluteBounds;
            return new PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
        }
    }

    [Serializable]
    public abstract class Node : ISerializable, IUnitIndependent
    {
        private RectangleF bounds;
        [NonSerialized]
        private ConnectionPoint centralPort;

        protected Node()
        {
            Name = string.Empty;
            Visible = true;
            EditStyle = new EditStyle();
            LineStyle = new LineStyle();
            FillStyle = new FillStyle();
            Labels = new LabelCollection();
        }

        protected Node(SerializationInfo info, StreamingContext context)
            : this()
        {
            Name = info.GetString("Name");
            bounds = (RectangleF)info.GetValue("Bounds", typeof(RectangleF));
        }

        public string Name { get; set; }
        public bool Visible { get; set; }
        public ICompositeNode Parent { get; internal set; }
        public EditStyle EditStyle { get; private set; }
        public LineStyle LineStyle { get; private set; }
        public FillStyle FillStyle { get; private set; }
        public LabelCollection Labels { get; private set; }
        public bool TreatAsObstacle { get; set; }
        public bool EnableCentralPort { get; set; }
        public bool DrawPorts { get; set; }

        /// <summary>The model this node belongs to.</summary>
        public Model Root
        {
            get
            {
                ICompositeNode parent = Parent;
                while (parent is Node)
                {
                    parent = ((Node)parent).Parent;
                }
                return parent as Model;
            }
        }

        public ConnectionPoint CentralPort
        {
            get { return centralPort ?? (centralPort = new ConnectionPoint(this)); }
        }

        /// <summary>Place in the parent's list: higher is drawn on top.</summary>
        public int ZOrder
        {
            get { return Parent == null ? -1 : Parent.Nodes.IndexOf(this); }
            set
            {
                if (Parent != null && Parent.Nodes.Contains(this))
                {
                    Parent.Nodes.Remove(this);
                    Parent.Nodes.Insert(Math.Max(0, Math.Min(Parent.Nodes.Count, value)), this);
                    Changed();
                }
            }
        }

        /// <summary>Bounds in the parent's coordinates.</summary>
        public virtual RectangleF BoundingRectangle
        {
            get { return bounds; }
        }

        internal void SetBounds(RectangleF value)
        {
            bounds = value;
        }

        public SizeF Size
        {
            get { return BoundingRectangle.Size; }
            set { MoveBy(0, 0, value); }
        }

        /// <summary>The centre of the node, in the parent's coordinates.</summary>
        public virtual PointF PinPoint
        {
            get
            {
                RectangleF r = BoundingRectangle;
                return new PointF(r.X + r.Width / 2, r.Y + r.Height / 2);
            }
            set
            {
                PointF current = PinPoint;
                Translate(value.X - current.X, value.Y - current.Y);
            }
        }

        /// <summary>From the top-left corner to the pin point.</summary>
        public SizeF PinPointOffset
        {
            get { return new SizeF(BoundingRectangle.Width / 2, BoundingRectangle.Height / 2); }
        }

        /// <summary>Bounds in model coordinates.</summary>
        public RectangleF AbsoluteBounds
        {
            get
            {
                RectangleF r = BoundingRectangle;
                Node parent = Parent as Node;
                while (parent != null)
                {
                    r.Offset(parent.BoundingRectangle.Location);
                    parent = parent.Parent as Node;
                }
                return r;
            }
        }

        /// <summary>Puts the pin point (the centre) at the given place in the parent's coordinates.</summary>
        public void SetPinPoint(PointF point, MeasureUnits units)
        {
            PinPoint = point;
        }

        public virtual void Translate(float dx, float dy)
        {
            MoveBy(dx, dy, BoundingRectangle.Size);
        }

        protected virtual void MoveBy(float dx, float dy, SizeF size)
        {
            bounds = new RectangleF(bounds.X + dx, bounds.Y + dy, size.Width, size.Height);
            Changed();
        }

        /// <summary>Whether the point (in the parent's coordinates) lies on the node.</summary>
        public virtual bool ContainsPoint(PointF point)
        {
            return Visible && BoundingRectangle.Contains(point);
        }

        /// <summary>The area the node is drawn in, in model coordinates.</summary>
        public RectangleF RefreshRect
        {
            get { return AbsoluteBounds; }
        }

        internal void Changed()
        {
            Group group = Parent as Group;
            if (group != null)
            {
                group.ChildChanged();
            }
            Model model = Root;
            if (model != null)
            {
                model.OnChanged();
            }
        }

        internal void Paint(Graphics g)
        {
            if (!Visible)
            {
                return;
            }
            Draw(g);
            foreach (Label label in Labels)
            {
                label.Draw(g, BoundingRectangle);
            }
            if (EnableCentralPort && DrawPorts)
            {
                PointF pin = PinPoint;
                using (Brush brush = new SolidBrush(CentralPort.FillStyle.Color))
                {
                    g.FillRectangle(brush, pin.X - 3, pin.Y - 3, 6, 6);
                }
            }
        }

        protected abstract void Draw(Graphics g);

        /// <summary>A copy of the node, outside any parent.</summary>
        internal Node Copy()
        {
            Node copy = (Node)MemberwiseClone();
            copy.Parent = null;
            copy.centralPort = null;
            return copy;
        }

        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", Name);
            info.AddValue("Bounds", bounds);
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(info, context);
        }
    }

    /// <summary>A filled, outlined shape.</summary>
    [Serializable]
    public abstract class FilledShape : Node
    {
        protected FilledShape(float x, float y, float width, float height)
        {
            SetBounds(new RectangleF(x, y, width, height));
            EnableCentralPort = true;
        }

        protected FilledShape(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected abstract void AddOutline(GraphicsPath path, RectangleF bounds);

        protected override void Draw(Graphics g)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                AddOutline(path, BoundingRectangle);
                if (FillStyle.Color.A > 0)
                {
                    using (Brush brush = new SolidBrush(FillStyle.Color))
                    {
                        g.FillPath(brush, path);
                    }
                }
                if (LineStyle.LineColor.A > 0)
                {
                    using (Pen pen = LineStyle.CreatePen())
                    {
                        g.DrawPath(pen, path);
                    }
                }
            }
        }
    }

    [Serializable]
    public class Rectangle : FilledShape
    {
        public Rectangle(float x, float y, float width, float height)
            : base(x, y, width, height)
        {
        }

        protected Rectangle(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected override void AddOutline(GraphicsPath path, RectangleF bounds)
        {
            path.AddRectangle(bounds);
        }
    }

    [Serializable]
    public class Ellipse : FilledShape
    {
        public Ellipse(float x, float y, float width, float height)
            : base(x, y, width, height)
        {
        }

        protected Ellipse(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected override void AddOutline(GraphicsPath path, RectangleF bounds)
        {
            path.AddEllipse(bounds);
        }
    }

    [Serializable]
    public class BitmapNode : Node
    {
        [NonSerialized]
        private Bitmap bitmap;

        public BitmapNode(Bitmap bitmap, RectangleF bounds)
        {
            this.bitmap = bitmap;
            SetBounds(bounds);
            EnableCentralPort = true;
        }

        protected BitmapNode(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected override void Draw(Graphics g)
        {
            if (bitmap != null)
            {
                g.DrawImage(bitmap, BoundingRectangle);
            }
            if (LineStyle.LineColor.A > 0)
            {
                using (Pen pen = LineStyle.CreatePen())
                {
                    RectangleF r = BoundingRectangle;
                    g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                }
            }
        }
    }

    /// <summary>A straight line between two points (in the parent's coordinates).</summary>
    [Serializable]
    public class Line : Node
    {
        private PointF start;
        private PointF end;

        public Line(PointF start, PointF end)
        {
            SetPoints(start, end);
        }

        protected Line(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        private void SetPoints(PointF a, PointF b)
        {
            start = a;
            end = b;
            SetBounds(RectangleF.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y)));
        }

        protected override void MoveBy(float dx, float dy, SizeF size)
        {
            SetPoints(new PointF(start.X + dx, start.Y + dy), new PointF(end.X + dx, end.Y + dy));
            Changed();
        }

        public override bool ContainsPoint(PointF point)
        {
            return Visible && Geometry.DistanceToSegment(point, start, end) <= Math.Max(3f, LineStyle.LineWidth);
        }

        protected override void Draw(Graphics g)
        {
            using (Pen pen = LineStyle.CreatePen())
            {
                g.DrawLine(pen, start, end);
            }
        }
    }

    /// <summary>One straight part of a connector, in the connector's own coordinates.</summary>
    public class LineSegment
    {
        public LineSegment(PointF point1, PointF point2)
        {
            Point1 = point1;
            Point2 = point2;
        }

        public PointF Point1 { get; private set; }
        public PointF Point2 { get; private set; }
    }

    /// <summary>A connector through a list of points (in the parent's coordinates), from its tail (first
    /// point) to its head (last point).</summary>
    [Serializable]
    public class PolyLineConnector : Node
    {
        private PointF[] points;

        public PolyLineConnector(PointF[] points)
        {
            TailEndPoint = new EndPoint(this, false);
            HeadEndPoint = new EndPoint(this, true);
            HeadDecorator = new Decorator();
            SetPoints(points, false);
        }

        protected PolyLineConnector(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            TailEndPoint = new EndPoint(this, false);
            HeadEndPoint = new EndPoint(this, true);
            HeadDecorator = new Decorator();
            points = (PointF[])info.GetValue("Points", typeof(PointF[]));
        }

        public EndPoint TailEndPoint { get; private set; }
        public EndPoint HeadEndPoint { get; private set; }
        public Decorator HeadDecorator { get; private set; }

        internal PointF[] Points
        {
            get { return points; }
        }

        /// <summary>The segments between consecutive points, relative to the top-left corner.</summary>
        public List<LineSegment> LineSegments
        {
            get
            {
                List<LineSegment> segments = new List<LineSegment>();
                for (int i = 0; i + 1 < points.Length; i++)
                {
                    segments.Add(GetLineSegmentAt(i));
                }
                return segments;
            }
        }

        public BridgeStyle BridgeStyle { get; set; }
        public bool LineBridgingEnabled { get; set; }

        /// <summary>Directions the head and tail leave their nodes in, and how far before turning.</summary>
        public CompassHeading HeadingHead { get; set; }
        public CompassHeading HeadingTail { get; set; }
        public float HeadingDistance { get; set; }

        public LineSegment GetLineSegmentAt(int index)
        {
            PointF origin = BoundingRectangle.Location;
            return new LineSegment(new PointF(points[index].X - origin.X, points[index].Y - origin.Y),
                new PointF(points[index + 1].X - origin.X, points[index + 1].Y - origin.Y));
        }

        public PointF[] GetPoints()
        {
            return (PointF[])points.Clone();
        }

        public void SetPoints(PointF[] newPoints, bool keepEnds)
        {
            if (newPoints == null || newPoints.Length == 0)
            {
                newPoints = new PointF[] { PointF.Empty, PointF.Empty };
            }
            if (keepEnds && points != null && points.Length > 1 && newPoints.Length > 1)
            {
                newPoints[0] = points[0];
                newPoints[newPoints.Length - 1] = points[points.Length - 1];
            }
            points = (PointF[])newPoints.Clone();
            float left = points.Min(p => p.X), top = points.Min(p => p.Y);
            SetBounds(RectangleF.FromLTRB(left, top, points.Max(p => p.X), points.Max(p => p.Y)));
            Changed();
        }

        /// <summary>The points, relative to the top-left corner, with one segment moved by the offset.</summary>
        protected virtual PointF[] MoveSegment(int lineSegmentIndex, SizeF szOffset)
        {
            PointF origin = BoundingRectangle.Location;
            PointF[] moved = points.Select(p => new PointF(p.X - origin.X, p.Y - origin.Y)).ToArray();
            moved[lineSegmentIndex] = new PointF(moved[lineSegmentIndex].X + szOffset.Width, moved[lineSegmentIndex].Y + szOffset.Height);
            moved[lineSegmentIndex + 1] = new PointF(moved[lineSegmentIndex + 1].X + szOffset.Width, moved[lineSegmentIndex + 1].Y + szOffset.Height);
            return moved;
        }

        /// <summary>Moves a segment as a user drags it; the ends stay on their ports.</summary>
        internal void DragSegment(int index, SizeF offset)
        {
            if (index <= 0 || index >= points.Length - 2)
            {
                return;
            }
            PointF origin = BoundingRectangle.Location;
            PointF[] moved = MoveSegment(index, offset);
            SetPoints(moved.Select(p => new PointF(p.X + origin.X, p.Y + origin.Y)).ToArray(), true);
        }

        /// <summary>The index of the segment under the point (parent coordinates), or -1.</summary>
        internal int SegmentAt(PointF point)
        {
            for (int i = 0; i + 1 < points.Length; i++)
            {
                if (Geometry.DistanceToSegment(point, points[i], points[i + 1]) <= Math.Max(3f, LineStyle.LineWidth + 1))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>A point of the connector's own coordinates, in model coordinates.</summary>
        public PointF ConvertToModelCoordinates(PointF point)
        {
            RectangleF bounds = AbsoluteBounds;
            return new PointF(point.X + bounds.X, point.Y + bounds.Y);
        }

        protected override void MoveBy(float dx, float dy, SizeF size)
        {
            SetPoints(points.Select(p => new PointF(p.X + dx, p.Y + dy)).ToArray(), false);
        }

        public override bool ContainsPoint(PointF point)
        {
            return Visible && SegmentAt(point) >= 0;
        }

        protected override void Draw(Graphics g)
        {
            if (points.Length < 2)
            {
                return;
            }
            using (Pen pen = LineStyle.CreatePen())
            {
                g.DrawLines(pen, points);
            }
            // The head mark is always a filled ellipse the size of the decorator, whereas
            // Syncfusion draws the shape set on the decorator.
            if (HeadDecorator.Size.Width > 0)
            {
                PointF head = points[points.Length - 1];
                using (Brush brush = new SolidBrush(HeadDecorator.FillStyle.Color))
                {
                    g.FillEllipse(brush, head.X - HeadDecorator.Size.Width / 2, head.Y - HeadDecorator.Size.Height / 2, HeadDecorator.Size.Width, HeadDecorator.Size.Height);
                }
            }
        }

        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Points", points);
        }
    }

    /// <summary>Nodes moved and drawn together; children are placed from the group's top-left corner.</summary>
    [Serializable]
    public class Group : Node, ICompositeNode
    {
        private readonly NodeCollection nodes = new NodeCollection();
        private bool normalizing;

        public Group()
        {
        }

        protected Group(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public NodeCollection Nodes
        {
            get { return nodes; }
        }

        public int ChildCount
        {
            get { return nodes.Count; }
        }

        public Node GetChild(int index)
        {
            return nodes[index];
        }

        /// <summary>Same as BoundingRectangle.</summary>
        public virtual RectangleF BoundingRect
        {
            get { return BoundingRectangle; }
            set
            {
                SizeF size = BoundingRectangle.Size;
                MoveBy(value.X - BoundingRectangle.X, value.Y - BoundingRectangle.Y, size);
            }
        }

        public virtual int AppendChild(Node child)
        {
            child.Parent = this;
            int index = nodes.Add(child);
            ChildChanged();
            return index;
        }

        public virtual void RemoveChild(Node child)
        {
            nodes.Remove(child);
            child.Parent = null;
            ChildChanged();
        }

        /// <summary>Fits the group around its children; the children keep their place on the page.</summary>
        internal void ChildChanged()
        {
            if (normalizing || nodes.Count == 0)
            {
                return;
            }
            normalizing = true;
            RectangleF union = nodes[0].BoundingRectangle;
            foreach (Node node in nodes)
            {
                union = RectangleF.Union(union, node.BoundingRectangle);
            }
            if (union.X != 0 || union.Y != 0)
            {
                foreach (Node node in nodes)
                {
                    node.Translate(-union.X, -union.Y);
                }
            }
            RectangleF old = BoundingRectangle;
            SetBounds(new RectangleF(old.X + union.X, old.Y + union.Y, union.Width, union.Height));
            normalizing = false;
            Model model = Root;
            if (model != null)
            {
                model.OnChanged();
            }
        }

        public override bool ContainsPoint(PointF point)
        {
            if (!Visible || !BoundingRectangle.Contains(point))
            {
                return false;
            }
            PointF local = new PointF(point.X - BoundingRectangle.X, point.Y - BoundingRectangle.Y);
            return nodes.Any(node => node.ContainsPoint(local));
        }

        protected override void Draw(Graphics g)
        {
            GraphicsState state = g.Save();
            g.TranslateTransform(BoundingRectangle.X, BoundingRectangle.Y);
            foreach (Node node in nodes)
            {
                node.Paint(g);
            }
            g.Restore(state);
        }
    }

    public static class Geometry
    {
        /// <summary>The points where the segment (p1, p2) crosses the border of the rectangle; returns
        /// how many there are.</summary>
        public static int GetLineIntersect(PointF p1, PointF p2, RectangleF rect, out PointF[] points)
        {
            List<PointF> found = new List<PointF>();
            PointF[] corners =
            {
                new PointF(rect.Left, rect.Top), new PointF(rect.Right, rect.Top),
                new PointF(rect.Right, rect.Bottom), new PointF(rect.Left, rect.Bottom),
            };
            for (int i = 0; i < 4; i++)
            {
                PointF crossing;
                if (SegmentsCross(p1, p2, corners[i], corners[(i + 1) % 4], out crossing) && !found.Contains(crossing))
                {
                    found.Add(crossing);
                }
            }
            points = found.ToArray();
            return points.Length;
        }

        private static bool SegmentsCross(PointF a1, PointF a2, PointF b1, PointF b2, out PointF crossing)
        {
            crossing = PointF.Empty;
            float d = (a2.X - a1.X) * (b2.Y - b1.Y) - (a2.Y - a1.Y) * (b2.X - b1.X);
            if (Math.Abs(d) < 1e-6f)
            {
                return false;
            }
            float t = ((b1.X - a1.X) * (b2.Y - b1.Y) - (b1.Y - a1.Y) * (b2.X - b1.X)) / d;
            float u = ((b1.X - a1.X) * (a2.Y - a1.Y) - (b1.Y - a1.Y) * (a2.X - a1.X)) / d;
            if (t < 0 || t > 1 || u < 0 || u > 1)
            {
                return false;
            }
            crossing = new PointF(a1.X + t * (a2.X - a1.X), a1.Y + t * (a2.Y - a1.Y));
            return true;
        }

        internal static float DistanceToSegment(PointF p, PointF a, PointF b)
        {
            float dx = b.X - a.X, dy = b.Y - a.Y;
            float length = dx * dx + dy * dy;
            float t = length == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / length));
            float x = a.X + t * dx - p.X, y = a.Y + t * dy - p.Y;
            return (float)Math.Sqrt(x * x + y * y);
        }
    }
}
