/*
 * Contract for a presenter that answers UI requests, is set up and released by panel id, takes
 * event messages, raises them as events and applies properties per panel. It combines linker
 * ownership with the widget presenter's property access. Its kernel is given through SetKernel.
 */
using System.Collections.Generic;
using GUILibraryInterfaces.Architecture;
using KernelInterfaces.Techno;
using Linker;
using ArchitectureLayer.Architecture;
namespace GUILibraryInterfaces.UIPresenter
{
    public interface IBusinessPresenter:ILinkerOwner, IWidgetPresenter
    {
        UiResponseMessage TreatCurrentRequest(UiRequestMessage request);

        bool InitializePresenter(string panelId);
        bool ReleasePresenter();
        bool NotifyHMIEventOccured(params UiEventMessage[] eventMessages);
        bool NotifyHMIEventOccured(UiEventMessage[] eventMessages, bool asynchronousCall);
        event DtmEventOccuredEventHandler BusinessEventOccured;
        event DtmEventOccuredSynchroEventHandler SynchroBusinessEventOccured;
        void ApplyProperty(string panelId, string propertyName, object propertyValue);
        void SetKernel(IKernel kernel);
        Dictionary<string ,object> GetFunctionnalProperties();

    }
        
}
