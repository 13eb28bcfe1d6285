/*
 * Synchronous service named LoaderGetProtocolID that answers every call with the same single
 * protocol identifier.
 */
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;

namespace ATH2xxSystemServices.Loader
{
    //LoaderGetProtocolID
    [DefaultService(true)]
    public class LoaderGetProtocolID : SynchronousService
    {
        //Init protocol ID loader service
        #region initialize
        //constructor
        public LoaderGetProtocolID(IArchitectureElement serviceOwner)
            : base("LoaderGetProtocolID", serviceOwner)
        {
        }

        #endregion

        #region execute loader service
        //Get protocol ID
        protected override object[] DoExecute(params object[] arguments)
        {
            // Arguments are ignored; callers always receive a one-element array holding this
            // string constant.
            return new object[] {"IOC"};
        }
        #endregion
    }
}
