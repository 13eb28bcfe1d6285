namespace GUILibraryInterfaces.Common
{
    /// <summary>
    /// How a widget action runs; SYNCHRONOUS_SERVICE is the designers' name for Synchronous.
    /// </summary>
    public enum ActionType { Synchronous, Asynchronous, None, DirectServiceCall, SYNCHRONOUS_SERVICE = Synchronous };
}
