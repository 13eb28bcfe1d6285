using ArchitectureLayer.Architecture;

namespace RENLAVO.ProtMgr.Communication
{
    /// <summary>
    /// Request of a logical protocol: its native frame is always carried by the sub protocols.
    /// </summary>
    public abstract class SimpleRequestForLogical : Request
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleRequestForLogical"/> class.
        /// </summary>
        /// <param name="id">The request id.</param>
        /// <param name="kernel">The kernel.</param>
        /// <param name="owner">The owner protocol.</param>
        protected SimpleRequestForLogical(string id, IKernel kernel, Protocol owner)
            : base(id, owner, kernel)
        {
        }
    }
}
