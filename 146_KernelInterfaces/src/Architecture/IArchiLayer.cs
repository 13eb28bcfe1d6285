using CommonTools.IO;
using KernelInterfaces.Techno;

namespace KernelInterfaces.Architecture
{
    /// <summary>
    /// The architecture layer as the techno layer sees it: it is created by reflection from
    /// ArchitectureLayer.dll and driven through these calls.
    /// </summary>
    public interface IArchiLayer
    {
        IMessageExecutor MessageExecutor { get; }

        bool Initialize(ITechnoLayer technoLayer, IRemoteInformationProvider remoteInfoProvider, string appId, IFilesManager filesManager);

        bool InitializeFromData(ITechnoLayer technoLayer, IRemoteInformationProvider remoteInfoProvider, string storedData, string appId, IFilesManager filesManager);

        void PrepareToRelease();

        string GetDataToSave();

        bool SetDataToLoad(string dataToLoad);

        void SetSystemTag(string systemTag);

        IInformationsProvider GetInformationProvider();

        IInternalServicesProvider GetServiceProvider();

        IAKUIMessaging GetUIMessengerProvider();
    }
}
