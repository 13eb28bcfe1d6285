namespace KernelInterfaces.Techno
{
    /// <summary>
    /// The host's container of a screen.
    /// </summary>
    public interface IScreenContainer
    {
        void OnReadyToRelease();

        bool RequestToReleaseScreen();
    }
}
