using System.Xml;
using System.Xml.Schema;
using ArchitectureLayer.Architecture.Constants;


namespace ArchitectureLayer.Architecture.Shared
{
    /// <summary>
    /// Class used to handle xml file reading
    /// </summary>
    internal class XmlUtils
    {
        /// <summary>
        /// Exception xml element attribute not set
        /// </summary>
        private const string _EXCEPTION_ELEMENT_ATTRIBUTE_NOT_SET = "%1 : attribute %2 not set";

        /// <summary>
        /// Gets an attribute from an Element, can throw an exception if empty or not set
        /// </summary>
        /// <param name="element">XmlElement</param>
        /// <param name="attributeName">Attribute name</param>
        /// <returns>Attribute's value</returns>
        public static string GetSafeAttribute(XmlElement element, string attributeName)
        {
            // XmlElement.GetAttribute returns an empty string, never null, for a missing
            // attribute. So a missing attribute and an empty one both fail here.
            string attributeValue = element.GetAttribute(attributeName);

            if (attributeValue.Equals(string.Empty))
            {
                // The message holds the whole offending element and the attribute name, so a bad
                // configuration entry can be found from the exception alone.
                string errorMessage = _EXCEPTION_ELEMENT_ATTRIBUTE_NOT_SET.Replace(ConstantMessages._MESSAGE_ARG1,
                                                                                   element.OuterXml).Replace(
                        ConstantMessages._MESSAGE_ARG2, attributeName);
                    // A schema validation exception is used so that callers can treat a missing
                    // attribute like any other malformed configuration.
                    throw new XmlSchemaValidationException(errorMessage);
            }

            return attributeValue;
        }
    }
}
