/*
 * Handler signature for INotifyAttributeChanged.AttributeChanged, taking a sender and the event
 * arguments.
 */
namespace ParametersManager.Valorizations.Parameters
{
    public delegate void AttributeChangedEventHandler(object sender, AttributeChangedEventArgs e);
}
