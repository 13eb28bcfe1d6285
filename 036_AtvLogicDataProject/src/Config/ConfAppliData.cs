namespace AtvLogicDataProject.Config
{
    /// <summary>
    /// Config Application :
    /// Data about the applications (metadata stored in the firmware)
    /// </summary>
    public class ConfAppliData
    {
        /// <summary>
        /// Version and Date are held as integers; their encoding is not defined here.
        /// </summary>
        public string Author { get; set; }
        public int Version { get; set; }
        public int Date { get; set; }
        public string Comment { get; set; }
        public int PrePostMaxSize { get; set; }
        public int CurrentAuxDuration { get; set; }
        public int MinAuxDuration { get; set; }
        public int MaxAuxDuration { get; set; }
    }
}
