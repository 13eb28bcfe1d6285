/*
 * Combines a numeric data type with an inner enumeration of named codes, so a value is either a
 * number or a code. One DataType element initialises both parts. Parsing tries the codes first and
 * the number second, and ranges come only from the numeric part. Label changes in the inner
 * enumeration are passed on through this type's own DisplayedValueChanged event.
 */
using System;
using System.Xml;
using ParametersManager.Descriptors.DataTypes.Enums;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Mixed;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Descriptors.DataTypes.Mixed
{
    /// <summary>
    /// A value that is either a number of the base type (range and default value of the DataType
    /// element) or one of the codes of its Item children (as in an enumeration).
    /// </summary>
    public class MixedType<BaseType> : AbstractMixedType where BaseType : IComparable
    {
        private readonly DataType numericDataType;
        private readonly EnumType<BaseType> enumDataType;

        /// <summary>
        /// Raised when the displayed value of a code changes.
        /// </summary>
        public event EnumType<BaseType>.OnDisplayedValueChanged DisplayedValueChanged;

        public MixedType(string myId, DataType myNumericDataType, DataType myCodesDataType)
            : base(myId)
        {
            numericDataType = myNumericDataType;
            // The inner enumeration gets the id "<myId>_codes", and its code values are parsed by
            // the separate codes type.
            enumDataType = new EnumType<BaseType>(myId + "_codes", myCodesDataType);
            // Subscribing here makes every label change of a code re-raise this type's event with
            // the same code.
            enumDataType.DisplayedValueChanged += code =>
            {
                if (DisplayedValueChanged != null)
                {
                    DisplayedValueChanged(code);
                }
            };
        }

        public DataType NumericDataType
        {
            get { return numericDataType; }
        }

        public EnumType<BaseType> EnumDataType
        {
            get { return enumDataType; }
        }

        public override IDataType GetInternalType()
        {
            return numericDataType;
        }

        public override void Initialize(XmlElement dataTypeElement)
        {
            // The same element feeds all three parts. Only LoadItems is called on the enumeration,
            // so its default value and range fallbacks aren't applied.
            base.Initialize(dataTypeElement);
            numericDataType.Initialize(dataTypeElement);
            // Reads the Item children into the inner enumeration so its codes can be looked up
            // while parsing.
            enumDataType.LoadItems(dataTypeElement);
        }

        public override object ParseStringValue(string valueToParse)
        {
            // A known code is returned as the code text itself, not as its value; other text goes
            // to the numeric parser. With a code AUTO, "AUTO" returns "AUTO" and "12" returns the
            // parsed number 12, so a code spelled like a number wins.
            return enumDataType.GetValueByCode(valueToParse) != null ? valueToParse : numericDataType.ParseStringValue(valueToParse);
        }

        public override Valorizations.Attributes.Ranges.NumericRange CreateValueRange(object minValue, object maxValue)
        {
            // Range bounds come only from the numeric type, so codes are never part of a range.
            return numericDataType.CreateValueRange(minValue, maxValue);
        }

        public override Attribute InstantiateAttribute(string attributeId, bool asConstant, string initialValue)
        {
            object result;
            if (typeof(BaseType) == typeof(UInt16))
            {
                // The cast goes through object because C# can't convert MixedType<BaseType>
                // directly to MixedType<UInt16>; the typeof test above makes the types match.
                result = new UInt16MixedAttribute((MixedType<UInt16>)(object)this, attributeId, asConstant, initialValue);
            }
            else if (typeof(BaseType) == typeof(Int16))
            {
                result = new Int16MixedAttribute((MixedType<Int16>)(object)this, attributeId, asConstant, initialValue);
            }
            else if (typeof(BaseType) == typeof(UInt32))
            {
                result = new UInt32MixedAttribute((MixedType<UInt32>)(object)this, attributeId, asConstant, initialValue);
            }
            else
            {
                // Int32, and any other BaseType, reaches this branch.
                result = new Int32MixedAttribute((MixedType<Int32>)(object)this, attributeId, asConstant, initialValue);
            }
            return (Attribute)result;
        }
    }
}
