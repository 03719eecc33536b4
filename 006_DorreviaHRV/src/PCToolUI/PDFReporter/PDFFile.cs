/*
 * A flowing A4 document on PDFsharp. Top is the y cursor in points below the top of the content
 * area, and x values count from the left margin. Text, tables, rectangles and images are placed
 * at Top and move it down; DrawLine takes content coordinates as they are. Everything is kept as
 * drawing steps and laid onto as many pages as the cursor ran over when Save is called, each page
 * with the header picture and text at the top and the footer picture at the bottom. A line of
 * text or a table row that would cross a page end starts on the next page. Off Windows the fonts
 * come from the DejaVu files (Debian package fonts-dejavu-core), since PDFsharp reads font data
 * through GDI there.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace Dorrevia.HRV.PCToolUI.PDFReporter
{
    public class PDFFile
    {
        #region Fields

        private const float PAGE_WIDTH = 595;
        private const float PAGE_HEIGHT = 842;
        private const float MARGIN = 40;
        private const float HEADER_HEIGHT = 40;
        private const float CONTENT_TOP = MARGIN + HEADER_HEIGHT + 10;
        private const float CONTENT_HEIGHT = PAGE_HEIGHT - CONTENT_TOP - MARGIN - HEADER_HEIGHT - 10;
        /// <summary>
        /// Indent of a check box picture, the same as the report's text indent.
        /// </summary>
        private const float CHECKBOX_INDENT = 10;

        public enum Alignment { Left, Right, Center, CheckBox }

        public Font BREAD_TEXT_FONT = new Font("Arial", 10);
        public Font TABLE_TEXT_FONT = new Font("Arial", 9);

        private readonly List<DrawStep> m_steps = new List<DrawStep>();
        private readonly XGraphics m_measure;
        private XImage m_headerImage;
        private Alignment m_headerImageAlignment;
        private XImage m_footerImage;
        private Alignment m_footerImageAlignment;
        private string m_headerText;
        private XFont m_headerFont;
        private Alignment m_headerTextAlignment;
        private XBrush m_headerBrush;

        /// <summary>
        /// A drawing step in content coordinates, with the height range it covers.
        /// </summary>
        private class DrawStep
        {
            public float Top;
            public float Bottom;
            public Action<XGraphics> Draw;
        }

        #endregion

        #region Constructors

        static PDFFile()
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                GlobalFontSettings.FontResolver = new DejaVuFontResolver();
            }
        }

        public PDFFile()
        {
            ShowTableGrid = true;
            ShowTableHeaders = true;
            m_measure = XGraphics.FromPdfPage(new PdfDocument().AddPage());
        }

        #endregion

        #region Properties

        public bool ShowTableGrid { get; set; }
        public bool ShowTableHeaders { get; set; }

        /// <summary>
        /// The y cursor, in points below the top of the content area of the first page.
        /// </summary>
        public float Top { get; set; }

        #endregion

        #region Public Methods

        public float GetWidth()
        {
            return PAGE_WIDTH - 2 * MARGIN;
        }

        public void AddSpacing(float spacing)
        {
            Top += spacing;
        }

        public void AddText(string text, Font font, Alignment alignment)
        {
            AddText(text, font, 0, alignment, 0, GetWidth());
        }

        public void AddText(string text, Font font, float x, Alignment alignment, float spacing)
        {
            AddText(text, font, x, alignment, spacing, GetWidth() - x);
        }

        /// <summary>
        /// Wraps the text within width at x, one line under the other from Top, then adds spacing.
        /// </summary>
        public void AddText(string text, Font font, float x, Alignment alignment, float spacing, float width)
        {
            XFont xfont = ToXFont(font);
            float lineHeight = (float)xfont.GetHeight();
            foreach (string line in WrapText(text, xfont, width))
            {
                KeepOnPage(lineHeight);
                float lineWidth = (float)m_measure.MeasureString(line, xfont).Width;
                float lineX = AlignX(x, width, lineWidth, alignment);
                float lineY = Top;
                string lineText = line;
                AddStep(lineY, lineHeight, g => g.DrawString(lineText, xfont, XBrushes.Black, lineX, lineY, XStringFormats.TopLeft));
                Top += lineHeight;
            }
            Top += spacing;
        }

        /// <summary>
        /// Adds the table from x across the rest of the width in equal columns, with the column
        /// names as a first row when ShowTableHeaders is set and cell borders when ShowTableGrid is
        /// set; rowSpacing is added under each row.
        /// </summary>
        public void AddTable(DataTable table, float rowSpacing, float x)
        {
            XFont font = ToXFont(TABLE_TEXT_FONT);
            float columnWidth = (GetWidth() - 2 * x) / table.Columns.Count;

            if (ShowTableHeaders)
            {
                string[] headers = new string[table.Columns.Count];
                for (int i = 0; i < headers.Length; i++)
                {
                    headers[i] = table.Columns[i].ColumnName;
                }
                AddTableRow(headers, new XFont(font.FontFamily.Name, font.Size, XFontStyle.Bold), x, columnWidth, rowSpacing);
            }
            foreach (DataRow row in table.Rows)
            {
                string[] cells = new string[table.Columns.Count];
                for (int i = 0; i < cells.Length; i++)
                {
                    cells[i] = Convert.ToString(row[i]);
                }
                AddTableRow(cells, font, x, columnWidth, rowSpacing);
            }
        }

        /// <summary>
        /// Draws a rectangle of the given height from Top and moves Top under it.
        /// </summary>
        public void DrawRectangle(float x, float width, float height)
        {
            float y = Top;
            AddStep(y, height, g => g.DrawRectangle(XPens.Black, x, y, width, height));
            Top += height;
        }

        public void DrawLine(float x1, float y1, float x2, float y2)
        {
            AddStep(Math.Min(y1, y2), Math.Abs(y2 - y1), g => g.DrawLine(XPens.Black, x1, y1, x2, y2));
        }

        /// <summary>
        /// Adds the picture at Top, scaled by scale (one pixel a point), and moves Top under it.
        /// </summary>
        public void AddImage(Image image, Alignment alignment, float scale)
        {
            XImage ximage = ToXImage(image);
            float width = image.Width * scale;
            float height = image.Height * scale;
            KeepOnPage(height);
            float x = (alignment == Alignment.CheckBox) ? CHECKBOX_INDENT : AlignX(0, GetWidth(), width, alignment);
            float y = Top;
            AddStep(y, height, g => g.DrawImage(ximage, x, y, width, height));
            Top += height;
        }

        public void SetHeaderImage(Image image, Alignment alignment)
        {
            m_headerImage = ToXImage(image);
            m_headerImageAlignment = alignment;
        }

        public void SetFooterImage(Image image, Alignment alignment)
        {
            m_footerImage = ToXImage(image);
            m_footerImageAlignment = alignment;
        }

        public void SetHeaderText(string text, Font font, Alignment alignment, Brush brush)
        {
            m_headerText = text;
            m_headerFont = ToXFont(font);
            m_headerTextAlignment = alignment;
            SolidBrush solid = brush as SolidBrush;
            m_headerBrush = (solid != null) ? new XSolidBrush(XColor.FromArgb(solid.Color.ToArgb())) : XBrushes.Black;
        }

        /// <summary>
        /// Lays the steps onto pages and writes the PDF file.
        /// </summary>
        public void Save(string fileName)
        {
            float bottom = Top;
            foreach (DrawStep step in m_steps)
            {
                bottom = Math.Max(bottom, step.Bottom);
            }
            int pageCount = Math.Max(1, (int)Math.Ceiling(bottom / CONTENT_HEIGHT));

            PdfDocument document = new PdfDocument();
            for (int pageNo = 0; pageNo < pageCount; pageNo++)
            {
                PdfPage page = document.AddPage();
                page.Width = XUnit.FromPoint(PAGE_WIDTH);
                page.Height = XUnit.FromPoint(PAGE_HEIGHT);
                using (XGraphics gfx = XGraphics.FromPdfPage(page))
                {
                    float pageTop = pageNo * CONTENT_HEIGHT;
                    XGraphicsState state = gfx.Save();
                    gfx.IntersectClip(new XRect(MARGIN - 1, CONTENT_TOP - 1, GetWidth() + 2, CONTENT_HEIGHT + 2));
                    gfx.TranslateTransform(MARGIN, CONTENT_TOP - pageTop);
                    foreach (DrawStep step in m_steps)
                    {
                        if ((step.Bottom >= pageTop) && (step.Top <= pageTop + CONTENT_HEIGHT))
                        {
                            step.Draw(gfx);
                        }
                    }
                    gfx.Restore(state);

                    if (m_headerImage != null)
                    {
                        DrawBandImage(gfx, m_headerImage, m_headerImageAlignment, MARGIN);
                    }
                    if (m_headerText != null)
                    {
                        float textHeight = (float)m_headerFont.GetHeight();
                        float textWidth = (float)gfx.MeasureString(m_headerText, m_headerFont).Width;
                        gfx.DrawString(m_headerText, m_headerFont, m_headerBrush, MARGIN + AlignX(0, GetWidth(), textWidth, m_headerTextAlignment),
                            MARGIN + (HEADER_HEIGHT - textHeight) / 2, XStringFormats.TopLeft);
                    }
                    if (m_footerImage != null)
                    {
                        DrawBandImage(gfx, m_footerImage, m_footerImageAlignment, PAGE_HEIGHT - MARGIN - HEADER_HEIGHT);
                    }
                }
            }
            document.Save(fileName);
        }

        #endregion

        #region Private Methods

        private void AddStep(float top, float height, Action<XGraphics> draw)
        {
            m_steps.Add(new DrawStep() { Top = top, Bottom = top + height, Draw = draw });
        }

        private void AddTableRow(string[] cells, XFont font, float x, float columnWidth, float rowSpacing)
        {
            float lineHeight = (float)font.GetHeight();
            List<string>[] cellLines = new List<string>[cells.Length];
            int lineCount = 1;
            for (int i = 0; i < cells.Length; i++)
            {
                cellLines[i] = WrapText(cells[i], font, columnWidth - 4);
                lineCount = Math.Max(lineCount, cellLines[i].Count);
            }
            float rowHeight = lineCount * lineHeight;
            KeepOnPage(rowHeight);

            float y = Top;
            for (int i = 0; i < cells.Length; i++)
            {
                float cellX = x + i * columnWidth;
                for (int line = 0; line < cellLines[i].Count; line++)
                {
                    string text = cellLines[i][line];
                    float lineY = y + line * lineHeight;
                    AddStep(lineY, lineHeight, g => g.DrawString(text, font, XBrushes.Black, cellX + 2, lineY, XStringFormats.TopLeft));
                }
                if (ShowTableGrid)
                {
                    AddStep(y, rowHeight, g => g.DrawRectangle(XPens.Black, cellX, y, columnWidth, rowHeight));
                }
            }
            Top += rowHeight + rowSpacing;
        }

        /// <summary>
        /// Moves Top to the start of the next page when height would not fit on the current one.
        /// </summary>
        private void KeepOnPage(float height)
        {
            float pageEnd = ((float)Math.Floor(Top / CONTENT_HEIGHT) + 1) * CONTENT_HEIGHT;
            if ((Top + height > pageEnd) && (height <= CONTENT_HEIGHT))
            {
                Top = pageEnd;
            }
        }

        /// <summary>
        /// Splits the text at its line breaks, then at spaces so that each line fits the width; a
        /// single word wider than the width keeps a line of its own.
        /// </summary>
        private List<string> WrapText(string text, XFont font, float width)
        {
            List<string> lines = new List<string>();
            foreach (string paragraph in (text ?? "").Replace("\r\n", "\n").Split('\n'))
            {
                string line = null;
                foreach (string word in paragraph.Split(' '))
                {
                    string longer = (line == null) ? word : line + " " + word;
                    if ((line != null) && (m_measure.MeasureString(longer, font).Width > width))
                    {
                        lines.Add(line);
                        line = word;
                    }
                    else
                    {
                        line = longer;
                    }
                }
                lines.Add(line);
            }
            return lines;
        }

        private static float AlignX(float x, float width, float itemWidth, Alignment alignment)
        {
            switch (alignment)
            {
                case Alignment.Right:
                    return x + width - itemWidth;
                case Alignment.Center:
                    return x + (width - itemWidth) / 2;
                default:
                    return x;
            }
        }

        /// <summary>
        /// Draws a header or footer picture scaled to the band height at the band's top y.
        /// </summary>
        private void DrawBandImage(XGraphics gfx, XImage image, Alignment alignment, float y)
        {
            float width = (float)(image.PixelWidth * HEADER_HEIGHT / image.PixelHeight);
            gfx.DrawImage(image, MARGIN + AlignX(0, GetWidth(), width, alignment), y, width, HEADER_HEIGHT);
        }

        private static XFont ToXFont(Font font)
        {
            return new XFont(font.FontFamily.Name, font.SizeInPoints, (XFontStyle)(font.Style & (FontStyle.Bold | FontStyle.Italic)));
        }

        private static XImage ToXImage(Image image)
        {
            // The stream stays open, since the PDF image reads from it until the file is written.
            MemoryStream stream = new MemoryStream();
            image.Save(stream, ImageFormat.Png);
            stream.Position = 0;
            return XImage.FromStream(stream);
        }

        #endregion

        #region Font resolver

        /// <summary>
        /// Gives every font family the DejaVu Sans faces, regular or bold, with italic simulated.
        /// </summary>
        private class DejaVuFontResolver : IFontResolver
        {
            private const string FONT_FOLDER = "/usr/share/fonts/truetype/dejavu";

            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                return new FontResolverInfo(isBold ? "DejaVuSans-Bold" : "DejaVuSans", false, isItalic);
            }

            public byte[] GetFont(string faceName)
            {
                return File.ReadAllBytes(Path.Combine(FONT_FOLDER, faceName + ".ttf"));
            }
        }

        #endregion
    }
}
