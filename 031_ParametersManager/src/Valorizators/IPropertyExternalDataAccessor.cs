/*
 * Internal accessor for property default values and ranges, keyed by attribute id and property id.
 */
namespace ParametersManager.Valorizators
{
    internal interface IPropertyExternalDataAccessor
    {
        string GetAttributePropertyDefaultValue(string attributeId, string propertyId);
        string GetAttributePropertyRange(string attributeId, string propertyId);
    }
}
