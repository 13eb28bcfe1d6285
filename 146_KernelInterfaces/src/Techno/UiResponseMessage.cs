using System;
using System.Runtime.Serialization;

namespace KernelInterfaces.Techno
{
    /// <summary>
    /// Base of the responses a business presenter returns to a panel. The message may cross a process
    /// boundary: derived messages add their own data through BuildSerializedSpecificData and read it
    /// back in UnbuildSerializedSpecificData.
    /// </summary>
    [Serializable]
    public abstract class UiResponseMessage : ISerializable
    {
        private readonly string panelId;
        private readonly bool isRequestForMonoProcPanel;

        protected UiResponseMessage(string panelId, bool isRequestForMonoProcPanel)
        {
            this.panelId = panelId;
            this.isRequestForMonoProcPanel = isRequestForMonoProcPanel;
        }

        protected UiResponseMessage(string panelId)
            : this(panelId, false)
        {
        }

        protected UiResponseMessage(SerializationInfo info, StreamingContext context)
        {
            panelId = info.GetString("PanelId");
            isRequestForMonoProcPanel = info.GetBoolean("IsRequestForMonoProcPanel");
            UnbuildSerializedSpecificData(info, context);
        }

        /// <summary>
        /// The panel the response goes back to.
        /// </summary>
        public string PanelId
        {
            get { return panelId; }
        }

        public bool IsRequestForMonoProcPanel
        {
            get { return isRequestForMonoProcPanel; }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("PanelId", panelId);
            info.AddValue("IsRequestForMonoProcPanel", isRequestForMonoProcPanel);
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
