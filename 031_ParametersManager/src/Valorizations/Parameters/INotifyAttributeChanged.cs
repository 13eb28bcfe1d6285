/*
 * Exposes a single event raised with attribute-changed event arguments.
 */
namespace ParametersManager.Valorizations.Parameters
{
    public interface INotifyAttributeChanged
    {
        event AttributeChangedEventHandler AttributeChanged;
    }
}
