/*
 * Describes registers whose value is held and parsed by an inner UInt16 or UInt32 type. Initialize
 * reads the Bit and Field children into lists that callers can read. Parsing and ranges are passed
 * to the inner type, and the attribute class follows BaseType. RegisterTypeFactory builds either
 * kind from a base type name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Ranges;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Descriptors.DataTypes
{
    /// <summary>
    /// A register: a UInt16 or UInt32 value whose bits are named (Bit children: id, position) and
    /// grouped into fields (Field children: id, with BitRef children naming bits, lowest first).
    /// </summary>
    public class RegisterDataTypeTemplate<BaseType> : DataType
    {
        private readonly DataType valueType;
        /// <summary>
        /// Bit is a struct, since its fields are set on an unassigned local, so the list holds
        /// copies.
        /// </summary>
        private readonly List<Bit> bitsList = new List<Bit>();
        private readonly List<Field> fieldsList = new List<Field>();

        public RegisterDataTypeTemplate(string myId, DataType myValueType)
            : base(myId)
        {
            valueType = myValueType;
        }

        public IList<Bit> BitsList
        {
            get { return bitsList; }
        }

        public IList<Field> FieldsList
        {
            get { return fieldsList; }
        }

        public override void Initialize(XmlElement dataTypeElement)
        {
            base.Initialize(dataTypeElement);
            // Children are read in document order and appended, so calling Initialize again adds
            // every bit and field a second time.
            foreach (XmlNode node in dataTypeElement.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element == null)
                {
                    continue;
                }
                if (element.Name == "Bit")
                {
                    Bit bit;
                    bit._id = element.GetAttribute("id");
                    // A missing position attribute reads as "" and makes int.Parse throw
                    // FormatException.
                    bit._registerPosition = int.Parse(element.GetAttribute("position"), CultureInfo.InvariantCulture);
                    bitsList.Add(bit);
                }
                else if (element.Name == "Field")
                {
                    Field field;
                    field._id = element.GetAttribute("id");
                    field._bitsIdList = new List<string>();
                    // GetElementsByTagName searches all descendants of the Field, not only its
                    // direct children, and returns them in document order.
                    foreach (XmlElement bitRef in element.GetElementsByTagName("BitRef"))
                    {
                        field._bitsIdList.Add(bitRef.GetAttribute("id"));
                    }
                    fieldsList.Add(field);
                }
            }
        }

        public override object ParseStringValue(string valueToParse)
        {
            // The inner value type parses the text, so register text follows the rules of its
            // UInt16 or UInt32 type.
            return valueType.ParseStringValue(valueToParse);
        }

        public override NumericRange CreateValueRange(object minValue, object maxValue)
        {
            return valueType.CreateValueRange(minValue, maxValue);
        }

        public override Attribute InstantiateAttribute(string attributeId, bool asConstant, string initialValue)
        {
            // Only UInt32 gives a 32-bit register attribute, and any other BaseType gets the
            // UInt16 one.
            if (typeof(BaseType) == typeof(UInt32))
            {
                return new RegisterUInt32Attribute(this, attributeId, asConstant, initialValue);
            }
            return new RegisterUInt16Attribute(this, attributeId, asConstant, initialValue);
        }
    }

    /// <summary>
    /// Creates registers over UInt16 or UInt32 values.
    /// </summary>
    public class RegisterTypeFactory : IDataTypeFactory
    {
        public string Id
        {
            get { return "Register"; }
        }

        public IDataType InstantiateDataType(string dataTypeId)
        {
            return InstantiateDataType(dataTypeId, "UInt16");
        }

        public IDataType InstantiateDataType(string dataTypeId, string baseTypeName)
        {
            // Only the exact name "UInt32" gives a 32-bit register; every other name, including
            // "Int32", gives a UInt16 register.
            if (baseTypeName == "UInt32")
            {
                return new RegisterDataTypeTemplate<UInt32>(dataTypeId, new UInt32Type());
            }
            return new RegisterDataTypeTemplate<UInt16>(dataTypeId, new UInt16Type());
        }
    }
}
