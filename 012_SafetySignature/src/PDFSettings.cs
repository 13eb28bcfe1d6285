/*
 * Holds the HTML to convert together with optional header text, footer text, logo and flags;
 * HtmlToPdfConverter reads only Html, Header and Footer.
 */
using System;
using System.Drawing;

namespace SafetySignature.src
{
    public class PdfSettings
    {
        public PdfSettings(string html)
        {
            Html = html;
            // Date is stamped with local time when the object is created, and Header and Footer
            // start as null.
            Date = DateTime.Now;
        }

        public string Html { get; set; }
        public DateTime Date { get; set; }
        public string Header { get; set; }
        public string Footer { get; set; }
        public Image Logo { get; set; }
        public bool EnableJavaScript { get; set; }
        public bool AutoDetectPageBreak { get; set; }
    }
 }
