namespace GUILibraryInterfaces.Common
{
    /// <summary>
    /// Only two modes exist, so a switch on this type has no third case.
    /// </summary>
    public enum ActionType { Synchronous, Asynchronous };
}
