/*
 * Stores string properties in an XML file under backslash-separated paths, by default beside the
 * assembly that holds this class. Each public call reads the whole file again through Read, so
 * nothing is cached between calls, and a missing file reads as no properties. A write loads every
 * property, sets one, and saves them all back. Paths match without regard to case.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace ProductDatabaseAccess
{
    /// <summary>
    /// The product database: properties stored by their path ("A\\B\\C") in ProductDataBase.xml,
    /// beside the architecture layer assembly:
    ///   ProductDataBase
    ///     Property path="Components\Dtms\ATV320\Protocols\Chains" value="..."
    /// </summary>
    public class ProductDataBaseAccess
    {
        private const string _DATABASE_FILE = "ProductDataBase.xml";
        private const string _ROOT_NODE = "ProductDataBase";
        private const string _PROPERTY_NODE = "Property";
        private const string _PATH_ATTRIBUTE = "path";
        private const string _VALUE_ATTRIBUTE = "value";
        private const char _SEPARATOR = '\\';

        private readonly string databasePath;

        public ProductDataBaseAccess()
            : this(Path.Combine(Path.GetDirectoryName(typeof(ProductDataBaseAccess).Assembly.Location), _DATABASE_FILE))
        {
        }

        public ProductDataBaseAccess(string databasePath)
        {
            this.databasePath = databasePath;
        }

        /// <summary>
        /// False when the property is not stored.
        /// </summary>
        public bool ReadPropertyValue(string path, ref string value)
        {
            // Errors while loading the file are not caught here, unlike in WritePropertyValue.
            Dictionary<string, string> properties = Read();
            string stored;
            if (properties.TryGetValue(path, out stored))
            {
                // When the path is not stored, value keeps whatever the caller passed in.
                value = stored;
                return true;
            }
            return false;
        }

        public bool WritePropertyValue(string path, string value)
        {
            try
            {
                // Read takes this same lock from inside it, which works because a monitor can be
                // re-entered by the thread that holds it.
                lock (typeof(ProductDataBaseAccess))
                {
                    Dictionary<string, string> properties = Read();
                    // Adds the path or replaces its value. Because keys ignore case, writing "a\b"
                    // over a stored "A\b" keeps the stored spelling "A\b".
                    properties[path] = value;
                    XmlDocument document = new XmlDocument();
                    XmlElement root = document.CreateElement(_ROOT_NODE);
                    document.AppendChild(root);
                    foreach (KeyValuePair<string, string> property in properties)
                    {
                        XmlElement node = document.CreateElement(_PROPERTY_NODE);
                        node.SetAttribute(_PATH_ATTRIBUTE, property.Key);
                        node.SetAttribute(_VALUE_ATTRIBUTE, property.Value);
                        root.AppendChild(node);
                    }
                    // The file is rewritten in full, one Property element per entry.
                    document.Save(databasePath);
                }
                return true;
            }
            catch (Exception)
            {
                // Any failure to load or save comes back as false rather than an exception.
                return false;
            }
        }

        /// <summary>
        /// The properties right under the path, by their name.
        /// </summary>
        public Dictionary<string, string> GetSubProperties(string path)
        {
            Dictionary<string, string> subProperties = new Dictionary<string, string>();
            // A trailing separator is trimmed first, so "Components\Dtms" and "Components\Dtms\"
            // both give the prefix "Components\Dtms\".
            string prefix = path.TrimEnd(_SEPARATOR) + _SEPARATOR;
            foreach (KeyValuePair<string, string> property in Read())
            {
                // Only direct children pass: "Components\Dtms\ATV320" gives "ATV320", while
                // "Components\Dtms\ATV320\Protocols" is skipped because a separator follows the
                // prefix. If only the deeper path is stored, the result is empty.
                if (property.Key.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && property.Key.IndexOf(_SEPARATOR, prefix.Length) < 0)
                {
                    subProperties[property.Key.Substring(prefix.Length)] = property.Value;
                }
            }
            return subProperties;
        }

        public List<string> GetSubPropertiesKeys(string path)
        {
            return new List<string>(GetSubProperties(path).Keys);
        }

        private Dictionary<string, string> Read()
        {
            Dictionary<string, string> properties = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            lock (typeof(ProductDataBaseAccess))
            {
                if (File.Exists(databasePath))
                {
                    XmlDocument document = new XmlDocument();
                    // External resources referenced by the file are not resolved.
                    document.XmlResolver = null;
                    document.Load(databasePath);
                    // Only Property elements directly under the ProductDataBase root are read. A
                    // later duplicate path overwrites an earlier one, and a missing attribute
                    // reads as an empty string.
                    foreach (XmlElement node in document.SelectNodes(_ROOT_NODE + "/" + _PROPERTY_NODE))
                    {
                        properties[node.GetAttribute(_PATH_ATTRIBUTE)] = node.GetAttribute(_VALUE_ATTRIBUTE);
                    }
                }
            }
            return properties;
        }
    }
}
