/*
 * Presenter that passes incoming event messages to the identification panel. Messages whose
 * runtime type is exactly EventInfo are handed to the panel's SetInfo as an info id and value, in
 * array order. All other messages and finished async responses are ignored.
 */
using System;
using GUILibraryInterfaces.BaseClassContainer;
using static GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace HMIDeviceLibrary.IdentifyPanel
{
    /// <summary>
    /// Presenter of the identification panel
    /// </summary>
    public class IdentifyHMIPresenter : HMIPresenter
    {
        private readonly IdentifyInformationPanel identifyInformationPanel;

        public IdentifyHMIPresenter(string panelId, IdentifyInformationPanel identifyInformationPanel)
            : base(panelId, identifyInformationPanel)
        {
            // The panel is also kept here with its concrete type so that SetInfo can be called;
            // the base constructor receives the same instance.
            this.identifyInformationPanel = identifyInformationPanel;
        }

        #region HMIPresenter

        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            for (ushort i = 0; i < eventMessages.Length; i++)
            {
                // An exact type comparison, so instances of types derived from EventInfo are
                // skipped.
                if (eventMessages[i].GetType() == typeof(EventInfo))
                {
                    string infoId = ((EventInfo)eventMessages[i]).InfoId;
                    object newValue = ((EventInfo)eventMessages[i]).Value;
                    SetEventInfoIdValue(infoId, newValue);
                }
            }
        }
        #endregion

        #region Event Messages

        private void SetEventInfoIdValue(string infoId, object newValue)
        {
            identifyInformationPanel.SetInfo(infoId, newValue);
        }
        #endregion
    }
}
