using System;
using ArchitectureLayer.Services;

namespace ArchitectureLayer.Architecture.Attributes
{
    /// <summary>
    /// Required ports attribute
    /// </summary>
    public abstract class FunctionalPortAttribute : Attribute
    {
        /// <summary>
        /// Published port identifier
        /// </summary>
        private string portId = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="publishedPortId">Published port identifier</param>
        protected FunctionalPortAttribute(string publishedPortId)
        {
            // The id is stored as given. A null argument replaces the empty-string default.
            this.portId = publishedPortId;
        }

        /// <summary>
        /// Published port identifier
        /// </summary>
        public string PublishedPortId
        {
            get
            {
                return this.portId;
            }
        }
    }
}
