using System.Windows.Forms;

namespace GUILibraryInterfaces.BaseClassContainer
{
    /// <summary>
    /// This interface is impelmented by an object that would like to accept to retrieve panel container.
    /// It commands method that would call by the related panel container.
    /// </summary>
    public interface IPanelContainerOwner
    {
        /// <summary>
        /// Announce to the owner, the panel container is ready to be unloaded.
        /// </summary>
        void RequestUnload();
    }
}
