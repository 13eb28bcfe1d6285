namespace ParametersManager.Valorizations.Attributes
{
  using System;
  using System.Text;
  using System.Globalization;
  using Descriptors.DataTypes;

  /// <summary>
  /// Holds the hex format string; the methods below use the literal instead.
  /// </summary>
  public class UInt32AttributeConstants
  {
    public const string StringHexadecimalFormat = "{0:x}";
  }

  /// <summary>
  /// Represents an unsigned 32 bits typed attribute.
  /// </summary>
  public sealed class UInt32Attribute : Attribute, IIncrementable
  {
    private uint internalValue = 0;
    
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="UInt32Attribute"/> class.
    /// </summary>
    /// <param name="type">An <see cref="IDataType"/> that represents the attribute type.</param>
    /// <param name="myId">The <see cref="System.String"/> by which the Atribute is identified.</param>
    /// <param name="asConstant">if set to <c>true</c> this instance is readonly.</param>
    /// <param name="initialValue">An <see cref="System.String"/> containing the value with which the Attribute must be initialized.</param>
    public UInt32Attribute(IDataType type, string myId, bool asConstant, string initialValue) : base(type, myId, asConstant, initialValue)
    {
      // The data type must yield a value that unboxes as uint or the constructor throws.
      internalValue = (uint)type.ParseStringValue( initialValue );
    }

    #endregion
    
    #region Public Properties

    /// <summary>
    /// Gets or sets the value.
    /// </summary>
    /// <value>The value.</value>
    public uint Value
    {
      get
      {
        return InternalValue;
      }

      set
      {
        // A null sender is passed; this path skips IsWritable and any range check.
        ChangeValue(null, value );
      }
    }

    private uint InternalValue
    {
      get
      {
        // Locking on the instance guards only this read and write; compare-and-set in ChangeValue
        // is not atomic.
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
    private void ChangeValue(object sender, uint newValue)
    {
      // Writing an equal value is a no-op: no modified flag and no notification.
      if (InternalValue != newValue)
      {
        InternalValue = newValue;

        Parameters.IParameter parameter = Parent as Parameters.IParameter;
        // Walks up the parent chain to the nearest IParameter; the loop body is empty because the
        // header does the work.
        for (IElement ancestor = Parent; parameter == null && ancestor != null; parameter = ancestor as Parameters.IParameter, ancestor = ancestor.Parent)
        {          
        }
        
        if (parameter != null)
        {
          parameter.IsModifiedFromDefault = true;
        }

        // Notification comes after the value and modified flag are updated.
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
      // Lowercase hex with no padding or prefix, for example 4096 gives "1000".
      return string.Format( CultureInfo.InvariantCulture, "{0:x}", InternalValue);
    }

    /// <summary>
    /// Returns the internal value.
    /// </summary>
    /// <returns>The internal value.</returns>
    public override string AsString()
    {
      return InternalValue.ToString( CultureInfo.InvariantCulture );
    }

    /// <summary>
    /// Returns the represented byte array.
    /// </summary>
    /// <returns>The bytes array that represents the attribute value.</returns>
    public override byte[] AsBytes() 
    { 
      // Gives 4 bytes in machine order, replacing the base class 16-bit encoding.
      return BitConverter.GetBytes( InternalValue );
    }

    /// <summary>
    /// Changes the internal value from the specified <see cref="System.Object"/>.
    /// </summary>
    /// <param name="sender">The originator of the new value.</param>
    /// <param name="value">The new value.</param>
    /// <returns><c>true</c> if the modification was made, <c>false</c> otherwise (range violation, conversion error for instance).</returns>
    protected override bool From(object sender, object value)
    {
      bool retVal = true;
      try
      {
        // Converted to 32 bits; values above 4294967295 throw and are caught as false
        // rather than wrapping.
        uint newValue = Convert.ToUInt32(value, CultureInfo.InvariantCulture);

        // The range is checked only when required, present and enabled.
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
        // Any conversion failure reports false and leaves the value unchanged.
        retVal = false;
      }

      return retVal;
    }

    /// <summary>
    /// Changes the internal value from the specified <see cref="System.String"/>.
    /// </summary>
    /// <param name="sender">Changes the value from the specified <see cref="System.String"/>.</param>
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
      uint newValue;
      // Uses the current culture; negative, empty or overflowing text returns false.
      bool retVal = UInt32.TryParse(value, out newValue);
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
    /// Changes the internal value from the specified hexadecimal representation <see cref="System.String"/>.
    /// </summary>
    /// <param name="sender">Changes the value from the specified <see cref="System.String"/>.</param>
    /// <param name="value">The new value.</param>
    /// <returns><c>true</c> if the modification was made, <c>false</c> otherwise (range violation, conversion error for instance).</returns>
    protected override bool FromHexString(object sender, string value)
    {
      bool retVal = true;
      try
      {
        // Values above ffffffff throw and are caught as false.
        uint newValue = Convert.ToUInt32( value, 16 );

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
      uint effectiveStep = 0;
      try
      {
        // A step that is negative, too large or not convertible fails the whole operation.
        effectiveStep = Convert.ToUInt32(step);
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
            // Arithmetic is done in long so the sum cannot wrap; it is clamped at 4294967295
            // before narrowing.
            newValue = (uint)Math.Min((long)internalValue + (long)effectiveStep, 4294967295);
          }
          else
          {
            // The difference is a long and may be negative; it is clamped at 0, for example 3 - 5
            // gives 0.
            newValue = (uint)Math.Max((long)internalValue - (long)effectiveStep, 0);
          }
        }
        catch (Exception)
        {
          retVal = false;
        }
      }
      if (retVal)
      {
        // Goes through ChangeFrom so writability and range checks apply.
        retVal = ChangeFrom(sender, newValue);
      }
      return retVal;
    }
    #endregion
  }
}
