/*
 * Executes over any number of attribute operands, returns one attribute and declares its return
 * data type.
 */
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Valorizations.Attributes;

namespace ParametersManager.Operations
{
    public interface IOperation
    {
        IDataType ReturnType
        {
            get;
        }

        IAttribute Execute(params IAttribute[] operands);
    }
}
