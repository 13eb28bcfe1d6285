/*
 * Contract for a control that lists its attribute properties by name, reads and writes property
 * values by name as plain objects, and takes a handler for changes.
 */
using System;
using System.Collections.Generic;
using GUILibraryInterfaces.Architecture;
using GUILibraryInterfaces.Common;

namespace GUILibraryInterfaces.LinkerWidgetToPM
{
    public interface IWidgetControl
    {
             Dictionary<string, PropertyModel> GetAttributesPropertiesList();
        
            void SetPropertiesSubscriber(GUILibraryInterfaces.Architecture.IUIHandler handlerIUIChanged);
        
            void SetPropertyValue(string propertyName, Object propertyValue);
        
            Object GetPropertyValue(string propertyName);

       
    }     
}
