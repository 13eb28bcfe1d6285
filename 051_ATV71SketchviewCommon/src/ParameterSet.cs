/*
 * Parameter sets whose numbers feed the S-prefixed IDs built in Utilities.
 */
namespace ATV71SketchviewCommon
{
    public enum ParameterSet
    {
        None = 0,
        Set1 = 1,
        Set2 = 2,
        Set3 = 3
    }
}
