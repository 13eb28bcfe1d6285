/*
 * Groups the string identifiers that info requests from the HMI carry, by request kind.
 */
namespace ATV320SafetyMonitoringBusiness
{
    public static class UIMessageDefs
    {
        public static class GetInfo
        {
            public const string UserIsObserver = "UserIsObserver";
        }

        public static class SetInfo
        {
            /// <summary>
            /// The presenter acts on this id only when the request's value is a one-element object
            /// array.
            /// </summary>
            public const string SafetyRegisterParamterSelectionHasChanged = "SafetyRegisterParamterSelectionHasChanged";
            
        }
    }
}
