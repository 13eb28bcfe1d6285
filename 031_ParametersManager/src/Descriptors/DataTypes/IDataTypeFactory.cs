/*
 * Identifiable factory that creates a data type from a data type id.
 */
using System;

namespace ParametersManager.Descriptors.DataTypes
{
    public interface IDataTypeFactory: IIdentifiable {
        IDataType InstantiateDataType(String dataTypeId);
    }
}
