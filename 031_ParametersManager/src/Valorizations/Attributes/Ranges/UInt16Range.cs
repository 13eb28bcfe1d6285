namespace ParametersManager.Valorizations.Attributes.Ranges
{
  using System;
  using System.Globalization;

  /// <summary>
  /// Range over UInt16 values defaulting to the full 0..65535 span.
  /// </summary>
  internal sealed class UInt16Range : NumericRange
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="UInt16Range"/> class.
    /// </summary>
    public UInt16Range()
      : base(UInt16.MinValue, UInt16.MaxValue)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="UInt16Range"/> class.
    /// </summary>
    public UInt16Range(IComparable min, IComparable max)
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
        UInt16 newValue = 0;
        // Invariant culture with any style; unparsable text is returned unchanged.
        if (UInt16.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out newValue))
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
          // A value that cannot convert is returned as is for the caller to handle.
          retVal = Convert.ToUInt16(valueToCheck);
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
      return new UInt16Range(min, max);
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
        // Arithmetic is int and unchecked when narrowed, so 0 gives 65535; a value that is not a
        // boxed ushort falls back to 0.
        retVal = (UInt16)((UInt16)value - 1);
      }
      catch
      {
        retVal = (UInt16)0;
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
        // 65535 wraps to 0 on narrowing.
        retVal = (UInt16)((UInt16)value + 1);
      } 
      catch
      {
        retVal = (UInt16)0;
      }
      return retVal;
    }
  }
}
