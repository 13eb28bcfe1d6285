using ParametersManager.Valorizations.Attributes.Ranges;

using System;
using System.Xml;

namespace ParametersManager.Descriptors.DataTypes
{
    /// <summary>
    /// A data type read from XML, able to parse string values and to build ranges.
    /// </summary>
    public interface IDataType: IIdentifiable
    {
        /// <summary>
        /// Returns the default value of the data type.
        /// </summary>
        /// <returns>A string representation of the default value.</returns>
        String GetDefaultValue();

        /// <summary>
        /// Returns the range of the data type.
        /// </summary>
        /// <returns>A string representation of the data type's range.</returns>
        String GetRange();

        /// <summary>
        /// Sets the type up from its XML element.
        /// </summary>
        void Initialize(XmlElement dataTypeElement);

        /// <summary>
        /// True when values of targetType can be used where this type is expected.
        /// </summary>
        bool SupportsType(IDataType targetType);

        /// <summary>
        /// Builds a numeric range from the given bounds.
        /// </summary>
        NumericRange CreateValueRange(Object minValue, Object maxValue);

        /// <summary>
        /// Gets the default range instance of the data type.
        /// </summary>
        /// <returns>The existing default range of the data type, or with null value if the default range doesn't exist.</returns>
        Range GetDefaultRange();
                
        /// <summary>
        /// Turns a string into this type's value object.
        /// </summary>
        Object ParseStringValue(String valueToParse);

        /// <summary>
        /// True when ParseStringValue can handle the given string.
        /// </summary>
        bool CanParse(String value);
    }
}
