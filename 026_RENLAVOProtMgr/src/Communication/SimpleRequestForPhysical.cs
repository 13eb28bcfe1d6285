using ArchitectureLayer.Architecture;

namespace RENLAVO.ProtMgr.Communication
{
    /// <summary>
    /// Request of a physical protocol: at the bottom of a chain it is sent to the communication
    /// layer as XML (PS3 format); above another physical protocol its native frame is carried by it.
    /// </summary>
    public abstract class SimpleRequestForPhysical : Request
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleRequestForPhysical"/> class.
        /// </summary>
        /// <param name="id">The request id.</param>
        /// <param name="kernel">The kernel.</param>
        /// <param name="owner">The owner protocol.</param>
        protected SimpleRequestForPhysical(string id, IKernel kernel, Protocol owner)
            : base(id, owner, kernel)
        {
        }

        /// <summary>
        /// Executes the request in the format its place in the chain needs.
        /// </summary>
        /// <param name="arguments">The request arguments.</param>
        /// <returns>The decoded answer, null on an error answer.</returns>
        public override object[] Execute(params object[] arguments)
        {
            if (requestOwner.SubProtocol != null)
            {
                return base.Execute(arguments);
            }

            PhysicalProtocol physicalProtocol = (PhysicalProtocol)requestOwner;
            string response = physicalProtocol.SendComRequestToTK(EncodeInPS3Format(arguments));
            if (physicalProtocol.ResponseIsError(response))
            {
                return null;
            }
            return DecodePS3Format(response);
        }

        /// <summary>
        /// Encodes the arguments into the XML request of the communication layer.
        /// </summary>
        /// <param name="arguments">The request arguments.</param>
        /// <returns>The XML request.</returns>
        public abstract string EncodeInPS3Format(object[] arguments);

        /// <summary>
        /// Decodes the XML answer of the communication layer.
        /// </summary>
        /// <param name="response">The XML answer.</param>
        /// <returns>The results.</returns>
        public abstract object[] DecodePS3Format(string response);
    }
}
