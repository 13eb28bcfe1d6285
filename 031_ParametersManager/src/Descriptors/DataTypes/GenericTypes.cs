using System;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Descriptors.DataTypes
{
    /// <summary>
    /// Stands for every list type in an operation signature; it holds no value itself.
    /// </summary>
    public abstract class GenericListType : DataType
    {
        protected GenericListType(string myId)
            : base(myId)
        {
        }

        public override bool SupportsType(IDataType targetType)
        {
            BasicType basicType = targetType as BasicType;
            return basicType != null && typeof(ListBaseAttribute).IsAssignableFrom(basicType.AttributeType);
        }

        public override Attribute InstantiateAttribute(string attributeId, bool asConstant, string initialValue)
        {
            throw new NotSupportedException(Id + " names a family of types and holds no value.");
        }
    }

    /// <summary>
    /// Stands for every register type in an operation signature; it holds no value itself.
    /// </summary>
    public abstract class GenericRegisterType : DataType
    {
        protected GenericRegisterType(string myId)
            : base(myId)
        {
        }

        public override bool SupportsType(IDataType targetType)
        {
            return targetType != null && targetType.GetType().IsGenericType && targetType.GetType().GetGenericTypeDefinition() == typeof(RegisterDataTypeTemplate<>);
        }

        public override Attribute InstantiateAttribute(string attributeId, bool asConstant, string initialValue)
        {
            throw new NotSupportedException(Id + " names a family of types and holds no value.");
        }
    }
}
