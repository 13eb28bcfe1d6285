/*
 * Orders two AtvLogicCustomFB blocks for non-generic sorting by handing the comparison to the
 * first block's CompareTo along the axis chosen in ComparisonMethod.
 */
using System;
using System.Collections;
using Syncfusion.Windows.Forms.Diagram;

namespace AtvLogicSyncFusionHmi
{
    internal class AtvLogicBlockComparer : IComparer
    {
        public enum ComparisonType
        {
            x=1,
            y=2
        };
        public ComparisonType ComparisonMethod { get; set; }

        public int Compare(object x, object y)
        {
            AtvLogicCustomFB block1;
            // Both arguments must be AtvLogicCustomFB blocks, so null or any other type raises an
            // ArgumentException.
            if (!(x is AtvLogicCustomFB))
            {
                throw (new ArgumentException(Properties.Resources.AtvLogicComparerArgExceptionMessage));
            }
            block1 = x as AtvLogicCustomFB;

            AtvLogicCustomFB block2;
            if ((block2 = y as AtvLogicCustomFB) == null)
            {
                throw (new ArgumentException(Properties.Resources.AtvLogicComparerArgExceptionMessage));
            }
            return (block1.CompareTo(block2, ComparisonMethod));
        }
    }
}
