// Stand-in for DevExpress.Spreadsheet.Worksheet (Sheet, range access, import, data-table export): wraps a ClosedXML IXLWorksheet.
using System.Data;
using ClosedXML.Excel;
using DevExpress.Spreadsheet.Export;

namespace DevExpress.Spreadsheet;

public abstract class Sheet
{
    internal readonly IXLWorksheet Xl;

    internal Sheet(IXLWorksheet xl) => Xl = xl;

    public string Name
    {
        get => Xl.Name;
        set => Xl.Name = value;
    }
}

public class Worksheet : Sheet
{
    internal Worksheet(IXLWorksheet xl) : base(xl)
    {
        Range = new RangeProvider(this);
        PrintOptions = new WorksheetPrintOptions(xl.PageSetup);
    }

    /// <summary>Zero-based row and column.</summary>
    public Cell this[int rowIndex, int columnIndex] => new Cell(this, Xl.Cell(rowIndex + 1, columnIndex + 1));

    /// <summary>Every cell of the sheet.</summary>
    public CellRange Cells => new CellRange(this, Xl.Range(1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber));

    public RangeProvider Range { get; }

    public WorksheetPrintOptions PrintOptions { get; }

    public void MergeCells(CellRange range) => range.Xl.Merge();

    /// <summary>From A1 to the last row and column that hold anything.</summary>
    public CellRange GetDataRange()
    {
        int lastRow = Xl.LastRowUsed()?.RowNumber() ?? 1;
        int lastCol = Xl.LastColumnUsed()?.ColumnNumber() ?? 1;
        return new CellRange(this, Xl.Range(1, 1, lastRow, lastCol));
    }

    /// <summary>Writes the table at the zero-based position, its column names first when addHeader.</summary>
    public void Import(DataTable table, bool addHeader, int firstRowIndex, int firstColumnIndex)
    {
        int row = firstRowIndex + 1;
        if (addHeader)
        {
            for (int c = 0; c < table.Columns.Count; c++)
                Xl.Cell(row, firstColumnIndex + 1 + c).Value = table.Columns[c].ColumnName;
            row++;
        }
        foreach (DataRow dr in table.Rows)
        {
            for (int c = 0; c < table.Columns.Count; c++)
            {
                object v = dr[c];
                Xl.Cell(row, firstColumnIndex + 1 + c).Value = v == null || v is DBNull ? Blank.Value : XLCellValue.FromObject(v);
            }
            row++;
        }
    }

    /// <summary>
    /// An empty table whose columns are named from the range's first row (when rangeHasHeaders) and typed
    /// from the first data row; the rows are filled by a DataTableExporter.
    /// </summary>
    public DataTable CreateDataTable(CellRange range, bool rangeHasHeaders)
    {
        var table = new DataTable();
        var r = range.Xl.RangeAddress;
        int top = r.FirstAddress.RowNumber, left = r.FirstAddress.ColumnNumber;
        int right = r.LastAddress.ColumnNumber;
        int dataRow = rangeHasHeaders ? top + 1 : top;
        for (int c = left; c <= right; c++)
        {
            int i = c - left;
            string name = rangeHasHeaders ? Xl.Cell(top, c).GetFormattedString() : "";
            if (string.IsNullOrEmpty(name) || table.Columns.Contains(name))
                name = "Column" + (i + 1);
            XLCellValue v = Xl.Cell(dataRow, c).Value;
            Type type = v.IsNumber ? typeof(double)
                : v.IsBoolean ? typeof(bool)
                : v.IsDateTime ? typeof(DateTime)
                : v.IsTimeSpan ? typeof(TimeSpan)
                : typeof(string);
            table.Columns.Add(name, type);
        }
        return table;
    }

    public DataTableExporter CreateDataTableExporter(CellRange range, DataTable dataTable, bool rangeHasHeaders)
        => new DataTableExporter(this, range, dataTable, rangeHasHeaders);
}

public class RangeProvider
{
    private readonly Worksheet sheet;

    internal RangeProvider(Worksheet sheet) => this.sheet = sheet;

    /// <summary>An A1 reference such as "B1 : L1".</summary>
    public CellRange this[string reference] => new CellRange(sheet, sheet.Xl.Range(reference.Replace(" ", "")));

    /// <summary>Zero-based column/row bounds, inclusive.</summary>
    public CellRange FromLTRB(int leftColumnIndex, int topRowIndex, int rightColumnIndex, int bottomRowIndex)
        => new CellRange(sheet, sheet.Xl.Range(topRowIndex + 1, leftColumnIndex + 1, bottomRowIndex + 1, rightColumnIndex + 1));
}

/// <summary>Fit-to-page printing, kept in the sheet's page setup.</summary>
public class WorksheetPrintOptions
{
    private readonly IXLPageSetup setup;

    internal WorksheetPrintOptions(IXLPageSetup setup) => this.setup = setup;

    public bool FitToPage
    {
        get => setup.PagesWide > 0 || setup.PagesTall > 0;
        set
        {
            if (!value)
                setup.AdjustTo(100);
            else if (!FitToPage)
                setup.FitToPages(1, 1);
        }
    }

    public int FitToWidth
    {
        get => setup.PagesWide;
        set => setup.PagesWide = value;
    }

    public int FitToHeight
    {
        get => setup.PagesTall;
        set => setup.PagesTall = value;
    }
}
