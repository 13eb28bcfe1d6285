/*
 * Generic event arguments: one class carries an array of T set once in its constructor, and its
 * subclass adds a second single value.
 */
using System;

namespace RsxOBFunctionalPanel{
    public class EventArgs<T> : EventArgs
    {
        public T[] Value { get; private set; }
        public EventArgs(T[] value)
        {
            Value = value;
        }
    }

    public class EventArgs<TValue, TValue2> : EventArgs<TValue>
    {
        public TValue2 Value2 { get; private set; }

        public EventArgs(TValue[] value, TValue2 value2) : base(value)
        {
            Value2 = value2;
        }
    }
}
