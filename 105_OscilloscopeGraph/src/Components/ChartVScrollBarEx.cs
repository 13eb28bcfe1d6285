/*
 * Supplies the vertical scroll strip for a chart. The base ChartScrollBar gets a VScrollBar from
 * CreateScrollBar. OnLayout places the zoom button at the top edge, when it is shown, and gives
 * the scroll bar the remaining height.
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
    public class ChartVScrollBarEx : ChartScrollBar
    {
        protected override ScrollBar CreateScrollBar()
        {
            return new VScrollBar();
        }

        protected override void  OnLayout()
        {
            if (m_zoomButton.Visible)
            {
                // The shown zoom button keeps its own height and takes the full strip width. The
                // scroll bar starts at the button's bottom edge, so a 300-high strip with a
                // 20-high button gives the bar y = 20 and height 280.
                m_zoomButton.Bounds = new Rectangle(0, 0, this.Width, m_zoomButton.Height);
                this.m_scrollBar.Bounds = new Rectangle(
                    0,
                    m_zoomButton.Bottom,
                    this.Width, this.Height - m_zoomButton.Height);
            }
            else
                this.m_scrollBar.Bounds = this.ClientRectangle;
           
        }

        /// <summary>
        /// Updates respective chart area bounds for the vertical scale.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Obsolete("This method isn't used anymore and might be deleted.")]
        public override void ResetScrollBar()
        {
            if (Visible && ShouldPosition)
            {
                int reqdDimension = Dimension;
                RectangleF cAxisRect = this.ChartAxis.Rect;
                // The strip spans the axis rectangle vertically and sits Dimension pixels wide
                // against the right edge of the chart area. The float axis top and height are
                // truncated to int.
                Rectangle scaleRect = new Rectangle(this.ChartArea.Bounds.Right - this.Dimension, (int)cAxisRect.Top, this.Dimension, (int)cAxisRect.Height);
                SetPosition(scaleRect);
            }
        }
   }
}
