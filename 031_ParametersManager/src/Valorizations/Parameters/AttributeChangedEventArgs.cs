using System;

namespace ParametersManager.Valorizations.Parameters
{
    /// <summary>
    /// Helper structure storing attribute change events
    /// </summary>
    public class AttributeChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Attribute that changed
        /// </summary>
        private readonly string attributeId;

        /// <summary>
        /// Creates a new AttributeChangedEventArgs
        /// </summary>
        /// <param name="attributeId">Attribute that changed</param>
        public AttributeChangedEventArgs(string attributeId)
        {
            // Stored as given; null is accepted and returned by AttributeName.
            this.attributeId = attributeId;
        }

        /// <summary>
        /// Property on attributeId
        /// </summary>
        public virtual string AttributeName
        {
            get { return this.attributeId; }
        }
    }
}
