/*
 * Builds mixed data types, choosing the integer type behind both the numbers and the codes from a
 * base type name. The overload without a name uses UInt16.
 */
using System;

namespace ParametersManager.Descriptors.DataTypes.Mixed
{
    /// <summary>
    /// Creates mixed types over UInt16, Int16, UInt32 or Int32 values.
    /// </summary>
    public class MixedTypeFactory : IDataTypeFactory
    {
        public string Id
        {
            get { return "Mixed"; }
        }

        public IDataType InstantiateDataType(string dataTypeId)
        {
            return InstantiateDataType(dataTypeId, "UInt16");
        }

        public IDataType InstantiateDataType(string dataTypeId, string baseTypeName)
        {
            // Only the exact names "Int16", "UInt32" and "Int32" are matched. Any other name,
            // including null, gives a UInt16 mixed type.
            switch (baseTypeName)
            {
                case "Int16":
                    // The numeric part and the codes part get separate instances of the same type,
                    // so initialising one doesn't change the other.
                    return new MixedType<Int16>(dataTypeId, new Int16Type(), new Int16Type());
                case "UInt32":
                    return new MixedType<UInt32>(dataTypeId, new UInt32Type(), new UInt32Type());
                case "Int32":
                    return new MixedType<Int32>(dataTypeId, new Int32Type(), new Int32Type());
                default:
                    return new MixedType<UInt16>(dataTypeId, new UInt16Type(), new UInt16Type());
            }
        }
    }
}
