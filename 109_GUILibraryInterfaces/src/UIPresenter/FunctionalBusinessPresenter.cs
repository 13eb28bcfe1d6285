/*
 * Abstract presenter that keeps property writes in a local dictionary instead of raising events as
 * the base SetPropertyValue does. ApplyProperty and SetPropertyValue insert or overwrite by name
 * and ignore the panel id. UpdatePropertyValue only changes names already stored, and
 * GetPropertiesValues hands out the live dictionary. Unload releases the base state first and then
 * empties the store.
 */
using System.Collections.Generic;

using KernelInterfaces;
using KernelInterfaces.Techno;

namespace GUILibraryInterfaces.UIPresenter
{
    public abstract class FunctionalBusinessPresenter : BusinessPresenter
    {
        /// <summary>
        /// Keyed by property name alone, so the same name written for two different panel ids
        /// shares one entry.
        /// </summary>
        private readonly Dictionary<string, object> functionalProperties = new Dictionary<string, object>();

        #region BusinessPresenter Membres
        public const string KERNEL_PROPERTY = "KERNEL";
        public const string GUI_MANAGER_PROPERTY = "GUI_MANAGER_PROPERTY";
        public const string UI_OWNER_ID_NAME_PROPERTY = "UI_OWNER_ID_NAME_PROPERTY";

        public abstract override UiResponseMessage TreatCurrentRequest(UiRequestMessage request);

        public override void ApplyProperty(string panelId, string propertyName, object propertyValue)
        {
            SetPropertyValue(panelId, propertyName, propertyValue);
        }

        public override void SetPropertyValue(string panelId, string propertyName, object propertyValue)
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

        /// <summary>
        /// Returns null for an unknown name as well as for a name stored with a null value.
        /// </summary>
        public override object GetPropertyValue(string propertyName)
        {
            object objectValue = null;
            if (functionalProperties.ContainsKey(propertyName))
            {
                objectValue = functionalProperties[propertyName];
            }
            return objectValue;
        }

        public override bool IsPropertySupported(string propertyName)
        {
            return false;
        }

        /// <summary>
        /// Never adds a name: for a name not yet stored, nothing changes and false is returned.
        /// </summary>
        public override bool UpdatePropertyValue(string propertyName, object propertyValue)
        {
            bool success = false;

            if (functionalProperties.ContainsKey(propertyName))
            {
                functionalProperties[propertyName] = propertyValue;
                success = true;
            }

            return success;
        }

        public override Dictionary<string, object> GetPropertiesValues()
        {
            return functionalProperties;
        }

        public override void Unload()
        {
            base.Unload();
            functionalProperties.Clear();
        }
        #endregion
    }
}
