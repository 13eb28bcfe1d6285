namespace ATV320SensorlessFlowHMIControls
{
    /// <summary>
    /// A point of a pump curve: flow (X) and power (Y).
    /// </summary>
    public class PointData
    {
        public double X { get; set; }

        public double Y { get; set; }
    }

    /// <summary>
    /// How the points of a pump curve are joined.
    /// </summary>
    public enum CurveType
    {
        Linear,
        NonLinear
    }
}
