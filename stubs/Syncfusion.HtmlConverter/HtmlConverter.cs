// Stand-in for Syncfusion.HtmlConverter (part of an outside HTML conversion library that no package
// registry serves): lays an HTML report out as a picture (headings, paragraphs, line breaks, tables) at a
// given width, for the report makers (012, 086) to put into a PDF. The metafile it returns carries the
// drawn page as its Tag, for the PDF picture to read where metafiles do not play back.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace Syncfusion.HtmlConverter
{
    public enum ImageType
    {
        Metafile,
        Bitmap,
    }

    public enum AspectRatio
    {
        Ratio1X1,
        KeepWidth,
    }

    public class HtmlToPdfResult : IDisposable
    {
        internal HtmlToPdfResult(Image renderedImage)
        {
            RenderedImage = renderedImage;
        }

        public Image RenderedImage { get; private set; }

        public void Dispose()
        {
        }
    }

    public class HtmlConverter : IDisposable
    {
        private class Cell
        {
            public string Text = string.Empty;
            public bool Bold;
        }

        private class Block
        {
            public readonly List<Cell> Cells = new List<Cell>();
            public float FontScale = 1f;
            public bool IsTableRow;
        }

        private static readonly Regex Token = new Regex(@"<!--.*?-->|<(script|style|head)\b.*?</\1\s*>|<(/?)([a-zA-Z0-9]+)[^>]*>|[^<]+", RegexOptions.Singleline | RegexOptions.IgnoreCase);

        /// <summary>Draws the HTML at the given width in pixels; a height of -1 takes the height the
        /// content needs. Returns no image when there is nothing to draw.</summary>
        public HtmlToPdfResult Convert(string html, string baseUrl, ImageType type, int width, int height, AspectRatio ratio)
        {
            // baseUrl and ratio are ignored here. Only text, bold, the h1 to h4 sizes, line breaks
            // and table cells are drawn, while the library renders the page with its styles,
            // pictures and links.
            List<Block> blocks = Parse(html ?? string.Empty);
            if (blocks.Count == 0 || width <= 0)
            {
                return new HtmlToPdfResult(null);
            }
            using (Font regular = new Font(FontFamily.GenericSansSerif, 10f))
            {
                Bitmap page = Draw(blocks, regular, width, height);
                if (type == ImageType.Bitmap)
                {
                    return new HtmlToPdfResult(page);
                }
                Metafile metafile;
                using (Bitmap reference = new Bitmap(1, 1))
                using (Graphics referenceGraphics = Graphics.FromImage(reference))
                {
                    IntPtr hdc = referenceGraphics.GetHdc();
                    metafile = new Metafile(new MemoryStream(), hdc, new RectangleF(0, 0, page.Width, page.Height), MetafileFrameUnit.Pixel, EmfType.EmfPlusDual);
                    referenceGraphics.ReleaseHdc(hdc);
                }
                using (Graphics g = Graphics.FromImage(metafile))
                {
                    g.DrawImage(page, 0, 0, page.Width, page.Height);
                }
                metafile.Tag = page;
                return new HtmlToPdfResult(metafile);
            }
        }

        public void Dispose()
        {
        }

        private static List<Block> Parse(string html)
        {
            List<Block> blocks = new List<Block>();
            Block current = null;
            Cell cell = null;
            int bold = 0;
            float scale = 1f;
            foreach (Match match in Token.Matches(html))
            {
                if (match.Groups[1].Success || match.Value.StartsWith("<!--"))
                {
                    continue;
                }
                if (!match.Groups[3].Success)
                {
                    string text = Regex.Replace(WebUtility.HtmlDecode(match.Value), @"\s+", " ");
                    if (text.Trim().Length == 0 && (cell == null || cell.Text.Length == 0))
                    {
                        continue;
                    }
                    if (current == null)
                    {
                        current = new Block { FontScale = scale };
                        blocks.Add(current);
                    }
                    if (cell == null)
                    {
                        cell = new Cell();
                        current.Cells.Add(cell);
                    }
                    cell.Text += text;
                    cell.Bold |= bold > 0;
                    continue;
                }
                bool closing = match.Groups[2].Value == "/";
                string tag = match.Groups[3].Value.ToLowerInvariant();
                switch (tag)
                {
                    case "b":
                    case "strong":
                    case "th":
                        bold += closing ? (bold > 0 ? -1 : 0) : 1;
                        break;
                    case "h1":
                    case "h2":
                    case "h3":
                    case "h4":
                        bold += closing ? (bold > 0 ? -1 : 0) : 1;
                        scale = closing ? 1f : 1.8f - 0.2f * (tag[1] - '1');
                        break;
                }
                switch (tag)
                {
                    case "tr":
                        current = closing ? null : new Block { IsTableRow = true };
                        if (!closing)
                        {
                            blocks.Add(current);
                        }
                        cell = null;
                        break;
                    case "td":
                    case "th":
                        if (current == null)
                        {
                            current = new Block { IsTableRow = true };
                            blocks.Add(current);
                        }
                        cell = closing ? null : new Cell { Bold = bold > 0 };
                        if (!closing)
                        {
                            current.Cells.Add(cell);
                        }
                        break;
                    case "br":
                    case "p":
                    case "div":
                    case "li":
                    case "table":
                    case "h1":
                    case "h2":
                    case "h3":
                    case "h4":
                    case "hr":
                        if (current == null || !current.IsTableRow || tag == "table")
                        {
                            current = null;
                            cell = null;
                        }
                        else if (cell != null)
                        {
                            cell.Text += "\n";
                        }
                        break;
                }
            }
            blocks.RemoveAll(b => b.Cells.Count == 0);
            return blocks;
        }

        private static Bitmap Draw(List<Block> blocks, Font regular, int width, int height)
        {
            const int padding = 4;
            List<float> heights = new List<float>();
            using (Bitmap measureBitmap = new Bitmap(1, 1))
            using (Graphics measure = Graphics.FromImage(measureBitmap))
            {
                foreach (Block block in blocks)
                {
                    // Column widths here come only from the count of cells in that row, not from
                    // content or width attributes as in a browser's table layout.
                    float cellWidth = (float)width / block.Cells.Count - 2 * padding;
                    float rowHeight = 0;
                    foreach (Cell cell in block.Cells)
                    {
                        using (Font font = new Font(regular.FontFamily, regular.Size * block.FontScale, cell.Bold ? FontStyle.Bold : FontStyle.Regular))
                        {
                            rowHeight = Math.Max(rowHeight, measure.MeasureString(cell.Text.Trim(), font, (int)Math.Max(1, cellWidth)).Height);
                        }
                    }
                    heights.Add(rowHeight + 2 * padding);
                }
            }
            float total = 0;
            heights.ForEach(h => total += h);
            Bitmap page = new Bitmap(width, height > 0 ? height : Math.Max(1, (int)Math.Ceiling(total)));
            using (Graphics g = Graphics.FromImage(page))
            {
                g.Clear(Color.White);
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                float y = 0;
                for (int i = 0; i < blocks.Count; i++)
                {
                    Block block = blocks[i];
                    float cellWidth = (float)width / block.Cells.Count;
                    for (int c = 0; c < block.Cells.Count; c++)
                    {
                        Cell cell = block.Cells[c];
                        RectangleF bounds = new RectangleF(c * cellWidth, y, cellWidth, heights[i]);
                        using (Font font = new Font(regular.FontFamily, regular.Size * block.FontScale, cell.Bold ? FontStyle.Bold : FontStyle.Regular))
                        {
                            g.DrawString(cell.Text.Trim(), font, Brushes.Black, RectangleF.Inflate(bounds, -padding, -padding));
                        }
                        if (block.IsTableRow)
                        {
                            g.DrawRectangle(Pens.Gray, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height);
                        }
                    }
                    y += heights[i];
                }
            }
            return page;
        }
    }
}
