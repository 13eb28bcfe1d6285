using System;
using ArchitectureLayer.Architecture;

namespace ArchitectureLayer.Informations
{
    /// <summary>
    /// Information changed event handler
    /// </summary>
    /// <param name="infoId">Information identifier</param>
    /// <param name="newValue">New value</param>
    public delegate void InformationChangedEventHandler(string infoId, string newValue);

    /// <summary>
    /// Information manager interface
    /// </summary>
    public interface IInformationsManager
    {
        #region notifications management
        /// <summary>
        /// Allow or not all informations notifications
        /// </summary>
        /// <param name="allow">Allows notifications</param>
        void AllowNotifications(bool allow);
        #endregion

        #region information management
        /// <summary>
        /// Register a new information
        /// </summary>
        /// <param name="informationToRegister">Information to register</param>
        void RegisterInformation(Information informationToRegister);

        /// <summary>
        /// Unregister an information
        /// </summary>
        /// <param name="infoId">Information identifier</param>
        void UnregisterInformation(string infoId);

        /// <summary>
        /// Unregister all the informations owned by an architecture element
        /// </summary>
        /// <param name="owner">Architecture element owner</param>
        void UnregisterInformations(IArchitectureElement owner);

        /// <summary>
        /// Gets the specified information
        /// </summary>
        /// <param name="domainId">Domain id</param>
        /// <param name="infoId">Information id</param>
        /// <returns>specified information</returns>
        String GetDomainInformation(string domainId, string infoId);

        /// <summary>
        /// Gets the specified domain information list
        /// </summary>
        /// <param name="domainId">Domain id</param>
        /// <returns>specified information</returns>
        String GetDomainInformationList(string domainId);
        #endregion

        #region subscription management
        /// <summary>
        /// Subscribe to the desired information for value change notifications
        /// </summary>
        /// <param name="domainId">Domain id</param>
        /// <param name="infoId">Information identifier</param>
        /// <param name="subscriber">Information subscriber instance</param>
        /// <returns>Returns true if the the subscription is finished</returns>
        bool SubscribeToDomainInformationChange(string domainId, string infoId, IInformationSubscriber subscriber);

        /// <summary>
        /// Unsubscribe from the desired information for value change notifications
        /// </summary>
        /// <param name="domainId">Domain id</param>
        /// <param name="infoId">Information identifier</param>
        /// <param name="subscriber">Information subscriber instance</param>
        /// <returns>Returns true if the information is registered</returns>
        bool UnsubscribeFromDomainInformationChange(string domainId, string infoId, IInformationSubscriber subscriber);

        /// <summary>
        /// Unsubscribe etheir from all informations owned by an architecture element or to all informations
        /// </summary>
        /// <param name="owner">Architecture element owner</param>
        void UnsubscribeInformationChanges(IArchitectureElement owner);
        #endregion

        /// <summary>
        /// Gets the current DTM identifier
        /// </summary>
        /// <returns>Current DTM identifier</returns>
        string GetDtmId();
    }
}
