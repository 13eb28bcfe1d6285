/*
 * Wraps one ChartSeries per trace and keeps its look and data bounds in step with the trace
 * settings. Setting Age picks a dash style and a line width from a table row chosen by RangeTrace,
 * and IsSelected thickens the line. Color, Visible and DisplayText write through to the series
 * only on a change. AddTracePoints and the double AddTracePoint widen the stored X and Y extremes,
 * and Reset returns them to their empty seeds.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Chart;
using Syncfusion.Windows.Forms.Chart.Base;
using ScopeGUI;

namespace Oscilloscope.Graph.Data
{
    /// <summary>
    /// One row of line widths, one per trace age. A width of 0 marks an age the row does not cover.
    /// </summary>
    public class RangeWidth
    {
        public float Age1width;
        public float Age2width;
        public float Age3width;
        public float Age4width;

        public RangeWidth(float age1width, float age2width, float age3width, float age4width)
        {
            Age1width = age1width;
            Age2width = age2width;
            Age3width = age3width;
            Age4width = age4width;
        }
    }

    public class TraceGraphInfo
    {
        private const float TRACE_SELECT_FACTOR = 0.8f;

        #region Fields

        private double _xMin;
        private double _yMin;
        private readonly string _parentChannelId;
        private readonly ChartSeries _series;
        private TraceAge _age;
        private Dictionary<double, double> _traceData;
        private string _displayText;
        private bool _isSelected;
        private bool _isVisible;
        private DashStyle _seriesStyle;
        private Color _traceColor;
        private readonly string _traceId;
        private float _traceWidth;
        private double _xMax = 100;
        private double _yMax = 100;
        /// <summary>
        /// Row n - 1 is meant for RangeTrace n. Each later row gives one more age a non-zero width,
        /// and Age1 is always the widest in its row.
        /// </summary>
        private readonly RangeWidth[] _rangesWidth = 
            {new RangeWidth(1, 0, 0, 0),
             new RangeWidth(1.5f, 1f, 0, 0),
             new RangeWidth(2, 1.5f, 1, 0),
             new RangeWidth(2.5f, 2f, 1.5f, 1)};
        /// <summary>
        /// Starts at 0, so the TraceWidth check decides which row applies until RangeTrace is set.
        /// </summary>
        private int _rangeTrace;
        private readonly TraceType _tracetype = TraceType.Real;

        #endregion

        /// <summary>
        /// The extremes start inverted, min at double.MaxValue and max at double.MinValue, so the
        /// first point added through the tracking methods sets all four. Age is assigned only after
        /// the series exists because its setter writes the series style. The series starts hidden.
        /// </summary>
        public TraceGraphInfo(string traceId, string parentChannelId, TraceAge age)
        {
            _parentChannelId = parentChannelId;
            _traceId = traceId;
            _xMin = double.MaxValue;
            _xMax = double.MinValue;
            _yMin = double.MaxValue;
            _yMax = double.MinValue;

            _series = new ChartSeries(traceId);
            _series.Type = ChartSeriesType.Line;
            Age = age;
            _series.EnableStyles = false;
            _series.Style.Border.Width = TraceWidth;
            _series.Style.Border.DashStyle = SeriesStyle;
            _series.Visible = false;
        }

        /// <summary>
        /// Same setup as the three-argument constructor; in addition it stores the trace type and
        /// marks the series Imported for ImportedReference traces.
        /// </summary>
        public TraceGraphInfo(string traceId, string parentChannelId, TraceAge age, TraceType tracetype)
        {
            _parentChannelId = parentChannelId;
            _traceId = traceId;
            _xMin = double.MaxValue;
            _xMax = double.MinValue;
            _yMin = double.MaxValue;
            _yMax = double.MinValue;
            _series = new ChartSeries(traceId);
            _series.Type = ChartSeriesType.Line;
            Age = age;
            _tracetype = tracetype;
            _series.Imported = _tracetype == TraceType.ImportedReference ? true : false;
            _series.EnableStyles = false;
            _series.Style.Border.Width = TraceWidth;
            _series.Style.Border.DashStyle = SeriesStyle;
            _series.Visible = false;
        }

        #region Properties

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    if (_isSelected)
                    {
                        // Selection adds TRACE_SELECT_FACTOR to the age width, so 1 becomes 1.8.
                        // Deselecting recomputes the plain width from Age and RangeTrace.
                        _series.Style.Border.Width = TraceWidth + TRACE_SELECT_FACTOR;
                        _series.Style.HighlightInterior = new BrushInfo(Color.White);

                    }
                    else
                    {
                        _series.Style.Border.Width = TraceWidth;
                        _series.Style.ResetHihglightInterior();
                    }
                }
            }
        }

        /// <summary>
        /// Maps each age to a dash pattern. An unlisted value returns the last style computed,
        /// which starts as DashStyle's default, Solid.
        /// </summary>
        private DashStyle SeriesStyle
        {
            get
            {
                 switch (Age)
                 {
                     case TraceAge.Age1:
                         _seriesStyle = DashStyle.Solid;
                         break;
                     case TraceAge.Age2:
                         _seriesStyle = DashStyle.Dot;
                         break;
                     case TraceAge.Age3:
                         _seriesStyle = DashStyle.DashDot;
                         break;
                     case TraceAge.Age4:
                         _seriesStyle = DashStyle.Dash;
                         break;
                 }   
                return _seriesStyle;
            }
        }

        private float TraceWidth
        {
            get
            {
                var rangeWidth = _rangesWidth[0];
                // Row RangeTrace - 1 is used only when that index is below the table length and
                // the age's numeric value is at most that index; otherwise row 0 is used. For
                // example, when row 2 applies, Age2 gets a width of 1.5.
                if (_rangesWidth.Length > RangeTrace - 1 && (int)Age <= RangeTrace - 1)
                    rangeWidth = _rangesWidth[RangeTrace - 1];
                 switch (Age)
                 {
                     case TraceAge.Age1:
                         _traceWidth = rangeWidth.Age1width;
                         break;
                     case TraceAge.Age2:
                         _traceWidth = rangeWidth.Age2width;
                         break;
                     case TraceAge.Age3:
                         _traceWidth = rangeWidth.Age3width;
                         break;
                     case TraceAge.Age4:
                         _traceWidth = rangeWidth.Age4width;
                         break;

                 }   
                 return _traceWidth;
            }
        }

        /// <summary>
        /// Setting this does not restyle the series. The new row takes effect the next time Age is
        /// set or IsSelected changes.
        /// </summary>
        public int RangeTrace 
        {
            get { return _rangeTrace; }
            set { _rangeTrace = value; }
        }

        public TraceAge Age
        {
            get{ return _age; }
            set {
                _age = value;
                // Style and width are both derived again on every assignment, even when the age is
                // unchanged.
                _series.Style.Border.DashStyle = SeriesStyle;
                _series.Style.Border.Width = TraceWidth;
            }
        }

        public Color Color
        {
            get { return _traceColor; }
            set
            {
                if( _traceColor != value)
                {
                    _traceColor = value;
                    // The trace colour is applied as the series interior brush.
                    _series.Style.Interior = new BrushInfo(_traceColor);
                }
            }
        }

        public bool Visible
        {
            get { return _isVisible; }
            set
            {
                if( _isVisible != value)
                {
                    // The chained assignment keeps the flag and the series visibility equal, and
                    // it runs only on a change.
                    _series.Visible = _isVisible = value;
                }
            }
        }

        public string Id
        {
            get { return _traceId; }
        }

        public string DisplayText
        {
            get { return _displayText; }
            set
            {
                if( _displayText != value )
                {
                    _series.Text = _displayText = value;
                }
            }
        }

        public double XMin
        {
            get { return _xMin;  }
        }

        public double XMax
        {
            get { return _xMax; }
        }

        public double YMin
        {
            get { return _yMin; }
        }

        public double YMax
        {
            get { return _yMax; }
        }

        public ChartSeries Series
        {
            get { return _series; }
        }

        /// <summary>
        /// Returns the same series object as Series.
        /// </summary>
        public ChartSeries DataSeries
        {
            get { return _series; }
        } 

        public string ParentChannelId
        {
            get { return _parentChannelId; }

        }

        /// <summary>
        /// Cursors need at least two points and a visible series.
        /// </summary>
        public bool CanConfigureCursor
        {
            get { return _series.Points.Count > 1 && _series.Visible; }
        } 

        public bool IsEmpty
        {
            get { return Series.Points.Count == 0; }
        }

        public bool ShowCursors { get; set; }

        public TraceType Type
        {
            get { return _tracetype; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Stores a copy of the dictionary, replacing any earlier copy, widens the extremes, and
        /// appends every point to the series. Existing series points stay, so two calls append both
        /// sets.
        /// </summary>
        public void AddTracePoints(Dictionary<double, double> data)
        {
            _traceData = new Dictionary<double, double>(data);
            
            foreach (var dataPoint in _traceData)
            {
                if(dataPoint.Key > _xMax)
                    _xMax = dataPoint.Key;
              
                if (dataPoint.Key < _xMin)
                    _xMin = dataPoint.Key;
              
                if (dataPoint.Value > _yMax)
                    _yMax = dataPoint.Value;
                
                if (dataPoint.Value < _yMin)
                    _yMin = dataPoint.Value;
                
                _series.Points.Add(dataPoint.Key, dataPoint.Value);
            }
        }

        /// <summary>
        /// Appends without updating the extremes, so XMin through YMax do not reflect points added
        /// here.
        /// </summary>
        public void AddTracePoint(float xValue, float yValue)
        {
            _series.Points.Add(xValue, yValue);
        }

        public void AddTracePoint(double xValue, double yValue)
        {
            if (xValue > _xMax)
                _xMax = xValue;
            if (xValue < _xMin)
                _xMin = xValue;
            if (yValue > _yMax)
                _yMax = yValue;
            if (yValue < _yMin)
                _yMin = yValue;
            _series.Points.Add(xValue, yValue);
        }

        /// <summary>
        /// Returns the extremes to their inverted seeds, clears the stored copy if there is one,
        /// and resets the series model.
        /// </summary>
        public void Reset()
        {
            _xMin = double.MaxValue;
            _xMax = double.MinValue;
            _yMin = double.MaxValue;
            _yMax = double.MinValue;
            if (_traceData != null)
                _traceData.Clear();
            _series.ResetSeriesModel();
        }

        public void RemoveTracePoint(int nbPoints)
        {
            // A zero or negative count removes nothing.
            if (nbPoints <= 0)
                return;

            for (var i = _series.Points.Count - nbPoints; i >= 0; i--)
            {
               _series.Points.RemoveAt(i);
            }
        }

        #endregion

    }
}
