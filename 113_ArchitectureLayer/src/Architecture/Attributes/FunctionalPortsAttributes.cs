using System;
using ArchitectureLayer.Services;

namespace ArchitectureLayer.Architecture.Attributes
{
    /// <summary>
    /// Provided port attribute
    /// an architecture element method can be detected as a provided port,
    /// thanks to this attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public class ProvidedPort : FunctionalPortAttribute
    {
        /// <summary>
        /// Adds nothing to the base class. The type itself marks the field as a provided port.
        /// </summary>
        public ProvidedPort(string publishedPortId)
            : base(publishedPortId)
        {
        }
    }

    /// <summary>
    /// Consumed port attribute
    /// an architecture element method can be detected as a consumed port,
    /// thanks to this attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public class ConsumedPort : FunctionalPortAttribute
    {
        /// <summary>
        /// Required initialization flag
        /// </summary>
        private bool initializationRequired;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="publishedPortId">Published port identifier</param>
        /// <param name="initializationIsRequired">Required initialization flag</param>
        public ConsumedPort(string publishedPortId, InitializationRequired initializationIsRequired)
            : base(publishedPortId)
        {
            // Only InitializationRequired.Yes gives true; No gives false.
            this.initializationRequired = initializationIsRequired.Equals(InitializationRequired.Yes);
        }

        /// <summary>
        /// Required initialization flag
        /// </summary>
        public bool InitializationIsRequired
        {
            get
            {
                return this.initializationRequired;
            }
        }
    }
}
