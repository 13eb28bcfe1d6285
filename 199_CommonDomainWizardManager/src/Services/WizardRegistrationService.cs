using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using CommonDomain.WizardManager.Architecture;
using RENLAVO.SysDev.Architecture;

namespace CommonDomain.WizardManager.Services
{
    /// <summary>
    /// Default service of the system device that registers a wizard provider (arguments: the
    /// registration type, the provider) under its wizard set id, where the wizard dialog finds it,
    /// and unregisters it. Result: { true }.
    /// </summary>
    [DefaultServiceAttribute(true)]
    public class WizardRegistrationService : SynchronousService
    {
        public const string strServiceId = "WizardRegistrationService";

        public enum WizardRegistrationServiceType
        {
            REGISTRATION,
            UNREGISTRATION
        }

        public WizardRegistrationService(SystemDeviceBrick serviceOwner)
            : base(strServiceId, serviceOwner)
        {
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            IWizardProvider provider = (IWizardProvider)arguments[1];
            if ((WizardRegistrationServiceType)arguments[0] == WizardRegistrationServiceType.REGISTRATION)
            {
                kernel.ElementsProvider.RegisterElement(provider.WizardSetId, provider);
            }
            else
            {
                kernel.ElementsProvider.UnregisterElement(provider.WizardSetId);
            }
            return new object[] { true };
        }
    }
}
