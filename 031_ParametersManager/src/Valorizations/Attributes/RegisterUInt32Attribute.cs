/*
 * Specializes the register for a 32-bit unsigned value whose inner attribute comes from the UInt32
 * type factory. Values become four bytes through BitConverter and are rebuilt by copying a
 * BitArray into them. On a little-endian machine, register position i is bit i of the value, with
 * 0 the least significant.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    public sealed class RegisterUInt32Attribute : RegisterTemplateAttribute<UInt32>
    {
        public RegisterUInt32Attribute(IDataType type, string myId, bool asConstant, string initialValue)
            : base(type, myId, asConstant, initialValue, UInt32TypeFactory._UInt32Type)
        {
        }

        protected override byte[] GetInternalValueInByteArray()
        {
            return BitConverter.GetBytes((Value as UInt32Attribute).Value);
        }

        protected override object ConvertBitArrayToBaseTypeValue(System.Collections.BitArray bitArray)
        {
            // A BitArray shorter than 32 bits leaves the upper bits zero, so {0,1} gives 2; a
            // longer one makes CopyTo throw.
            byte[] result = new byte[4];
            bitArray.CopyTo(result, 0);
            return BitConverter.ToUInt32(result, 0);
        }

        protected override byte[] GetFiedlValueInByteArray(FieldAttribute field)
        {
            return BitConverter.GetBytes((field._value as UInt32Attribute).Value);
        }

        public override byte[] AsBytes()
        {
            // The unboxing cast needs AsObject to return a boxed UInt32.
            return BitConverter.GetBytes((UInt32)InternalValue.AsObject());
        }
    }
}
