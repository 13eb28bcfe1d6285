/*
 * Contract for a presenter that is initialized from widget property values, sets its properties
 * and info by id, takes event messages from outside and shows help.
 */
using System;
using System.Collections.Generic;
using GUILibraryInterfaces.Architecture;
using GUILibraryInterfaces.LinkerWidgetToPM;
using KernelInterfaces.Techno;


namespace GUILibraryInterfaces.UIPresenter
{
    #region Interface

    public delegate IAsyncResult ISendUIRequestHandler(object sender, UiRequestMessage[] requests, Delegate callback);
    /// <summary>
    /// The wait handler takes an IAsyncResult, the same type the send handler returns, and gives
    /// back an array of response messages.
    /// </summary>
    public delegate UiResponseMessage[] IWaitUIResponseHandler(object sender, IAsyncResult asyncResult);
    public interface IHMIPresenter
    {
        IHelpManager HelpManager { get; set; }
        bool Initialize(Dictionary<WidgetProperty, string> psPropertiesList);
        bool Release();
        bool SetPSProperty(string propertyName, object propertyValue);
        void SetMessagesFromExternal(UiEventMessage[] eventMessages);

        event ISendUIRequestHandler sendUIRequestHandler;
        event IWaitUIResponseHandler waitUIResponseHandler;

        void SetInfo(string infoId, object value);
        void ShowHelp(string context);
        string ExtractDisplayHelpParams(string TagValue);
    }

    #endregion
}
