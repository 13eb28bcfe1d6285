// Stand-in for Syncfusion.Pdf (part of an outside PDF library that no package registry serves): a PDF
// document of pages, page templates (header and footer), text, page-number fields and pictures, with the
// members the report makers (012, 086) call. Drawing is recorded and written out by PDFsharp on Save.
using System;
using System.Collections.Generic;
using System.Drawing;
using PdfSharp.Drawing;

namespace Syncfusion.Pdf
{
    public enum PdfPageOrientation
    {
        Portrait,
        Landscape,
    }

    public class PdfPageSettings
    {
        private SizeF size = new SizeF(595f, 842f);

        public PdfPageSettings()
        {
            // Here the margin is one number for all four sides, while the library's Margins is an
            // object with a value for each side.
            Margins = 40f;
        }

        public PdfPageOrientation Orientation { get; set; }

        /// <summary>Page size in points (A4 at first).</summary>
        public SizeF Size
        {
            get { return Orientation == PdfPageOrientation.Landscape ? new SizeF(size.Height, size.Width) : size; }
            set { size = Orientation == PdfPageOrientation.Landscape ? new SizeF(value.Height, value.Width) : value; }
        }

        public float Width
        {
            get { return Size.Width; }
        }

        public float Height
        {
            get { return Size.Height; }
        }

        /// <summary>The margin on every side, in points.</summary>
        public float Margins { get; set; }
    }

    public class PdfPage
    {
        internal PdfPage(PdfDocument document)
        {
            Document = document;
            Graphics = new Syncfusion.Pdf.Graphics.PdfGraphics();
        }

        internal PdfDocument Document { get; private set; }

        public Syncfusion.Pdf.Graphics.PdfGraphics Graphics { get; private set; }

        /// <summary>The room inside the margins, in points.</summary>
        public SizeF GetClientSize()
        {
            SizeF size = Document.PageSettings.Size;
            float margin = Document.PageSettings.Margins;
            return new SizeF(size.Width - 2 * margin, size.Height - 2 * margin);
        }

        /// <summary>The part of the client area left between the header and footer templates.</summary>
        internal RectangleF ContentBounds
        {
            get
            {
                SizeF client = GetClientSize();
                float top = Document.Template.Top != null ? Document.Template.Top.Height : 0;
                float bottom = Document.Template.Bottom != null ? Document.Template.Bottom.Height : 0;
                return new RectangleF(0, top, client.Width, Math.Max(1, client.Height - top - bottom));
            }
        }
    }

    public class PdfPageCollection
    {
        private readonly List<PdfPage> pages = new List<PdfPage>();
        private readonly PdfDocument document;

        internal PdfPageCollection(PdfDocument document)
        {
            this.document = document;
        }

        public int Count
        {
            get { return pages.Count; }
        }

        public PdfPage this[int index]
        {
            get { return pages[index]; }
        }

        public PdfPage Add()
        {
            PdfPage page = new PdfPage(document);
            pages.Add(page);
            return page;
        }

        internal int IndexOf(PdfPage page)
        {
            return pages.IndexOf(page);
        }
    }

    /// <summary>What every page repeats: the header at the top and the footer at the bottom.</summary>
    public class PdfDocumentTemplate
    {
        public PdfPageTemplateElement Top { get; set; }
        public PdfPageTemplateElement Bottom { get; set; }
    }

    public class PdfPageTemplateElement
    {
        public PdfPageTemplateElement(RectangleF bounds)
        {
            Bounds = bounds;
            Graphics = new Syncfusion.Pdf.Graphics.PdfGraphics();
        }

        public RectangleF Bounds { get; set; }
        public Syncfusion.Pdf.Graphics.PdfGraphics Graphics { get; private set; }

        public float Width
        {
            get { return Bounds.Width; }
        }

        public float Height
        {
            get { return Bounds.Height; }
        }
    }

    public class PdfDocument : IDisposable
    {
        public PdfDocument()
        {
            PageSettings = new PdfPageSettings();
            Pages = new PdfPageCollection(this);
            Template = new PdfDocumentTemplate();
        }

        public PdfPageCollection Pages { get; private set; }
        public PdfPageSettings PageSettings { get; private set; }
        public PdfDocumentTemplate Template { get; private set; }

        /// <summary>Writes the pages, each with the header and footer, into a PDF file.</summary>
        public void Save(string fileName)
        {
            Syncfusion.Pdf.Graphics.PdfFontResolver.Install();
            using (PdfSharp.Pdf.PdfDocument output = new PdfSharp.Pdf.PdfDocument())
            {
                SizeF size = PageSettings.Size;
                float margin = PageSettings.Margins;
                for (int i = 0; i < Pages.Count; i++)
                {
                    PdfSharp.Pdf.PdfPage page = output.AddPage();
                    page.Width = XUnit.FromPoint(size.Width);
                    page.Height = XUnit.FromPoint(size.Height);
                    using (XGraphics gfx = XGraphics.FromPdfPage(page))
                    {
                        Syncfusion.Pdf.Graphics.PdfGraphics.PageContext context = new Syncfusion.Pdf.Graphics.PdfGraphics.PageContext(i + 1, Pages.Count);
                        RectangleF content = Pages[i].ContentBounds;
                        Pages[i].Graphics.Render(gfx, margin, margin + content.Top, context);
                        if (Template.Top != null)
                        {
                            Template.Top.Graphics.Render(gfx, margin, margin, context);
                        }
                        if (Template.Bottom != null)
                        {
                            Template.Bottom.Graphics.Render(gfx, margin, size.Height - margin - Template.Bottom.Height, context);
                        }
                    }
                }
                output.Save(fileName);
            }
        }

        public void Close(bool completely)
        {
            // Nothing is released here and the document stays usable, whereas the library frees
            // the document on Close.
            Dispose();
        }

        public void Dispose()
        {
        }
    }
}
