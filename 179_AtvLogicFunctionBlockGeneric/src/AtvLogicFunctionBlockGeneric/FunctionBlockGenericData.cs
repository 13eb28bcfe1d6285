namespace AtvLogicFunctionBlockGeneric
{
    using System.Drawing;

    /// <summary>
    /// Base of the function blocks that the ATV Logic editor loads from its function block library: the block's
    /// catalog name, the dialog that configures it, its toolbox picture and its displayed name.
    /// </summary>
    public abstract class FunctionBlockGenericData
    {
        /// <summary>
        /// Gets or sets the catalog name of the block.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the dialog that configures the block (null when the block has none).
        /// </summary>
        public FunctionBlockGenericDialog BlockDialog { get; set; }

        /// <summary>
        /// Get the Function levels and Functions blocks toolbox picture
        /// </summary>
        /// <returns>The Function levels and Functions blocks toolbox picture</returns>
        public abstract Bitmap GetIcon();

        /// <summary>
        ///  Gets the name to be displayed in the function block header (by default its catalog name)
        /// </summary>
        /// <returns>The name to be displayed in the function block header</returns>
        public virtual string TranslatedName()
        {
            return this.Name;
        }
    }
}
