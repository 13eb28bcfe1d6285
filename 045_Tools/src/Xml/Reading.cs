using System.IO;
using System.Xml;
using System.Xml.Schema;
using CommonTools.IO;

namespace Tools.Xml
{
    /// <summary>
    /// Builds the XML readers used on service buffers and configuration files. No DTD is processed
    /// and no external resource is resolved.
    /// </summary>
    public static class Reading
    {
        public static XmlReader CreateXmlReader(string xmlBuffer)
        {
            return CreateXmlReader(xmlBuffer, false, false, false, null);
        }

        public static XmlReader CreateXmlReader(string xmlBuffer, bool ignoreComments, bool ignoreWhitespace, bool validate)
        {
            return CreateXmlReader(xmlBuffer, ignoreComments, ignoreWhitespace, validate, null);
        }

        /// <summary>
        /// With validate set and schema files given, the buffer is checked against them and the
        /// first validation error is thrown as an XmlSchemaValidationException while reading.
        /// </summary>
        public static XmlReader CreateXmlReader(string xmlBuffer, bool ignoreComments, bool ignoreWhitespace, bool validate, string[] schemasFilesPath)
        {
            XmlReaderSettings settings = BuildSettings(ignoreComments, ignoreWhitespace, validate ? schemasFilesPath : null, null);
            return XmlReader.Create(new StringReader(xmlBuffer), settings);
        }

        /// <summary>
        /// The buffer is checked against the schema files; validation errors go to the handler
        /// instead of being thrown.
        /// </summary>
        public static XmlReader CreateXmlReader(string xmlBuffer, bool ignoreComments, bool ignoreWhitespace, ValidationEventHandler validationEventHandler, string[] schemasFilesPath)
        {
            XmlReaderSettings settings = BuildSettings(ignoreComments, ignoreWhitespace, schemasFilesPath, validationEventHandler);
            return XmlReader.Create(new StringReader(xmlBuffer), settings);
        }

        public static XmlReader CreateXmlReaderFromFile(string filePath, bool ignoreComments, bool ignoreWhitespace)
        {
            return XmlReader.Create(filePath, BuildSettings(ignoreComments, ignoreWhitespace, null, null));
        }

        /// <summary>
        /// Reads a data file through the files manager, so that a file inside the zipped data
        /// folder is read as well as a plain one.
        /// </summary>
        public static XmlReader CreateXmlReaderFromFile(IFilesManager filesManager, string filePath)
        {
            return CreateXmlReader(filesManager.BuildStringReader(filePath), true, true, false, null);
        }

        /// <summary>
        /// Moves the reader to the next element of that name; its absence is an error.
        /// </summary>
        public static void ReadToMandatoryElement(XmlReader reader, string elementName)
        {
            if (!reader.ReadToFollowing(elementName))
            {
                throw new XmlException("Mandatory element '" + elementName + "' not found.");
            }
        }

        private static XmlReaderSettings BuildSettings(bool ignoreComments, bool ignoreWhitespace, string[] schemasFilesPath, ValidationEventHandler validationEventHandler)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = ignoreComments;
            settings.IgnoreWhitespace = ignoreWhitespace;
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            if (schemasFilesPath != null && schemasFilesPath.Length > 0)
            {
                foreach (string schemaFilePath in schemasFilesPath)
                {
                    settings.Schemas.Add(null, schemaFilePath);
                }
                settings.ValidationType = ValidationType.Schema;
                if (validationEventHandler != null)
                {
                    settings.ValidationEventHandler += validationEventHandler;
                }
            }
            return settings;
        }
    }

    /// <summary>
    /// Collects the validation errors of a reader. Each error is thrown as an XmlException whose
    /// text starts with the user message.
    /// </summary>
    public class ValidationEventHandlerState
    {
        public string UserMessage { get; set; }

        public void ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            if (e.Severity == XmlSeverityType.Error)
            {
                throw new XmlException(UserMessage + " : " + e.Message, e.Exception);
            }
        }
    }
}
