using System;

namespace ParameterSetSwitchingCommon
{
    /// <summary>
    /// An implementation of EventArgs that supports a single typed value.
    /// </summary>
    /// <typeparam name="T">The data type, e.g. string, int,...</typeparam>
    public class EventArgs<T> : EventArgs
    {
        /// <summary>
        /// Initialises a new instance of the EventArgs{T} class.
        /// </summary>
        /// <param name="value">The value we want to wrap.</param>
        public EventArgs(T value)
        {
            // The setter is private, so the value is fixed once the event is raised and handlers
            // cannot change it for each other.
            this.Value = value;
        }

        /// <summary>
        /// Gets the value of type T associated with these EventArgs.
        /// </summary>
        public T Value { get; private set; }
    }
}
