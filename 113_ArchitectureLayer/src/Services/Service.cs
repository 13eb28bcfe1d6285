using ArchitectureLayer.Architecture;

namespace ArchitectureLayer.Services
{
    /// <summary>
    /// Base of every service: an id and an owner, by which the services manager finds it, and the
    /// kernel it runs in (set at registration).
    /// </summary>
    public abstract class Service
    {
        protected string id;
        protected IServiceOwner owner;
        protected IKernel kernel;
        protected volatile bool isRunning;
        protected bool checkAuthorization = true;

        protected Service(string serviceId, IServiceOwner serviceOwner)
        {
            this.id = serviceId;
            this.owner = serviceOwner;
        }

        public string Id
        {
            get { return id; }
        }

        public IServiceOwner Owner
        {
            get { return owner; }
        }

        public IKernel Kernel
        {
            get { return kernel; }
            set { kernel = value; }
        }

        public bool IsRunning
        {
            get { return isRunning; }
        }

        /// <summary>
        /// False for the services run without asking CheckIsServiceAuthorized.
        /// </summary>
        public bool CheckAuthorization
        {
            get { return checkAuthorization; }
        }
    }
}
