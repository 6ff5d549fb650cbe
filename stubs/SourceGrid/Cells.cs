// Stand-in for the SourceGrid grid library: read-only cells and the view that draws them.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SourceGrid.Cells
{
    public interface ICell
    {
        object Value { get; }
        string DisplayText { get; }
        Views.IView View { get; set; }
        int ColumnSpan { get; set; }
    }

    /// <summary>A read-only cell showing its value as text in the current culture.</summary>
    public class Cell : ICell
    {
        public Cell()
        {
        }

        public Cell(object value)
        {
            Value = value;
        }

        public object Value { get; }
        public string DisplayText => Convert.ToString(Value, CultureInfo.CurrentCulture) ?? "";
        public Views.IView View { get; set; } = Views.Cell.Default;
        public int ColumnSpan { get; set; } = 1;
    }

    // The header cells exist for the print document's type tests; the add-in creates none.
    public class Header : Cell
    {
    }

    public class ColumnHeader : Header
    {
    }

    public class RowHeader : Header
    {
    }
}

namespace SourceGrid.Cells.Virtual
{
    public class Header : Cell
    {
    }

    public class ColumnHeader : Header
    {
    }

    public class RowHeader : Header
    {
    }
}

namespace SourceGrid.Cells.Editors
{
    // Every cell here is read-only: this namespace only answers a using directive.
    internal static class ReadOnlyCells
    {
    }
}

namespace SourceGrid.Cells.Views
{
    public interface IView
    {
        DevAge.Drawing.ContentAlignment TextAlignment { get; set; }
        void DrawCell(CellContext context, DevAge.Drawing.GraphicsCache graphics, RectangleF rect);
    }

    /// <summary>
    /// A cell's look: background, text colour and font (the grid's font when null), text alignment,
    /// padding, wrapping and trimming. The image and anchor settings are kept only: cells hold no images.
    /// </summary>
    public class Cell : IView
    {
        internal static readonly Cell Default = new Cell();

        public Color BackColor { get; set; } = SystemColors.Window;
        public Color ForeColor { get; set; } = SystemColors.WindowText;
        public Font Font { get; set; }
        public DevAge.Drawing.ContentAlignment TextAlignment { get; set; } = DevAge.Drawing.ContentAlignment.MiddleLeft;
        public Padding Padding { get; set; } = new Padding(2);
        public bool WordWrap { get; set; }
        public StringTrimming TrimmingMode { get; set; } = StringTrimming.EllipsisCharacter;
        public AnchorStyles AnchorArea { get; set; }
        public DevAge.Drawing.ContentAlignment ImageAlignment { get; set; }
        public bool ImageStretch { get; set; }

        /// <summary>Fills the background, draws the right and bottom grid lines, then the text.</summary>
        public virtual void DrawCell(CellContext context, DevAge.Drawing.GraphicsCache graphics, RectangleF rect)
        {
            Graphics g = graphics.Graphics;
            using ( Brush back = new SolidBrush(BackColor) )
            using ( Brush fore = new SolidBrush(ForeColor) )
            using ( Pen line = new Pen(Color.LightGray) )
            using ( StringFormat format = Format() )
            {
                g.FillRectangle(back, rect);
                g.DrawLine(line, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
                g.DrawLine(line, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
                RectangleF text = RectangleF.FromLTRB(rect.Left + Padding.Left, rect.Top + Padding.Top, rect.Right - 1 - Padding.Right, rect.Bottom - 1 - Padding.Bottom);
                if ( context.Cell == null )
                    return;
                string value = context.Cell.DisplayText;
                Font font = FontFor(context.Grid);
                // Text too wide keeps its start in view.
                if ( !WordWrap && g.MeasureString(value, font).Width > text.Width )
                    format.Alignment = StringAlignment.Near;
                g.DrawString(value, font, fore, text, format);
            }
        }

        /// <summary>The size the cell needs: its text, padding and grid line; wrapped to width when WordWrap.</summary>
        internal SizeF Measure(Graphics g, ICell cell, Font gridFont, int width)
        {
            using ( StringFormat format = Format() )
            {
                int extraW = Padding.Horizontal + 1, extraH = Padding.Vertical + 1;
                SizeF text = g.MeasureString(cell.DisplayText, Font ?? gridFont, WordWrap && width > extraW ? width - extraW : 100000, format);
                return new SizeF(text.Width + extraW + 1, text.Height + extraH + 2);
            }
        }

        Font FontFor(GridVirtual grid)
        {
            return Font ?? grid?.Font ?? Control.DefaultFont;
        }

        StringFormat Format()
        {
            int a = (int)TextAlignment;
            StringFormat format = new StringFormat { Trimming = TrimmingMode };
            format.Alignment = a % 3 == 0 ? StringAlignment.Near : a % 3 == 1 ? StringAlignment.Center : StringAlignment.Far;
            format.LineAlignment = a / 3 == 0 ? StringAlignment.Near : a / 3 == 1 ? StringAlignment.Center : StringAlignment.Far;
            if ( !WordWrap )
                format.FormatFlags |= StringFormatFlags.NoWrap;
            return format;
        }
    }
}
