/*
 * Holds a link's name and the list of points it is drawn through.
 */
namespace AtvLogicDataProject.FunctionBlocks
{
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;

    public class FBLinkHmi
    {
        private readonly Collection<PointF> pointsList;

        public FBLinkHmi()
        {
            this.Name = string.Empty;
            this.pointsList = new Collection<PointF>();
        }

        /// <summary>
        /// Keeps the caller's collection itself, so changes made through either reference are seen
        /// by both.
        /// </summary>
        public FBLinkHmi(string name, Collection<PointF> pointsList)
        {
            this.Name = name;
            this.pointsList = pointsList;
        }

        /// <summary>
        /// A null source leaves Name and the points list null.
        /// </summary>
        public FBLinkHmi(FBLinkHmi linkHmi)
        {
            if (linkHmi != null)
            {
                this.Name = linkHmi.Name;
                // Collection<T>(IList<T>) wraps the given list instead of copying it, so this
                // instance shares its points with the source.
                this.pointsList = new Collection<PointF>(linkHmi.PointsList);
            }
        }

        public string Name { get; set; }

        public Collection<PointF> PointsList
        {
            get { return this.pointsList; }
        }
    }
}
