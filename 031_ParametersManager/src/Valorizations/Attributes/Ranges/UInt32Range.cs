namespace ParametersManager.Valorizations.Attributes.Ranges
{
  using System;
  using System.Globalization;

  /// <summary>
  /// Range over UInt32 values defaulting to the full 0..4294967295 span.
  /// </summary>
  internal sealed class UInt32Range : NumericRange
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="UInt32Range"/> class.
    /// </summary>
    public UInt32Range()
      : base(UInt32.MinValue, UInt32.MaxValue)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="UInt32Range"/> class.
    /// </summary>
    public UInt32Range(IComparable min, IComparable max)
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
        UInt32 newValue = 0;
        // Invariant culture with any style; unparsable text is returned unchanged.
        if (UInt32.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out newValue))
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
          retVal = Convert.ToUInt32(valueToCheck);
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
      return new UInt32Range(min, max);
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
        // Unchecked uint arithmetic, so 0 gives 4294967295; a value that is not a boxed uint falls
        // back to 0.
        retVal = (UInt32)value - 1;
      }
      catch
      {
        retVal = (UInt32)0;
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
        // 4294967295 wraps to 0 unchecked.
        retVal = (UInt32)value + 1;
      }
      catch
      {
        retVal = (UInt32)0;
      }
      return retVal;
    }
  }
}
