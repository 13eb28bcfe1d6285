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
    /// A dial gauge around Center: base arc from BaseArcStart over BaseArcSweep degrees, coloured
    /// ranges, major, intermediate and minor scale lines, scale numbers, captions and the needle at
    /// the value. The first caption shows the value, the second the unit.
    /// </summary>
    public class PSAngularGauge : GaugeControl
    {
        private string[] captionTextsArray = new string[] { "", "" };
        private Point[] captionPositionsArray = new Point[2];
        private Color[] captionColorsArray = new Color[] { Color.Black, Color.Black };
        private Font[] captionFontArray = new Font[2];
        private int captionIndex;
        private int rangeIndex;
        private Color[] rangesColorsArray = new Color[] { Color.Green, Color.Yellow, Color.Red };
        private bool[] rangesEnabledArray = new bool[3];
        private double[] rangesStartValuesArray = new double[3];
        private double[] rangesEndValuesArray = new double[3];
        private int[] rangeInnerRadiusArray = new int[3];
        private int[] rangeOuterRadiusArray = new int[3];

        public PSAngularGauge()
        {
            ScaleNumbersFormat = "F0";
            ScaleNumbersStepScaleLines = 1;
        }

        public Point Center { get; set; }
        public Color BaseArcColor { get; set; }
        public int BaseArcRadius { get; set; }
        public int BaseArcStart { get; set; }
        public int BaseArcSweep { get; set; }
        public int BaseArcWidth { get; set; }
        public Color OuterArcFillColor { get; set; }
        public int OuterArcRadius { get; set; }
        public bool OuterArcVisible { get; set; }
        public int OuterArcWidth { get; set; }
        public Color NeedleColor1 { get; set; }
        public Color NeedleColor2 { get; set; }
        public int NeedleRadius { get; set; }
        public int NeedleWidth { get; set; }
        public Color ScaleLinesMajorColor { get; set; }
        public int ScaleLinesMajorInnerRadius { get; set; }
        public int ScaleLinesMajorOuterRadius { get; set; }
        public int ScaleLinesMajorWidth { get; set; }
        public Color ScaleLinesInterColor { get; set; }
        public int ScaleLinesInterInnerRadius { get; set; }
        public int ScaleLinesInterOuterRadius { get; set; }
        public int ScaleLinesInterWidth { get; set; }
        public Color ScaleLinesMinorColor { get; set; }
        public int ScaleLinesMinorInnerRadius { get; set; }
        public int ScaleLinesMinorOuterRadius { get; set; }
        public int ScaleLinesMinorNumberOf { get; set; }
        public int ScaleLinesMinorWidth { get; set; }
        public Color ScaleNumbersColor { get; set; }
        public string ScaleNumbersFormat { get; set; }
        public int ScaleNumbersRadius { get; set; }
        public int ScaleNumbersRotation { get; set; }
        public int ScaleNumbersStartScaleLine { get; set; }
        public int ScaleNumbersStepScaleLines { get; set; }

        #region Captions (the selected one through CaptionIndex)

        public string[] CaptionTextsArray
        {
            get { return captionTextsArray; }
            set { captionTextsArray = value; }
        }

        public Point[] CaptionPositionsArray
        {
            get { return captionPositionsArray; }
            set { captionPositionsArray = value; }
        }

        public Color[] CaptionColorsArray
        {
            get { return captionColorsArray; }
            set { captionColorsArray = value; }
        }

        public Font[] CaptionFontArray
        {
            get { return captionFontArray; }
            set { captionFontArray = value; }
        }

        public int CaptionIndex
        {
            get { return captionIndex; }
            set { captionIndex = value; }
        }

        public string CaptionText
        {
            get { return captionTextsArray[captionIndex]; }
            set { captionTextsArray[captionIndex] = value; }
        }

        public Color CaptionColor
        {
            get { return captionColorsArray[captionIndex]; }
            set { captionColorsArray[captionIndex] = value; }
        }

        public Font CaptionFont
        {
            get { return captionFontArray[captionIndex]; }
            set { captionFontArray[captionIndex] = value; }
        }

        #endregion

        #region Ranges (the selected one through RangeIndex)

        public Color[] RangesColorsArray
        {
            get { return rangesColorsArray; }
            set { rangesColorsArray = value; }
        }

        public bool[] RangesEnabledArray
        {
            get { return rangesEnabledArray; }
            set { rangesEnabledArray = value; }
        }

        public double[] RangesStartValuesArray
        {
            get { return rangesStartValuesArray; }
            set { rangesStartValuesArray = value; }
        }

        public double[] RangesEndValuesArray
        {
            get { return rangesEndValuesArray; }
            set { rangesEndValuesArray = value; }
        }

        public int[] RangeInnerRadiusArray
        {
            get { return rangeInnerRadiusArray; }
            set { rangeInnerRadiusArray = value; }
        }

        public int[] RangeOuterRadiusArray
        {
            get { return rangeOuterRadiusArray; }
            set { rangeOuterRadiusArray = value; }
        }

        public int RangeIndex
        {
            get { return rangeIndex; }
            set { rangeIndex = value; }
        }

        public Color RangeColor
        {
            get { return rangesColorsArray[rangeIndex]; }
            set { rangesColorsArray[rangeIndex] = value; }
        }

        public bool RangeEnabled
        {
            get { return rangesEnabledArray[rangeIndex]; }
            set { rangesEnabledArray[rangeIndex] = value; }
        }

        public double RangeStartValue
        {
            get { return rangesStartValuesArray[rangeIndex]; }
            set { rangesStartValuesArray[rangeIndex] = value; }
        }

        public double RangeEndValue
        {
            get { return rangesEndValuesArray[rangeIndex]; }
            set { rangesEndValuesArray[rangeIndex] = value; }
        }

        public int RangeInnerRadius
        {
            get { return rangeInnerRadiusArray[rangeIndex]; }
            set { rangeInnerRadiusArray[rangeIndex] = value; }
        }

        public int RangeOuterRadius
        {
            get { return rangeOuterRadiusArray[rangeIndex]; }
            set { rangeOuterRadiusArray[rangeIndex] = value; }
        }

        #endregion

        protected override string UnitCaption
        {
            get { return captionTextsArray.Length > 1 ? captionTextsArray[1] : null; }
            set
            {
                if (captionTextsArray.Length > 1)
                {
                    captionTextsArray[1] = value;
                }
            }
        }

        protected override void ApplyPropertyValue(string propertyName, object propertyValue)
        {
            base.ApplyPropertyValue(propertyName, propertyValue);
            if (propertyName == _PSVALUE_PROPERTY_NAME)
            {
                captionTextsArray[0] = value.ToString(ScaleNumbersFormat, CultureInfo.CurrentCulture);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Point center = Center.IsEmpty ? new Point(Width / 2, Height / 2) : Center;
            double range = maxValue - minValue;

            if (OuterArcVisible && OuterArcRadius > 0)
            {
                using (SolidBrush outerBrush = new SolidBrush(OuterArcFillColor))
                {
                    graphics.FillEllipse(outerBrush, Circle(center, OuterArcRadius));
                }
                using (Pen outerPen = new Pen(BaseArcColor, OuterArcWidth))
                {
                    graphics.DrawEllipse(outerPen, Circle(center, OuterArcRadius));
                }
            }
            for (int index = 0; index < rangesEnabledArray.Length && range > 0; index++)
            {
                if (rangesEnabledArray[index])
                {
                    float start = AngleOf(rangesStartValuesArray[index]);
                    float sweep = AngleOf(rangesEndValuesArray[index]) - start;
                    int width = Math.Max(1, rangeOuterRadiusArray[index] - rangeInnerRadiusArray[index]);
                    using (Pen rangePen = new Pen(rangesColorsArray[index], width))
                    {
                        graphics.DrawArc(rangePen, Circle(center, rangeInnerRadiusArray[index] + width / 2f), start, sweep);
                    }
                }
            }
            if (BaseArcWidth > 0)
            {
                using (Pen basePen = new Pen(BaseArcColor, BaseArcWidth))
                {
                    graphics.DrawArc(basePen, Circle(center, BaseArcRadius), BaseArcStart, BaseArcSweep);
                }
            }

            // Ten steps from MinValue to MaxValue, major and intermediate lines alternating.
            const int majorCount = 11;
            Font numbersFont = Font;
            using (Pen majorPen = new Pen(ScaleLinesMajorColor, ScaleLinesMajorWidth))
            using (Pen interPen = new Pen(ScaleLinesInterColor, ScaleLinesInterWidth))
            using (Pen minorPen = new Pen(ScaleLinesMinorColor, ScaleLinesMinorWidth))
            using (SolidBrush numbersBrush = new SolidBrush(ScaleNumbersColor))
            {
                for (int major = 0; major < majorCount; major++)
                {
                    float angle = BaseArcStart + (float)BaseArcSweep * major / (majorCount - 1);
                    DrawRadialLine(graphics, major % 2 == 0 ? majorPen : interPen, center, angle,
                        major % 2 == 0 ? ScaleLinesMajorInnerRadius : ScaleLinesInterInnerRadius,
                        major % 2 == 0 ? ScaleLinesMajorOuterRadius : ScaleLinesInterOuterRadius);
                    for (int minor = 1; major < majorCount - 1 && minor <= ScaleLinesMinorNumberOf; minor++)
                    {
                        float minorAngle = angle + (float)BaseArcSweep / (majorCount - 1) * minor / (ScaleLinesMinorNumberOf + 1);
                        DrawRadialLine(graphics, minorPen, center, minorAngle, ScaleLinesMinorInnerRadius, ScaleLinesMinorOuterRadius);
                    }
                    if (major >= ScaleNumbersStartScaleLine && (major - ScaleNumbersStartScaleLine) % Math.Max(1, ScaleNumbersStepScaleLines) == 0)
                    {
                        string number = (minValue + range * major / (majorCount - 1)).ToString(ScaleNumbersFormat, CultureInfo.CurrentCulture);
                        SizeF numberSize = graphics.MeasureString(number, numbersFont);
                        PointF position = PointAt(center, angle, ScaleNumbersRadius);
                        graphics.DrawString(number, numbersFont, numbersBrush, position.X - numberSize.Width / 2, position.Y - numberSize.Height / 2);
                    }
                }
            }

            for (int index = 0; index < captionTextsArray.Length && index < captionPositionsArray.Length; index++)
            {
                if (!string.IsNullOrEmpty(captionTextsArray[index]))
                {
                    using (SolidBrush captionBrush = new SolidBrush(index < captionColorsArray.Length ? captionColorsArray[index] : ForeColor))
                    {
                        graphics.DrawString(captionTextsArray[index], (index < captionFontArray.Length ? captionFontArray[index] : null) ?? Font, captionBrush, captionPositionsArray[index]);
                    }
                }
            }

            float needleAngle = range > 0 ? AngleOf(Math.Max(minValue, Math.Min(maxValue, value))) : BaseArcStart;
            using (Pen needlePen = new Pen(NeedleColor1, Math.Max(1, NeedleWidth)))
            {
                needlePen.EndCap = LineCap.Triangle;
                DrawRadialLine(graphics, needlePen, center, needleAngle, 0, NeedleRadius);
            }
            using (SolidBrush hubBrush = new SolidBrush(NeedleColor2))
            {
                graphics.FillEllipse(hubBrush, Circle(center, Math.Max(3, NeedleWidth * 2)));
            }
        }

        private float AngleOf(double gaugeValue)
        {
            return BaseArcStart + (float)(BaseArcSweep * (gaugeValue - minValue) / (maxValue - minValue));
        }

        private static void DrawRadialLine(Graphics graphics, Pen pen, Point center, float angle, float innerRadius, float outerRadius)
        {
            graphics.DrawLine(pen, PointAt(center, angle, innerRadius), PointAt(center, angle, outerRadius));
        }

        private static PointF PointAt(Point center, float angle, float radius)
        {
            double radians = angle * Math.PI / 180;
            return new PointF(center.X + (float)(radius * Math.Cos(radians)), center.Y + (float)(radius * Math.Sin(radians)));
        }

        private static RectangleF Circle(Point center, float radius)
        {
            return new RectangleF(center.X - radius, center.Y - radius, 2 * radius, 2 * radius);
        }
    }
}
