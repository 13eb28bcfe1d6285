/*
 * Supplies the horizontal scroll strip for a chart. The base ChartScrollBar gets an HScrollBar
 * from CreateScrollBar. OnLayout places the zoom button at the left edge, when it is shown, and
 * gives the scroll bar the remaining width.
 */
namespace Oscilloscope.Graph.Components
{
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System;
    using Syncfusion.Windows.Forms.Chart.Scrolling;
    using Syncfusion.Windows.Forms.Chart;

    [ToolboxItem(false)]
    public sealed class ChartHScrollBarEx : ChartScrollBar
    {
        protected override ScrollBar CreateScrollBar()
        {
            return new HScrollBar();
        }

        protected override void OnLayout()
        {
            if (m_zoomButton.Visible)
            {
                // The shown zoom button keeps its own width and takes the full strip height. The
                // scroll bar starts at the button's right edge, so a 200-wide strip with a 20-wide
                // button gives the bar x = 20 and width 180.
                m_zoomButton.Bounds = new Rectangle(0, 0, m_zoomButton.Width, this.Height);
                this.m_scrollBar.Bounds = new Rectangle(
                    m_zoomButton.Right,
                    0,
                    this.Width - m_zoomButton.Width, this.Height);
            }
            else
                this.m_scrollBar.Bounds = this.ClientRectangle;
        }

        /// <summary>
        /// Updates respective chart area bounds for the horizontal scale.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Obsolete("This method isn't used anymore and might be deleted.")]
        public override void ResetScrollBar()
        {
            if (Visible && ShouldPosition)
            {
                int reqdDimension = Dimension;
                RectangleF cAxisRect = this.ChartAxis.Rect;
                // The strip spans the axis rectangle horizontally and sits Dimension pixels high
                // against the bottom of the chart area. The float axis X and width are truncated
                // to int.
                Rectangle scaleRect = new Rectangle((int)cAxisRect.X, this.ChartArea.Bounds.Bottom - this.Dimension, (int)cAxisRect.Width, this.Dimension);
                SetPosition(scaleRect);
            }
        }
    }
}
