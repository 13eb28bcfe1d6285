using System.Drawing;

namespace AtvLogicMain.Hmi
{
    /// <summary>
    /// Structure to save location and max port of function block
    /// </summary>
    public struct FBMinimalInfos
    {
        /// <summary>
        /// Function block point position
        /// </summary>
        public PointF PinPoint;

        /// <summary>
        /// Function block max ports (input and output)
        /// </summary>
        public int MaxInputOutputs;
    }
}
