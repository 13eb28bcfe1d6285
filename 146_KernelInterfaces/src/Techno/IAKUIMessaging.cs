using System;

namespace KernelInterfaces.Techno
{
    /// <summary>
    /// Events raised by the business side towards the panels.
    /// </summary>
    public delegate void DtmEventOccuredEventHandler(UiEventMessage[] eventMessages);

    /// <summary>
    /// Messages between the panels and their business presenters.
    /// </summary>
    public interface IAKUIMessaging
    {
        IAsyncResult BeginSendMessages(UiRequestMessage[] requests, Delegate callback, object asyncState);

        void CancelSendMessages(IAsyncResult asyncResult);

        UiResponseMessage[] EndSendMessages(IAsyncResult asyncResult);

        event DtmEventOccuredEventHandler DtmSpecificEventOccured;
    }

    /// <summary>
    /// Messages of the panels that run without communication.
    /// </summary>
    public interface INoComUIMessaging
    {
        IAsyncResult BeginSendNoComMessages(UiRequestMessage[] requests);

        UiResponseMessage[] EndSendNoComMessages(IAsyncResult asyncResult);

        void RegisterNoComUICallbackMessaging(INoComUICallBackMessaging noComUICallBackMessaging);

        void UnregisterNoComUICallbackMessaging(INoComUICallBackMessaging noComUICallBackMessaging);
    }

    /// <summary>
    /// Receiver of the events of the panels that run without communication.
    /// </summary>
    public interface INoComUICallBackMessaging
    {
    }
}
