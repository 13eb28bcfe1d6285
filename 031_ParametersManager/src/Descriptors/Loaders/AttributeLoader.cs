/* UNCLASSIFIED */

using ParametersManager.Descriptors.Attributes;

namespace ParametersManager.Descriptors.Loaders
{
    /// <summary>
    /// Concrete loader for "Attribute" elements. All reading comes from AttributeBaseLoader; this
    /// class only fixes the loader and node names.
    /// </summary>
    internal sealed class AttributeLoader : AttributeBaseLoader
    {
        /// <summary>
        /// Must stay equal to the "Attribute" literal that AttributesLoader compares loader names
        /// against.
        /// </summary>
        public const string _LOADER_NAME = "Attribute";

        private const string _XML_ATTRIBUTE_NODE_NAME = "Attribute";

        public AttributeLoader(ILoadingContext myLoadingContext)
            : base(_LOADER_NAME, myLoadingContext)
        {
            lock (lockObject)
            {
                LoaderXmlNodeName = _XML_ATTRIBUTE_NODE_NAME;
            }
        }
    }
}
