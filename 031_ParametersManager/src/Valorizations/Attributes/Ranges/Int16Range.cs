namespace ParametersManager.Valorizations.Attributes.Ranges
{
  using System;
  using System.Globalization;

  /// <summary>
  /// Range over Int16 values defaulting to the full Int16 span.
  /// </summary>
  internal sealed class Int16Range : NumericRange
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="Int16Range"/> class.
    /// </summary>
    public Int16Range()
      : base(Int16.MinValue, Int16.MaxValue)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Int16Range"/> class.
    /// </summary>
    public Int16Range(IComparable min, IComparable max)
      : base(min, max)
    {
    }

    /// <summary>
    /// Converts to range type.
    /// </summary>
    /// <param name="valueToCheck">The value to check.</param>
    protected override Object ConvertToRangeType(object valueToCheck)
    {
      Object retVal;
      String stringValue = valueToCheck as string;
      if (stringValue != null)
      {
        Int16 newValue = 0;
        // Invariant culture with any style; unparsable text is returned unchanged.
        if (Int16.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out newValue))
        {
          retVal = newValue;
        }
        else
        {
          retVal = valueToCheck;
        }
      }
      else 
      {
        try
        {
          // A value that cannot convert is returned as is.
          retVal = Convert.ToInt16(valueToCheck);
        }
        catch
        {
          retVal = valueToCheck;
        }
      }
      return retVal;
    }

    /// <summary>
    /// Creates the numeric range.
    /// </summary>
    /// <param name="max">The max.</param>
    /// <param name="min">The min.</param>
    protected override NumericRange CreateNumericRange(IComparable max, IComparable min)
    {
      // Arguments arrive as max, min and are passed on as min, max.
      return new Int16Range(min, max);
    }

    /// <summary>
    /// Gets the previous value.
    /// </summary>
    /// <param name="value">The value.</param>
    protected override IComparable GetPreviousValue(object value)
    {
      IComparable retVal;
      try
      {
        // Arithmetic is int and narrowed unchecked, so -32768 gives 32767; a non-short value falls
        // back to 0.
        retVal = (Int16)((Int16)value - 1);
      }
      catch
      {
        retVal = (Int16)0;
      }
      return retVal;
    }

    /// <summary>
    /// Gets the next value.
    /// </summary>
    /// <param name="value">The value.</param>
    protected override IComparable GetNextValue(object value)
    {
      IComparable retVal;
      try
      {
        // 32767 wraps to -32768 on narrowing.
        retVal = (Int16)((Int16)value + 1);
      }
      catch
      {
        retVal = (Int16)0;
      }
      return retVal;
    }
  }
}
