/*
 * Event argument types carrying one or two typed values, each set once in the constructor and
 * read-only afterwards.
 */
using System;

namespace ATV71SketchviewCommon
{
	public class EventArgs<T> : EventArgs
	{
		public EventArgs(T value)
		{
			Value = value;
		}

		public T Value { get; private set; }
	}


	public class EventArgs<TValue, TValue2> : EventArgs<TValue>
	{
		public EventArgs(TValue value, TValue2 value2)
			: base(value)
		{
			Value2 = value2;
		}

		public TValue2 Value2 { get; private set; }
	}
}
