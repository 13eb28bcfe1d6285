using System;
using System.ComponentModel;

namespace GUILibraryInterfaces.Common
{
    /// <summary>
    /// Identifier of the panel a ReferencedPanelContainer shows.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PSReferencedPanel
    {
        public string identifierPanel;
    }
}
