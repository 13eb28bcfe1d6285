namespace GUIDeviceLibrary.SafetyPopup
{
    /// <summary>
    /// Because error is set to true, any reference fails to compile. Use the type named in the
    /// message instead.
    /// </summary>
    [System.Obsolete("Use the DD.FM.Architecture.SafetyParams.ePopupButtonType type instead of this type", true)]
    public enum ePopupButtonType
    {
        /// <summary>
        /// OK button + Cancel button
        /// </summary>
        Ok_Cancel = 0,

        /// <summary>
        /// ALT+F + Cancel button
        /// </summary>
        AltF_Cancel = 1,

        /// <summary>
        /// Ok button
        /// </summary>
        Ok = 2
    }
}
