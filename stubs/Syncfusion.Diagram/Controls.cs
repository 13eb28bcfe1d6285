// Stand-in for Syncfusion.Windows.Forms.Diagram.Controls (part of an outside diagram library that no
// package registry serves): the diagram control that draws a model and hands the mouse and keys to its
// controller's tools, the palette button that drags a symbol onto a diagram, and the overview that shows
// the whole page and the part in view.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Diagram
{
    /// <summary>Symbols a palette offers.</summary>
    [Serializable]
    public class SymbolPalette : Group
    {
        protected override void Draw(Graphics g)
        {
        }
    }

    /// <summary>What a palette drag carries: copies of its symbols.</summary>
    public class DragDropData
    {
        public DragDropData(NodeCollection nodes)
        {
            Nodes = nodes;
        }

        public NodeCollection Nodes { get; private set; }
    }
}

namespace Syncfusion.Windows.Forms.Diagram.Controls
{
    public class Diagram : ScrollableControl, IViewer, ISupportInitialize
    {
        private Model model;
        private int updateLevel;

        public Diagram()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            BackColor = SystemColors.AppWorkspace;
            View = new View(this);
            Controller = new DiagramController(this);
            AutoScroll = true;
        }

        public Diagram(IContainer container)
            : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public DiagramController Controller { get; private set; }
        public View View { get; private set; }
        /// <summary>
        /// LayoutManager is only stored in this stub and nothing reads it, so assigning one
        /// arranges no nodes, whereas the library's diagram lays out its model with its layout
        /// manager.
        /// </summary>
        public object LayoutManager { get; set; }
        /// <summary>
        /// ShowRulers is only stored here: OnPaint never draws rulers, whereas the library's
        /// diagram shows rulers along its edges when this is set.
        /// </summary>
        public bool ShowRulers { get; set; }
        public bool SmartSizeBox { get; set; }
        public RectangleF ScrollVirtualBounds { get; set; }

        public new bool HScroll
        {
            get { return base.HScroll; }
            set { base.HScroll = value; }
        }

        public new bool VScroll
        {
            get { return base.VScroll; }
            set { base.VScroll = value; }
        }

        public Model Model
        {
            get { return model; }
            set
            {
                if (model != null)
                {
                    model.Changed -= OnModelChanged;
                }
                model = value;
                if (model != null)
                {
                    model.Changed += OnModelChanged;
                }
                UpdateScrollSize();
                Invalidate();
            }
        }

        public void BeginUpdate()
        {
            updateLevel++;
        }

        /// <summary>The designer's settings are applied without drawing until EndInit.</summary>
        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }

        public void EndUpdate()
        {
            if (updateLevel > 0 && --updateLevel == 0)
            {
                UpdateScrollSize();
                Invalidate();
            }
        }

        public void AlignLeft()
        {
            Align((node, first) => new SizeF(first.Left - node.Left, 0));
        }

        public void AlignRight()
        {
            Align((node, first) => new SizeF(first.Right - node.Right, 0));
        }

        public void AlignCenter()
        {
            Align((node, first) => new SizeF(first.Left + first.Width / 2 - node.Left - node.Width / 2, 0));
        }

        public void AlignTop()
        {
            Align((node, first) => new SizeF(0, first.Top - node.Top));
        }

        public void AlignBottom()
        {
            Align((node, first) => new SizeF(0, first.Bottom - node.Bottom));
        }

        public void AlignMiddle()
        {
            Align((node, first) => new SizeF(0, first.Top + first.Height / 2 - node.Top - node.Height / 2));
        }

        /// <summary>Spreads the selected nodes evenly from left to right.</summary>
        public void SpaceAcross()
        {
            Space(true);
        }

        /// <summary>Spreads the selected nodes evenly from top to bottom.</summary>
        public void SpaceDown()
        {
            Space(false);
        }

        /// <summary>Moves every selected node against the first one selected.</summary>
        private void Align(Func<RectangleF, RectangleF, SizeF> offset)
        {
            NodeCollection selection = Controller.SelectionList;
            if (selection.Count < 2)
            {
                return;
            }
            RectangleF first = selection.First.BoundingRectangle;
            foreach (Node node in selection.Skip(1).ToList())
            {
                SizeF move = offset(node.BoundingRectangle, first);
                node.Translate(move.Width, move.Height);
            }
        }

        private void Space(bool across)
        {
            Node[] nodes = Controller.SelectionList.OrderBy(n => across ? n.BoundingRectangle.Left : n.BoundingRectangle.Top).ToArray();
            if (nodes.Length < 3)
            {
                return;
            }
            float start = across ? nodes[0].BoundingRectangle.Left : nodes[0].BoundingRectangle.Top;
            float end = across ? nodes[nodes.Length - 1].BoundingRectangle.Right : nodes[nodes.Length - 1].BoundingRectangle.Bottom;
            float used = nodes.Sum(n => across ? n.BoundingRectangle.Width : n.BoundingRectangle.Height);
            float gap = (end - start - used) / (nodes.Length - 1);
            float position = start;
            foreach (Node node in nodes)
            {
                RectangleF r = node.BoundingRectangle;
                node.Translate(across ? position - r.Left : 0, across ? 0 : position - r.Top);
                position += (across ? r.Width : r.Height) + gap;
            }
        }

        private void OnModelChanged(object sender, EventArgs e)
        {
            if (updateLevel == 0)
            {
                Invalidate();
            }
        }

        private void UpdateScrollSize()
        {
            if (model != null)
            {
                float ratio = View.Magnification / 100f;
                AutoScrollMinSize = new Size((int)(model.DocumentSize.Width * ratio), (int)(model.DocumentSize.Height * ratio));
            }
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            float ratio = 100f / View.Magnification;
            View.Origin = new PointF(-AutoScrollPosition.X * ratio, -AutoScrollPosition.Y * ratio);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (model == null)
            {
                return;
            }
            Graphics g = e.Graphics;
            g.SmoothingMode = model.RenderingStyle.SmoothingMode == SmoothingMode.Invalid ? SmoothingMode.Default : model.RenderingStyle.SmoothingMode;
            float ratio = View.Magnification / 100f;
            g.ScaleTransform(ratio, ratio);
            g.TranslateTransform(-View.Origin.X, -View.Origin.Y);
            RectangleF page = new RectangleF(0, 0, model.DocumentSize.Width, model.DocumentSize.Height);
            using (Brush background = new SolidBrush(model.BackgroundStyle.Color))
            {
                g.FillRectangle(background, page);
            }
            if (View.Grid.Visible && View.Grid.HorizontalSpacing > 0 && View.Grid.VerticalSpacing > 0)
            {
                using (Pen pen = new Pen(View.Grid.Color, 1f / ratio))
                {
                    for (float x = 0; x <= page.Right; x += View.Grid.HorizontalSpacing)
                    {
                        if (View.Grid.GridStyle == GridStyle.Line)
                        {
                            g.DrawLine(pen, x, 0, x, page.Bottom);
                        }
                        else
                        {
                            for (float y = 0; y <= page.Bottom; y += View.Grid.VerticalSpacing)
                            {
                                g.DrawRectangle(pen, x, y, 0.5f, 0.5f);
                            }
                        }
                    }
                    if (View.Grid.GridStyle == GridStyle.Line)
                    {
                        for (float y = 0; y <= page.Bottom; y += View.Grid.VerticalSpacing)
                        {
                            g.DrawLine(pen, 0, y, page.Right, y);
                        }
                    }
                }
            }
            foreach (Node node in model.Nodes)
            {
                node.Paint(g);
            }
            using (Pen outline = new Pen(View.HandleOutlineColor, 1f / ratio) { DashStyle = DashStyle.Dash })
            {
                foreach (Node node in Controller.SelectionList)
                {
                    RectangleF r = node.AbsoluteBounds;
                    g.DrawRectangle(outline, r.X - 2, r.Y - 2, r.Width + 4, r.Height + 4);
                }
            }
            if (Controller.ActiveTool != null)
            {
                Controller.ActiveTool.Paint(g);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            if (Controller.ActiveTool == null)
            {
                // With no tool active, a press goes to the controller's default tool, the select tool.
                Controller.ActivateTool("SelectTool");
            }
            Controller.Route(tool => tool.ProcessMouseDown(e));
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            Controller.MouseLocation = View.ToModel(e.Location);
            Controller.Route(tool => tool.ProcessMouseMove(e));
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            Controller.Route(tool => tool.ProcessMouseUp(e));
            base.OnMouseUp(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            Controller.Route(tool => tool.ProcessKeyDown(e));
            base.OnKeyDown(e);
        }

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            if (drgevent.Data.GetDataPresent(typeof(DragDropData)))
            {
                drgevent.Effect = DragDropEffects.Copy;
            }
            base.OnDragEnter(drgevent);
        }

        /// <summary>Puts copies of the dragged symbols into the model, centred on the drop point, before the
        /// DragDrop handlers run.</summary>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            DragDropData data = drgevent.Data.GetData(typeof(DragDropData)) as DragDropData;
            if (data != null && model != null)
            {
                PointF drop = View.ToModel(PointToClient(new Point(drgevent.X, drgevent.Y)));
                foreach (Node symbol in data.Nodes)
                {
                    Node copy = symbol.Copy();
                    copy.PinPoint = drop;
                    model.AppendChild(copy);
                }
            }
            base.OnDragDrop(drgevent);
        }
    }

    /// <summary>A palette button: dragging it drops a copy of its palette's symbols on a diagram.</summary>
    public class PaletteGroupView : Control
    {
        private Point pressed = Point.Empty;
        private BorderStyle borderStyle;

        public PaletteGroupView()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public PaletteGroupView(IContainer container)
            : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public SymbolPalette Palette { get; private set; }
        public bool FlatLook { get; set; }
        public int ImageSpacing { get; set; }
        public int ItemXSpacing { get; set; }
        public int ItemYSpacing { get; set; }
        public int TextSpacing { get; set; }

        public BorderStyle BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                Invalidate();
            }
        }

        public void LoadPalette(SymbolPalette palette)
        {
            Palette = palette;
        }

        /// <summary>
        /// Only a border is painted in this stub: the palette's symbols, their images and their
        /// names are never drawn, so the spacing properties have no effect and FlatLook only picks
        /// the border colour, unlike the library's palette view, which lists the symbols it loaded.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (borderStyle != BorderStyle.None)
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, FlatLook ? SystemColors.ControlDark : SystemColors.ControlDarkDark, ButtonBorderStyle.Solid);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            pressed = e.Button == MouseButtons.Left ? e.Location : Point.Empty;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (pressed != Point.Empty && e.Button == MouseButtons.Left && Palette != null
                && (Math.Abs(e.X - pressed.X) > SystemInformation.DragSize.Width || Math.Abs(e.Y - pressed.Y) > SystemInformation.DragSize.Height))
            {
                pressed = Point.Empty;
                NodeCollection symbols = new NodeCollection();
                foreach (Node node in Palette.Nodes)
                {
                    symbols.Add(node.Copy());
                }
                DoDragDrop(new DragDropData(symbols), DragDropEffects.Copy);
            }
        }
    }

    /// <summary>The whole page of a diagram, small, with the part in view framed; a click there scrolls the
    /// diagram to it.</summary>
    public class OverviewControl : Control
    {
        private Diagram diagram;

        public OverviewControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public OverviewControl(IContainer container)
            : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public Diagram Diagram
        {
            get { return diagram; }
            set
            {
                if (diagram != null)
                {
                    diagram.Paint -= OnDiagramPaint;
                }
                diagram = value;
                if (diagram != null)
                {
                    diagram.Paint += OnDiagramPaint;
                }
                Invalidate();
            }
        }

        /// <summary>The part of the page in view, in this control's pixels.</summary>
        public System.Drawing.Rectangle ViewportBounds
        {
            get
            {
                if (diagram == null || diagram.Model == null)
                {
                    return System.Drawing.Rectangle.Empty;
                }
                float scale = Scale();
                float ratio = 100f / diagram.View.Magnification;
                return System.Drawing.Rectangle.Round(new RectangleF(diagram.View.Origin.X * scale, diagram.View.Origin.Y * scale,
                    diagram.ClientSize.Width * ratio * scale, diagram.ClientSize.Height * ratio * scale));
            }
        }

        private new float Scale()
        {
            PageSize page = diagram.Model.DocumentSize;
            return Math.Min(Width / Math.Max(1f, page.Width), Height / Math.Max(1f, page.Height));
        }

        private void OnDiagramPaint(object sender, PaintEventArgs e)
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (diagram == null || diagram.Model == null)
            {
                return;
            }
            float scale = Scale();
            GraphicsState state = e.Graphics.Save();
            e.Graphics.ScaleTransform(scale, scale);
            using (Brush background = new SolidBrush(diagram.Model.BackgroundStyle.Color))
            {
                e.Graphics.FillRectangle(background, 0, 0, diagram.Model.DocumentSize.Width, diagram.Model.DocumentSize.Height);
            }
            foreach (Node node in diagram.Model.Nodes)
            {
                node.Paint(e.Graphics);
            }
            e.Graphics.Restore(state);
            using (Pen pen = new Pen(ForeColor, 2f))
            {
                e.Graphics.DrawRectangle(pen, ViewportBounds);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (diagram != null && diagram.Model != null)
            {
                float scale = Scale();
                System.Drawing.Rectangle view = ViewportBounds;
                PointF origin = new PointF((e.X - view.Width / 2) / scale, (e.Y - view.Height / 2) / scale);
                float ratio = diagram.View.Magnification / 100f;
                diagram.AutoScrollPosition = new Point((int)Math.Max(0, origin.X * ratio), (int)Math.Max(0, origin.Y * ratio));
                diagram.View.Origin = new PointF(-diagram.AutoScrollPosition.X / ratio, -diagram.AutoScrollPosition.Y / ratio);
                Invalidate();
            }
        }
    }
}
