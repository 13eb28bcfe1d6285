using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.Properties;
using ParametersManager.Valorizations.Attributes.Ranges;

using System;

namespace ParametersManager.Valorizations.Attributes
{
    /// <summary>
    /// A typed attribute value with change, save and cancel operations and an optional range.
    /// </summary>
    public interface IAttribute : IElement
    {
        #region properties

        IDataType DataType
        {
            get;
        }

        /// <summary>
        /// Raised whenever the attribute's value changes.
        /// </summary>
        event IAttributeValueChangedHandler ValueChanged;

        #endregion
        #region Methods

        IAttributeDescriptor GetDescriptor();

        /// <summary>
        /// Returns the boolean representation of the attribute's value.
        /// </summary>
        /// <returns>the boolean value.</returns>
        bool AsBoolean();

        /// <summary>
        /// Returns the string representation of the attribute's value.
        /// </summary>
        /// <returns>the string value.</returns>
        String AsHexString();

        /// <summary>
        /// Returns the string representation of the attribute's value.
        /// </summary>
        /// <returns>the string value.</returns>
        String AsString();

        /// <summary>
        /// Returns the attribute's value as raw bytes.
        /// </summary>
        byte[] AsBytes();

        /// <summary>
        /// Returns a string representation of the attribute's value to print for HMI
        /// </summary>
        /// <returns>the displayed value.</returns>
        String AsDisplayedValue();

        /// <summary>
        /// Returns an object representation of the attribute's value.
        /// </summary>
        /// <returns>the object value.</returns>
        object AsObject();

        /// <summary>
        /// Provides an object representation of the attribute's value to HMI.
        /// </summary>
        /// <param name="value">The object representation of the attribute's value.</param>
        /// /// <param name="sender">
        /// The sender of this attribute modification.
        /// A service component if the attribute is modified in a direct operation,
        /// The attribute owner if the attribute is modified by one of its children.
        /// null is the parameter is not sufficient to identify the source of the attribute modification
        /// or if the concerned attribute is not a child.
        /// </param>
        bool ChangeFrom(Object sender, Object value);

        /// <summary>
        /// Provides an String representation of the attribute's value to HMI.
        /// </summary>
        /// <param name="value">The object representation of the attribute's value.</param>
        /// <param name="sender">
        /// The sender of this attribute modification.
        /// A service component if the attribute is modified in a direct operation,
        /// The attribute owner if the attribute is modified by one of its children.
        /// null is the parameter is not sufficient to identify the source of the attribute modification,
        /// or if the concerned attribute is not a child.
        /// </param>
        bool ChangeFromString(Object sender, String value);

        /// <summary>
        /// Provide a displayed string value
        /// </summary>
        /// <param name="value">the displayed value</param>
        /// <param name="sender"></param>
        /// <returns></returns>
        bool ChangeFromDisplayedString(Object sender, String displayedValue);

        /// <summary>
        /// Provides an hexadecimal string representation of the attribute's value.
        /// </summary>
        /// <param name="value">The hexadecimal string representation of the attribute's value.</param>
        /// <param name="sender">
        /// The sender of this attribute modification.
        /// A service component if the attribute is modified in a direct operation,
        /// The attribute owner if the attribute is modified by one of its children.
        /// null is the parameter is not sufficient to identify the source of the attribute modification,
        /// or if the concerned attribute is not a child.
        /// </param>
        bool ChangeFromHexString(Object sender, String value);

        /// <summary>
        /// Initializes a built attribute with the neccessary datas.
        /// </summary>
        /// <param name="myDescriptor">the attribute descriptor to be used by the attribute.</param>
        void Initialize(IAttributeDescriptor myDescriptor);

        /// <summary>
        /// Checks if the attribute is has constant value form.
        /// </summary>
        /// <returns>True if the attribute is a constant is a constant value form, false otherwise.</returns>
        bool IsConstant();

        /// <summary>
        /// Returns the IRange instance of the attribute.
        /// </summary>
        /// <returns>The existing IRange instance, or with null value if the range doesn't exist.</returns>
        IRange Range
        {
            get;
        }

        /// <summary>
        /// Update the range of the attribute.
        /// <param name="newRange">the string representation of new range</param>
        /// </summary>
        void UpdateRange(string newRange);

        /// <summary>
        /// Frees the attribute's resources; do not use the attribute after this call.
        /// </summary>
        void Release();

        /// <summary>
        /// Indicates if the attibute has been modified since the last save.
        /// </summary>
        /// <returns>True if the attribute has been modified since the last save, false otherwise.</returns>
        bool Modified
        {
            get;
        }

        /// <summary>
        /// Saves all the modifications of the attribute and its sub-attributes.
        /// </summary>
        /// <returns>True if the save is successful, false otherwise.</returns>
        bool ApplyChanges();

        /// <summary>
        /// Discards all the modifications of the attribute and its sub-attributes.
        /// </summary>
        /// <returns>True if the attribute has been successfully reverted, false otherwise.</returns>
        bool CancelChanges();
        #endregion
    }

    /// <summary>
    /// Signature of the ValueChanged event: the sender and the attribute that changed.
    /// </summary>
    public delegate void IAttributeValueChangedHandler(object sender, IAttribute attribute);
}
