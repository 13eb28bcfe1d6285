/*
 * Draws a value as a row of seven-segment cells. The text comes from Value or from the linked
 * attribute through ApplyPropertyValue. OnPaint strips points and commas, right aligns the rest
 * over the digit cells and looks up each character's segment mask in the two parallel tables.
 * DrawDigit then strokes all seven segments of each cell, lit or unlit, and the unit caption is
 * written in the bottom zone. Layout is taken from the zone and segment properties on every paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GUILibrary.Controls.Monitoring.DigitalDisplay.Strategy;
using GUILibraryInterfaces.Common;

namespace GUILibrary.Controls.Monitoring.DigitalDisplay.Strategy
{
    /// <summary>
    /// Day draws the segments in their colour on the back colour; Night lightens the lit segments.
    /// </summary>
    public enum DrawDigitMode
    {
        Day,
        Night
    }
}

namespace GUILibrary.Controls.Monitoring
{
    /// <summary>
    /// A seven-segment display of NbDigit characters (digits, hexadecimal letters, minus, point),
    /// right aligned, between a top and a bottom zone; the unit caption sits in the bottom zone.
    /// Unlit segments are drawn with SegmentInactiveAlpha.
    /// </summary>
    public class PSDigitalDisplay : MonitoringControl
    {
        // Segments a, b, c, d, e, f, g as bits 0 to 6.
        private const string _CHARACTERS = "0123456789ABCDEFabcdef- ";
        private static readonly byte[] _SEGMENTS = { 0x3F, 0x06, 0x5B, 0x4F, 0x66, 0x6D, 0x7D, 0x07, 0x7F, 0x6F, 0x77, 0x7C, 0x39, 0x5E, 0x79, 0x71, 0x77, 0x7C, 0x58, 0x5E, 0x79, 0x71, 0x40, 0x00 };
        /// <summary>
        /// Never null, because the Value setter replaces null with an empty string; OnPaint relies
        /// on this.
        /// </summary>
        private string value = "";

        /// <summary>
        /// The zone sizes keep 0 unless they are set, so by default the digits fill the whole
        /// control.
        /// </summary>
        public PSDigitalDisplay()
            : base(_PSVALUE_PROPERTY_NAME, _PSUNITCAPTION_PROPERTY_NAME)
        {
            NbDigit = 6;
            SegmentColor = Color.Red;
            SegmentThickness = 8;
            SegmentSpaceWidth = 2;
            SegmentInactiveAlpha = 30;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PropertyModel PSValue
        {
            get { return propertiesList[_PSVALUE_PROPERTY_NAME]; }
            set { propertiesList[_PSVALUE_PROPERTY_NAME] = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PropertyModel PSUnitCaption
        {
            get { return propertiesList[_PSUNITCAPTION_PROPERTY_NAME]; }
            set { propertiesList[_PSUNITCAPTION_PROPERTY_NAME] = value; }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value ?? ""; Invalidate(); }
        }

        public string CaptionUnit { get; set; }
        public byte NbDigit { get; set; }
        public Color SegmentColor { get; set; }
        public DrawDigitMode SegmentDrawMode { get; set; }
        public int SegmentInactiveAlpha { get; set; }
        public int SegmentSpaceWidth { get; set; }
        public int SegmentThickness { get; set; }
        public int TopZoneHeight { get; set; }
        public int BottomZoneHeight { get; set; }
        public int InterZoneWidth { get; set; }

        public override object GetPropertyValue(string propertyName)
        {
            // The linked value is returned as its current text, and any name other than the two
            // linked ones gives null.
            return propertyName == _PSVALUE_PROPERTY_NAME ? value : propertyName == _PSUNITCAPTION_PROPERTY_NAME ? CaptionUnit : null;
        }

        protected override void ApplyPropertyValue(string propertyName, object propertyValue)
        {
            if (propertyName == _PSVALUE_PROPERTY_NAME)
            {
                // Converted with the current culture, so a number's decimal separator follows it;
                // OnPaint drops both points and commas anyway.
                value = Convert.ToString(propertyValue, System.Globalization.CultureInfo.CurrentCulture);
            }
            else
            {
                CaptionUnit = propertyValue.ToString();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // At least one cell, so NbDigit 0 still draws one blank digit and the width division
            // below never divides by zero.
            int digits = Math.Max(1, (int)NbDigit);
            // The digit area is the control less InterZoneWidth on each side and the top and
            // bottom zones. Example: 200 by 80 with InterZoneWidth 10, top 10 and bottom 20 gives
            // 180 by 50.
            RectangleF zone = new RectangleF(InterZoneWidth, TopZoneHeight, Width - 2 * InterZoneWidth, Height - TopZoneHeight - BottomZoneHeight);
            // When the zones leave no room, nothing is drawn, not even the caption.
            if (zone.Width <= 0 || zone.Height <= 0)
            {
                return;
            }
            // Example: 180 pixels wide over 6 digits gives 30 per cell.
            float digitWidth = zone.Width / digits;
            Color litColor = SegmentDrawMode == DrawDigitMode.Night ? ControlPaint.Light(SegmentColor) : SegmentColor;
            // SegmentInactiveAlpha is a percentage turned into an alpha and clamped after scaling:
            // 30 gives 30*255/100 = 76, and 150 would give 255.
            Color unlitColor = Color.FromArgb(Math.Max(0, Math.Min(255, SegmentInactiveAlpha * 255 / 100)), SegmentColor);

            // Points belong to the digit before them; the value is right aligned.
            string text = value.Replace(".", "").Replace(",", "");
            // first is the cell of the first character. When the text is longer than the cells it
            // is negative and the leftmost characters are cut: "1234567" on 6 cells gives first -1
            // and shows 234567.
            int first = digits - text.Length;
            for (int index = 0; index < digits; index++)
            {
                int textIndex = index - first;
                // Cells before the text, and characters absent from _CHARACTERS, get index -1 and
                // so mask 0, which draws all seven segments unlit.
                int characterIndex = textIndex >= 0 ? _CHARACTERS.IndexOf(text[textIndex]) : -1;
                byte segments = characterIndex >= 0 ? _SEGMENTS[characterIndex] : (byte)0;
                DrawDigit(graphics, new RectangleF(zone.X + index * digitWidth, zone.Y, digitWidth, zone.Height), segments, litColor, unlitColor);
            }

            if (!string.IsNullOrEmpty(CaptionUnit))
            {
                using (SolidBrush captionBrush = new SolidBrush(litColor))
                {
                    SizeF captionSize = graphics.MeasureString(CaptionUnit, Font);
                    // Right aligned on the digit area and centred vertically in the bottom zone.
                    graphics.DrawString(CaptionUnit, Font, captionBrush, zone.Right - captionSize.Width, zone.Bottom + (BottomZoneHeight - captionSize.Height) / 2);
                }
            }
        }

        private void DrawDigit(Graphics graphics, RectangleF cell, byte segments, Color litColor, Color unlitColor)
        {
            // Stroke width is SegmentThickness capped at a quarter of the cell width, and at least
            // 1: a 20 pixel cell with thickness 8 gets 5.
            float thickness = Math.Max(1, Math.Min(SegmentThickness, cell.Width / 4));
            // The ends are inset by half the stroke so the wide pen stays inside the cell, and
            // SegmentSpaceWidth adds a horizontal gap between neighbouring cells.
            float left = cell.X + SegmentSpaceWidth + thickness / 2;
            float right = cell.Right - SegmentSpaceWidth - thickness / 2;
            float top = cell.Y + thickness / 2;
            float bottom = cell.Bottom - thickness / 2;
            float middle = (top + bottom) / 2;
            // Row i is the segment of bit i: top, upper right, lower right, bottom, lower left,
            // upper left, middle.
            PointF[,] lines =
            {
                { new PointF(left, top), new PointF(right, top) },
                { new PointF(right, top), new PointF(right, middle) },
                { new PointF(right, middle), new PointF(right, bottom) },
                { new PointF(left, bottom), new PointF(right, bottom) },
                { new PointF(left, middle), new PointF(left, bottom) },
                { new PointF(left, top), new PointF(left, middle) },
                { new PointF(left, middle), new PointF(right, middle) }
            };
            for (int segment = 0; segment < 7; segment++)
            {
                using (Pen pen = new Pen((segments & (1 << segment)) != 0 ? litColor : unlitColor, thickness))
                {
                    // Triangle caps give every segment pointed ends.
                    pen.StartCap = LineCap.Triangle;
                    pen.EndCap = LineCap.Triangle;
                    graphics.DrawLine(pen, lines[segment, 0], lines[segment, 1]);
                }
            }
        }
    }
}
