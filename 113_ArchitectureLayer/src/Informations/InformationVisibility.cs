namespace ArchitectureLayer.Informations
{
    /// <summary>
    /// Information visibility enumeration
    /// </summary>
    public enum InformationVisibility
    {
        /// <summary>
        /// Information is only MSDV visible
        /// </summary>
        Private,

        /// <summary>
        /// Information is public visible
        /// </summary>
        Public
    }
}
