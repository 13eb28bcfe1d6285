/*
 * Severity levels a dialog message can carry: information, warning or error.
 */
namespace ATV320FactorySettings
{
    public enum DialogMessageType
    {
        Information,
        Warning,
        Error
    }
}
