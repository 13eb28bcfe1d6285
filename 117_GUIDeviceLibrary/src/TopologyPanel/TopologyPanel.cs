namespace GUIDeviceLibrary.TopologyPanel
{
    /// <summary>
    /// Delegate called when changes occur on the hardware topological control
    /// </summary>
    /// <param name="TopologyCanBeApplyed">Indicates whether the "topology" can be sent to the device</param>
    public delegate void TopologyControlAsChangedHandler(bool TopologyCanBeApplyed);

    /// <summary>
    /// Delegate definition used to signalize changes on the defined
    /// Hardware description.
    /// </summary>
    /// <param name="topologyCanBeApplyed">Indicates whether the "topology" can be applied</param>
    public delegate void TopologyDataChangedDelegate(bool topologyCanBeApplyed);
}
