using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Tools.Xml
{
    /// <summary>
    /// Builds the XML buffers sent as service arguments and requests.
    /// </summary>
    public static class Writing
    {
        public static XmlWriter CreateXmlWriter(bool omitXmlDeclaration, bool indent, StringBuilder buffer)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = omitXmlDeclaration;
            settings.Indent = indent;
            settings.ConformanceLevel = ConformanceLevel.Auto;
            return XmlWriter.Create(buffer, settings);
        }

        /// <summary>
        /// Opens the root element of the buffer, with its namespace and its attributes when given.
        /// </summary>
        public static void StartBuffer(XmlWriter writer, string rootElementName, string rootNamespace = null, params KeyValuePair<string, string>[] attributes)
        {
            writer.WriteStartDocument();
            writer.WriteStartElement(rootElementName, rootNamespace);
            if (attributes != null)
            {
                foreach (KeyValuePair<string, string> attribute in attributes)
                {
                    writer.WriteAttributeString(attribute.Key, attribute.Value);
                }
            }
        }

        /// <summary>
        /// Closes every element still open and the writer; the buffer then holds the whole document.
        /// </summary>
        public static void CloseBuffer(XmlWriter writer)
        {
            writer.WriteEndDocument();
            writer.Flush();
            writer.Close();
        }
    }
}
