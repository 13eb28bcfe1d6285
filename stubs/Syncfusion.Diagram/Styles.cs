// Stand-in for Syncfusion.Windows.Forms.Diagram (part of an outside diagram library that no package
// registry serves): the style and option objects of diagram nodes and models, with the members the ATV
// Logic editor (033) sets and reads.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Syncfusion.Windows.Forms.Diagram
{
    public enum Position { Center, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleRight, BottomLeft, BottomCenter, BottomRight, Custom }
    public enum ConnectionPointType { Undefined, Source, Target, Bidirectional }
    public enum PathGradientBrushStyle { Rectangle, Circular }
    public enum SelectMode { Single, MultiselectOutOfSelection, MultiselectWithinSelection }
    public enum HandleEditMode { None, Resize, Vertex, Rotate, FormattedBehavior }
    public enum BridgeStyle { None, Arc, Square }
    public enum CompassHeading { North, East, South, West }
    public enum MeasureUnits { Pixel, Point, Inch, Millimeter }
    public enum CollectionExChangeType { Insert, Remove, Set, Clear }

    /// <summary>What the user may do with a node.</summary>
    [Serializable]
    public class EditStyle
    {
        public EditStyle()
        {
            Enabled = true;
            AllowSelect = true;
            AllowMoveX = true;
            AllowMoveY = true;
            AllowDelete = true;
            AllowChangeWidth = true;
            AllowChangeHeight = true;
            AllowRotate = true;
            AllowVertexEdit = true;
            DefaultHandleEditMode = HandleEditMode.Resize;
        }

        public bool Enabled { get; set; }
        public bool AllowSelect { get; set; }
        public bool AllowMoveX { get; set; }
        public bool AllowMoveY { get; set; }
        public bool AllowDelete { get; set; }
        public bool AllowChangeWidth { get; set; }
        public bool AllowChangeHeight { get; set; }
        public bool AllowRotate { get; set; }
        public bool AllowVertexEdit { get; set; }
        public bool HideRotationHandle { get; set; }
        public bool HidePinPoint { get; set; }
        public bool AspectRatio { get; set; }
        public HandleEditMode DefaultHandleEditMode { get; set; }
    }

    [Serializable]
    public class LineStyle
    {
        public LineStyle()
        {
            LineColor = Color.Black;
            LineWidth = 1f;
            EndCap = LineCap.Flat;
        }

        public Color LineColor { get; set; }
        public float LineWidth { get; set; }
        public float[] DashPattern { get; set; }
        public DashStyle DashStyle { get; set; }
        public LineCap EndCap { get; set; }

        internal Pen CreatePen()
        {
            Pen pen = new Pen(LineColor, LineWidth) { DashStyle = DashStyle };
            if (DashPattern != null && DashPattern.Length > 0)
            {
                pen.DashPattern = DashPattern;
            }
            pen.EndCap = EndCap;
            return pen;
        }
    }

    [Serializable]
    public class FillStyle
    {
        public FillStyle()
        {
            Color = Color.White;
            ForeColor = Color.White;
        }

        public Color Color { get; set; }
        public Color ForeColor { get; set; }
    }

    [Serializable]
    public class BackgroundStyle : FillStyle
    {
        public float GradientCenter { get; set; }
        public PathGradientBrushStyle PathBrushStyle { get; set; }
    }

    [Serializable]
    public class ShadowStyle
    {
        public Color Color { get; set; }
        public byte ColorAlphaFactor { get; set; }
        public Color ForeColor { get; set; }
        public byte ForeColorAlphaFactor { get; set; }
        public bool Visible { get; set; }
    }

    [Serializable]
    public class RenderingStyle
    {
        public SmoothingMode SmoothingMode { get; set; }
    }

    [Serializable]
    public class FontStyle
    {
        public FontStyle()
        {
            Family = "Arial";
            Size = 9f;
        }

        public string Family { get; set; }
        public float Size { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }

        internal Font CreateFont()
        {
            return new Font(Family, Size, (Bold ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular) | (Italic ? System.Drawing.FontStyle.Italic : System.Drawing.FontStyle.Regular), GraphicsUnit.Point);
        }
    }

    [Serializable]
    public class ColorStyle
    {
        public ColorStyle()
        {
            Color = Color.Black;
        }

        public Color Color { get; set; }
    }

    /// <summary>A width and height that can be set one at a time.</summary>
    [Serializable]
    public class PageSize
    {
        public float Width { get; set; }
        public float Height { get; set; }
        public MeasureUnits HeightMeasureUnit { get; set; }

        /// <summary>The size in the given unit (the page is kept in pixels).</summary>
        public SizeF GetSize(MeasureUnits units)
        {
            float perPixel = units == MeasureUnits.Point ? 0.75f : units == MeasureUnits.Inch ? 1f / 96f : units == MeasureUnits.Millimeter ? 25.4f / 96f : 1f;
            return new SizeF(Width * perPixel, Height * perPixel);
        }

        public void SetSize(float width, float height, MeasureUnits units)
        {
            Width = width;
            Height = height;
            HeightMeasureUnit = units;
        }
    }

    [Serializable]
    public class DocumentScale
    {
        public string DisplayName { get; set; }
    }
}
