/*
 * Builds enumeration data types, choosing the numeric type behind the codes from a base type name.
 * The overload without a name uses UInt16.
 */
using System;
using ParametersManager.Descriptors.DataTypes.Enums;

namespace ParametersManager.Descriptors.DataTypes
{
    /// <summary>
    /// Creates enumeration types over UInt16, Int16, UInt32 or Int32 values.
    /// </summary>
    public class EnumTypeFactory : IDataTypeFactory
    {
        public string Id
        {
            get { return "Enum"; }
        }

        public IDataType InstantiateDataType(string dataTypeId)
        {
            return InstantiateDataType(dataTypeId, "UInt16");
        }

        public IDataType InstantiateDataType(string dataTypeId, string baseTypeName)
        {
            // Only the exact names "Int16", "UInt32" and "Int32" are matched. Any other name,
            // including null or "UInt16", gives a UInt16 enumeration.
            switch (baseTypeName)
            {
                case "Int16":
                    // Each enumeration gets its own new base type instance, which parses and holds
                    // the values of its codes.
                    return new EnumType<Int16>(dataTypeId, new Int16Type());
                case "UInt32":
                    return new EnumType<UInt32>(dataTypeId, new UInt32Type());
                case "Int32":
                    return new EnumType<Int32>(dataTypeId, new Int32Type());
                default:
                    return new EnumType<UInt16>(dataTypeId, new UInt16Type());
            }
        }
    }
}
