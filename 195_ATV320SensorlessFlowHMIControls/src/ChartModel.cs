using System.Collections.Generic;
using System.ComponentModel;
using Syncfusion.Windows.Forms.Chart;

namespace ATV320SensorlessFlowHMIControls
{
    /// <summary>
    /// The points of a chart series, which a MyChart draws: a point is put at an index, or at its X (the point
    /// with that X takes the new Y, else the point goes in X order). Each change is told to the chart.
    /// </summary>
    public class ChartModel : IChartSeriesModel
    {
        private readonly List<PointData> points = new List<PointData>();

        public event ListChangedEventHandler Changed;

        public int Count
        {
            get { return points.Count; }
        }

        public double GetX(int xIndex)
        {
            return points[xIndex].X;
        }

        public double[] GetY(int xIndex)
        {
            return new double[] { points[xIndex].Y };
        }

        public bool GetEmpty(int xIndex)
        {
            return false;
        }

        /// <summary>Puts the point at the index: it replaces the point there, or is added after the last one.</summary>
        public void InsertPoint(int index, double x, double y)
        {
            if (index >= 0 && index < points.Count)
            {
                points[index] = new PointData { X = x, Y = y };
            }
            else
            {
                points.Add(new PointData { X = x, Y = y });
            }
            OnChanged();
        }

        /// <summary>Puts the point at its X: the point with that X takes the Y, else the point goes in X order.</summary>
        public void AddPointAt(double x, double y)
        {
            int index = points.FindIndex(p => p.X >= x);
            if (index >= 0 && points[index].X == x)
            {
                points[index].Y = y;
            }
            else
            {
                points.Insert(index < 0 ? points.Count : index, new PointData { X = x, Y = y });
            }
            OnChanged();
        }

        public void AddPoints(SortedDictionary<string, PointData> chartPoints)
        {
            foreach (PointData point in chartPoints.Values)
            {
                AddPointAt(point.X, point.Y);
            }
        }

        private void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
            }
        }
    }
}
