using System.ComponentModel;
using GUILibraryInterfaces;
using GUILibraryInterfaces.DialogBox;
using DD.FM.Architecture;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using CommonDomain.WizardManager.Common;
using CommonDomain.WizardManager.Architecture;
using CommonDomain.WizardManager.HMI;
using CommonDomain.WizardManager.Services;
using System.Windows.Forms;

namespace SafetySignature.src
{
    /// <summary>
    /// Represents the wizard initializatioin 
    /// </summary>
    public class SafetySignatureWizardProvider:IWizardProvider
    {

        #region IWizardProvider Members
        



        /// <summary>
        /// Acquire the Wizard's Set Identifier.
        /// </summary>
        public string WizardSetId
        {
            // Fixed identifier of this wizard set, as reported to the wizard manager.
            get { return "SafetySignatureWizrd"; }
        }


        #endregion
        #region IWizardProvider Members

        /// <summary>
        /// nothing to do
        /// </summary>
        /// <param name="cancelArgs"></param>
        /// <param name="actionType"></param>
        /// <param name="pageId"></param>
        /// <param name="userData"></param>
        public void OnBeforeAction(CancelEventArgs cancelArgs, ACTIONTYPE actionType, string pageId, params object[] userData)
        {
        }

        /// <summary>
        /// Returns the user data and the action type.
        /// </summary>
        /// <param name="actionType"></param>
        /// <param name="pageId"></param>
        /// <param name="userData"></param>
        /// <returns></returns>
        public object[] OnAfterAction(ACTIONTYPE actionType, string pageId, params object[] userData)
        {
            // Returns two elements: index 0 holds the whole userData array, not its items, and
            // index 1 holds the action type.
            return new object[] { userData,actionType };
        }
          

        #endregion
    }
}
