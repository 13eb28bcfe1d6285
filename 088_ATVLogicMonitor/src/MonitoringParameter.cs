namespace ATVLogicMonitor
{
    /// <summary>
    /// Define the monitoring parameter 
    /// </summary>
    public class MonitoringParameter
    {
        public string Code
        {
            get;
            set;
        }

        public string Label
        {
            get;
            set;
        }

        /// <summary>
        /// Holds whatever the Value attribute returned; it stays null until filled from a
        /// parameter.
        /// </summary>
        public object Value
        {
            get;
            set;
        }

        /// <summary>
        /// initialize a new instance of the <see cref="MonitoringParameter" /> class.
        /// </summary>
        public MonitoringParameter()
        {
            // Code and Label start empty rather than null, so string comparisons on them need no
            // null check.
            this.Code = string.Empty;
            this.Label = string.Empty;
        }
    }
}
