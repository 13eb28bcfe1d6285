// Stand-in for Syncfusion.Drawing.BrushInfo (part of an outside control library that no package registry
// serves): a solid colour or a linear gradient over several colours, which the controls paint with.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Syncfusion.Drawing
{
    public enum GradientStyle
    {
        None,
        Horizontal,
        Vertical,
        ForwardDiagonal,
        BackwardDiagonal,
    }

    public class BrushInfo
    {
        private readonly Color[] colors;

        public BrushInfo()
            : this(Color.Empty)
        {
        }

        public BrushInfo(Color color)
        {
            Style = GradientStyle.None;
            colors = new Color[] { color };
        }

        public BrushInfo(GradientStyle style, Color color1, Color color2)
            : this(style, new Color[] { color1, color2 })
        {
        }

        public BrushInfo(GradientStyle style, Color[] colors)
        {
            Style = style;
            this.colors = (colors == null || colors.Length == 0) ? new Color[] { Color.Empty } : colors;
        }

        public GradientStyle Style { get; private set; }

        public Color BackColor
        {
            get { return colors[0]; }
        }

        public Color ForeColor
        {
            get { return colors[colors.Length - 1]; }
        }

        public Color[] GradientColors
        {
            get { return (Color[])colors.Clone(); }
        }

        /// <summary>A brush that paints this solid colour or gradient over the given rectangle.</summary>
        public Brush CreateBrush(Rectangle bounds)
        {
            if (Style == GradientStyle.None || colors.Length < 2 || bounds.Width <= 0 || bounds.Height <= 0)
            {
                return new SolidBrush(colors[0]);
            }
            float angle = Style == GradientStyle.Horizontal ? 0f : Style == GradientStyle.Vertical ? 90f : Style == GradientStyle.ForwardDiagonal ? 45f : 135f;
            LinearGradientBrush brush = new LinearGradientBrush(bounds, colors[0], colors[colors.Length - 1], angle);
            if (colors.Length > 2)
            {
                ColorBlend blend = new ColorBlend(colors.Length);
                for (int i = 0; i < colors.Length; i++)
                {
                    blend.Colors[i] = colors[i];
                    blend.Positions[i] = (float)i / (colors.Length - 1);
                }
                brush.InterpolationColors = blend;
            }
            return brush;
        }

        /// <summary>Fills the rectangle; an empty colour paints nothing.</summary>
        public void Fill(Graphics graphics, Rectangle bounds)
        {
            if (colors.Length == 1 && (colors[0].IsEmpty || colors[0].A == 0))
            {
                return;
            }
            using (Brush brush = CreateBrush(bounds))
            {
                graphics.FillRectangle(brush, bounds);
            }
        }
    }
}
