/*
 * Specializes the register for a 16-bit unsigned value whose inner attribute comes from the UInt16
 * type factory. Values become bytes through BitConverter and are rebuilt by copying a BitArray
 * into two bytes. On a little-endian machine, register position i is bit i of the value, with 0
 * the least significant.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    public sealed class RegisterUInt16Attribute : RegisterTemplateAttribute<UInt16>
    {
        public RegisterUInt16Attribute(IDataType type, string myId, bool asConstant, string initialValue)
            : base(type, myId, asConstant, initialValue, UInt16TypeFactory._UInt16Type)
        {
        }

        protected override byte[] GetInternalValueInByteArray()
        {
            return BitConverter.GetBytes((Value as UInt16Attribute).Value);
        }

        protected override object ConvertBitArrayToBaseTypeValue(System.Collections.BitArray bitArray)
        {
            // A BitArray shorter than 16 bits leaves the upper bits zero, so {1,0,1} gives 5; a
            // longer one makes CopyTo throw.
            byte[] result = new byte[2];
            bitArray.CopyTo(result, 0);
            return BitConverter.ToUInt16(result, 0);
        }

        protected override byte[] GetFiedlValueInByteArray(FieldAttribute field)
        {
            return BitConverter.GetBytes((field._value as UInt16Attribute).Value);
        }

        public override byte[] AsBytes()
        {
            // The unboxing cast needs AsObject to return a boxed UInt16.
            return BitConverter.GetBytes((UInt16)InternalValue.AsObject());
        }
    }
}
