/*
 * Internal range with minimum and maximum bounds, typed as object so that any numeric type fits.
 */
namespace ParametersManager.Valorizations.Attributes.Ranges
{
    interface INumericRange : IValueRange
    {
        object MaxValue { get; }
        object MinValue { get; }
    }
}
