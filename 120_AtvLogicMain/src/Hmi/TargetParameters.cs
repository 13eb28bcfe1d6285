namespace AtvLogicMain.Hmi
{
    using System.Collections.ObjectModel;
    using System.Drawing;

    /// <summary>
    /// Define the drive target parameters
    /// </summary>
    public struct TargetParameters
    {
        /// <summary>
        /// Gets or sets the nomber of output
        /// </summary>
        public int NBOutputs { get; set; }

        /// <summary>
        /// Gets or sets the nomber of inputs
        /// </summary>
        public int NBInputs { get; set; }

        /// <summary>
        /// Gets or sets the nomber of analog inputs
        /// </summary>
        public int NBAnalogInputs { get; set; }

        /// <summary>
        /// Gets or sets the nomber of discrete inputs
        /// </summary>
        public int NBDiscreteInputs { get; set; }

        /// <summary>
        /// Gets or sets the nomber of analog outputs
        /// </summary>
        public int NBAnalogOutputs { get; set; }

        /// <summary>
        /// Gets or sets the nomber of discrete outputs
        /// </summary>
        public int NBDiscreteOutputs { get; set; }

        /// <summary>
        /// Gets or sets the list of target size for all the workspace
        /// </summary>
        public Collection<SizeF> TargetSize { get; set; }
    }
}
