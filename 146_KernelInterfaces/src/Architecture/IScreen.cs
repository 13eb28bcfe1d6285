using KernelInterfaces.Techno;

namespace KernelInterfaces.Architecture
{
    /// <summary>
    /// A screen of a graphical service, shown by the host in its container.
    /// </summary>
    public interface IScreen
    {
        void Display(IScreenContainer container, string context);

        void SetPresenterProperty(string type, string propertyName, string propertyValue);

        /// <summary>
        /// Releases the screen; false when it must wait for pending actions (the container is then
        /// told through OnReadyToRelease).
        /// </summary>
        bool Releasing();
    }
}
