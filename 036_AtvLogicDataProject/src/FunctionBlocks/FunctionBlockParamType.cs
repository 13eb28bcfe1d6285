/*
 * Kinds of function block; NotAssigned is zero, the default value.
 */
namespace AtvLogicDataProject.FunctionBlocks
{
    public enum FunctionBlockParamType
    {
        NotAssigned, AnalogInput, AnalogOutput, DiscreteInput, DiscreteOutput, Constant, NonConstant
    }
}
