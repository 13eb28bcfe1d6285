/*
 * Holds a block's diagram position, name and Id, with a copy constructor that builds a separate
 * instance from another one.
 */
namespace AtvLogicDataProject.FunctionBlocks
{
    using System.Drawing;

    public class FBHmiParam
    {
        /// <summary>
        /// Name is left null here, while the other constructors set it to an empty string.
        /// </summary>
        public FBHmiParam(PointF point)
        {
            this.Point = point;
            this.Id = -1;
        }

        /// <summary>
        /// A null source gives the same values as the parameterless constructor. Otherwise the
        /// point, name and Id are copied, with a null or empty name stored as empty.
        /// </summary>
        public FBHmiParam(FBHmiParam fbHmiParamToCopy)
        {
            if (fbHmiParamToCopy != null)
            {
                this.Point = new PointF(fbHmiParamToCopy.Point.X, fbHmiParamToCopy.Point.Y);

                if (string.IsNullOrEmpty(fbHmiParamToCopy.Name))
                {
                    this.Name = string.Empty;
                }
                else
                {
                    this.Name = string.Copy(fbHmiParamToCopy.Name);
                }

                this.Id = fbHmiParamToCopy.Id;
            }
            else
            {
                this.Point = new PointF();
                this.Name = string.Empty;
                this.Id = -1;
            }
        }

        public FBHmiParam()
        {
            this.Point = new PointF(0f, 0f);
            this.Name = string.Empty;
            this.Id = -1;
        }

        public PointF Point { get; set; }

        public string Name { get; set; }

        public int Id { get; set; }
    }
}
