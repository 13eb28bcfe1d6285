using System;
using System.Collections;
using System.Xml;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using RENLAVO.SysDev.Architecture;

namespace RENLAVO.SysDev.Device
{
    /// <summary>
    /// Default service that gives an element of the device's parameters (arguments[0]: its path, a
    /// group or a configuration) as a table to print (ParameterTable XML): the FDT document
    /// variables that the device maps to its columns, a column per mapped variable, a row per
    /// parameter (each cell the displayed value of the parameter's attribute named by the column)
    /// and a nested table per sub-group or sub-configuration. The device names its columns.
    /// </summary>
    [DefaultServiceAttribute(true)]
    public abstract class GetParameterTableToPrint : SynchronousService
    {
        #region Constants
        private const string SERVICE_ID = "GetParameterTableToPrint";
        #endregion

        #region Types
        /// <summary>
        /// The FDT document variables a column can stand for.
        /// </summary>
        protected enum eFdtDocVariable
        {
            ATType,
            ParamLabel,
            CurrentValue,
            MinValue,
            MaxValue,
            StateID
        }
        #endregion

        #region Fields
        private readonly IDeviceBrick device;

        /// <summary>
        /// The element printed by the current run.
        /// </summary>
        protected IElement m_elementToPrint;
        #endregion

        #region Constructors
        protected GetParameterTableToPrint(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            device = serviceOwner;
        }
        #endregion

        #region Columns
        /// <summary>
        /// The id of the column (the attribute of the printed parameters) that stands for the
        /// variable in the element printed; null when the element has no such column.
        /// </summary>
        protected abstract string GetFdtDocumentVariableMapping(eFdtDocVariable fdtDocVariable);
        #endregion

        #region Service
        protected override object[] DoExecute(params object[] arguments)
        {
            m_elementToPrint = device.ParametersManager.GetElement((string)arguments[0]);

            XmlDocument document = new XmlDocument();
            XmlElement table = document.CreateElement("ParameterTable");
            table.SetAttribute("id", m_elementToPrint.Id);
            table.SetAttribute("label", m_elementToPrint.Id);
            document.AppendChild(table);
            XmlElement variables = document.CreateElement("FdtDocumentVariables");
            XmlElement header = document.CreateElement("TableHeader");
            table.AppendChild(variables);
            table.AppendChild(header);
            foreach (eFdtDocVariable variable in Enum.GetValues(typeof(eFdtDocVariable)))
            {
                string column = GetFdtDocumentVariableMapping(variable);
                if (column != null)
                {
                    XmlElement mapping = document.CreateElement("FdtMapping");
                    mapping.SetAttribute("fdtId", variable.ToString());
                    mapping.SetAttribute("id", column);
                    variables.AppendChild(mapping);
                    XmlElement columnHeader = document.CreateElement("ColumnHeader");
                    columnHeader.SetAttribute("id", column);
                    columnHeader.SetAttribute("label", column);
                    header.AppendChild(columnHeader);
                }
            }
            AppendElement(table, m_elementToPrint, header);
            return new object[] { document.OuterXml };
        }

        /// <summary>
        /// The rows of the element's parameters, then a nested table per sub-group or
        /// sub-configuration.
        /// </summary>
        private static void AppendElement(XmlElement parent, IElement element, XmlElement header)
        {
            IGroup group = element as IGroup;
            IConfiguration configuration = element as IConfiguration;
            foreach (IParameter parameter in group != null ? group.GetParameters() : configuration.GetParameters())
            {
                XmlElement row = parent.OwnerDocument.CreateElement("Parameter");
                row.SetAttribute("id", parameter.Id);
                foreach (XmlElement column in header.ChildNodes)
                {
                    IExtendedAttribute attribute = parameter.GetAttribute(column.GetAttribute("id"));
                    XmlElement cell = parent.OwnerDocument.CreateElement("Attribute");
                    cell.SetAttribute("colId", column.GetAttribute("id"));
                    cell.SetAttribute("value", attribute == null ? string.Empty : attribute.AsDisplayedValue());
                    row.AppendChild(cell);
                }
                parent.AppendChild(row);
            }
            foreach (IElement subElement in group != null ? (IEnumerable)group.GetSubgroups() : configuration.GetSubConfigurations())
            {
                XmlElement nestedTable = parent.OwnerDocument.CreateElement("NestedTable");
                nestedTable.SetAttribute("id", subElement.Id);
                nestedTable.SetAttribute("label", subElement.Id);
                parent.AppendChild(nestedTable);
                AppendElement(nestedTable, subElement, header);
            }
        }
        #endregion
    }
}
