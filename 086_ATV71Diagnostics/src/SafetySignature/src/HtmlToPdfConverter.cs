using System;
using System.Drawing;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.HtmlConverter;
using System.Drawing.Imaging;

namespace SafetySignature.src
{
    /// <summary>
    /// Has behaviour to convert a Html string into a PdfDocument.
    /// </summary>
    public class HtmlToPdfConverter
    {

        /// <summary>
        /// Never null: the constructor rejects a null value.
        /// </summary>
        private readonly PdfSettings pdfSettings;

        /// <summary>
        /// Constructor to initialize the Object
        /// </summary>
        /// <param name="pdfSettings">PdfSettings Object</param>
        public HtmlToPdfConverter(PdfSettings pdfSettings)
        {

            if (pdfSettings == null)
            {
                throw new ArgumentNullException("Pdf Settings is Null");
            }

            this.pdfSettings = pdfSettings;

        }


        /// <summary>
        /// Converts a Html string into the PdfDocument Object
        /// </summary>
        /// <returns>PdfDocument Object, or null when nothing was rendered</returns>
        public PdfDocument GetDocument()
        {
            PdfDocument document = new PdfDocument();

            //set the document read orientation
            document.PageSettings.Orientation = PdfPageOrientation.Portrait;
            //Convert 16 inches to point.
            PdfUnitConvertor unitConvertor = new PdfUnitConvertor();
            // 16 in × 72 pt/in = 1152 pt page width; the height stays the current page setting.
            var pageWidth = unitConvertor.ConvertUnits(16f, PdfGraphicsUnit.Inch, PdfGraphicsUnit.Point);

            SizeF pageSize = new SizeF(pageWidth, document.PageSettings.Height);

            document.PageSettings.Size = pageSize;
            //add a new page to document, once its orientation and size are set.
            PdfPage page = document.Pages.Add();
            //Get client size of the page
            page.GetClientSize();

            //Add the header spcaes for the HMTL content 
            AddHeader(document, pdfSettings.Header);
            //Add the footer spcaes for the HMTL content 
            AddFooter(document, pdfSettings.Footer);

            AspectRatio aspectRatio = AspectRatio.KeepWidth;

            // Only the width is fixed; with KeepWidth and a height of -1 the rendered height
            // follows the content, and Paginate then splits it across pages.
            float width = unitConvertor.ConvertToPixels(page.GetClientSize().Width, PdfGraphicsUnit.Point);

            float height = -1.0f;

            using (HtmlConverter htmlconverter = new HtmlConverter())
            {
                using (HtmlToPdfResult result = htmlconverter.Convert(pdfSettings.Html, " ", ImageType.Metafile, (int)width, (int)height, aspectRatio))
                {
                    // Callers must handle null; no document is returned when the converter renders
                    // no image.
                    if (result.RenderedImage == null)
                    {
                        return null;
                    }

                    //Instantile the Metafile object. 
                    PdfMetafile viewMetafile = new PdfMetafile(result.RenderedImage as Metafile);

                    //Create the metafile layout format. 
                    PdfMetafileLayoutFormat viewMetafileFormat = new PdfMetafileLayoutFormat();

                    // FitPage and Paginate carry the metafile onto new pages, and each new page
                    // gets the top and bottom templates set above.
                    viewMetafileFormat.Break = PdfLayoutBreakType.FitPage;

                    viewMetafileFormat.Layout = PdfLayoutType.Paginate;
                    //Draw the Metafile to view in the PDF page. 
                    viewMetafile.Draw(page, PointF.Empty, viewMetafileFormat);
                    // Disposing the result object will going to dispose the rendered actual pdf document stream and print document stream.
                }
            }

            // Returned open; the caller is responsible for saving and closing it.
            return document;
        }

        /// <summary>
        /// Adds a header in the pdf document
        /// </summary>
        /// <param name="doc">Pdf document instance</param>
        /// <param name="title">Title to be displayed</param>
        private void AddHeader(PdfDocument doc, string title)
        {
            // A null or empty title adds no header at all.
            if (string.IsNullOrEmpty(title))
            {
                return;
            }

            // A band 50 points high across the full client width; the title is right-aligned and
            // vertically centred in it.
            RectangleF bounds = new RectangleF(0, 0, doc.Pages[0].GetClientSize().Width, 50);
            //Create a PDF page template
            PdfPageTemplateElement header = new PdfPageTemplateElement(bounds);

            //Create graphics for header
            Color brushcolor = Color.Gray;
            PdfSolidBrush color = new PdfSolidBrush(brushcolor);
            Font arialFont = new Font("Arial", 9);
            PdfFont font = new PdfTrueTypeFont(arialFont, true);

            PdfStringFormat format = new PdfStringFormat();
            format.Alignment = PdfTextAlignment.Right;
            format.LineAlignment = PdfVerticalAlignment.Middle;

            //Draws the title
            header.Graphics.DrawString(title, font, color, bounds, format);

            //Add the page template at the top of the pages
            doc.Template.Top = header;
        }

        /// <summary>
        /// Adds a footer in the pdf document
        /// </summary>
        /// <param name="doc">Pdf document instance</param>
        private static void AddFooter(PdfDocument doc, string footerText)
        {
            if (string.IsNullOrEmpty(footerText))
            {
                return;
            }

            //Create page template for the footer
            const float templateMargin = 0;
            // The footer is also 50 points high; its text is drawn from y = 18, so it is centred
            // in the lower 32 points.
            PdfPage firstPage = doc.Pages[0];
            const float yPos = templateMargin;
            const float xPos = templateMargin;
            var clientSize = firstPage.GetClientSize();
            RectangleF footerBounds = new RectangleF(xPos, yPos, clientSize.Width - 0, 50);
            PdfPageTemplateElement footer = new PdfPageTemplateElement(footerBounds);
            PdfSolidBrush color = new PdfSolidBrush(Color.Gray);
            Font font = new Font("Helvetica", 6, FontStyle.Bold);
            PdfTrueTypeFont stampFont = new PdfTrueTypeFont(font, true);
            PdfStringFormat format = new PdfStringFormat();
            format.Alignment = PdfTextAlignment.Center;
            format.LineAlignment = PdfVerticalAlignment.Middle;

            //Add footer text
            footer.Graphics.DrawString(footerText, stampFont, color, new RectangleF(0, 18, footer.Width, footer.Height), format);
            format = new PdfStringFormat();
            format.Alignment = PdfTextAlignment.Right;
            format.LineAlignment = PdfVerticalAlignment.Bottom;

            //Create the Page number Automatic field
            PdfPageNumberField pageNumber = new PdfPageNumberField(stampFont, color);

            //Create the Page count Automatic field
            PdfPageCountField count = new PdfPageCountField(stampFont, color);

            //Create the template to hold the number and the count Automatic fields
            PdfCompositeField compositeField = new PdfCompositeField(stampFont, color, "Page {0} of {1}", pageNumber, count);

            //Formatting the page number
            compositeField.Bounds = footer.Bounds;
            // A fixed point in template coordinates, not derived from the client width, so
            // changing the page width does not move the page number.
            compositeField.Draw(footer.Graphics, new PointF(470, 40));

            //Add the page template at the footer of the pages
            doc.Template.Bottom = footer;
        }
    }
}
