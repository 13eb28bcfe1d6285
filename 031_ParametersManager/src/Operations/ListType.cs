/*
 * Holds one shared generic list data type instance, made by a private constructor that passes
 * "GenericList" to its base.
 */
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Valorizations.Attributes;

namespace ParametersManager.Operations
{
    internal sealed class ListType : GenericListType
    {
        private ListType()
            : base("GenericList")
        {
        }

        internal static readonly ListType _ListType = new ListType();
    }
}
