/*
 * Event arguments that carry one typed value, set only by the constructor.
 */
using System;

namespace CommonSketchviewUserControl
{
    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }
    }
}
