namespace ParametersManager.Valorizations.Attributes.Ranges
{
  using System;
  using System.Globalization;

  /// <summary>
  /// Range over doubles; the default bounds are the Int16 limits, not the double limits.
  /// </summary>
  internal sealed class DoubleRange : NumericRange
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="DoubleRange"/> class.
    /// </summary>
    public DoubleRange()
      : base(Int16.MinValue, Int16.MaxValue)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DoubleRange"/> class.
    /// </summary>
    public DoubleRange(IComparable min, IComparable max)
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
        Double newValue = 0;
        // Text is parsed with the invariant culture and any number style; unparsable text is
        // returned unchanged for the caller to handle.
        if (Double.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out newValue))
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
          // A value that cannot convert is returned as is, so comparison may fail later instead of
          // here.
          retVal = Convert.ToDouble(valueToCheck);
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
      return new DoubleRange(min, max);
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
        // Steps down to the adjacent representable double.
        retVal = StepDouble((Double)value, false);
      }
      catch
      {
        // A value that is not a boxed double falls back to 0.
        retVal = (Double)0;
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
        // Steps up to the adjacent representable double.
        retVal = StepDouble((Double)value, true);
      }
      catch
      {
        retVal = (Double)0;
      }
      return retVal;
    }

    private static Double StepDouble(Double value, bool up)
    {
      if (Double.IsNaN(value) || Double.IsInfinity(value))
      {
        return value;
      }
      if (value == 0)
      {
        return up ? Double.Epsilon : -Double.Epsilon;
      }
      long bits = BitConverter.DoubleToInt64Bits(value);
      bits += ((value > 0) == up) ? 1 : -1;
      return BitConverter.Int64BitsToDouble(bits);
    }
  }
}
