namespace Oscilloscope.Graph
{
    /// <summary>
    /// A holder of constants for internal components.
    /// </summary>
    public static class Constants
    {
        #region Property Defaults

        /// <summary>
        /// Text shared by the component's properties as their group label, so changing it regroups
        /// every property that uses it in one place. As a const, assemblies built against it keep
        /// the old string until they are rebuilt.
        /// </summary>
        public const string PROPERTY_GROUP = "Scope Graph Component";

        #endregion


        /// <summary>
        /// Default value for the <see cref="System.Windows.Forms.ToolTip.AutoPopDelay"/> property (represents time interval).
        /// </summary>
        public const int TOOLTIP_INTERVAL = 1000;

        /// <summary>
        /// Default interval before a tooltip closes (represents time interval).
        /// </summary>
        public const int TOOLTIP_INTERVAL_CLOSE = 5000;

        /// <summary>
        /// Default value for the <see cref="System.Drawing.Point.X"/> property (represents number of pixels).
        /// </summary>
        public const int TOOLTIP_OFFSET_X = 10;

        /// <summary>
        /// Default value for the <see cref="System.Drawing.Point.Y"/> property (represents number of pixels).
        /// </summary>
        public const int TOOLTIP_OFFSET_Y = 10;

        #region Common Constants

        /// <summary>
        /// Common number 0.
        /// </summary>
        public const int Number_0 = 0;

        /// <summary>
        /// Common number 1.
        /// </summary>
        public const int Number_1 = 1;

        /// <summary>
        /// Common number 2.
        /// </summary>
        public const int Number_2 = 2;

        /// <summary>
        /// Common number 0, double.
        /// </summary>
        public const double NUMBER_DOUBLE_0 = 0;

        #endregion Common Constants


        #region Axis Constants

        /// <summary>
        /// Axis Maximum.
        /// </summary>
        public const double AXIS_MAXIMUM = 100;
        /// <summary>
        /// Axis Minimum.
        /// </summary>
        public const double AXIS_MINIMUM = 0;
        /// <summary>
        ///  Axis X Maximum
        /// </summary>
        public const double XAxis_BUFFER = 500;
        /// <summary>
        /// Axis Y Maximum
        /// </summary>
        public const double YAxisMax_BUFFER = 40;
        /// <summary>
        /// Axis Y Minimum
        /// </summary>
        public const double YAxisMin_BUFFER = 10;

        #endregion
    }
}
