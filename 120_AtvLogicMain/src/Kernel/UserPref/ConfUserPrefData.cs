namespace AtvLogicMain.Kernel.UserPref
{
    /// <summary>
    /// Structure of user preferences for the current instance of Configurator
    /// </summary>
    public class ConfUserPrefData
    {
        /// <summary>
        /// Gets or sets a value indicating whether the grid is displayed.
        /// </summary>
        public bool GridEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the zoom is automatic.
        /// </summary>
        public bool ZoomAutoHide { get; set; }

        /// <summary>
        /// Gets or sets the grid size.
        /// </summary>
        public float GridSize { get; set; }

        /// <summary>
        /// Gets or sets the zoom level.
        /// </summary>
        public int Zoom { get; set; }

        /// <summary>
        /// Gets or sets the display comment FB.
        /// </summary>
        public bool DisplayCommentEnabled { get; set; }

        /// <summary>
        /// Gets or sets the display number FB.
        /// </summary>
        public bool DisplayNumberEnabled { get; set; }

        /// <summary>
        /// Gets or sets the execution period for the PRE Workspace task, in milliseconds.
        /// </summary>
        public int PreTask { get; set; }

        /// <summary>
        /// Gets or sets the execution period for the POST workspace task, in milliseconds.
        /// </summary>
        public int PostTask { get; set; }

        /// <summary>
        /// Gets or sets the execution period for the AUXILIARY workspace task, in milliseconds.
        /// </summary>
        public int AuxTask { get; set; }

        /// <summary>
        /// Gets or sets The memory used for the logic code. This is not a user preferences but a target feedback.
        /// </summary>
        public int MemoryUsed { get; set; }

        /// <summary>
        /// Gets Or sets Monitoring refresh interval
        /// </summary>
        public int MonitoringRefreshInterval { get; set; }

        /// <summary>
        /// Gets or sets The color of the links for false value
        /// </summary>
        public int BooleanFalseLinkColor { get; set; }

        /// <summary>
        /// Gets or sets The color of the links for true value
        /// </summary>
        public int BooleanTrueLinkColor { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether monitoring auto refresh is enabled.
        /// </summary>
        public bool MonitoringAutoRefreshEnabled { get; set; }

        /// <summary>
        /// Save the user preferences to the memory (file and/or registry)
        /// </summary>
        private void Save()
        {
        }

        /// <summary>
        /// Load the user preferences into the memory (file and/or registry)
        /// </summary>
        private void Load()
        {
        }

        /// <summary>
        /// Initialize the user preferences with default values
        /// </summary>
        public void Initialize()
        {
            // Only display settings get defaults. The task periods, the monitoring settings, the
            // link colors and MemoryUsed keep whatever values they already had, which is 0 or
            // false on a new instance.
            this.GridEnabled = true;
            // The grid size is a float, in the same units as the workspace coordinates.
            this.GridSize = 25f;
            // 100 is the zoom value set by default.
            this.Zoom = 100;
            this.DisplayCommentEnabled = true;
            this.DisplayNumberEnabled = true;
        }

    }
}
