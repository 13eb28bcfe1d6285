using System;
using System.ComponentModel;

namespace GUILibraryInterfaces.Common
{
    /// <summary>
    /// Action bound to a widget event: how it is run and the id of the synchronous service it calls.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ActionProperty
    {
        public ActionProperty()
        {
            SynchronousServiceId = "";
        }

        public ActionType ActionType { get; set; }

        public string SynchronousServiceId { get; set; }
    }
}
