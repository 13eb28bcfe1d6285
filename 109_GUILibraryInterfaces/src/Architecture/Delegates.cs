namespace GUILibraryInterfaces.Architecture
{
    /// <summary>
    /// Determines Handler for ActionEvents
    /// </summary>
    /// <param name="topicId"></param>
    public delegate void ActionEventHandler (string topicId );

}
