// Stand-in for Gios.Pdf, the PDF library that the report pages draw with, which no registry serves.
// It holds only the members that the project calls, and it draws each page for real through the
// served package iTextSharp.LGPLv2.Core. Positions and sizes are in points from the top left corner.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using iTextSharp.text.pdf;
using iText = iTextSharp.text;

namespace Gios.Pdf
{
    public enum BorderType { None, CompleteGrid }

    public class PdfDocumentFormat
    {
        public static readonly PdfDocumentFormat A4 = new PdfDocumentFormat(595, 842);
        public static readonly PdfDocumentFormat A4_Horizontal = new PdfDocumentFormat(842, 595);
        internal readonly float Width, Height;

        PdfDocumentFormat(float width, float height)
        {
            Width = width;
            Height = height;
        }
    }

    public class PdfDocument
    {
        readonly List<List<PdfObject>> pages = new List<List<PdfObject>>();

        public PdfDocument(PdfDocumentFormat format)
        {
            PageWidth = format.Width;
            PageHeight = format.Height;
        }

        public float PageWidth { get; private set; }
        public float PageHeight { get; private set; }

        public PdfPage NewPage() { return new PdfPage(this); }

        public PdfTable NewTable(Font font, int rows, int columns, double cellPadding) { return new PdfTable(font, rows, columns, cellPadding); }

        public PdfImage NewImage(Image image) { return new PdfImage(image); }

        internal void Save(List<PdfObject> page) { pages.Add(page); }

        /// <summary>Writes the pages saved so far, in order, as one PDF.</summary>
        public void SaveToStream(Stream stream)
        {
            iText.Document document = new iText.Document(new iText.Rectangle(PageWidth, PageHeight), 0, 0, 0, 0);
            PdfWriter writer = PdfWriter.GetInstance(document, stream);
            writer.CloseStream = false;
            document.Open();
            writer.PageEmpty = false;
            foreach (List<PdfObject> page in pages)
            {
                foreach (PdfObject item in page)
                    item.Draw(writer.DirectContent, PageHeight);
                writer.PageEmpty = false;
                document.NewPage();
            }
            document.Close();
        }
    }

    public class PdfPage
    {
        readonly PdfDocument document;
        readonly List<PdfObject> items = new List<PdfObject>();

        internal PdfPage(PdfDocument document) { this.document = document; }

        public void Add(PdfObject item) { items.Add(item); }

        /// <summary>Places the image with its top left corner at (x, y), its pixels printed at dpi dots an inch.</summary>
        public void Add(PdfImage image, double x, double y, double dpi) { items.Add(new PlacedImage(image, x, y, dpi)); }

        public void SaveToDocument() { document.Save(items); }
    }

    public abstract class PdfObject
    {
        internal abstract void Draw(PdfContentByte canvas, double pageHeight);

        internal static iText.BaseColor ToPdf(Color color) { return new iText.BaseColor(color.R, color.G, color.B); }
    }

    public class PdfArea
    {
        public PdfArea(PdfDocument document, double posX, double posY, double width, double height)
        {
            PosX = posX;
            PosY = posY;
            Width = width;
            Height = height;
        }

        public double PosX { get; private set; }
        public double PosY { get; private set; }
        public double Width { get; private set; }
        public double Height { get; private set; }
    }

    public class PdfRectangle : PdfObject
    {
        readonly PdfArea area;
        readonly Color strokeColor;
        readonly Color? fillColor;

        public PdfRectangle(PdfDocument document, PdfArea area, Color strokeColor) : this(document, area, strokeColor, 1) { }

        public PdfRectangle(PdfDocument document, PdfArea area, Color strokeColor, double strokeWidth)
        {
            this.area = area;
            this.strokeColor = strokeColor;
            StrokeWidth = strokeWidth;
        }

        public PdfRectangle(PdfDocument document, PdfArea area, Color strokeColor, Color fillColor) : this(document, area, strokeColor, 1)
        {
            this.fillColor = fillColor;
        }

        public double StrokeWidth { get; set; }

        internal override void Draw(PdfContentByte canvas, double pageHeight)
        {
            canvas.SetLineWidth((float)StrokeWidth);
            canvas.SetColorStroke(ToPdf(strokeColor));
            canvas.Rectangle((float)area.PosX, (float)(pageHeight - area.PosY - area.Height), (float)area.Width, (float)area.Height);
            if (fillColor.HasValue)
            {
                canvas.SetColorFill(ToPdf(fillColor.Value));
                canvas.FillStroke();
            }
            else
                canvas.Stroke();
        }
    }

    public class PdfLine : PdfObject
    {
        readonly PointF start, end;
        readonly Color color;
        readonly double width;

        public PdfLine(PdfDocument document, PointF start, PointF end, Color color, double width)
        {
            this.start = start;
            this.end = end;
            this.color = color;
            this.width = width;
        }

        internal override void Draw(PdfContentByte canvas, double pageHeight)
        {
            canvas.SetLineWidth((float)width);
            canvas.SetColorStroke(ToPdf(color));
            canvas.MoveTo(start.X, pageHeight - start.Y);
            canvas.LineTo(end.X, pageHeight - end.Y);
            canvas.Stroke();
        }
    }

    public class PdfTextArea : PdfObject
    {
        readonly Font font;
        readonly Color color;
        readonly ContentAlignment alignment;
        readonly string text;

        public PdfTextArea(Font font, Color color, PdfArea area, ContentAlignment alignment, string text)
        {
            this.font = font;
            this.color = color;
            PdfArea = area;
            this.alignment = alignment;
            this.text = text;
        }

        public PdfArea PdfArea { get; private set; }

        internal override void Draw(PdfContentByte canvas, double pageHeight) { DrawText(canvas, pageHeight, font, color, PdfArea, alignment, text); }

        static BaseFont BaseFontOf(Font font)
        {
            return BaseFont.CreateFont(font.Bold ? BaseFont.TIMES_BOLD : BaseFont.TIMES_ROMAN, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
        }

        /// <summary>Breaks the text into lines at spaces (a tab counts as one) so that each fits the width.</summary>
        static List<string> Wrap(string text, BaseFont baseFont, float size, double width)
        {
            List<string> lines = new List<string>();
            foreach (string paragraph in (text ?? "").Replace("\t", " ").Replace("\r", "").Split('\n'))
            {
                string line = null;
                foreach (string word in paragraph.Split(' '))
                {
                    string longer = line == null ? word : line + " " + word;
                    if (line != null && baseFont.GetWidthPoint(longer.TrimEnd(), size) > width)
                    {
                        lines.Add(line);
                        line = word;
                    }
                    else
                        line = longer;
                }
                lines.Add(line);
            }
            return lines;
        }

        internal static double TextHeight(Font font, string text, double width)
        {
            return Wrap(text, BaseFontOf(font), font.SizeInPoints, width).Count * font.SizeInPoints * 1.2;
        }

        /// <summary>Writes the wrapped lines inside the area, aligned in it as the alignment says.</summary>
        internal static void DrawText(PdfContentByte canvas, double pageHeight, Font font, Color color, PdfArea area, ContentAlignment alignment, string text)
        {
            BaseFont baseFont = BaseFontOf(font);
            float size = font.SizeInPoints;
            double leading = size * 1.2;
            List<string> lines = Wrap(text, baseFont, size, area.Width);
            string place = alignment.ToString();
            double top = area.PosY;
            if (place.StartsWith("Middle"))
                top += (area.Height - lines.Count * leading) / 2;
            else if (place.StartsWith("Bottom"))
                top += area.Height - lines.Count * leading;
            int align = place.EndsWith("Left") ? iText.Element.ALIGN_LEFT : place.EndsWith("Right") ? iText.Element.ALIGN_RIGHT : iText.Element.ALIGN_CENTER;
            double x = align == iText.Element.ALIGN_LEFT ? area.PosX : align == iText.Element.ALIGN_RIGHT ? area.PosX + area.Width : area.PosX + area.Width / 2;
            canvas.BeginText();
            canvas.SetFontAndSize(baseFont, size);
            canvas.SetColorFill(ToPdf(color));
            for (int i = 0; i < lines.Count; i++)
                canvas.ShowTextAligned(align, lines[i].Trim(), (float)x, (float)(pageHeight - top - i * leading - size), 0);
            canvas.EndText();
        }
    }

    public class PdfImage
    {
        internal readonly iText.Image Picture;

        internal PdfImage(Image image)
        {
            using (MemoryStream png = new MemoryStream())
            {
                image.Save(png, ImageFormat.Png);
                Picture = iText.Image.GetInstance(png.ToArray());
            }
            Width = image.Width;
            Height = image.Height;
        }

        /// <summary>Size in pixels.</summary>
        public double Width { get; private set; }
        public double Height { get; private set; }
    }

    class PlacedImage : PdfObject
    {
        readonly PdfImage image;
        readonly double x, y, dpi;

        internal PlacedImage(PdfImage image, double x, double y, double dpi)
        {
            this.image = image;
            this.x = x;
            this.y = y;
            this.dpi = dpi;
        }

        internal override void Draw(PdfContentByte canvas, double pageHeight)
        {
            float width = (float)(image.Width * 72 / dpi), height = (float)(image.Height * 72 / dpi);
            canvas.AddImage(image.Picture, width, 0, 0, height, (float)x, (float)(pageHeight - y - height));
        }
    }

    public class PdfCell
    {
        internal string Content = "";
        internal ContentAlignment Alignment = ContentAlignment.MiddleCenter;

        public int ColSpan { get; set; } = 1;

        public void SetContent(object content) { Content = System.Convert.ToString(content); }

        public void SetContentAlignment(ContentAlignment alignment) { Alignment = alignment; }
    }

    public class PdfCellRange
    {
        internal PdfCellRange(List<PdfCell> cells) { Cells = cells; }

        public List<PdfCell> Cells { get; private set; }
    }

    public class PdfRow
    {
        /// <summary>The height the row took when it was last laid out by CreateTablePage.</summary>
        public double Height { get; internal set; }
    }

    public class PdfTable
    {
        readonly Font font;
        readonly double padding;
        readonly PdfCell[,] cells;
        double[] weights;
        Color borderColor = Color.Black;
        double borderWidth = 1;
        BorderType borderType = BorderType.None;
        int nextRow;

        internal PdfTable(Font font, int rows, int columns, double cellPadding)
        {
            this.font = font;
            padding = cellPadding;
            cells = new PdfCell[rows, columns];
            Rows = new PdfRow[rows];
            for (int row = 0; row < rows; row++)
            {
                Rows[row] = new PdfRow();
                for (int column = 0; column < columns; column++)
                    cells[row, column] = new PdfCell();
            }
            weights = Enumerable.Repeat(1.0, columns).ToArray();
        }

        /// <summary>The project draws its tables without a header row; the rows are all it gives.</summary>
        public bool VisibleHeaders { get; set; }

        public PdfRow[] Rows { get; private set; }

        /// <summary>True while rows are left that no table page has drawn yet.</summary>
        public bool HasRowsToDraw { get { return nextRow < Rows.Length; } }

        public void SetBorders(Color color, double width, BorderType type)
        {
            borderColor = color;
            borderWidth = width;
            borderType = type;
        }

        /// <summary>The columns share the width of the table in the ratio of these numbers.</summary>
        public void SetColumnsWidth(int[] widths) { weights = widths.Select(w => (double)w).ToArray(); }

        public PdfCell Cell(int row, int column) { return cells[row, column]; }

        public PdfCellRange CellRange(int startRow, int startColumn, int endRow, int endColumn)
        {
            List<PdfCell> range = new List<PdfCell>();
            for (int row = startRow; row <= endRow; row++)
                for (int column = startColumn; column <= endColumn; column++)
                    range.Add(cells[row, column]);
            return new PdfCellRange(range);
        }

        /// <summary>
        /// Lays out the rows not drawn yet from the top of the area down, as many as fit (at least
        /// one). The page's Area is as high as the rows it took; the rest wait for the next call.
        /// </summary>
        public PdfTablePage CreateTablePage(PdfArea area)
        {
            double total = weights.Sum();
            double[] widths = weights.Select(w => w * area.Width / total).ToArray();
            int first = nextRow;
            double height = 0;
            while (nextRow < Rows.Length)
            {
                double rowHeight = 0;
                for (int column = 0; column < widths.Length; column += cells[nextRow, column].ColSpan)
                    rowHeight = System.Math.Max(rowHeight, PdfTextArea.TextHeight(font, cells[nextRow, column].Content, SpanWidth(widths, nextRow, column) - 2 * padding) + 2 * padding);
                if (height + rowHeight > area.Height && nextRow > first)
                    break;
                Rows[nextRow++].Height = rowHeight;
                height += rowHeight;
            }
            return new PdfTablePage(this, widths, first, nextRow, new PdfArea(null, area.PosX, area.PosY, area.Width, height));
        }

        double SpanWidth(double[] widths, int row, int column)
        {
            return widths.Skip(column).Take(cells[row, column].ColSpan).Sum();
        }

        internal void Draw(PdfContentByte canvas, double pageHeight, double[] widths, int first, int last, PdfArea area)
        {
            double y = area.PosY;
            for (int row = first; row < last; row++)
            {
                double x = area.PosX;
                for (int column = 0; column < widths.Length; column += cells[row, column].ColSpan)
                {
                    double width = SpanWidth(widths, row, column);
                    PdfCell cell = cells[row, column];
                    if (borderType == BorderType.CompleteGrid)
                        new PdfRectangle(null, new PdfArea(null, x, y, width, Rows[row].Height), borderColor, borderWidth).Draw(canvas, pageHeight);
                    PdfTextArea.DrawText(canvas, pageHeight, font, Color.Black, new PdfArea(null, x + padding, y + padding, width - 2 * padding, Rows[row].Height - 2 * padding), cell.Alignment, cell.Content);
                    x += width;
                }
                y += Rows[row].Height;
            }
        }
    }

    public class PdfTablePage : PdfObject
    {
        readonly PdfTable table;
        readonly double[] widths;
        readonly int first, last;

        internal PdfTablePage(PdfTable table, double[] widths, int first, int last, PdfArea area)
        {
            this.table = table;
            this.widths = widths;
            this.first = first;
            this.last = last;
            Area = area;
        }

        public PdfArea Area { get; private set; }

        internal override void Draw(PdfContentByte canvas, double pageHeight) { table.Draw(canvas, pageHeight, widths, first, last, Area); }
    }
}
