namespace AtvLogicMain.Hmi
{
    /// <summary>
    /// class to store the value & id of the signal to monitor
    /// </summary>
    public struct SignalValue
    {
        /// <summary>
        /// Gets or sets the the parameter code
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the new value of the parameter
        /// </summary>
        public string Value { get; set; }
    }
}
