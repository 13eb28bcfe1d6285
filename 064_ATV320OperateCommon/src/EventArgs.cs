/*
 * Event argument carrying a single typed value, fixed at construction because its setter is
 * private.
 */
using System;

namespace ATV320OperateCommon
{
    public class EventArgs<T> : EventArgs
    {
        public T Value
        {
            get;
            private set;
        }

        public EventArgs(T value)
        {
            Value = value;
        }
    }
}
