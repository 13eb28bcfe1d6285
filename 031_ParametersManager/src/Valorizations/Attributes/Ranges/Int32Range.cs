namespace ParametersManager.Valorizations.Attributes.Ranges
{
  using System;
  using System.Globalization ;

  /// <summary>
  /// Range over Int32 values defaulting to the full Int32 span.
  /// </summary>
  internal sealed class Int32Range : NumericRange
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="Int32Range"/> class.
    /// </summary>
    public Int32Range()
      : base(Int32.MinValue, Int32.MaxValue)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Int32Range"/> class.
    /// </summary>
    public Int32Range(IComparable min, IComparable max)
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
        Int32 newValue = 0;
        // Invariant culture with any style; unparsable text is returned unchanged.
        if (Int32.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out newValue))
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
          retVal = Convert.ToInt32(valueToCheck);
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
      return new Int32Range(min, max);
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
        // Unchecked, so Int32.MinValue gives Int32.MaxValue; a non-int value falls back to 0.
        retVal = (Int32)value - 1;
      }
      catch
      {
        retVal = (Int32)0;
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
        // Int32.MaxValue wraps to Int32.MinValue unchecked.
        retVal = (Int32)value + 1;
      }
      catch
      {
        retVal = (Int32)0;
      }
      return retVal;
    }
  }
}
