/*
 * Declares an empty class that has no members or state.
 */
namespace SecureCommunicationPresenter
{
    public class SecureCommunicationPresenter
    {
    }
}
