/*
 * Holds the string keys shared across the help manager: port ids used by the brick's port
 * attributes, attribute names read from the help parameter model, element and attribute names of
 * the help menu XML, MIME types and the "::" splitter for display ids. The navigation type values
 * 0 to 3 are what HelpAttributes.NavigationType holds, with 0 as the default when no help context
 * is found.
 */
using System;

namespace CommonDomain.HelpManager.Common
{
    public class Constants
    {
        public const string _GUIMANAGER_PORT_ID = "GUIManagerPort";
        /// <summary>
        /// Port id named by the brick's consumed parameters-manager port attribute.
        /// </summary>
        public const string _PARAMETER_MANAGER_PORT_ID = "HelpBrickPm";
        public const string _HELP_MANAGER_PORT_ID = "HelpManagerPort";

        public const string _EXCEPTION_OWNER = "owner";
        public const string _EXCEPTION_PARAMETERPORT = "IParameterPort";

        public const string _HELPFILE_ATTRIBUTE_ID = "HelpFile";
        /// <summary>
        /// Attribute read from each help model parameter as the help context text.
        /// </summary>
        public const string _HELPCONTEXT_ATTRIBUTE_ID = "HelpContext";
        /// <summary>
        /// Attribute whose text is converted to an unsigned integer navigation type.
        /// </summary>
        public const string _NAVIGATION_TYPE_ATTRIBUTE_ID = "NavigationType";

        public const string _HELP_IDENTIFIER = "Help::HelpIdentifier";
        public const string _HELP_FULLINFORMATION_ID = "HelpContext::HelpTopic::";
        /// <summary>
        /// Model id fetched from the parameters manager after loading the help buffer.
        /// </summary>
        public const string _HELPMODEL_ID = "Help";

        /// <summary>
        /// Default navigation type that GetHelpContext reports when no entry exists.
        /// </summary>
        public const uint _NAVIGATION_TYPE_TOPICID = 0;
        public const uint _NAVIGATION_TYPE_TOPIC = 1;
        public const uint _NAVIGATION_TYPE_NAMEDDEST = 2;
        public const uint _NAVIGATION_TYPE_PAGENO = 3;
        public const string _MIME_TYPE = "application/octetstream";
        public const string _MIME_TYPE_REGISTRYKEY = "Content Type";

        public const string _ACROBAT_EXE = "AcroRd32.exe";
        public const string _HHID = "HHID";

        public const string _FILE_TYPE_PDF = "application/pdf";
        /// <summary>
        /// Only entries with this MIME type are checked through the help file service.
        /// </summary>
        public const string _FILE_TYPE_CHM = "application/chm";

        /// <summary>
        /// Element name searched for devices in the menu XML; a Device nested directly under the
        /// first one becomes a sub-device.
        /// </summary>
        public const string _MENU_ELEMENT_DEVICE = "Device";
        public const string _MENU_ELEMENT_ID = "ID";
        public const string _MENU_ELEMENT_DISPLAYNAME = "DisplayName";
        public const string _MENU_ELEMENT_MIMETYPE = "MimeType";
        public const string _MENU_ELEMENT_PATH = "Path";
        public const string _MENU_ELEMENT_LANGUAGECODE = "LanguageCode";

        public const string _MENU_ELEMENT_LOCALIZEDINFO = "LocalizedInfo";

        /// <summary>
        /// Separates the parts of a display id, e.g. "Dev1::Ctl::Lang" has three parts.
        /// </summary>
        public const string _HHID_SPLITTER = "::";
        public const Char _HHID_DELIMITER = ';';

        public const string DDE_SERVICE_ID = "Acroview";
        public const string DDE_TOPIC_ID = "Control";

        /// <summary>
        /// Composite format strings: {0} and {1} are filled by String.Format.
        /// </summary>
        public const string CMD_DOC_OPEN = "[DocOpen(\"{0}\")]";
        public const string CMD_GOTO_NAMEDDEST = "[DocGoToNameDest(\"{0}\",\"{1}\")]";
        public const string CMD_GOTO_PAGENO = "[DocGoTo(\"{0}\",\"{1}\")]";

        public const string EXTRA_DATA_PM_MODEL = "ExtraDataPM";
        public const string GRID_COLUMN_ATTRIBUTE_MAPPING_CONFIG = "GridColumnAttributeMapping";
        public const string MAPPED_HELP_CONTEXT_COLUMN = "MappedHelpContext";
        public const string MAPPED_CODE_COLUMN = "MappedCode";

        public enum WindowsMessages
        {
            WM_KEYDOWN = 0x100,
        };
    }
}
