/*
 * Event arguments carrying one typed value, fixed by the constructor and read-only afterwards.
 */
using System;

namespace ATV71SketchviewCommon
{
    #region Class members, ctors and methods

    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T value)
        {
            this.Value = value;
        }

        public T Value { get; private set; }
    }

    #endregion
}
