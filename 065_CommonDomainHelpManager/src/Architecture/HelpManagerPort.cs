/*
 * Exposes the help manager brick as a functional port: register, unregister and help-data calls
 * are forwarded unchanged to the owning brick. DisplayManualHelp raises HelpManualActionEvents
 * only when a handler is attached; the brick attaches its own handler while loading.
 */
using ArchitectureLayer.Architecture;

namespace CommonDomain.HelpManager.Architecture
{
    public class HelpManagerPort:FunctionalPort,IHelpManagerPort
    {
        HelpManagerBrick helpManagerBrick;
        public HelpManagerPort(HelpManagerBrick owner)
            : base(owner)
        {
            helpManagerBrick = owner;
        }



        public void RegisterHelp(ArchitectureLayer.Architecture.IArchitectureElement owner, string HelpXmlBuffer, string HelpMenuXmlBuffer)
        {
            helpManagerBrick.RegisterHelpBrick(owner, HelpXmlBuffer, HelpMenuXmlBuffer);
        }

        public void UnRegister(ArchitectureLayer.Architecture.IArchitectureElement owner)
        {
            helpManagerBrick.UnRegisterHelp(owner);
        }


        public event Delegates.HelpManualActionHandler HelpManualActionEvents;

        public void DisplayManualHelp(string TopicId)
        {
            // Without this check, raising the event with no subscribers would throw a
            // NullReferenceException.
            if (HelpManualActionEvents != null)
                HelpManualActionEvents(TopicId);

        }

        public object[] GetHelpData(string deviceId)
        {
           return helpManagerBrick.GetHelpData(deviceId);
        }

        protected override void DoRelease()
        {
        }
    }
}
