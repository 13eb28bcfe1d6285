using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace Consistency
{
    // This class represents a list of error of information messages. It contians a list of Element instances.
    // The elements be added in the order in which they are encoutered and then listed as a string with the
    // occurrence of the list dump.
    // This string is finally returned to the user.
    public class ErrorList
    {

        public enum ElementType { Error, Info };

        // Ids and codes
        public const int _TypeError = 0;
        public const int _TypeInfo = 1;
        public const int _MessageCode1 = 1;
        public const int _MessageCode2 = 2;
        public const int _MessageCode3 = 3;
        public const int _MessageCode4 = 4;
        public const int _MessageCode5 = 5;
        public const int _MessageCode6 = 6;
        public const int _MessageCode7 = 7;
        public const int _MessageCode8 = 8;
        public const int _MessageCode9 = 9;
        public const int _MessageCode101 = 101;
        public const int _MessageCode102 = 102;
        public const int _MessageCode103 = 103;
        public const int _MessageCode104 = 104;
        public const int _MessageCode105 = 105;
        public const int _MessageCode106 = 106;
        public const int _MessageCode107 = 107;
        public const int _MessageCode108 = 108;
        public const int _MessageCode109 = 109;
        public const int _MessageCode110 = 110;
        // Xml elements tag
        private const string _XmlTagErrorsTable = "ErrorsTable";
        private const string _XmlTagError = "Error";
        private const string _XmlTagArg = "Arg";
        private const string _XmlTagCode = "code";
        private const string _XmlTagValue = "value";
        private const string _ThreeDigitFormat = "000";
        private const string _EnUSCultureName = "en-us";
        private const string _NewLine = "\r\n";
        private const int _OneElement = 1;

        /// <summary>
        /// Keeps insertion order, which is the order the checks ran; both dumps rely on it.
        /// </summary>
        private readonly List<Element> ElementList;

        public ErrorList()
        {
            ElementList = new List<Element>();
        }

        public int Count
        {
            get { return ElementList.Count; }
        }

        // Return true if at least one error is present in the Element list.
        public bool hasErrors
        {
            get
            {
                foreach (Element item in ElementList)
                {
                    if (item._type == ElementType.Error)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        
        // Add an Element instance in the ElementList. The addition is done in the order in which the calls are made.
        public void AddOccurence(ElementType occurenceType, int occurenceCode, List<String> arguments)
        {
            ElementList.Add(new Element(occurenceType, occurenceCode, arguments));
        }

        // Retruns the occurences of the list as a string. Each occurence is concatenated to the previous with a new line.
        public string DumpToString()
        {
            string result = String.Empty;
            foreach (Element item in ElementList)
            {
                result = result + item.ToText() + _NewLine;
            }
            return result;
        }
        // Write the occurence list as Xml document. Each occurence is one element in the document
        public void DumpToXml(XmlDocument xmlDoc)
        {
            // Appends a declaration and a root to whatever the document already holds, so the
            // target must be empty or XmlDocument rejects a second root; ConsistencyChecker clears
            // it first.
            XmlNode docNode = xmlDoc.CreateNode(XmlNodeType.XmlDeclaration, String.Empty, String.Empty);
            xmlDoc.AppendChild(docNode);
            XmlElement errorsTable = xmlDoc.CreateElement(_XmlTagErrorsTable);
            CultureInfo culture = CultureInfo.CreateSpecificCulture(_EnUSCultureName);
            // Check the list and write the file accordingly
            foreach (Element errorOccurence in ElementList)
            {
                XmlElement error = xmlDoc.CreateElement(_XmlTagError);
                        // Only the code is written, not the Error/Info type; readers must infer
                        // the type from the code range (below 100 errors, 101 and above infos).
                        error.SetAttribute(_XmlTagCode, errorOccurence.Code.ToString(_ThreeDigitFormat, culture));
                // The arguments are written in child elements
                foreach (string arg in errorOccurence.Arguments)
                {
                    XmlElement argElement = xmlDoc.CreateElement(_XmlTagArg);
                    argElement.SetAttribute(_XmlTagValue, arg);
                    error.AppendChild(argElement);
                }
                errorsTable.AppendChild(error);
            }
            xmlDoc.AppendChild(errorsTable);
        }
        // Add an already created list of error to the cuurent error list
        internal void addAll(ErrorList errorList)
        {
            // Shares the Element instances of the other list rather than copying them.
            ElementList.AddRange(errorList.ElementList);
        }
    }
}
