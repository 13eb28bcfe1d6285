/*
 * Draws a round LED whose fill follows an on or off state. The state is set either through
 * LogicalValue, which repaints, or from the linked attribute through ApplyPropertyValue, which
 * reduces a bool or a number to on or off and can invert it. OnPaint fills the inner circle with
 * the gradient pair of that state, strokes the inner and outer circles, then places the caption on
 * the chosen side beyond the outer circle. Circle turns a centre and a radius into the bounding
 * square used for all three shapes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GUILibraryInterfaces.Common;

namespace GUILibrary.Controls.Monitoring
{
    public enum LedLogicalValue
    {
        Off,
        On
    }

    public enum LedCaptionPosition
    {
        Top,
        Bottom,
        Left,
        Right
    }

    /// <summary>
    /// A round LED lit (On gradient) or dark (Off gradient) by its logical value, framed by an outer and
    /// an inner arc, with its caption beside it. PSLogicalValue links the logical value to a boolean or
    /// numeric attribute (non-zero is On).
    /// </summary>
    public class PSLed : MonitoringControl
    {
        private const string _PSLOGICALVALUE_PROPERTY_NAME = "PSLogicalValue";
        private LedLogicalValue logicalValue;

        public PSLed()
            : base(_PSLOGICALVALUE_PROPERTY_NAME)
        {
            // The other colours and sizes start at their defaults; OnPaint supplies fallback radii
            // when they are 0.
            Opacity = 100;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PropertyModel PSLogicalValue
        {
            get { return propertiesList[_PSLOGICALVALUE_PROPERTY_NAME]; }
            set { propertiesList[_PSLOGICALVALUE_PROPERTY_NAME] = value; }
        }

        public LedLogicalValue LogicalValue
        {
            get { return logicalValue; }
            set { logicalValue = value; Invalidate(); }
        }

        public Point Center { get; set; }
        public Color InnerArcColor { get; set; }
        public float InnerArcRadius { get; set; }
        public short InnerArcWidth { get; set; }
        public Color OuterArcColor { get; set; }
        public float OuterArcRadius { get; set; }
        public short OuterArcWidth { get; set; }
        public string LedCaption { get; set; }
        public Color LedCaptionColor { get; set; }
        public short LedCaptionGap { get; set; }
        public LedCaptionPosition LedCaptionPosition { get; set; }
        public float LedOnModeGradientAngle { get; set; }
        public Color LedOnModeGradientColor1 { get; set; }
        public Color LedOnModeGradientColor2 { get; set; }
        public float LedOffModeGradientAngle { get; set; }
        public Color LedOffModeGradientColor1 { get; set; }
        public Color LedOffModeGradientColor2 { get; set; }

        /// <summary>
        /// Brightness of the LED colours in percent (100 keeps them as set).
        /// </summary>
        public byte Opacity { get; set; }

        public override object GetPropertyValue(string propertyName)
        {
            // The linked value is reported as a bool that is true when the LED is on; other names
            // give null.
            return propertyName == _PSLOGICALVALUE_PROPERTY_NAME ? logicalValue == LedLogicalValue.On : null;
        }

        protected override void ApplyPropertyValue(string propertyName, object propertyValue)
        {
            bool isOn = propertyValue is bool ? (bool)propertyValue : ToDouble(propertyValue) != 0;
            // The NOT operation of the linked property inverts the reading, so with it an
            // attribute at 0 lights the LED.
            if (PSLogicalValue.Operation == PropertyModel.OperationValue.NOT)
            {
                isOn = !isOn;
            }
            logicalValue = isOn ? LedLogicalValue.On : LedLogicalValue.Off;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // Point.IsEmpty is true for (0,0), so both an unset Center and a Center of 0,0 fall
            // back to the middle of the control.
            Point center = Center.IsEmpty ? new Point(Width / 2, Height / 2) : Center;
            // Radii of 0 or less fall back: the outer one to 10 and the inner one to 70% of the
            // outer, which is 7 for 10.
            float outerRadius = OuterArcRadius > 0 ? OuterArcRadius : 10f;
            float innerRadius = InnerArcRadius > 0 ? InnerArcRadius : outerRadius * 0.7f;

            // The gradient fills only the inner circle; the outer circle is only stroked, so the
            // ring between the two shows the background.
            RectangleF ledBounds = Circle(center, innerRadius);
            bool isOn = logicalValue == LedLogicalValue.On;
            // The on or off colour pair and its angle are chosen together from the state, and each
            // colour passes through ColorUtils.StepColor with Opacity before use.
            using (LinearGradientBrush brush = new LinearGradientBrush(ledBounds,
                ColorUtils.StepColor(isOn ? LedOnModeGradientColor1 : LedOffModeGradientColor1, Opacity),
                ColorUtils.StepColor(isOn ? LedOnModeGradientColor2 : LedOffModeGradientColor2, Opacity),
                isOn ? LedOnModeGradientAngle : LedOffModeGradientAngle))
            {
                graphics.FillEllipse(brush, ledBounds);
            }
            using (Pen innerPen = new Pen(InnerArcColor, InnerArcWidth))
            {
                graphics.DrawEllipse(innerPen, ledBounds);
            }
            using (Pen outerPen = new Pen(OuterArcColor, OuterArcWidth))
            {
                // The outer circle is drawn last, so it lies over the others.
                graphics.DrawEllipse(outerPen, Circle(center, outerRadius));
            }

            if (!string.IsNullOrEmpty(LedCaption))
            {
                SizeF textSize = graphics.MeasureString(LedCaption, Font);
                // The caption's distance from the centre is the outer radius plus LedCaptionGap.
                // Example: radius 10, gap 4, text 30 by 12, centre (50,50); Top puts the text at
                // (35,24) and Right at (64,44).
                float gap = outerRadius + LedCaptionGap;
                PointF location;
                switch (LedCaptionPosition)
                {
                    case LedCaptionPosition.Top:
                        location = new PointF(center.X - textSize.Width / 2, center.Y - gap - textSize.Height);
                        break;
                    case LedCaptionPosition.Left:
                        location = new PointF(center.X - gap - textSize.Width, center.Y - textSize.Height / 2);
                        break;
                    case LedCaptionPosition.Right:
                        location = new PointF(center.X + gap, center.Y - textSize.Height / 2);
                        break;
                    // Bottom, and any value outside the enum, centres the text below the circle.
                    default:
                        location = new PointF(center.X - textSize.Width / 2, center.Y + gap);
                        break;
                }
                using (SolidBrush textBrush = new SolidBrush(LedCaptionColor))
                {
                    graphics.DrawString(LedCaption, Font, textBrush, location);
                }
            }
        }

        private static RectangleF Circle(Point center, float radius)
        {
            // Returns the bounding square of the circle, the form that FillEllipse and DrawEllipse
            // take.
            return new RectangleF(center.X - radius, center.Y - radius, 2 * radius, 2 * radius);
        }
    }
}
