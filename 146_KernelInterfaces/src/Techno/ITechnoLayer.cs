namespace KernelInterfaces.Techno
{
    /// <summary>
    /// The host side of the architecture layer: external services, events and the ends of
    /// asynchronous services go out through it.
    /// </summary>
    public interface ITechnoLayer
    {
        string ExecuteExternalService(string serviceId, string arguments);

        void OnEvent(string eventId, string eventsArgs);

        void NotifyAsynchronousServiceExecutionFinished(string serviceId, object serviceOwner, object[] result);
    }

    /// <summary>
    /// Informations of the other domains, read and watched through the host.
    /// </summary>
    public interface IRemoteInformationProvider
    {
        string GetRemoteInformation(string domainId, string infoId);

        string GetRemoteInformationList(string domainId);

        void NotifyInformationChanged(string infoId, string newValue);

        void NotifyInformationListChanged(string newValue);

        bool SubscribeToRemoteInformationChange(string domainId, string infoId);

        bool UnsubscribeToRemoteInformationChange(string domainId, string infoId);

        string GetDtmID();
    }
}
