/*
 * Steps a value up or down by a step the caller supplies, returning a boolean.
 */
namespace ParametersManager.Valorizations.Attributes
{
    public interface IIncrementable
    {
        bool Increment(object sender, object step);
        bool Decrement(object sender, object step);
    }
}
