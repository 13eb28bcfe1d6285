namespace ParametersManager.Valorizations.Attributes
{
  using System;
  using System.Text;
  using System.Globalization;
  using Descriptors.DataTypes;

  /// <summary>
  /// Represents an unsigned 16 bits typed attribute.
  /// </summary>
  public sealed class UInt16Attribute : Attribute, IIncrementable
  {
    private ushort internalValue = 0;

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="UInt16Attribute"/> class.
    /// </summary>
    /// <param name="type">An <see cref="IDataType"/> that represents the attribute type.</param>
    /// <param name="myId">The <see cref="System.String"/> by which the Atribute is identified.</param>
    /// <param name="asConstant">if set to <c>true</c> this instance is readonly.</param>
    /// <param name="initialValue">An <see cref="System.String"/> containing the value with which the Attribute must be initialized.</param>
    public UInt16Attribute(IDataType type, string myId, bool asConstant, string initialValue) : base(type, myId, asConstant, initialValue )
    {
      // The initial string is parsed by the data type and then narrowed to 16 bits, so the data
      // type must yield a value that unboxes as ushort or the constructor throws.
      internalValue = (ushort)type.ParseStringValue(initialValue);
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets or sets the value.
    /// </summary>
    /// <value>The value.</value>
    public ushort Value
    {
      get
      {
        return InternalValue;
      }

      set
      {
        // A null sender is passed, so listeners cannot tell a direct property write from another
        // origin; this path skips IsWritable and any range check.
        ChangeValue(null, value);
      }
    }

    private ushort InternalValue
    {
      get
      {
        // Locking on the instance guards only this read and write; the compare and set in
        // ChangeValue are two separate locked steps.
        lock (this)
        {
          return internalValue;
        }
      }

      set
      {
        lock (this)
        {
          internalValue = value;
        }
      }
    }
    #endregion

    #region Private methods

    /// <summary>
    /// Changes the value.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="newValue">The new value.</param>
    private void ChangeValue(object sender, ushort newValue)
    {
      // Writing an equal value is a no-op: no modified flag and no notification.
      if (InternalValue != newValue)
      {
        InternalValue = newValue;
        // The nearest IParameter is found by walking up the parent chain; the loop body is empty
        // because all the work is in the for header.
        Parameters.IParameter parameter = Parent as Parameters.IParameter;
        for (IElement ancestor = Parent; parameter == null && ancestor != null; parameter = ancestor as Parameters.IParameter, ancestor = ancestor.Parent)
        {          
        }
        
        if (parameter != null)
        {
          // Only the nearest parameter is flagged; the flag is set and never cleared here.
          parameter.IsModifiedFromDefault = true;
        }
        // Notification comes after the value and the modified flag are updated, so handlers see
        // the new state.
        NotifyValueChanged(sender);
      }
    }
    #endregion

    #region IExtendedAttribute Members

    /// <summary>
    /// Returns the internal value.
    /// </summary>
    /// <returns>The internal value.</returns>
    public override string AsHexString()
    {
      // Lowercase hex with no padding or prefix, for example 255 gives "ff".
      return string.Format(CultureInfo.InvariantCulture, "{0:x}", InternalValue);
    }

    /// <summary>
    /// Returns the internal value.
    /// </summary>
    /// <returns>The internal value.</returns>
    public override string AsString()
    {
      return InternalValue.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Returns the represented Byte array.
    /// </summary>
    /// <returns>The bytes array that represents the attribute value.</returns>
    public override byte[] AsBytes()
    {
      // BitConverter uses machine byte order, usually little-endian, giving 2 bytes; this override
      // replaces the base 16-bit big-endian encoding.
      return BitConverter.GetBytes( InternalValue );
    }

    /// <summary>
    /// Changes the internal value from the specified <see cref="System.Object"/>.
    /// </summary>
    /// <param name="sender">Changes the value from the specified <see cref="System.Object"/>.</param>
    /// <param name="value">The new value.</param>
    /// <returns><c>true</c> if the modification was made, <c>false</c> otherwise (range violation, conversion error for instance).</returns>
    protected override bool From(object sender, object value)
    {
      bool retVal = true;
      try
      {
        // The value is converted to 32 bits and then cast to 16 in a checked context, so for
        // example 65536 fails rather than wrapping.
        ushort newValue = checked((ushort)Convert.ToUInt32(value, CultureInfo.InvariantCulture));

        // The range is checked only when checking is required, a range exists and the range has
        // checking enabled; otherwise any ushort is accepted.
        if (RangeCheckRequired && Range != null && Range.CheckRangeEnabled)
        {
          retVal = Range.IsInRange(newValue);
        }

        if (retVal)
        {
          ChangeValue(sender, newValue);
          retVal = true;
        }
      }
      catch
      {
        // Any conversion failure (null, non-numeric, negative) reports false and leaves the value
        // unchanged.
        retVal = false;
      }
      return retVal;
    }

    /// <summary>
    /// Changes the internal value from the specified <see cref="System.String"/>.
    /// </summary>
    /// <param name="sender">The originator of the new value.</param>
    /// <param name="value">The new value.</param>
    /// <returns><c>true</c> if the modification was made, <c>false</c> otherwise (range violation, conversion error for instance).</returns>
    protected override bool FromString(object sender, string value)
    {
      return ChangeValueFromString(sender, value);
    }

    /// <summary>
    /// Change value from string.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="value">The value.</param>
    /// <returns><c>true</c> if the change was done, <c>false</c> otherwise.</returns>
    private bool ChangeValueFromString(object sender, string value)
    {
      ushort newValue;
      // TryParse uses the current culture and integer style, unlike the invariant culture used
      // elsewhere; out-of-range or empty text returns false.
      bool retVal = UInt16.TryParse(value, out newValue);

      if (retVal && RangeCheckRequired && Range != null && Range.CheckRangeEnabled)
      {
        retVal = Range.IsInRange(newValue);
      }
      if (retVal)
      {
        ChangeValue(sender, newValue);
        retVal = true;
      }
      return retVal;
    }

    /// <summary>
    /// Changes the internal value from the hexadecimal representation format specified value.
    /// </summary>
    /// <param name="sender">Changes the value from the specified <see cref="System.String"/>.</param>
    /// <param name="value">The new value.</param>
    /// <returns><c>true</c> if the modification was made, <c>false</c> otherwise (range violation, conversion error for instance).</returns>
    protected override bool FromHexString(object sender, string value)
    {
      bool retVal = true;

      try
      {
        // Base-16 parse accepts an optional 0x prefix; values above ffff throw and are caught as
        // false.
        ushort newValue = Convert.ToUInt16(value, 16);

        if (RangeCheckRequired && Range != null && Range.CheckRangeEnabled)
        {
          retVal = Range.IsInRange(newValue);
        }

        if (retVal)
        {
          ChangeValue(sender, newValue);
          retVal = true;
        }
      }
      catch
      {
        retVal = false;
      }
      return retVal;
    }

    /// <summary>
    /// Returns the internal value.
    /// </summary>
    /// <returns>The internal value as an <see cref="System.Object"/>.</returns>
    public override object AsObject()
    {
      return InternalValue;
    }

    #endregion

    #region IIncrementable Members

    /// <summary>
    /// Increments the specified sender.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="step">The step.</param>
    /// <returns><c>true</c> if the method succeeds, <c>false</c> otherwise.</returns>
    public bool Increment(object sender, object step)
    {
      return AddStep(sender, step, true);
    }

    /// <summary>
    /// Decrements the specified sender.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="step">The step.</param>
    /// <returns><c>true</c> if the method succeeds, <c>false</c> otherwise.</returns>
    public bool Decrement(object sender, object step)
    {
      return AddStep(sender, step, false);
    }

    /// <summary>
    /// Adds the specified step.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="step">The step.</param>
    /// <param name="add">if set to <c>true</c> indicates that it is an 'add' operation, <c>false</c> otherwise.</param>
    /// <returns><c>true</c> if the method succeeds, <c>false</c> otherwise.</returns>
    private bool AddStep(object sender, object step, bool add)
    {
      bool retVal = true;
      ushort effectiveStep = 0;
      try
      {
        // A step outside 0..65535 or not convertible makes the whole operation fail without
        // changing the value.
        effectiveStep = Convert.ToUInt16(step);
      }
      catch (Exception)
      {
        retVal = false;
      }

      object newValue = null;


      if (retVal)
      {
        try
        {
          if (add)
          {
            // The sum is computed as int, so it cannot wrap; it is clamped at 65535, for example
            // 65530 + 10 gives 65535.
            newValue = (ushort)Math.Min(internalValue + effectiveStep, 65535);
          }
          else
          {
            // The difference is an int and may be negative; it is clamped at 0, for example 3 - 5
            // gives 0.
            newValue = (ushort)Math.Max(internalValue - effectiveStep, 0);
          }
        }
        catch (Exception)
        {
          retVal = false;
        }
      }
      if (retVal)
      {
        // The result goes through ChangeFrom, so writability and range checks apply; a clamped
        // value out of range returns false.
        retVal = ChangeFrom(sender, newValue);
      }
      return retVal;
    }
    #endregion
  }
}
