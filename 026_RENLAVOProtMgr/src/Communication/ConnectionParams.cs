namespace RENLAVO.ProtMgr.Communication
{
    /// <summary>
    /// Key of an opened connection of a physical protocol: two connect requests with equal
    /// parameters share the same connection.
    /// </summary>
    public abstract class ConnectionParams
    {
    }
}
