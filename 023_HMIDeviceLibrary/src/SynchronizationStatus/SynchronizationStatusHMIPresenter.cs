/*
 * Routes event messages from the business presenter to the synchronization status panel by their
 * InfoId, converting each value to the type the matching panel method takes.
 */
using System;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace HMIDeviceLibrary.SynchronizationStatus
{
    /// <summary>
    /// Passes the synchronization events of the business presenter (labels, state, right icon path)
    /// to the synchronization status panel.
    /// </summary>
    public class SynchronizationStatusHMIPresenter : HMIPresenter
    {
        private readonly SynchronizationStatusPanel panel;

        public SynchronizationStatusHMIPresenter(string panelId, SynchronizationStatusPanel panel)
            : base(panelId, panel)
        {
            this.panel = panel;
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            // The base class sees every message first; after that, only EventInfo messages are
            // routed.
            base.SetMessagesFromExternal(eventMessages);
            foreach (UiEventMessage eventMessage in eventMessages)
            {
                EventInfo eventInfo = eventMessage as EventInfo;
                if (eventInfo == null)
                {
                    continue;
                }
                // Unknown ids are ignored. A value of the wrong type reaches the panel as null
                // because of the as casts; for example, a label sent as a number arrives as null.
                switch (eventInfo.InfoId)
                {
                    case "OnSynchronizedLabelChanged":
                        panel.OnSynchronizedLabelChanged(eventInfo.Value as string);
                        break;
                    case "OnNonSynchronizedLabelChanged":
                        panel.OnNonSynchronizedLabelChanged(eventInfo.Value as string);
                        break;
                    case "OnSynchronizationChanged":
                        // The synchronization state arrives as an object array, and the panel
                        // reads its layout.
                        panel.OnSynchronizationChanged(eventInfo.Value as object[]);
                        break;
                    case "OnRightAreaBitmapPathChanged":
                        panel.OnRightAreaBitmapPathChanged(eventInfo.Value as string);
                        break;
                }
            }
        }

        /// <summary>
        /// The panel sends no asynchronous request.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
            throw new NotImplementedException();
        }
    }
}
