/*
 * Adds a second typed value to the one-value event arguments; both are fixed when constructed.
 */
using System;

namespace ATV71SketchviewCommon
{
    #region Class members, ctors and methods

    public class EventArgs<TValue, TValue2> : EventArgs<TValue>
    {
        public EventArgs(TValue value, TValue2 value2)
            : base(value)
        {
            this.Value2 = value2;
        }

        public TValue2 Value2 { get; private set; }
    }

    #endregion
}
