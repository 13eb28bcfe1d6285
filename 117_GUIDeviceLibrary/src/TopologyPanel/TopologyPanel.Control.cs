using GUILibraryInterfaces.DialogBox;

namespace GUIDeviceLibrary.TopologyPanel
{
    /// <summary>
    /// The topology dialog box the topology controls are linked to; each device library's dialog
    /// applies the topology its own way.
    /// </summary>
    public abstract class TopologyPanel : PSDialogBoxGeneric, ITopologyPanel
    {
        public abstract void ApplyTopology(object sender);

        public abstract event TopologyDataChangedDelegate TopologyDataChanged;
    }
}
