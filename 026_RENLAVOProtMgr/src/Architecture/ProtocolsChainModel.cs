using System.Collections.Generic;
using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.ProtMgr.Architecture
{
    /// <summary>
    /// A chain of protocols: its ids from the top protocol, which requests enter, down to the
    /// physical protocol at the bottom.
    /// </summary>
    public class ProtocolsChainModel
    {
        /// <summary>
        /// The lowercased protocol ids, top first.
        /// </summary>
        private readonly List<string> chain;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProtocolsChainModel"/> class.
        /// </summary>
        /// <param name="chain">The protocol ids, top first.</param>
        public ProtocolsChainModel(IEnumerable<string> chain)
        {
            this.chain = new List<string>();
            foreach (string id in chain)
            {
                this.chain.Add(id.ToLower());
            }
        }

        /// <summary>
        /// Gets the id of the top protocol.
        /// </summary>
        public string TopProtocol
        {
            get
            {
                return chain[0];
            }
        }

        /// <summary>
        /// Gets the id of the physical protocol.
        /// </summary>
        public string PhysicalProtocol
        {
            get
            {
                return chain[chain.Count - 1];
            }
        }

        /// <summary>
        /// Links the protocols of the chain to their parent and sub protocols.
        /// </summary>
        /// <param name="protocols">The loaded protocols, by lowercased id.</param>
        public void LinkProtocols(IDictionary<string, Protocol> protocols)
        {
            for (int i = 0; i < chain.Count; i++)
            {
                Protocol parent = (i > 0) ? protocols[chain[i - 1]] : null;
                Protocol sub = (i < chain.Count - 1) ? protocols[chain[i + 1]] : null;
                protocols[chain[i]].Link(parent, sub);
            }
        }
    }
}
