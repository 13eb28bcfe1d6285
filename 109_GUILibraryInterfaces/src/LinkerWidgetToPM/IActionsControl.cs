/*
 * Contract for a control that lists its event actions by name and takes one handler to subscribe
 * to them.
 */
using System.Collections.Generic;
using GUILibraryInterfaces.Architecture;
using GUILibraryInterfaces.Common;
namespace GUILibraryInterfaces.LinkerWidgetToPM
{
    public interface IActionsControl
    {
        Dictionary<string, ActionProperty> GetEventActionsList();
        void SetActionSubscriber(GUILibraryInterfaces.Architecture.IUIHandler handlerIUIOccured);
        
    }
}
