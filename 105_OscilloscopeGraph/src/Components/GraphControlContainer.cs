/*
 * Wraps a chart in a custom vertical scroll bar that tracks the primary Y axis zoom. When that
 * axis is zoomed, the handler shows the bar and sizes it from the zoom factor. Moving the bar sets
 * the zoom position of every axis, except during a zoom transaction. The bar's zoom button runs
 * the chart's zoom-out command, with Y zooming turned on only for that call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Chart;
using Syncfusion.Windows.Forms.Chart.Scrolling;

namespace Oscilloscope.Graph.Components
{
	public class GraphControlContainer : System.Windows.Forms.UserControl
	{
		public GraphControlContainer()
		{
			InitializeComponent();

			this.defaultGraph.PrimaryYAxis.Zoomed += this.PrimaryYAxis_Zoomed;
			this.verticalScroll.ZoomButtonClicked += this.VerticalScroll_ZoomButtonClicked;
			this.verticalScroll.ValueChanged += this.verticalScroll_ValueChanged;
		}

		public GraphControl GraphControl { get { return defaultGraph; } }

		private void PrimaryYAxis_Zoomed( object sender, EventArgs e )
		{
			MinMaxInfo minmax = defaultGraph.PrimaryYAxis.ZoomedRange;
			// Inverts the axis ratio, so ZoomFactor 0.25 gives 4; a result of 1 or less means the
			// axis is not zoomed and the bar hides.
			double zoomFactor = 1 / defaultGraph.PrimaryYAxis.ZoomFactor;
			double scrollValue = defaultGraph.PrimaryYAxis.GetScrollBarValueFromZoomPosition();
			if(zoomFactor <= 1)
			{
				verticalScroll.Visible = false;
				return;
			}

			verticalScroll.Visible = true;
			verticalScroll.Minimum = 0;
			// With ScrollPrecision 100, factor 4 and 10 intervals, Maximum is 4000 and LargeChange
			// 1000, so the thumb spans a quarter of the track.
			verticalScroll.Maximum = (int)Math.Round(defaultGraph.ScrollPrecision * zoomFactor * minmax.NumberOfIntervals);
			verticalScroll.LargeChange = minmax.NumberOfIntervals * defaultGraph.ScrollPrecision;
			verticalScroll.SmallChange = defaultGraph.ScrollPrecision;
			int scrolVal = (int)Math.Max( 0, Math.Round( verticalScroll.Maximum * scrollValue ) );
			verticalScroll.Value = scrolVal;
		}

		private void verticalScroll_ValueChanged( object sender, ChartScrollBarValueChangedEventArgs args )
		{
			// Ignored while the graph reports a zoom transaction, so the axes are not repositioned
			// mid-zoom.
			if(defaultGraph.InZoomTransaction == false)
			{
				double newZoomPosition = (double)verticalScroll.Value / (double)verticalScroll.Maximum;
				foreach(KeyValuePair<String,ChartAxis>kvp in defaultGraph.AxisList)
				{
					// Vertical axes and inversed horizontal ones, but not both, mirror the
					// position: ZoomFactor 0.25 and position 0.1 give 0.65.
					if(kvp.Value.Inversed ^(kvp.Value.Orientation == ChartOrientation.Vertical))
						kvp.Value.ZoomPosition = 1 - kvp.Value.ZoomFactor - newZoomPosition;
					else
						kvp.Value.ZoomPosition = newZoomPosition;
				}
			}
		}
		private void VerticalScroll_ZoomButtonClicked( object sender, ChartScrollBarZoomButtonClickedEventArgs args )
		{
			ZoomOut();
		}
		private void ZoomOut()
		{
			ExcuteChartCommand( defaultGraph, ChartCommands.ZoomOut );
		}
		private void ExcuteChartCommand( GraphControl control, ChartCommand command )
		{
			// Y zooming is forced on for the command, then reset to ZoomAreaChecked afterwards.
			ManageAxisZooming( control, true );
			if(command != null && control != null)
				command.Execute( control, "chart" );
			ManageAxisZooming( control, false );
		}
		private void ManageAxisZooming( GraphControl graphControl, bool enable )
		{
			if(graphControl != null)
			{
				if(enable == true)
					graphControl.EnableYZooming = enable;
				else
					graphControl.EnableYZooming = (enable || ZoomAreaChecked);
			}
		}

		/// <summary>
		/// Decides whether Y zooming stays enabled after a chart command.
		/// </summary>
		public bool ZoomAreaChecked { get; set; }



		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
				components.Dispose();

			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Syncfusion.Windows.Forms.Chart.ChartToolBarSaveItem chartToolBarSaveItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarSaveItem();
			Syncfusion.Windows.Forms.Chart.ChartToolBarCopyItem chartToolBarCopyItem2 = new Syncfusion.Windows.Forms.Chart.ChartToolBarCopyItem();
			Syncfusion.Windows.Forms.Chart.ChartToolBarPrintItem chartToolBarPrintItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarPrintItem();
			Syncfusion.Windows.Forms.Chart.ChartToolBarPrintPreviewItem chartToolBarPrintPreviewItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarPrintPreviewItem();
			Syncfusion.Windows.Forms.Chart.ChartToolBarSplitter chartToolBarSplitter1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarSplitter();
			Syncfusion.Windows.Forms.Chart.ChartToolBarPaletteItem chartToolBarPaletteItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarPaletteItem();
			Syncfusion.Windows.Forms.Chart.ChartToolBarStyleItem chartToolBarStyleItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarStyleItem();
			Syncfusion.Windows.Forms.Chart.ChartToolBarTypeItem chartToolBarTypeItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarTypeItem();
			Syncfusion.Windows.Forms.Chart.ChartToolBarSeries3DItem chartToolBarSeries3DItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarSeries3DItem();
			Syncfusion.Windows.Forms.Chart.ChartToolBarShowLegendItem chartToolBarShowLegendItem1 = new Syncfusion.Windows.Forms.Chart.ChartToolBarShowLegendItem();
			this.panel = new System.Windows.Forms.Panel();
			this.defaultGraph = new Oscilloscope.Graph.Components.GraphControl();
			this.verticalScroll = new Oscilloscope.Graph.Components.ChartVScrollBarEx();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel
			// 
			this.panel.Controls.Add( this.defaultGraph );
			this.panel.Controls.Add( this.verticalScroll );
			this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel.Location = new System.Drawing.Point( 0 , 0 );
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size( 985 , 454 );
			this.panel.TabIndex = 8;
			// 
			// defaultGraph
			// 
			this.defaultGraph.AddRandomSeries = false;
			this.defaultGraph.AllowGridView = true;
			this.defaultGraph.ChartArea.AutoScale = true;
			this.defaultGraph.ChartArea.BackInterior = new Syncfusion.Drawing.BrushInfo( System.Drawing.Color.Transparent );
			this.defaultGraph.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.defaultGraph.DisplayChartContextMenu = false;
			this.defaultGraph.DisplaySeriesContextMenu = false;
			this.defaultGraph.Dock = System.Windows.Forms.DockStyle.Fill;
			this.defaultGraph.DropSeriesPoints = true;
			this.defaultGraph.ElementsSpacing = 0;
			this.defaultGraph.ForeColor = System.Drawing.Color.Black;
			this.defaultGraph.GraphBackgroundColor = System.Drawing.Color.White;
			this.defaultGraph.ImprovePerformance = true;
			this.defaultGraph.Legend.BackInterior = new Syncfusion.Drawing.BrushInfo( Syncfusion.Drawing.GradientStyle.Vertical , System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 192 ) ) ) ) , ( (int)( ( (byte)( 255 ) ) ) ) , ( (int)( ( (byte)( 192 ) ) ) ) ) , System.Drawing.Color.Transparent );
			this.defaultGraph.Legend.Font = new System.Drawing.Font( "Arial" , 9F );
			this.defaultGraph.Legend.ItemsSize = new System.Drawing.Size( 10 , 10 );
			this.defaultGraph.Legend.Location = new System.Drawing.Point( 772 , 11 );
			this.defaultGraph.Legend.RepresentationType = Syncfusion.Windows.Forms.Chart.ChartLegendRepresentationType.Default;
			this.defaultGraph.Legend.Spacing = 10;
			this.defaultGraph.Legend.TabStop = false;
			this.defaultGraph.Legend.Visible = false;
			this.defaultGraph.Location = new System.Drawing.Point( 0 , 0 );
			this.defaultGraph.Margin = new System.Windows.Forms.Padding( 2 );
			this.defaultGraph.MinZoomFactorX = 0.002;
			this.defaultGraph.Name = "defaultGraph";
			this.defaultGraph.NeedPerformance = true;
			this.defaultGraph.PrimaryXAxis.DesiredIntervals = 10;
			this.defaultGraph.PrimaryXAxis.EdgeLabelsDrawingMode = Syncfusion.Windows.Forms.Chart.ChartAxisEdgeLabelsDrawingMode.Auto;
			this.defaultGraph.PrimaryXAxis.ForceZero = true;
			this.defaultGraph.PrimaryXAxis.GridLineType.ForeColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 192 ) ) ) ) , ( (int)( ( (byte)( 192 ) ) ) ) , ( (int)( ( (byte)( 255 ) ) ) ) );
			this.defaultGraph.PrimaryXAxis.LabelIntersectAction = Syncfusion.Windows.Forms.Chart.ChartLabelIntersectAction.MultipleRows;
			this.defaultGraph.PrimaryXAxis.LabelRotateAngle = 45;
			this.defaultGraph.PrimaryXAxis.MakeBreaks = false;
			this.defaultGraph.PrimaryXAxis.Range = new Syncfusion.Windows.Forms.Chart.MinMaxInfo( 0D , 1D , 0.2 );
			this.defaultGraph.PrimaryXAxis.RangePaddingType = Syncfusion.Windows.Forms.Chart.ChartAxisRangePaddingType.Default;
			this.defaultGraph.PrimaryXAxis.RangeType = Syncfusion.Windows.Forms.Chart.ChartAxisRangeType.Set;
			this.defaultGraph.PrimaryXAxis.TickLabelsDrawingMode = Syncfusion.Windows.Forms.Chart.ChartAxisTickLabelDrawingMode.None;
			this.defaultGraph.PrimaryXAxis.TitleColor = System.Drawing.Color.Black;
			this.defaultGraph.PrimaryXAxis.ValueType = Syncfusion.Windows.Forms.Chart.ChartValueType.Double;
			this.defaultGraph.PrimaryYAxis.DesiredIntervals = 10;
			this.defaultGraph.PrimaryYAxis.EdgeLabelsDrawingMode = Syncfusion.Windows.Forms.Chart.ChartAxisEdgeLabelsDrawingMode.Auto;
			this.defaultGraph.PrimaryYAxis.GridLineType.ForeColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 192 ) ) ) ) , ( (int)( ( (byte)( 192 ) ) ) ) , ( (int)( ( (byte)( 255 ) ) ) ) );
			this.defaultGraph.PrimaryYAxis.IsVisible = false;
			this.defaultGraph.PrimaryYAxis.LabelAlignment = System.Drawing.StringAlignment.Near;
			this.defaultGraph.PrimaryYAxis.LabelIntersectAction = Syncfusion.Windows.Forms.Chart.ChartLabelIntersectAction.MultipleRows;
			this.defaultGraph.PrimaryYAxis.MakeBreaks = false;
			this.defaultGraph.PrimaryYAxis.PreferZero = false;
			this.defaultGraph.PrimaryYAxis.RoundingPlaces = 3;
			this.defaultGraph.PrimaryYAxis.TitleColor = System.Drawing.Color.Black;
			this.defaultGraph.ShadowColor = new Syncfusion.Drawing.BrushInfo();
			this.defaultGraph.Size = new System.Drawing.Size( 970 , 454 );
			this.defaultGraph.TabIndex = 7;
			this.defaultGraph.Title.Name = "Default";
			this.defaultGraph.ToolBar.Items.Add( chartToolBarSaveItem1 );
			this.defaultGraph.ToolBar.Items.Add( chartToolBarCopyItem2 );
			this.defaultGraph.ToolBar.Items.Add( chartToolBarPrintItem1 );
			this.defaultGraph.ToolBar.Items.Add( chartToolBarPrintPreviewItem1 );
			this.defaultGraph.ToolBar.Items.Add( chartToolBarSplitter1 );
			this.defaultGraph.ToolBar.Items.Add( chartToolBarPaletteItem1 );
			this.defaultGraph.ToolBar.Items.Add( chartToolBarStyleItem1 );
			this.defaultGraph.ToolBar.Items.Add( chartToolBarTypeItem1 );
			this.defaultGraph.ToolBar.Items.Add( chartToolBarSeries3DItem1 );
			this.defaultGraph.ToolBar.Items.Add( chartToolBarShowLegendItem1 );
			this.defaultGraph.XAxisColor = System.Drawing.Color.Black;
			this.defaultGraph.YAxisMaxValue = 0D;
			// 
			// verticalScroll
			// 
			this.verticalScroll.BackColor = System.Drawing.SystemColors.Control;
			this.verticalScroll.ChartArea = null;
			this.verticalScroll.ChartAxis = null;
			this.verticalScroll.Dock = System.Windows.Forms.DockStyle.Right;
			this.verticalScroll.LargeChange = 10;
			this.verticalScroll.Location = new System.Drawing.Point( 970 , 0 );
			this.verticalScroll.Maximum = 100;
			this.verticalScroll.Minimum = 0;
			this.verticalScroll.Name = "verticalScroll";
			this.verticalScroll.Size = new System.Drawing.Size( 15 , 454 );
			this.verticalScroll.SmallChange = 1;
			this.verticalScroll.TabIndex = 6;
			this.verticalScroll.Value = 0;
			this.verticalScroll.Visible = false;
			// 
			// GraphControlContainer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F , 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.panel );
			this.Name = "GraphControlContainer";
			this.Size = new System.Drawing.Size( 985 , 454 );
			this.panel.ResumeLayout( false );
			this.ResumeLayout( false );

		}

		#endregion
		private IContainer components;
		private ChartVScrollBarEx verticalScroll;
		private GraphControl defaultGraph;
		private System.Windows.Forms.Panel panel;
	}
}
