// Stand-in for the SourceGrid grid library: CSV, HTML and image export of a grid, and its print document.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using SourceGrid.Cells;

namespace SourceGrid.Exporter
{
    /// <summary>
    /// GridSupport: borders and column widths. DataSupport: the cells' text. AllStyles: each cell's
    /// colours, bold font and alignment. StaticSupport: a whole page around the table. ScriptEvents
    /// adds nothing: no cell has events.
    /// </summary>
    [Flags]
    public enum ExportHTMLMode
    {
        GridSupport = 1,
        DataSupport = 2,
        AllStyles = 4,
        StaticSupport = 8,
        ScriptEvents = 16
    }

    /// <summary>One line a row, fields split by the culture's list separator; positions under a span stay empty.</summary>
    public class CSV
    {
        public void Export(GridVirtual grid, TextWriter writer)
        {
            string separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            for ( int r = 0; r < grid.RowsCount; r++ )
            {
                string[] fields = new string[grid.ColumnsCount];
                for ( int c = 0; c < fields.Length; c++ )
                    fields[c] = "";
                for ( int c = 0; c < fields.Length; c += grid.Span(r, c) )
                    fields[c] = (grid.GetCell(r, c)?.DisplayText ?? "").Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ');
                writer.WriteLine(string.Join(separator, fields));
            }
        }
    }

    /// <summary>Writes the grid as an HTML table in UTF-8. Cells hold no images, so nothing goes to the image folder.</summary>
    public class HTML
    {
        readonly ExportHTMLMode mode;
        readonly Stream stream;

        /// <summary>
        /// This stub drops imageFullPath and imageRelativePath, unlike the library's exporter,
        /// which saves cell images into that folder and links them by the relative path.
        /// </summary>
        public HTML(ExportHTMLMode mode, string imageFullPath, string imageRelativePath, Stream stream)
        {
            this.mode = mode;
            this.stream = stream;
        }

        public void Export(GridVirtual grid)
        {
            using ( StreamWriter w = new StreamWriter(stream, new UTF8Encoding(false), 4096, true) )
            {
                bool page = mode.HasFlag(ExportHTMLMode.StaticSupport), lines = mode.HasFlag(ExportHTMLMode.GridSupport);
                if ( page )
                    w.WriteLine("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"></head><body>");
                w.WriteLine("<table style=\"border-collapse:collapse;font-family:'{0}';font-size:{1}pt\">",
                    grid.Font.Name, grid.Font.SizeInPoints.ToString(CultureInfo.InvariantCulture));
                grid.EnsureLayout();
                if ( lines )
                    w.WriteLine(string.Concat(grid.columns.Select(c => "<col style=\"width:" + c.Width + "px\">")));
                foreach ( var row in grid.Layout(grid.CompleteRange, 1).GroupBy(cell => cell.Key.Row) )
                {
                    w.Write("<tr>");
                    foreach ( var cell in row )
                        w.Write(Cell(grid, cell.Key, lines));
                    w.WriteLine("</tr>");
                }
                w.WriteLine("</table>");
                if ( page )
                    w.WriteLine("</body></html>");
            }
        }

        string Cell(GridVirtual grid, Position p, bool lines)
        {
            ICell cell = grid.GetCell(p.Row, p.Column);
            int span = grid.Span(p.Row, p.Column);
            var style = new List<string>();
            if ( lines )
                style.Add("border:1px solid silver;padding:2px");
            if ( mode.HasFlag(ExportHTMLMode.AllStyles) && cell?.View is Cells.Views.Cell view )
            {
                int a = (int)view.TextAlignment;
                style.Add("background-color:" + Html(view.BackColor) + ";color:" + Html(view.ForeColor));
                style.Add("text-align:" + new[] { "left", "center", "right" }[a % 3] + ";vertical-align:" + new[] { "top", "middle", "bottom" }[a / 3]);
                if ( view.Font != null && view.Font.Bold )
                    style.Add("font-weight:bold");
            }
            string text = mode.HasFlag(ExportHTMLMode.DataSupport) && cell != null ? WebUtility.HtmlEncode(cell.DisplayText).Replace("\r\n", "<br>").Replace("\r", "<br>").Replace("\n", "<br>") : "";
            return "<td" + (span > 1 ? " colspan=\"" + span + "\"" : "") + (style.Count > 0 ? " style=\"" + string.Join(";", style) + "\"" : "") + ">" + text + "</td>";
        }

        static string Html(Color color)
        {
            return "#" + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
        }
    }

    /// <summary>Draws a range of the grid on a new bitmap.</summary>
    public class Image
    {
        public Bitmap Export(GridVirtual grid, Range range)
        {
            SizeF size = grid.RangeSize(range, 1);
            Bitmap bitmap = new Bitmap(Math.Max(1, (int)size.Width), Math.Max(1, (int)size.Height));
            using ( Graphics g = Graphics.FromImage(bitmap) )
            {
                g.Clear(grid.BackColor);
                var cache = new DevAge.Drawing.GraphicsCache(g);
                foreach ( var cell in grid.Layout(range, 1) )
                {
                    ICell c = grid.GetCell(cell.Key.Row, cell.Key.Column);
                    c?.View.DrawCell(new CellContext(grid, cell.Key, c), cache, cell.Value);
                }
            }
            return bitmap;
        }
    }

    /// <summary>
    /// Prints RangeToPrint over as many pages as its rows need, shrunk to the page's width when wider.
    /// Header and footer texts are split at tabs into left, centre and right parts, with [PageNo] and
    /// [PageCount] replaced. Each cell goes through DrawCell, which by default keeps the cell's layout
    /// and prints it with CellPrintView's colours and font.
    /// </summary>
    public class GridPrintDocument : PrintDocument
    {
        readonly GridVirtual grid;
        List<int> pageStarts;
        int page;

        public GridPrintDocument(GridVirtual grid)
        {
            this.grid = grid;
            RangeToPrint = grid.CompleteRange;
        }

        public Range RangeToPrint { get; set; }
        public string PageHeaderText { get; set; } = "";
        public string PageFooterText { get; set; } = "";
        public Cells.Views.Cell CellPrintView { get; set; } = new Cells.Views.Cell { BackColor = Color.White, ForeColor = Color.Black };

        protected virtual void DrawCell(Graphics g, CellContext ctx, RectangleF rect)
        {
            if ( ctx.Cell == null )
                return;
            CellPrintView.TextAlignment = ctx.Cell.View.TextAlignment;
            if ( ctx.Cell.View is Cells.Views.Cell view )
            {
                CellPrintView.Padding = view.Padding;
                CellPrintView.WordWrap = view.WordWrap;
                CellPrintView.TrimmingMode = view.TrimmingMode;
            }
            CellPrintView.DrawCell(ctx, new DevAge.Drawing.GraphicsCache(g), rect);
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            pageStarts = null;
            page = 0;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            Graphics g = e.Graphics;
            Rectangle area = e.MarginBounds;
            float line = grid.Font.GetHeight(g) + 6;
            float top = area.Top + (PageHeaderText.Length > 0 ? line : 0), bottom = area.Bottom - (PageFooterText.Length > 0 ? line : 0);
            int r1 = Math.Max(RangeToPrint.Start.Row, 0), r2 = Math.Min(RangeToPrint.End.Row, grid.RowsCount - 1);
            float width = grid.RangeSize(RangeToPrint, 1).Width, scale = width > area.Width ? area.Width / width : 1;
            if ( pageStarts == null )
            {
                pageStarts = new List<int> { r1 };
                float y = 0;
                for ( int r = r1; r <= r2; y += grid.heights[r++] * scale )
                    if ( y + grid.heights[r] * scale > bottom - top && r > pageStarts.Last() )
                    {
                        pageStarts.Add(r);
                        y = 0;
                    }
            }
            int first = pageStarts[page], last = page + 1 < pageStarts.Count ? pageStarts[page + 1] - 1 : r2;
            PageText(g, PageHeaderText, new RectangleF(area.Left, area.Top, area.Width, line));
            PageText(g, PageFooterText, new RectangleF(area.Left, bottom, area.Width, line));
            Range range = new Range(first, RangeToPrint.Start.Column, last, RangeToPrint.End.Column);
            foreach ( var cell in grid.Layout(range, scale) )
            {
                RectangleF rect = cell.Value;
                rect.Offset(area.Left, top);
                DrawCell(g, new CellContext(grid, cell.Key, grid.GetCell(cell.Key.Row, cell.Key.Column)), rect);
            }
            SizeF size = grid.RangeSize(range, scale);
            if ( size.Height > 0 )
            {
                g.DrawLine(Pens.LightGray, area.Left, top, area.Left + size.Width - 1, top);
                g.DrawLine(Pens.LightGray, area.Left, top, area.Left, top + size.Height - 1);
            }
            e.HasMorePages = ++page < pageStarts.Count;
        }

        void PageText(Graphics g, string text, RectangleF rect)
        {
            string[] parts = text.Replace("[PageNo]", (page + 1).ToString()).Replace("[PageCount]", pageStarts.Count.ToString()).Split('\t');
            for ( int i = 0; i < Math.Min(parts.Length, 3); i++ )
                using ( StringFormat format = new StringFormat { Alignment = (StringAlignment)i, LineAlignment = StringAlignment.Center } )
                    g.DrawString(parts[i], grid.Font, Brushes.Black, rect, format);
        }
    }
}
