/*
 * Describes one parameter: its id, an optional template parameter it was built from, whether it
 * persists, and which parameter owns its static attributes. Its attribute set comes from the base
 * class and is filled by the model loader.
 */
using ParametersManager.Descriptors.Attributes;
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Descriptors.Parameters
{
    /// <summary>
    /// Describes a parameter of the model: the attributes it holds.
    /// </summary>
    public class ParameterDescriptor : AttributeSetDescriptor, IParameterDescriptor
    {
        private readonly string id;
        /// <summary>
        /// Null when the parameter was declared without a template.
        /// </summary>
        private readonly ParameterDescriptor template;

        public ParameterDescriptor(string myId, ParameterDescriptor myTemplate, bool asPersistent)
        {
            id = myId;
            template = myTemplate;
            IsPersistent = asPersistent;
        }

        public string Id
        {
            get { return id; }
        }

        public IParameterDescriptor GetTemplate()
        {
            return template;
        }

        public IParameter OwnerOfStaticAttributes { get; set; }

        /// <summary>
        /// Settable after construction; the model loader passes true when the file gives no usable
        /// value.
        /// </summary>
        public bool IsPersistent { get; set; }
    }
}
