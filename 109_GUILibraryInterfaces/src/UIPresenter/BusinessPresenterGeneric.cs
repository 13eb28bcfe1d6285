/*
 * Generic presenter that keeps each written property in its own dictionary. It also forwards every
 * write as an HMIEventMessage through the synchronous event, with asynchronousCall set to false. A
 * write whose name contains UNREGISTER_CLIENT# removes the matching REGISTER_CLIENT# entry instead
 * of storing anything. Linked data changes are forwarded as NotificationLinkedPropertyChanged
 * events on the ordinary event.
 */
using System;
using System.Collections.Generic;

using ArchitectureLayer.Architecture;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace GUILibraryInterfaces.UIPresenter
{
    public class BusinessPresenterGeneric : BusinessPresenter
    {
        private readonly Dictionary<string, object> functionalProperties = new Dictionary<string, object>();

        #region BusinessPresenter Membres

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            throw new NotImplementedException();
        }

        public override bool InitializePresenter(string panelId)
        {
            this.panelId = panelId;

            return true;
        }

        public override bool ReleasePresenter()
        {
            return true;
        }

        public override void SetPropertyValue(string panelId, string propertyName, object propertyValue)
        {
            // Example: "UNREGISTER_CLIENT#12" is rewritten to "REGISTER_CLIENT#12" and that entry
            // is removed if present; the unregister name itself is never stored.
            if (propertyName.Contains("UNREGISTER_CLIENT#"))
            {
                string regixClientPropertyName = propertyName.Replace("UNREGISTER_CLIENT", "REGISTER_CLIENT");
                if (functionalProperties.ContainsKey(regixClientPropertyName))
                {
                    functionalProperties.Remove(regixClientPropertyName);
                }
            }
            else
            {
                if (!functionalProperties.ContainsKey(propertyName))
                {
                    functionalProperties.Add(propertyName, propertyValue);
                }
                else
                {
                    functionalProperties[propertyName] = propertyValue;
                }
            }

            // Sent for both branches with the name as it was received, so listeners still see
            // UNREGISTER_CLIENT#12 rather than the rewritten key.
            HMIEventMessage hmiMessageEvent = new HMIEventMessage(panelId, propertyName, propertyValue);
            UiEventMessage[] events = { hmiMessageEvent };
            NotifyHMIEventOccured(events, false);
        }

        public override Dictionary<string, object> GetFunctionnalProperties()
        {
            return functionalProperties;
        }

        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            NotificationLinkedPropertyChanged message = new NotificationLinkedPropertyChanged(panelId);
            // objectId is cast directly to the property name, so it must be a string or null.
            message.PropertyName = (string)objectId;
            message.PropertyValue = newValue;
            UiEventMessage[] events = new NotificationLinkedPropertyChanged[1] { message };
            NotifyHMIEventOccured(events);
        }
        #endregion
    }
}
