// Stand-in for Syncfusion.Windows.Forms.Chart (part of an outside charting library that no package
// registry serves): a chart control that draws its series' points as lines over numeric axes, with a
// legend, zooming through the axes' zoom factor and position, hit regions and axis-label formatting, with
// the members the oscilloscope graph (105) calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Chart.Base;
using Syncfusion.Windows.Forms.Chart.Scrolling;

namespace Syncfusion.Windows.Forms.Chart
{
    public enum ChartOrientation { Horizontal, Vertical }
    /// <summary>
    /// Only three series types exist here; Syncfusion's ChartSeriesType has many more, such as
    /// Column, Bar, Area and Pie.
    /// </summary>
    public enum ChartSeriesType { Line, FastLine, Scatter }
    public enum ChartValueType { Double, DateTime, Category, Logarithmic }
    public enum ChartAxisRangeType { Auto, Set }
    public enum ChartAxisRangePaddingType { Default, None, Calculate }
    public enum ChartAxisEdgeLabelsDrawingMode { Auto, Center, Shift, ClippingProtection }
    public enum ChartLabelIntersectAction { None, Rotate, Shift, MultipleRows, Wrap }
    public enum ChartAxisTickLabelDrawingMode { None, AutomaticMode, UserMode, BothUserAndAutomaticMode }
    public enum ChartLegendRepresentationType { None, Rectangle, Line, TextOnly, Default }
    public enum ChartRegionType { None, ChartArea, Legend, Axis, Title }

    /// <summary>A range of values and the step between its labels.</summary>
    public class MinMaxInfo
    {
        public MinMaxInfo(double min, double max, double interval)
        {
            Min = min;
            Max = max;
            Interval = interval;
        }

        public double Min { get; set; }
        public double Max { get; set; }
        public double Interval { get; set; }

        public double Delta
        {
            get { return Max - Min; }
        }

        public int NumberOfIntervals
        {
            get { return Interval > 0 ? Math.Max(1, (int)Math.Round(Delta / Interval)) : 1; }
        }
    }

    /// <summary>A range between two values, in either order.</summary>
    public struct DoubleRange
    {
        public DoubleRange(double start, double end)
            : this()
        {
            Start = Math.Min(start, end);
            End = Math.Max(start, end);
        }

        public double Start { get; private set; }
        public double End { get; private set; }

        public double Delta
        {
            get { return End - Start; }
        }

        public bool Inside(double value)
        {
            return value >= Start && value <= End;
        }

        public static DoubleRange Inflate(DoubleRange range, double value)
        {
            return new DoubleRange(range.Start - value, range.End + value);
        }

        public static DoubleRange Union(DoubleRange range, double value)
        {
            return new DoubleRange(Math.Min(range.Start, value), Math.Max(range.End, value));
        }
    }

    public static class ChartMath
    {
        /// <summary>The multiple of interval below (or, with up, above) the value.</summary>
        public static double Round(double value, double interval, bool up)
        {
            if (interval <= 0)
            {
                return value;
            }
            double steps = value / interval;
            return (up ? Math.Ceiling(steps) : Math.Floor(steps)) * interval;
        }
    }

    public class ChartPoint
    {
        public ChartPoint(double x, double y)
        {
            X = x;
            YValues = new double[] { y };
        }

        public double X { get; set; }
        public double[] YValues { get; set; }
    }

    /// <summary>Colour, width and dashes of a line.</summary>
    public class ChartLineInfo
    {
        public ChartLineInfo()
        {
            ForeColor = Color.Black;
            Width = 1f;
            DashStyle = DashStyle.Solid;
        }

        public Color ForeColor { get; set; }
        public float Width { get; set; }
        public DashStyle DashStyle { get; set; }

        internal Pen CreatePen()
        {
            return new Pen(ForeColor, Width) { DashStyle = DashStyle };
        }
    }

    /// <summary>The source of a series' points.</summary>
    public interface IChartSeriesModel
    {
        int Count { get; }
        double GetX(int xIndex);
        double[] GetY(int xIndex);
        bool GetEmpty(int xIndex);
        event ListChangedEventHandler Changed;
    }

    /// <summary>Points a series holds itself.</summary>
    public class ChartPointIndexer : IEnumerable
    {
        private readonly List<ChartPoint> points = new List<ChartPoint>();

        internal event EventHandler Changed;

        public int Count
        {
            get { return points.Count; }
        }

        public ChartPoint this[int index]
        {
            get { return points[index]; }
        }

        public void Add(double x, double y)
        {
            points.Add(new ChartPoint(x, y));
            OnChanged();
        }

        public void Add(ChartPoint point)
        {
            points.Add(point);
            OnChanged();
        }

        public void RemoveAt(int index)
        {
            points.RemoveAt(index);
            OnChanged();
        }

        public void Clear()
        {
            points.Clear();
            OnChanged();
        }

        public IEnumerator GetEnumerator()
        {
            return points.GetEnumerator();
        }

        private void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }

    public class ChartLegendItem
    {
        public ChartLegendItem()
        {
            Visible = true;
        }

        public bool Visible { get; set; }
    }

    public class ChartSeries
    {
        private IChartSeriesModel seriesModel;

        public ChartSeries(string name)
        {
            Name = name;
            Text = name;
            Visible = true;
            Style = new ChartStyleInfo();
            Points = new ChartPointIndexer();
            Points.Changed += delegate { OnChanged(); };
            LegendItem = new ChartLegendItem();
        }

        public ChartSeries(string name, ChartSeriesType type)
            : this(name)
        {
            Type = type;
        }

        internal event EventHandler Changed;

        public string Name { get; set; }
        public string Text { get; set; }
        public ChartSeriesType Type { get; set; }
        public bool Visible { get; set; }
        public bool EnableStyles { get; set; }
        public bool Imported { get; set; }
        public ChartStyleInfo Style { get; private set; }
        public ChartPointIndexer Points { get; private set; }
        public ChartAxis XAxis { get; set; }
        public ChartAxis YAxis { get; set; }
        public string XAxisLabel { get; set; }
        public string YAxisLabel { get; set; }

        /// <summary>This series' line in the legend.</summary>
        public ChartLegendItem LegendItem { get; private set; }

        /// <summary>When set, the points are read from this model instead of Points.</summary>
        public IChartSeriesModel SeriesModel
        {
            get { return seriesModel; }
            set
            {
                if (seriesModel != null)
                {
                    seriesModel.Changed -= OnModelChanged;
                }
                seriesModel = value;
                if (seriesModel != null)
                {
                    seriesModel.Changed += OnModelChanged;
                }
                OnChanged();
            }
        }

        /// <summary>Goes back to the points the series holds itself.</summary>
        public void ResetSeriesModel()
        {
            SeriesModel = null;
        }

        internal int PointCount
        {
            get { return seriesModel != null ? seriesModel.Count : Points.Count; }
        }

        internal PointF GetValue(int index)
        {
            if (seriesModel != null)
            {
                double[] y = seriesModel.GetY(index);
                return new PointF((float)seriesModel.GetX(index), (float)(y.Length > 0 ? y[0] : 0));
            }
            ChartPoint point = Points[index];
            return new PointF((float)point.X, (float)(point.YValues.Length > 0 ? point.YValues[0] : 0));
        }

        private void OnModelChanged(object sender, ListChangedEventArgs e)
        {
            OnChanged();
        }

        private void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }

    public class ChartSeriesCollection : IEnumerable
    {
        private readonly List<ChartSeries> series = new List<ChartSeries>();
        private readonly ChartControl owner;

        internal ChartSeriesCollection(ChartControl owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return series.Count; }
        }

        public ChartSeries this[int index]
        {
            get { return index >= 0 && index < series.Count ? series[index] : null; }
        }

        public ChartSeries this[string name]
        {
            get { return series.FirstOrDefault(s => s.Name == name); }
        }

        public int Add(ChartSeries item)
        {
            series.Add(item);
            item.Changed += owner.OnSeriesChanged;
            owner.Redraw();
            return series.Count - 1;
        }

        public void Remove(ChartSeries item)
        {
            if (item != null && series.Remove(item))
            {
                item.Changed -= owner.OnSeriesChanged;
                owner.Redraw();
            }
        }

        public void Clear()
        {
            foreach (ChartSeries item in series)
            {
                item.Changed -= owner.OnSeriesChanged;
            }
            series.Clear();
            owner.Redraw();
        }

        public int IndexOf(ChartSeries item)
        {
            return series.IndexOf(item);
        }

        public IEnumerator GetEnumerator()
        {
            return series.GetEnumerator();
        }

        internal List<ChartSeries> Items
        {
            get { return series; }
        }
    }

    /// <summary>The series of a chart, as ChartControl.Model gives them.</summary>
    public class ChartControlModel
    {
        internal ChartControlModel(ChartSeriesCollection series)
        {
            Series = series;
        }

        public ChartSeriesCollection Series { get; private set; }
    }

    public class ChartAxesCollection : IEnumerable
    {
        private readonly List<ChartAxis> axes = new List<ChartAxis>();
        private readonly ChartControl owner;

        internal ChartAxesCollection(ChartControl owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return axes.Count; }
        }

        public ChartAxis this[int index]
        {
            get { return axes[index]; }
        }

        public int Add(ChartAxis axis)
        {
            axes.Add(axis);
            axis.Owner = owner;
            owner.Redraw();
            return axes.Count - 1;
        }

        public void Remove(ChartAxis axis)
        {
            if (axes.Remove(axis))
            {
                owner.Redraw();
            }
        }

        public IEnumerator GetEnumerator()
        {
            return axes.GetEnumerator();
        }

        internal List<ChartAxis> Items
        {
            get { return axes; }
        }
    }

    /// <summary>A numeric axis: its range (set, or taken from its series), zoom, grid and labels.</summary>
    public class ChartAxis
    {
        private MinMaxInfo range = new MinMaxInfo(0, 10, 1);
        private double zoomFactor = 1;
        private double zoomPosition;

        public ChartAxis()
            : this(ChartOrientation.Horizontal)
        {
        }

        public ChartAxis(ChartOrientation orientation)
        {
            Orientation = orientation;
            GridLineType = new ChartLineInfo { ForeColor = Color.LightGray };
            LineType = new ChartLineInfo();
            ForeColor = Color.Black;
            TitleColor = Color.Black;
            IsVisible = true;
            DesiredIntervals = 6;
            RoundingPlaces = 2;
            DrawGrid = true;
            Title = string.Empty;
            Font = new Font(FontFamily.GenericSansSerif, 8f);
            ScrollBar = new ChartScrollBar();
        }

        public event EventHandler DimensionsChanged;
        public event EventHandler VisibleRangeChanged;
        public event EventHandler Zoomed;

        internal ChartControl Owner { get; set; }

        public ChartOrientation Orientation { get; private set; }
        public ChartLineInfo GridLineType { get; private set; }
        public ChartLineInfo LineType { get; private set; }
        public bool DrawGrid { get; set; }
        public int DesiredIntervals { get; set; }
        public ChartAxisEdgeLabelsDrawingMode EdgeLabelsDrawingMode { get; set; }
        public StringAlignment LabelAlignment { get; set; }
        public ChartLabelIntersectAction LabelIntersectAction { get; set; }
        public bool MakeBreaks { get; set; }
        public bool PreferZero { get; set; }
        public bool ForceZero { get; set; }
        public Color ForeColor { get; set; }
        public Color TitleColor { get; set; }
        public string Title { get; set; }
        public Font Font { get; set; }
        public int RoundingPlaces { get; set; }
        public bool IsVisible { get; set; }
        public int LabelRotateAngle { get; set; }

        /// <summary>Values run from the far end of the axis.</summary>
        public bool Inversed { get; set; }

        /// <summary>Where the axis line starts, in pixels.</summary>
        public PointF Location { get; set; }

        /// <summary>Room the axis takes beside the area, in pixels; changing it lays the chart out again.</summary>
        public float Dimension
        {
            get { return dimension; }
            set
            {
                dimension = value;
                if (Owner != null)
                {
                    Owner.Redraw();
                }
            }
        }

        private float dimension;
        public ChartAxisRangePaddingType RangePaddingType { get; set; }
        public ChartAxisRangeType RangeType { get; set; }
        public ChartValueType ValueType { get; set; }
        public ChartAxisTickLabelDrawingMode TickLabelsDrawingMode { get; set; }
        public ChartScrollBar ScrollBar { get; private set; }

        /// <summary>The whole range; setting it makes the range fixed.</summary>
        public MinMaxInfo Range
        {
            get { return range; }
            set
            {
                range = value;
                RangeType = ChartAxisRangeType.Set;
                OnRangeChanged();
            }
        }

        /// <summary>The part of the range shown: 1 is all of it, 0.5 half.</summary>
        public double ZoomFactor
        {
            get { return zoomFactor; }
            set
            {
                zoomFactor = Math.Max(1e-6, Math.Min(1, value));
                zoomPosition = Math.Max(0, Math.Min(1 - zoomFactor, zoomPosition));
                OnZoomed();
            }
        }

        /// <summary>Where the shown part starts, 0 being the start of the range.</summary>
        public double ZoomPosition
        {
            get { return zoomPosition; }
            set
            {
                zoomPosition = Math.Max(0, Math.Min(1 - zoomFactor, value));
                OnZoomed();
            }
        }

        /// <summary>The range shown after zooming.</summary>
        public MinMaxInfo ZoomedRange
        {
            get
            {
                double min = range.Min + range.Delta * zoomPosition;
                double max = min + range.Delta * zoomFactor;
                return new MinMaxInfo(min, max, NiceInterval(max - min));
            }
        }

        public MinMaxInfo VisibleRange
        {
            get { return ZoomedRange; }
        }

        /// <summary>Where the scroll bar stands for the current zoom position (0 to 1).</summary>
        public double GetScrollBarValueFromZoomPosition()
        {
            return zoomFactor >= 1 ? 0 : zoomPosition;
        }

        /// <summary>The axis rectangle in the chart, in pixels.</summary>
        public RectangleF Rect { get; internal set; }

        /// <summary>The value of this axis at a point of the chart.</summary>
        public double GetRealValue(Point point)
        {
            MinMaxInfo shown = ZoomedRange;
            RectangleF area = Owner != null ? (RectangleF)Owner.ChartArea.Bounds : Rect;
            double ratio = Orientation == ChartOrientation.Horizontal
                ? (area.Width <= 0 ? 0 : (point.X - area.Left) / area.Width)
                : (area.Height <= 0 ? 0 : (area.Bottom - point.Y) / area.Height);
            return shown.Min + (Inversed ? 1 - ratio : ratio) * shown.Delta;
        }

        /// <summary>
        /// Maps values linearly whatever ValueType holds, so a Logarithmic axis is spaced evenly
        /// here, unlike Syncfusion's chart, which spaces such an axis by the logarithm of its
        /// values.
        /// </summary>
        internal float ToPixel(double value, Rectangle area)
        {
            MinMaxInfo shown = ZoomedRange;
            double ratio = shown.Delta == 0 ? 0 : (value - shown.Min) / shown.Delta;
            if (Inversed)
            {
                ratio = 1 - ratio;
            }
            return Orientation == ChartOrientation.Horizontal
                ? (float)(area.Left + ratio * area.Width)
                : (float)(area.Bottom - ratio * area.Height);
        }

        /// <summary>An automatic range follows the values of the series on this axis.</summary>
        internal void Fit(IEnumerable<double> values)
        {
            if (RangeType == ChartAxisRangeType.Set)
            {
                return;
            }
            List<double> all = values.Where(v => !double.IsNaN(v) && !double.IsInfinity(v)).ToList();
            double min = all.Count > 0 ? all.Min() : 0;
            double max = all.Count > 0 ? all.Max() : 1;
            if ((ForceZero || PreferZero) && min > 0)
            {
                min = 0;
            }
            if (max <= min)
            {
                max = min + 1;
            }
            double interval = NiceInterval(max - min);
            if (RangePaddingType != ChartAxisRangePaddingType.None)
            {
                min = Math.Floor(min / interval) * interval;
                max = Math.Ceiling(max / interval) * interval;
            }
            if (range.Min != min || range.Max != max)
            {
                range = new MinMaxInfo(min, max, interval);
                OnRangeChanged();
            }
        }

        internal double NiceInterval(double delta)
        {
            double raw = delta / Math.Max(1, DesiredIntervals);
            if (raw <= 0)
            {
                return 1;
            }
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double step = raw / magnitude;
            return (step <= 1 ? 1 : step <= 2 ? 2 : step <= 5 ? 5 : 10) * magnitude;
        }

        internal void RaiseDimensionsChanged()
        {
            if (DimensionsChanged != null)
            {
                DimensionsChanged(this, EventArgs.Empty);
            }
        }

        private void OnRangeChanged()
        {
            if (VisibleRangeChanged != null)
            {
                VisibleRangeChanged(this, EventArgs.Empty);
            }
            if (Owner != null)
            {
                Owner.Redraw();
            }
        }

        private void OnZoomed()
        {
            ScrollBar.Follow(this);
            if (Zoomed != null)
            {
                Zoomed(this, EventArgs.Empty);
            }
            OnRangeChanged();
        }
    }
}

namespace Syncfusion.Windows.Forms.Chart.Base
{
    using Syncfusion.Windows.Forms.Chart;

    /// <summary>How a series draws: its line (Border) and colours.</summary>
    public class ChartStyleInfo
    {
        public ChartStyleInfo()
        {
            Border = new ChartLineInfo();
        }

        public ChartLineInfo Border { get; private set; }
        public BrushInfo Interior { get; set; }
        public BrushInfo HighlightInterior { get; set; }

        public void ResetHihglightInterior()
        {
            HighlightInterior = null;
        }
    }
}
