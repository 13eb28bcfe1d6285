using ParametersManager.Valorizations.Attributes;

namespace ParametersManager.Descriptors.DataTypes
{
    /// <summary>
    /// The UInt16 type; _UInt16Type is the instance shared by registers.
    /// </summary>
    public sealed class UInt16TypeFactory : IDataTypeFactory
    {
        public static readonly UInt16Type _UInt16Type = new UInt16Type();

        public string Id
        {
            get { return _UInt16Type.Id; }
        }

        public IDataType InstantiateDataType(string dataTypeId)
        {
            return new UInt16Type();
        }
    }

    /// <summary>
    /// The UInt32 type; _UInt32Type is the instance shared by registers.
    /// </summary>
    public sealed class UInt32TypeFactory : IDataTypeFactory
    {
        public static readonly UInt32Type _UInt32Type = new UInt32Type();

        public string Id
        {
            get { return _UInt32Type.Id; }
        }

        public IDataType InstantiateDataType(string dataTypeId)
        {
            return new UInt32Type();
        }
    }

    /// <summary>
    /// The Boolean type; _BooleanType is the instance shared by register bits.
    /// </summary>
    public sealed class BooleanTypeFactory : IDataTypeFactory
    {
        public static readonly BasicType _BooleanType = new BasicType("Boolean", typeof(BooleanAttribute));

        public string Id
        {
            get { return _BooleanType.Id; }
        }

        public IDataType InstantiateDataType(string dataTypeId)
        {
            return new BasicType("Boolean", typeof(BooleanAttribute));
        }
    }
}
