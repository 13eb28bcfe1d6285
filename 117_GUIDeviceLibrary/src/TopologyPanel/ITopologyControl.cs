/*
 * Contract for a topology control: callers set its edition mode, link or unlink it to a
 * TopologyPanel, reinitialize it, and listen to topologyAsChangedHandler, which reports whether
 * the topology can be applied.
 */
namespace GUIDeviceLibrary.TopologyPanel
{
    /// <summary>
    /// Interface to fully manage the "topology control"
    /// </summary>
    public interface ITopologyControl
    {
        #region Methods and Events definitions
        void SetTopologyMode(TopologyControl.TopologyEditionMode edtionMode);
        void LinkTopologyInterface(bool link, TopologyPanel topologyPanel);
        void ReInitialize();
        event TopologyControlAsChangedHandler topologyAsChangedHandler; 
        #endregion

        #region properties
        /// <summary>
        /// Shown under the ToplogySettings category, and the designer serializes the collection's
        /// content instead of the property reference.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("ToplogySettings")]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        TopologyControl.DeviceSettingsCollection DeviceSettingsCollection
        {
            get;
            set;
        }
        #endregion
    }
}
