/*
 * Base for ports an element offers to its consumers: Release runs the subclass cleanup in
 * DoRelease before raising Releasing, while Initialize only raises Initialized, and neither checks
 * whether the other ran.
 */
namespace ArchitectureLayer.Architecture
{
    /// <summary>
    /// Port an element provides to the elements that consume it. Its consumers are told when it is
    /// initialized and when it is released.
    /// </summary>
    public abstract class FunctionalPort : IFunctionalPort
    {
        private readonly IArchitectureElement owner;
        private string id;

        protected FunctionalPort(IArchitectureElement portOwner)
        {
            this.owner = portOwner;
        }

        public string PortType
        {
            // Uses the runtime type, so each subclass reports its own full name.
            get { return GetType().FullName; }
        }

        public event IReleasingHandler Releasing;

        public event InitializedHandler Initialized;

        public void Release()
        {
            // Cleanup runs first, so Releasing handlers see an already released port.
            DoRelease();
            // Copied to a local so an unsubscribe between the null check and the call cannot leave
            // it null.
            IReleasingHandler handler = Releasing;
            if (handler != null)
            {
                handler(this);
            }
        }

        public void Initialize()
        {
            InitializedHandler handler = Initialized;
            if (handler != null)
            {
                handler(this);
            }
        }

        public IArchitectureElement Owner
        {
            get { return owner; }
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        protected virtual void DoRelease()
        {
        }
    }
}
