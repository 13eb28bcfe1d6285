/*
 * Gathers shared constants: separators for element paths and element names, three-letter codes
 * tagging each kind of element, small integers for index and size arithmetic, a default culture
 * name, and the format strings and names used in debug error messages.
 */
namespace ParametersManager
{
    public static class ConstantValues
    {
        public const int DictionaryEmptyCount = 0;

        public const string ParametersManagerElementNameSeparator = "_";

        /// <summary>
        /// The node separator and the type separator are different characters, so splitting on one
        /// never cuts at the other.
        /// </summary>
        public const string ElementPathNodeSeparator = "|";
        public const string ElementPathTypeSeparator = "#";

        public const string ElementTypeDevice = "DEV";
        public const string ElementTypeDomain = "DMN";
        public const string ElementTypeParametersManager = "PMM";

        public const string ElementTypeAttribute = "ATB";
        public const string ElementTypeConfiguration = "CFG";
        public const string ElementTypeGroup = "GRP";
        public const string ElementTypeModel = "MDL";
        public const string ElementTypeParameter = "PRM";
        public const string ElementTypeProperty = "PPT";
        public const string ElementTypeDataType = "TYP";

        public const int IntegerZeroValue = 0;

        public const int IntegerTwoValue = 2;

        public const int StringStartIndex = 0;

        public const int StringCharacterSize = 1;

        public const int IntegerHexadecimalBaseValue = 16;

        public const string DefaultCultureName = "en-US";

        public const int ListFirstIndex = 0;

        public const int ListEmptyCount = 0;

        public const int ArrayFirstIndex = 0;

        public const int StringIndexUnit = 1;

        /// <summary>
        /// Hexadecimal text uses two characters per byte; for example, the byte 255 is written FF.
        /// </summary>
        public const int HexadecimalCharSize = 2;

        /// <summary>
        /// Composite format strings with three slots; {2} receives the offending parameter name or
        /// value, after the two leading fields.
        /// </summary>
        public const string _DebugErrorMsgBadMethodParameter = "{0}-{1} : bad method parameter \"{2}\" value.";

        public const string _DebugErrorMsgInvalidFormat = "{0}-{1} : value \"{2}\" has an invalid format for a list.";

        public const string _FunctionNameListTemplateAttribute = "ListTemplateAttribute";

        public const string _FunctionNameChangeValueFromString = "ChangeValueFromString";

        public const string _FunctionNameFrom = "From";

        public const string _ParameterNameValue = "value";

        public const string _ParameterNameType = "type";

        public const string _ParameterMyId = "myId";

        public const string ValueAttributeName = "Value";

        public const string PUBLIC_LINK_PATH_ATT = "publicLinkPath";
    }
}
