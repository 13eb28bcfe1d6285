using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace ATV320SafetyMonitoringBusiness
{
    /// <summary>
    /// Answers only GetInfoRqst requests, and only for the "UserIsObserver" info id; every other
    /// request gets a null response.
    /// </summary>
    public class ExtSafetyMonitoringBusinessPresenter : FunctionalBusinessPresenter
    {

        private SafetyMonitoringBusinessModel _businessModel;

        #region BusinessPresenter Implementation

        /// <summary>
        /// The business presenter instance is created. It has no identifier assigned at this point.
        /// </summary>
        /// <param name="panelId">Identifier that is used to launch the business presenter. /// Till now it is the same as business see panel id.</param>
        /// <returns></returns>
        public override bool InitializePresenter(string panelId)
        {
            this.panelId = panelId;
            _businessModel = new SafetyMonitoringBusinessModel(this.kernel);
            _businessModel.InitializeModel();
            return true;
        }

        /// <summary>
        /// The business presenter releases its resource.
        /// </summary>
        /// <returns></returns>
        public override bool ReleasePresenter()
        {
            return true;
        }

        /// <summary>
        /// Any request that is not a GetInfoRqst falls through and returns null.
        /// </summary>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage response = null;

            GetInfoRqst getInfoRequest = request as GetInfoRqst;
            if (getInfoRequest != null)
            {
                response = GetInfoIdValue(getInfoRequest.InfoId);
            }

            return response;
        }

        #endregion

        public ExtSafetyMonitoringBusinessPresenter()
        {
        }

        /// <summary>
        /// Returns null while _businessModel is null, so no info response is produced until a model
        /// is assigned. An unknown infoId still gets a response carrying the id but no value.
        /// </summary>
        private UiResponseMessage GetInfoIdValue(string infoId)
        {
            GetInfoRsp response = null;
            if (_businessModel != null)
            {
                response = new GetInfoRsp(this.panelId);
                response.InfoId = infoId;

                if (infoId == "UserIsObserver")
                {
                    response.Value = _businessModel.IsObserver;
                }
            }

            return response;
        }
    }
}
