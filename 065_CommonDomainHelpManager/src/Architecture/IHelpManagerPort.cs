/*
 * Contract of the help manager port: register or unregister help buffers for an owner, request
 * manual help by topic through an event, and query the help data array for a display id.
 */
namespace CommonDomain.HelpManager.Architecture
{
    public interface IHelpManagerPort
    {
        void RegisterHelp(ArchitectureLayer.Architecture.IArchitectureElement owner, string HelpXmlBuffer, string HelpMenuXmlBuffer);
        void UnRegister(ArchitectureLayer.Architecture.IArchitectureElement owner);
        event Delegates.HelpManualActionHandler HelpManualActionEvents;
        void DisplayManualHelp(string TopicId);
        object[] GetHelpData(string deviceId);
    }
}
