using System.ComponentModel;
using ArchitectureLayer.Architecture.ElementsProvider;
using CommonDomain.WizardManager.Common;

namespace CommonDomain.WizardManager.Architecture
{
    /// <summary>
    /// What a function gives the wizard manager for one wizard set: it is told of each action
    /// before it is done (and may cancel it) and once the wizard ends, when it gives the wizard's
    /// result.
    /// </summary>
    public interface IWizardProvider : IAccessible
    {
        string WizardSetId { get; }

        void OnBeforeAction(CancelEventArgs cancelArgs, ACTIONTYPE actionType, string pageId, params object[] userData);

        object[] OnAfterAction(ACTIONTYPE actionType, string pageId, params object[] userData);
    }
}
