/*
 * A looping asynchronous service registered under the id "CommandSynchroService" for its owning
 * device brick. Its hooks do no work: the start check always allows the run, each loop step is
 * empty, and the end step returns an empty result array.
 */
#region Using Directives


using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;

using RENLAVO.SysDev.Architecture;

#endregion

namespace ATV71CanOpenSystemServices.Connect
{
    [DefaultService(false)]
    // ReSharper disable InconsistentNaming
    public class CommunicationHolderATV71DefaultService : AsynchronousServiceLoop
    // ReSharper restore InconsistentNaming
    {
        public const string _ServiceId = "CommandSynchroService";

        private IDeviceBrick systemDevice;

        public CommunicationHolderATV71DefaultService(IDeviceBrick serviceOwner)
            : base(_ServiceId, serviceOwner)
        {
            systemDevice = serviceOwner;
        }

        public override bool BeforeRun(params object[] arguments)
        {
            // Always allows the loop to start and does not read the arguments.
            return true;
        }

        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            // Returns an empty array rather than null, whether or not the loop was interrupted.
            return new object[0];
        }

        protected override void DoOneStep()
        {}
    }
}
