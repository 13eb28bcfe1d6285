/*
 * Internal source of per-attribute data keyed by attribute id: default value, range, data type and
 * external link data. It also gives property defaults and ranges, keyed by attribute id plus
 * property id.
 */
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.RemoteAccess;

namespace ParametersManager.Valorizators
{
    interface IAttributeDatasGetter
    {
        string GetAttributeDefaultValue(string attributeId);

        string GetAttributeRange(string attributeId);

        IDataType GetDataType(string attributeId);

        ExternalLinkData GetExternalLinkData(string attributeId);

        string GetAttributePropertyDefaultValue(string attributeId, string propertyId);

        string GetAttributePropertyRange(string attributeId, string propertyId);
    }
}
