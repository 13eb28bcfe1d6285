using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;

namespace RENLAVO.SysDev.Device
{
    /// <summary>
    /// A service that runs a function of a function model. The functions manager starts it by its
    /// function id; it runs once, and its result tells whether the function succeeded.
    /// </summary>
    public abstract class FunctionService : AsynchronousServiceSingle
    {
        /// <summary>
        /// Id of the function in its function model.
        /// </summary>
        protected string functionModelId;

        private bool functionSucceeded;

        protected FunctionService(string functionModelId, string serviceId, IArchitectureElement serviceOwner)
            : base(serviceId, serviceOwner)
        {
            this.functionModelId = functionModelId;
        }

        public override bool BeforeRun(params object[] arguments)
        {
            functionSucceeded = false;
            return true;
        }

        protected override void OnRun(params object[] arguments)
        {
            functionSucceeded = ExecuteFunction();
        }

        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            return new object[] { !interupted && functionSucceeded };
        }

        /// <summary>
        /// Runs the function; true when it succeeded.
        /// </summary>
        protected abstract bool ExecuteFunction();
    }
}
