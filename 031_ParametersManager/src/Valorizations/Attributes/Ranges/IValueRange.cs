/*
 * Base range contract: a single check of whether a given value lies in range.
 */
namespace ParametersManager.Valorizations.Attributes.Ranges
{
    public interface IValueRange
    {
        #region Methods

        bool IsInRange(object valueToCheck);
        #endregion
    }
}
