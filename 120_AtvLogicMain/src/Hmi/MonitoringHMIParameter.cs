namespace AtvLogicMain.Hmi
{
    /// <summary>
    /// Internal structure to store local attributes of a monitoring ID
    /// </summary>
    public class MonitoringHMIParameter
    {
        /// <summary>
        /// The monitoring code in printf without %, ex: "%p" => "p".
        /// </summary>
        public string Code;

        /// <summary>
        /// The displayed monitoring label name.
        /// </summary>
        public string Label;

        /// <summary>
        /// The monitored value, stored directly in the type based on the monitoring code type.
        /// </summary>
        public object Value;
    }
}
