/*
 * Declares an empty class with no state and a constructor that does nothing.
 */
namespace SecureCommunicationPanel
{
    public class SecureCommunicationPanel
    {
        public SecureCommunicationPanel()
        {
        }
    }
}
