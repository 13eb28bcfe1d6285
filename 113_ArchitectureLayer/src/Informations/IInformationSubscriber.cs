using ArchitectureLayer.Architecture;

namespace ArchitectureLayer.Informations
{
    /// <summary>
    /// Information subscriber interface
    /// </summary>
    public interface IInformationSubscriber
    {
        /// <summary>
        /// Notify domain information changed
        /// </summary>
        /// <param name="domainId">Domain id</param>
        /// <param name="infoId">Information id</param>
        /// <param name="newValue">New information value</param>
        void NotifyDomainInformationChanged(string domainId, string infoId, string newValue);

        /// <summary>
        /// Gets the architecture element owner
        /// </summary>
        IArchitectureElement Owner
        {
            get;
        }
    }
}
