/*
 * Plots traces on a Syncfusion chart, gives each measurement unit its own vertical axis, shows a
 * delayed hover tooltip with the value under the cursor, and raises trace events for the trace
 * that was clicked. Traces come in through SeriesAdd and SeriesRemove, which keep axisList and
 * axesCount in step so that an axis is shared by every trace with the same unit and removed with
 * the last one. Mouse moves restart a show timer; its tick hit-tests the cursor and shows the
 * popup, then hands over to a close timer that hides it again. A region click stores
 * clickedSeriesIndex, which the context menu's Opening handler and its two menu items then read,
 * so menu actions always act on the trace from the last region click.
 */
using System;
using System.Collections.Generic;
using Syncfusion.Windows.Forms.Chart;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Oscilloscope.Graph.Data;
using Syncfusion.Drawing;
using Oscilloscope.Graph.Properties;
using System.ComponentModel;
using ScopeGUI;

namespace Oscilloscope.Graph.Components
{
    [ToolboxItem(false)]
    public class GraphControl : ChartControl
    {
        /// <summary>
        /// Last mouse position seen by MouseMove, so repeated events at the same coordinates do not
        /// restart the tooltip timer.
        /// </summary>
        private Point m_lastMousePoint = Point.Empty;
        private bool allowGridView;
        /// <summary>
        /// Number of traces using each unit's axis; SeriesRemove removes the axis only when this
        /// count is 1.
        /// </summary>
        private readonly Dictionary<string, int> axesCount = new Dictionary<string, int>();
        private readonly Dictionary<string, ChartAxis> axisList = new Dictionary<string, ChartAxis>();
        /// <summary>
        /// Matches the SeriesIndex a chart region reports when it is not over any series, and marks
        /// clickedSeriesIndex as holding no trace.
        /// </summary>
        private const int INVALID_REGION_INDEX = -1;
        private Color xAxisColor;
        readonly Color _GridColor = Color.FromArgb(192, 192, 255);
        /// <summary>
        /// Set by GraphControl_ChartRegionClick and read by the context menu handlers; it stays
        /// INVALID_REGION_INDEX until a series in the chart area has been clicked.
        /// </summary>
        int clickedSeriesIndex = INVALID_REGION_INDEX;


        private ToolTipAdv m_toolTip;
        /// <summary>
        /// Tracks whether this control has shown the popup, so hide calls and the close timer run
        /// only when one is showing.
        /// </summary>
        private bool m_toolTip_Visible;
        /// <summary>
        /// Show timer: started by mouse moves, its tick decides whether to show the tooltip.
        /// </summary>
        private Timer m_toolTipTimer;
        /// <summary>
        /// Close timer: enabled once a tooltip is shown, its tick hides the popup.
        /// </summary>
        private Timer m_toolTipTimer_Stop;
        private System.ComponentModel.IContainer components;

        [Category("Scope Graph Component"), Browsable(true)]
        public Boolean AllowGridView
        {
            get { return allowGridView; }
            // Only the primary X axis grid is switched; the per-unit Y axes keep their own grid
            // settings.
            set { allowGridView = value; this.PrimaryXAxis.DrawGrid = allowGridView; }
        }

        [Category("Scope Graph Component"), Browsable(true)]
        public DashStyle DashStyle
        {
            // The getter reads the Y axis only, while the setter writes the same style to both
            // axes.
            get { return this.PrimaryYAxis.GridLineType.DashStyle; }
            set { this.PrimaryYAxis.GridLineType.DashStyle = value; this.PrimaryXAxis.GridLineType.DashStyle = value; }
        }
        [Category("Scope Graph Component"), Browsable(true)]
        public Color GraphBackgroundColor
        {
            get { return ChartInterior.BackColor; }
            set
            {
                // Replaces the whole interior brush with a solid one, so any gradient set before
                // is lost.
                ChartInterior = new BrushInfo(value);
            }
        }

        /// <summary>
        /// Plain stored value; nothing in this class reads it.
        /// </summary>
        [Category("Scope Graph Component"), Browsable(true)]
        public double YAxisMaxValue
        {
            get;
            set;
        }

        [Category("Scope Graph Component"), Browsable(true)]
        public System.Drawing.Color XAxisColor
        {
            get { return xAxisColor; }
            set
            {
                // Writes the axis line colour only when the value actually changes.
                if (xAxisColor != value)
                {
                    xAxisColor = value; this.PrimaryXAxis.LineType.ForeColor = xAxisColor;
                }
            }
        }

        /// <summary>
        /// Exposes the live unit-to-axis dictionary, not a copy, so changes made by callers affect
        /// SeriesAdd and SeriesRemove.
        /// </summary>
        public Dictionary<string, ChartAxis> AxisList
        {
            get { return axisList; }
        }

        [Category("Scope Graph Component"), Browsable(true)]
        public event EventHandler<TraceEventArgs> TraceRemove;

        [Category("Scope Graph Component"), Browsable(true)]
        public event EventHandler<TraceEventArgs> TraceCommentAdd;

        [Category("Scope Graph Component"), Browsable(true)]
        public event EventHandler<TraceEventArgs> TraceSelected;


        /// <summary>
        /// Grahp Control Constructor
        /// </summary>
        public GraphControl()
            : base(false)
        {
            InitializeComponent();
            // Performance settings are turned on together with dropping series points, so dense
            // traces are drawn with fewer points.
            this.ImprovePerformance = true;
            this.NeedPerformance = true;
            this.DropSeriesPoints = true;
            this.ChartRegionClick += new ChartRegionMouseEventHandler(GraphControl_ChartRegionClick);
            this.MouseMove += new MouseEventHandler(GraphControl_MouseMove);
            this.MouseDown += new MouseEventHandler(GraphControl_MouseDown);
            this.MouseLeave += new EventHandler(GraphControl_MouseLeave);
            this.PrimaryXAxis.DimensionsChanged += PrimaryXAxis_DimensionsChanged;
            // The chart's own tooltips are turned off because this class draws its own through
            // m_toolTip and the two timers.
            this.ShowToolTips = false;
            xAxisColor = Color.Black;

            m_toolTip = new ToolTipAdv(this);
            m_toolTip.BackgroundColor = new BrushInfo(SystemColors.Info);
            m_toolTip.ForeColor = System.Drawing.SystemColors.InfoText;
            m_toolTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            m_toolTipTimer = new Timer();
            m_toolTipTimer.Interval = Constants.TOOLTIP_INTERVAL;
            m_toolTipTimer.Tick += new EventHandler(ToolTipTick);

            m_toolTipTimer_Stop = new Timer();
            m_toolTipTimer_Stop.Interval = Constants.TOOLTIP_INTERVAL_CLOSE;
            m_toolTipTimer_Stop.Tick += new EventHandler(ToolTipTick1);


            if (components == null)
            {
                components = new System.ComponentModel.Container();
            }

            // Hands OnDispose to a Disposer held in components, which Dispose disposes when the
            // control is disposed.
            components.Add(new ScopeGUI.Disposer(OnDispose));

            // The primary Y axis stays hidden; values are labelled by the per-unit axes that
            // SeriesAdd creates.
            this.PrimaryYAxis.IsVisible = false;
            this.PrimaryXAxis.GridLineType.ForeColor = _GridColor;
        }

   
        /// <summary>
        /// When the X axis dimensions change, a showing popup is hidden and the close timer
        /// stopped, since its position and value may no longer match the plot.
        /// </summary>
        void PrimaryXAxis_DimensionsChanged(object sender, EventArgs e)
        {
            if (this.m_toolTip_Visible)
            {
                this.m_toolTip.HidePopup(PopupCloseType.HideCalled);
                m_toolTipTimer_Stop.Enabled = false;
            }
        }
        


        /// <summary>
        /// Detaches every handler wired in the constructor, drops all subscribers of the three
        /// trace events, and disposes the timers and tooltip; fields are set to null so repeated
        /// calls skip them.
        /// </summary>
        void OnDispose(bool disposing)
        {
            this.ChartRegionClick -= GraphControl_ChartRegionClick;
            this.MouseMove -= GraphControl_MouseMove;
            this.MouseDown-=GraphControl_MouseDown;
            this.MouseLeave-=GraphControl_MouseLeave;
            if (this.PrimaryXAxis != null)
            {
                this.PrimaryXAxis.DimensionsChanged -= PrimaryXAxis_DimensionsChanged;
            }

            TraceSelected = null;
            TraceCommentAdd = null;
            TraceRemove = null;
            if (m_toolTipTimer != null)
            {
                m_toolTipTimer.Tick -= ToolTipTick;
                m_toolTipTimer.Dispose();
                m_toolTipTimer = null;
            }


            if (m_toolTipTimer_Stop != null)
            {
                m_toolTipTimer_Stop.Tick -= ToolTipTick1;
                m_toolTipTimer_Stop.Dispose();
                m_toolTipTimer_Stop = null;
            }

            if (m_toolTip != null)
            {
                m_toolTip.Dispose();
                m_toolTip = null;
            }
        }

        /// <summary>
        /// Show-timer tick: works only when the cursor is over a series in the chart area and no
        /// mouse button is held, otherwise it hides any popup that is showing.
        /// </summary>
        void ToolTipTick(object sender, EventArgs e)
        {
            if (this.Series.Count == 0)
                return;
            ChartRegion hitTipRegion = ChartRegions.HitTest(base.PointToClient(Control.MousePosition));
            if (hitTipRegion != null && Control.MouseButtons == MouseButtons.None &&
                hitTipRegion.Type == ChartRegionType.ChartArea &&
                hitTipRegion.SeriesIndex != INVALID_REGION_INDEX)
            {
                // The cursor is turned into a chart value and back into a point, and the Y value
                // is then read on the series' own axis, because each trace may use a per-unit axis
                // rather than the primary one.
                ChartPoint value = ChartArea.GetValueByPoint(base.PointToClient(Control.MousePosition));
                Point screenPoint = ChartArea.GetPointByValue(value);
                ChartSeries sr = Series[hitTipRegion.SeriesIndex];
                double realYaxisValue = sr.YAxis.GetRealValue(screenPoint);
                string yAxisLabel = sr.YAxisLabel;
                string xAxisLabel = sr.XAxisLabel;
                string traceLabel = sr.Text;
                string tip;
                int yRoundingPlaces = Series[hitTipRegion.SeriesIndex].YAxis.RoundingPlaces;
                int xRoundingPlaces = Series[hitTipRegion.SeriesIndex].XAxis.RoundingPlaces;
                // An X label of exactly "ms" switches to time formatting through GetFormatedLabel;
                // any other label is rounded to the X axis RoundingPlaces and has the label
                // appended.
                if ("ms".Equals(xAxisLabel))
                {
                    tip = string.Format(Resources.TOOLTIP_FORMAT, traceLabel,
                                                GetFormatedLabel(value.X), Math.Round(realYaxisValue,
                                                yRoundingPlaces) + " " + yAxisLabel);
                }
                else
                {
                    tip = string.Format(Resources.TOOLTIP_FORMAT, traceLabel,
                                                Math.Round(value.X, xRoundingPlaces).ToString()
                                                + " " + xAxisLabel, Math.Round(realYaxisValue,
                                                yRoundingPlaces) + " " + yAxisLabel);
                }
                // The popup is placed at the screen cursor position shifted by the tooltip offset
                // constants.
                Point ManualPt = Control.MousePosition;
                ManualPt.Offset(Constants.TOOLTIP_OFFSET_X, Constants.TOOLTIP_OFFSET_Y);
                m_toolTip.Text = tip;
                m_toolTip.ShowPopup(ManualPt);
                m_toolTip_Visible = true;
                m_toolTipTimer_Stop.Enabled = true;
                // The show timer is stopped so the tooltip appears once per pause, and the close
                // timer will hide it after its own interval.
                m_toolTipTimer.Enabled = false;
            }
            else
            {
                if (m_toolTip_Visible)
                {
                    m_toolTip.HidePopup(PopupCloseType.HideCalled);
                    m_toolTip_Visible = false;
                    m_toolTipTimer_Stop.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Close-timer tick: hides the popup and stops itself, so it fires at most once per shown
        /// tooltip.
        /// </summary>
        void ToolTipTick1(object sender, EventArgs e)
        {
            if (m_toolTip_Visible)
            {
                m_toolTip.HidePopup(PopupCloseType.HideCalled);
                m_toolTip_Visible = false;
                m_toolTipTimer_Stop.Enabled = false;
            }
        }

        /// <summary>
        /// Turns a millisecond value into a time label: under 1 s it keeps 3 decimals, under 2
        /// minutes it gives seconds plus milliseconds, under 2 hours minutes plus seconds, else
        /// hours, minutes and seconds. For 65432.7 the value is truncated to 65432 ms, so sec =
        /// 1*60+5 = 65 and rem_ms = 432. Negative values give negative parts.
        /// </summary>
        string GetFormatedLabel(double value)
        {
            String formatedString = string.Empty;
            // The cast to long drops the fraction, so only the first branch keeps sub-millisecond
            // digits.
            TimeSpan timeSpan = new TimeSpan(((long)value) * TimeSpan.TicksPerMillisecond);
            if (value < 1000 && value > -1000)
            {
                formatedString = string.Format(Resources.AxisLabel_0_ms, Math.Round(value, 3));
            }
            else if (value < 120000 && value > -120000)
            { // 2 Minutes in milliseconds or -2 Minutes in milliseconds
                int sec = timeSpan.Minutes * 60 + timeSpan.Seconds;
                int rem_ms = timeSpan.Milliseconds;
                formatedString = rem_ms == 0 ? string.Format(Resources.AxisLabel_0_sec, sec)
                    : string.Format(Resources.AxisLabel_0_sec_1_ms, sec, rem_ms);
            }
            else if (value < 7200000 && value > -7200000)
            { // 2 Hours in millisecond or minus
                int min = timeSpan.Hours * 60 + timeSpan.Minutes;
                int sec = timeSpan.Seconds;
                formatedString = sec == 0 ? string.Format(Resources.AxisLabel_0_min, min)
                    : string.Format(Resources.AxisLabel_0_min_1_sec, min, sec);
            }
            else
            {
                // Days are folded into hours, e.g. 7230000 ms is 2 h 0 min 30 s, giving hour 2,
                // minutes 0, sec 30.
                int hour = timeSpan.Days * 24 + timeSpan.Hours;
                int sec = timeSpan.Seconds;
                if (sec == 0)
                {
                    formatedString = string.Format(Resources.AxisLabel_0_hr_1_min, hour, timeSpan.Minutes);
                }
                else
                {
                    formatedString = string.Format(Resources.AxisLabel_0_hr_1_min_2_sec, hour, timeSpan.Minutes, sec);
                }
            }
            return formatedString;
        }

        void GraphControl_MouseLeave(object sender, EventArgs e)
        {
            if (this.Series.Count == 0)
                return;

            // Leaving the control stops both timers but does not hide a popup that is already
            // showing.
            m_toolTipTimer.Enabled = false;
            m_toolTipTimer_Stop.Enabled = false;
        }

        /// <summary>
        /// Any button press hides a showing tooltip, so it never covers a click or drag.
        /// </summary>
        void GraphControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.Series.Count == 0)
                return;
            if (m_toolTip_Visible)
            {
                m_toolTip.HidePopup(PopupCloseType.HideCalled);
                m_toolTip_Visible = false;
                m_toolTipTimer_Stop.Enabled = false;
            }
        }

        void GraphControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.Series.Count == 0)
                return;
            Point point = new Point(e.X, e.Y);
            if (m_lastMousePoint != point)
            {
                if (m_toolTip_Visible)
                {
                    this.m_toolTip.HidePopup();
                    m_toolTip_Visible = false;
                }
                // Disabling and then re-enabling restarts the show timer's countdown, so the
                // tooltip appears only after the mouse rests; while a button is held the timer
                // stays off.
                m_toolTipTimer.Enabled = false;
                m_toolTipTimer.Enabled = Control.MouseButtons == MouseButtons.None;
            }
            m_lastMousePoint = new Point(e.X, e.Y);
        }

        void GraphControl_ChartRegionClick(object sender, ChartRegionMouseEventArgs e)
        {
            if (e != null && e.Region != null)
            {
                // The region's index is stored first; a click outside the chart area resets it, so
                // the context menu then cancels.
                clickedSeriesIndex = e.Region.SeriesIndex;
                if (clickedSeriesIndex != INVALID_REGION_INDEX)
                {
                    if (e.Region.Type == ChartRegionType.ChartArea)
                    {
                        ChartSeries trace = this.Model.Series[clickedSeriesIndex];

                        if (trace != null && TraceSelected != null)
                        {
                            // TraceSelected reports this control as sender, while the menu
                            // handlers pass the clicked menu item.
                            TraceSelected(this, new TraceEventArgs(null, trace.Name));
                        }
                    }
                    else
                    {
                        clickedSeriesIndex = INVALID_REGION_INDEX;
                    }
                }
            }
        }

        void graphContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // Cancelling here keeps the context menu from opening unless the last region click hit
            // a trace.
            if (clickedSeriesIndex == INVALID_REGION_INDEX)
            {
                e.Cancel = true;
            }
        }

        void toolStripAddTraceComment_Click(object sender, EventArgs e)
        {
            if (clickedSeriesIndex != INVALID_REGION_INDEX)
            {
                ChartSeries trace = this.Model.Series[clickedSeriesIndex];
                if (trace != null && TraceCommentAdd != null)
                {
                    TraceCommentAdd(sender, new TraceEventArgs(null, trace.Name));
                }
            }
        }

        void toolStripDeleteTrace_Click(object sender, EventArgs e)
        {
            if (clickedSeriesIndex != INVALID_REGION_INDEX)
            {
                ChartSeries trace = this.Model.Series[clickedSeriesIndex];
                if (trace != null && TraceRemove != null)
                {
                    TraceRemove(sender, new TraceEventArgs(null, trace.Name));
                }
            }
        }

        /// <summary>
        /// Reuses the axis already made for the channel's unit and raises its count, or creates a
        /// new vertical axis coloured and titled from the channel. The trace's series is bound to
        /// that axis, added to the chart, and looked up again through traceInfo.Id to set the X
        /// label, Y label and text that ToolTipTick reads later.
        /// </summary>
        internal void SeriesAdd(ChannelGraphInfo channelGraphInfo, TraceGraphInfo traceInfo)
        {
            string unit = channelGraphInfo.Unit;
            if (!axisList.ContainsKey(unit))
            {
                ChartAxis axis = new ChartAxis(ChartOrientation.Vertical);
                axis.GridLineType.ForeColor = _GridColor;
                axis.DesiredIntervals = 10;
                axis.EdgeLabelsDrawingMode = ChartAxisEdgeLabelsDrawingMode.Shift;
                axis.LabelAlignment = StringAlignment.Near;
                axis.LabelIntersectAction = ChartLabelIntersectAction.Shift;
                axis.MakeBreaks = false;
                axis.PreferZero = false;
                axis.ForeColor = channelGraphInfo.Color;
                axis.TitleColor = channelGraphInfo.Color;
                axis.LineType.Width = 1.5f;
                axis.LineType.ForeColor = channelGraphInfo.Color;
                axis.Title = channelGraphInfo.LabelY;
                this.Axes.Add(axis);
                axisList.Add(unit, axis);
                axesCount.Add(unit, 1);
                // Each new axis gets its rounding places from the range interval whenever its
                // visible range changes.
                axis.VisibleRangeChanged += axis_VisibleRangeChanged;
            }
            else
            {
                int count = axesCount[unit];
                axesCount[unit] = count + 1;
            }

            traceInfo.DataSeries.YAxis = axisList[unit];

            this.Series.Add(traceInfo.DataSeries);
            this.Series[traceInfo.Id].XAxisLabel = channelGraphInfo.LabelX;
            this.Series[traceInfo.Id].YAxisLabel = channelGraphInfo.LabelY;
            this.Series[traceInfo.Id].Text = channelGraphInfo.DisplayText;
        }

        /// <summary>
        /// Picks rounding places from the axis interval: an interval of 0.00005 fails the 0.000001
        /// and 0.00001 checks and passes the 0.0001 check, giving 5. Intervals between 0.001 and
        /// 0.01 and larger ones both get 3.
        /// </summary>
        void axis_VisibleRangeChanged(object sender, EventArgs e)
        {
            ChartAxis axis = sender as ChartAxis;
            if (axis == null)
                return;
            if (axis.Range.Interval >= -0.000001 && axis.Range.Interval <= 0.000001)
            {
                axis.RoundingPlaces = 7;
            }
            else if (axis.Range.Interval >= -0.00001 && axis.Range.Interval <= 0.00001)
            {
                axis.RoundingPlaces = 6;
            }
            else if (axis.Range.Interval >= -0.0001 && axis.Range.Interval <= 0.0001)
            {
                axis.RoundingPlaces = 5;
            }
            else if (axis.Range.Interval >= -0.001 && axis.Range.Interval <= 0.001)
            {
                axis.RoundingPlaces = 4;
            }
            else if (axis.Range.Interval >= -0.01 && axis.Range.Interval <= 0.01)
            {
                axis.RoundingPlaces = 3;
            }
            else
            {
                axis.RoundingPlaces = 3;
            }
        }

        /// <summary>
        /// Removes every per-unit axis from the chart and clears both dictionaries; series in the
        /// Series collection are not touched here.
        /// </summary>
        internal void SeriesClear()
        {
            foreach (KeyValuePair<string, ChartAxis> keyValuePair in axisList)
            {
                this.Axes.Remove(keyValuePair.Value);
            }

            axisList.Clear();
            axesCount.Clear();
        }

        /// <summary>
        /// Recolours the line, labels and title of the unit's axis; a unit with no axis is ignored.
        /// </summary>
        internal void UpdateColor(ChannelGraphInfo channelGraphInfo)
        {
            if (axisList.ContainsKey(channelGraphInfo.Unit))
            {
                axisList[channelGraphInfo.Unit].LineType.ForeColor = channelGraphInfo.Color;
                axisList[channelGraphInfo.Unit].ForeColor = channelGraphInfo.Color;
                axisList[channelGraphInfo.Unit].TitleColor = channelGraphInfo.Color;
            }
        }

        /// <summary>
        /// Lowers the unit's reference count, or removes the axis and both dictionary entries when
        /// this was its last trace. The series is removed even if the unit has no axis.
        /// </summary>
        internal void SeriesRemove(ChannelGraphInfo channelGraphInfo, TraceGraphInfo traceGraphInfo)
        {
            string unit = channelGraphInfo.Unit;
            if (axisList.ContainsKey(unit))
            {
                if (axesCount[unit] == 1)
                {
                    ChartAxis axis = axisList[unit];
                    this.Axes.Remove(axis);
                    axisList.Remove(unit);
                    axesCount.Remove(unit);
                }
                else
                {
                    axesCount[unit] = --axesCount[unit];
                }
            }
            this.Series.Remove(traceGraphInfo.Series);
        }

        #region Implementation

        /// <summary>
        /// Builds the context menu with delete and add-comment items and sets the primary X axis to
        /// a fixed range of 0 to 1 with an interval of 0.2 and no padding.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphControl));
            this.graphContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripDeleteTrace = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripAddTraceComment = new System.Windows.Forms.ToolStripMenuItem();
            this.graphContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // graphContextMenu
            // 
            resources.ApplyResources(this.graphContextMenu, "graphContextMenu");
            this.graphContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDeleteTrace,
            this.toolStripAddTraceComment});
            this.graphContextMenu.Name = "graphContextMenu";
            this.graphContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.graphContextMenu_Opening);
            // 
            // toolStripDeleteTrace
            // 
            this.toolStripDeleteTrace.Image = global::Oscilloscope.Graph.Properties.Resources.delete;
            this.toolStripDeleteTrace.Name = "toolStripDeleteTrace";
            resources.ApplyResources(this.toolStripDeleteTrace, "toolStripDeleteTrace");
            this.toolStripDeleteTrace.Click += new System.EventHandler(this.toolStripDeleteTrace_Click);
            // 
            // toolStripAddTraceComment
            // 
            this.toolStripAddTraceComment.Image = global::Oscilloscope.Graph.Properties.Resources.addcomment;
            this.toolStripAddTraceComment.Name = "toolStripAddTraceComment";
            resources.ApplyResources(this.toolStripAddTraceComment, "toolStripAddTraceComment");
            this.toolStripAddTraceComment.Click += new System.EventHandler(this.toolStripAddTraceComment_Click);
            // 
            // GraphControl
            // 
            this.AddRandomSeries = false;
            this.ContextMenuStrip = this.graphContextMenu;
            this.DisplayChartContextMenu = false;
            this.DisplaySeriesContextMenu = false;
            this.ElementsSpacing = 0;
            this.Legend.BackInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))))
            , System.Drawing.Color.Transparent
            );
            this.Legend.Font = ((System.Drawing.Font)(resources.GetObject("GraphControl.Legend.Font")));
            this.Legend.ItemsSize = new System.Drawing.Size(10, 10);
            this.Legend.Location = ((System.Drawing.Point)(resources.GetObject("GraphControl.Legend.Location")));
            this.Legend.RepresentationType = Syncfusion.Windows.Forms.Chart.ChartLegendRepresentationType.TextOnly;
            this.Legend.Spacing = 10;
            this.Legend.TabStop = false;
            this.Legend.Visible = ((bool)(resources.GetObject("GraphControl.Legend.Visible")));
            resources.ApplyResources(this, "$this");
            this.MinZoomFactorX = 0.002;
            this.PrimaryXAxis.DesiredIntervals = 10;
            this.PrimaryXAxis.EdgeLabelsDrawingMode = Syncfusion.Windows.Forms.Chart.ChartAxisEdgeLabelsDrawingMode.Shift;
            this.PrimaryXAxis.ForceZero = true;
            this.PrimaryXAxis.LabelIntersectAction = Syncfusion.Windows.Forms.Chart.ChartLabelIntersectAction.Shift;

            this.PrimaryXAxis.LabelRotateAngle = 45;
            this.PrimaryXAxis.Range = new Syncfusion.Windows.Forms.Chart.MinMaxInfo(0, 1, 0.2);
            this.PrimaryXAxis.RangePaddingType = Syncfusion.Windows.Forms.Chart.ChartAxisRangePaddingType.None;
            this.PrimaryXAxis.RangeType = Syncfusion.Windows.Forms.Chart.ChartAxisRangeType.Set;
            this.PrimaryXAxis.RoundingPlaces = 4;

            this.PrimaryYAxis.DesiredIntervals = 10;

            this.PrimaryYAxis.EdgeLabelsDrawingMode = Syncfusion.Windows.Forms.Chart.ChartAxisEdgeLabelsDrawingMode.Shift;
            this.PrimaryYAxis.LabelAlignment = System.Drawing.StringAlignment.Near;
            this.PrimaryYAxis.LabelIntersectAction = Syncfusion.Windows.Forms.Chart.ChartLabelIntersectAction.Shift;
            this.PrimaryYAxis.PreferZero = false;
            this.PrimaryYAxis.RoundingPlaces = 3;
            this.ShadowColor = new Syncfusion.Drawing.BrushInfo();
            this.Title.Name = "Default";
            this.graphContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Context menu and its items, created in InitializeComponent and owned through components.
        /// </summary>
        System.Windows.Forms.ContextMenuStrip graphContextMenu;
        System.Windows.Forms.ToolStripMenuItem toolStripDeleteTrace;
        System.Windows.Forms.ToolStripMenuItem toolStripAddTraceComment;

        #endregion

        /// <summary>
        /// Disposing components also disposes the context menu and the Disposer, which carries
        /// OnDispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        } } }
