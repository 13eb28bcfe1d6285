/*
 * Plots oscilloscope channels and their traces in a Windows Forms user control. It works in one of
 * two modes: single view puts all traces on one shared chart, and multi view gives each channel
 * its own chart, stacked in a scrolling panel. Callers first register channels, then add traces to
 * them, then stream points through UpdateTrace or UpdateTraceData. The channels dictionary is the
 * shared model, and graphControlsList holds the per-channel chart containers, which exist only in
 * multi view. Most public operations branch on AllowMultiview and act either on defaultGraph or on
 * every container; batch operations clear the refresh flag so RefreshScopeControl runs once at the
 * end. Tool state is not kept here: Enable and Checked raise ToolEnabledEvent and ToolCheckedEvent
 * with a tool name. X ranges come from the stored delay and duration or from the data extents,
 * rounded to a nice interval, and zoom, pan and the shared horizontal scrollbar keep the axes'
 * zoom positions in step.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Oscilloscope.Graph.Data;
using Oscilloscope.Graph.Properties;
using ScopeGUI;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Chart;
using Syncfusion.Windows.Forms.Chart.Scrolling;
using GUILibraryInterfaces.Architecture;
using MinMaxInfo = Syncfusion.Windows.Forms.Chart.MinMaxInfo;

#endregion

namespace Oscilloscope.Graph.Components
{
    /// <summary>
    /// ScopeControl used to display one or more traces
    /// </summary>
    public class ScopeControl : UserControl, IUICulture
    {
        #region Constants

        /// <summary>
        /// Passed as the parameter to every chart command run here, namely zoom in, zoom out and
        /// reset zooming.
        /// </summary>
        private const string COMMAND_PARAMETER = "chart";
        /// <summary>
        /// An axis whose ZoomFactor equals this value is not zoomed. The pan handler only moves an
        /// axis scrollbar when the factor differs from it.
        /// </summary>
        private const double MinimumZoomfactor = 1;

        #endregion

        /// <summary>
        /// Model of every channel, keyed by channel id; each ChannelGraphInfo owns its traces,
        /// keyed by trace id. Both view modes share it, and a mode switch rebuilds every chart from
        /// it.
        /// </summary>
        private readonly Dictionary<string, ChannelGraphInfo> channels = new Dictionary<string, ChannelGraphInfo>();
        /// <summary>
        /// One chart container per channel id, filled only in multi view. SwitchToSingleView
        /// empties it through ClearAdditionalGraphs, so in single view every loop over it does
        /// nothing.
        /// </summary>
        private readonly Dictionary<string, GraphControlContainer> graphControlsList = new Dictionary<string, GraphControlContainer>();

        /// <summary>
        /// A single brush instance used as the background of defaultGraph and of every chart set up
        /// in SetGraphControlProperties.
        /// </summary>
        private readonly BrushInfo backInterior = new BrushInfo(Color.White);

        /// <summary>
        /// Set by the pan MouseDown handler and cleared on MouseUp. MouseMove only pans while it is
        /// true.
        /// </summary>
        private bool mouseDown;
        /// <summary>
        /// Data-space X and Y of the point where the pan drag started. Each mouse move compares the
        /// current pointer value against them.
        /// </summary>
        private double panClickPointX;
        private double panClickPointY;
        private ScopeGUI.TraceDisplayType _displayType;
        private ScopeGUI.ScopeStates _scopesStatusManagement;
        private bool _ZoomAreaChecked;

        /// <summary>
        /// Result of the last ActivateZoomButton call. UpdateButtonStatus reads it to decide
        /// whether ZoomOut stays enabled.
        /// </summary>
        private bool zoomed;
        /// <summary>
        /// Desired legend state, copied to new charts. The single-view legend is still hidden while
        /// no channel exists.
        /// </summary>
        private bool showLegends = true;
        private bool allowMultiView;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hosts defaultGraph and, in multi view, every per-channel container. It scrolls when the
        /// stacked charts are taller than it.
        /// </summary>
        private Panel graphHolder;
        private GraphControlContainer defaultGraph;
        /// <summary>
        /// One scrollbar shared by all charts. It stays hidden until an X magnification above 1 is
        /// seen, and its Value/Maximum ratio is written back as each axis's ZoomPosition.
        /// </summary>
        private ChartHScrollBarEx horizontalScroll;
        private Panel panel;

        public ScopeControl()
        {
            // Set before InitializeComponent so that an X range built from XAxisMax before any
            // sampling call spans 0 to 100. InitializeDefaultGraph must follow
            // InitializeComponent, because it configures and subscribes to controls that
            // InitializeComponent creates.
            XAxisMax = 100;
            InitializeComponent();
            InitializeDefaultGraph();
        }

        /// <summary>
        /// Starting height of a new multi-view container. RefreshScopeControl later replaces it
        /// with the height from CalculateMultiviewControlHeight.
        /// </summary>
        private const int CONTROL_HEIGHT = 150;
        /// <summary>
        /// Tag put on defaultGraph. ClearAdditionalGraphs removes every container whose Tag is
        /// null, so this tag keeps the default chart from being disposed.
        /// </summary>
        private const string GRAPHCONTROL_TAG = "defaultGraph";
        /// <summary>
        /// At most this many multi-view charts share the holder's height. With more charts, each
        /// keeps that per-chart height and the holder scrolls.
        /// </summary>
        private const int MULTI_VISIBLE_VIEWS = 4;
        private const int NUMBER_ZERO = 0;
        /// <summary>
        /// Starting LargeChange of the horizontal scrollbar.
        /// </summary>
        private const int VISIBLE_GRID = 10;
        /// <summary>
        /// Number of traces per channel that the age logic in UpdateTraceAge handles. A switch of
        /// the active trace from this number back to 1 sets FifthTraceReached.
        /// </summary>
        private const int NUMBER_OF_TRACES_MAX = 4;

        /// <summary>
        /// While false, RefreshScopeControl returns at once. Methods that change several charts
        /// clear it, do their work, then set it and refresh once. This also stops the resize
        /// refresh of graphHolder from running on a half-built view.
        /// </summary>
        private bool refresh;
        private bool showGridLines = true;

        /// <summary>
        /// Visible X span set by SetTraceSamplingWindow. UpdateTrace shifts the axis by half of it
        /// whenever the data reaches the right edge.
        /// </summary>
        private double windowSize;
        /// <summary>
        /// Total sampling time. Once sampligWindowSet is true, UpdateTrace never scrolls the X axis
        /// past it.
        /// </summary>
        private double duration;
        private bool sampligWindowSet;
        /// <summary>
        /// Id of the channel whose trace was last selected, or whose axis draws the grid in single
        /// view. SwitchToSingleView uses it to restore the selection.
        /// </summary>
        private string selectedChannelId;

        /// <summary>
        /// Raised with this control as sender when a chart asks for a trace to be removed. The
        /// handler that raises it does not remove the series itself.
        /// </summary>
        public event EventHandler<TraceEventArgs> TraceRemoved;
        /// <summary>
        /// Raised when a trace is picked in a chart. It is also raised with an empty trace id when
        /// another channel is selected automatically after a removal or a switch to single view.
        /// </summary>
        public event EventHandler<TraceEventArgs> TraceSelected;
        /// <summary>
        /// Forwarded unchanged, keeping the original chart as sender.
        /// </summary>
        public event EventHandler<TraceEventArgs> TraceCommentAdd;

        /// <summary>
        /// Adds the trace. Used for adding oscilloscope trace/
        /// </summary>
        /// <param name="traceInfo">The trace info.</param>
        /// <param name="channelId">The associated channel id</param>
        public void AddTrace(TraceGraphInfo traceInfo, string channelId)
        {
            // Does nothing for a null trace, an empty or unknown channel id, or a trace id the
            // channel already holds, so a trace joins an existing channel at most once. The trace
            // takes the channel's color, visibility and display text before its series is created.
            ChannelGraphInfo channelGraphInfo;
            if (traceInfo == null || string.IsNullOrEmpty(channelId) || !channels.TryGetValue(channelId, out channelGraphInfo) || channelGraphInfo.Traces.ContainsKey(traceInfo.Id))
            {
                return;
            }

            // In multi view this is the channel's own chart; in single view it is the shared
            // defaultGraph.
            GraphControl control = GetGraphControlByChannelId(channelId);
            control.BeginUpdate();

            traceInfo.Color = channelGraphInfo.Color;
            traceInfo.Visible = channelGraphInfo.Visible;
            traceInfo.DisplayText = channelGraphInfo.DisplayText;

            channelGraphInfo.Traces.Add(traceInfo.Id, traceInfo);

            // Region calculation is off while the series is added and back on before EndUpdate, so
            // it runs once for the finished chart.
            control.CalcRegions = false;
            control.SeriesAdd(channelGraphInfo, traceInfo);
            control.CalcRegions = true;
            control.EndUpdate();
            // Once this is set, SetTraceSampling takes the X range from the data extents rather
            // than from the sampling duration.
            IsTracePresent = true;
        }

        /// <summary>
        /// Adds the channel.
        /// </summary>
        /// <param name="channelInfo">The channel info.</param>
        public void AddChannel(ChannelGraphInfo channelInfo)
        {
            // Silently ignores null. Duplicate channel ids are also ignored below.
            if (channelInfo == null)
            {
                return;
            }

            if (channels.ContainsKey(channelInfo.Id))
            {
                return;
            }

            channels.Add(channelInfo.Id, channelInfo);
            // Clearing refresh means the graphHolder resize caused by adding a container does not
            // refresh a view that is still being built.
            refresh = false;
            if (AllowMultiview)
            {
                // In multi view each channel gets its own chart container, docked at the top of
                // graphHolder. All of the channel's existing traces are bound to it, and the
                // channel is marked selected, as every multi-view channel is.
                var newGraphControl = new GraphControlContainer();
                newGraphControl.GraphControl.BeginUpdate();
                newGraphControl.Dock = DockStyle.Top;
                newGraphControl.Height = CONTROL_HEIGHT;
                SetGraphControlProperties(newGraphControl.GraphControl);
                graphControlsList.Add(channelInfo.Id, newGraphControl);
                graphHolder.Controls.Add(newGraphControl);
                BindChannelInfoToGraph(newGraphControl.GraphControl, channelInfo);

                channelInfo.Selected = true;
                newGraphControl.GraphControl.EndUpdate();
            }
            else
            {
                // In single view the channel's traces become series of the shared chart, and no
                // new control is created.
                defaultGraph.GraphControl.BeginUpdate();
                foreach (var traceGraphInfo in channelInfo.Traces)
                {
                    defaultGraph.GraphControl.SeriesAdd(channelInfo, traceGraphInfo.Value);
                }
                defaultGraph.GraphControl.EndUpdate();
            }

            refresh = true;
            RefreshScopeControl();
        }

        /// <summary>
        /// Exports the image.
        /// </summary>
        /// <param name="imageFormat">The image format.</param>
        /// <returns>
        /// A Image of the graph plot
        /// </returns>
        public Image ExportImage(ImageFormat imageFormat)
        {
            return new Bitmap(string.Empty);
        }

        /// <summary>
        /// Removes the channel.
        /// </summary>
        /// <param name="channelId">The channel id.</param>
        public void RemoveChannel(string channelId)
        {
            // Empty or unknown ids are ignored.
            if (string.IsNullOrEmpty(channelId))
            {
                return;
            }

            if (!channels.ContainsKey(channelId))
            {
                return;
            }

            refresh = false;
            if (AllowMultiview)
            {
                // Any cursors a trace shows are removed from its chart before its series goes, and
                // ShowCursors is cleared so that a later rebind does not recreate them.
                foreach (var trace in channels[channelId].Traces)
                {
                    if (graphControlsList.ContainsKey(channelId))
                    {
                        if (trace.Value.ShowCursors)
                        {
                            ConfigureCursors(graphControlsList[channelId].GraphControl, trace.Value.Series, false);
                            trace.Value.ShowCursors = false;
                        }

                        graphControlsList[channelId].GraphControl.SeriesRemove(channels[channelId], trace.Value);
                    }
                }

                // Once its series are gone, the container is detached from the panel. Its handlers
                // are then unhooked so the disposed chart no longer calls into this control, and
                // finally it is disposed.
                GraphControlContainer container = graphControlsList[channelId];
                graphHolder.Controls.Remove(container);
                UnRegisterGraphControlEvents(container.GraphControl);
                graphControlsList.Remove(channelId);
                container.Dispose();
            }
            else
            {
                foreach (var trace in channels[channelId].Traces)
                {
                    if (trace.Value.ShowCursors)
                    {
                        ConfigureCursors(defaultGraph.GraphControl, trace.Value.Series, false);
                        trace.Value.ShowCursors = false;
                    }

                    defaultGraph.GraphControl.SeriesRemove(channels[channelId], trace.Value);
                }
            }

            channels.Remove(channelId);

            //we are deleting the selected channel for singlecontrol , we should choose another channel as selected
            if (!AllowMultiview)
            {
                // Only the first remaining channel in dictionary order is examined. If it is
                // already selected, nothing changes; otherwise it becomes selected and
                // TraceSelected is raised with an empty trace id. An empty dictionary skips the
                // loop.
                foreach (var channelGraphInfo in channels)
                {
                    if (channelGraphInfo.Value.Selected)
                    {
                        break;
                    }

                    channelGraphInfo.Value.Selected = true;
                    if (TraceSelected != null)
                    {
                        TraceSelected(this, new TraceEventArgs(channelGraphInfo.Value.Id, string.Empty));
                    }

                    break;
                }
            }

            // Resets zooming and recomputes the nice X range from the data that remains.
            AutoScale();
            refresh = true;
            RefreshScopeControl();
        }

        /// <summary>
        /// Removes the trace.
        /// </summary>
        /// <param name="traceId">The trace id.</param>
        public void RemoveTrace(string traceId)
        {
            // Empty ids are ignored. An id that equals a channel id removes that whole channel
            // instead.
            if (string.IsNullOrEmpty(traceId))
            {
                return;
            }

            //remove from channel list also
            if (channels.ContainsKey(traceId))
            {
                RemoveChannel(traceId);
                return;
            }

            // Multi-view channels that lose their last trace are collected here. They are removed
            // from channels only after the loop, because the dictionary being enumerated cannot
            // change inside it.
            List<ChannelGraphInfo> channelGraphList = new List<ChannelGraphInfo>();
            foreach (var channel in channels)
            {
                string channelKey = channel.Value.Id;
                foreach (var trace in channel.Value.Traces)
                {
                    if (trace.Value.Id.Equals(traceId))
                    {
                        if (AllowMultiview)
                        {
                            if (!graphControlsList.ContainsKey(channelKey))
                            {
                                continue;
                            }

                            if (trace.Value.ShowCursors)
                            {
                                ConfigureCursors(graphControlsList[channelKey].GraphControl, trace.Value.Series, false);
                                trace.Value.ShowCursors = false;
                            }

                            graphControlsList[channelKey].GraphControl.SeriesRemove(channel.Value, trace.Value);
                            channel.Value.Traces.Remove(traceId);
                            // In multi view, a channel left with no traces also loses its chart
                            // container, which is unhooked and disposed. In single view an empty
                            // channel stays registered with no series.
                            if (channel.Value.Traces.Count == NUMBER_ZERO)
                            {
                                channelGraphList.Add(channels[channelKey]);
                                GraphControlContainer container = graphControlsList[channelKey];
                                graphHolder.Controls.Remove(container);
                                UnRegisterGraphControlEvents(container.GraphControl);
                                graphControlsList.Remove(channelKey);
                                container.Dispose();
                            }
                        }
                        else
                        {
                            if (trace.Value.ShowCursors)
                            {
                                ConfigureCursors(defaultGraph.GraphControl, trace.Value.Series, false);
                                trace.Value.ShowCursors = false;
                            }

                            defaultGraph.GraphControl.SeriesRemove(channel.Value, trace.Value);
                            channel.Value.Traces.Remove(traceId);
                        }

                        // Leaves the inner loop right after Traces.Remove, because enumerating a
                        // dictionary that was just modified would throw. The outer loop still
                        // visits the other channels, so the id is removed from every channel that
                        // holds it.
                        break;
                    }
                }
            }

            // Unlike RemoveChannel, this method runs no refresh and no AutoScale afterwards.
            foreach (var current in channelGraphList)
            {
                channels.Remove(current.Id);
            }
        }

        /// <summary>
        /// Change the trace color.
        /// </summary>
        /// <param name="channelId">Channel ID</param>
        /// <param name="channelColor">Selected Color</param>
        public void SetChannelColor(string channelId, Color channelColor)
        {
            // Empty or unknown ids are ignored; the channel's color is stored first.
            if (string.IsNullOrEmpty(channelId))
            {
                return;
            }

            if (channels.ContainsKey(channelId))
            {
                channels[channelId].Color = channelColor;
                // Cursors take their color from the series when they are created, so existing
                // cursors of traces with ShowCursors are recolored here directly. A cursor belongs
                // to a trace when it is attached to that trace's Series.
                if (channels[channelId].ShowCursors)
                {
                    ChartAreaCursorCollection cursorCollection = null;
                    if (AllowMultiview)
                    {
                        if (graphControlsList.ContainsKey(channelId))
                        {
                            cursorCollection = graphControlsList[channelId].GraphControl.ChartArea.InteractiveCursors;
                        }
                    }
                    else
                    {
                        cursorCollection = defaultGraph.GraphControl.ChartArea.InteractiveCursors;
                    }

                    if (cursorCollection != null)
                    {
                        foreach (var trace in channels[channelId].Traces)
                        {
                            if (trace.Value.ShowCursors)
                            {
                                foreach (ChartInteractiveCursor cursor in cursorCollection)
                                {
                                    if (cursor.Series == trace.Value.Series)
                                    {
                                        cursor.Color = channelColor;
                                    }
                                }
                            }
                        }
                    }
                }

                // UpdateColor pushes the stored channel color to the chart's series, and Refresh
                // repaints the container.
                if (AllowMultiview)
                {
                    if (graphControlsList.ContainsKey(channelId))
                    {
                        graphControlsList[channelId].GraphControl.UpdateColor(channels[channelId]);
                        graphControlsList[channelId].Refresh();
                    }
                }
                else
                {
                    defaultGraph.GraphControl.UpdateColor(channels[channelId]);
                    defaultGraph.Refresh();
                }
            }
        }

        #region channel manipulations

        /// <summary>
        /// Sets the channel visibility.
        /// </summary>
        /// <param name="channelId">The channel id.</param>
        /// <param name="isVisible">if set to <c>true</c> [is visible].</param>
        public void SetChannelVisibility(string channelId, bool isVisible)
        {
            // Unknown ids are ignored.
            if (!channels.ContainsKey(channelId))
            {
                return;
            }

            refresh = false;
            channels[channelId].Visible = isVisible;
            if (AllowMultiview)
            {
                // In multi view the whole container is hidden. That also removes it from
                // VisibleGraphControlCount, so the remaining charts grow on the refresh below.
                graphControlsList[channelId].Visible = isVisible;
            }
            else
            {
                // In single view each series is hidden on its own. Cursors are removed on hide and
                // added again on show, while ShowCursors stays true, so they return with the
                // trace.
                foreach (var traceInfoEntry in channels[channelId].Traces)
                {
                    if (traceInfoEntry.Value.ShowCursors)
                    {
                        ConfigureCursors(defaultGraph.GraphControl, traceInfoEntry.Value.Series, isVisible);
                    }

                    defaultGraph.GraphControl.Series[traceInfoEntry.Value.Id].Visible = isVisible;
                }
            }

            refresh = true;
            RefreshScopeControl();
        }

        /// <summary>
        /// Gets the channel visibility.
        /// </summary>
        /// <param name="channelId">The channel id.</param>
        /// <returns></returns>
        public bool GetChannelVisibility(string channelId)
        {
            // An unknown id gives false. In single view the channel counts as visible when any one
            // of its series is visible, so a channel with no traces reports false.
            bool result = false;
            if (channels.ContainsKey(channelId))
            {
                if (AllowMultiview)
                {
                    result = graphControlsList[channelId].Visible;
                }
                else
                {
                    foreach (var trace in channels[channelId].Traces)
                    {
                        result |= defaultGraph.GraphControl.Series[trace.Value.Id].Visible;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Selects the channel.
        /// </summary>
        /// <param name="channelId">The channel id.</param>
        public void SelectChannel(string channelId)
        {
            // Selects the channel's trace whose Age is Age4. SelectTrace unselects all traces
            // first, so if several traces carry that age only the last one in dictionary order
            // stays selected. This programmatic path raises no TraceSelected.
            if (!channels.ContainsKey(channelId))
            {
                return;
            }

            foreach (var traceGraphInfoEntry in channels[channelId].Traces)
            {
                if (traceGraphInfoEntry.Value.Age == TraceAge.Age4)
                {
                    SelectTrace(traceGraphInfoEntry.Value.Id, false);
                }
            }
        }

        #endregion

        #region trace data update methods

        /// <summary>
        /// Updates the trace.
        /// </summary>
        /// <param name="traceId">The trace id.</param>
        /// <param name="tracePoints">The trace points.</param>
        public void UpdateTrace(string traceId, Dictionary<double, double> tracePoints)
        {
            // Appends points to the trace with this id and, when its newest X reaches the right
            // edge, slides the window. Example with windowSize 10000, duration 60000 and
            // sampligWindowSet: range 0..10000 with XMax 10000 becomes 5000..15000 with interval
            // 1000, and RemoveTracePoint is called on that trace. Later, XMax 58000 on
            // 50000..58000 would give 63000, so the max is clamped to 60000, the min stays, and no
            // points are removed.
            if (!AllowMultiview)
            {
                defaultGraph.GraphControl.BeginUpdate();

                foreach (var channel in channels)
                {
                    foreach (var trace in channel.Value.Traces)
                    {
                        bool removeTracePoint = false;
                        if (trace.Value.Id.Equals(traceId))
                        {
                            trace.Value.AddTracePoints(tracePoints);
                            double currentMax = channel.Value.Traces[traceId].XMax;

                            // Single view scrolls as soon as XMax reaches the axis maximum (>=).
                            // The multi-view branch below waits until XMax exceeds it (>).
                            if (currentMax >= defaultGraph.GraphControl.PrimaryXAxis.Range.Max)
                            {
                                double newXMax = currentMax + (windowSize / 2.0);
                                double newXMin = defaultGraph.GraphControl.PrimaryXAxis.Range.Min + (windowSize / 2.0);
                                if (newXMax > duration && sampligWindowSet)
                                {
                                    removeTracePoint = false;
                                    newXMax = duration;
                                    newXMin = defaultGraph.GraphControl.PrimaryXAxis.Range.Min;
                                }
                                else
                                {
                                    removeTracePoint = true;
                                }

                                // The interval keeps ten divisions across the new span, whether
                                // the range was shifted or clamped.
                                double intervalNew = (newXMax - newXMin) / 10.0;
                                MinMaxInfo newZoomRange = new MinMaxInfo(newXMin, newXMax, intervalNew);
                                defaultGraph.GraphControl.PrimaryXAxis.Range = newZoomRange;
                            }
                        }

                        // Only the updated trace that scrolled the graph drops points.
                        if (removeTracePoint)
                        {
                            // The cast applies to windowSize before both integer divisions. A
                            // 10000 window passes 5, while any window under 2000 passes 0.
                            trace.Value.RemoveTracePoint((int)windowSize / 1000 / 2);
                        }
                    }
                }

                defaultGraph.GraphControl.EndUpdate();
            }
            else
            {
                // In multi view the chart is found through the trace's ParentChannelId, not
                // through the enclosing channel key. No BeginUpdate/EndUpdate bracket is used
                // here.
                foreach (var channel in channels)
                {
                    foreach (var trace in channel.Value.Traces)
                    {
                        bool removeTracePoint = false;
                        if (trace.Value.Id.Equals(traceId) && graphControlsList[channel.Value.Traces[traceId].ParentChannelId] != null)
                        {
                            var graphControl = graphControlsList[channel.Value.Traces[traceId].ParentChannelId].GraphControl;
                            trace.Value.AddTracePoints(tracePoints);
                            double currentMax = channel.Value.Traces[traceId].XMax;
                            if (currentMax > graphControl.PrimaryXAxis.Range.Max)
                            {
                                double newXMax = currentMax + (windowSize / 2.0);
                                double newXMin = graphControl.PrimaryXAxis.Range.Min + (windowSize / 2.0);
                                if (newXMax > duration && sampligWindowSet)
                                {
                                    removeTracePoint = false;
                                    newXMax = duration;
                                    newXMin = graphControl.PrimaryXAxis.Range.Min;
                                }
                                else
                                {
                                    removeTracePoint = true;
                                }

                                double intervalNew = (newXMax - newXMin) / 10.0;
                                MinMaxInfo newZoomRange = new MinMaxInfo(newXMin, newXMax, intervalNew);
                                graphControl.PrimaryXAxis.Range = newZoomRange;
                            }
                        }

                        if (removeTracePoint)
                        {
                            trace.Value.RemoveTracePoint((int)windowSize / 1000 / 2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the trace data.
        /// </summary>
        /// <param name="traceId">The trace id.</param>
        /// <param name="data">The data.</param>
        public void UpdateTraceData(string traceId, Dictionary<double, double> data)
        {
            // Adds points to each trace with this id without touching the axis range, so unlike
            // UpdateTrace the view never scrolls. Each append is bracketed by the owning chart's
            // BeginUpdate and EndUpdate.
            if (!AllowMultiview)
            {
                foreach (var channel in channels)
                {
                    foreach (var trace in channel.Value.Traces)
                    {
                        if (trace.Value.Id.Equals(traceId))
                        {
                            defaultGraph.GraphControl.BeginUpdate();
                            trace.Value.AddTracePoints(data);
                            defaultGraph.GraphControl.EndUpdate();
                        }
                    }
                }
            }
            else
            {
                foreach (var channel in channels)
                {
                    foreach (var trace in channel.Value.Traces)
                    {
                        if (trace.Value.Id.Equals(traceId) && graphControlsList[channel.Value.Traces[traceId].ParentChannelId] != null)
                        {
                            var control = graphControlsList[channel.Value.Traces[traceId].ParentChannelId].GraphControl;
                            control.BeginUpdate();
                            trace.Value.AddTracePoints(data);
                            control.EndUpdate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set by UpdateTraceAge when the active trace wraps from 4 back to 1. Nothing in this
        /// control clears it, so from then on ages rotate instead of being recomputed.
        /// </summary>
        public bool FifthTraceReached { get; set; }

        /// <summary>
        /// Decrements the trace Age count.
        /// </summary>
        /// <param name="channelId">The channel id.</param>
        /// <param name="oldActiveTrace">The old active trace.</param>
        /// <param name="newActiveTrace">The new active trace.</param>
        public void UpdateTraceAge(string channelId, int oldActiveTrace, int newActiveTrace)
        {
            // Unknown channels are ignored. Traces are visited in dictionary order, and each
            // visited trace gets RangeTrace set to the channel's trace count. Before the wrap, the
            // first newActiveTrace traces get the age |newActiveTrace - position|: with
            // newActiveTrace 3 the ages are 2, 1 and 0, and the loop stops after the third trace.
            if (!channels.ContainsKey(channelId))
            {
                return;
            }

            int traceCount = 0;
            if (oldActiveTrace == NUMBER_OF_TRACES_MAX && newActiveTrace == 1)
            {
                FifthTraceReached = true;
            }

            foreach (var trace in channels[channelId].Traces)
            {
                trace.Value.RangeTrace = channels[channelId].Traces.Count;
                // This branch always ends in continue or break, so the second branch runs only
                // when FifthTraceReached was already true.
                if (!FifthTraceReached)
                {
                    switch (traceCount)
                    {
                        case 0:
                            trace.Value.Age = (TraceAge)Math.Abs(newActiveTrace - 1);
                            break;
                        case 1:
                            trace.Value.Age = (TraceAge)Math.Abs(newActiveTrace - 2);
                            break;
                        case 2:
                            trace.Value.Age = (TraceAge)Math.Abs(newActiveTrace - 3);
                            break;
                        case 3:
                            trace.Value.Age = (TraceAge)Math.Abs(newActiveTrace - NUMBER_OF_TRACES_MAX);
                            break;
                    }

                    traceCount++;
                    if (traceCount < newActiveTrace)
                    {
                        continue;
                    }
                    break;
                }

                if (FifthTraceReached)
                {
                    // After the wrap each numeric age steps forward: 0 becomes 1, 1 becomes 2, 2
                    // becomes 3, and 3 becomes 0. All four cases assign the same value, so only
                    // the first four traces change. A fifth trace is visited but left unchanged,
                    // and then the loop stops.
                    int age = (int)trace.Value.Age;
                    if (age > 2)
                    {
                        age = 3 - age;
                    }
                    else
                    {
                        age = age + 1;
                    }

                    switch (traceCount)
                    {
                        case 0:
                            trace.Value.Age = (TraceAge)(age);
                            break;
                        case 1:
                            trace.Value.Age = (TraceAge)(age);
                            break;
                        case 2:
                            trace.Value.Age = (TraceAge)(age);
                            break;
                        case 3:
                            trace.Value.Age = (TraceAge)(age);
                            break;
                    }

                    traceCount++;

                    if (traceCount > NUMBER_OF_TRACES_MAX)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Updates the trace Age count.
        /// </summary>
        /// <param name="channelId">The channel id.</param>
        /// <param name="traceId">The trace id.</param>
        /// <param name="age">The new trace Age.</param>
        public void UpdateTraceAge(string channelId, string traceId, TraceAge age)
        {
            // Unknown channel or trace ids are ignored; otherwise the age is set directly, with no
            // recalculation for other traces.
            if (!channels.ContainsKey(channelId) || !channels[channelId].Traces.ContainsKey(traceId))
            {
                return;
            }

            channels[channelId].Traces[traceId].Age = age;
        }

        private void ResetTraceAge(string channelId)
        {
            // Gives the first trace Age4 and the next three Age1, Age2 and Age3, in dictionary
            // order. A fifth trace is visited without change and then the loop stops. channelId
            // must exist, because channels is indexed directly.
            int traceCount = 0;
            foreach (var trace in channels[channelId].Traces)
            {
                switch (traceCount)
                {
                    case 0:
                        trace.Value.Age = TraceAge.Age4;
                        break;
                    case 1:
                        trace.Value.Age = TraceAge.Age1;
                        break;
                    case 2:
                        trace.Value.Age = TraceAge.Age2;
                        break;
                    case 3:
                        trace.Value.Age = TraceAge.Age3;
                        break;
                }

                traceCount++;

                if (traceCount > NUMBER_OF_TRACES_MAX)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Remove all traces from display.
        /// </summary>
        public void ClearTraceHMI()
        {
            // Ids are copied first because RemoveChannel deletes entries from channels, which
            // cannot happen while that dictionary is being enumerated. Each removal then refreshes
            // and autoscales on its own.
            var channelIds = new List<string>();
            foreach (var channelGraphInfoEntry in channels)
            {
                channelIds.Add(channelGraphInfoEntry.Value.Id);
            }

            foreach (string cId in channelIds)
            {
                RemoveChannel(cId);
            }
        }

        /// <summary>
        /// Clears the data points.
        /// </summary>
        public void ClearDataPoints()
        {
            // Resets every trace's points after removing any cursors it shows; ManageChartCursors
            // then updates the Cursor tool. Channels and series stay in place.
            foreach (var channel in channels)
            {
                foreach (var trace in channel.Value.Traces)
                {
                    if (trace.Value.ShowCursors)
                    {
                        if (AllowMultiview)
                        {
                            ConfigureCursors(graphControlsList[channel.Key].GraphControl, trace.Value.Series, false);
                        }
                        else
                        {
                            ConfigureCursors(defaultGraph.GraphControl, trace.Value.Series, false);
                        }

                        trace.Value.ShowCursors = false;
                        ManageChartCursors();
                    }

                    trace.Value.Reset();
                }
            }
        }

        /// <summary>
        /// Clears the data points.
        /// </summary>
        /// <param name="traceId">The trace id.</param>
        public void ClearDataPoints(string traceId)
        {
            // Does the same for each channel that holds this trace id. An id no channel holds
            // changes nothing.
            foreach (var channel in channels)
            {
                if (channel.Value.Traces.ContainsKey(traceId))
                {
                    if (channel.Value.Traces[traceId].ShowCursors)
                    {
                        if (AllowMultiview)
                        {
                            ConfigureCursors(graphControlsList[channel.Key].GraphControl, channel.Value.Traces[traceId].Series, false);
                        }
                        else
                        {
                            ConfigureCursors(defaultGraph.GraphControl, channel.Value.Traces[traceId].Series, false);
                        }

                        channel.Value.Traces[traceId].ShowCursors = false;
                        ManageChartCursors();
                    }

                    channel.Value.Traces[traceId].Reset();
                }
            }
        }

        #endregion

        #region view management

        /// <summary>
        /// Gets or sets a value indicating whether [allow multi view].
        /// </summary>
        public bool AllowMultiview
        {
            get { return allowMultiView; }
            set
            {
                // Setting the current value does nothing, so the charts are not rebuilt.
                if (allowMultiView == value)
                {
                    return;
                }

                allowMultiView = value;
                // Layout is suspended and refresh is cleared while the charts are rebuilt.
                // RefreshScopeControl then sizes them, and AutoScale resets zoom and the X range
                // for the new view.
                refresh = false;
                this.SuspendLayout();

                if (allowMultiView)
                {
                    SwitchToMultiView();
                }
                else
                {
                    SwitchToSingleView();
                }

                refresh = true;
                RefreshScopeControl();
                AutoScale();
                this.ResumeLayout(false);
            }
        }

        public event EventHandler<ToolEnabledEventArgs> ToolEnabledEvent;
        public event EventHandler<ToolCheckedEventArgs> ToolCheckedEvent;

        private void Enable(string name, bool enable)
        {
            // Tools are addressed by name, for example "Pan", "Cursor" or "AutoScale". With no
            // subscriber, the state is simply not reported.
            if (ToolEnabledEvent != null)
            {
                ToolEnabledEvent(this, new ToolEnabledEventArgs(name, enable));
            }
        }

        private void Checked(string name, bool isChecked)
        {
            if (ToolCheckedEvent != null)
            {
                ToolCheckedEvent(this, new ToolCheckedEventArgs(name, isChecked));
            }
        }

        /// <summary>
        /// Switches to single view.
        /// </summary>
        private void SwitchToSingleView()
        {
            // Rebuilds defaultGraph from the model. All series are cleared, then every trace of
            // every channel is re-added with its DataSeries pointed at the default X axis. Cursors
            // are recreated only for traces that both show them and allow configuring them.
            defaultGraph.GraphControl.BeginUpdate();
            Enable("Pan", true);
            Enable("ZoomArea", true);
            defaultGraph.Visible = true;
            defaultGraph.Dock = DockStyle.Fill;
            defaultGraph.GraphControl.SeriesClear();
            defaultGraph.GraphControl.Legend.Visible = showLegends;
            defaultGraph.GraphControl.AllowGridView = showGridLines;
            bool found = false;
            foreach (var channel in channels)
            {
                foreach (var traceInfoEntry in channel.Value.Traces)
                {
                    defaultGraph.GraphControl.SeriesAdd(channel.Value, traceInfoEntry.Value);
                    traceInfoEntry.Value.DataSeries.XAxis = defaultGraph.GraphControl.PrimaryXAxis;
                    if (traceInfoEntry.Value.ShowCursors)
                    {
                        if (traceInfoEntry.Value.CanConfigureCursor)
                        {
                            ConfigureCursors(defaultGraph.GraphControl, traceInfoEntry.Value.Series, true);
                        }
                    }
                }

                // The channel that matches selectedChannelId stays selected and all others are
                // deselected. If none matches, the first channel in dictionary order is selected
                // and announced through TraceSelected with an empty trace id.
                if (!string.IsNullOrEmpty(selectedChannelId) && selectedChannelId.Equals(channel.Value.Id))
                {
                    found = true;
                    channel.Value.Selected = true;
                }
                else
                {
                    channel.Value.Selected = false;
                }
            }

            if (!found)
            {
                if (channels.Count > 0)
                {
                    foreach (var channelGraphInfoEntry in channels)
                    {
                        channelGraphInfoEntry.Value.Selected = true;
                        if (TraceSelected != null)
                        {
                            TraceSelected(this, new TraceEventArgs(channelGraphInfoEntry.Value.Id, string.Empty));
                        }

                        break;
                    }
                }
            }

            // The per-channel containers are disposed only after their traces were copied to the
            // default chart, and graphControlsList is emptied here too.
            ClearAdditionalGraphs();
            defaultGraph.GraphControl.EndUpdate();
            horizontalScroll.Visible = false;
        }

        /// <summary>
        /// Switches to multi view.
        /// </summary>
        private void SwitchToMultiView()
        {
            // Pan and zoom-area are not offered in multi view. Both tools are disabled and
            // unchecked, and the pan mouse handlers are detached from the default chart.
            defaultGraph.GraphControl.BeginUpdate();
            Enable("Pan", false);
            Enable("ZoomArea", false);

            Checked("Pan",false);
            Checked("ZoomArea", false);


            defaultGraph.GraphControl.MouseDown -= defaultGraph_MouseDown;
            defaultGraph.GraphControl.MouseUp -= defaultGraph_MouseUp;
            defaultGraph.GraphControl.MouseMove -= defaultGraph_MouseMove;

            // Cursors are copied to a list first because the cursor collection cannot change while
            // it is enumerated. The per-channel charts recreate them in BindChannelInfoToGraph.
            var interactiveCursorsList = new List<ChartInteractiveCursor>();
            foreach (ChartInteractiveCursor cursor in defaultGraph.GraphControl.ChartArea.InteractiveCursors)
            {
                interactiveCursorsList.Add(cursor);
            }

            foreach (var cursor in interactiveCursorsList)
            {
                defaultGraph.GraphControl.ChartArea.InteractiveCursors.Remove(cursor);
            }

            interactiveCursorsList.Clear();

            defaultGraph.GraphControl.EndUpdate();

            // With no channels, the empty default chart stays as the visible placeholder.
            if (channels.Count == 0)
            {
                defaultGraph.Visible = true;
                defaultGraph.Dock = DockStyle.Fill;
                return;
            }

            defaultGraph.Visible = false;
            var controls = new List<Control>();
            string[] keys = new string[channels.Count];
            ChannelGraphInfo[] vals = new ChannelGraphInfo[channels.Count];
            channels.Keys.CopyTo(keys, 0);
            channels.Values.CopyTo(vals, 0);
            // Channels are walked from last to first, so graphHolder and graphControlsList receive
            // the containers in reverse of the channels order. Each container starts with its
            // channel's visibility, and every channel is marked selected.
            for (int index = vals.Length - 1; index >= 0; index--)
            {
                GraphControlContainer newGraphControl = new GraphControlContainer();
                newGraphControl.GraphControl.BeginUpdate();
                newGraphControl.Dock = DockStyle.Top;
                newGraphControl.Height = CONTROL_HEIGHT;
                SetGraphControlProperties(newGraphControl.GraphControl);
                newGraphControl.Visible = vals[index].Visible;
                graphControlsList.Add(vals[index].Id, newGraphControl);
                graphHolder.Controls.Add(newGraphControl);
                BindChannelInfoToGraph(newGraphControl.GraphControl, vals[index]);

                vals[index].Selected = true;

                newGraphControl.GraphControl.EndUpdate();
            }

            horizontalScroll.Visible = false;
        }

        #endregion

        /// <summary>
        /// Gets the channels dictionary.
        /// </summary>
        public Dictionary<string, ChannelGraphInfo> Channels
        {
            // Returns the live dictionary, not a copy. Changes made through it skip the chart
            // updates done by the add and remove methods.
            get { return channels; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [trace is present].
        /// </summary>      
        public bool IsTracePresent { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [show gridlines].
        /// </summary>
        /// <value>
        /// <c>true</c> if [show gridlines]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowGridlines
        {
            get { return showGridLines; }
            set
            {
                // An unchanged value returns early. Otherwise grid view is applied to every chart,
                // and UpdateGridLines decides which axis draws the grid.
                if (showGridLines == value)
                {
                    return;
                }

                showGridLines = value;
                foreach (var control in graphControlsList)
                {
                    control.Value.GraphControl.AllowGridView = showGridLines;
                }
             
                defaultGraph.GraphControl.AllowGridView = showGridLines;
                UpdateGridLines();
            }
        }

        /// <summary>
        /// Updates the grid lines.
        /// </summary>
        private void UpdateGridLines()
        {
            // With no channels, only the default chart's primary Y grid follows the setting.
            if (channels.Count == 0)
            {
                defaultGraph.GraphControl.PrimaryYAxis.DrawGrid = showGridLines;
                return;
            }

            if (AllowMultiview)
            {
                // In multi view every channel is marked selected and draws its own grid on its own
                // chart.
                foreach (var channel in channels)
                {
                    channel.Value.Selected = true;
                    channel.Value.ShowGridLines = showGridLines;
                    channel.Value.DrawGrid();
                }
            }
            else if (!AllowMultiview)
            {
                // In single view several channels share one chart, so only one unit's axis draws
                // the grid. That unit comes from the first selected channel in dictionary order,
                // or from the first channel when none is selected.
                bool channelFound = false;
                bool selected = false;
                string unit = string.Empty;
                defaultGraph.GraphControl.PrimaryYAxis.DrawGrid = false;
                foreach (var channel in channels)
                {
                    //Need to show the gridlines for the first selected 
                    if (!selected)
                    {
                        selected = channel.Value.Selected;
                        if (selected)
                        {
                            selectedChannelId = channel.Value.Id;
                            unit = channel.Value.Unit;
                        }
                    }

                    channelFound |= channel.Value.Selected;
                    channel.Value.ShowGridLines = showGridLines;
                }

                //choose the first available channel to show gridlines
                if (!channelFound)
                {
                    foreach (var channel in channels)
                    {
                        channel.Value.Selected = true;
                        selectedChannelId = channel.Value.Id;
                        unit = channel.Value.Unit;
                        break;
                    }
                }

                // The chosen unit is matched against the keys of AxisList, and only that axis gets
                // DrawGrid. An empty unit leaves every axis as it was, with the primary Y grid
                // already off.
                if (!string.IsNullOrEmpty(unit))
                {
                    foreach (var axis in defaultGraph.GraphControl.AxisList)
                    {
                        if (unit.Equals(axis.Key))
                        {
                            axis.Value.DrawGrid = showGridLines;
                        }
                        else
                        {
                            axis.Value.DrawGrid = false;
                        }
                    }
                }
            }
        }

        public void SetTraceSampling(double samplingDuration)
        {
            // Clearing sampligWindowSet stops UpdateTrace from clamping its scrolling to duration.
            // Before any trace exists, the max becomes the sampling duration and XAxisMin is kept.
            // After that, both ends come from the current data extents. Example: no traces, delay
            // 0 and duration 5000 give the nice range 0..5000 with interval 500.
            sampligWindowSet = false;
            if (!IsTracePresent)
            {
                XAxisMax = samplingDuration;
            }
            else
            {
                MinMaxInfo range = GetXAxisRange();
                XAxisMax = range.Max;
                XAxisMin = range.Min;
            }
            
            if (AllowMultiview)
            {
                foreach (var control in graphControlsList)
                {
                    control.Value.GraphControl.PrimaryXAxis.Range = GetXAxisRangeDelayDuration();
                }
            }
            else if (defaultGraph.GraphControl.Series.Count > 0)
            {
                defaultGraph.GraphControl.PrimaryXAxis.Range = GetXAxisRangeDelayDuration();
            }

            // AutoScale is enabled so the range can be reset to fit the data.
            Enable("AutoScale", true);
        }

        /// <summary>
        /// ScopeControl  trace View window setting.
        /// </summary>
        /// <param name="windowSize">Window Size</param>
        /// <param name="duration">Trace Sampling Duration</param>
        public void SetTraceSamplingWindow(double windowSize, double duration)
        {
            // The window cannot exceed the duration: windowSize 10000 with duration 5000 stores
            // 5000. The X axis then shows XAxisMin up to the window end, rounded to a nice
            // interval.
            sampligWindowSet = true;   
            this.duration = duration;
            this.windowSize = windowSize > duration ? duration : windowSize;
            XAxisMax = this.windowSize;
            if (AllowMultiview)
            {
                foreach (var control in graphControlsList)
                {
                    control.Value.GraphControl.PrimaryXAxis.Range = GetXAxisRangeDelayDuration();
                }
            }
            else if (defaultGraph.GraphControl.Series.Count > 0)
            {
                defaultGraph.GraphControl.PrimaryXAxis.Range = GetXAxisRangeDelayDuration();
            }

            Enable("AutoScale", true);
        }

        public void SetTraceDelay(double timeDelay)
        {
            // The delay becomes the X axis start. Example: delay 200 with XAxisMax 1000 gives a
            // span of 800 and a raw interval of 80, which CalculateNiceInternal turns into 100, so
            // the range is 200..1000.
            XAxisMin = timeDelay;
            if (AllowMultiview)
            {
                foreach (var control in graphControlsList)
                {
                    control.Value.GraphControl.PrimaryXAxis.Range = GetXAxisRangeDelayDuration();
                }
            }
            else if (defaultGraph.GraphControl.Series.Count > 0)
            {
                defaultGraph.GraphControl.PrimaryXAxis.Range = GetXAxisRangeDelayDuration();
            }

            Enable("AutoScale", true);
        }

        /// <summary>
        /// Initialize the graph and bind it to the events
        /// </summary>
        private void InitializeDefaultGraph()
        {
            // Both axes start hidden; RefreshScopeControl shows the X axis once a channel exists.
            defaultGraph.Tag = GRAPHCONTROL_TAG;
            defaultGraph.GraphControl.BackInterior = backInterior;
            defaultGraph.GraphControl.PrimaryXAxis.IsVisible = false;
            defaultGraph.GraphControl.PrimaryYAxis.IsVisible = false;
            defaultGraph.GraphControl.Legend.Visible = showLegends;

            RegisterGraphControlEvents(defaultGraph.GraphControl);

            //to refresh the panel display on spliting the spliter
            graphHolder.SizeChanged += new EventHandler(graphHolder_SizeChanged);

            // The scrollbar's zoom button zooms out horizontally only, and moving the scrollbar
            // shifts every chart's zoom position.
            horizontalScroll.ZoomButtonClicked += horizontalScroll_ZoomButtonClicked;
            horizontalScroll.ValueChanged += horizontalScroll_ValueChanged;
        }

        private void graphHolder_SizeChanged(object sender, EventArgs e)
        {
            // Does nothing while refresh is false.
            RefreshScopeControl();
        }

        /// <summary>
        /// Registers the graph control events.
        /// </summary>
        /// <param name="control">The control.</param>
        private void RegisterGraphControlEvents(GraphControl control)
        {
            // The X axis Zoomed event gets two handlers: one updates the AutoScale and ZoomOut
            // tools, and the other resizes the horizontal scrollbar. UnRegisterGraphControlEvents
            // removes exactly this set.
            control.TraceCommentAdd += Graph_TraceCommentAdd;
            control.TraceRemove += Graph_TraceRemove;
            control.TraceSelected += Graph_TraceSelected;
            control.PrimaryXAxis.Zoomed += PrimaryAxis_Zoomed;
            control.PrimaryXAxis.Zoomed += PrimaryXAxis_Zoomed;
            control.PrimaryYAxis.Zoomed += PrimaryAxis_Zoomed;
            control.ChartFormatAxisLabel += control_ChartFormatAxisLabel;

            control.PrimaryYAxis.DimensionsChanged += PrimaryYAxis_DimensionsChanged;
            control.PrimaryXAxis.DimensionsChanged += PrimaryXAxis_DimensionsChanged;

        }


        /// <summary>
        /// Handles the DimensionsChanged event of the PrimaryXAxis control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void PrimaryXAxis_DimensionsChanged(object sender, EventArgs e)
        {
            DimentionChange(sender, e);
        }

        /// <summary>
        /// Handles the DimensionsChanged event of the PrimaryYAxis control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void PrimaryYAxis_DimensionsChanged(object sender, EventArgs e)
        {
            DimentionChange(sender, e);
        }

        private void DimentionChange(object sender, EventArgs e)
        {
            // Lines up the multi-view charts. The largest Y axis X offset among them is applied to
            // both axes of every chart, so all plot areas start at the same horizontal position.
            // In single view graphControlsList is empty and nothing moves.
            float maxX = 0;
            foreach (var graphControl in graphControlsList)
            {
                maxX = Math.Max(maxX, graphControl.Value.GraphControl.PrimaryYAxis.Location.X);
            }

            foreach (var graphControl in graphControlsList)
            {
                graphControl.Value.GraphControl.PrimaryYAxis.Location = new PointF(maxX, graphControl.Value.GraphControl.PrimaryYAxis.Location.Y);
                graphControl.Value.GraphControl.PrimaryXAxis.Location = new PointF(maxX, graphControl.Value.GraphControl.PrimaryXAxis.Location.Y);
            }
        }

        /// <summary>
        /// Handles the ChartFormatAxisLabel event of the control control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Syncfusion.Windows.Forms.Chart.ChartFormatAxisLabelEventArgs"/> instance containing the event data.</param>
        private void control_ChartFormatAxisLabel(object sender, ChartFormatAxisLabelEventArgs e)
        {
            // Only horizontal labels are replaced. Vertical labels keep the chart's default text
            // because Handled stays unset for them.
            if (e.AxisOrientation != ChartOrientation.Horizontal)
                return;

            // In FFT display the raw value is labelled in hertz. Otherwise the value is read as
            // milliseconds and formatted by GetFormatedLabel.
            if (_displayType == TraceDisplayType.Fft)
            {
                e.Label = e.Value.ToString() + " " + "Hz";
            }
            else
            {
                e.Label = GetFormatedLabel(e.Value);
            }

            e.Handled = true;
        }

        /// <summary>
        /// Gets the formated label.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private string GetFormatedLabel(double value)
        {
            string label = string.Empty;
            // The cast applies to value before the multiplication, so fractions of a millisecond
            // are dropped from the TimeSpan. The millisecond branch below still rounds the raw
            // value to three decimals, so 750.1234 shows as 750.123.
            TimeSpan ts = new TimeSpan((long)value * TimeSpan.TicksPerMillisecond);
            if (value < 1000 && value > -1000)
            {
                label = string.Format(Oscilloscope.Graph.Properties.Resources.AxisLabel_0_ms, Math.Round(value, 3));
            }
            else if (value < 120000 && value > -120000)
            {
                // Below two minutes the label shows seconds, with minutes folded in, plus
                // milliseconds when they are non-zero. So 1500 gives 1 s and 500 ms, while 90000
                // gives 90 with no millisecond part.
                int seconds = ts.Minutes * 60 + ts.Seconds;
                int ms = ts.Milliseconds;

                label = ms == 0 ? string.Format(Oscilloscope.Graph.Properties.Resources.AxisLabel_0_sec, seconds) : string.Format(Oscilloscope.Graph.Properties.Resources.AxisLabel_0_sec_1_ms, seconds, ms);
            }
            else if (value < 7.2e6 && value > -7.2e6)
            {
                // Below two hours (7.2e6 ms) the label shows minutes, with hours folded in, and
                // seconds when non-zero. So 5400000 gives 90 minutes.
                int minutes = ts.Hours * 60 + ts.Minutes;
                int seconds = ts.Seconds;

                label = seconds == 0 ? string.Format(Oscilloscope.Graph.Properties.Resources.AxisLabel_0_min, minutes) : string.Format(Oscilloscope.Graph.Properties.Resources.AxisLabel_0_min_1_sec, minutes, seconds);
            }
            else
            {
                // From two hours on it shows hours, with days folded in, and minutes, adding
                // seconds only when they are non-zero. Milliseconds are dropped, so 9000000 gives
                // 2 h 30 min.
                int hours = ts.Days * 24 + ts.Hours;
                int seconds = ts.Seconds;
                
                if (seconds == 0)
                {
                    label = string.Format(Oscilloscope.Graph.Properties.Resources.AxisLabel_0_hr_1_min, hours, ts.Minutes);
                }
                else
                {
                    label = string.Format(Oscilloscope.Graph.Properties.Resources.AxisLabel_0_hr_1_min_2_sec, hours, ts.Minutes, seconds);
                }
            }

            return label;
        }

        /// <summary>
        /// Unregisters the graph control from events.
        /// </summary>
        /// <param name="control">The control.</param>
        private void UnRegisterGraphControlEvents(GraphControl control)
        {
            // Mirrors RegisterGraphControlEvents. It is called before a container is disposed, so
            // the chart no longer calls back into this control.
            control.TraceSelected -= Graph_TraceSelected;
            control.TraceRemove -= Graph_TraceRemove;
            control.TraceCommentAdd -= Graph_TraceCommentAdd;
            control.PrimaryXAxis.Zoomed -= PrimaryAxis_Zoomed;
            control.PrimaryXAxis.Zoomed -= PrimaryXAxis_Zoomed;
            control.PrimaryYAxis.Zoomed -= PrimaryAxis_Zoomed;
            control.ChartFormatAxisLabel -= control_ChartFormatAxisLabel;


            control.PrimaryYAxis.DimensionsChanged -= PrimaryYAxis_DimensionsChanged;
            control.PrimaryXAxis.DimensionsChanged -= PrimaryXAxis_DimensionsChanged;
        }

        /// <summary>
        /// Sets the graph control properties.
        /// </summary>
        /// <param name="control">The control.</param>
        private void SetGraphControlProperties(GraphControl control)
        {
            // Used for every multi-view chart. It hooks the events, forces zero into the Y range,
            // and turns the primary Y grid off so that UpdateGridLines decides on grids. It also
            // copies the shared background, legend and grid-view settings.
            RegisterGraphControlEvents(control);
            control.PrimaryYAxis.ForceZero = true;
            control.PrimaryYAxis.DrawGrid = false;
            control.BackInterior = backInterior;
            control.Legend.Visible = showLegends;
            control.AllowGridView = showGridLines;
        }

        /// <summary>
        /// Graph trace comment event triggered
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event data</param>
        private void Graph_TraceCommentAdd(object sender, TraceEventArgs e)
        {
            if (TraceCommentAdd != null)
            {
                TraceCommentAdd(sender, e);
            }
        }

        /// <summary>
        /// Graph trace remove event triggered
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event data</param>
        private void Graph_TraceRemove(object sender, TraceEventArgs e)
        {
            // Re-raised with this control as sender and a new args object carrying the same
            // channel and trace ids.
            if (TraceRemoved != null)
            {
                TraceRemoved(this, new TraceEventArgs(e.ChannelId, e.TraceId));
            }
        }

        /// <summary>
        /// Graph trace selected event triggered
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event data</param>
        private void Graph_TraceSelected(object sender, TraceEventArgs e)
        {
            // A click in a chart counts as selection in the trace view, so SelectTrace also raises
            // TraceSelected.
            SelectTrace(e.TraceId, true);
        }

        /// <summary>
        /// Selects the trace.
        /// </summary>
        /// <param name="traceId">The trace id.</param>
        private void SelectTrace(string traceId, bool selectedInTraceView)
        {
            // Empty ids are ignored. All traces are unselected first, so at most one stays
            // selected. If the id is not found, the Cursor tool is disabled and no trace is left
            // selected.
            if (string.IsNullOrEmpty(traceId))
            {
                return;
            }

            UnselectAllTraces();

            TraceGraphInfo traceGraphInfo;
            ChannelGraphInfo channelGraphInfo;

            if (GetChannelAndTraceByTraceId(out traceGraphInfo, out channelGraphInfo, traceId))
            {
                traceGraphInfo.IsSelected = true;
                selectedChannelId = channelGraphInfo.Id;
                // In single view, channels that share the selected channel's unit keep their
                // selection and all others lose it. UpdateGridLines below then draws the grid on
                // that unit's axis.
                if (!AllowMultiview)
                {
                    channelGraphInfo.Selected = true;
                    foreach (var channel in channels)
                    {
                        if (!channel.Value.Unit.Equals(channelGraphInfo.Unit))
                        {
                            channel.Value.Selected = false;
                        }
                    }
                }

                SetChannelAxis(channelGraphInfo);
                // The Cursor tool follows the new trace: it is enabled if the trace's cursors can
                // be configured and checked if they are shown.
                Enable("Cursor", traceGraphInfo.CanConfigureCursor);
                Checked("Cursor", traceGraphInfo.ShowCursors);
                if (selectedInTraceView && TraceSelected != null)
                {
                    TraceSelected(this, new TraceEventArgs(channelGraphInfo.Id, traceId));
                }
            }
            else
            {
                Enable("Cursor", false);
            }

            UpdateGridLines();
            GC.Collect();
        }

        /// <summary>
        /// Sets the channel axis.
        /// </summary>
        /// <param name="channelGraphInfo">The channel graph info.</param>
        private void SetChannelAxis(ChannelGraphInfo channelGraphInfo)
        {
            // Null is ignored. Otherwise the channel color is reapplied to its chart, which is
            // then repainted.
            if (channelGraphInfo != null)
            {
                var graphControl = GetGraphControlByChannelId(channelGraphInfo.Id);
                graphControl.UpdateColor(channelGraphInfo);
                graphControl.Refresh();
            }
        }

        /// <summary>
        /// Clears the additional created graphs.
        /// </summary>
        private void ClearAdditionalGraphs()
        {
            // Containers are collected before any removal because graphHolder.Controls cannot
            // change during enumeration. Only containers with a null Tag are taken, which leaves
            // defaultGraph in place.
            var controls = new List<Control>();

            foreach (Control control in graphHolder.Controls)
            {
                if (control is GraphControlContainer && control.Tag == null)
                {
                    controls.Add(control);
                }
            }

            foreach (Control control in controls)
            {
                graphHolder.Controls.Remove(control);
                control.Dispose();
            }

            graphControlsList.Clear();
            controls.Clear();
        }

        /// <summary>
        /// Binds the channel info to graph.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="channelGraphInfo">The channel graph info.</param>
        private void BindChannelInfoToGraph(GraphControl control, ChannelGraphInfo channelGraphInfo)
        {
            // Adds each trace as a series, points its DataSeries at this chart's X axis, and
            // recreates cursors for traces that show them.
            foreach (var traceInfo in channelGraphInfo.Traces)
            {
                control.SeriesAdd(channelGraphInfo, traceInfo.Value);
                traceInfo.Value.DataSeries.XAxis = control.PrimaryXAxis;
                if (traceInfo.Value.ShowCursors)
                {
                    ConfigureCursors(control, traceInfo.Value.Series, true);
                }
            }
        }

        /// <summary>
        /// Refreshes the scope control.
        /// </summary>
        public void RefreshScopeControl()
        {
            // Skipped while a batch operation holds refresh false.
            if (!refresh)
            {
                return;
            }

            if (AllowMultiview)
            {
                if (graphControlsList.Count > 0)
                {
                    defaultGraph.Visible = false;
                    // Example: a 600-pixel holder with three visible charts gives each chart 200
                    // pixels, and six visible charts give 150 each with the holder scrolling.
                    // Every container gets this height, hidden ones included.
                    int controlHeight = CalculateMultiviewControlHeight(VisibleGraphControlCount, MULTI_VISIBLE_VIEWS, graphHolder.Height);
                    foreach (var control in graphControlsList)
                    {
                        control.Value.Height = controlHeight;
                    }
                }
                else
                {
                    // Multi view with no containers falls back to the default chart, emptied of
                    // series and filling the holder.
                    defaultGraph.GraphControl.SeriesClear();
                    defaultGraph.Dock = DockStyle.Fill;
                    defaultGraph.GraphControl.PrimaryXAxis.IsVisible = channels.Count > 0;
                    defaultGraph.Visible = true;
                }
            }
            else
            {
                // In single view the X axis is shown only when at least one channel exists.
                defaultGraph.GraphControl.PrimaryXAxis.IsVisible = channels.Count > 0;
                defaultGraph.Dock = DockStyle.Fill;
                defaultGraph.Visible = true;
            }

            // The legend tool is enabled only when channels exist. The LegendsVisible setter then
            // reports the checked state and applies the legend visibility.
            Enable("Legend", channels.Count > 0);
            //enable for legend status
            LegendsVisible = showLegends && Channels.Count > 0;

            UpdateLegends();
            
            UpdateGridLines();
            ManageChartCursors();
            UpdateButtonStatus();
        }

        /// <summary>
        /// Updates the Legends
        /// </summary>
        public void UpdateLegends()
        {
            // Each channel refreshes its own legend. DeleteAllTrace is enabled once any trace
            // holds data and the scope is Interactive. The inner break stops scanning a channel
            // once a non-empty trace is found, and the flag stays true for all later channels.
            bool deleteTraceStatus = false;

            foreach (var channelGraphInfoEntries in channels)
            {
                channelGraphInfoEntries.Value.UpdateLegends();

                //to use empty traces
                foreach (var traceGraphInfoEntry in channelGraphInfoEntries.Value.Traces)
                {
                    deleteTraceStatus |= !traceGraphInfoEntry.Value.IsEmpty;
                    if (deleteTraceStatus)
                    {
                        break;
                    }
                }
            }

            Enable("DeleteAllTrace", deleteTraceStatus && ScopesStatusManagement == ScopeStates.Interactive);
        }

        /// <summary>
        /// Compute GraphControl height for multiview display
        /// </summary>
        /// <param name="nbControlToDisplay">Control Nb currently visible</param>
        /// <param name="nbMaxVisibleControl">Max Visible Control Nb allowed</param>
        /// <param name="panelHeight">Panel height</param>
        /// <returns>graph control height</returns>
        private int CalculateMultiviewControlHeight(int nbControlToDisplay, int nbMaxVisibleControl, int panelHeight)
        {
            // Calculate control height
            int height = panelHeight;
            // Zero visible controls return the full panel height. Integer division truncates, so
            // 500 pixels over 3 charts gives 166.
            if (nbControlToDisplay > NUMBER_ZERO)
            {
                if (nbControlToDisplay > nbMaxVisibleControl)
                {
                    height = panelHeight / nbMaxVisibleControl;
                }
                else
                {
                    height = panelHeight / nbControlToDisplay;
                }
            }

            return height;
        }

        /// <summary>
        /// Manages the chart cursors.
        /// </summary>
        private void ManageChartCursors()
        {
            // Syncs the Cursor tool to the selected trace, or disables and unchecks it when no
            // trace is selected.
            TraceGraphInfo selectedTraceGraphInfo;
            ChannelGraphInfo selectedChannelGraphInfo;

            if (GetChannelAndTraceSelected(out selectedTraceGraphInfo, out selectedChannelGraphInfo))
            {
                Enable("Cursor", selectedTraceGraphInfo.CanConfigureCursor);
                Checked("Cursor", selectedTraceGraphInfo.ShowCursors);
            }
            else
            {
                Enable("Cursor", false);
                Checked("Cursor", false);
            }
        }

        /// <summary>
        /// Scratch values overwritten by each range calculation. XAxisMin and XAxisMax hold the
        /// stored settings instead.
        /// </summary>
        private double xMax = 100;
        private double xMin;
        /// <summary>
        /// Read by CalculatePadding and TweakToZero.
        /// </summary>
        private bool m_forceZero = true;
        /// <summary>
        /// Target number of axis divisions; SetNiceRange divides the span by it before rounding.
        /// </summary>
        private double m_desiredIntervals = 10;
        private bool m_preferZero = true;
        /// <summary>
        /// Mantissas CalculateNiceInternal may choose, so each interval is 1, 2 or 5 times a power
        /// of ten; 10 equals 1 at the next power.
        /// </summary>
        private static readonly double[] c_intervalDivs = new double[] { 1, 2, 5, 10 };

        /// <summary>
        /// Gets the X axis range.
        /// </summary>
        /// <returns></returns>
        private MinMaxInfo GetXAxisRange()
        {
            // Takes the widest extent over all channels, starting from sentinel values that any
            // channel replaces. With no channels, or when every channel is empty, the stored
            // XAxisMin and XAxisMax are used. Example: channels spanning 0..500 and 100..800 give
            // 0..800 with an unrounded interval of 80.
            bool isEmpty = true;
            xMax = Double.MinValue;
            xMin = Double.MaxValue;
            foreach (var channelGraphInfo in channels)
            {
                isEmpty &= channelGraphInfo.Value.IsEmpty;
                if (xMax < channelGraphInfo.Value.XMax)
                {
                    xMax = channelGraphInfo.Value.XMax;
                }

                if (xMin > channelGraphInfo.Value.XMin)
                {
                    xMin = channelGraphInfo.Value.XMin;
                }
            }

            if (xMax == Double.MinValue)
            {
                xMax = XAxisMax;
            }

            if (xMin == Double.MaxValue)
            {
                xMin = XAxisMin;
            }

            if (isEmpty)
            {
                xMax = XAxisMax;
                xMin = XAxisMin;
            }

            return new MinMaxInfo(xMin, xMax, (xMax - xMin) / 10);
        }

        private MinMaxInfo GetXAxisNiceRange()
        {
            // Finds the same extents as GetXAxisRange, then rounds them through SetNiceRange.
            // AutoScale uses the result for every chart.
            bool isEmpty = true;
            xMax = Double.MinValue;
            xMin = Double.MaxValue;
            foreach (var channelGraphInfoEntry in channels)
            {
                isEmpty &= channelGraphInfoEntry.Value.IsEmpty;
                if (xMax < channelGraphInfoEntry.Value.XMax)
                {
                    xMax = channelGraphInfoEntry.Value.XMax;
                }

                if (xMin > channelGraphInfoEntry.Value.XMin)
                {
                    xMin = channelGraphInfoEntry.Value.XMin;
                }
            }

            if (xMax == Double.MinValue)
            {
                xMax = XAxisMax;
            }

            if (xMin == Double.MaxValue)
            {
                xMin = XAxisMin;
            }

            if (isEmpty)
            {
                xMax = XAxisMax;
                xMin = XAxisMin;
            }

            return SetNiceRange(new DoubleRange(xMin, xMax));
        }

        /// <summary>
        /// Sets the range of range according to the range of time duration specified 
        /// </summary>
        /// <param name="baseRange">range from which nice range will be calculated</param>
        /// <returns>nice range</returns>
        private MinMaxInfo SetNiceRange(DoubleRange baseRange)
        {
            //calculate suitable x axis range
            if (baseRange.Delta == 0)
            {
                // If we've been given a 0 sized range, inflate it slightly!
                baseRange = DoubleRange.Inflate(baseRange, 0.5);
            }

            // Example: 0..287 gives a raw interval of 28.7, which becomes 20, and padding turns
            // the range into 0..300. A zero-width range is widened first so the logarithm in
            // CalculateNiceInternal stays finite.
            double interval = baseRange.Delta / m_desiredIntervals;

            // Alter our interval to be a nice value if possible
            interval = CalculateNiceInternal(interval);

            // Calculate a new range based on the nice interval, aligned appropriately!
            baseRange = CalculatePadding(baseRange, interval);
            return new MinMaxInfo(baseRange.Start, baseRange.End, interval);
        }

        /// <summary>
        /// Calculates the nice internal to which range should be set
        /// </summary>
        /// <param name="desiredInterval">desired internal</param>
        /// <returns>nice internal</returns>
        private double CalculateNiceInternal(double desiredInterval)
        {
            // Determine the exponent, so we know the scale we're working with...
            double exponent = Math.Pow(10, Math.Floor(Math.Log10(desiredInterval)));
            double mantissa = desiredInterval / exponent; //ex: 28.678/1 = 28.678 6.8998/0.1=68.998

            // Determine which division is closest to our required mantissa
            double error = Double.MaxValue;
            // Picks the division closest to the mantissa, so 28.678 (exponent 10, mantissa 2.8678)
            // becomes 20. The comparison is strict, so on a tie the smaller division wins: a
            // mantissa of 3.5 picks 2 over 5.
            foreach (double div in c_intervalDivs)
            {
                double checkError = Math.Abs(div - mantissa);
                if (!(checkError < error))
                {
                    continue;
                }

                error = checkError;
                desiredInterval = div * exponent;
            }

            return desiredInterval;
        }

        /// <summary>
        /// Calculates the padding according to the provided  internal and range
        /// </summary>
        /// <param name="baseRange">range</param>
        /// <param name="interval">internal</param>
        /// <returns>padded range</returns>
        private DoubleRange CalculatePadding(DoubleRange baseRange, double interval)
        {
            bool zeroSnap = m_forceZero || m_preferZero;

            //let the padding take place acording to the given range
            double start = ChartMath.Round(baseRange.Start, interval, false);
            // ChartMath.Round is called with up=false for the start and up=true for the end,
            // widening the range outward onto multiples of the interval.
            double end = ChartMath.Round(baseRange.End, interval, true);

            return new DoubleRange(start, end);
        }

        private DoubleRange TweakToZero(DoubleRange range, double interval)
        {
            // Forcing zero unions the range with 0, so the axis always includes it. When zero is
            // only preferred, the range reaches zero only if its start lies within half an
            // interval above zero or its end within half an interval below. Example: 3..100 with
            // interval 10 becomes 0..100.
            if (m_forceZero)
            {
                range = DoubleRange.Union(range, 0);
            }
            else if (m_preferZero)
            {
                // If we're not forcing zero, and we prefer it, then we might want to snap!
                DoubleRange zpos = new DoubleRange(0, interval / 2);
                DoubleRange zneg = new DoubleRange(0, -interval / 2);

                // If within 1/2 an interval of zero, always snap to zero!
                if (zpos.Inside(range.Start) || zneg.Inside(range.End))
                {
                    range = DoubleRange.Union(range, 0);
                }
            }
            return range;
        }

        private MinMaxInfo GetXAxisRangeDelayDuration()
        {
            // Uses only the stored delay and window or duration, ignoring any data, then rounds
            // them to a nice range.
            xMax = XAxisMax;
            xMin = XAxisMin;

            return SetNiceRange(new DoubleRange(xMin, xMax));
        }

        /// <summary>
        /// Gets or sets the XAxis max.
        /// </summary>
        /// <value>
        /// The XAxis max.
        /// </value>
        private double XAxisMax { get; set; }

        /// <summary>
        /// Gets or sets the XAxis min.
        /// </summary>
        /// <value>
        /// The XAxis min.
        /// </value>
        private double XAxisMin { get; set; }

        /// <summary>
        /// Gets the visible Graph control count.
        /// </summary>
        /// <returns></returns>
        private int VisibleGraphControlCount
        {
            get
            {
                // Counts the containers whose Visible is true, so hidden channels take no height.
                int visibleCount = 0;
                foreach (var cont in graphControlsList)
                {
                    if (cont.Value.Visible)
                    {
                        visibleCount++;
                    }
                }

                return visibleCount;
            }
        }

        /// <summary>
        /// Gets the channel and trace selected.
        /// </summary>
        /// <param name="selectedTrace">The selected trace.</param>
        /// <param name="selectedChannel">The selected channel.</param>
        /// <returns>
        /// selected trace
        /// </returns>
        public bool GetChannelAndTraceSelected(out TraceGraphInfo selectedTrace, out ChannelGraphInfo selectedChannel)
        {
            // Both outs are null when the method returns false. The break leaves only the inner
            // loop, so if traces in several channels were selected, the last such channel in
            // dictionary order wins. SelectTrace keeps at most one trace selected.
            bool isPresent = false;
            selectedTrace = null;
            selectedChannel = null;

            foreach (var channel in channels)
            {
                foreach (var trace in channel.Value.Traces)
                {
                    if (trace.Value.IsSelected)
                    {
                        selectedTrace = trace.Value;
                        selectedChannel = channel.Value;
                        isPresent = true;
                        break;
                    }
                }
            }

            return isPresent;
        }

        /// <summary>
        /// Gets the channel and trace by trace id.
        /// </summary>
        /// <param name="foundTrace">The found trace.</param>
        /// <param name="foundChannel">The found channel.</param>
        /// <param name="traceId">The trace id.</param>
        /// <returns>
        /// found trace
        /// </returns>
        public bool GetChannelAndTraceByTraceId(out TraceGraphInfo foundTrace, out ChannelGraphInfo foundChannel, string traceId)
        {
            // Scans in the same way by id. A trace id held by more than one channel resolves to
            // the last such channel in dictionary order.
            bool isPresent = false;

            foundTrace = null;
            foundChannel = null;

            foreach (var channel in channels)
            {
                foreach (var trace in channel.Value.Traces)
                {
                    if (trace.Value.Id.Equals(traceId))
                    {
                        foundTrace = trace.Value;
                        foundChannel = channel.Value;
                        isPresent = true;
                        break;
                    }
                }
            }

            return isPresent;
        }

        /// <summary>
        /// Unselects all traces.
        /// </summary>
        private void UnselectAllTraces()
        {
            // Also unchecks the Cursor tool, since no trace is selected afterwards.
            foreach (var channel in channels)
            {
                foreach (var trace in channel.Value.Traces)
                {
                    trace.Value.IsSelected = false;
                }
            }

            Checked("Cursor", false);
        }

        /// <summary>
        /// Gets the graph control by channel id.
        /// </summary>
        /// <param name="channelIdentifier">The channel identifier.</param>
        /// <returns></returns>
        private GraphControl GetGraphControlByChannelId(string channelIdentifier)
        {
            // In multi view this returns null for a null id or an id with no container. In single
            // view it returns defaultGraph for any id.
            GraphControl graphControl = null;
            GraphControlContainer container = null;

            if (AllowMultiview)
            {
                if (channelIdentifier != null && graphControlsList.TryGetValue(channelIdentifier, out container))
                {
                    graphControl = container.GraphControl;
                }
            }
            else
            {
                graphControl = defaultGraph.GraphControl;
            }

            return graphControl;
        }

        #region MenuCommandHandler

        /// <summary>
        /// Shows or hides the cursors of the selected trace.
        /// </summary>
        /// <param name="show">if set to <c>true</c> the cursors are shown.</param>
        public void ShowCursors(bool show)
        {
            ChannelGraphInfo selectedChannel;
            TraceGraphInfo selectedTrace;

            // Acts only on a selected trace whose cursors can be configured. In multi view it uses
            // the selected channel's chart.
            if (GetChannelAndTraceSelected(out selectedTrace, out selectedChannel) && selectedTrace.CanConfigureCursor)
            {
                GraphControl graphControl;
                if (AllowMultiview)
                {
                    graphControl = graphControlsList[selectedChannel.Id].GraphControl;
                }
                else
                {
                    graphControl = defaultGraph.GraphControl;
                }

                selectedTrace.ShowCursors = show;
                ConfigureCursors(graphControl, selectedTrace.Series, show);
            }
        }

        /// <summary>
        /// Configures the cursors.
        /// </summary>
        /// <param name="graphControl">The graphControl.</param>
        /// <param name="chartSeries">The series.</param>
        /// <param name="isAddCursor">if set to <c>true</c> [is add cursor].</param>
        private void ConfigureCursors(GraphControl graphControl, ChartSeries chartSeries, bool isAddCursor)
        {
            // Cursors take the series' current interior color. Adding creates a pair on the
            // series, the second set to HorizontalMove(true). Removing takes every cursor attached
            // to the series; they are collected first because the cursor collection cannot change
            // while it is enumerated.
            Color cursorVerticalColor = chartSeries.Style.Interior.BackColor;

            if (isAddCursor)
            {
                ChartInteractiveCursor cursorVertical = new ChartInteractiveCursor(chartSeries, cursorVerticalColor);
                graphControl.ChartArea.InteractiveCursors.Add(cursorVertical);

                ChartInteractiveCursor cursorHorrizontal = new ChartInteractiveCursor(chartSeries, cursorVerticalColor);
                graphControl.ChartArea.InteractiveCursors.Add(cursorHorrizontal);
                cursorHorrizontal.HorizontalMove(true);
            }
            else
            {
                var cursorsToBeRemove = new List<ChartInteractiveCursor>();
                foreach (ChartInteractiveCursor cur in graphControl.ChartArea.InteractiveCursors)
                {
                    if (cur.Series == chartSeries)
                    {
                        cursorsToBeRemove.Add(cur);
                    }
                }

                foreach (var cur in cursorsToBeRemove)
                {
                    graphControl.ChartArea.InteractiveCursors.Remove(cur);
                }

                cursorsToBeRemove.Clear();
            }
        }

        /// <summary>
        /// Zooms the area.
        /// </summary>
        public void ZoomArea()
        {
            // Zoom-area is offered only in single view. Rectangle zooming on both axes follows
            // ZoomAreaChecked, and Pan is enabled only while zoom-area is off.
            Enable("ZoomArea", !AllowMultiview);

            defaultGraph.GraphControl.EnableXZooming = ZoomAreaChecked;
            defaultGraph.GraphControl.EnableYZooming = ZoomAreaChecked;
            Enable("Pan", !ZoomAreaChecked);
        }

        /// <summary>
        /// Zooms the out.
        /// </summary>
        public void ZoomOut()
        {
            // In multi view every chart zooms out, and the scrollbar is then sized from the last
            // chart visited.
            if (AllowMultiview && graphControlsList.Count > 0)
            {
                GraphControl control = null;
                foreach (var graph in graphControlsList)
                {
                    control = graph.Value.GraphControl;
                    ExcuteChartCommand(graph.Value.GraphControl, ChartCommands.ZoomOut);
                }

                ManageHorizantalScroll(control);
            }
            else
            {
                ExcuteChartCommand(defaultGraph.GraphControl, ChartCommands.ZoomOut);
            }
        }

        /// <summary>
        /// Zooms the horizantal.
        /// </summary>
        private void ZoomOutHorizantal()
        {
            // Only X zooming is enabled while the command runs, so the Y zoom is untouched. Both
            // flags then go back to ZoomAreaChecked.
            if (AllowMultiview && graphControlsList.Count > 0)
            {
                GraphControl control = null;
                foreach (var graph in graphControlsList)
                {
                    control = graph.Value.GraphControl;
                    graph.Value.GraphControl.EnableYZooming = false;
                    graph.Value.GraphControl.EnableXZooming = true;
                    ChartCommands.ZoomOut.Execute(graph.Value.GraphControl, COMMAND_PARAMETER);
                    graph.Value.GraphControl.EnableXZooming = ZoomAreaChecked;
                    graph.Value.GraphControl.EnableYZooming = ZoomAreaChecked;
                }

                ManageHorizantalScroll(control);
            }
            else
            {
                defaultGraph.GraphControl.EnableYZooming = false;
                defaultGraph.GraphControl.EnableXZooming = true;
                ChartCommands.ZoomOut.Execute(defaultGraph.GraphControl, COMMAND_PARAMETER);
                defaultGraph.GraphControl.EnableXZooming = ZoomAreaChecked;
                defaultGraph.GraphControl.EnableYZooming = ZoomAreaChecked;
            }
        }

        /// <summary>
        /// Zooms the in.
        /// </summary>
        public void ZoomIn()
        {
            // Zooms every multi-view chart in, or the default chart in single view, then sizes the
            // scrollbar from the last chart.
            if (AllowMultiview && graphControlsList.Count > 0)
            {
                GraphControl control = null;
                foreach (var graph in graphControlsList)
                {
                    control = graph.Value.GraphControl;
                    ExcuteChartCommand(graph.Value.GraphControl, ChartCommands.ZoomIn);
                }

                ManageHorizantalScroll(control);
            }
            else
            {
                ExcuteChartCommand(defaultGraph.GraphControl, ChartCommands.ZoomIn);
            }
        }

        /// <summary>
        /// Manages the horizantal scroll.
        /// </summary>
        /// <param name="control">The control.</param>
        private void ManageHorizantalScroll(GraphControl control)
        {
            // Null does nothing. ZoomFactor is the visible fraction, so its inverse is the
            // magnification: 0.25 gives 4, and the scrollbar appears with the axis scrollbar's
            // limits, steps and position. At a magnification of 1 or below the scrollbar is
            // hidden.
            if (control == null)
                return;

            ChartAxis ax = control.PrimaryXAxis;
            double zoomFactor = 1.0 / ax.ZoomFactor; // 1 is min, larger is zooming in

            if (zoomFactor <= 1)
            {
                horizontalScroll.Visible = false;
            }
            else
            {
                horizontalScroll.Visible = true;
                horizontalScroll.Minimum = 0;
                horizontalScroll.Maximum = ax.ScrollBar.Maximum;
                horizontalScroll.LargeChange = ax.ScrollBar.LargeChange;
                horizontalScroll.SmallChange = ax.ScrollBar.SmallChange;
                horizontalScroll.Value = ax.ScrollBar.Value;
            }
        }

        /// <summary>
        /// Manages the axis zooming.
        /// </summary>
        /// <param name="graphControl">The graph control.</param>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        private void ManageAxisZooming(GraphControl graphControl, bool enable)
        {
            // Null is ignored. Enabling turns both axes on for a command, and disabling restores
            // both to ZoomAreaChecked rather than simply off.
            if (graphControl != null)
            {
                if (enable)
                {
                    graphControl.EnableXZooming = enable;
                    graphControl.EnableYZooming = enable;
                }
                else
                {
                    graphControl.EnableXZooming = enable | ZoomAreaChecked;
                    graphControl.EnableYZooming = enable | ZoomAreaChecked;
                }
            }
        }

        public bool ZoomAreaChecked
        {
            get
            {
                return _ZoomAreaChecked;
            }
            set
            {
                // Stores the value and pushes it to the containers of the current view mode.
                _ZoomAreaChecked = value;
                if (AllowMultiview)
                {
                    foreach (var graphCtrl in graphControlsList)
                    {
                        graphCtrl.Value.ZoomAreaChecked = _ZoomAreaChecked;
                    }
                }
                else
                {
                    defaultGraph.ZoomAreaChecked = _ZoomAreaChecked;
                }
            }
        }

        /// <summary>
        /// Primaries the yaxis zoomed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void PrimaryAxis_Zoomed(object sender, EventArgs e)
        {
            // In multi view the first non-null chart's axes decide, whichever chart raised the
            // event, and the method returns after it.
            if (AllowMultiview)
            {
                if (graphControlsList.Count > 0)
                {
                    foreach (var key in graphControlsList)
                    {
                        var graphControl = key.Value.GraphControl;
                        if (graphControl != null)
                        {
                            ActivateZoomButton(graphControl.PrimaryXAxis, graphControl.PrimaryYAxis);
                            return;
                        }
                    }
                }
            }
            else if (defaultGraph != null)
            {
                var xAxis = defaultGraph.GraphControl.PrimaryXAxis;
                var yAxis = defaultGraph.GraphControl.PrimaryYAxis;
                ActivateZoomButton(xAxis, yAxis);
            }
        }

        private void PrimaryXAxis_Zoomed(object sender, EventArgs e)
        {
            // Rebuilds the scrollbar from the zoomed axis, but only in single view or multi view
            // without containers. Example: ScrollPrecision 100, ZoomFactor 0.25 (magnification 4)
            // and 10 intervals give Maximum 4000, LargeChange 1000 and SmallChange 100, and a
            // scroll position of 0.5 sets Value to 2000.
            ChartAxis primaryXAxis = sender as ChartAxis;
            if (primaryXAxis != null)
            {
                if (!(AllowMultiview && graphControlsList.Count > 0))
                {
                    MinMaxInfo minMax = primaryXAxis.ZoomedRange;
                    double zoomFactor = 1.0 / primaryXAxis.ZoomFactor;
                    double scrollValue = primaryXAxis.GetScrollBarValueFromZoomPosition();

                    if (zoomFactor <= 1)
                    {
                        horizontalScroll.Visible = false;
                    }
                    else
                    {
                        horizontalScroll.Visible = true;
                        horizontalScroll.Minimum = 0;
                        horizontalScroll.Maximum = (int)Math.Round(defaultGraph.GraphControl.ScrollPrecision * zoomFactor * minMax.NumberOfIntervals);
                        horizontalScroll.LargeChange = minMax.NumberOfIntervals * defaultGraph.GraphControl.ScrollPrecision;
                        horizontalScroll.SmallChange = defaultGraph.GraphControl.ScrollPrecision;
                        // Negative positions are clamped to zero.
                        int value = (int)Math.Max(NUMBER_ZERO, Math.Round(horizontalScroll.Maximum * scrollValue));
                        horizontalScroll.Value = value;
                    }
                }
            }

        }

        private void horizontalScroll_ValueChanged(object sender, ChartScrollBarValueChangedEventArgs args)
        {
            // Value/Maximum becomes the ZoomPosition fraction: Value 2000 of 4000 gives 0.5.
            // Charts in the middle of a zoom transaction are left alone.
            if (AllowMultiview)
            {
                foreach (var graph in graphControlsList)
                {
                    if (!graph.Value.GraphControl.InZoomTransaction)
                    {
                        double scrollValue = (double)horizontalScroll.Value / (double)horizontalScroll.Maximum;
                        graph.Value.GraphControl.PrimaryXAxis.ZoomPosition = scrollValue;
                    }
                }
            }
            else
            {
                if (!defaultGraph.GraphControl.InZoomTransaction)
                {
                    double scrollValue = (double)horizontalScroll.Value / (double)horizontalScroll.Maximum;
                    defaultGraph.GraphControl.PrimaryXAxis.ZoomPosition = scrollValue;
                }
            }
        }

        private void horizontalScroll_ZoomButtonClicked(object sender, ChartScrollBarZoomButtonClickedEventArgs args)
        {
            // The scrollbar's zoom button undoes X zoom only.
            ZoomOutHorizantal();
        }

        /// <summary>
        /// Activate/Deactivate Zoom button according to zoom status
        /// </summary>
        /// <param name="xAxis">X Axis</param>
        /// <param name="yAxis">Y Axis</param>
        private void ActivateZoomButton(ChartAxis xAxis, ChartAxis yAxis)
        {
            // A factor below 1 on either axis counts as zoomed, and AutoScale and ZoomOut are
            // enabled only then.
            zoomed = xAxis.ZoomFactor < 1 || yAxis.ZoomFactor < 1;
            Enable("AutoScale", zoomed);
            Enable("ZoomOut", zoomed);
        }

        /// <summary>
        /// Excutes the chart command.
        /// </summary>
        /// <param name="command">The command.</param>
        private void ExcuteChartCommand(GraphControl control, ChartCommand command)
        {
            // Zooming is enabled on both axes only while the command runs, then restored to the
            // zoom-area setting. A null command or chart runs nothing.
            ManageAxisZooming(control, true);
            if (command != null && control != null)
            {
                command.Execute(control, COMMAND_PARAMETER);
            }

            ManageAxisZooming(control, false);
        }

        /// <summary>
        /// Saves the trace image.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="imgFormat">The image format.</param>
        public void SaveTraceImage(string fileName, ImageFormat imgFormat)
        {
            if (AllowMultiview)
            {
                // In multi view each chart is rendered to a bitmap, and the bitmaps are stacked
                // vertically into one image saved in the requested format. The merged width is
                // that of the last bitmap, and the height is the sum of all heights.
                List<Bitmap> graphImages = new List<Bitmap>();
                foreach (var graph in graphControlsList)
                {
                    Bitmap image = graph.Value.GraphControl.SaveImage();
                    graphImages.Add(image);
                }

                // Stacking goes in the reverse of graphControlsList's enumeration order.
                var imgs = graphImages.ToArray();
                Array.Reverse(imgs);
                graphImages = new List<Bitmap>(imgs);
                // create graphics space

                int height = 0, width = 0;
                foreach (Bitmap bitmap in graphImages)
                {
                    width = bitmap.Width;
                    height += bitmap.Height;
                }

                // With no charts, both sizes stay 0, and the Bitmap constructor rejects a zero
                // size with an ArgumentException.
                using (Bitmap mergedImage = new Bitmap(width, height))
                {
                    using (Graphics g = Graphics.FromImage(mergedImage))
                    {
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        int current = 0;
                        foreach (Bitmap img in graphImages)
                        {
                            g.DrawImage(img, new System.Drawing.Rectangle(0, current, img.Width, img.Height), new System.Drawing.Rectangle(0, 0, img.Width, img.Height), GraphicsUnit.Pixel);
                            current += img.Height;
                        }

                        g.Save();
                    }

                    mergedImage.Save(fileName, imgFormat);
                }
            }
            else
            {
                // In single view the chart saves itself to the file name.
                defaultGraph.GraphControl.SaveImage(fileName);
            }
        }


        /// <summary>
        /// Autoscales the ScopeControl.
        /// </summary>
        public void AutoScale()
        {
            // On every chart, zoom is reset and the X range is recomputed from the data with nice
            // rounding. The scrollbar is then re-evaluated from the last chart, and AutoScale
            // stays enabled only in the Interactive state.
            if (AllowMultiview && graphControlsList.Count > 0)
            {
                GraphControl control = null;
                foreach (var graph in graphControlsList)
                {
                    ExcuteChartCommand(graph.Value.GraphControl, ChartCommands.ResetZooming);
                    graph.Value.GraphControl.PrimaryXAxis.Range = GetXAxisNiceRange();
                    control = graph.Value.GraphControl;
                }

                ManageHorizantalScroll(control);
            }
            else
            {
                ExcuteChartCommand(defaultGraph.GraphControl, ChartCommands.ResetZooming);
                defaultGraph.GraphControl.PrimaryXAxis.Range = GetXAxisNiceRange();
            }
            //enable auto scale status
            Enable("AutoScale", ScopesStatusManagement == ScopeStates.Interactive);
        }

        public void DisableDeleteAllTrace()
        {
            Enable("DeleteAllTrace", false);
        }
        #endregion

        #region Local Properties

        public void ShowLegend(bool show)
        {
            // Applies ShowLegendChecked as the legend state.
            LegendsVisible = ShowLegendChecked;
        }

        public bool LegendsVisible
        {
            get { return showLegends; }
            set
            {
                // The checked state is reported only when channels exist. In single view the
                // legend also needs channels; in multi view each chart follows the flag.
                showLegends = value;
                Checked("Legend", showLegends && channels.Count > 0);

                if (AllowMultiview)
                {
                    foreach (var control in graphControlsList)
                    {
                        control.Value.GraphControl.Legend.Visible = showLegends;
                    }
                }
                else
                {
                    defaultGraph.GraphControl.Legend.Visible = showLegends && channels.Count > 0;
                }
            }
        }

        public bool PanChecked { get; set; }

        public bool ShowLegendChecked { get; set; }

        public ScopeGUI.TraceDisplayType DisplayType
        {
            get { return _displayType; }
            set
            {
                // An unchanged value returns early. A change is pushed to every channel, and the X
                // axis Dimension grows by 0.5 each time.
                if (_displayType == value) return;

                _displayType = value;

                foreach (var channelPair in channels)
                {
                    if (channelPair.Value != null)
                    {
                        channelPair.Value.DisplayType = _displayType;
                    }
                }

                defaultGraph.GraphControl.PrimaryXAxis.Dimension += 0.5f;
            }
        }

        public ScopeGUI.ScopeStates ScopesStatusManagement
        {
            get
            {
                return _scopesStatusManagement;
            }
            set
            {
                // Tool states are updated at once for the new scope state.
                _scopesStatusManagement = value;
                UpdateButtonStatus();
            }
        }
        private void UpdateButtonStatus()
        {
            // Every tool here requires the Interactive state. CopyTrace also needs channels,
            // ZoomArea needs single view, and ZoomOut needs a current zoom.
            Enable("SwitchFft", _scopesStatusManagement == ScopeStates.Interactive);

            // Copy Trace button
            Enable("CopyTrace", channels.Count > 0 && _scopesStatusManagement == ScopeStates.Interactive);

            Enable("ZoomArea", _scopesStatusManagement == ScopeStates.Interactive && !AllowMultiview);
            Enable("ZoomIn", _scopesStatusManagement == ScopeStates.Interactive);
            Enable("ZoomOut", _scopesStatusManagement == ScopeStates.Interactive && zoomed);

            Enable("AutoScale", _scopesStatusManagement == ScopeStates.Interactive);
        }
        public void Pan(bool pan)
        {
            // In multi view the Pan tool is disabled, but the handlers are still attached to or
            // detached from the default chart. ZoomArea is enabled only while PanChecked is false.
            if (AllowMultiview)
            {
                Enable("Pan", false);
            }

            if (defaultGraph != null)
            {
                if (pan)
                {
                    defaultGraph.GraphControl.MouseDown += defaultGraph_MouseDown;
                    defaultGraph.GraphControl.MouseUp += defaultGraph_MouseUp;
                    defaultGraph.GraphControl.MouseMove += defaultGraph_MouseMove;
                }
                else
                {
                    defaultGraph.GraphControl.MouseDown -= defaultGraph_MouseDown;
                    defaultGraph.GraphControl.MouseUp -= defaultGraph_MouseUp;
                    defaultGraph.GraphControl.MouseMove -= defaultGraph_MouseMove;
                }
            }

            Enable("ZoomArea", !PanChecked);
        }
        
        private void defaultGraph_MouseMove(object sender, MouseEventArgs e)
        {
            // While dragging, the pointer is converted to data coordinates, and its distance from
            // the drag start becomes a scrollbar step. The X step is the distance as a fraction of
            // the visible range times horizontalScroll.Maximum: range 0..1000, a 100 drag and
            // Maximum 4000 give 400. A pointer left of the start raises the X scroll value, and
            // one to the right lowers it.
            if (mouseDown)
            {
                defaultGraph.SuspendLayout();
                byte[] resources = Resources.Panning;
                Cursor.Current = new Cursor(new MemoryStream(resources, 0, resources.Length, false, true));
                Point mouseMovePoint = new Point(e.X, e.Y);

                if (defaultGraph != null)
                {
                    double xValueNow = defaultGraph.GraphControl.ChartArea.GetValueByPoint(mouseMovePoint).X;
                    double yValueNow = defaultGraph.GraphControl.ChartArea.GetValueByPoint(mouseMovePoint).YValues[0];

                    // Only pointer positions inside the plot area pan.
                    if (defaultGraph.GraphControl.ChartArea.RenderBounds.Contains(mouseMovePoint))
                    {
                        double xDiff = Math.Abs(panClickPointX - xValueNow);
                        double yDiff = Math.Abs(panClickPointY - yValueNow);

                        if (panClickPointX > xValueNow)
                        {
                            double val = (xDiff / ((defaultGraph.GraphControl.PrimaryXAxis.Range.Max) - (defaultGraph.GraphControl.PrimaryXAxis.Range.Min))) * Convert.ToDouble(horizontalScroll.Maximum);

                            // Axes that are not zoomed are not scrolled. The new value is capped
                            // at Maximum minus LargeChange, so the visible part never runs past
                            // the end.
                            if (defaultGraph.GraphControl.PrimaryXAxis.ScrollBar != null && defaultGraph.GraphControl.PrimaryXAxis.ZoomFactor != MinimumZoomfactor)
                            {
                                int newValue = defaultGraph.GraphControl.PrimaryXAxis.ScrollBar.Value + ConverToInt32(val);
                                if (defaultGraph.GraphControl.PrimaryXAxis.ScrollBar.LargeChange + newValue > defaultGraph.GraphControl.PrimaryXAxis.ScrollBar.Maximum)
                                {
                                    newValue = defaultGraph.GraphControl.PrimaryXAxis.ScrollBar.Maximum - defaultGraph.GraphControl.PrimaryXAxis.ScrollBar.LargeChange;
                                }

                                defaultGraph.GraphControl.PrimaryXAxis.ScrollBar.Value = newValue;
                            }
                        }
                        else
                        {
                            double val = (xDiff / ((defaultGraph.GraphControl.PrimaryXAxis.Range.Max) - (defaultGraph.GraphControl.PrimaryXAxis.Range.Min))) * Convert.ToDouble(horizontalScroll.Maximum);

                            if (defaultGraph.GraphControl.PrimaryXAxis.ScrollBar != null && defaultGraph.GraphControl.PrimaryXAxis.ZoomFactor != MinimumZoomfactor)
                            {
                                int newValue = defaultGraph.GraphControl.PrimaryXAxis.ScrollBar.Value - ConverToInt32(val);
                                if (defaultGraph.GraphControl.PrimaryXAxis.ScrollBar.LargeChange + newValue > defaultGraph.GraphControl.PrimaryXAxis.ScrollBar.Maximum)
                                {
                                    newValue = defaultGraph.GraphControl.PrimaryXAxis.ScrollBar.Maximum - defaultGraph.GraphControl.PrimaryXAxis.ScrollBar.LargeChange;
                                }

                                // Dragging right is also clamped at zero.
                                if (newValue < NUMBER_ZERO)
                                {
                                    newValue = NUMBER_ZERO;
                                }

                                defaultGraph.GraphControl.PrimaryXAxis.ScrollBar.Value = newValue;
                            }
                        }

                        // The Y step uses the Y scrollbar's own maximum. A pointer now at a lower
                        // data value than the start lowers the Y scroll value, and a higher one
                        // raises it.
                        if (defaultGraph.GraphControl.PrimaryYAxis.ScrollBar != null)
                        {
                            if (panClickPointY > yValueNow)
                            {
                                double val = (yDiff / ((defaultGraph.GraphControl.PrimaryYAxis.Range.Max) - (defaultGraph.GraphControl.PrimaryYAxis.Range.Min))) * Convert.ToDouble(defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.Maximum);

                                if (defaultGraph.GraphControl.PrimaryYAxis.ScrollBar != null && defaultGraph.GraphControl.PrimaryYAxis.ZoomFactor != MinimumZoomfactor)
                                {
                                    int newValue = defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.Value - ConverToInt32(val);
                                    if (defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.LargeChange + newValue > defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.Maximum)
                                    {
                                        newValue = defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.Maximum - defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.LargeChange;
                                    }

                                    if (newValue < NUMBER_ZERO)
                                    {
                                        newValue = NUMBER_ZERO;
                                    }

                                    defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.Value = newValue;
                                }
                            }
                            else
                            {
                                double val = (yDiff / ((defaultGraph.GraphControl.PrimaryYAxis.Range.Max) - (defaultGraph.GraphControl.PrimaryYAxis.Range.Min))) * Convert.ToDouble(defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.Maximum);

                                if (defaultGraph.GraphControl.PrimaryYAxis.ScrollBar != null && defaultGraph.GraphControl.PrimaryYAxis.ZoomFactor != MinimumZoomfactor)
                                {
                                    int newValue = defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.Value + ConverToInt32(val);
                                    if (defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.LargeChange + newValue > defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.Maximum)
                                    {
                                        newValue = defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.Maximum - defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.LargeChange;
                                    }

                                    defaultGraph.GraphControl.PrimaryYAxis.ScrollBar.Value = newValue;
                                }
                            }
                        }
                    }

                    defaultGraph.ResumeLayout();
                }
            }
            else
            {
                // When not dragging, the cursor is built from the PanReady resource bytes.
                byte[] resources = Resources.PanReady;
                Cursor.Current = new Cursor(new MemoryStream(resources, 0, resources.Length, false, true));
            }
        }

        private int ConverToInt32(double doubleValue)
        {
            // Clamps to the int range first, because Convert.ToInt32 throws OverflowException
            // outside it. Within range it rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4.
            if (doubleValue > Int32.MaxValue)
            {
                return Int32.MaxValue;
            }

            if (doubleValue < Int32.MinValue)
            {
                return Int32.MinValue;
            }

            return Convert.ToInt32(doubleValue);
        }

        private void defaultGraph_MouseUp(object sender, MouseEventArgs e)
        {
            mouseDown = false;
        }

        private void defaultGraph_MouseDown(object sender, MouseEventArgs e)
        {
            // Records the drag start in data coordinates, taking the first of the point's YValues
            // as Y.
            byte[] resources = Resources.PanReady;
            Cursor.Current = new Cursor(new MemoryStream(resources, 0, resources.Length, false, true));
            mouseDown = true;
            Point mouseDownPoint = new Point(e.X, e.Y);

            if (defaultGraph != null)
            {
                panClickPointX = defaultGraph.GraphControl.ChartArea.GetValueByPoint(mouseDownPoint).X;
                panClickPointY = defaultGraph.GraphControl.ChartArea.GetValueByPoint(mouseDownPoint).YValues[0];
            }
        }

        public void BeginUpdate()
        {
            // Affects only defaultGraph in single view; in multi view it does nothing. A matching
            // EndUpdate must come in the same mode.
            if (!AllowMultiview)
            {
                defaultGraph.GraphControl.BeginUpdate();
            }
        }

        public void EndUpdate()
        {
            // Ends the update begun by BeginUpdate; in multi view it does nothing.
            if (!AllowMultiview)
            {
                defaultGraph.GraphControl.EndUpdate();
            }
        }

        public void UpdateUnit(string deviceName, string path, string unit)
        {
            // Channels whose device name and parameter path both match exactly get the new Y
            // label.
            foreach(var channel in channels)
            {
                var chn = channel.Value;
                if (chn.DeviceName.Equals(deviceName) && chn.ParameterPath.Equals(path))
                {
                    chn.LabelY = unit;
                }
            }
        }

        #region IUICulture Members
        public void ChangeUICulture(System.Globalization.CultureInfo newCulture)
        {
            // Each direct child gets its resources by control name, and IUICulture children also
            // translate themselves. ChangeCulture then walks the child's descendants, and finally
            // the control's own resources are applied under "$this".
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(GetType());
            for (int i = 0; i < this.Controls.Count; i++)
            {
                Control c = this.Controls[i];
                resources.ApplyResources(c, c.Name, newCulture);
                if (c is IUICulture)
                {
                    (c as IUICulture).ChangeUICulture(newCulture);
                }

                ChangeCulture(c, resources, newCulture);
            }
            resources.ApplyResources(this, "$this", newCulture);
        }
        private void ChangeCulture(Control control1, System.ComponentModel.ComponentResourceManager resources, CultureInfo newCulture)
        {
            // Recursion visits every descendant. IUICulture controls translate themselves instead
            // of getting resources here, but the walk still continues into their children.
            for (int i = 0; i < control1.Controls.Count; i++)
            {
                Control c = control1.Controls[i];
                if (c is IUICulture)
                {
                    (c as IUICulture).ChangeUICulture(newCulture);
                }
                else
                {
                    try
                    {
                        resources.ApplyResources(c, c.Name, newCulture);
                    }
                    catch { }
                }

                ChangeCulture(c, resources, newCulture);
            }
        }
        #endregion

        public void SuspendUI()
        {
            // Must be paired with ResumeUI, which resumes layout and performs it.
            this.SuspendLayout();
        }

        public void ResumeUI()
        {
            this.ResumeLayout();
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: panel fills the control and holds graphHolder, which fills it, and
        /// horizontalScroll, docked at the bottom and hidden until an X zoom. defaultGraph fills
        /// graphHolder.
        /// </summary>
        private void InitializeComponent()
        {
            this.graphHolder = new System.Windows.Forms.Panel();
            this.defaultGraph = new GraphControlContainer();
            this.panel = new System.Windows.Forms.Panel();
            this.horizontalScroll = new ChartHScrollBarEx();
            this.graphHolder.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // graphHolder
            // 
            this.graphHolder.AutoScroll = true;
            this.graphHolder.AutoSize = true;
            this.graphHolder.BackColor = System.Drawing.Color.White;
            this.graphHolder.Controls.Add(this.defaultGraph);
            this.graphHolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphHolder.Location = new System.Drawing.Point(0, 0);
            this.graphHolder.Name = "graphHolder";
            this.graphHolder.Size = new System.Drawing.Size(951, 386);
            this.graphHolder.TabIndex = 1;
            // 
            // defaultGraph
            // 
            this.defaultGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.defaultGraph.Location = new System.Drawing.Point(0, 0);
            this.defaultGraph.Margin = new System.Windows.Forms.Padding(2);
            this.defaultGraph.Name = "defaultGraph";
            this.defaultGraph.Size = new System.Drawing.Size(951, 386);
            this.defaultGraph.TabIndex = 0;
            this.defaultGraph.ZoomAreaChecked = false;
            // 
            // panel
            // 
            this.panel.Controls.Add(this.graphHolder);
            this.panel.Controls.Add(this.horizontalScroll);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(951, 401);
            this.panel.TabIndex = 1;
            // 
            // horizontalScroll
            // 
            this.horizontalScroll.BackColor = System.Drawing.SystemColors.Control;
            this.horizontalScroll.ChartArea = null;
            this.horizontalScroll.ChartAxis = null;
            this.horizontalScroll.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalScroll.LargeChange = VISIBLE_GRID;
            this.horizontalScroll.Location = new System.Drawing.Point(0, 386);
            this.horizontalScroll.Maximum = 100;
            this.horizontalScroll.Minimum = 0;
            this.horizontalScroll.Name = "horizontalScroll";
            this.horizontalScroll.Size = new System.Drawing.Size(951, 15);
            this.horizontalScroll.SmallChange = 1;
            this.horizontalScroll.TabIndex = 2;
            this.horizontalScroll.Value = 0;
            this.horizontalScroll.Visible = false;
            // 
            // ScopeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.Controls.Add(this.panel);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ScopeControl";
            this.Size = new System.Drawing.Size(951, 441);
            this.graphHolder.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
