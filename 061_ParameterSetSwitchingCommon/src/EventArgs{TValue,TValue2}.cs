namespace ParameterSetSwitchingCommon
{
    /// <summary>
    /// An implementation of EventArgs{T} that supports a second typed value.
    /// </summary>
    /// <typeparam name="TValue">The data type of the first value, e.g. string, int,...</typeparam>
    /// <typeparam name="TValue2">The data type of the second value, e.g. string, int,...</typeparam>
    public class EventArgs<TValue, TValue2> : EventArgs<TValue>
    {
        /// <summary>
        /// Initialises a new instance of the EventArgs{TValue, TValue2} class.
        /// </summary>
        /// <param name="value">The first value we want to wrap.</param>
        /// <param name="value2">The second value we want to wrap.</param>
        public EventArgs(TValue value, TValue2 value2)
            : base(value)
        {
            // Value2 is likewise set only here; the first value is handled by the base
            // constructor, so both stay read-only to handlers.
            this.Value2 = value2;
        }

        /// <summary>
        /// Gets the second value of type T associated with these EventArgs.
        /// </summary>
        public TValue2 Value2 { get; private set; }
    }
}
