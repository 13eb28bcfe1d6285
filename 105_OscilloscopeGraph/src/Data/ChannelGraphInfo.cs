/*
 * Holds per-channel graph state and pushes it down to the channel's traces, and provides a
 * dictionary-backed series model for the chart. ChannelGraphInfo keeps its traces keyed by string
 * in Traces. Setting Visible, Color, LabelX, LabelY or DisplayType copies the change onto the
 * traces stored at that moment, while XMin, XMax, IsEmpty and ShowCursors fold values read from
 * them. TraceDataModel implements IChartSeriesModel over a Dictionary<double, double>: it drops
 * points whose x is already stored, and it recomputes its axis range and raises Changed when new
 * points arrive while a handler is attached.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Syncfusion.Windows.Forms.Chart;
using ScopeGUI;

namespace Oscilloscope.Graph.Data
{
    /// <summary>
    /// The propagating setters loop only over traces already in Traces, so a trace added later
    /// keeps its own settings until the channel value next changes.
    /// </summary>
    public class ChannelGraphInfo
    {
        private Color _ChannelColor;
        private string _LabelX;
        private string _LabelY;
        /// <summary>
        /// Set from labelY in the constructor and never written again, so a later change to LabelY
        /// leaves Unit at the first label.
        /// </summary>
        private readonly string _Unit;
        private TraceDisplayType _displayType;
        private bool _isVisible = true;
        private bool _selected;
        private bool _showGridLines;

        private readonly Dictionary<string, TraceGraphInfo> _Traces = new Dictionary<string, TraceGraphInfo>();

        #region Constructor

        /// <summary>
        /// The Visible assignment leaves _isVisible true, as it already starts, and there are no
        /// traces yet to update.
        /// </summary>
        public ChannelGraphInfo(string id, string displayText, string labelX, string labelY, Color color)
        {
            DisplayText = displayText;
            Id = id;
            _LabelX = labelX;
            _LabelY = labelY;
            _Unit = labelY;
            _ChannelColor = color;
            Visible = true;

        }
        /// <summary>
        /// The chained constructor runs first, so Visible goes to true and then to the given value.
        /// With no traces yet, only the flag changes.
        /// </summary>
        public ChannelGraphInfo(string id, string displayText, string labelX, string labelY, Color color ,bool visible) : this(id,displayText,labelX,labelY,color)
        {
            Visible = visible;
        }

        #endregion

        public bool Visible
        {
            get { return _isVisible; }
            set
            {
                // The equality check skips the loop on an unchanged value. A trace whose own
                // Visible was set separately is overwritten only when the channel flag actually
                // changes.
                if (_isVisible != value)
                {
                    _isVisible = value;

                    foreach (var trace in Traces)
                    {
                        trace.Value.Visible = _isVisible;
                    }
                }
            }
        }

        public string Id { get; set; }

        public Color Color
        {
            get { return _ChannelColor; }
            set
            {
                if (_ChannelColor != value)
                {
                    _ChannelColor = value;
                    foreach (var trace in Traces)
                    {
                        trace.Value.Color = _ChannelColor;
                    }
                }
            }
        }

        public string LabelX
        {
            get { return _LabelX; }
            set
            {
                if (_LabelX != value)
                {
                    _LabelX = value;
                    foreach (var trace in Traces)
                    {
                        // Each trace's series gets the new title on its X axis; the Y label setter
                        // below does the same for the Y axis.
                        trace.Value.Series.XAxis.Title = _LabelX;
                    }
                }
            }
        }

        public string LabelY
        {
            get { return _LabelY; }
            set
            {
                if (_LabelY != value)
                {
                    _LabelY = value;
                    foreach( var trace in Traces)
                    {
                        trace.Value.Series.YAxis.Title = _LabelY;
                    }
                }
            }
        }

        public string Unit
        {
            get { return _Unit; }
        }

        public bool Active { get; set; }

        public Dictionary<string, TraceGraphInfo> Traces
        {
            get { return _Traces; }
        }

        public string DisplayText { get; set; }

        /// <summary>
        /// Returns the smallest trace XMin, or double.MaxValue when there are no traces. For
        /// example, traces with XMin 5 and 2 give 2. An empty trace still holds double.MaxValue, so
        /// it never lowers the result.
        /// </summary>
        public double XMin
        {
            get
            {
                var xMin = double.MaxValue;

                foreach (var trace in _Traces)
                {
                    if (xMin > trace.Value.XMin)
                        xMin = trace.Value.XMin;
                }
                return xMin;
            }
        }

        /// <summary>
        /// Returns the largest trace XMax, or double.MinValue when there are no traces. An empty
        /// trace still holds double.MinValue, so it never raises the result.
        /// </summary>
        public double XMax
        {
            get
            {
                var xMax = double.MinValue;

                foreach (var trace in _Traces)
                {
                    if (xMax < trace.Value.XMax)
                        xMax = trace.Value.XMax;
                }
                return xMax;
            }
        }

        /// <summary>
        /// Starts true and ANDs in each non-null trace's IsEmpty. The result is true with no
        /// traces, with only null entries, or when every trace has zero points.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                var empty = true;

                foreach (var trace in _Traces)
                {
                    if (trace.Value != null)
                    {
                        empty &= trace.Value.IsEmpty;
                    }
                }
                return empty;
            }
        }
        
        /// <summary>
        /// True as soon as any non-null trace has ShowCursors set, and false with no traces.
        /// </summary>
        public bool ShowCursors
        {
            get
            {
                var cursors = false;

                foreach (var trace in _Traces)
                {
                    if (trace.Value != null)
                    {
                        cursors = cursors || trace.Value.ShowCursors;
                    }
                }

                return cursors;
            }
        }

        public TraceDisplayType DisplayType
        {
            get { return _displayType; }
            set
            {
                if (_displayType != value)
                {
                    _displayType = value;
                    // Spectrum gives the X label Hz and every other type gives ms. The field is
                    // written directly, so the LabelX setter's axis-title loop does not run and
                    // only each DataSeries.XAxisLabel is updated.
                    _LabelX = _displayType == TraceDisplayType.Spectrum ? "Hz" : "ms";

                    foreach (var trace in _Traces)
                    {
                        if (trace.Value == null) continue;
                        trace.Value.DataSeries.XAxisLabel = _LabelX;
                    }
                }
            }
        }

        public string DeviceName { get; set; }

        public string ParameterPath { get; set; }

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }

        public bool ShowGridLines
        {
            get { return _showGridLines; }
            set { _showGridLines = value; }
        }

        #region Methods

        /// <summary>
        /// The Y axis draws grid lines only when the channel is both Selected and ShowGridLines.
        /// Only the first trace in dictionary enumeration order is written.
        /// </summary>
        internal void DrawGrid()
        {
            foreach (var channel in Traces)
            {
                channel.Value.Series.YAxis.DrawGrid = _selected && _showGridLines;
                break; //take only the first value
            }
        }

        /// <summary>
        /// Only the first trace in enumeration order gets a visible legend item and the rest are
        /// hidden. A NullReferenceException from one trace is swallowed and the loop goes on to the
        /// next.
        /// </summary>
        public void UpdateLegends()
        {
            var counter = 0;
            foreach (var trace in Traces)
            {
                try
                {
                    trace.Value.DataSeries.LegendItem.Visible = counter++ == 0;
                }
                catch (NullReferenceException)
                {
                }
            }
        }

        #endregion
    }

    #region Type: TraceDataModel

    /// <summary>
    /// Serves points to the chart by position. GetX and GetY walk the dictionary in enumeration
    /// order up to the requested index, so each lookup takes time linear in that index.
    /// </summary>
    public class TraceDataModel : IChartSeriesModel
    {
        private double _xMin;
        private double _yMin;
        private Dictionary<double, double> _Data = new Dictionary<double, double>();
        /// <summary>
        /// The range starts as 0 to 100 on both axes until RecalculateRange runs.
        /// </summary>
        private double _xMax = 100d;
        private double _yMax = 100d;
        private System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
        private System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
        public TraceDataModel()
        {
        }

        public TraceDataModel(Dictionary<double, double> data)
        {
            _Data = data;
        }

        #region IChartSeriesModel Members

        public double XMin
        {
            get { return _xMin; }
            // These setters only widen the range. With _xMin at 0, setting 5 is ignored and
            // setting -5 is stored; XMax, YMin and YMax follow the same rule.
            set { if (_xMin > value) _xMin = value; }
        }

        public double XMax
        {
            get { return _xMax; }
            set { if (_xMax < value) _xMax = value; }
        }

        public double YMin
        {
            get { return _yMin; }
            set { if (_yMin > value)_yMin  = value; }
        }

        public double YMax
        {
            get { return _yMax; }
            set { if (_yMax < value) _yMax = value; }
        }

        public int Count
        {
            get
            {
                // The second constructor can store a null dictionary; Count replaces it with an
                // empty one so later calls can use it.
                if (_Data == null)
                    _Data=new Dictionary<double, double>();

                return _Data.Count;
            }
        }

        /// <summary>
        /// Returns a one-element array. If xIndex is negative or at or past Count, no entry matches
        /// and the element stays 0.
        /// </summary>
        public double[] GetY(int xIndex)
        {
            double[] y = new double[1];
            stopwatch.Start();
            var count = 0;
            foreach (var data in _Data)
            {
                if (count == xIndex)
                {
                    y[0] = data.Value;
                    break;
                }
                count++;
            }
            stopwatch.Stop();
            stopwatch.Reset();

            return y;
        }

        /// <summary>
        /// Uses the same enumeration as GetY, so index i yields the key paired with GetY's value.
        /// An out-of-range index returns 0.
        /// </summary>
        public double GetX(int xIndex)
        {
            double x = 0;
            var count = 0;

            foreach (var data in _Data)
            {
                if (count == xIndex)
                {
                    x = data.Key;
                    break;
                }
                count++;
            }

            return x;
        }

        /// <summary>
        /// Every point is reported as present.
        /// </summary>
        public bool GetEmpty(int index)
        {
            return false;
        }

        public event System.ComponentModel.ListChangedEventHandler Changed;

        #endregion
        #region Methods

        /// <summary>
        /// A point whose X is already a key is dropped and the stored Y is kept. The range is
        /// recomputed and ItemAdded raised at the prior count only when the point was new and a
        /// handler is attached. With no handler, XMin through YMax are not refreshed.
        /// </summary>
        public void AddPoint(PointF point)
        {
            var newIndex = _Data.Count;
            var changed = false;
            if (!_Data.ContainsKey(point.X))
            {
                _Data.Add(point.X, point.Y);
                changed = true;
            }
            if (Changed != null & changed)
            {
                RecalculateRange();
                Changed(this, new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.ItemAdded, newIndex));
            }
        }

        /// <summary>
        /// Same rules as the PointF overload, with double coordinates.
        /// </summary>
        public void AddPoint(double x, double y)
        {
            var newIndex = _Data.Count;
            var changed = false;
            if (!_Data.ContainsKey(x))
            {
                _Data.Add(x, y);
                changed = true;
            }
            if (Changed != null & changed)
            {
                RecalculateRange();
                Changed(this, new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.ItemAdded, newIndex));
            }
        }

        /// <summary>
        /// Keys already stored are skipped. One new point raises ItemAdded at the prior count, and
        /// several raise a single Reset; for example, 3 new points added to 10 stored give one
        /// Reset rather than three ItemAdded events. No handler means no range recompute.
        /// </summary>
        public void AddPoints(Dictionary<double, double> newPoints)
        {
            watch.Start();
            var count = _Data.Count;
            var nbChanged = 0;
            foreach (var newPoint in newPoints)
            {
                if (!_Data.ContainsKey(newPoint.Key))
                {
                    _Data.Add(newPoint.Key, newPoint.Value);
                    nbChanged++;
                }
            }

            if (Changed != null & nbChanged > 0)
            {
                RecalculateRange();
                if (nbChanged == 1)
                    Changed(this, new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.ItemAdded, count));
                else
                Changed(this, new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.Reset, 0));
            }

            watch.Stop();
            watch.Reset();
        }

        /// <summary>
        /// Raises Reset to any handler but does not recompute the range, so XMin through YMax keep
        /// their last values until RecalculateRange runs.
        /// </summary>
        internal void Clear()
        {
            _Data.Clear();
            if (Changed != null)
            {
                Changed(this, new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.Reset, 0));
            }
        }

        /// <summary>
        /// With null or empty data, all four limits fall back to the Constants axis bounds.
        /// Otherwise the data extremes are padded: x by XAxis_BUFFER on both sides, and y by
        /// separate min and max buffers.
        /// </summary>
        internal void RecalculateRange()
        {
            if (_Data == null || _Data.Count == 0)
            {
                _xMax = Constants.AXIS_MAXIMUM;
                _xMin = Constants.AXIS_MINIMUM;
                _yMax = Constants.AXIS_MAXIMUM;
                _yMin = Constants.AXIS_MINIMUM;
                return;
            }

            double maxX, minX, maxY, minY;
            var yTab = new double[_Data.Keys.Count];
            var xTab = new double[_Data.Keys.Count];
            // The min and max seeds start at the extreme double values, so the range follows the
            // data only; for example, all x values in 10..20 give minX = 10.
            minX = minY = double.MaxValue;
            maxX = maxY = double.MinValue;
            foreach (var data in _Data)
            {
                if (data.Key > maxX)
                    maxX = data.Key;
                if (data.Key < minX)
                    minX = data.Key;
                if (data.Value > maxY)
                    maxY = data.Value;
                if (data.Value < minY)
                    minY = data.Value;
            }

            // For x values from 10 to 20, the stored x range runs from 10 minus XAxis_BUFFER to 20
            // plus XAxis_BUFFER.
            _xMin = minX - Constants.XAxis_BUFFER;
            _xMax = maxX + Constants.XAxis_BUFFER;
            _yMin = minY - Constants.YAxisMin_BUFFER;
            _yMax = maxY + Constants.YAxisMax_BUFFER;
        }

        #endregion
    }

    #endregion
}
