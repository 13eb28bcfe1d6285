using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace ATH2xxSafetyMonitoringBusiness
{
    /// <summary>
    /// The presenter for Ext Safety monitoring page model.
    /// </summary>
    public class ExtSafetyMonitoringBusinessPresenter : FunctionalBusinessPresenter
    {
        //The business model.
        private SafetyMonitoringBusinessModel _businessModel;

        /// <summary>
        /// SafetyMonitoring business presenter constructor.
        /// </summary>
        public ExtSafetyMonitoringBusinessPresenter()
        {
        }

        /// <summary>
        /// Initializes the presenter.
        /// </summary>
        /// <param name="panelId_m">panel Id</param>
        /// <returns>true if initialize succeeds, false otherwise</returns>
        public override bool InitializePresenter(string panelId_m)
        {
            // Keeps the panel id, which every response from this presenter is addressed to.
            panelId = panelId_m;
            _businessModel = new SafetyMonitoringBusinessModel(kernel);
            _businessModel.InitializeModel();

            return true;
        }

        /// <summary>
        /// Release instanciated objects.
        /// </summary>
        /// <returns>true if release succeeds, false otherwise.</returns>
        public override bool ReleasePresenter()
        {
            // This presenter subscribes to nothing and holds no resources, so there is nothing to
            // release.
            return true;
        }

        /// <summary>
        /// Do specific treatment for a request.
        /// </summary>
        /// <param name="request">request to handle</param>
        /// <returns>Response message</returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            // Only GetInfoRqst is handled; any other request type gets a null response.
            UiResponseMessage resp = null;

            GetInfoRqst getInfo = request as GetInfoRqst;
            if (getInfo != null)
            {
                resp = GetInfoIdValue(getInfo.InfoId);
            }

            return resp;
        }

        /// <summary>
        /// Method used to get the value associated with the given infoId.
        /// </summary>
        /// <param name="infoId">given info id</param>
        /// <returns>UI Response message</returns>
        private UiResponseMessage GetInfoIdValue(string infoId)
        {
            GetInfoRsp resp = null;

            // With no business model the result is null rather than a response.
            if (_businessModel != null)
            {
                resp = new GetInfoRsp(panelId) { InfoId = infoId };
                // Only this info id fills Value. Any other id still gets a response carrying its
                // InfoId, with Value left unset.
                if (infoId == UIMessageDefs.GetInfo.UserIsObserver)
                {
                    resp.Value = _businessModel.IsObserver;
                }
            }

            return resp;
        }
    }
}
