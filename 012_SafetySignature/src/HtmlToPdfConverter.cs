/*
 * Builds a portrait PDF page that is 16 inches wide and renders the HTML from a PdfSettings object
 * onto it as a metafile, which then flows onto further pages as needed. The constructor stores the
 * settings. GetDocument sets the page size and adds the first page. It then calls AddHeader and
 * AddFooter, which read that page's client width and attach optional text bands as document
 * templates, so they repeat on every page. Finally it converts the HTML at that width and draws
 * the image. It returns null when the converter produces no image.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using Syncfusion.HtmlConverter;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Font = System.Drawing.Font;

namespace SafetySignature.src
{
    public class HtmlToPdfConverter
    {
        /// <summary>
        /// Set once in the constructor and never null afterwards; GetDocument reads Html, Header
        /// and Footer from it.
        /// </summary>
        readonly PdfSettings pdfSettings;
        public HtmlToPdfConverter(PdfSettings pdfSettings)
        {
            if (pdfSettings == null)
            {
                throw new ArgumentNullException("Pdf Settings is Null");
            }
            this.pdfSettings = pdfSettings;
        }

        public PdfDocument GetDocument()
        {
            PdfDocument outputDocument = new PdfDocument();

            outputDocument.PageSettings.Orientation = PdfPageOrientation.Portrait;

            PdfUnitConvertor unitConvertor = new PdfUnitConvertor();
            // 16 inches at 72 points per inch gives 1152 points of page width, while the height
            // keeps the document's default.
            float convertValue = unitConvertor.ConvertUnits(16F, PdfGraphicsUnit.Inch, PdfGraphicsUnit.Point);
            SizeF size = new SizeF(convertValue, outputDocument.PageSettings.Height);
            outputDocument.PageSettings.Size = size;

            // The page is added once its size is set, and must exist before AddHeader and AddFooter,
            // which read the client width from Pages[0].
            PdfPage page = outputDocument.Pages.Add();

            page.GetClientSize();

            // Each call returns early on null or empty text, so a document may have a header, a
            // footer, both or neither.
            AddHeader(outputDocument,pdfSettings.Header);
            AddFooter(outputDocument,pdfSettings.Footer);

            //Set the Aspect Ratio of a Webpage as 1:1
            var aspectRatio = AspectRatio.Ratio1X1;
            
            // The client width in points is turned into the pixel width the HTML is laid out at;
            // the later int cast drops any fraction.
            float width = unitConvertor.ConvertToPixels(page.GetClientSize().Width, PdfGraphicsUnit.Point);

            //Negative height renders the whole content; pages are broken as needed.
            float height = -1;

            using (Syncfusion.HtmlConverter.HtmlConverter htmlConverter = new Syncfusion.HtmlConverter.HtmlConverter())
            {
                // The -1 height is passed through the int cast unchanged, and the metafile output
                // stays vector-based for drawing into the PDF.
                using (var result = htmlConverter.Convert(pdfSettings.Html, " ",ImageType.Metafile,(int)width , (int)height, aspectRatio))
                {
                    if (result.RenderedImage == null)
                    {
                        // The caller in the wizard service uses a null-conditional call on the
                        // result, so a null here means nothing is saved.
                        return null;
                    }

                    PdfMetafile metafile = new PdfMetafile(result.RenderedImage as Metafile);
                     
                    PdfMetafileLayoutFormat layoutFormat = new PdfMetafileLayoutFormat();
                    // FitPage with Paginate lets the metafile start at the top-left of the first
                    // page and continue onto new pages wherever it overflows.
                    layoutFormat.Break = PdfLayoutBreakType.FitPage;
                    layoutFormat.Layout = PdfLayoutType.Paginate;
                    metafile.Draw(page, PointF.Empty, layoutFormat);
                }
            }

            return outputDocument;

        }

        /// <summary>
        /// Add Header
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="title"></param>
        private void AddHeader(PdfDocument doc,string title)
        {
            if (string.IsNullOrEmpty(title))
            {
                return;
            }
            // Header band: 50 points tall, spanning the first page's client width, with its origin
            // at the top of the template area.
            RectangleF bounds = new RectangleF(0, 0, doc.Pages[0].GetClientSize().Width, 50);
            PdfPageTemplateElement header = new PdfPageTemplateElement(bounds);
            
            System.Drawing.Font heldFont = new Font("Aerial", 9);
                PdfSolidBrush brush = new PdfSolidBrush(PdfPens.Gray.Color);
                PdfFont font = new PdfTrueTypeFont(heldFont, true);
                
                PdfStringFormat format = new PdfStringFormat();
                format.Alignment = PdfTextAlignment.Right;
                format.LineAlignment = PdfVerticalAlignment.Middle;
                // Title text is gray, right-aligned and vertically centred inside the band.
                header.Graphics.DrawString(title, font, brush, bounds, format);

           
           
            // Assigning the top template makes this header appear on every page, including pages
            // that pagination adds later.
            doc.Template.Top = header;
        }

        /// <summary>
        /// Add Footer
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="footerText"></param>
        private static void AddFooter(PdfDocument doc, string footerText)
        {
            if (string.IsNullOrEmpty(footerText))
            {
                return;
            }
            // Same 50-point band as the header, placed in the bottom template.
            PdfPageTemplateElement footer = new PdfPageTemplateElement(new RectangleF(0, 0, doc.Pages[0].GetClientSize().Width, 50));

            PdfSolidBrush brush = new PdfSolidBrush(PdfPens.Gray.Color);
            PdfFont font = new PdfTrueTypeFont(new Font("Helvetica", 6f, FontStyle.Bold), true);
        

            PdfStringFormat format = new PdfStringFormat();
            format.Alignment = PdfTextAlignment.Center;
            format.LineAlignment = PdfVerticalAlignment.Middle;
            // Footer text is centred in a rectangle that starts 18 points down and is as tall as
            // the band itself, so it sits lower than the band's middle.
            footer.Graphics.DrawString(footerText, font, brush, new RectangleF(0, 18, footer.Width, footer.Height), format);

            format = new PdfStringFormat();
            format.Alignment = PdfTextAlignment.Right;
            format.LineAlignment = PdfVerticalAlignment.Bottom;

            var pageNumber = new PdfPageNumberField(font, brush);
            var pageCount = new PdfPageCountField(font, brush);

            // Page number and page count are fields filled in per page when the document is
            // rendered, giving text such as "Page 2 of 5".
            var compositeField = new PdfCompositeField(font, brush, "Page {0} of {1}", pageNumber, pageCount);
            compositeField.Bounds = footer.Bounds;
            // Drawn at a fixed point 470 points across and 40 points down inside the footer,
            // independent of the page width computed above.
            compositeField.Draw(footer.Graphics, new PointF(470, 40));
            doc.Template.Bottom = footer;
        }



    }
}
