using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary;
using UIMessagesLibrary.UISpecificMessages;

namespace ATV71SketchviewHMI
{
    /// <summary>
    /// Business side of the home screen's wizards: answers "GetPanels" with the pages of the wizard (its panel id):
    /// the hoisting wizard's advanced motor settings page and the PID wizard's ramp settings page.
    /// </summary>
    public class SketchviewWizardBusinessPresenter : FunctionalBusinessPresenter
    {
        public override bool InitializePresenter(string panelId_m)
        {
            panelId = panelId_m;
            return true;
        }

        public override bool ReleasePresenter()
        {
            return true;
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            GetInfoRqst getInfo = request as GetInfoRqst;
            if (getInfo == null || getInfo.InfoId != "GetPanels")
            {
                return null;
            }
            CommonObjects.Wizard wizard = new CommonObjects.Wizard(panelId);
            switch (panelId)
            {
                case "HoistingWizard":
                    wizard.AddPage(new CommonObjects.WizardPage("Page4Adv", "ATV71SketchviewHoistingPage4Adv", false, false));
                    break;
                case "PIDWizard":
                    wizard.AddPage(new CommonObjects.WizardPage("Page9", "ATV71SketchviewPIDPage9", false, false));
                    break;
            }
            return new GetInfoRsp(panelId) { InfoId = getInfo.InfoId, Value = wizard };
        }
    }
}
