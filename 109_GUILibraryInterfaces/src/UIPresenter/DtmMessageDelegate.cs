/*
 * Delegate types for passing arrays of UI event messages, with or without an asynchronous flag,
 * and for request-finished callbacks that take untyped arguments.
 */
using KernelInterfaces.Techno;

namespace GUILibraryInterfaces.UIPresenter
{
    public delegate void DtmEventOccuredEventHandler(UiEventMessage[] eventMessages);
    public delegate void DtmEventOccuredSynchroEventHandler(UiEventMessage[] eventMessages, bool asynchronousCall);
    public delegate void CallBackSendRequestFinishedDelegate(object[] args);
}
