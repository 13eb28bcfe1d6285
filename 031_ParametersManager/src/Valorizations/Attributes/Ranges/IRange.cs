using ParametersManager.Descriptors.DataTypes;

using System.Collections.Generic;

namespace ParametersManager.Valorizations.Attributes.Ranges
{
    /// <summary>
    /// Range built from allowed and forbidden values and sub-ranges.
    /// </summary>
    public interface IRange : IValueRange
    {
        void AddAllowedValue(object allowedValue);

        void AddForbiddenValue(object forbiddenValue);

        void RemoveAllowedValue(object allowedValue);

        void RemoveForbiddenValue(object forbiddenValue);

        void AddAllowedRange(IValueRange range);

        void AddForbiddenRange(IValueRange range);

        /// <summary>
        /// Gets all the allowed values and ranges instances that are present on the IRange.
        /// </summary>
        /// <returns>The list of allowed values and ranges instances present.</returns>
        IList<IValueRange> AllowedValues { get; }

        /// <summary>
        /// Gets all the fordibben values and ranges instances that are present on the IRange.
        /// </summary>
        /// <returns>The list of forbidden values and ranges instances present.</returns>
        IList<IValueRange> ForbiddenValues { get; }

        /// <summary>
        /// Explicits whether the value must be checked to be in range. Default behaviour is to check in range.
        /// </summary>
        bool CheckRangeEnabled { get; set; }

        /// <summary>
        /// Removes every allowed and forbidden entry.
        /// </summary>
        void Clear();

        /// <summary>
        /// Updates the current IRange matching to new range description.
        /// </summary>
        /// <param name="newRange">new range description</param>
        void UpdateRange(IDataType dataType, string newRange);

        /// <summary>
        /// True while the range is still the data type's default range.
        /// </summary>
        bool IsDefaultRange { get; }
    }
}
