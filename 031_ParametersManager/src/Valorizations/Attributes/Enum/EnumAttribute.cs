using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.DataTypes.Enums;
using ParametersManager.Valorizations.Parameters;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ParametersManager.Valorizations.Attributes.Enum
{
    /// <summary>
    /// Represents an enumeration Int32 attribute.
    /// </summary>
    public sealed class Int32EnumAttribute : EnumAttribute<int>
    {
        public Int32EnumAttribute(IDataType myDataType, string myId, bool asConstant, string myInitialValue)
            : base(myDataType, myId, asConstant, myInitialValue)
        {
        }

        protected override int ConvertFromObject(object value)
        {
            // The value is widened to Int64 first and then cast unchecked, so an input above
            // Int32.MaxValue wraps instead of failing; a value outside the Int64 range throws
            // OverflowException.
            return (int)Convert.ToInt64(value, NumberFormatInfo.InvariantInfo);
        }
    }

    /// <summary>
    /// Represents an enumeration UInt32 attribute.
    /// </summary>
    public sealed class UInt32EnumAttribute : EnumAttribute<uint>
    {
        public UInt32EnumAttribute(IDataType myDataType, string myId, bool asConstant, string myInitialValue)
            : base(myDataType, myId, asConstant, myInitialValue)
        {
        }

        protected override uint ConvertFromObject(object value)
        {
            // Negative input throws OverflowException in Convert.ToUInt64; values above
            // UInt32.MaxValue are truncated by the unchecked cast, e.g. 4294967297 becomes 1.
            return (uint)Convert.ToUInt64(value, NumberFormatInfo.InvariantInfo);
        }
    }

    /// <summary>
    /// Represents an enumeration attribute.
    /// </summary>
    public abstract class EnumAttribute<BaseType> : AbstractEnumAttribute, IEnumAttribute where BaseType : IComparable
    {
        /// <summary>
        /// The enumeration type.
        /// </summary>
        protected EnumType<BaseType> enumType;

        /// <summary>
        /// The code of the current value.
        /// </summary>
        protected string currentCode;

        /// <summary>
        /// The value.
        /// </summary>
        protected IAttribute currentValue;

        /// <summary>
        /// The flag that indicates that the displayed value of the current enumeration code has changed in the data type, but not in the attribute.
        /// </summary>
        protected bool isDisplayedValueChanged;

        /// <summary>
        /// Method that converts a raw unit value to the enumeration value type.
        /// </summary>
        /// <param name="value">The raw unit value to convert.</param>
        /// <returns>The converted enumeration value.</returns>
        protected abstract BaseType ConvertFromObject(object value);

        /// <summary>
        /// Initializes a new instance of the EnumAttribute class.
        /// </summary>
        protected EnumAttribute(IDataType myDataType, string myId, bool asConstant, string myInitialValue)
            : base(myDataType, myId, asConstant, myInitialValue)
        {
            // The data type must be an EnumType of the same base type, otherwise this cast throws
            // InvalidCastException during construction.
            enumType = (EnumType<BaseType>)myDataType;
            currentValue = enumType.GetValueByCode(myInitialValue);
            // An initial code unknown to the enumeration leaves the code empty and the value null,
            // so AsBytes, AsHexString and AsObject would throw until a valid value is assigned.
            if (currentValue == null)
            {
                currentCode = string.Empty;
            }
            else
            {
                currentCode = myInitialValue;
            }

            // The handler keeps this attribute reachable from the enumeration type for as long as
            // that type lives, since it is never unsubscribed here.
            enumType.DisplayedValueChanged += new EnumType<BaseType>.OnDisplayedValueChanged(enumType_DisplayedValueChanged);
        }

        /// <summary>
        /// Method called when the displayed value of an enumeration code has changed in the enumeration type, and notifies the value has changed if the changed code is the current one; 
        /// should not be used to test if the displayed value has changed in the attribute (use IsDisplayedValueChanged instead).
        /// </summary>
        /// <param name="code">The enumeration code that has its displayed value changed.</param>
        private void enumType_DisplayedValueChanged(string code)
        {
            // Only a change to the current code concerns this attribute; changes to other codes of
            // the shared type are ignored.
            if (code == currentCode)
            {
                // The flag is raised only for the duration of the notification, so handlers can
                // read IsDisplayedValueChanged to tell this case from a real value change.
                isDisplayedValueChanged = true;
                NotifyValueChanged(enumType);
                isDisplayedValueChanged = false;
            }
        }

        /// <summary>
        /// Obtains a flag that indicates that the last notification (OnValueChanged) event was caused by the change of the current enumeration code displayed value.
        /// </summary>
        public bool IsDisplayedValueChanged
        {
            get
            {
                return isDisplayedValueChanged;
            }
        }

        #region IAttribute
        /// <summary>
        /// Method to obtain the binary string corresponding to the value of the attribute.
        /// </summary>
        /// <returns>The binary string corresponding to the value of the attribute.</returns>
        public override byte[] AsBytes()
        {
            return currentValue.AsBytes();
        }

        /// <summary>
        /// Method to obtain the hex string corresponding to the value of the attribute.
        /// </summary>
        /// <returns>The hex string corresponding to the value of the attribute.</returns>
        public override string AsHexString()
        {
            return currentValue.AsHexString();
        }

        /// <summary>
        /// Method to obtain the code string corresponding to the value of the attribute.
        /// </summary>
        /// <returns>The code string corresponding to the value of the attribute.</returns>
        public override string AsString()
        {
            return currentCode;
        }

        /// <summary>
        /// Method to obtain the value of the attribute (unit value).
        /// </summary>
        /// <returns>The value of the attribute (unit value).</returns>
        public override object AsObject()
        {
            return currentValue.AsObject();
        }

        /// <summary>
        /// Method to obtain the displayed value corresponding to the value of the attribute.
        /// </summary>
        /// <returns>The displayed value corresponding to the value of the attribute.</returns>
        public override string AsDisplayedValue()
        {
            return enumType.GetDisplayedValue(currentCode);
        }

        /// <summary>
        /// Method to change the value of the attribute with a displayed value.
        /// </summary>
        /// <param name="sender">The source of the change request.</param>
        /// <param name="displayedValue">The new displayed value.</param>
        /// <returns>A flag to indicate that the assignment was made or not.</returns>
        protected override bool FromDisplayedValue(object sender, string displayedValue)
        {
            bool result = false;
            string code = enumType.GetCodeFromDisplayedValue(displayedValue);
            if (code != null)
            {
                // The range is consulted only when a check is required, a range exists and it is
                // enabled; in every other case any known code is accepted.
                if (RangeCheckRequired && Range != null && Range.CheckRangeEnabled)
                {
                    result = Range.IsInRange(code);
                }
                else
                {
                    result = true;
                }

                if (result)
                {
                    IAttribute codeValue = enumType.GetValueByCode(code);
                    ChangeCurrentValue(sender, code, codeValue);
                }
            }

            return result;
        }

        /// <summary>
        /// Method to change the value of the attribute with a raw value.
        /// </summary>
        /// <param name="sender">The source of the change request.</param>
        /// <param name="value">The new value.</param>
        /// <returns>A flag to indicate that the assignment was made or not.</returns>
        protected override bool From(object sender, object value)
        {
            bool result = false;
            // Conversion exceptions from the subclass are not caught, so an unconvertible value
            // propagates to the caller instead of returning false.
            BaseType baseValue = ConvertFromObject(value);
            // A value with no matching code yields null or empty, and the assignment is then
            // refused without raising a notification.
            string code = enumType.GetCodeFromPossibleValue(baseValue);

            if (!string.IsNullOrEmpty(code))
            {
                result = true;
                if (RangeCheckRequired && Range != null && Range.CheckRangeEnabled)
                {
                    result = Range.IsInRange(code);
                }

                if (result)
                {
                    IAttribute codeValue = enumType.GetValueByCode(code);
                    ChangeCurrentValue(sender, code, codeValue);
                }
            }

            return result;
        }

        /// <summary>
        /// Method to change the value of the attribute with a code string.
        /// </summary>
        /// <param name="sender">The source of the change request.</param>
        /// <param name="value">The new code string value.</param>
        /// <returns>A flag to indicate that the assignment was made or not.</returns>
        protected override bool FromString(object sender, string value)
        {
            bool result = false;
            // Only codes defined in the enumeration are accepted; an unknown code returns false.
            IAttribute stringValue = enumType.GetValueByCode(value);
            if (stringValue != null)
            {
                if (RangeCheckRequired && Range != null && Range.CheckRangeEnabled)
                {
                    result = Range.IsInRange(value);
                }
                else
                {
                    result = true;
                }

                if (result)
                {
                    ChangeCurrentValue(sender, value, stringValue);
                }
            }

            return result;
        }

        /// <summary>
        /// Method to change the value of the attribute with an hex string.
        /// </summary>
        /// <param name="sender">The source of the change request.</param>
        /// <param name="value">The new hex string value.</param>
        /// <returns>A flag to indicate that the assignment was made or not.</returns>
        protected override bool FromHexString(object sender, string value)
        {
            bool result = false;
            if (value != null)
            {
                string code = enumType.GetCodeFromPossibleHexValue(value);
                if (!string.IsNullOrEmpty(code))
                {
                    if (RangeCheckRequired && Range != null && Range.CheckRangeEnabled)
                    {
                        result = Range.IsInRange(code);
                    }
                    else
                    {
                        result = true;
                    }

                    if (result)
                    {
                        IAttribute hexValue = enumType.GetValueByCode(code);
                        ChangeCurrentValue(sender, code, hexValue);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Method to change the value of the attribute with a default value string.
        /// </summary>
        /// <param name="defaultValue">The code of the new default value.</param>
        /// <returns>A flag to indicate that the assignment was made or not.</returns>
        public override bool SetDefaultValue(string defaultValue)
        {
            // The null sender marks the change as not coming from an attribute or descriptor.
            return FromString(null, defaultValue);
        }

        /// <summary>
        /// Method to change the current value of the attribute.
        /// </summary>
        /// <param name="sender">The objet that initiate the change (attribute or attribute descriptor).</param>
        /// <param name="newCode">The new code for the attribute.</param>
        /// <param name="newValue">The corresponding new value interger to apply to the attribute.</param>
        private void ChangeCurrentValue(object sender, string newCode, IAttribute newValue)
        {
            // Assigning the code already held is a no-op: no notification and no
            // modified-from-default flag.
            if (currentCode != newCode)
            {
                currentCode = newCode;
                currentValue = newValue;

                IParameter parent = Parent as IParameter;
                // Walks up the parent chain until the first element that is a parameter, so
                // attributes nested inside other elements still mark their owning parameter.
                for (IElement element = Parent; parent == null && element != null; parent = element as IParameter, element = element.Parent)
                {
                }

                if (parent != null)
                {
                    // Any change of code sets this flag, including a change made through
                    // SetDefaultValue.
                    parent.IsModifiedFromDefault = true;
                }

                NotifyValueChanged(sender);
            }
        }

        /// <summary>
        /// Method to obtain the possible values for the attribute.
        /// </summary>
        /// <returns>An enumeration of possible values for the attribute.</returns>
        public override IEnumerable<string> GetPossibleDisplayedValues()
        {
            return enumType.GetDisplayedValues();
        }

        /// <summary>
        /// Method to obtain displayed value from a code value.
        /// </summary>
        /// <param name="code">The code value used to obtain the displayed value.</param>
        /// <returns>The displayed value corresponding to the input code value.</returns>
        public override string GetDisplayedValueFromCode(string code)
        {
            return enumType.GetDisplayedValue(code);
        }

        /// <summary>
        /// Method to obtain code value from a displayed value.
        /// </summary>
        /// <param name="displayedValue">The displayed value used to obtain the corresponding code.</param>
        /// <returns>The code corresponding to the input displayed value.</returns>
        public override string GetCodeValueFromDisplayedValue(string displayedValue)
        {
            return enumType.GetCodeFromDisplayedValue(displayedValue);
        }

        public override IElement GetChild(string childPath)
        {
            IElement childElement = base.GetChild(childPath);

            // Children not found by the base class are resolved as enumeration values when the
            // path names an "ATB" element, using its id as the code.
            if (childElement == null && ElementPath._GetFirstElementType(childPath) == "ATB")
            {
                string childId = ElementPath._GetFirstElementId(childPath);
                if (!string.IsNullOrEmpty(childId))
                {
                    childElement = enumType.GetValueByCode(childId);
                }
            }

            return childElement;
        }
        #endregion
    }

    /// <summary>
    /// Represents an enumeration UInt16 attribute.
    /// </summary>
    public sealed class UInt16EnumAttribute : EnumAttribute<ushort>
    {
        public UInt16EnumAttribute(IDataType myDataType, string myId, bool asConstant, string myInitialValue)
            : base(myDataType, myId, asConstant, myInitialValue)
        {
        }

        protected override ushort ConvertFromObject(object value)
        {
            // Widening through UInt32 means 65537 becomes 1 after the cast rather than throwing;
            // negative input throws OverflowException.
            return (ushort)Convert.ToUInt32(value, NumberFormatInfo.InvariantInfo);
        }
    }
}
