namespace UIMessagesLibrary
{
    /// <summary>
    /// Fixed identifiers used as panel ids and event names. The sending and receiving processes
    /// match on the exact string, so changing a value breaks that match unless both sides change
    /// together.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Error Resquest for the UIDtmErrorMessage incapsulation class
        /// </summary>
        public const string RQST_ERROR = "errorRqst";

        /// <summary>
        /// Error Response for the UIDtmErrorMessage incapsulation class
        /// </summary>
        public const string RSP_ERROR = "errorRsp";

        /// <summary>
        /// Suspends UI.
        /// </summary>
        public const string EVNT_SUSPEND_UI = "suspendUIEvent";

        /// <summary>
        /// Resumes UI after suspension.
        /// </summary>
        public const string EVNT_RESUME_UI = "resumeUIEvent";
        /// <summary>
        /// Change culture UI repair locale on all ui owners
        /// </summary>
        public const string EVNT_CHANGE_CULTURE_UI = "changeUICultureEvent";


        /// <summary>
        /// Clear the collections of screens on all UIOwners.
        /// </summary>
        public const string EVNT_REMOVE_SCREEN_COLLECTION = "RemoveScreenCollectionFromUIOwner";
        /// <summary>
        ///  evenement utilise pour envoyer une reponse asynchrone a l hmi 
        /// </summary>
        public const string EVNT_ASYNC_RESP = "UIDtmAsyncResponseEvent";

    }
}
