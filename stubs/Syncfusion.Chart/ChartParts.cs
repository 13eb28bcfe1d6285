// Stand-in for Syncfusion.Windows.Forms.Chart (part of an outside charting library that no package
// registry serves): the chart control, its area, legend, title, hit regions, cursors, zoom commands and
// the axis scroll bar.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Chart.Scrolling;

namespace Syncfusion.Windows.Forms.Chart
{
    /// <summary>
    /// Imitates a Windows Forms charting control: ChartControl holds the series and axes, paints
    /// the plot area, axes, title, legend and cursor lines itself, and turns a left-button drag in
    /// the plot area into a zoom of the primary axes. Each Draw first fits every axis to the values
    /// of the series bound to it. It then works out ChartArea.Bounds from the title height, the
    /// visible vertical axes and the legend width, and only when those bounds change does it move
    /// each axis and call RaiseDimensionsChanged. A click goes through ChartRegions.HitTest to
    /// FindSeriesAt, which picks the last visible series whose line passes within 4 pixels of the
    /// point. Tool bar items that have a Run action and the zoom commands call back into the
    /// control, and ChartScrollBar.Follow maps an axis's zoom factor and position onto a scroll
    /// range of about 100 divided by the factor.
    /// </summary>
    public class ChartRegion
    {
        public ChartRegion(ChartRegionType type, int seriesIndex)
        {
            Type = type;
            SeriesIndex = seriesIndex;
        }

        public ChartRegionType Type { get; private set; }
        public int SeriesIndex { get; private set; }
    }

    /// <summary>Finds what lies under a point of the chart: a series' line in the area, or nothing.</summary>
    public class ChartRegionCollection
    {
        private readonly ChartControl owner;

        internal ChartRegionCollection(ChartControl owner)
        {
            this.owner = owner;
        }

        public ChartRegion HitTest(Point point)
        {
            Rectangle area = owner.ChartArea.Bounds;
            int seriesIndex = area.Contains(point) ? owner.FindSeriesAt(point) : -1;
            return seriesIndex < 0 ? null : new ChartRegion(ChartRegionType.ChartArea, seriesIndex);
        }
    }

    public class ChartRegionMouseEventArgs : MouseEventArgs
    {
        public ChartRegionMouseEventArgs(ChartRegion region, MouseEventArgs e)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            Region = region;
        }

        public ChartRegion Region { get; private set; }
    }

    public delegate void ChartRegionMouseEventHandler(object sender, ChartRegionMouseEventArgs e);

    /// <summary>Lets a handler replace the text of an axis label.</summary>
    public class ChartFormatAxisLabelEventArgs : EventArgs
    {
        public ChartFormatAxisLabelEventArgs(ChartAxis axis, double value, string label)
        {
            Axis = axis;
            Value = value;
            Label = label;
        }

        public ChartAxis Axis { get; private set; }
        public double Value { get; private set; }
        public string Label { get; set; }
        public bool Handled { get; set; }

        public ChartOrientation AxisOrientation
        {
            get { return Axis.Orientation; }
        }
    }

    public delegate void ChartFormatAxisLabelEventHandler(object sender, ChartFormatAxisLabelEventArgs e);

    /// <summary>A cross-hair that follows a series at the mouse position.</summary>
    public class ChartInteractiveCursor
    {
        public ChartInteractiveCursor(ChartSeries series, Color color)
        {
            Series = series;
            Color = color;
        }

        public ChartSeries Series { get; private set; }
        public Color Color { get; set; }
        public double XValue { get; set; }
        public double YValue { get; set; }

        /// <summary>A cursor that moves horizontally is a vertical line at XValue; otherwise a horizontal
        /// line at YValue.</summary>
        public void HorizontalMove(bool horizontal)
        {
            MovesHorizontally = horizontal;
        }

        internal bool MovesHorizontally { get; private set; }
    }

    public class ChartAreaCursorCollection : IEnumerable
    {
        private readonly List<ChartInteractiveCursor> cursors = new List<ChartInteractiveCursor>();
        private readonly ChartControl owner;

        internal ChartAreaCursorCollection(ChartControl owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return cursors.Count; }
        }

        public void Add(ChartInteractiveCursor cursor)
        {
            cursors.Add(cursor);
            owner.Redraw();
        }

        public void Remove(ChartInteractiveCursor cursor)
        {
            cursors.Remove(cursor);
            owner.Redraw();
        }

        public IEnumerator GetEnumerator()
        {
            return cursors.ToList().GetEnumerator();
        }

        internal List<ChartInteractiveCursor> Items
        {
            get { return cursors; }
        }
    }

    /// <summary>The plotting rectangle of a chart, and the conversions between values and pixels.</summary>
    public class ChartArea
    {
        private readonly ChartControl owner;

        internal ChartArea(ChartControl owner)
        {
            this.owner = owner;
            InteractiveCursors = new ChartAreaCursorCollection(owner);
        }

        public Rectangle Bounds { get; internal set; }

        public Rectangle RenderBounds
        {
            get { return Bounds; }
        }

        public bool AutoScale { get; set; }
        public BrushInfo BackInterior { get; set; }
        public ChartAreaCursorCollection InteractiveCursors { get; private set; }

        public ChartPoint GetValueByPoint(Point point)
        {
            return new ChartPoint(owner.PrimaryXAxis.GetRealValue(point), owner.PrimaryYAxis.GetRealValue(point));
        }

        public Point GetPointByValue(ChartPoint value)
        {
            return new Point((int)owner.PrimaryXAxis.ToPixel(value.X, Bounds), (int)owner.PrimaryYAxis.ToPixel(value.YValues[0], Bounds));
        }
    }

    public class ChartLegend
    {
        public ChartLegend()
        {
            Visible = true;
            ItemsSize = new Size(10, 10);
            Spacing = 4;
            RepresentationType = ChartLegendRepresentationType.Rectangle;
            Font = new Font(FontFamily.GenericSansSerif, 8f);
        }

        public BrushInfo BackInterior { get; set; }
        public Font Font { get; set; }
        public Size ItemsSize { get; set; }
        public Point Location { get; set; }
        public ChartLegendRepresentationType RepresentationType { get; set; }
        public int Spacing { get; set; }
        public bool TabStop { get; set; }
        public bool Visible { get; set; }
    }

    public class ChartTitle
    {
        public ChartTitle()
        {
            Text = string.Empty;
            Font = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold);
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public Font Font { get; set; }
    }

    /// <summary>An entry of the chart's tool bar.</summary>
    public abstract class ChartToolBarItem
    {
        internal abstract string Caption { get; }

        internal virtual void Run(ChartControl chart)
        {
        }
    }

    public class ChartToolBarSaveItem : ChartToolBarItem
    {
        internal override string Caption { get { return "Save"; } }

        internal override void Run(ChartControl chart)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "PNG|*.png" })
            {
                if (dialog.ShowDialog(chart) == DialogResult.OK)
                {
                    chart.SaveImage(dialog.FileName);
                }
            }
        }
    }

    public class ChartToolBarCopyItem : ChartToolBarItem
    {
        internal override string Caption { get { return "Copy"; } }

        internal override void Run(ChartControl chart)
        {
            Clipboard.SetImage(chart.SaveImage());
        }
    }

    public class ChartToolBarPrintItem : ChartToolBarItem
    {
        internal override string Caption { get { return "Print"; } }

        internal override void Run(ChartControl chart)
        {
            using (System.Drawing.Printing.PrintDocument document = chart.CreatePrintDocument())
            using (PrintDialog dialog = new PrintDialog { Document = document })
            {
                if (dialog.ShowDialog(chart) == DialogResult.OK)
                {
                    document.Print();
                }
            }
        }
    }

    public class ChartToolBarPrintPreviewItem : ChartToolBarItem
    {
        internal override string Caption { get { return "Preview"; } }

        internal override void Run(ChartControl chart)
        {
            using (System.Drawing.Printing.PrintDocument document = chart.CreatePrintDocument())
            using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = document })
            {
                dialog.ShowDialog(chart);
            }
        }
    }

    public class ChartToolBarSplitter : ChartToolBarItem
    {
        internal override string Caption { get { return "|"; } }
    }

    public class ChartToolBarPaletteItem : ChartToolBarItem
    {
        internal override string Caption { get { return "Palette"; } }
    }

    public class ChartToolBarStyleItem : ChartToolBarItem
    {
        internal override string Caption { get { return "Style"; } }
    }

    public class ChartToolBarTypeItem : ChartToolBarItem
    {
        internal override string Caption { get { return "Type"; } }
    }

    public class ChartToolBarSeries3DItem : ChartToolBarItem
    {
        internal override string Caption { get { return "3D"; } }
    }

    public class ChartToolBarShowLegendItem : ChartToolBarItem
    {
        internal override string Caption { get { return "Legend"; } }

        internal override void Run(ChartControl chart)
        {
            chart.Legend.Visible = !chart.Legend.Visible;
            chart.Redraw();
        }
    }

    /// <summary>The chart's tool bar: shown above the chart when Show is set.</summary>
    public class ChartToolBar
    {
        private readonly ChartControl owner;
        private ToolStrip strip;
        private bool show;

        internal ChartToolBar(ChartControl owner)
        {
            this.owner = owner;
            Items = new List<ChartToolBarItem>();
        }

        public List<ChartToolBarItem> Items { get; private set; }

        public bool Show
        {
            get { return show; }
            set
            {
                show = value;
                if (strip != null)
                {
                    owner.Controls.Remove(strip);
                    strip.Dispose();
                    strip = null;
                }
                if (show)
                {
                    strip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
                    foreach (ChartToolBarItem item in Items)
                    {
                        ChartToolBarItem current = item;
                        if (item is ChartToolBarSplitter)
                        {
                            strip.Items.Add(new ToolStripSeparator());
                        }
                        else
                        {
                            strip.Items.Add(item.Caption, null, delegate { current.Run(owner); });
                        }
                    }
                    owner.Controls.Add(strip);
                }
            }
        }
    }

    /// <summary>A zoom command run on a chart.</summary>
    public class ChartCommand
    {
        private readonly Action<ChartControl> action;

        internal ChartCommand(Action<ChartControl> action)
        {
            this.action = action;
        }

        public void Execute(ChartControl chart, object parameter)
        {
            if (chart != null)
            {
                action(chart);
            }
        }
    }

    public static class ChartCommands
    {
        public static readonly ChartCommand ZoomIn = new ChartCommand(chart => chart.ZoomBy(0.5));
        public static readonly ChartCommand ZoomOut = new ChartCommand(chart => chart.ZoomBy(2));
        public static readonly ChartCommand ResetZooming = new ChartCommand(chart => chart.ZoomBy(double.MaxValue));
    }

    public class ChartControl : Control
    {
        private readonly ChartSeriesCollection series;
        private readonly ChartAxesCollection axes;
        private Point zoomStart = Point.Empty;
        private int updateLevel;
        private Rectangle zoomRectangle = Rectangle.Empty;

        public event ChartRegionMouseEventHandler ChartRegionClick;
        public event ChartFormatAxisLabelEventHandler ChartFormatAxisLabel;

        public ChartControl()
            : this(true)
        {
        }

        /// <summary>The flag is taken by the callers' constructors; the chart starts empty either way.</summary>
        public ChartControl(bool addRandomSeries)
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            series = new ChartSeriesCollection(this);
            axes = new ChartAxesCollection(this);
            Model = new ChartControlModel(series);
            PrimaryXAxis = new ChartAxis(ChartOrientation.Horizontal);
            PrimaryYAxis = new ChartAxis(ChartOrientation.Vertical);
            axes.Add(PrimaryXAxis);
            axes.Add(PrimaryYAxis);
            ChartArea = new ChartArea(this);
            ChartRegions = new ChartRegionCollection(this);
            Legend = new ChartLegend();
            Title = new ChartTitle();
            ChartInterior = new BrushInfo(Color.White);
            BackInterior = new BrushInfo(SystemColors.Control);
            ShowToolTips = true;
            ScrollPrecision = 100;
            MinZoomFactorX = 0.001;
            BackColor = Color.White;
            ToolBar = new ChartToolBar(this);
            CalcRegions = true;
        }

        public ChartToolBar ToolBar { get; private set; }

        /// <summary>Whether mouse clicks are matched to series.</summary>
        public bool CalcRegions { get; set; }

        /// <summary>Holds the drawing back until the matching EndUpdate.</summary>
        public void BeginUpdate()
        {
            updateLevel++;
        }

        public void EndUpdate()
        {
            if (updateLevel > 0 && --updateLevel == 0)
            {
                Invalidate();
            }
        }

        /// <summary>A picture of the chart as it is drawn now.</summary>
        public Bitmap SaveImage()
        {
            Bitmap image = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            using (Graphics g = Graphics.FromImage(image))
            {
                Draw(g);
            }
            return image;
        }

        public void SaveImage(string fileName)
        {
            using (Bitmap image = SaveImage())
            {
                image.Save(fileName, string.Equals(System.IO.Path.GetExtension(fileName), ".jpg", StringComparison.OrdinalIgnoreCase)
                    ? System.Drawing.Imaging.ImageFormat.Jpeg : System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        internal System.Drawing.Printing.PrintDocument CreatePrintDocument()
        {
            System.Drawing.Printing.PrintDocument document = new System.Drawing.Printing.PrintDocument();
            document.PrintPage += delegate(object sender, System.Drawing.Printing.PrintPageEventArgs e)
            {
                using (Bitmap image = SaveImage())
                {
                    e.Graphics.DrawImage(image, e.MarginBounds.Location);
                }
            };
            return document;
        }

        public ChartSeriesCollection Series
        {
            get { return series; }
        }

        public ChartControlModel Model { get; private set; }
        public ChartAxesCollection Axes
        {
            get { return axes; }
        }

        public ChartAxis PrimaryXAxis { get; private set; }
        public ChartAxis PrimaryYAxis { get; private set; }
        public ChartArea ChartArea { get; private set; }
        public ChartRegionCollection ChartRegions { get; private set; }
        public ChartLegend Legend { get; private set; }
        public ChartTitle Title { get; private set; }
        public BrushInfo ChartInterior { get; set; }
        public BrushInfo BackInterior { get; set; }
        public BrushInfo ShadowColor { get; set; }
        public bool ImprovePerformance { get; set; }
        public bool NeedPerformance { get; set; }
        public bool DropSeriesPoints { get; set; }
        public bool ShowToolTips { get; set; }
        public bool AddRandomSeries { get; set; }
        public bool DisplayChartContextMenu { get; set; }
        public bool DisplaySeriesContextMenu { get; set; }
        public int ElementsSpacing { get; set; }
        public double MinZoomFactorX { get; set; }
        public bool EnableXZooming { get; set; }
        public bool EnableYZooming { get; set; }
        public int ScrollPrecision { get; set; }

        /// <summary>True while the mouse draws a zoom rectangle.</summary>
        public bool InZoomTransaction
        {
            get { return zoomStart != Point.Empty; }
        }

        internal void Redraw()
        {
            if (updateLevel == 0)
            {
                Invalidate();
            }
        }

        internal void OnSeriesChanged(object sender, EventArgs e)
        {
            Redraw();
        }

        /// <summary>Multiplies the shown part of both primary axes by factor (MaxValue shows everything).</summary>
        internal void ZoomBy(double factor)
        {
            foreach (ChartAxis axis in new[] { PrimaryXAxis, PrimaryYAxis })
            {
                double center = axis.ZoomPosition + axis.ZoomFactor / 2;
                double minimum = axis == PrimaryXAxis ? MinZoomFactorX : 1e-6;
                double newFactor = factor == double.MaxValue ? 1 : Math.Max(minimum, Math.Min(1, axis.ZoomFactor * factor));
                axis.ZoomFactor = newFactor;
                axis.ZoomPosition = center - newFactor / 2;
            }
        }

        /// <summary>The index of the series whose line passes near the point, else -1.</summary>
        internal int FindSeriesAt(Point point)
        {
            for (int s = series.Count - 1; s >= 0; s--)
            {
                ChartSeries item = series[s];
                if (!item.Visible)
                {
                    continue;
                }
                PointF[] pixels = Pixels(item);
                for (int i = 0; i + 1 < pixels.Length; i++)
                {
                    if (Distance(point, pixels[i], pixels[i + 1]) <= 4)
                    {
                        return s;
                    }
                }
            }
            return -1;
        }

        private static double Distance(Point p, PointF a, PointF b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y;
            double length = dx * dx + dy * dy;
            double t = length == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / length));
            double x = a.X + t * dx - p.X, y = a.Y + t * dy - p.Y;
            return Math.Sqrt(x * x + y * y);
        }

        private PointF[] Pixels(ChartSeries item)
        {
            ChartAxis xAxis = item.XAxis ?? PrimaryXAxis;
            ChartAxis yAxis = item.YAxis ?? PrimaryYAxis;
            Rectangle area = ChartArea.Bounds;
            PointF[] pixels = new PointF[item.PointCount];
            for (int i = 0; i < pixels.Length; i++)
            {
                PointF value = item.GetValue(i);
                pixels[i] = new PointF(xAxis.ToPixel(value.X, area), yAxis.ToPixel(value.Y, area));
            }
            return pixels;
        }

        private string LabelOf(ChartAxis axis, double value)
        {
            string label = Math.Round(value, Math.Max(0, Math.Min(15, axis.RoundingPlaces))).ToString();
            if (ChartFormatAxisLabel != null)
            {
                ChartFormatAxisLabelEventArgs args = new ChartFormatAxisLabelEventArgs(axis, value, label);
                ChartFormatAxisLabel(this, args);
                label = args.Label;
            }
            return label;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics);
        }

        private void Draw(Graphics g)
        {
            if (BackInterior != null)
            {
                BackInterior.Fill(g, ClientRectangle);
            }
            foreach (ChartAxis axis in axes.Items)
            {
                axis.Owner = this;
                axis.Fit(series.Items.Where(s => (s.XAxis ?? PrimaryXAxis) == axis || (s.YAxis ?? PrimaryYAxis) == axis)
                    .SelectMany(s => Enumerable.Range(0, s.PointCount).Select(i => (s.XAxis ?? PrimaryXAxis) == axis ? (double)s.GetValue(i).X : s.GetValue(i).Y)));
            }
            List<ChartAxis> vertical = axes.Items.Where(a => a.Orientation == ChartOrientation.Vertical && a.IsVisible).ToList();
            int titleHeight = (string.IsNullOrEmpty(Title.Text) ? 4 : (int)g.MeasureString(Title.Text, Title.Font).Height + 4) + (ToolBar.Show ? 25 : 0);
            int legendWidth = Legend.Visible && series.Items.Any(s => s.LegendItem.Visible) ? 110 : 0;
            Rectangle area = new Rectangle(8 + 48 * vertical.Count + (int)PrimaryYAxis.Dimension, titleHeight, 0, 0);
            area.Width = Math.Max(10, Width - area.X - 12 - legendWidth);
            area.Height = Math.Max(10, Height - area.Y - (PrimaryXAxis.IsVisible ? 36 : 8) - (int)PrimaryXAxis.Dimension);
            if (ChartArea.Bounds != area)
            {
                ChartArea.Bounds = area;
                foreach (ChartAxis axis in axes.Items)
                {
                    axis.Rect = axis.Orientation == ChartOrientation.Horizontal ? new RectangleF(area.X, area.Bottom, area.Width, 1) : new RectangleF(area.X, area.Y, 1, area.Height);
                    axis.Location = axis.Rect.Location;
                    axis.RaiseDimensionsChanged();
                }
            }
            if (!string.IsNullOrEmpty(Title.Text))
            {
                TextRenderer.DrawText(g, Title.Text, Title.Font, new Rectangle(0, 2, Width, titleHeight), ForeColor, TextFormatFlags.HorizontalCenter);
            }
            (ChartInterior ?? new BrushInfo(Color.White)).Fill(g, area);
            if (ChartArea.BackInterior != null)
            {
                ChartArea.BackInterior.Fill(g, area);
            }
            DrawHorizontalAxis(g, PrimaryXAxis, area);
            for (int i = 0; i < vertical.Count; i++)
            {
                DrawVerticalAxis(g, vertical[i], area, area.X - 48 * i);
            }
            Region clip = g.Clip;
            g.SetClip(area);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (ChartSeries item in series.Items.Where(s => s.Visible))
            {
                PointF[] pixels = Pixels(item);
                Color color = item.Style.Interior != null ? item.Style.Interior.BackColor : item.Style.Border.ForeColor;
                using (Pen pen = new Pen(color, item.Style.Border.Width) { DashStyle = item.Style.Border.DashStyle })
                {
                    if (pixels.Length > 1 && item.Type != ChartSeriesType.Scatter)
                    {
                        g.DrawLines(pen, pixels);
                    }
                    else
                    {
                        foreach (PointF p in pixels)
                        {
                            g.DrawEllipse(pen, p.X - 2, p.Y - 2, 4, 4);
                        }
                    }
                }
            }
            foreach (ChartInteractiveCursor cursor in ChartArea.InteractiveCursors.Items)
            {
                using (Pen pen = new Pen(cursor.Color))
                {
                    ChartAxis xAxis = cursor.Series.XAxis ?? PrimaryXAxis;
                    ChartAxis yAxis = cursor.Series.YAxis ?? PrimaryYAxis;
                    if (cursor.MovesHorizontally)
                    {
                        float x = xAxis.ToPixel(cursor.XValue, area);
                        g.DrawLine(pen, x, area.Top, x, area.Bottom);
                    }
                    else
                    {
                        float y = yAxis.ToPixel(cursor.YValue, area);
                        g.DrawLine(pen, area.Left, y, area.Right, y);
                    }
                }
            }
            g.Clip = clip;
            if (!zoomRectangle.IsEmpty)
            {
                ControlPaint.DrawFocusRectangle(g, zoomRectangle);
            }
            if (legendWidth > 0)
            {
                DrawLegend(g, new Rectangle(area.Right + 6, area.Top, legendWidth - 6, area.Height));
            }
        }

        private void DrawHorizontalAxis(Graphics g, ChartAxis axis, Rectangle area)
        {
            MinMaxInfo shown = axis.ZoomedRange;
            double step = axis.NiceInterval(shown.Delta);
            using (Pen grid = axis.GridLineType.CreatePen())
            using (Pen line = axis.LineType.CreatePen())
            using (Brush text = new SolidBrush(axis.ForeColor))
            {
                for (double v = Math.Ceiling(shown.Min / step) * step; v <= shown.Max + step / 1000; v += step)
                {
                    float x = axis.ToPixel(v, area);
                    if (axis.DrawGrid)
                    {
                        g.DrawLine(grid, x, area.Top, x, area.Bottom);
                    }
                    if (axis.IsVisible)
                    {
                        string label = LabelOf(axis, v);
                        SizeF size = g.MeasureString(label, axis.Font);
                        g.DrawString(label, axis.Font, text, x - size.Width / 2, area.Bottom + 3);
                    }
                }
                if (axis.IsVisible)
                {
                    g.DrawLine(line, area.Left, area.Bottom, area.Right, area.Bottom);
                    if (!string.IsNullOrEmpty(axis.Title))
                    {
                        TextRenderer.DrawText(g, axis.Title, axis.Font, new Rectangle(area.Left, area.Bottom + 18, area.Width, 16), axis.TitleColor, TextFormatFlags.HorizontalCenter);
                    }
                }
            }
        }

        private void DrawVerticalAxis(Graphics g, ChartAxis axis, Rectangle area, int x)
        {
            MinMaxInfo shown = axis.ZoomedRange;
            double step = axis.NiceInterval(shown.Delta);
            using (Pen grid = axis.GridLineType.CreatePen())
            using (Pen line = axis.LineType.CreatePen())
            using (Brush text = new SolidBrush(axis.ForeColor))
            {
                for (double v = Math.Ceiling(shown.Min / step) * step; v <= shown.Max + step / 1000; v += step)
                {
                    float y = axis.ToPixel(v, area);
                    if (axis.DrawGrid && axis == PrimaryYAxis)
                    {
                        g.DrawLine(grid, area.Left, y, area.Right, y);
                    }
                    string label = LabelOf(axis, v);
                    SizeF size = g.MeasureString(label, axis.Font);
                    g.DrawString(label, axis.Font, text, x - size.Width - 2, y - size.Height / 2);
                }
                g.DrawLine(line, x, area.Top, x, area.Bottom);
                if (!string.IsNullOrEmpty(axis.Title))
                {
                    TextRenderer.DrawText(g, axis.Title, axis.Font, new Point(x - 46, Math.Max(0, area.Top - 14)), axis.TitleColor);
                }
            }
        }

        private void DrawLegend(Graphics g, Rectangle bounds)
        {
            if (Legend.BackInterior != null)
            {
                Legend.BackInterior.Fill(g, bounds);
            }
            int y = bounds.Top + Legend.Spacing;
            foreach (ChartSeries item in series.Items.Where(s => s.LegendItem.Visible))
            {
                Color color = item.Style.Interior != null ? item.Style.Interior.BackColor : item.Style.Border.ForeColor;
                int textX = bounds.Left + 4;
                if (Legend.RepresentationType != ChartLegendRepresentationType.TextOnly && Legend.RepresentationType != ChartLegendRepresentationType.None)
                {
                    using (Brush brush = new SolidBrush(color))
                    {
                        g.FillRectangle(brush, textX, y, Legend.ItemsSize.Width, Legend.ItemsSize.Height);
                    }
                    textX += Legend.ItemsSize.Width + 4;
                }
                TextRenderer.DrawText(g, item.Text ?? item.Name, Legend.Font, new Point(textX, y), Legend.RepresentationType == ChartLegendRepresentationType.TextOnly ? color : ForeColor);
                y += Math.Max(Legend.ItemsSize.Height, Legend.Font.Height) + Legend.Spacing;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && (EnableXZooming || EnableYZooming) && ChartArea.Bounds.Contains(e.Location))
            {
                zoomStart = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (InZoomTransaction)
            {
                zoomRectangle = Rectangle.FromLTRB(Math.Min(zoomStart.X, e.X), Math.Min(zoomStart.Y, e.Y), Math.Max(zoomStart.X, e.X), Math.Max(zoomStart.Y, e.Y));
                Invalidate();
            }
            else if (e.Button == MouseButtons.Left && ChartArea.Bounds.Contains(e.Location) && ChartArea.InteractiveCursors.Count > 0)
            {
                MoveCursors(e.Location);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (InZoomTransaction)
            {
                Rectangle area = ChartArea.Bounds;
                Rectangle zoom = Rectangle.Intersect(zoomRectangle, area);
                zoomStart = Point.Empty;
                zoomRectangle = Rectangle.Empty;
                if (zoom.Width > 4 && zoom.Height > 4)
                {
                    if (EnableXZooming)
                    {
                        ZoomAxis(PrimaryXAxis, (double)(zoom.Left - area.Left) / area.Width, (double)zoom.Width / area.Width, MinZoomFactorX);
                    }
                    if (EnableYZooming)
                    {
                        ZoomAxis(PrimaryYAxis, (double)(area.Bottom - zoom.Bottom) / area.Height, (double)zoom.Height / area.Height, 1e-6);
                    }
                }
                Invalidate();
            }
        }

        /// <summary>Puts each cursor on the point of its series nearest to the mouse along X.</summary>
        private void MoveCursors(Point location)
        {
            foreach (ChartInteractiveCursor cursor in ChartArea.InteractiveCursors.Items)
            {
                ChartAxis xAxis = cursor.Series.XAxis ?? PrimaryXAxis;
                double x = xAxis.GetRealValue(location);
                int best = -1;
                for (int i = 0; i < cursor.Series.PointCount; i++)
                {
                    if (best < 0 || Math.Abs(cursor.Series.GetValue(i).X - x) < Math.Abs(cursor.Series.GetValue(best).X - x))
                    {
                        best = i;
                    }
                }
                if (best >= 0)
                {
                    PointF value = cursor.Series.GetValue(best);
                    cursor.XValue = value.X;
                    cursor.YValue = value.Y;
                }
            }
            Invalidate();
        }

        private static void ZoomAxis(ChartAxis axis, double start, double part, double minimum)
        {
            double position = axis.ZoomPosition + start * axis.ZoomFactor;
            axis.ZoomFactor = Math.Max(minimum, part * axis.ZoomFactor);
            axis.ZoomPosition = position;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (ChartRegionClick != null && CalcRegions)
            {
                ChartRegionClick(this, new ChartRegionMouseEventArgs(ChartRegions.HitTest(e.Location), e));
            }
        }
    }
}

namespace Syncfusion.Windows.Forms.Chart.Scrolling
{
    using Syncfusion.Windows.Forms.Chart;

    public class ChartScrollBarValueChangedEventArgs : EventArgs
    {
        public ChartScrollBarValueChangedEventArgs(int value)
        {
            Value = value;
        }

        public int Value { get; private set; }
    }

    public class ChartScrollBarZoomButtonClickedEventArgs : EventArgs
    {
    }

    public delegate void ChartScrollBarValueChangedEventHandler(object sender, ChartScrollBarValueChangedEventArgs args);
    public delegate void ChartScrollBarZoomButtonClickedEventHandler(object sender, ChartScrollBarZoomButtonClickedEventArgs args);

    /// <summary>A scroll bar with a zoom-out button in front of it, for one axis of a chart.</summary>
    public class ChartScrollBar : Control
    {
        protected Button m_zoomButton;
        protected ScrollBar m_scrollBar;

        public event ChartScrollBarValueChangedEventHandler ValueChanged;
        public event ChartScrollBarZoomButtonClickedEventHandler ZoomButtonClicked;

        public ChartScrollBar()
        {
            m_zoomButton = new Button { Text = "-", Width = 18 };
            m_scrollBar = CreateScrollBar();
            m_scrollBar.Maximum = 100;
            m_scrollBar.LargeChange = 100;
            m_zoomButton.Click += delegate { if (ZoomButtonClicked != null) ZoomButtonClicked(this, new ChartScrollBarZoomButtonClickedEventArgs()); };
            m_scrollBar.ValueChanged += delegate { if (ValueChanged != null) ValueChanged(this, new ChartScrollBarValueChangedEventArgs(m_scrollBar.Value)); };
            Controls.Add(m_scrollBar);
            Controls.Add(m_zoomButton);
            Height = 17;
        }

        public int Minimum
        {
            get { return m_scrollBar.Minimum; }
            set { m_scrollBar.Minimum = value; }
        }

        public int Maximum
        {
            get { return m_scrollBar.Maximum; }
            set { m_scrollBar.Maximum = value; }
        }

        public int LargeChange
        {
            get { return m_scrollBar.LargeChange; }
            set { m_scrollBar.LargeChange = value; }
        }

        public int SmallChange
        {
            get { return m_scrollBar.SmallChange; }
            set { m_scrollBar.SmallChange = value; }
        }

        public int Value
        {
            get { return m_scrollBar.Value; }
            set { m_scrollBar.Value = Math.Max(m_scrollBar.Minimum, Math.Min(m_scrollBar.Maximum, value)); }
        }

        public ChartAxis ChartAxis { get; set; }
        public ChartArea ChartArea { get; set; }

        public int Dimension
        {
            get { return Height; }
        }

        protected bool ShouldPosition
        {
            get { return ChartAxis != null && ChartArea != null; }
        }

        protected virtual ScrollBar CreateScrollBar()
        {
            return new HScrollBar();
        }

        protected virtual void OnLayout()
        {
            m_zoomButton.Bounds = new Rectangle(0, 0, m_zoomButton.Width, Height);
            m_scrollBar.Bounds = new Rectangle(m_zoomButton.Right, 0, Math.Max(0, Width - m_zoomButton.Width), Height);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (m_scrollBar != null)
            {
                OnLayout();
            }
        }

        public virtual void ResetScrollBar()
        {
        }

        protected void SetPosition(Rectangle bounds)
        {
            Bounds = bounds;
        }

        /// <summary>Keeps the bar in step with the zoom of its axis.</summary>
        internal void Follow(ChartAxis axis)
        {
            int precision = 100;
            double factor = axis.ZoomFactor;
            Maximum = (int)Math.Round(precision / factor);
            LargeChange = precision;
            SmallChange = Math.Max(1, precision / 10);
            Value = (int)Math.Round(axis.ZoomPosition * Maximum);
        }
    }
}
