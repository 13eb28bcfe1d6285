// Stand-in for the host program (the frame): it prints the tables the architecture gives to print (the
// ParameterTable XML of the ...TableToPrint services) into a PDF, through the PDF library the plug-in uses.
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;

namespace Frame
{
    internal static class TablePrinter
    {
        private const float LineHeight = 14f;

        /// <summary>
        /// Writes the table as a PDF: its label, the column labels, then a line per parameter (its
        /// cells in column order, or its label and value) and the label of each nested table before
        /// its own lines.
        /// </summary>
        public static void Write(string tableXml, string pdfFile)
        {
            XmlDocument table = new XmlDocument();
            table.XmlResolver = null;
            table.LoadXml(tableXml);
            List<string> columns = new List<string>();
            List<string> labels = new List<string>();
            foreach (XmlElement column in table.SelectNodes("/ParameterTable/TableHeader/ColumnHeader"))
            {
                columns.Add(column.GetAttribute("id"));
                labels.Add(column.GetAttribute("label"));
            }
            List<string[]> lines = new List<string[]>();
            lines.Add(new string[] { table.DocumentElement.GetAttribute("label") });
            lines.Add(labels.ToArray());
            AddLines(table.DocumentElement, columns, lines);

            using (PdfDocument document = new PdfDocument())
            {
                PdfFont font = new PdfTrueTypeFont(new Font("Arial", 9f), true);
                PdfBrush brush = new PdfSolidBrush(Color.Black);
                PdfPage page = document.Pages.Add();
                SizeF size = page.GetClientSize();
                float columnWidth = size.Width / System.Math.Max(2, columns.Count);
                float y = 0;
                foreach (string[] line in lines)
                {
                    if (y + LineHeight > size.Height)
                    {
                        page = document.Pages.Add();
                        y = 0;
                    }
                    for (int i = 0; i < line.Length; i++)
                    {
                        page.Graphics.DrawString(line[i], font, brush, new PointF(i * columnWidth, y));
                    }
                    y += LineHeight;
                }
                document.Save(pdfFile);
            }
        }

        private static void AddLines(XmlElement table, List<string> columns, List<string[]> lines)
        {
            foreach (XmlElement child in table.ChildNodes)
            {
                if (child.Name == "Parameter" && child.HasAttribute("value"))
                {
                    lines.Add(new string[] { child.GetAttribute("label"), child.GetAttribute("value") });
                }
                else if (child.Name == "Parameter")
                {
                    string[] cells = new string[columns.Count];
                    foreach (XmlElement cell in child.SelectNodes("Attribute"))
                    {
                        int index = columns.IndexOf(cell.GetAttribute("colId"));
                        if (index >= 0)
                        {
                            cells[index] = cell.GetAttribute("value");
                        }
                    }
                    lines.Add(cells);
                }
                else if (child.Name == "NestedTable")
                {
                    lines.Add(new string[] { child.GetAttribute("label") });
                    AddLines(child, columns, lines);
                }
            }
        }
    }
}
