using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Chart;

namespace ATV320SensorlessFlowHMIControls
{
    /// <summary>
    /// A chart of pump curves: series of points (a ChartModel each, drawn as lines) and named single points
    /// (the best efficiency point, the operating point) drawn as marks, over a flow (X) and a power (Y) axis.
    /// Configured curves are drawn in blue, monitored ones in orange. ShowSpinner shows a busy mark.
    /// </summary>
    public class MyChart : UserControl
    {
        private static readonly Color ConfigurationColor = Color.RoyalBlue;
        private static readonly Color MonitoringColor = Color.DarkOrange;
        private readonly ChartControl chart = new ChartControl { Dock = DockStyle.Fill };
        private readonly Label spinner = new Label { Dock = DockStyle.Bottom, Text = "...", Visible = false };
        private bool customTitle;
        private string title;

        public MyChart()
        {
            Controls.Add(chart);
            Controls.Add(spinner);
        }

        public string ActionId { get; set; }

        public string XAxisDateTimeFormat { get; set; }

        /// <summary>The title, shown while CustomTitle is set.</summary>
        public string Title
        {
            get { return title; }
            set { title = value; chart.Title.Text = customTitle ? value : string.Empty; }
        }

        public bool CustomTitle
        {
            get { return customTitle; }
            set { customTitle = value; Title = title; }
        }

        public bool ShowLegend
        {
            get { return chart.Legend.Visible; }
            set { chart.Legend.Visible = value; }
        }

        public Color LegendForeColor
        {
            get { return chart.ForeColor; }
            set { chart.ForeColor = value; }
        }

        public Size LegendItemSize
        {
            get { return chart.Legend.ItemsSize; }
            set { chart.Legend.ItemsSize = value; }
        }

        public ChartLegendRepresentationType LegendRepresentationType
        {
            get { return chart.Legend.RepresentationType; }
            set { chart.Legend.RepresentationType = value; }
        }

        public bool ShowSpinner
        {
            get { return spinner.Visible; }
            set { spinner.Visible = value; }
        }

        public bool ShowTooltip
        {
            get { return chart.ShowToolTips; }
            set { chart.ShowToolTips = value; }
        }

        public string XAxisTitle
        {
            get { return chart.PrimaryXAxis.Title; }
            set { chart.PrimaryXAxis.Title = value; chart.Invalidate(); }
        }

        public string YAxisTitle
        {
            get { return chart.PrimaryYAxis.Title; }
            set { chart.PrimaryYAxis.Title = value; chart.Invalidate(); }
        }

        public MinMaxInfo XAxisRange
        {
            get { return chart.PrimaryXAxis.Range; }
            set { chart.PrimaryXAxis.Range = value; }
        }

        public ChartAxisRangeType XAxisRangeType
        {
            get { return chart.PrimaryXAxis.RangeType; }
            set { chart.PrimaryXAxis.RangeType = value; }
        }

        public ChartAxisRangePaddingType XAxisRangePaddingType
        {
            get { return chart.PrimaryXAxis.RangePaddingType; }
            set { chart.PrimaryXAxis.RangePaddingType = value; }
        }

        public ChartAxisRangePaddingType YAxisRangePaddingType
        {
            get { return chart.PrimaryYAxis.RangePaddingType; }
            set { chart.PrimaryYAxis.RangePaddingType = value; }
        }

        public ChartValueType XAxisValueType
        {
            get { return chart.PrimaryXAxis.ValueType; }
            set { chart.PrimaryXAxis.ValueType = value; }
        }

        /// <summary>Removes every series and point.</summary>
        public void Clear()
        {
            chart.Series.Clear();
        }

        public void AddSeries(string name, ChartModel model)
        {
            AddSeries(name, model, ConfigurationColor);
        }

        public void AddMonitoringSeries(string name, ChartModel model)
        {
            AddSeries(name, model, MonitoringColor);
        }

        public void AddCustomPoint(string name, double x, double y)
        {
            AddPoint(name, x, y, ConfigurationColor);
        }

        public void AddMonitoringCustomPoint(string name, double x, double y)
        {
            AddPoint(name, x, y, MonitoringColor);
        }

        /// <summary>Moves the named point; a name not drawn yet is added.</summary>
        public void UpdateCustomPoint(string name, double x, double y)
        {
            ChartSeries point = chart.Series[name];
            if (point == null)
            {
                AddCustomPoint(name, x, y);
                return;
            }
            point.Points.Clear();
            point.Points.Add(x, y);
        }

        private void AddSeries(string name, ChartModel model, Color color)
        {
            ChartSeries series = chart.Series[name];
            if (series != null)
            {
                chart.Series.Remove(series);
            }
            series = new ChartSeries(name, ChartSeriesType.Line) { SeriesModel = model };
            series.Style.Interior = new BrushInfo(color);
            series.Style.Border.Width = 2;
            chart.Series.Add(series);
        }

        private void AddPoint(string name, double x, double y, Color color)
        {
            ChartSeries point = chart.Series[name];
            if (point != null)
            {
                chart.Series.Remove(point);
            }
            point = new ChartSeries(name, ChartSeriesType.Scatter);
            point.Style.Interior = new BrushInfo(color);
            point.Style.Border.Width = 4;
            point.Points.Add(x, y);
            chart.Series.Add(point);
        }
    }
}
