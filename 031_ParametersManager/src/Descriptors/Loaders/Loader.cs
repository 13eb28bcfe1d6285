/* UNCLASSIFIED */

using System.Collections.Generic;
using System.Xml;

namespace ParametersManager.Descriptors.Loaders
{
    /// <summary>
    /// Base of the model file loaders: a loader reads the elements named LoaderXmlNodeName, reads
    /// their id from the ItemXmlAttributeName attribute and hands child elements to the loaders
    /// registered with it.
    /// </summary>
    internal abstract class Loader
    {
        /// <summary>
        /// Derived loaders lock on this so that one loader runs one load at a time.
        /// </summary>
        protected readonly object lockObject = new object();

        /// <summary>
        /// Sub-loaders are tried in the order they were registered.
        /// </summary>
        private readonly List<Loader> registeredLoaders = new List<Loader>();

        protected Loader(string myLoaderName, ILoadingContext myLoadingContext)
        {
            Name = myLoaderName;
            Context = myLoadingContext;
        }

        public string Name { get; private set; }

        protected ILoadingContext Context { get; private set; }

        protected string LoaderXmlNodeName { get; set; }

        protected string ItemXmlAttributeName { get; set; }

        protected void RegisterLoader(Loader loader)
        {
            registeredLoaders.Add(loader);
        }

        public bool CanLoad(XmlReader xmlReader)
        {
            // Matches on LocalName only, so a namespace prefix on the element does not prevent a
            // match.
            return xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == LoaderXmlNodeName;
        }

        protected Loader FindMatchingRegisteredLoader(XmlReader xmlReader)
        {
            // The first registered loader that accepts the node wins; null means no sub-loader
            // handles it.
            foreach (Loader loader in registeredLoaders)
            {
                if (loader.CanLoad(xmlReader))
                {
                    return loader;
                }
            }
            return null;
        }

        public string ReadItemId(XmlReader xmlReader)
        {
            // XmlReader.GetAttribute returns null when the attribute is absent, so callers get
            // null for an element with no id.
            return ReadAttributeValue(ItemXmlAttributeName, xmlReader);
        }

        public string ReadAttributeValue(string attributeName, XmlReader xmlReader)
        {
            return xmlReader.GetAttribute(attributeName);
        }

        public string ReadDefaultValue(XmlReader xmlReader)
        {
            // Null when the element carries no defaultValue attribute.
            return ReadAttributeValue("defaultValue", xmlReader);
        }

        public string ReadRange(XmlReader xmlReader)
        {
            // Null when the element carries no range attribute.
            return ReadAttributeValue("range", xmlReader);
        }
    }
}
