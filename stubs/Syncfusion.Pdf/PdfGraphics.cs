// Stand-in for Syncfusion.Pdf.Graphics (part of an outside PDF library that no package registry serves):
// fonts, brushes, string formats, unit conversion, page-number fields and the picture (PdfMetafile) that a
// rendered HTML page is drawn with, paginated over as many pages as it needs. Written out by PDFsharp.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;

namespace Syncfusion.Pdf.Graphics
{
    public enum PdfGraphicsUnit { Point, Pixel, Inch, Millimeter, Centimeter }
    public enum PdfTextAlignment { Left, Center, Right, Justify }
    public enum PdfVerticalAlignment { Top, Middle, Bottom }
    public enum PdfLayoutBreakType { FitPage, FitElement, FitColumnsToPage }
    public enum PdfLayoutType { Paginate, OnePage }

    public class PdfUnitConvertor
    {
        private static float PointsPer(PdfGraphicsUnit unit)
        {
            switch (unit)
            {
                case PdfGraphicsUnit.Pixel: return 0.75f;
                case PdfGraphicsUnit.Inch: return 72f;
                case PdfGraphicsUnit.Millimeter: return 72f / 25.4f;
                case PdfGraphicsUnit.Centimeter: return 72f / 2.54f;
                default: return 1f;
            }
        }

        public float ConvertUnits(float value, PdfGraphicsUnit from, PdfGraphicsUnit to)
        {
            return value * PointsPer(from) / PointsPer(to);
        }

        public float ConvertToPixels(float value, PdfGraphicsUnit from)
        {
            return ConvertUnits(value, from, PdfGraphicsUnit.Pixel);
        }
    }

    public abstract class PdfBrush
    {
        internal abstract XBrush ToXBrush();
    }

    public class PdfSolidBrush : PdfBrush
    {
        public PdfSolidBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }

        internal override XBrush ToXBrush()
        {
            return new XSolidBrush(XColor.FromArgb(Color.A, Color.R, Color.G, Color.B));
        }
    }

    public class PdfPen
    {
        public PdfPen(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }

    public static class PdfPens
    {
        public static PdfPen Gray
        {
            get { return new PdfPen(Color.Gray); }
        }

        public static PdfPen Black
        {
            get { return new PdfPen(Color.Black); }
        }
    }

    public abstract class PdfFont
    {
        protected PdfFont(float size, bool bold, bool italic)
        {
            Size = size;
            Bold = bold;
            Italic = italic;
        }

        public float Size { get; private set; }
        internal bool Bold { get; private set; }
        internal bool Italic { get; private set; }

        internal XFont ToXFont()
        {
            XFontStyleEx style = (Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular) | (Italic ? XFontStyleEx.Italic : XFontStyleEx.Regular);
            return new XFont(PdfFontResolver.FamilyName, Size, style);
        }
    }

    /// <summary>A TrueType font of the given size and style, embedded in the file.</summary>
    public class PdfTrueTypeFont : PdfFont
    {
        /// <summary>
        /// Only the size, bold and italic are kept. Text is always written in Segoe WP and the
        /// unicode flag is ignored, while the library embeds the face of the font it is given.
        /// </summary>
        public PdfTrueTypeFont(Font font, bool unicode)
            : base(font.SizeInPoints, font.Bold, font.Italic)
        {
        }
    }

    public class PdfStringFormat
    {
        public PdfTextAlignment Alignment { get; set; }
        public PdfVerticalAlignment LineAlignment { get; set; }

        internal XStringFormat ToXFormat()
        {
            XStringFormat format = new XStringFormat();
            // Justify falls back to left alignment here, whereas the library spreads the words
            // across the line.
            format.Alignment = Alignment == PdfTextAlignment.Center ? XStringAlignment.Center : Alignment == PdfTextAlignment.Right ? XStringAlignment.Far : XStringAlignment.Near;
            format.LineAlignment = LineAlignment == PdfVerticalAlignment.Middle ? XLineAlignment.Center : LineAlignment == PdfVerticalAlignment.Bottom ? XLineAlignment.Far : XLineAlignment.Near;
            return format;
        }
    }

    /// <summary>What is drawn on a page or template, kept until the document is written.</summary>
    public class PdfGraphics
    {
        internal class PageContext
        {
            public PageContext(int number, int count)
            {
                Number = number;
                Count = count;
            }

            public int Number { get; private set; }
            public int Count { get; private set; }
        }

        private readonly List<Action<XGraphics, PointF, PageContext>> operations = new List<Action<XGraphics, PointF, PageContext>>();

        public void DrawString(string text, PdfFont font, PdfBrush brush, RectangleF bounds, PdfStringFormat format)
        {
            Add((gfx, origin, page) => gfx.DrawString(text ?? string.Empty, font.ToXFont(), brush.ToXBrush(),
                new XRect(origin.X + bounds.X, origin.Y + bounds.Y, bounds.Width, bounds.Height), (format ?? new PdfStringFormat()).ToXFormat()));
        }

        public void DrawString(string text, PdfFont font, PdfBrush brush, PointF point)
        {
            Add((gfx, origin, page) => gfx.DrawString(text ?? string.Empty, font.ToXFont(), brush.ToXBrush(), origin.X + point.X, origin.Y + point.Y + font.Size));
        }

        internal void Add(Action<XGraphics, PointF, PageContext> operation)
        {
            operations.Add(operation);
        }

        internal void Render(XGraphics gfx, float x, float y, PageContext page)
        {
            foreach (Action<XGraphics, PointF, PageContext> operation in operations)
            {
                operation(gfx, new PointF(x, y), page);
            }
        }
    }

    /// <summary>A field whose text is known only when the page is written.</summary>
    public abstract class PdfDynamicField
    {
        protected PdfDynamicField(PdfFont font, PdfBrush brush)
        {
            Font = font;
            Brush = brush;
        }

        public PdfFont Font { get; private set; }
        public PdfBrush Brush { get; private set; }
        public RectangleF Bounds { get; set; }

        internal abstract string GetValue(PdfGraphics.PageContext page);

        public void Draw(PdfGraphics graphics, PointF location)
        {
            graphics.Add((gfx, origin, page) => gfx.DrawString(GetValue(page), Font.ToXFont(), Brush.ToXBrush(), origin.X + location.X, origin.Y + location.Y));
        }
    }

    public class PdfPageNumberField : PdfDynamicField
    {
        public PdfPageNumberField(PdfFont font, PdfBrush brush)
            : base(font, brush)
        {
        }

        internal override string GetValue(PdfGraphics.PageContext page)
        {
            return page.Number.ToString();
        }
    }

    public class PdfPageCountField : PdfDynamicField
    {
        public PdfPageCountField(PdfFont font, PdfBrush brush)
            : base(font, brush)
        {
        }

        internal override string GetValue(PdfGraphics.PageContext page)
        {
            return page.Count.ToString();
        }
    }

    /// <summary>A text such as "Page {0} of {1}" filled with the values of other fields.</summary>
    public class PdfCompositeField : PdfDynamicField
    {
        private readonly string text;
        private readonly PdfDynamicField[] fields;

        public PdfCompositeField(PdfFont font, PdfBrush brush, string text, params PdfDynamicField[] fields)
            : base(font, brush)
        {
            this.text = text;
            this.fields = fields;
        }

        internal override string GetValue(PdfGraphics.PageContext page)
        {
            return string.Format(text, Array.ConvertAll(fields, field => (object)field.GetValue(page)));
        }
    }

    public class PdfMetafileLayoutFormat
    {
        public PdfLayoutBreakType Break { get; set; }
        public PdfLayoutType Layout { get; set; }
    }

    /// <summary>A picture (a rendered page) drawn at the width of the page, cut over as many pages as its
    /// height needs when the layout paginates.</summary>
    public class PdfMetafile
    {
        private readonly Bitmap picture;

        public PdfMetafile(Metafile metafile)
        {
            picture = metafile.Tag as Bitmap;
            if (picture == null)
            {
                picture = new Bitmap(Math.Max(1, metafile.Width), Math.Max(1, metafile.Height));
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(picture))
                {
                    g.Clear(Color.White);
                    g.DrawImage(metafile, 0, 0, picture.Width, picture.Height);
                }
            }
        }

        public void Draw(PdfPage page, PointF location, PdfMetafileLayoutFormat format)
        {
            RectangleF content = page.ContentBounds;
            float width = content.Width - location.X;
            float scale = width / picture.Width;
            int top = 0;
            PdfPage current = page;
            float y = location.Y;
            while (top < picture.Height)
            {
                int slice = Math.Max(1, Math.Min(picture.Height - top, (int)((content.Height - y) / scale)));
                byte[] png;
                using (Bitmap part = picture.Clone(new Rectangle(0, top, picture.Width, slice), picture.PixelFormat))
                using (MemoryStream stream = new MemoryStream())
                {
                    part.Save(stream, ImageFormat.Png);
                    png = stream.ToArray();
                }
                float drawY = y;
                float height = slice * scale;
                current.Graphics.Add((gfx, origin, context) =>
                {
                    using (XImage image = XImage.FromStream(new MemoryStream(png)))
                    {
                        gfx.DrawImage(image, origin.X + location.X, origin.Y + drawY, width, height);
                    }
                });
                top += slice;
                if (top < picture.Height)
                {
                    // The Break setting of the format is never read here. Only a OnePage layout
                    // stops the cutting, and then the rest of the picture is dropped.
                    if (format != null && format.Layout == PdfLayoutType.OnePage)
                    {
                        break;
                    }
                    current = page.Document.Pages.Add();
                    y = 0;
                }
            }
        }
    }

    /// <summary>Gives PDFsharp its fonts: the Segoe WP faces it ships, so text writes on any machine.</summary>
    internal class PdfFontResolver : IFontResolver
    {
        internal const string FamilyName = "Segoe WP";

        internal static void Install()
        {
            if (GlobalFontSettings.FontResolver == null)
            {
                GlobalFontSettings.FontResolver = new PdfFontResolver();
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            return new FontResolverInfo(isBold ? "SegoeWPBold" : "SegoeWP", false, isItalic);
        }

        public byte[] GetFont(string faceName)
        {
            return faceName == "SegoeWPBold" ? PdfSharp.WPFonts.FontDataHelper.SegoeWPBold : PdfSharp.WPFonts.FontDataHelper.SegoeWP;
        }
    }
}
