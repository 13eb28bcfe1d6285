/*
 * Holds one reported message (its kind, numeric code and placeholder values) and turns it into a
 * line of text. ToText writes the kind and the three-digit code as a prefix. It then looks up the
 * fixed text for the code and fills %1, %2 and so on with the arguments in order. For example, an
 * Error with code 3 and arguments PkgA and CompB gives "Error-003 The installed package PkgA
 * should reference the component CompB."
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Consistency
{
    // This class represents an error inside the ErrorList class
    // It contains the type of error (error or info) followed by the error code and the list of arguments.
    // The arguments are the arguments that are to be replaced inside the message
    internal class Element
    {
        private const string _ErrorText = "Error-%";
        private const string _InfoText = "Info-%";
        private const string _ArgTag = "%";
        private const string _Space = " ";
        private const string _DefaultMessage = "Default message %1 %2 %3";
        private const string _ThreeDigitFormat = "000";
        private const string _EnUSCultureName = "en-us";
        /// <summary>
        /// Read directly by ErrorList to decide whether any entry is an error.
        /// </summary>
        public readonly ErrorList.ElementType _type;
        private readonly int _code;
        private readonly List<String> _Arguments;
        private const int _indexStart = 1;
        private const int _indexNext = 1;
        public int Code
        {
            get { return _code; }
        }

        public List<string> Arguments
        {
            get { return _Arguments; }
        }
        
        // Constructor that requests the type of error or occurrence, the error code and the list of corresponding arguments
        public Element(ErrorList.ElementType occurrenceType, int occurrenceCode, List<String> arguments)
        {
            _type = occurrenceType;
            _code = occurrenceCode;
            // The caller's list is stored, not copied, so later changes to it show up in the text
            // and XML output.
            _Arguments = arguments;
        }

        // Returns the element as a string. The arguments are set inside the corresponding messages
        public string ToText()
        {
            string result = String.Empty;
            // Any other value leaves the prefix empty, so the text then starts with the space
            // before the message.
            switch (_type)
            {
                case ErrorList.ElementType.Error:
                    result = _ErrorText;
                    break;
                case ErrorList.ElementType.Info:
                    result = _InfoText;
                    break;
                default:
                    break;
            }
            // A fixed culture and the 000 format pad the code to at least three digits: 7 becomes
            // 007, 110 stays 110 and 1234 stays 1234.
            CultureInfo culture = CultureInfo.CreateSpecificCulture(_EnUSCultureName);
            string code = _code.ToString(_ThreeDigitFormat, culture);
            result = result.Replace(_ArgTag, code);
            string message = _GetMessageText(_code);
            int index = _indexStart;
            // Placeholders are filled in list order starting at %1. Extra arguments match nothing
            // and are dropped, and missing ones leave their placeholder in the text. An argument
            // that itself contains a later placeholder, such as %2, is replaced again by the next
            // argument.
            foreach (string argument in _Arguments)
            {
                string argString = _ArgTag + index.ToString();
                message = message.Replace(argString, argument);
                ++index;
            }
            result = result + _Space + message;
            return result;
        }
        
        // Returns the correspondig message to the code
        private static string _GetMessageText(int _code)
        {
            string msg;
            switch(_code)
            {
                case 1:
                    msg = "The component %1 that will be installed is already installed in a higher version.";
                    break;
                case 2:
                    msg = "The package %1 that will be installed is already installed in a higher version.";
                    break;
                case 3:
                    msg = "The installed package %1 should reference the component %2.";
                    break;
                case 4:
                    msg = "The package %1 is not up to date. It contains an old version of the component %2. It should be updated.";
                    break;
                case 5:
                    msg = "The component %1 that will be installed is not up to date.";
                    break;
                case 6:
                    msg = "The installed component %1 is not up to date. It should be updated. Hence, the dependence between %2 and %3 could not be checked. There is a risk of inconsistency.";
                    break;
                case 7:
                    msg = "The component %1 that will be installed is not up to date. It should be updated. Hence, the dependence between %2 and %3 could not be checked. There is a risk of inconsistency.";
                    break;
                case 8:
                    msg = "The installed component %1 is not up to date. It should be updated. Hence, the dependence between %2 and %3 could not be checked. There is a risk of inconsistency.";
                    break;
                case 9:
                    msg = "The package %1 is not up to date. It should be updated. Hence, the dependence between %2 and %3 could not be checked. There is a risk of inconsistency.";
                    break;
                case 101:
                    msg = "The component %1 is already installed in a lower version. It will be updated";
                    break;
                case 102:
                    msg = "The component %1 is going to be installed.";
                    break;
                case 103:
                    msg = "The package %1 is already installed in a lower version. It will be updated";
                    break;
                case 104:
                    msg = "The package %1 is going to be installed.";
                    break;
                case 105:
                    msg = "The dependence between %1 and %2 is checked. (Consistency rules application part 1)";
                    break;
                case 106:
                    msg = "The component %1 has been successfully installed.";
                    break;
                case 107:
                    msg = "The component %1 has been successfully updated.";
                    break;
                case 108:
                    msg = "The package %1 has been successfully installed.";
                    break;
                case 109:
                    msg = "The package %1 has been successfully updated.";
                    break;
                case 110:
                    msg = "The dependence between %1 and %2 is checked. (Consistency rules application part 2)";
                    break;
                // Unknown codes get a text with three placeholders, so up to three arguments still
                // appear: code 42 with arguments a and b gives "Default message a b %3".
                default:
                    msg = _DefaultMessage;
                    break;
            }
            return msg;
        }
    }

}
