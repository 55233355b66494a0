// Stand-in for DevExpress.Spreadsheet CellRange, Cell, CellValue and their formatting (font, fill, alignment, borders): wraps ClosedXML ranges and styles.
using System.Drawing;
using ClosedXML.Excel;

namespace DevExpress.Spreadsheet;

public enum SpreadsheetFontStyle
{
    Regular,
    Bold,
}

public enum SpreadsheetHorizontalAlignment
{
    Left,
    Center,
    Right,
}

public enum SpreadsheetVerticalAlignment
{
    Top,
    Center,
    Bottom,
}

public enum BorderLineStyle
{
    None,
    Thin,
    Medium,
}

/// <summary>The formatting of a range; every change is written to the cells when it is set.</summary>
public class Formatting
{
    internal readonly IXLRange Xl;

    internal Formatting(IXLRange xl) => Xl = xl;

    public SpreadsheetFont Font => new SpreadsheetFont(Xl);
    public Fill Fill => new Fill(Xl);
    public Alignment Alignment => new Alignment(Xl);
    public Borders Borders => new Borders(Xl);

    public string NumberFormat
    {
        get => Xl.Style.NumberFormat.Format;
        set => Xl.Style.NumberFormat.Format = value;
    }

    internal static Color ToColor(XLColor c) => c.ColorType == XLColorType.Color ? c.Color : Color.Empty;

    internal static XLBorderStyleValues ToXl(BorderLineStyle style) => style switch
    {
        BorderLineStyle.Thin => XLBorderStyleValues.Thin,
        BorderLineStyle.Medium => XLBorderStyleValues.Medium,
        _ => XLBorderStyleValues.None,
    };
}

public class CellRange : Formatting
{
    internal readonly Worksheet Sheet;

    internal CellRange(Worksheet sheet, IXLRange xl) : base(xl) => Sheet = sheet;

    /// <summary>Zero-based row and column inside the range.</summary>
    public Cell this[int rowOffset, int columnOffset] => new Cell(Sheet, Xl.Cell(rowOffset + 1, columnOffset + 1));

    /// <summary>The cell at a zero-based position counted row by row through the range.</summary>
    public Cell this[int position]
    {
        get
        {
            int width = Xl.ColumnCount();
            return this[position / width, position % width];
        }
    }

    public int BottomRowIndex => Xl.RangeAddress.LastAddress.RowNumber - 1;

    public Color FillColor
    {
        get => ToColor(Xl.Style.Fill.BackgroundColor);
        set => Xl.Style.Fill.BackgroundColor = XLColor.FromColor(value);
    }

    public void SetInsideBorders(Color color, BorderLineStyle style)
    {
        Xl.Style.Border.InsideBorder = ToXl(style);
        Xl.Style.Border.InsideBorderColor = XLColor.FromColor(color);
    }

    /// <summary>Fits the width of each column of the range that holds anything to its contents.</summary>
    public void AutoFitColumns()
    {
        var ws = Sheet.Xl;
        var a = Xl.RangeAddress;
        int last = Math.Min(a.LastAddress.ColumnNumber, ws.LastColumnUsed()?.ColumnNumber() ?? 0);
        for (int c = a.FirstAddress.ColumnNumber; c <= last; c++)
            ws.Column(c).AdjustToContents();
    }

    /// <summary>The changes made through the returned formatting are applied as they are set.</summary>
    public Formatting BeginUpdateFormatting() => new Formatting(Xl);

    public void EndUpdateFormatting(Formatting formatting) { }
}

public class Cell : CellRange
{
    private readonly IXLCell cell;

    internal Cell(Worksheet sheet, IXLCell cell) : base(sheet, cell.AsRange()) => this.cell = cell;

    public CellValue Value
    {
        get => new CellValue(cell.Value);
        set => cell.Value = value == null ? Blank.Value : value.Xl;
    }

    /// <summary>The width of the cell's column.</summary>
    public double ColumnWidthInCharacters
    {
        get => cell.WorksheetColumn().Width;
        set => cell.WorksheetColumn().Width = value;
    }
}

public class CellValue
{
    internal readonly XLCellValue Xl;

    internal CellValue(XLCellValue xl) => Xl = xl;

    public static implicit operator CellValue(string value) => value == null ? null : new CellValue(value);
    public static implicit operator CellValue(int value) => new CellValue(value);
    public static implicit operator CellValue(long value) => new CellValue(value);
    public static implicit operator CellValue(double value) => new CellValue(value);
    public static implicit operator CellValue(decimal value) => new CellValue(value);
    public static implicit operator CellValue(bool value) => new CellValue(value);
    public static implicit operator CellValue(DateTime value) => new CellValue(value);

    public override string ToString() => Xl.ToString();
}

public class SpreadsheetFont
{
    private readonly IXLRange xl;

    internal SpreadsheetFont(IXLRange xl) => this.xl = xl;

    public SpreadsheetFontStyle FontStyle
    {
        get => xl.Style.Font.Bold ? SpreadsheetFontStyle.Bold : SpreadsheetFontStyle.Regular;
        set => xl.Style.Font.Bold = value == SpreadsheetFontStyle.Bold;
    }

    public Color Color
    {
        get => Formatting.ToColor(xl.Style.Font.FontColor);
        set => xl.Style.Font.FontColor = XLColor.FromColor(value);
    }

    public double Size
    {
        get => xl.Style.Font.FontSize;
        set => xl.Style.Font.FontSize = value;
    }
}

public class Fill
{
    private readonly IXLRange xl;

    internal Fill(IXLRange xl) => this.xl = xl;

    public Color BackgroundColor
    {
        get => Formatting.ToColor(xl.Style.Fill.BackgroundColor);
        set => xl.Style.Fill.BackgroundColor = XLColor.FromColor(value);
    }
}

public class Alignment
{
    private readonly IXLRange xl;

    internal Alignment(IXLRange xl) => this.xl = xl;

    public SpreadsheetHorizontalAlignment Horizontal
    {
        get => xl.Style.Alignment.Horizontal switch
        {
            XLAlignmentHorizontalValues.Center => SpreadsheetHorizontalAlignment.Center,
            XLAlignmentHorizontalValues.Right => SpreadsheetHorizontalAlignment.Right,
            _ => SpreadsheetHorizontalAlignment.Left,
        };
        set => xl.Style.Alignment.Horizontal = value switch
        {
            SpreadsheetHorizontalAlignment.Center => XLAlignmentHorizontalValues.Center,
            SpreadsheetHorizontalAlignment.Right => XLAlignmentHorizontalValues.Right,
            _ => XLAlignmentHorizontalValues.Left,
        };
    }

    public SpreadsheetVerticalAlignment Vertical
    {
        get => xl.Style.Alignment.Vertical switch
        {
            XLAlignmentVerticalValues.Top => SpreadsheetVerticalAlignment.Top,
            XLAlignmentVerticalValues.Center => SpreadsheetVerticalAlignment.Center,
            _ => SpreadsheetVerticalAlignment.Bottom,
        };
        set => xl.Style.Alignment.Vertical = value switch
        {
            SpreadsheetVerticalAlignment.Top => XLAlignmentVerticalValues.Top,
            SpreadsheetVerticalAlignment.Center => XLAlignmentVerticalValues.Center,
            _ => XLAlignmentVerticalValues.Bottom,
        };
    }

    public bool WrapText
    {
        get => xl.Style.Alignment.WrapText;
        set => xl.Style.Alignment.WrapText = value;
    }
}

public class Borders
{
    private readonly IXLRange xl;

    internal Borders(IXLRange xl) => this.xl = xl;

    public void SetOutsideBorders(Color color, BorderLineStyle style)
    {
        xl.Style.Border.OutsideBorder = Formatting.ToXl(style);
        xl.Style.Border.OutsideBorderColor = XLColor.FromColor(color);
    }
}
