/*
 * Holds what is known about each loadable monitoring widget: its configuration Id, label, resolved
 * type and the attribute mappings read from its configuration group.
 */
using System;
using System.Collections.Generic;

namespace DeviceView.TabsPanel.MonitoringPanel.SubPanels
{
    /// <summary>
    /// When IsProperty is true, Attribute holds a hidden element name and Property holds the
    /// attribute's value; otherwise only Attribute is filled.
    /// </summary>
    public class WidgetMapping
    {
        public string PropertyName
        {
            get;
            set;
        }

        public bool IsProperty
        {
            get;
            set;
        }

        public string Attribute
        {
            get;
            set;
        }

        public string Property
        {
            get;
            set;
        }
    }

    public class WidgetDescription
    {
        public WidgetDescription()
        {
            // MappingList starts empty so mappings can be added straight away.
            this.MappingList = new List<WidgetMapping>();
        }
        public string Id
        {
            get;
            set;
        }

        public string Label
        {
            get;
            set;
        }

        public Type WidgetType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the mappings between parameter value identifiers and the widget
        /// property name
        /// </summary>
        public IList<WidgetMapping> MappingList
        {
            get;
            set;
        }
    }
}
