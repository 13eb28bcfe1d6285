using System;
using System.Drawing;

namespace SafetySignature.src
{
    /// <summary>
    /// Holds the Property of PDF Content. 
    /// </summary>
    public class PdfSettings
    {
        /// <summary>
        /// Date is stamped with local time at construction. Header and Footer stay null until set,
        /// and HtmlToPdfConverter skips a null or empty header or footer.
        /// </summary>
        public PdfSettings(string html)
        {
            // Stored unchecked; HtmlToPdfConverter passes it straight to the HTML converter.
            Html = html;
            Date = DateTime.Now;
        }

        /// <summary>
        /// Gets or Sets the content needs to be converted to PDF 
        /// </summary>
        public string Html { get; set; }

        /// <summary>
        /// Gets or Sets the current date
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// Gets or Sets the Header of the the PDF content.
        /// </summary>
        public string Header { get; set; }

        /// <summary>
        /// Gets or Sets the Footer of the PDF content
        /// </summary>
        public string Footer { get; set; }

        /// <summary>
        /// Gets or Sets the Logo of the PDF Content
        /// </summary>
        public Image Logo { get; set; }

        /// <summary>
        /// Gets or Sets whether enable the JavaScript
        /// </summary>
        public bool EnableJavaScript { get; set; }

        /// <summary>
        /// Determines whether auto-page breaking is enabled
        /// </summary>
        public bool AutoDetectPageBreak { get; set; }
    }
}
