using System;
using System.Runtime.Serialization;

namespace KernelInterfaces.Techno
{
    /// <summary>
    /// Base of the events a business presenter raises towards its panel. Derived events add their
    /// own data through BuildSerializedSpecificData and read it back in UnbuildSerializedSpecificData.
    /// </summary>
    [Serializable]
    public abstract class UiEventMessage : ISerializable
    {
        private readonly string panelId;

        protected UiEventMessage(string panelId)
        {
            this.panelId = panelId;
        }

        protected UiEventMessage(SerializationInfo info, StreamingContext context)
        {
            panelId = info.GetString("PanelId");
            UnbuildSerializedSpecificData(info, context);
        }

        /// <summary>
        /// The panel the event is meant for; null for events meant for every panel.
        /// </summary>
        public string PanelId
        {
            get { return panelId; }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("PanelId", panelId);
            BuildSerializedSpecificData(info, context);
        }

        protected virtual void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
        }

        protected virtual void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
        }
    }
}
