namespace DD.CCG.GDI
{
    /// <summary>
    /// Windows messages the forms filter in ProcessCmdKey.
    /// </summary>
    public static class NativeWindowUtility
    {
        public const int WM_KEYDOWN = 0x0100;
        public const int WM_SYSKEYDOWN = 0x0104;
    }
}
