/*
 * Contract for reading a presenter's attribute properties and values by name; unlike the getter,
 * the setter also takes a panel id.
 */
using System;
using System.Collections.Generic;
using GUILibraryInterfaces.LinkerWidgetToPM;
using GUILibraryInterfaces.Architecture;
using GUILibraryInterfaces.Common;
namespace GUILibraryInterfaces.UIPresenter
{
    public interface IWidgetPresenter
    {
        Dictionary<string, PropertyModel> GetAttributesPropertiesList();
        void SetPropertyValue( string panelId, string propertyName, Object propertyValue);
        object GetPropertyValue(string propertyName);


    }
}
