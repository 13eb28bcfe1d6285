using System;
using System.ComponentModel;

namespace GUILibraryInterfaces.Common
{
    /// <summary>
    /// Binding of a screen property (PS property) of a widget to a model attribute: the attribute
    /// path, its type and the operation applied to the value on its way to the widget.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PropertyModel
    {
        /// <summary>
        /// Operations the designer files choose from. None is the default; NOT and Clear invert a
        /// boolean value before it is applied.
        /// </summary>
        public enum OperationValue
        {
            None,
            NONE,
            ovNone,
            NoOperation,
            NO_OPERATION,
            NotInitialized,
            Undefined,
            UNDEFINED,
            Default,
            Ignored,
            NOTUSED,
            NOT_USED,
            Empty,
            Equal,
            EQUAL,
            Egal,
            Equals,
            NOT_EQUAL,
            NOT,
            Clear,
            Set,
            SET_VALUE,
            SetSimpleValue,
            Read,
            READ,
            GETSET,
            NoGetSet,
            Initialize,
            Assignation,
            Attribute,
            AttrToWidget,
            Copy,
            DIRECT,
            CLASSIC_UPDATE,
            DetectChange,
            Modify_value,
            New_Equal_Delta,
            REALIZED,
            TEXT,
            VALUE,
            VALUE_REPLACEMENT
        }

        /// <summary>
        /// Indexes of the PS properties every panel container publishes.
        /// </summary>
        public enum PSEnumAttributes
        {
            PSWidgetIdentifierAttributes,
            PSBackColorAttributes,
            PSVisibleAttributes
        }

        private readonly int index;

        public PropertyModel(int index)
        {
            this.index = index;
            AttributeName = "";
            AttributeType = "";
        }

        /// <summary>
        /// Position of the property in its widget's list.
        /// </summary>
        [Browsable(false)]
        public int Index
        {
            get { return index; }
        }

        /// <summary>
        /// Full path of the linked attribute; empty when the property is not linked.
        /// </summary>
        public string AttributeName { get; set; }

        public string AttributeType { get; set; }

        public OperationValue Operation { get; set; }
    }
}
