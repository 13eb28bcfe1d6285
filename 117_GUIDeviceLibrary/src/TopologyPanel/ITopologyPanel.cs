/*
 * Contract for a panel that applies a topology and reports changes.
 */
namespace GUIDeviceLibrary.TopologyPanel
{
    public interface ITopologyPanel
    {
        void ApplyTopology(object sender);
        event TopologyDataChangedDelegate TopologyDataChanged;
    }
}
