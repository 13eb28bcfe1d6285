using System;
using System.Runtime.Serialization;

namespace KernelInterfaces.Techno
{
    /// <summary>
    /// Base of the requests a panel sends to its business presenter. The message may cross a process
    /// boundary: derived messages add their own data through BuildSerializedSpecificData and read it
    /// back in UnbuildSerializedSpecificData.
    /// </summary>
    [Serializable]
    public abstract class UiRequestMessage : ISerializable
    {
        private readonly string panelId;
        private readonly bool isRequestForMonoProcPanel;

        protected UiRequestMessage(string panelId, bool isRequestForMonoProcPanel)
        {
            this.panelId = panelId;
            this.isRequestForMonoProcPanel = isRequestForMonoProcPanel;
        }

        protected UiRequestMessage(string panelId)
            : this(panelId, false)
        {
        }

        protected UiRequestMessage(SerializationInfo info, StreamingContext context)
        {
            panelId = info.GetString("PanelId");
            isRequestForMonoProcPanel = info.GetBoolean("IsRequestForMonoProcPanel");
            UnbuildSerializedSpecificData(info, context);
        }

        /// <summary>
        /// The panel the request comes from; its response goes back to the same panel.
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
