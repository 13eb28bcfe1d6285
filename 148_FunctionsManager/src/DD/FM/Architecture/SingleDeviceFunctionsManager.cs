namespace DD.FM.Architecture
{
    /// <summary>
    /// Ids of the dialog boxes that the functions manager opens for a single device.
    /// </summary>
    public static class SingleDeviceFunctionsManager
    {
        public const string SET_TOPOLOGY_BOOKORCOMPACT = "SetTopoBookOrCompact";
    }
}
