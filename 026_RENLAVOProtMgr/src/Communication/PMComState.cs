namespace RENLAVO.ProtMgr.Communication
{
    /// <summary>
    /// Communication state a protocols manager answer may carry as its first byte.
    /// </summary>
    public enum PMComState : byte
    {
        PMComOk = 0
    }
}
