/*
 * Decides whether an attribute's value is signed by first finding its underlying data type. Enum
 * and mixed types are resolved through GetInternalType, and register attributes through their
 * Value's type. Any other attribute uses its own type. Any type whose id does not begin with "U"
 * counts as signed.
 */
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Valorizations.Attributes;
using System;


namespace ATH2xxDriveV1DeviceServices.Scope
{
    public class ATH2xxScopeUtils
    {
        public bool IsAttributeSigned(IAttribute Attribute)
        {
            IDataType internalType = null;
            // The enum and mixed checks look at DataType before the register check, so a register
            // attribute whose DataType is an enum or mixed type is resolved as that type.
            ParametersManager.Descriptors.DataTypes.Enums.AbstractEnumType enumType = Attribute.DataType as ParametersManager.Descriptors.DataTypes.Enums.AbstractEnumType;
            if (enumType != null)
            {
                internalType = enumType.GetInternalType();
            }
            else
            {
                ParametersManager.Descriptors.DataTypes.Mixed.AbstractMixedType mixedType = Attribute.DataType as ParametersManager.Descriptors.DataTypes.Mixed.AbstractMixedType;
                if (mixedType != null)
                {
                    internalType = mixedType.GetInternalType();
                }
                else
                {
                    RegisterBaseAttribute register = Attribute as RegisterBaseAttribute;
                    if (register != null)
                    {
                        internalType = register.Value.DataType;
                    }
                    else
                    {
                        internalType = Attribute.DataType;
                    }
                }
            }

            // The comparison is ordinal and case-sensitive: an id such as "U16" gives false, while
            // "S16" or "u16" gives true.
            return !internalType.Id.StartsWith("U", StringComparison.Ordinal);
        }
    }
}
