/*
 * Internal contract that resolves an inner attribute of a data type by attribute id.
 */
using ParametersManager.Valorizations.Attributes;

namespace ParametersManager.Descriptors.DataTypes
{
    interface IDataTypeChildAccess
    {
        IAttribute GetInnerAttribute(string attributeId);
    }
}
