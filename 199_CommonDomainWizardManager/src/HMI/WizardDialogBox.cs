using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using CommonDomain.WizardManager.Architecture;
using CommonDomain.WizardManager.Common;
using GUILibraryInterfaces.DialogBox;
using HMIDeviceLibrary.Wizard;

namespace CommonDomain.WizardManager.HMI
{
    /// <summary>
    /// The dialog box of a wizard set: it shows the wizard panel its configuration names
    /// (&lt;Wizard setId panelId/&gt;) and ends with it. The provider registered for the set is told
    /// of the end (it may cancel a finish) and gives the result: slot 0 the answer, then the
    /// provider's result (the user data, then the action).
    /// </summary>
    public class WizardDialogBox : PSDialogBoxGeneric
    {
        private string wizardSetId;
        private string wizardPanelId;
        private Wizard wizard;

        public override void SetConfiguration(string buffer)
        {
            base.SetConfiguration(buffer);
            XmlDocument configuration = new XmlDocument();
            configuration.XmlResolver = null;
            configuration.LoadXml(buffer);
            XmlElement wizardElement = (XmlElement)configuration.GetElementsByTagName("Wizard")[0];
            wizardSetId = wizardElement.GetAttribute("setId");
            wizardPanelId = wizardElement.GetAttribute("panelId");
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            wizard = (Wizard)GetPanel(wizardPanelId);
            wizard.Dock = DockStyle.Fill;
            Controls.Add(wizard);
            wizard.WizardFinish += OnWizardFinish;
            wizard.ShowWizard();
        }

        public override void DestroyLayout()
        {
            wizard.WizardFinish -= OnWizardFinish;
            wizard.DestroyLayout();
            wizard.Unload();
            Controls.Remove(wizard);
            base.DestroyLayout();
        }

        private IWizardProvider Provider
        {
            get { return (IWizardProvider)kernel.ElementsProvider.GetElement(wizardSetId); }
        }

        private string ActivePageId
        {
            get { return wizard.Pages.Count > 0 ? wizard.Pages[0].GetActivePageId() : string.Empty; }
        }

        private void OnWizardFinish(object sender, CancelEventArgs e)
        {
            CancelEventArgs cancelArgs = new CancelEventArgs();
            Provider.OnBeforeAction(cancelArgs, ACTIONTYPE.FINISH, ActivePageId, GetUserData());
            if (!cancelArgs.Cancel)
            {
                End(DialogBoxResult.YesOrOK, ACTIONTYPE.FINISH);
                CloseDialogBox();
            }
        }

        protected override void CancelOrCloseDialog()
        {
            End(DialogBoxResult.CancelOrNo, ACTIONTYPE.CANCEL);
        }

        private void End(DialogBoxResult answer, ACTIONTYPE actionType)
        {
            object[] result = Provider.OnAfterAction(actionType, ActivePageId, GetUserData());
            Result = new object[] { answer, result[0], result[1] };
        }
    }
}
