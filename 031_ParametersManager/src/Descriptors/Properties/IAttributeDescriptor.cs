using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Valorizators;

namespace ParametersManager.Descriptors.Properties
{
    /// <summary>
    /// Describes one attribute: its data type, range, static value and loading flags.
    /// </summary>
    public interface IAttributeDescriptor : IIdentifiable
    {
        /// <summary>
        /// Returns the IDataType that was used in the descriptor.
        /// </summary>
        /// <returns>The IDataType.</returns>
        IDataType GetDataType();

        /// <summary>
        /// If the descriptor is in a context where the attribute's value is already known, get back this valid static value.
        /// </summary>
        /// <returns>The attribute's value, or with an empty string if the value is dynamic or if the concerned value is invalid.</returns>
        string GetValue();

        /// <summary>
        /// Returns the IRange that was used in the descriptor.
        /// </summary>
        /// <returns>The IRange.</returns>
        string GetRange();

        /// <summary>
        /// True when the value is fixed in the descriptor rather than dynamic.
        /// </summary>
        bool IsStaticAttribute();

        /// <summary>
        /// Tells whether values must be checked against the range.
        /// </summary>
        bool RangeCheckRequired();

        /// <summary>
        /// True for an attribute that is not loaded.
        /// </summary>
        bool NotLoadedAttribute();

        /// <summary>
        /// Valorizator at the root of this attribute's tree.
        /// </summary>
        IValorizator GetRootValorizator();
    }
}
