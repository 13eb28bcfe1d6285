using System.Xml;
using GUILibraryInterfaces.UIPresenter;
using GUIManager.Architecture;
using KernelInterfaces.Techno;
using UIMessagesLibrary;
using UIMessagesLibrary.UISpecificMessages;

namespace CommonDomain.WizardManager.HMI
{
    /// <summary>
    /// Business presenter of a wizard panel: it answers the wizard's "GetPanels" request with the
    /// pages its panel's configuration lists, in order (&lt;Page id panelId/&gt;).
    /// </summary>
    public class WizardBusinessPresenter : FunctionalBusinessPresenter
    {
        private const string GuiModuleElementId = "#GUIModule#GUIModule.CD.GUIManager";

        private CommonObjects.Wizard pages;

        public override bool InitializePresenter(string panelId)
        {
            GUIManagerBrick guiManager = kernel.ElementsProvider.GetElement<GUIManagerBrick>(kernel.DomainId + GuiModuleElementId);
            XmlDocument configuration = new XmlDocument();
            configuration.XmlResolver = null;
            configuration.LoadXml(guiManager.GetPanelData(panelId).Configuration);
            pages = new CommonObjects.Wizard(panelId);
            foreach (XmlElement page in configuration.GetElementsByTagName("Page"))
            {
                pages.AddPage(new CommonObjects.WizardPage(page.GetAttribute("id"), page.GetAttribute("panelId"), false, false));
            }
            this.panelId = panelId;
            return true;
        }

        public override bool ReleasePresenter()
        {
            return true;
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            GetInfoRqst getInfo = request as GetInfoRqst;
            if (getInfo != null && getInfo.InfoId == "GetPanels")
            {
                return new GetInfoRsp(panelId) { InfoId = getInfo.InfoId, Value = pages };
            }
            return null;
        }
    }
}
