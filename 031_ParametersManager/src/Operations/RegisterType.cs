/*
 * Holds one shared generic register data type instance, made by a private constructor that passes
 * "GenericRegister" to its base.
 */
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Valorizations.Attributes;

namespace ParametersManager.Operations
{
    internal class RegisterType : GenericRegisterType
    {
        private RegisterType()
            : base("GenericRegister")
        {
        }

        internal static readonly RegisterType _RegisterType = new RegisterType();
    }
}
