namespace GUIDeviceLibrary.SafetyPopup
{
    /// <summary>
    /// Because error is set to true, any reference fails to compile. Use the type named in the
    /// message instead. Caution still relies on the HMI panel links described below.
    /// </summary>
    [System.Obsolete("Use the DD.FM.Architecture.SafetyParams.eSafetyType type instead of this type", true)]
    public enum eSafetyType
    {
        /// <summary>
        /// Danger
        /// </summary>
        Danger = 0,
        
        /// <summary>
        /// Warning to inform the operator that a procedure will be launch.
        /// </summary>
        Warning = 1,
        
        /// <summary>
        /// With exclamation point etc. In the HMI you have to set the link between the 2 panels.
        /// The exclamation link must be the same as the two other.
        /// </summary>
        Caution = 2,
        
        /// <summary>
        /// Without exclamation point etc.
        /// </summary>
        CautionWithoutExclam = 3
    }
}
