/*
 * Draws a bar gauge, horizontal or vertical. The background can be a vertical gradient. OnPaint
 * then works in a frame rotated for vertical gauges and draws, in order, the border, the track,
 * the part of the track up to the current value, the scale marks with a number under each major
 * mark, and the caption. The value and the limits are the base gauge's minValue, maxValue and
 * value, and UnitCaption maps the base caption onto Caption.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using GUILibraryInterfaces.Common;

namespace GUILibrary.Controls.Monitoring
{
    /// <summary>
    /// A bar gauge: the inner rectangle is filled from the minimum up to the value, between major and
    /// minor scale lines numbered from MinValue to MaxValue, with the caption (unit) beside it.
    /// </summary>
    public class PSLinearGauge : GaugeControl
    {

        public Orientation Orientation { get; set; }
        public Color BorderColor { get; set; }
        public bool BorderVisible { get; set; }
        public bool IsBackColorGradient { get; set; }
        public string Caption { get; set; }
        public Color CaptionColor { get; set; }
        public Font CaptionFont { get; set; }
        public int CaptionGap { get; set; }
        public Color InnerRectFillColor { get; set; }
        public int InnerRectMargin { get; set; }
        public int InnerRectThickness { get; set; }
        public Color InteriorColor { get; set; }
        public bool ScaleLinesVisible { get; set; }
        public int ScaleLinesGap { get; set; }
        public Color MajorScaleLinesColor { get; set; }
        public int MajorScaleLinesLength { get; set; }
        public int MajorScaleLinesNumber { get; set; }
        public int MajorScaleLinesWidth { get; set; }
        public Color MinorScaleLinesColor { get; set; }
        public int MinorScaleLinesLength { get; set; }
        public int MinorScaleLinesNumber { get; set; }
        public int MinorScaleLinesWidth { get; set; }
        public Color NumbersColor { get; set; }
        public Font NumbersFont { get; set; }
        public int NumbersGap { get; set; }

        /// <summary>
        /// The base class reads and writes the unit caption through this property, so it is the
        /// same text as Caption.
        /// </summary>
        protected override string UnitCaption
        {
            get { return Caption; }
            set { Caption = value; }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The size check avoids building a LinearGradientBrush on an empty rectangle, which
            // GDI+ rejects. The gradient runs from a lighter BackColor at the top to BackColor at
            // the bottom.
            if (IsBackColorGradient && Width > 0 && Height > 0)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, ControlPaint.Light(BackColor), BackColor, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }
            else
            {
                base.OnPaintBackground(e);
            }
        }

        /// <summary>
        /// Drawn horizontally; a vertical gauge is the same drawing turned a quarter turn, its scale
        /// growing upwards.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            int length = Width;
            int breadth = Height;
            if (Orientation == Orientation.Vertical)
            {
                // Moving the origin to the bottom left and turning by -90 degrees makes drawing x
                // point up and y point right, so the code below only has to work with length and
                // breadth.
                graphics.TranslateTransform(0, Height);
                graphics.RotateTransform(-90);
                length = Height;
                breadth = Width;
            }
            if (BorderVisible)
            {
                using (Pen borderPen = new Pen(BorderColor))
                {
                    // Subtracting one keeps the right and bottom edges of the one pixel pen inside
                    // the control.
                    graphics.DrawRectangle(borderPen, 0, 0, length - 1, breadth - 1);
                }
            }

            // The track starts InnerRectMargin in from the start and the top and spans the length
            // minus both margins; its width and thickness are each at least 1.
            Rectangle track = new Rectangle(InnerRectMargin, InnerRectMargin, Math.Max(1, length - 2 * InnerRectMargin), Math.Max(1, InnerRectThickness));
            using (SolidBrush trackBrush = new SolidBrush(InnerRectFillColor))
            {
                graphics.FillRectangle(trackBrush, track);
            }
            double range = maxValue - minValue;
            // The fraction of the track to fill, clamped to 0..1; a range of 0 or less fills
            // nothing. Example: min 0, max 200 and value 50 on a 100 pixel track give 0.25, so 25
            // pixels.
            double ratio = range > 0 ? Math.Max(0, Math.Min(1, (value - minValue) / range)) : 0;
            using (SolidBrush valueBrush = new SolidBrush(InteriorColor))
            {
                graphics.FillRectangle(valueBrush, track.X, track.Y, (float)(track.Width * ratio), track.Height);
            }

            int scaleTop = track.Bottom + ScaleLinesGap;
            // There are at least two major marks, so the first and last sit at the track ends and
            // the step never divides by zero. Example: width 100 with 5 marks gives a step of 25.
            int majorCount = Math.Max(2, MajorScaleLinesNumber);
            float step = (float)track.Width / (majorCount - 1);
            Font numbersFont = NumbersFont ?? Font;
            using (Pen majorPen = new Pen(MajorScaleLinesColor, MajorScaleLinesWidth))
            using (Pen minorPen = new Pen(MinorScaleLinesColor, MinorScaleLinesWidth))
            using (SolidBrush numbersBrush = new SolidBrush(NumbersColor))
            {
                for (int major = 0; major < majorCount; major++)
                {
                    float x = track.X + major * step;
                    if (ScaleLinesVisible)
                    {
                        graphics.DrawLine(majorPen, x, scaleTop, x, scaleTop + MajorScaleLinesLength);
                        // Minor marks split each interval into MinorScaleLinesNumber+1 parts and
                        // are left out after the last major mark; 4 minors on a step of 25 fall
                        // every 5 pixels.
                        for (int minor = 1; major < majorCount - 1 && minor <= MinorScaleLinesNumber; minor++)
                        {
                            float minorX = x + minor * step / (MinorScaleLinesNumber + 1);
                            graphics.DrawLine(minorPen, minorX, scaleTop, minorX, scaleTop + MinorScaleLinesLength);
                        }
                    }
                    // Numbers are drawn whether or not the scale lines are visible. Each is the
                    // value at its mark, such as 0, 50, 100, 150, 200 for 0..200 with 5 marks,
                    // written with at most four significant digits in the current culture.
                    string number = (minValue + major * range / (majorCount - 1)).ToString("G4", CultureInfo.CurrentCulture);
                    SizeF numberSize = graphics.MeasureString(number, numbersFont);
                    // Each number is centred under its mark, below the major mark length plus half
                    // of NumbersGap.
                    graphics.DrawString(number, numbersFont, numbersBrush, x - numberSize.Width / 2, scaleTop + MajorScaleLinesLength + NumbersGap / 2f);
                }
            }

            if (!string.IsNullOrEmpty(Caption))
            {
                Font captionFont = CaptionFont ?? Font;
                using (SolidBrush captionBrush = new SolidBrush(CaptionColor))
                {
                    SizeF captionSize = graphics.MeasureString(Caption, captionFont);
                    // Right aligned to the track end and set CaptionGap above the track, but never
                    // above the top edge.
                    graphics.DrawString(Caption, captionFont, captionBrush, length - InnerRectMargin - captionSize.Width, Math.Max(0, track.Y - CaptionGap - captionSize.Height));
                }
            }
        }
    }
}
