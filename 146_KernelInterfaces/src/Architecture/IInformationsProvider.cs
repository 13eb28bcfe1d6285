namespace KernelInterfaces.Architecture
{
    /// <summary>
    /// The informations a domain publishes, as the techno layer reads them, and the changes of the
    /// other domains it hands in.
    /// </summary>
    public interface IInformationsProvider
    {
        string GetInformation(string infoId);

        string GetInformationList();

        void NotifyARemoteInformationChanged(string infoId, string newValue, string domainId);

        void NotifyRemoteInformationListChanged(string domainId, string newInfoList);

        void NotifyDomainAdded(string remoteDomainId);

        void NotifyDomainRemoved(string remoteDomainId);

        bool SubscribeToInformationChange(string infoId);

        bool UnsubscribeToInformationChange(string infoId);
    }
}
